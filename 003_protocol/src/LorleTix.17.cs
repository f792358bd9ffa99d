using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
using ProtoBuf.Serializers;

public sealed partial class LorleTix : TypeModel
{
    private static void Write(protocol.pTeleportFailedEvent obj, ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(protocol.pTeleportFailedEvent)) ThrowUnexpectedSubtype(typeof(protocol.pTeleportFailedEvent), obj.GetType());
        protocol.ActionError tmp = obj.error_code;
        ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        switch (tmp)
        {
        case protocol.ActionError.ACTION_UNKNOWN: ProtoWriter.WriteInt32(1, dest); break;
        case protocol.ActionError.ACTION_MALFORMED: ProtoWriter.WriteInt32(2, dest); break;
        case protocol.ActionError.ACTION_TIMED_OUT: ProtoWriter.WriteInt32(3, dest); break;
        case protocol.ActionError.ACTION_DISABLED_BY_SERVER: ProtoWriter.WriteInt32(4, dest); break;
        case protocol.ActionError.ACTION_ALREADY_CONNECTED: ProtoWriter.WriteInt32(5, dest); break;
        case protocol.ActionError.ACTION_USERNAME_INVALID: ProtoWriter.WriteInt32(6, dest); break;
        case protocol.ActionError.ACTION_USERNAME_TOO_SHORT: ProtoWriter.WriteInt32(7, dest); break;
        case protocol.ActionError.ACTION_USERNAME_TOO_LONG: ProtoWriter.WriteInt32(8, dest); break;
        case protocol.ActionError.ACTION_MOTD_INVALID: ProtoWriter.WriteInt32(9, dest); break;
        case protocol.ActionError.ACTION_MOTD_TOO_SHORT: ProtoWriter.WriteInt32(10, dest); break;
        case protocol.ActionError.ACTION_MOTD_TOO_LONG: ProtoWriter.WriteInt32(11, dest); break;
        case protocol.ActionError.ACTION_PHOTO_REF_INVALID: ProtoWriter.WriteInt32(12, dest); break;
        case protocol.ActionError.ACTION_PHOTO_REF_TOO_SHORT: ProtoWriter.WriteInt32(13, dest); break;
        case protocol.ActionError.ACTION_PHOTO_REF_TOO_LONG: ProtoWriter.WriteInt32(14, dest); break;
        case protocol.ActionError.ACTION_CHAT_MESSAGE_INVALID: ProtoWriter.WriteInt32(15, dest); break;
        case protocol.ActionError.ACTION_CHAT_MESSAGE_TOO_SHORT: ProtoWriter.WriteInt32(16, dest); break;
        case protocol.ActionError.ACTION_CHAT_MESSAGE_TOO_LONG: ProtoWriter.WriteInt32(17, dest); break;
        case protocol.ActionError.ACTION_USE_BLOCK_INVALID_CHUNK_POSITION: ProtoWriter.WriteInt32(18, dest); break;
        case protocol.ActionError.ACTION_USE_BLOCK_INVALID_BLOCK_ID: ProtoWriter.WriteInt32(19, dest); break;
        case protocol.ActionError.ACTION_USE_BLOCK_ACTIVATION_NOT_FOUND: ProtoWriter.WriteInt32(20, dest); break;
        case protocol.ActionError.ACTION_BUILD_PLACE_BLOCK_INVALID_CHUNK_POSITION: ProtoWriter.WriteInt32(21, dest); break;
        case protocol.ActionError.ACTION_BUILD_PLACE_BLOCK_INVALID_BLOCK_POSITION: ProtoWriter.WriteInt32(22, dest); break;
        case protocol.ActionError.ACTION_BUILD_PLACE_BLOCK_INVALID_BLOCK_ID: ProtoWriter.WriteInt32(23, dest); break;
        case protocol.ActionError.ACTION_BUILD_PLACE_BLOCK_COLLISION: ProtoWriter.WriteInt32(24, dest); break;
        case protocol.ActionError.ACTION_BUILD_PLACE_BLOCK_NO_RESOURCE_LEFT: ProtoWriter.WriteInt32(25, dest); break;
        case protocol.ActionError.ACTION_BUILD_PLACE_BLOCK_RESOURCE_NOT_FOUND: ProtoWriter.WriteInt32(26, dest); break;
        case protocol.ActionError.ACTION_PICK_BLOCK_INVALID_CHUNK_POSITION: ProtoWriter.WriteInt32(27, dest); break;
        case protocol.ActionError.ACTION_PICK_BLOCK_INVALID_BLOCK_POSITION: ProtoWriter.WriteInt32(28, dest); break;
        case protocol.ActionError.ACTION_PICK_BLOCK_INVALID_BLOCK_ID: ProtoWriter.WriteInt32(29, dest); break;
        case protocol.ActionError.ACTION_PICK_BLOCK_NOTHING_HERE: ProtoWriter.WriteInt32(30, dest); break;
        case protocol.ActionError.ACTION_PICK_BLOCK_NOTHING_VALUABLE: ProtoWriter.WriteInt32(31, dest); break;
        case protocol.ActionError.ACTION_SUBSCRIBE_CHUNKS_INVALID_NUMBER_OF_CHUNKS: ProtoWriter.WriteInt32(32, dest); break;
        case protocol.ActionError.ACTION_SUBSCRIBE_CHUNKS_INVALID_CHUNK_POSITION: ProtoWriter.WriteInt32(33, dest); break;
        case protocol.ActionError.ACTION_UNSUBSCRIBE_CHUNKS_INVALID_NUMBER_OF_CHUNKS: ProtoWriter.WriteInt32(34, dest); break;
        case protocol.ActionError.ACTION_UNSUBSCRIBE_CHUNKS_INVALID_CHUNK_POSITION: ProtoWriter.WriteInt32(35, dest); break;
        case protocol.ActionError.ACTION_TOO_MANY_BUILD_ACTIONS: ProtoWriter.WriteInt32(36, dest); break;
        case protocol.ActionError.INVALID_PROTOCOL_VERSION: ProtoWriter.WriteInt32(37, dest); break;
        case protocol.ActionError.INVALID_GAME_IDENTIFIER: ProtoWriter.WriteInt32(38, dest); break;
        case protocol.ActionError.INVALID_GAME_VERSION: ProtoWriter.WriteInt32(39, dest); break;
        case protocol.ActionError.INVALID_AUTH_TOKEN: ProtoWriter.WriteInt32(40, dest); break;
        case protocol.ActionError.INVALID_BLOCK_IDENTIFIER: ProtoWriter.WriteInt32(41, dest); break;
        case protocol.ActionError.INVALID_BLOCK_CHANGE_IDENTIFIER: ProtoWriter.WriteInt32(42, dest); break;
        case protocol.ActionError.INVALID_BLOCK_ACTIVATED_IDENTIFIER: ProtoWriter.WriteInt32(43, dest); break;
        case protocol.ActionError.INVALID_ACTION_IDENTIFIER: ProtoWriter.WriteInt32(44, dest); break;
        case protocol.ActionError.TELEPORT_DISABLED: ProtoWriter.WriteInt32(45, dest); break;
        case protocol.ActionError.TELEPORT_TARGET_NOT_FOUND: ProtoWriter.WriteInt32(46, dest); break;
        case protocol.ActionError.UNRECOGNIZED_EVENT: ProtoWriter.WriteInt32(47, dest); break;
        case protocol.ActionError.FAILED_AUTHENTICATE_TALO: ProtoWriter.WriteInt32(48, dest); break;
        case protocol.ActionError.INVITATION_TOKEN_INVALID: ProtoWriter.WriteInt32(49, dest); break;
        case protocol.ActionError.INVITATION_TOKEN_REDEEMED: ProtoWriter.WriteInt32(50, dest); break;
        case protocol.ActionError.INVITATION_TOKEN_SERVER_MISMATCH: ProtoWriter.WriteInt32(51, dest); break;
        case protocol.ActionError.INVITATION_TOKEN_PERMISSION_MISMATCH: ProtoWriter.WriteInt32(52, dest); break;
        case protocol.ActionError.PLAYER_BANNED_FROM_SERVER: ProtoWriter.WriteInt32(53, dest); break;
        case protocol.ActionError.PLAYER_TIMED_OUT_FROM_SERVER: ProtoWriter.WriteInt32(54, dest); break;
        default: ProtoWriter.ThrowEnumException(dest, tmp); break;
        }
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    private static protocol.pTeleportFailedEvent Read(protocol.pTeleportFailedEvent obj, ProtoBuf.ProtoReader source)
    {
        protocol.ActionError enumtmp = default(protocol.ActionError);
        int num;
        while ((num = source.ReadFieldHeader()) > 0) switch (num)
        {
        case 1:
            if (obj == null) ProtoReader.NoteObject(obj = new protocol.pTeleportFailedEvent(), source);
            int enumvalue = source.ReadInt32();
            switch (enumvalue)
            {
            case 1: enumtmp = protocol.ActionError.ACTION_UNKNOWN; break;
            case 2: enumtmp = protocol.ActionError.ACTION_MALFORMED; break;
            case 3: enumtmp = protocol.ActionError.ACTION_TIMED_OUT; break;
            case 4: enumtmp = protocol.ActionError.ACTION_DISABLED_BY_SERVER; break;
            case 5: enumtmp = protocol.ActionError.ACTION_ALREADY_CONNECTED; break;
            case 6: enumtmp = protocol.ActionError.ACTION_USERNAME_INVALID; break;
            case 7: enumtmp = protocol.ActionError.ACTION_USERNAME_TOO_SHORT; break;
            case 8: enumtmp = protocol.ActionError.ACTION_USERNAME_TOO_LONG; break;
            case 9: enumtmp = protocol.ActionError.ACTION_MOTD_INVALID; break;
            case 10: enumtmp = protocol.ActionError.ACTION_MOTD_TOO_SHORT; break;
            case 11: enumtmp = protocol.ActionError.ACTION_MOTD_TOO_LONG; break;
            case 12: enumtmp = protocol.ActionError.ACTION_PHOTO_REF_INVALID; break;
            case 13: enumtmp = protocol.ActionError.ACTION_PHOTO_REF_TOO_SHORT; break;
            case 14: enumtmp = protocol.ActionError.ACTION_PHOTO_REF_TOO_LONG; break;
            case 15: enumtmp = protocol.ActionError.ACTION_CHAT_MESSAGE_INVALID; break;
            case 16: enumtmp = protocol.ActionError.ACTION_CHAT_MESSAGE_TOO_SHORT; break;
            case 17: enumtmp = protocol.ActionError.ACTION_CHAT_MESSAGE_TOO_LONG; break;
            case 18: enumtmp = protocol.ActionError.ACTION_USE_BLOCK_INVALID_CHUNK_POSITION; break;
            case 19: enumtmp = protocol.ActionError.ACTION_USE_BLOCK_INVALID_BLOCK_ID; break;
            case 20: enumtmp = protocol.ActionError.ACTION_USE_BLOCK_ACTIVATION_NOT_FOUND; break;
            case 21: enumtmp = protocol.ActionError.ACTION_BUILD_PLACE_BLOCK_INVALID_CHUNK_POSITION; break;
            case 22: enumtmp = protocol.ActionError.ACTION_BUILD_PLACE_BLOCK_INVALID_BLOCK_POSITION; break;
            case 23: enumtmp = protocol.ActionError.ACTION_BUILD_PLACE_BLOCK_INVALID_BLOCK_ID; break;
            case 24: enumtmp = protocol.ActionError.ACTION_BUILD_PLACE_BLOCK_COLLISION; break;
            case 25: enumtmp = protocol.ActionError.ACTION_BUILD_PLACE_BLOCK_NO_RESOURCE_LEFT; break;
            case 26: enumtmp = protocol.ActionError.ACTION_BUILD_PLACE_BLOCK_RESOURCE_NOT_FOUND; break;
            case 27: enumtmp = protocol.ActionError.ACTION_PICK_BLOCK_INVALID_CHUNK_POSITION; break;
            case 28: enumtmp = protocol.ActionError.ACTION_PICK_BLOCK_INVALID_BLOCK_POSITION; break;
            case 29: enumtmp = protocol.ActionError.ACTION_PICK_BLOCK_INVALID_BLOCK_ID; break;
            case 30: enumtmp = protocol.ActionError.ACTION_PICK_BLOCK_NOTHING_HERE; break;
            case 31: enumtmp = protocol.ActionError.ACTION_PICK_BLOCK_NOTHING_VALUABLE; break;
            case 32: enumtmp = protocol.ActionError.ACTION_SUBSCRIBE_CHUNKS_INVALID_NUMBER_OF_CHUNKS; break;
            case 33: enumtmp = protocol.ActionError.ACTION_SUBSCRIBE_CHUNKS_INVALID_CHUNK_POSITION; break;
            case 34: enumtmp = protocol.ActionError.ACTION_UNSUBSCRIBE_CHUNKS_INVALID_NUMBER_OF_CHUNKS; break;
            case 35: enumtmp = protocol.ActionError.ACTION_UNSUBSCRIBE_CHUNKS_INVALID_CHUNK_POSITION; break;
            case 36: enumtmp = protocol.ActionError.ACTION_TOO_MANY_BUILD_ACTIONS; break;
            case 37: enumtmp = protocol.ActionError.INVALID_PROTOCOL_VERSION; break;
            case 38: enumtmp = protocol.ActionError.INVALID_GAME_IDENTIFIER; break;
            case 39: enumtmp = protocol.ActionError.INVALID_GAME_VERSION; break;
            case 40: enumtmp = protocol.ActionError.INVALID_AUTH_TOKEN; break;
            case 41: enumtmp = protocol.ActionError.INVALID_BLOCK_IDENTIFIER; break;
            case 42: enumtmp = protocol.ActionError.INVALID_BLOCK_CHANGE_IDENTIFIER; break;
            case 43: enumtmp = protocol.ActionError.INVALID_BLOCK_ACTIVATED_IDENTIFIER; break;
            case 44: enumtmp = protocol.ActionError.INVALID_ACTION_IDENTIFIER; break;
            case 45: enumtmp = protocol.ActionError.TELEPORT_DISABLED; break;
            case 46: enumtmp = protocol.ActionError.TELEPORT_TARGET_NOT_FOUND; break;
            case 47: enumtmp = protocol.ActionError.UNRECOGNIZED_EVENT; break;
            case 48: enumtmp = protocol.ActionError.FAILED_AUTHENTICATE_TALO; break;
            case 49: enumtmp = protocol.ActionError.INVITATION_TOKEN_INVALID; break;
            case 50: enumtmp = protocol.ActionError.INVITATION_TOKEN_REDEEMED; break;
            case 51: enumtmp = protocol.ActionError.INVITATION_TOKEN_SERVER_MISMATCH; break;
            case 52: enumtmp = protocol.ActionError.INVITATION_TOKEN_PERMISSION_MISMATCH; break;
            case 53: enumtmp = protocol.ActionError.PLAYER_BANNED_FROM_SERVER; break;
            case 54: enumtmp = protocol.ActionError.PLAYER_TIMED_OUT_FROM_SERVER; break;
            default: source.ThrowEnumException(typeof(protocol.ActionError), enumvalue); break;
            }
            obj.error_code = enumtmp;
            break;
        default:
            if (obj == null) ProtoReader.NoteObject(obj = new protocol.pTeleportFailedEvent(), source);
            source.AppendExtensionData(obj);
            break;
        }
        if (obj == null) ProtoReader.NoteObject(obj = new protocol.pTeleportFailedEvent(), source);
        return obj;
    }
    private static void Write(protocol.pTeleportSucceededEvent obj, ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(protocol.pTeleportSucceededEvent)) ThrowUnexpectedSubtype(typeof(protocol.pTeleportSucceededEvent), obj.GetType());
        protocol.pPlayerPosition tmp;
        if ((tmp = obj.player_position)!=null)
        {
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(tmp, dest); Write(tmp, dest); ProtoWriter.EndSubItem(token, dest);
        }
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    private static protocol.pTeleportSucceededEvent Read(protocol.pTeleportSucceededEvent obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) switch (num)
        {
        case 1:
            if (obj == null) ProtoReader.NoteObject(obj = new protocol.pTeleportSucceededEvent(), source);
            protocol.pPlayerPosition tmpval = obj.player_position;
            SubItemToken token = ProtoReader.StartSubItem(source); protocol.pPlayerPosition readval = Read(tmpval, source); ProtoReader.EndSubItem(token, source);
            protocol.pPlayerPosition tmp = readval;
            if (tmp != null) obj.player_position = tmp;
            break;
        default:
            if (obj == null) ProtoReader.NoteObject(obj = new protocol.pTeleportSucceededEvent(), source);
            source.AppendExtensionData(obj);
            break;
        }
        if (obj == null) ProtoReader.NoteObject(obj = new protocol.pTeleportSucceededEvent(), source);
        return obj;
    }
    private static void Write(protocol.pUnsubscribeChunksAction obj, ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(protocol.pUnsubscribeChunksAction)) ThrowUnexpectedSubtype(typeof(protocol.pUnsubscribeChunksAction), obj.GetType());
        List<protocol.pChunkPosition> tmp;
        if ((tmp = obj.chunk_positions)!=null) { List<protocol.pChunkPosition>.Enumerator enumerator = tmp.GetEnumerator(); try { while (enumerator.MoveNext()) { protocol.pChunkPosition item = enumerator.Current; ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
        SubItemToken token = ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoWriter.EndSubItem(token, dest); } } finally { ((IDisposable)enumerator).Dispose(); } }
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    private static protocol.pUnsubscribeChunksAction Read(protocol.pUnsubscribeChunksAction obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) switch (num)
        {
        case 1:
            if (obj == null) ProtoReader.NoteObject(obj = new protocol.pUnsubscribeChunksAction(), source);
            List<protocol.pChunkPosition> tmpvalue = obj.chunk_positions;
            if (tmpvalue == null) tmpvalue = new List<protocol.pChunkPosition>();
            int field = source.FieldNumber;
            do { SubItemToken token = ProtoReader.StartSubItem(source); protocol.pChunkPosition item = Read((protocol.pChunkPosition)null, source); ProtoReader.EndSubItem(token, source);
            tmpvalue.Add(item);
            } while (source.TryReadFieldHeader(field));
            break;
        default:
            if (obj == null) ProtoReader.NoteObject(obj = new protocol.pUnsubscribeChunksAction(), source);
            source.AppendExtensionData(obj);
            break;
        }
        if (obj == null) ProtoReader.NoteObject(obj = new protocol.pUnsubscribeChunksAction(), source);
        return obj;
    }
    private static void Write(protocol.pUseBlockAction obj, ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(protocol.pUseBlockAction)) ThrowUnexpectedSubtype(typeof(protocol.pUseBlockAction), obj.GetType());
        protocol.pChunkPosition tmp;
        if ((tmp = obj.chunk_position)!=null)
        {
            ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(tmp, dest); Write(tmp, dest); ProtoWriter.EndSubItem(token, dest);
        }
        int num2 = obj.block_id;
        ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoWriter.WriteInt32(num2, dest);
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    private static protocol.pUseBlockAction Read(protocol.pUseBlockAction obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) switch (num)
        {
        case 1:
            if (obj == null) ProtoReader.NoteObject(obj = new protocol.pUseBlockAction(), source);
            protocol.pChunkPosition tmpval = obj.chunk_position;
            SubItemToken token = ProtoReader.StartSubItem(source); protocol.pChunkPosition readval = Read(tmpval, source); ProtoReader.EndSubItem(token, source);
            protocol.pChunkPosition tmp = readval;
            if (tmp != null) obj.chunk_position = tmp;
            break;
        case 2:
            if (obj == null) ProtoReader.NoteObject(obj = new protocol.pUseBlockAction(), source); obj.block_id = source.ReadInt32();
            break;
        default:
            if (obj == null) ProtoReader.NoteObject(obj = new protocol.pUseBlockAction(), source);
            source.AppendExtensionData(obj);
            break;
        }
        if (obj == null) ProtoReader.NoteObject(obj = new protocol.pUseBlockAction(), source);
        return obj;
    }
}
