/*
 * Converts game protocol messages to and from the protobuf wire format: a move-failed event with
 * an error code and an optional rollback position, a player position, a position-changed event, a
 * settings record, and the write side of a put-block action. Each Write emits its fields by number
 * and wire type and recurses into nested messages through length-prefixed sub-items. Each Read
 * loops over field headers, creates the target object on the first field, merges nested messages
 * into any instance already there, and keeps unrecognised fields as extension data.
 * Write(pPlayerPosition) and Read(pPlayerPosition) are shared by both event types.
 */
using protocol;
using ProtoBuf;
using ProtoBuf.Meta;
public sealed partial class LorleTix : TypeModel
{
  /// <summary>
  /// Writes the error code as field 1 and the rollback position as field 2, then any preserved
  /// extension fields; the error code is written even when it holds the enum's default.
  /// </summary>
  private static void Write(pPlayerMoveFailedEvent value, ProtoWriter writer)
  {
    // Compares exact runtime types, so an instance of a derived class is rejected here rather than
    // written with only the base fields.
    if ((object) ((object) value).GetType() != (object) typeof (pPlayerMoveFailedEvent))
      TypeModel.ThrowUnexpectedSubtype(typeof (pPlayerMoveFailedEvent), ((object) value).GetType());
    // Field 1 has no presence check, so every serialized event carries an error code.
    ActionError actionError = value.error_code;
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
    // Maps each named member to a fixed wire number instead of casting, so the wire numbers stay 1
    // to 54 whatever the enum's own underlying values are. For example, PUT_BLOCK_FAILED goes out
    // as tag byte 8 ((1 << 3) | 0) followed by varint 13. Adding an ActionError member needs a new
    // case here and in Read, or it falls into the throwing default.
    switch (actionError)
    {
      case ActionError.USER_NOT_LOGGED_IN:
        ProtoWriter.WriteInt32(1, writer);
        break;
      case ActionError.ACTION_UNSUPPORTED:
        ProtoWriter.WriteInt32(2, writer);
        break;
      case ActionError.INVALID_NICKNAME:
        ProtoWriter.WriteInt32(3, writer);
        break;
      case ActionError.INVALID_DEVICE_ID:
        ProtoWriter.WriteInt32(4, writer);
        break;
      case ActionError.DOUBLE_LOGIN:
        ProtoWriter.WriteInt32(5, writer);
        break;
      case ActionError.NICKNAME_EXISTS:
        ProtoWriter.WriteInt32(6, writer);
        break;
      case ActionError.BAD_CREDENTIALS:
        ProtoWriter.WriteInt32(7, writer);
        break;
      case ActionError.MAP_NOT_JOINED:
        ProtoWriter.WriteInt32(8, writer);
        break;
      case ActionError.DOUBLE_JOIN_MAP:
        ProtoWriter.WriteInt32(9, writer);
        break;
      case ActionError.PLAYER_LIMIT_EXCEEDED:
        ProtoWriter.WriteInt32(10, writer);
        break;
      case ActionError.PLAYER_MOVE_FAILED:
        ProtoWriter.WriteInt32(11, writer);
        break;
      case ActionError.NONSUBSCRIBED_CHUNK:
        ProtoWriter.WriteInt32(12, writer);
        break;
      case ActionError.PUT_BLOCK_FAILED:
        ProtoWriter.WriteInt32(13, writer);
        break;
      case ActionError.INTERNAL_SERVER:
        ProtoWriter.WriteInt32(14, writer);
        break;
      case ActionError.INVALID_CHAT_MESSAGE:
        ProtoWriter.WriteInt32(15, writer);
        break;
      case ActionError.SUBSCRIBED_CHUNKS_LIMIT_REACHED:
        ProtoWriter.WriteInt32(16, writer);
        break;
      case ActionError.CHANGE_WEAPON_WITHOUT_WEAPON:
        ProtoWriter.WriteInt32(17, writer);
        break;
      case ActionError.NON_WEAPON_HAND_ACTION_WITH_WEAPON:
        ProtoWriter.WriteInt32(18, writer);
        break;
      case ActionError.UNSUBSCRIBE_FROM_CURRENT_CHUNK:
        ProtoWriter.WriteInt32(19, writer);
        break;
      case ActionError.MOVE_STEP_EXCEEDED:
        ProtoWriter.WriteInt32(20, writer);
        break;
      case ActionError.INVALID_MOVE_TIME:
        ProtoWriter.WriteInt32(21, writer);
        break;
      case ActionError.INVALID_PLAYER_POSITION:
        ProtoWriter.WriteInt32(22, writer);
        break;
      case ActionError.MOVE_SPEED_EXCEEDED:
        ProtoWriter.WriteInt32(23, writer);
        break;
      case ActionError.RESTORE_USER_SESSION_FAILED:
        ProtoWriter.WriteInt32(24, writer);
        break;
      case ActionError.BANNED_USER:
        ProtoWriter.WriteInt32(25, writer);
        break;
      case ActionError.PERMANENTLY_BANNED_USER:
        ProtoWriter.WriteInt32(26, writer);
        break;
      case ActionError.BAD_WORD:
        ProtoWriter.WriteInt32(27, writer);
        break;
      case ActionError.SPAWN_ZONE_RESTRICTION:
        ProtoWriter.WriteInt32(28, writer);
        break;
      case ActionError.INVALID_BLOCK_INDEX:
        ProtoWriter.WriteInt32(29, writer);
        break;
      case ActionError.INVALID_BLOCK_TYPE:
        ProtoWriter.WriteInt32(30, writer);
        break;
      case ActionError.INVALID_BLOCK_DATA:
        ProtoWriter.WriteInt32(31, writer);
        break;
      case ActionError.PUT_BLOCK_DISTANCE_EXCEEDED:
        ProtoWriter.WriteInt32(32, writer);
        break;
      case ActionError.BASEMENT_NOT_SPECIFIED:
        ProtoWriter.WriteInt32(33, writer);
        break;
      case ActionError.ILLEGAL_BLOCK_POSITION:
        ProtoWriter.WriteInt32(34, writer);
        break;
      case ActionError.ILLEGAL_BASEMENT:
        ProtoWriter.WriteInt32(35, writer);
        break;
      case ActionError.BLOCK_REPLACEMENT:
        ProtoWriter.WriteInt32(36, writer);
        break;
      case ActionError.IMMUTABLE_BLOCK:
        ProtoWriter.WriteInt32(37, writer);
        break;
      case ActionError.IMMUTABLE_BLOCK_POSITION:
        ProtoWriter.WriteInt32(38, writer);
        break;
      case ActionError.INSUFFICIENT_FUNDS:
        ProtoWriter.WriteInt32(39, writer);
        break;
      case ActionError.PRIVATE_CHUNK_RESTRICTION:
        ProtoWriter.WriteInt32(40, writer);
        break;
      case ActionError.NO_CORPULENT_BASEMENT:
        ProtoWriter.WriteInt32(41, writer);
        break;
      case ActionError.DUPLICATE_TRANSACTION:
        ProtoWriter.WriteInt32(42, writer);
        break;
      case ActionError.USER_NOT_FOUND:
        ProtoWriter.WriteInt32(43, writer);
        break;
      case ActionError.DB_TRANSACTION_FAILED:
        ProtoWriter.WriteInt32(44, writer);
        break;
      case ActionError.ILLEGAL_COINS_VALUE:
        ProtoWriter.WriteInt32(45, writer);
        break;
      case ActionError.INVALID_TRANSACTION_ID:
        ProtoWriter.WriteInt32(46, writer);
        break;
      case ActionError.FORBIDDEN_RENT_ZONE:
        ProtoWriter.WriteInt32(47, writer);
        break;
      case ActionError.INVALID_IAP_REQUEST:
        ProtoWriter.WriteInt32(48, writer);
        break;
      case ActionError.IAP_REQUEST_FAILED:
        ProtoWriter.WriteInt32(49, writer);
        break;
      case ActionError.IAP_SERVICE_UNAVAILABLE:
        ProtoWriter.WriteInt32(50, writer);
        break;
      case ActionError.INVALID_REQUEST:
        ProtoWriter.WriteInt32(51, writer);
        break;
      case ActionError.CONNECTION_ERROR:
        ProtoWriter.WriteInt32(52, writer);
        break;
      case ActionError.UNKNOWN_USER:
        ProtoWriter.WriteInt32(53, writer);
        break;
      case ActionError.UNUSABLE_BLOCK_USED:
        ProtoWriter.WriteInt32(54, writer);
        break;
      // Any value outside the 54 listed members, such as an integer cast to ActionError, ends here
      // and raises an enum error instead of producing bytes.
      default:
        ProtoWriter.ThrowEnumException(writer, (object) actionError);
        break;
    }
    // A null rollback position is skipped entirely, so Read leaves rollback_position at whatever
    // the target object already holds.
    pPlayerPosition rollbackPosition = value.rollback_position;
    if (rollbackPosition != null)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
      // The sub-item is length-delimited (WireType.String, tag byte 18 for field 2), and
      // EndSubItem with the same token closes it and records its length. Every StartSubItem needs
      // that matching EndSubItem, or the following fields are written inside the nested message.
      SubItemToken token = ProtoWriter.StartSubItem((object) rollbackPosition, writer);
      LorleTix.Write(rollbackPosition, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    // Emits fields that an earlier Read stored as extension data, so unknown fields from a peer
    // survive a read-then-write round trip.
    ProtoWriter.AppendExtensionData((IExtensible) value, writer);
  }

  /// <summary>
  /// Reads into the given event or, when value is null, into a new one created on the first field;
  /// it returns a non-null event even for an empty message.
  /// </summary>
  private static pPlayerMoveFailedEvent Read(
    pPlayerMoveFailedEvent value,
    ProtoReader reader)
  {
    // This holds the enum's default value and is only stored after the switch below assigns a real
    // member, because the default case throws.
    ActionError actionError = new ActionError();
    int fieldNumber;
    // ReadFieldHeader returns 0 at the end of the stream or of the current sub-item, which is how
    // a nested call knows where its message stops.
    while ((fieldNumber = reader.ReadFieldHeader()) > 0)
    {
      if (fieldNumber == 1)
      {
        // Each branch repeats this lazy creation so that a caller-supplied instance is filled in
        // place. NoteObject registers a new instance with the reader before its fields are set.
        if (value == null)
        {
          pPlayerMoveFailedEvent moveFailedEvent = new pPlayerMoveFailedEvent();
          ProtoReader.NoteObject((object) moveFailedEvent, reader);
          value = moveFailedEvent;
        }
        int num = reader.ReadInt32();
        // The reverse of the mapping in Write, e.g. wire value 32 becomes
        // PUT_BLOCK_DISTANCE_EXCEEDED. If field 1 appears more than once, the last occurrence
        // wins.
        switch (num)
        {
          case 1:
            actionError = ActionError.USER_NOT_LOGGED_IN;
            break;
          case 2:
            actionError = ActionError.ACTION_UNSUPPORTED;
            break;
          case 3:
            actionError = ActionError.INVALID_NICKNAME;
            break;
          case 4:
            actionError = ActionError.INVALID_DEVICE_ID;
            break;
          case 5:
            actionError = ActionError.DOUBLE_LOGIN;
            break;
          case 6:
            actionError = ActionError.NICKNAME_EXISTS;
            break;
          case 7:
            actionError = ActionError.BAD_CREDENTIALS;
            break;
          case 8:
            actionError = ActionError.MAP_NOT_JOINED;
            break;
          case 9:
            actionError = ActionError.DOUBLE_JOIN_MAP;
            break;
          case 10:
            actionError = ActionError.PLAYER_LIMIT_EXCEEDED;
            break;
          case 11:
            actionError = ActionError.PLAYER_MOVE_FAILED;
            break;
          case 12:
            actionError = ActionError.NONSUBSCRIBED_CHUNK;
            break;
          case 13:
            actionError = ActionError.PUT_BLOCK_FAILED;
            break;
          case 14:
            actionError = ActionError.INTERNAL_SERVER;
            break;
          case 15:
            actionError = ActionError.INVALID_CHAT_MESSAGE;
            break;
          case 16:
            actionError = ActionError.SUBSCRIBED_CHUNKS_LIMIT_REACHED;
            break;
          case 17:
            actionError = ActionError.CHANGE_WEAPON_WITHOUT_WEAPON;
            break;
          case 18:
            actionError = ActionError.NON_WEAPON_HAND_ACTION_WITH_WEAPON;
            break;
          case 19:
            actionError = ActionError.UNSUBSCRIBE_FROM_CURRENT_CHUNK;
            break;
          case 20:
            actionError = ActionError.MOVE_STEP_EXCEEDED;
            break;
          case 21:
            actionError = ActionError.INVALID_MOVE_TIME;
            break;
          case 22:
            actionError = ActionError.INVALID_PLAYER_POSITION;
            break;
          case 23:
            actionError = ActionError.MOVE_SPEED_EXCEEDED;
            break;
          case 24:
            actionError = ActionError.RESTORE_USER_SESSION_FAILED;
            break;
          case 25:
            actionError = ActionError.BANNED_USER;
            break;
          case 26:
            actionError = ActionError.PERMANENTLY_BANNED_USER;
            break;
          case 27:
            actionError = ActionError.BAD_WORD;
            break;
          case 28:
            actionError = ActionError.SPAWN_ZONE_RESTRICTION;
            break;
          case 29:
            actionError = ActionError.INVALID_BLOCK_INDEX;
            break;
          case 30:
            actionError = ActionError.INVALID_BLOCK_TYPE;
            break;
          case 31:
            actionError = ActionError.INVALID_BLOCK_DATA;
            break;
          case 32:
            actionError = ActionError.PUT_BLOCK_DISTANCE_EXCEEDED;
            break;
          case 33:
            actionError = ActionError.BASEMENT_NOT_SPECIFIED;
            break;
          case 34:
            actionError = ActionError.ILLEGAL_BLOCK_POSITION;
            break;
          case 35:
            actionError = ActionError.ILLEGAL_BASEMENT;
            break;
          case 36:
            actionError = ActionError.BLOCK_REPLACEMENT;
            break;
          case 37:
            actionError = ActionError.IMMUTABLE_BLOCK;
            break;
          case 38:
            actionError = ActionError.IMMUTABLE_BLOCK_POSITION;
            break;
          case 39:
            actionError = ActionError.INSUFFICIENT_FUNDS;
            break;
          case 40:
            actionError = ActionError.PRIVATE_CHUNK_RESTRICTION;
            break;
          case 41:
            actionError = ActionError.NO_CORPULENT_BASEMENT;
            break;
          case 42:
            actionError = ActionError.DUPLICATE_TRANSACTION;
            break;
          case 43:
            actionError = ActionError.USER_NOT_FOUND;
            break;
          case 44:
            actionError = ActionError.DB_TRANSACTION_FAILED;
            break;
          case 45:
            actionError = ActionError.ILLEGAL_COINS_VALUE;
            break;
          case 46:
            actionError = ActionError.INVALID_TRANSACTION_ID;
            break;
          case 47:
            actionError = ActionError.FORBIDDEN_RENT_ZONE;
            break;
          case 48:
            actionError = ActionError.INVALID_IAP_REQUEST;
            break;
          case 49:
            actionError = ActionError.IAP_REQUEST_FAILED;
            break;
          case 50:
            actionError = ActionError.IAP_SERVICE_UNAVAILABLE;
            break;
          case 51:
            actionError = ActionError.INVALID_REQUEST;
            break;
          case 52:
            actionError = ActionError.CONNECTION_ERROR;
            break;
          case 53:
            actionError = ActionError.UNKNOWN_USER;
            break;
          case 54:
            actionError = ActionError.UNUSABLE_BLOCK_USED;
            break;
          // An unknown wire number throws, so a peer that sends a code beyond 54 makes the whole
          // read fail instead of yielding a default code.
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
        // The existing rollback position is passed down, so a repeated field 2 or a pre-filled
        // target is merged field by field rather than replaced.
        pPlayerPosition rollbackPosition = value.rollback_position;
        SubItemToken token = ProtoReader.StartSubItem(reader);
        pPlayerPosition pplayerPosition = LorleTix.Read(rollbackPosition, reader);
        ProtoReader.EndSubItem(token, reader);
        pPlayerPosition instance = pplayerPosition;
        // The nested Read never returns null, so this check only guards the assignment.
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
        // Any other field number is copied into the object's extension store instead of being
        // dropped, so Write can emit it again later.
        reader.AppendExtensionData((IExtensible) value);
      }
    }
    // Reached when the message had no fields at all. The caller still gets an object, with every
    // field at its default.
    if (value == null)
    {
      pPlayerMoveFailedEvent moveFailedEvent = new pPlayerMoveFailedEvent();
      ProtoReader.NoteObject((object) moveFailedEvent, reader);
      value = moveFailedEvent;
    }
    return value;
  }

  /// <summary>
  /// Writes chunk_position as nested field 1, x, y and z as fields 2 to 4, then yaw and pitch as
  /// fields 5 and 6. The scalar fields are always written, even when they are zero.
  /// </summary>
  private static void Write(pPlayerPosition value, ProtoWriter writer)
  {
    if ((object) ((object) value).GetType() != (object) typeof (pPlayerPosition))
      TypeModel.ThrowUnexpectedSubtype(typeof (pPlayerPosition), ((object) value).GetType());
    // The chunk position is optional on the wire and goes through the pChunkPosition writer inside
    // its own length-delimited sub-item.
    pChunkPosition chunkPosition = value.chunk_position;
    if (chunkPosition != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem((object) chunkPosition, writer);
      LorleTix.Write(chunkPosition, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    // Fixed32 stores each float as four little-endian IEEE 754 bytes, so a coordinate always costs
    // a one-byte header plus four bytes; x uses tag byte 21 ((2 << 3) | 5).
    float num1 = value.x;
    ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
    ProtoWriter.WriteSingle(num1, writer);
    float num2 = value.y;
    ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
    ProtoWriter.WriteSingle(num2, writer);
    float num3 = value.z;
    ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, writer);
    ProtoWriter.WriteSingle(num3, writer);
    // SignedVariant zigzag-encodes the int, so small negative angles stay short. For example, yaw
    // -90 is sent as varint 179 and +90 as 180, while plain Variant would spend ten bytes on any
    // negative value.
    int num4 = value.yaw;
    ProtoWriter.WriteFieldHeader(5, WireType.SignedVariant, writer);
    ProtoWriter.WriteInt32(num4, writer);
    int num5 = value.pitch;
    ProtoWriter.WriteFieldHeader(6, WireType.SignedVariant, writer);
    ProtoWriter.WriteInt32(num5, writer);
    // Appends preserved unknown fields after the known ones.
    ProtoWriter.AppendExtensionData((IExtensible) value, writer);
  }

  /// <summary>
  /// Fills the given position, or a new one, from the fields present; coordinates and angles absent
  /// from the stream keep their current values.
  /// </summary>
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
        // Merges into any chunk position already on the object, mirroring the rollback handling in
        // the event reader.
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
        // Reads the four Fixed32 bytes back into a float. The value is taken bit for bit, so NaN
        // or infinity round-trip unchanged.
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
        // The hint makes ReadInt32 undo the zigzag encoding used by Write. Without it, 179 would
        // come back as 179 instead of -90.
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
    // Ensures an empty nested message still yields an object, which is why the callers' null
    // checks never fire.
    if (value == null)
    {
      pPlayerPosition pplayerPosition = new pPlayerPosition();
      ProtoReader.NoteObject((object) pplayerPosition, reader);
      value = pplayerPosition;
    }
    return value;
  }

  /// <summary>
  /// Writes only the nested player position, as field 1, when it is present, followed by any
  /// preserved extension fields.
  /// </summary>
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

  /// <summary>
  /// Reads the single known field by delegating to the shared position reader and keeps any other
  /// field as extension data.
  /// </summary>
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
        // Passing the current player_position lets repeated field 1 data merge into one object
        // instead of overwriting it.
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

  /// <summary>
  /// Writes all eight settings as plain varint fields 1 to 8, in order, with no default skipping.
  /// The reader accepts them in any order, since it dispatches on field numbers.
  /// </summary>
  private static void Write(pProtocolSettings value, ProtoWriter writer)
  {
    if ((object) ((object) value).GetType() != (object) typeof (pProtocolSettings))
      TypeModel.ThrowUnexpectedSubtype(typeof (pProtocolSettings), ((object) value).GetType());
    // Plain Variant with no zigzag: 30 is sent as tag byte 8 and then byte 30, but a negative int
    // here would take ten bytes.
    int num1 = value.ping_timeout_in_sec;
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
    ProtoWriter.WriteInt32(num1, writer);
    // A bool is written as varint 0 or 1 under the same Variant wire type as the integers.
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
    // chunk_price is the only 64-bit field; it uses WriteInt64, so prices above the int32 range
    // encode without truncation.
    long num7 = value.chunk_price;
    ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
    ProtoWriter.WriteInt64(num7, writer);
    int num8 = value.max_subscribed_chunks;
    ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
    ProtoWriter.WriteInt32(num8, writer);
    ProtoWriter.AppendExtensionData((IExtensible) value, writer);
  }

  /// <summary>
  /// Reads the eight settings by field number into the given object or a new one; any field missing
  /// from the stream keeps its current or default value.
  /// </summary>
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
        // Read as a plain varint, matching Write; this field has no Hint call because no zigzag
        // encoding is used here.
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
        // Must stay ReadInt64 to match the 64-bit write; ReadInt32 would fail on or cut down large
        // prices.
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
        // Unknown setting numbers are kept on the object, so newer fields pass through a
        // read-write cycle intact.
        reader.AppendExtensionData((IExtensible) value);
      }
    }
    // An empty settings message still yields an object with every setting at its default.
    if (value == null)
    {
      pProtocolSettings protocolSettings = new pProtocolSettings();
      ProtoReader.NoteObject((object) protocolSettings, reader);
      value = protocolSettings;
    }
    return value;
  }

  /// <summary>
  /// Writes the chunk position as optional nested field 1, then block_id and block_tdl as varint
  /// fields 2 and 3, then any extension data.
  /// </summary>
  private static void Write(pPutBlockAction value, ProtoWriter writer)
  {
    if ((object) ((object) value).GetType() != (object) typeof (pPutBlockAction))
      TypeModel.ThrowUnexpectedSubtype(typeof (pPutBlockAction), ((object) value).GetType());
    // Skipped when null, like the other nested positions; the chunk is encoded by the shared
    // pChunkPosition writer.
    pChunkPosition chunkPosition = value.chunk_position;
    if (chunkPosition != null)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
      SubItemToken token = ProtoWriter.StartSubItem((object) chunkPosition, writer);
      LorleTix.Write(chunkPosition, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    // Both block fields use plain Variant, so they are always written and a negative value costs
    // ten bytes.
    int num1 = value.block_id;
    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
    ProtoWriter.WriteInt32(num1, writer);
    int num2 = value.block_tdl;
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
    ProtoWriter.WriteInt32(num2, writer);
    // Extension fields follow the known fields, matching the other writers in this class.
    ProtoWriter.AppendExtensionData((IExtensible) value, writer);
  }
}
