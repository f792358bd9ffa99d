/*
 * Hand-coded protobuf-net serializers for four protocol messages: a teleport failure carrying an
 * ActionError, a teleport success carrying a nested player position, a chunk-unsubscribe request
 * carrying a repeated list of chunk positions, and a use-block request carrying an optional chunk
 * position plus a block id. Each message has a Write that emits its known fields in field-number
 * order and then re-emits any unknown fields kept from an earlier read. Each message also has a
 * Read that loops over field headers until the reader reports zero, dispatching on the field
 * number. Nested messages are framed with StartSubItem/EndSubItem and handed to the Write or Read
 * overload chosen by parameter type. Read creates its target lazily and registers it with
 * NoteObject, so a caller may pass null or an existing instance to merge into.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
using ProtoBuf.Serializers;

public sealed partial class LorleTix : TypeModel
{
    /// <summary>
    /// Writes error_code as field 1 on every call, even when it holds the enum's default, so the
    /// receiver always sees an explicit code. obj must be non-null, because calling GetType on null
    /// throws NullReferenceException before anything is written.
    /// </summary>
    private static void Write(protocol.pTeleportFailedEvent obj, ProtoBuf.ProtoWriter dest) {
        // Only the exact type is accepted; a derived instance is rejected through
        // ThrowUnexpectedSubtype instead of being written as its base type.
        if (obj.GetType() != typeof(protocol.pTeleportFailedEvent)) ThrowUnexpectedSubtype(typeof(protocol.pTeleportFailedEvent), obj.GetType());
        protocol.ActionError tmp = obj.error_code;
        // The header goes out before the switch, so whichever wire number the switch picks becomes
        // the varint value that follows this header.
        ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        // Each named ActionError maps to a fixed wire number from 1 to 54, and this mapping must
        // stay in step with the switch in every Read that decodes ActionError. For example,
        // INVALID_BLOCK_TYPE goes out as 30 and is read back as INVALID_BLOCK_TYPE. Adding an enum
        // member needs a new case here and in each of those readers.
        switch (tmp)
        {
        case protocol.ActionError.USER_NOT_LOGGED_IN: ProtoWriter.WriteInt32(1, dest); break;
        case protocol.ActionError.ACTION_UNSUPPORTED: ProtoWriter.WriteInt32(2, dest); break;
        case protocol.ActionError.INVALID_NICKNAME: ProtoWriter.WriteInt32(3, dest); break;
        case protocol.ActionError.INVALID_DEVICE_ID: ProtoWriter.WriteInt32(4, dest); break;
        case protocol.ActionError.DOUBLE_LOGIN: ProtoWriter.WriteInt32(5, dest); break;
        case protocol.ActionError.NICKNAME_EXISTS: ProtoWriter.WriteInt32(6, dest); break;
        case protocol.ActionError.BAD_CREDENTIALS: ProtoWriter.WriteInt32(7, dest); break;
        case protocol.ActionError.MAP_NOT_JOINED: ProtoWriter.WriteInt32(8, dest); break;
        case protocol.ActionError.DOUBLE_JOIN_MAP: ProtoWriter.WriteInt32(9, dest); break;
        case protocol.ActionError.PLAYER_LIMIT_EXCEEDED: ProtoWriter.WriteInt32(10, dest); break;
        case protocol.ActionError.PLAYER_MOVE_FAILED: ProtoWriter.WriteInt32(11, dest); break;
        case protocol.ActionError.NONSUBSCRIBED_CHUNK: ProtoWriter.WriteInt32(12, dest); break;
        case protocol.ActionError.PUT_BLOCK_FAILED: ProtoWriter.WriteInt32(13, dest); break;
        case protocol.ActionError.INTERNAL_SERVER: ProtoWriter.WriteInt32(14, dest); break;
        case protocol.ActionError.INVALID_CHAT_MESSAGE: ProtoWriter.WriteInt32(15, dest); break;
        case protocol.ActionError.SUBSCRIBED_CHUNKS_LIMIT_REACHED: ProtoWriter.WriteInt32(16, dest); break;
        case protocol.ActionError.CHANGE_WEAPON_WITHOUT_WEAPON: ProtoWriter.WriteInt32(17, dest); break;
        case protocol.ActionError.NON_WEAPON_HAND_ACTION_WITH_WEAPON: ProtoWriter.WriteInt32(18, dest); break;
        case protocol.ActionError.UNSUBSCRIBE_FROM_CURRENT_CHUNK: ProtoWriter.WriteInt32(19, dest); break;
        case protocol.ActionError.MOVE_STEP_EXCEEDED: ProtoWriter.WriteInt32(20, dest); break;
        case protocol.ActionError.INVALID_MOVE_TIME: ProtoWriter.WriteInt32(21, dest); break;
        case protocol.ActionError.INVALID_PLAYER_POSITION: ProtoWriter.WriteInt32(22, dest); break;
        case protocol.ActionError.MOVE_SPEED_EXCEEDED: ProtoWriter.WriteInt32(23, dest); break;
        case protocol.ActionError.RESTORE_USER_SESSION_FAILED: ProtoWriter.WriteInt32(24, dest); break;
        case protocol.ActionError.BANNED_USER: ProtoWriter.WriteInt32(25, dest); break;
        case protocol.ActionError.PERMANENTLY_BANNED_USER: ProtoWriter.WriteInt32(26, dest); break;
        case protocol.ActionError.BAD_WORD: ProtoWriter.WriteInt32(27, dest); break;
        case protocol.ActionError.SPAWN_ZONE_RESTRICTION: ProtoWriter.WriteInt32(28, dest); break;
        case protocol.ActionError.INVALID_BLOCK_INDEX: ProtoWriter.WriteInt32(29, dest); break;
        case protocol.ActionError.INVALID_BLOCK_TYPE: ProtoWriter.WriteInt32(30, dest); break;
        case protocol.ActionError.INVALID_BLOCK_DATA: ProtoWriter.WriteInt32(31, dest); break;
        case protocol.ActionError.PUT_BLOCK_DISTANCE_EXCEEDED: ProtoWriter.WriteInt32(32, dest); break;
        case protocol.ActionError.BASEMENT_NOT_SPECIFIED: ProtoWriter.WriteInt32(33, dest); break;
        case protocol.ActionError.ILLEGAL_BLOCK_POSITION: ProtoWriter.WriteInt32(34, dest); break;
        case protocol.ActionError.ILLEGAL_BASEMENT: ProtoWriter.WriteInt32(35, dest); break;
        case protocol.ActionError.BLOCK_REPLACEMENT: ProtoWriter.WriteInt32(36, dest); break;
        case protocol.ActionError.IMMUTABLE_BLOCK: ProtoWriter.WriteInt32(37, dest); break;
        case protocol.ActionError.IMMUTABLE_BLOCK_POSITION: ProtoWriter.WriteInt32(38, dest); break;
        case protocol.ActionError.INSUFFICIENT_FUNDS: ProtoWriter.WriteInt32(39, dest); break;
        case protocol.ActionError.PRIVATE_CHUNK_RESTRICTION: ProtoWriter.WriteInt32(40, dest); break;
        case protocol.ActionError.NO_CORPULENT_BASEMENT: ProtoWriter.WriteInt32(41, dest); break;
        case protocol.ActionError.DUPLICATE_TRANSACTION: ProtoWriter.WriteInt32(42, dest); break;
        case protocol.ActionError.USER_NOT_FOUND: ProtoWriter.WriteInt32(43, dest); break;
        case protocol.ActionError.DB_TRANSACTION_FAILED: ProtoWriter.WriteInt32(44, dest); break;
        case protocol.ActionError.ILLEGAL_COINS_VALUE: ProtoWriter.WriteInt32(45, dest); break;
        case protocol.ActionError.INVALID_TRANSACTION_ID: ProtoWriter.WriteInt32(46, dest); break;
        case protocol.ActionError.FORBIDDEN_RENT_ZONE: ProtoWriter.WriteInt32(47, dest); break;
        case protocol.ActionError.INVALID_IAP_REQUEST: ProtoWriter.WriteInt32(48, dest); break;
        case protocol.ActionError.IAP_REQUEST_FAILED: ProtoWriter.WriteInt32(49, dest); break;
        case protocol.ActionError.IAP_SERVICE_UNAVAILABLE: ProtoWriter.WriteInt32(50, dest); break;
        case protocol.ActionError.INVALID_REQUEST: ProtoWriter.WriteInt32(51, dest); break;
        case protocol.ActionError.CONNECTION_ERROR: ProtoWriter.WriteInt32(52, dest); break;
        case protocol.ActionError.UNKNOWN_USER: ProtoWriter.WriteInt32(53, dest); break;
        case protocol.ActionError.UNUSABLE_BLOCK_USED: ProtoWriter.WriteInt32(54, dest); break;
        // A value outside the listed members, such as an arbitrary integer cast to ActionError,
        // reaches ThrowEnumException, so no number follows the header already written.
        default: ProtoWriter.ThrowEnumException(dest, tmp); break;
        }
        // Unknown fields captured by an earlier Read are appended after the known ones, so a
        // message can pass through this code without losing fields it does not recognise.
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Returns obj after decoding, or a new pTeleportFailedEvent when obj is null. Fields the
    /// stream omits keep whatever value the instance already held.
    /// </summary>
    private static protocol.pTeleportFailedEvent Read(protocol.pTeleportFailedEvent obj, ProtoBuf.ProtoReader source)
    {
        // Declared outside the loop so that each occurrence of field 1 overwrites it. If field 1
        // appears twice, the last value wins, which is protobuf's rule for repeated scalar fields.
        protocol.ActionError enumtmp = default(protocol.ActionError);
        int num;
        // ReadFieldHeader returns 0 at the end of the message or of the current sub-item, which
        // ends the loop.
        while ((num = source.ReadFieldHeader()) > 0) switch (num)
        {
        case 1:
            // The instance is created only once a field actually arrives, and it is registered
            // with NoteObject so the reader's object tracking knows about it.
            if (obj == null) ProtoReader.NoteObject(obj = new protocol.pTeleportFailedEvent(), source);
            // Read as a signed 32-bit varint; the switch below is the exact inverse of the mapping
            // in Write.
            int enumvalue = source.ReadInt32();
            switch (enumvalue)
            {
            case 1: enumtmp = protocol.ActionError.USER_NOT_LOGGED_IN; break;
            case 2: enumtmp = protocol.ActionError.ACTION_UNSUPPORTED; break;
            case 3: enumtmp = protocol.ActionError.INVALID_NICKNAME; break;
            case 4: enumtmp = protocol.ActionError.INVALID_DEVICE_ID; break;
            case 5: enumtmp = protocol.ActionError.DOUBLE_LOGIN; break;
            case 6: enumtmp = protocol.ActionError.NICKNAME_EXISTS; break;
            case 7: enumtmp = protocol.ActionError.BAD_CREDENTIALS; break;
            case 8: enumtmp = protocol.ActionError.MAP_NOT_JOINED; break;
            case 9: enumtmp = protocol.ActionError.DOUBLE_JOIN_MAP; break;
            case 10: enumtmp = protocol.ActionError.PLAYER_LIMIT_EXCEEDED; break;
            case 11: enumtmp = protocol.ActionError.PLAYER_MOVE_FAILED; break;
            case 12: enumtmp = protocol.ActionError.NONSUBSCRIBED_CHUNK; break;
            case 13: enumtmp = protocol.ActionError.PUT_BLOCK_FAILED; break;
            case 14: enumtmp = protocol.ActionError.INTERNAL_SERVER; break;
            case 15: enumtmp = protocol.ActionError.INVALID_CHAT_MESSAGE; break;
            case 16: enumtmp = protocol.ActionError.SUBSCRIBED_CHUNKS_LIMIT_REACHED; break;
            case 17: enumtmp = protocol.ActionError.CHANGE_WEAPON_WITHOUT_WEAPON; break;
            case 18: enumtmp = protocol.ActionError.NON_WEAPON_HAND_ACTION_WITH_WEAPON; break;
            case 19: enumtmp = protocol.ActionError.UNSUBSCRIBE_FROM_CURRENT_CHUNK; break;
            case 20: enumtmp = protocol.ActionError.MOVE_STEP_EXCEEDED; break;
            case 21: enumtmp = protocol.ActionError.INVALID_MOVE_TIME; break;
            case 22: enumtmp = protocol.ActionError.INVALID_PLAYER_POSITION; break;
            case 23: enumtmp = protocol.ActionError.MOVE_SPEED_EXCEEDED; break;
            case 24: enumtmp = protocol.ActionError.RESTORE_USER_SESSION_FAILED; break;
            case 25: enumtmp = protocol.ActionError.BANNED_USER; break;
            case 26: enumtmp = protocol.ActionError.PERMANENTLY_BANNED_USER; break;
            case 27: enumtmp = protocol.ActionError.BAD_WORD; break;
            case 28: enumtmp = protocol.ActionError.SPAWN_ZONE_RESTRICTION; break;
            case 29: enumtmp = protocol.ActionError.INVALID_BLOCK_INDEX; break;
            case 30: enumtmp = protocol.ActionError.INVALID_BLOCK_TYPE; break;
            case 31: enumtmp = protocol.ActionError.INVALID_BLOCK_DATA; break;
            case 32: enumtmp = protocol.ActionError.PUT_BLOCK_DISTANCE_EXCEEDED; break;
            case 33: enumtmp = protocol.ActionError.BASEMENT_NOT_SPECIFIED; break;
            case 34: enumtmp = protocol.ActionError.ILLEGAL_BLOCK_POSITION; break;
            case 35: enumtmp = protocol.ActionError.ILLEGAL_BASEMENT; break;
            case 36: enumtmp = protocol.ActionError.BLOCK_REPLACEMENT; break;
            case 37: enumtmp = protocol.ActionError.IMMUTABLE_BLOCK; break;
            case 38: enumtmp = protocol.ActionError.IMMUTABLE_BLOCK_POSITION; break;
            case 39: enumtmp = protocol.ActionError.INSUFFICIENT_FUNDS; break;
            case 40: enumtmp = protocol.ActionError.PRIVATE_CHUNK_RESTRICTION; break;
            case 41: enumtmp = protocol.ActionError.NO_CORPULENT_BASEMENT; break;
            case 42: enumtmp = protocol.ActionError.DUPLICATE_TRANSACTION; break;
            case 43: enumtmp = protocol.ActionError.USER_NOT_FOUND; break;
            case 44: enumtmp = protocol.ActionError.DB_TRANSACTION_FAILED; break;
            case 45: enumtmp = protocol.ActionError.ILLEGAL_COINS_VALUE; break;
            case 46: enumtmp = protocol.ActionError.INVALID_TRANSACTION_ID; break;
            case 47: enumtmp = protocol.ActionError.FORBIDDEN_RENT_ZONE; break;
            case 48: enumtmp = protocol.ActionError.INVALID_IAP_REQUEST; break;
            case 49: enumtmp = protocol.ActionError.IAP_REQUEST_FAILED; break;
            case 50: enumtmp = protocol.ActionError.IAP_SERVICE_UNAVAILABLE; break;
            case 51: enumtmp = protocol.ActionError.INVALID_REQUEST; break;
            case 52: enumtmp = protocol.ActionError.CONNECTION_ERROR; break;
            case 53: enumtmp = protocol.ActionError.UNKNOWN_USER; break;
            case 54: enumtmp = protocol.ActionError.UNUSABLE_BLOCK_USED; break;
            // A wire number with no mapping, such as 0 or 55, throws here, so an unrecognised code
            // aborts the whole read instead of being stored.
            default: source.ThrowEnumException(typeof(protocol.ActionError), enumvalue); break;
            }
            obj.error_code = enumtmp;
            break;
        // Any field number other than 1 is kept as extension data on obj rather than skipped,
        // which is what lets Write's AppendExtensionData reproduce it later.
        default:
            if (obj == null) ProtoReader.NoteObject(obj = new protocol.pTeleportFailedEvent(), source);
            source.AppendExtensionData(obj);
            break;
        }
        // An empty message has no fields, so the loop never creates obj; this line guarantees a
        // non-null result even in that case.
        if (obj == null) ProtoReader.NoteObject(obj = new protocol.pTeleportFailedEvent(), source);
        return obj;
    }
    /// <summary>
    /// Field 1 is written only when player_position is non-null, so a null position produces a
    /// message with no known fields at all.
    /// </summary>
    private static void Write(protocol.pTeleportSucceededEvent obj, ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(protocol.pTeleportSucceededEvent)) ThrowUnexpectedSubtype(typeof(protocol.pTeleportSucceededEvent), obj.GetType());
        protocol.pPlayerPosition tmp;
        if ((tmp = obj.player_position)!=null)
        {
            // WireType.String marks a length-delimited payload. StartSubItem and EndSubItem wrap
            // the nested Write so that the position's encoded length is placed in front of its
            // bytes.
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
            // The current position is passed into Read, so a second field-1 occurrence merges into
            // the same instance instead of replacing it. This follows protobuf's merge rule for
            // embedded messages.
            protocol.pPlayerPosition tmpval = obj.player_position;
            SubItemToken token = ProtoReader.StartSubItem(source); protocol.pPlayerPosition readval = Read(tmpval, source); ProtoReader.EndSubItem(token, source);
            protocol.pPlayerPosition tmp = readval;
            // Only a non-null result is stored, so this path never clears a position that is
            // already set.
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
    /// <summary>
    /// Writes each chunk position as its own field-1 entry, unpacked and in list order. A null list
    /// and an empty list both write no field 1, so the two decode identically.
    /// </summary>
    private static void Write(protocol.pUnsubscribeChunksAction obj, ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(protocol.pUnsubscribeChunksAction)) ThrowUnexpectedSubtype(typeof(protocol.pUnsubscribeChunksAction), obj.GetType());
        List<protocol.pChunkPosition> tmp;
        // An explicit enumerator inside try/finally disposes the enumerator even if a nested Write
        // throws part-way through the list.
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
            // The current field number is saved so that TryReadFieldHeader can keep consuming
            // consecutive entries with that same number in one pass. A different number ends the
            // inner loop, and control returns to the outer switch.
            int field = source.FieldNumber;
            // Passing null gives every entry a fresh pChunkPosition, so entries never merge into
            // one another; three consecutive field-1 headers yield three Add calls.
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
    /// <summary>
    /// Writes chunk_position as field 1 only when it is non-null, then block_id as field 2
    /// unconditionally, so a block_id of zero still appears on the wire.
    /// </summary>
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
        // As a varint, a block_id from 0 to 127 takes one byte. A negative value is sign-extended
        // to 64 bits and takes ten.
        ProtoWriter.WriteInt32(num2, dest);
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Decodes chunk_position and block_id in whatever order they arrive. A field missing from the
    /// stream leaves the instance's current value in place.
    /// </summary>
    private static protocol.pUseBlockAction Read(protocol.pUseBlockAction obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) switch (num)
        {
        case 1:
            if (obj == null) ProtoReader.NoteObject(obj = new protocol.pUseBlockAction(), source);
            // Passing the existing chunk_position lets repeated field-1 data merge into that
            // instance instead of replacing it.
            protocol.pChunkPosition tmpval = obj.chunk_position;
            SubItemToken token = ProtoReader.StartSubItem(source); protocol.pChunkPosition readval = Read(tmpval, source); ProtoReader.EndSubItem(token, source);
            protocol.pChunkPosition tmp = readval;
            if (tmp != null) obj.chunk_position = tmp;
            break;
        case 2:
            // A later field-2 occurrence simply overwrites the earlier block_id.
            if (obj == null) ProtoReader.NoteObject(obj = new protocol.pUseBlockAction(), source); obj.block_id = source.ReadInt32();
            break;
        default:
            if (obj == null) ProtoReader.NoteObject(obj = new protocol.pUseBlockAction(), source);
            source.AppendExtensionData(obj);
            break;
        }
        // Guarantees a non-null return for a use-block message that contains no fields.
        if (obj == null) ProtoReader.NoteObject(obj = new protocol.pUseBlockAction(), source);
        return obj;
    }
}
