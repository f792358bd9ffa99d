using protocol;
using ProtoBuf;
using ProtoBuf.Meta;
public sealed partial class LorleTix : TypeModel
{
  private static void Write(pPlayerMoveFailedEvent value, ProtoWriter writer)
  {
    if ((object) ((object) value).GetType() != (object) typeof (pPlayerMoveFailedEvent))
      TypeModel.ThrowUnexpectedSubtype(typeof (pPlayerMoveFailedEvent), ((object) value).GetType());
    ActionError actionError = value.error_code;
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
    switch (actionError)
    {
      case ActionError.RESULT_READ_SIZE_INCORRECT:
        ProtoWriter.WriteInt32(1, writer);
        break;
      case ActionError.RESULT_PACK_SIZE_INCORRECT:
        ProtoWriter.WriteInt32(2, writer);
        break;
      case ActionError.RESULT_MESSAGE_EMPTY:
        ProtoWriter.WriteInt32(3, writer);
        break;
      case ActionError.RESULT_CONTRACT_VERSION_INCORRECT:
        ProtoWriter.WriteInt32(4, writer);
        break;
      case ActionError.RESULT_MESSAGE_NOT_REQUEST_TYPE:
        ProtoWriter.WriteInt32(5, writer);
        break;
      case ActionError.RESULT_INTERNAL_SERVER_ERROR:
        ProtoWriter.WriteInt32(6, writer);
        break;
      case ActionError.RESULT_AUTHENTIFICATION_FAILED:
        ProtoWriter.WriteInt32(7, writer);
        break;
      case ActionError.RESULT_AUTHENTIFICATION_WRONG_CHARACTERS:
        ProtoWriter.WriteInt32(8, writer);
        break;
      case ActionError.RESULT_IP_BANNED:
        ProtoWriter.WriteInt32(9, writer);
        break;
      case ActionError.RESULT_CHAT_WRONG_CHARACTERS:
        ProtoWriter.WriteInt32(10, writer);
        break;
      case ActionError.RESULT_CHAT_MESSAGE_TOO_LONG:
        ProtoWriter.WriteInt32(11, writer);
        break;
      case ActionError.RESULT_SUBSCRIBE_CHUNKS_WRONG_LIST_LENGTH:
        ProtoWriter.WriteInt32(12, writer);
        break;
      case ActionError.RESULT_SUBSCRIBE_CHUNKS_WRONG_CENTER_RADIUS:
        ProtoWriter.WriteInt32(13, writer);
        break;
      case ActionError.RESULT_SUBSCRIBE_CHUNKS_MAX_CHUNKS_EXCEEDED:
        ProtoWriter.WriteInt32(14, writer);
        break;
      case ActionError.RESULT_CHUNK_NOT_SUBSCRIBED:
        ProtoWriter.WriteInt32(15, writer);
        break;
      case ActionError.RESULT_CHUNK_ALREADY_OWNED:
        ProtoWriter.WriteInt32(16, writer);
        break;
      case ActionError.RESULT_PLAYER_DIDNT_MOVE:
        ProtoWriter.WriteInt32(17, writer);
        break;
      case ActionError.RESULT_PLAYER_MOVES_TOO_FAST:
        ProtoWriter.WriteInt32(18, writer);
        break;
      case ActionError.RESULT_PLAYER_CANNOT_POSITION_BOT:
        ProtoWriter.WriteInt32(19, writer);
        break;
      case ActionError.RESULT_PLAYER_INVALID_POSITION:
        ProtoWriter.WriteInt32(20, writer);
        break;
      case ActionError.RESULT_INVALID_PUT_BLOCK_ID:
        ProtoWriter.WriteInt32(21, writer);
        break;
      case ActionError.RESULT_OUT_OF_BOUNDS:
        ProtoWriter.WriteInt32(22, writer);
        break;
      case ActionError.RESULT_CHUNK_ALREADY_TAKEN:
        ProtoWriter.WriteInt32(23, writer);
        break;
      case ActionError.RESULT_CHUNK_BUY_INSUFFICIENT_FUNDS:
        ProtoWriter.WriteInt32(24, writer);
        break;
      case ActionError.RESULT_CHUNK_ALREADY_BOUGHT:
        ProtoWriter.WriteInt32(25, writer);
        break;
      case ActionError.RESULT_CHUNK_NOT_BOUGHT:
        ProtoWriter.WriteInt32(26, writer);
        break;
      case ActionError.RESULT_CHUNK_HAS_WRONG_OWNER:
        ProtoWriter.WriteInt32(27, writer);
        break;
      case ActionError.RESULT_CHUNK_HAS_BOUGHT:
        ProtoWriter.WriteInt32(28, writer);
        break;
      case ActionError.RESULT_CHUNK_NOT_OWNER:
        ProtoWriter.WriteInt32(29, writer);
        break;
      case ActionError.RESULT_CHUNKS_MAX_OWNED_CHUNKS_EXCEEDED:
        ProtoWriter.WriteInt32(30, writer);
        break;
      case ActionError.RESULT_CHUNKS_WRONG_LIST_LENGTH:
        ProtoWriter.WriteInt32(31, writer);
        break;
      case ActionError.RESULT_CHUNKS_WRONG_CENTER_RADIUS:
        ProtoWriter.WriteInt32(32, writer);
        break;
      case ActionError.RESULT_CHUNKS_NOT_NEIGHBOURING:
        ProtoWriter.WriteInt32(33, writer);
        break;
      case ActionError.RESULT_CHUNKS_ONLY_BOUGHT_CHUNKS_CAN_BE_TAKEN:
        ProtoWriter.WriteInt32(34, writer);
        break;
      case ActionError.RESULT_CHUNKS_INSUFFICIENT_FUNDS:
        ProtoWriter.WriteInt32(35, writer);
        break;
      case ActionError.RESULT_CHUNKS_INVALID_QUERY:
        ProtoWriter.WriteInt32(36, writer);
        break;
      case ActionError.RESULT_CHUNKS_EMPTY_RESULT:
        ProtoWriter.WriteInt32(37, writer);
        break;
      case ActionError.RESULT_CHUNKS_TOO_MANY_CHUNKS:
        ProtoWriter.WriteInt32(38, writer);
        break;
      case ActionError.RESULT_USER_NOT_ONLINE:
        ProtoWriter.WriteInt32(39, writer);
        break;
      case ActionError.RESULT_USER_CANNOT_SELL_OWN_CHUNK:
        ProtoWriter.WriteInt32(40, writer);
        break;
      case ActionError.RESULT_USER_CANNOT_SELL_MORE_THEN_ONE:
        ProtoWriter.WriteInt32(41, writer);
        break;
      case ActionError.RESULT_USER_INVALID_ID:
        ProtoWriter.WriteInt32(42, writer);
        break;
      case ActionError.RESULT_TERRITORY_MAX_PLAYERS_IN_REGION:
        ProtoWriter.WriteInt32(43, writer);
        break;
      case ActionError.RESULT_INVENTORY_ITEM_NOT_FOUND:
        ProtoWriter.WriteInt32(44, writer);
        break;
      case ActionError.RESULT_INVENTORY_UNSUPPORTED_SLOT_ID:
        ProtoWriter.WriteInt32(45, writer);
        break;
      case ActionError.RESULT_INVALID_TELEPORT_TO_ENTITY:
        ProtoWriter.WriteInt32(46, writer);
        break;
      case ActionError.RESULT_INVALID_TELEPORT_TO_CHUNK:
        ProtoWriter.WriteInt32(47, writer);
        break;
      case ActionError.RESULT_TIMEOUT_EXCEEDED_180S:
        ProtoWriter.WriteInt32(48, writer);
        break;
      case ActionError.RESULT_DB_GENERIC:
        ProtoWriter.WriteInt32(49, writer);
        break;
      case ActionError.RESULT_DB_NO_GOLD_REMAINING:
        ProtoWriter.WriteInt32(50, writer);
        break;
      case ActionError.RESULT_DB_CANNOT_APPLY_THIS_CODE:
        ProtoWriter.WriteInt32(51, writer);
        break;
      case ActionError.RESULT_DB_COUPON_ALREADY_USED_ONCE:
        ProtoWriter.WriteInt32(52, writer);
        break;
      case ActionError.RESULT_DB_COUPON_ALREADY_CLAIMED_YOUR_REWARD:
        ProtoWriter.WriteInt32(53, writer);
        break;
      case ActionError.RESULT_DB_COUPON_INVALID:
        ProtoWriter.WriteInt32(54, writer);
        break;
      default:
        ProtoWriter.ThrowEnumException(writer, (object) actionError);
        break;
    }
    pPlayerPosition rollbackPosition = value.rollback_position;
    if (rollbackPosition != null)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem((object) rollbackPosition, writer);
      LorleTix.Write(rollbackPosition, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    ProtoWriter.AppendExtensionData((IExtensible) value, writer);
  }

  private static pPlayerMoveFailedEvent Read(
    pPlayerMoveFailedEvent value,
    ProtoReader reader)
  {
    ActionError actionError = new ActionError();
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0)
    {
      if (fieldNumber == 1)
      {
        if (value == null)
        {
          pPlayerMoveFailedEvent moveFailedEvent = new pPlayerMoveFailedEvent();
          ProtoReader.NoteObject((object) moveFailedEvent, reader);
          value = moveFailedEvent;
        }
        int num = reader.ReadInt32();
        switch (num)
        {
          case 1:
            actionError = ActionError.RESULT_READ_SIZE_INCORRECT;
            break;
          case 2:
            actionError = ActionError.RESULT_PACK_SIZE_INCORRECT;
            break;
          case 3:
            actionError = ActionError.RESULT_MESSAGE_EMPTY;
            break;
          case 4:
            actionError = ActionError.RESULT_CONTRACT_VERSION_INCORRECT;
            break;
          case 5:
            actionError = ActionError.RESULT_MESSAGE_NOT_REQUEST_TYPE;
            break;
          case 6:
            actionError = ActionError.RESULT_INTERNAL_SERVER_ERROR;
            break;
          case 7:
            actionError = ActionError.RESULT_AUTHENTIFICATION_FAILED;
            break;
          case 8:
            actionError = ActionError.RESULT_AUTHENTIFICATION_WRONG_CHARACTERS;
            break;
          case 9:
            actionError = ActionError.RESULT_IP_BANNED;
            break;
          case 10:
            actionError = ActionError.RESULT_CHAT_WRONG_CHARACTERS;
            break;
          case 11:
            actionError = ActionError.RESULT_CHAT_MESSAGE_TOO_LONG;
            break;
          case 12:
            actionError = ActionError.RESULT_SUBSCRIBE_CHUNKS_WRONG_LIST_LENGTH;
            break;
          case 13:
            actionError = ActionError.RESULT_SUBSCRIBE_CHUNKS_WRONG_CENTER_RADIUS;
            break;
          case 14:
            actionError = ActionError.RESULT_SUBSCRIBE_CHUNKS_MAX_CHUNKS_EXCEEDED;
            break;
          case 15:
            actionError = ActionError.RESULT_CHUNK_NOT_SUBSCRIBED;
            break;
          case 16:
            actionError = ActionError.RESULT_CHUNK_ALREADY_OWNED;
            break;
          case 17:
            actionError = ActionError.RESULT_PLAYER_DIDNT_MOVE;
            break;
          case 18:
            actionError = ActionError.RESULT_PLAYER_MOVES_TOO_FAST;
            break;
          case 19:
            actionError = ActionError.RESULT_PLAYER_CANNOT_POSITION_BOT;
            break;
          case 20:
            actionError = ActionError.RESULT_PLAYER_INVALID_POSITION;
            break;
          case 21:
            actionError = ActionError.RESULT_INVALID_PUT_BLOCK_ID;
            break;
          case 22:
            actionError = ActionError.RESULT_OUT_OF_BOUNDS;
            break;
          case 23:
            actionError = ActionError.RESULT_CHUNK_ALREADY_TAKEN;
            break;
          case 24:
            actionError = ActionError.RESULT_CHUNK_BUY_INSUFFICIENT_FUNDS;
            break;
          case 25:
            actionError = ActionError.RESULT_CHUNK_ALREADY_BOUGHT;
            break;
          case 26:
            actionError = ActionError.RESULT_CHUNK_NOT_BOUGHT;
            break;
          case 27:
            actionError = ActionError.RESULT_CHUNK_HAS_WRONG_OWNER;
            break;
          case 28:
            actionError = ActionError.RESULT_CHUNK_HAS_BOUGHT;
            break;
          case 29:
            actionError = ActionError.RESULT_CHUNK_NOT_OWNER;
            break;
          case 30:
            actionError = ActionError.RESULT_CHUNKS_MAX_OWNED_CHUNKS_EXCEEDED;
            break;
          case 31:
            actionError = ActionError.RESULT_CHUNKS_WRONG_LIST_LENGTH;
            break;
          case 32:
            actionError = ActionError.RESULT_CHUNKS_WRONG_CENTER_RADIUS;
            break;
          case 33:
            actionError = ActionError.RESULT_CHUNKS_NOT_NEIGHBOURING;
            break;
          case 34:
            actionError = ActionError.RESULT_CHUNKS_ONLY_BOUGHT_CHUNKS_CAN_BE_TAKEN;
            break;
          case 35:
            actionError = ActionError.RESULT_CHUNKS_INSUFFICIENT_FUNDS;
            break;
          case 36:
            actionError = ActionError.RESULT_CHUNKS_INVALID_QUERY;
            break;
          case 37:
            actionError = ActionError.RESULT_CHUNKS_EMPTY_RESULT;
            break;
          case 38:
            actionError = ActionError.RESULT_CHUNKS_TOO_MANY_CHUNKS;
            break;
          case 39:
            actionError = ActionError.RESULT_USER_NOT_ONLINE;
            break;
          case 40:
            actionError = ActionError.RESULT_USER_CANNOT_SELL_OWN_CHUNK;
            break;
          case 41:
            actionError = ActionError.RESULT_USER_CANNOT_SELL_MORE_THEN_ONE;
            break;
          case 42:
            actionError = ActionError.RESULT_USER_INVALID_ID;
            break;
          case 43:
            actionError = ActionError.RESULT_TERRITORY_MAX_PLAYERS_IN_REGION;
            break;
          case 44:
            actionError = ActionError.RESULT_INVENTORY_ITEM_NOT_FOUND;
            break;
          case 45:
            actionError = ActionError.RESULT_INVENTORY_UNSUPPORTED_SLOT_ID;
            break;
          case 46:
            actionError = ActionError.RESULT_INVALID_TELEPORT_TO_ENTITY;
            break;
          case 47:
            actionError = ActionError.RESULT_INVALID_TELEPORT_TO_CHUNK;
            break;
          case 48:
            actionError = ActionError.RESULT_TIMEOUT_EXCEEDED_180S;
            break;
          case 49:
            actionError = ActionError.RESULT_DB_GENERIC;
            break;
          case 50:
            actionError = ActionError.RESULT_DB_NO_GOLD_REMAINING;
            break;
          case 51:
            actionError = ActionError.RESULT_DB_CANNOT_APPLY_THIS_CODE;
            break;
          case 52:
            actionError = ActionError.RESULT_DB_COUPON_ALREADY_USED_ONCE;
            break;
          case 53:
            actionError = ActionError.RESULT_DB_COUPON_ALREADY_CLAIMED_YOUR_REWARD;
            break;
          case 54:
            actionError = ActionError.RESULT_DB_COUPON_INVALID;
            break;
          default:
            reader.ThrowEnumException(typeof (ActionError), num);
            break;
        }
        value.error_code = actionError;
      }
      else if (fieldNumber == 2)
      {
        if (value == null)
        {
          pPlayerMoveFailedEvent moveFailedEvent = new pPlayerMoveFailedEvent();
          ProtoReader.NoteObject((object) moveFailedEvent, reader);
          value = moveFailedEvent;
        }
        pPlayerPosition rollbackPosition = value.rollback_position;
        SubItemToken token = ProtoReader.StartSubItem(reader);
        pPlayerPosition pplayerPosition = LorleTix.Read(rollbackPosition, reader);
        ProtoReader.EndSubItem(token, reader);
        pPlayerPosition instance = pplayerPosition;
        if (instance != null)
          value.rollback_position = instance;
      }
      else
      {
        if (value == null)
        {
          pPlayerMoveFailedEvent moveFailedEvent = new pPlayerMoveFailedEvent();
          ProtoReader.NoteObject((object) moveFailedEvent, reader);
          value = moveFailedEvent;
        }
        reader.AppendExtensionData((IExtensible) value);
      }
    }
    if (value == null)
    {
      pPlayerMoveFailedEvent moveFailedEvent = new pPlayerMoveFailedEvent();
      ProtoReader.NoteObject((object) moveFailedEvent, reader);
      value = moveFailedEvent;
    }
    return value;
  }

  private static void Write(pPlayerPosition value, ProtoWriter writer)
  {
    if ((object) ((object) value).GetType() != (object) typeof (pPlayerPosition))
      TypeModel.ThrowUnexpectedSubtype(typeof (pPlayerPosition), ((object) value).GetType());
    pChunkPosition chunkPosition = value.chunk_position;
    if (chunkPosition != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem((object) chunkPosition, writer);
      LorleTix.Write(chunkPosition, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    float num1 = value.x;
    ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
    ProtoWriter.WriteSingle(num1, writer);
    float num2 = value.y;
    ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
    ProtoWriter.WriteSingle(num2, writer);
    float num3 = value.z;
    ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, writer);
    ProtoWriter.WriteSingle(num3, writer);
    int num4 = value.yaw;
    ProtoWriter.WriteFieldHeader(5, WireType.SignedVariant, writer);
    ProtoWriter.WriteInt32(num4, writer);
    int num5 = value.pitch;
    ProtoWriter.WriteFieldHeader(6, WireType.SignedVariant, writer);
    ProtoWriter.WriteInt32(num5, writer);
    ProtoWriter.AppendExtensionData((IExtensible) value, writer);
  }

  private static pPlayerPosition Read(pPlayerPosition value, ProtoReader reader)
  {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0)
    {
      if (fieldNumber == 1)
      {
        if (value == null)
        {
          pPlayerPosition pplayerPosition = new pPlayerPosition();
          ProtoReader.NoteObject((object) pplayerPosition, reader);
          value = pplayerPosition;
        }
        pChunkPosition chunkPosition = value.chunk_position;
        SubItemToken token = ProtoReader.StartSubItem(reader);
        pChunkPosition pchunkPosition = LorleTix.Read(chunkPosition, reader);
        ProtoReader.EndSubItem(token, reader);
        pChunkPosition instance = pchunkPosition;
        if (instance != null)
          value.chunk_position = instance;
      }
      else if (fieldNumber == 2)
      {
        if (value == null)
        {
          pPlayerPosition pplayerPosition = new pPlayerPosition();
          ProtoReader.NoteObject((object) pplayerPosition, reader);
          value = pplayerPosition;
        }
        float num = reader.ReadSingle();
        value.x = num;
      }
      else if (fieldNumber == 3)
      {
        if (value == null)
        {
          pPlayerPosition pplayerPosition = new pPlayerPosition();
          ProtoReader.NoteObject((object) pplayerPosition, reader);
          value = pplayerPosition;
        }
        float num = reader.ReadSingle();
        value.y = num;
      }
      else if (fieldNumber == 4)
      {
        if (value == null)
        {
          pPlayerPosition pplayerPosition = new pPlayerPosition();
          ProtoReader.NoteObject((object) pplayerPosition, reader);
          value = pplayerPosition;
        }
        float num = reader.ReadSingle();
        value.z = num;
      }
      else if (fieldNumber == 5)
      {
        if (value == null)
        {
          pPlayerPosition pplayerPosition = new pPlayerPosition();
          ProtoReader.NoteObject((object) pplayerPosition, reader);
          value = pplayerPosition;
        }
        reader.Hint(WireType.SignedVariant);
        int num = reader.ReadInt32();
        value.yaw = num;
      }
      else if (fieldNumber == 6)
      {
        if (value == null)
        {
          pPlayerPosition pplayerPosition = new pPlayerPosition();
          ProtoReader.NoteObject((object) pplayerPosition, reader);
          value = pplayerPosition;
        }
        reader.Hint(WireType.SignedVariant);
        int num = reader.ReadInt32();
        value.pitch = num;
      }
      else
      {
        if (value == null)
        {
          pPlayerPosition pplayerPosition = new pPlayerPosition();
          ProtoReader.NoteObject((object) pplayerPosition, reader);
          value = pplayerPosition;
        }
        reader.AppendExtensionData((IExtensible) value);
      }
    }
    if (value == null)
    {
      pPlayerPosition pplayerPosition = new pPlayerPosition();
      ProtoReader.NoteObject((object) pplayerPosition, reader);
      value = pplayerPosition;
    }
    return value;
  }

  private static void Write(pPositionChangedEvent value, ProtoWriter writer)
  {
    if ((object) ((object) value).GetType() != (object) typeof (pPositionChangedEvent))
      TypeModel.ThrowUnexpectedSubtype(typeof (pPositionChangedEvent), ((object) value).GetType());
    pPlayerPosition playerPosition = value.player_position;
    if (playerPosition != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem((object) playerPosition, writer);
      LorleTix.Write(playerPosition, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    ProtoWriter.AppendExtensionData((IExtensible) value, writer);
  }

  private static pPositionChangedEvent Read(
    pPositionChangedEvent value,
    ProtoReader reader)
  {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0)
    {
      if (fieldNumber == 1)
      {
        if (value == null)
        {
          pPositionChangedEvent positionChangedEvent = new pPositionChangedEvent();
          ProtoReader.NoteObject((object) positionChangedEvent, reader);
          value = positionChangedEvent;
        }
        pPlayerPosition playerPosition = value.player_position;
        SubItemToken token = ProtoReader.StartSubItem(reader);
        pPlayerPosition pplayerPosition = LorleTix.Read(playerPosition, reader);
        ProtoReader.EndSubItem(token, reader);
        pPlayerPosition instance = pplayerPosition;
        if (instance != null)
          value.player_position = instance;
      }
      else
      {
        if (value == null)
        {
          pPositionChangedEvent positionChangedEvent = new pPositionChangedEvent();
          ProtoReader.NoteObject((object) positionChangedEvent, reader);
          value = positionChangedEvent;
        }
        reader.AppendExtensionData((IExtensible) value);
      }
    }
    if (value == null)
    {
      pPositionChangedEvent positionChangedEvent = new pPositionChangedEvent();
      ProtoReader.NoteObject((object) positionChangedEvent, reader);
      value = positionChangedEvent;
    }
    return value;
  }

  private static void Write(pProtocolSettings value, ProtoWriter writer)
  {
    if ((object) ((object) value).GetType() != (object) typeof (pProtocolSettings))
      TypeModel.ThrowUnexpectedSubtype(typeof (pProtocolSettings), ((object) value).GetType());
    int num1 = value.ping_timeout_in_sec;
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
    ProtoWriter.WriteInt32(num1, writer);
    bool num2 = value.is_update_needed;
    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
    ProtoWriter.WriteBoolean(num2, writer);
    int num3 = value.max_chat_message_length;
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
    ProtoWriter.WriteInt32(num3, writer);
    int num4 = value.min_nickname_length;
    ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
    ProtoWriter.WriteInt32(num4, writer);
    int num5 = value.max_nickname_length;
    ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
    ProtoWriter.WriteInt32(num5, writer);
    int num6 = value.min_time_between_move_actions_in_millis;
    ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
    ProtoWriter.WriteInt32(num6, writer);
    long num7 = value.chunk_price;
    ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
    ProtoWriter.WriteInt64(num7, writer);
    int num8 = value.max_subscribed_chunks;
    ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
    ProtoWriter.WriteInt32(num8, writer);
    ProtoWriter.AppendExtensionData((IExtensible) value, writer);
  }

  private static pProtocolSettings Read(pProtocolSettings value, ProtoReader reader)
  {
    int fieldNumber;
    while ((fieldNumber = reader.ReadFieldHeader()) > 0)
    {
      if (fieldNumber == 1)
      {
        if (value == null)
        {
          pProtocolSettings protocolSettings = new pProtocolSettings();
          ProtoReader.NoteObject((object) protocolSettings, reader);
          value = protocolSettings;
        }
        int num = reader.ReadInt32();
        value.ping_timeout_in_sec = num;
      }
      else if (fieldNumber == 2)
      {
        if (value == null)
        {
          pProtocolSettings protocolSettings = new pProtocolSettings();
          ProtoReader.NoteObject((object) protocolSettings, reader);
          value = protocolSettings;
        }
        bool flag = reader.ReadBoolean();
        value.is_update_needed = flag;
      }
      else if (fieldNumber == 3)
      {
        if (value == null)
        {
          pProtocolSettings protocolSettings = new pProtocolSettings();
          ProtoReader.NoteObject((object) protocolSettings, reader);
          value = protocolSettings;
        }
        int num = reader.ReadInt32();
        value.max_chat_message_length = num;
      }
      else if (fieldNumber == 4)
      {
        if (value == null)
        {
          pProtocolSettings protocolSettings = new pProtocolSettings();
          ProtoReader.NoteObject((object) protocolSettings, reader);
          value = protocolSettings;
        }
        int num = reader.ReadInt32();
        value.min_nickname_length = num;
      }
      else if (fieldNumber == 5)
      {
        if (value == null)
        {
          pProtocolSettings protocolSettings = new pProtocolSettings();
          ProtoReader.NoteObject((object) protocolSettings, reader);
          value = protocolSettings;
        }
        int num = reader.ReadInt32();
        value.max_nickname_length = num;
      }
      else if (fieldNumber == 6)
      {
        if (value == null)
        {
          pProtocolSettings protocolSettings = new pProtocolSettings();
          ProtoReader.NoteObject((object) protocolSettings, reader);
          value = protocolSettings;
        }
        int num = reader.ReadInt32();
        value.min_time_between_move_actions_in_millis = num;
      }
      else if (fieldNumber == 7)
      {
        if (value == null)
        {
          pProtocolSettings protocolSettings = new pProtocolSettings();
          ProtoReader.NoteObject((object) protocolSettings, reader);
          value = protocolSettings;
        }
        long num = reader.ReadInt64();
        value.chunk_price = num;
      }
      else if (fieldNumber == 8)
      {
        if (value == null)
        {
          pProtocolSettings protocolSettings = new pProtocolSettings();
          ProtoReader.NoteObject((object) protocolSettings, reader);
          value = protocolSettings;
        }
        int num = reader.ReadInt32();
        value.max_subscribed_chunks = num;
      }
      else
      {
        if (value == null)
        {
          pProtocolSettings protocolSettings = new pProtocolSettings();
          ProtoReader.NoteObject((object) protocolSettings, reader);
          value = protocolSettings;
        }
        reader.AppendExtensionData((IExtensible) value);
      }
    }
    if (value == null)
    {
      pProtocolSettings protocolSettings = new pProtocolSettings();
      ProtoReader.NoteObject((object) protocolSettings, reader);
      value = protocolSettings;
    }
    return value;
  }

  private static void Write(pPutBlockAction value, ProtoWriter writer)
  {
    if ((object) ((object) value).GetType() != (object) typeof (pPutBlockAction))
      TypeModel.ThrowUnexpectedSubtype(typeof (pPutBlockAction), ((object) value).GetType());
    pChunkPosition chunkPosition = value.chunk_position;
    if (chunkPosition != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem((object) chunkPosition, writer);
      LorleTix.Write(chunkPosition, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    int num1 = value.block_id;
    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
    ProtoWriter.WriteInt32(num1, writer);
    int num2 = value.block_tdl;
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
    ProtoWriter.WriteInt32(num2, writer);
    ProtoWriter.AppendExtensionData((IExtensible) value, writer);
  }
}
