/*
 * Converts three protocol event types to and from the protocol-buffers wire format by hand, as
 * static Write/Read pairs on a protobuf-net TypeModel. Each Write emits known fields in
 * field-number order, then re-emits any unknown fields kept on the object. Each Read loops over
 * field headers and creates the target object only when it needs one. It then fills fields as they
 * arrive and stores unrecognised fields as extension data, so a message read and written again
 * keeps them. Error codes go through explicit switch tables that turn each ActionError member into
 * a fixed integer from 1 to 54 and back.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class LorleTix : TypeModel
    {
        /// <summary>
        /// Serialises a purchase-failed event: field 1 is the error code as a varint and field 2 is
        /// the optional request id. For INSUFFICIENT_FUNDS with request id "abc", the output is
        /// 0x08 0x27 for field 1 (tag 1&lt;&lt;3|0, value 39), then 0x12 0x03 'a' 'b' 'c' for field
        /// 2. Any stored extension data follows.
        /// </summary>
        private static void Write(protocol.pRegisterCoinsPurchaseFailedEvent obj, ProtoWriter writer)
        {
            // Only the exact type is accepted; an instance of a derived type fails with
            // ThrowUnexpectedSubtype before anything is written.
            if (obj.GetType() != typeof(protocol.pRegisterCoinsPurchaseFailedEvent)) TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pRegisterCoinsPurchaseFailedEvent), obj.GetType());
            protocol.ActionError field_error_code = obj.error_code;
            // The error code header is written unconditionally, so field 1 appears on the wire
            // even when the value is the enum's default.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            // The wire number comes from this table, not from the enum's own numeric value, so
            // reordering or renumbering ActionError members does not change the encoding. Adding a
            // member needs a matching case here, in Read below, and in every other copy of this
            // table.
            switch (field_error_code)
            {
                case protocol.ActionError.USER_NOT_LOGGED_IN: ProtoWriter.WriteInt32(1, writer); break;
                case protocol.ActionError.ACTION_UNSUPPORTED: ProtoWriter.WriteInt32(2, writer); break;
                case protocol.ActionError.INVALID_NICKNAME: ProtoWriter.WriteInt32(3, writer); break;
                case protocol.ActionError.INVALID_DEVICE_ID: ProtoWriter.WriteInt32(4, writer); break;
                case protocol.ActionError.DOUBLE_LOGIN: ProtoWriter.WriteInt32(5, writer); break;
                case protocol.ActionError.NICKNAME_EXISTS: ProtoWriter.WriteInt32(6, writer); break;
                case protocol.ActionError.BAD_CREDENTIALS: ProtoWriter.WriteInt32(7, writer); break;
                case protocol.ActionError.MAP_NOT_JOINED: ProtoWriter.WriteInt32(8, writer); break;
                case protocol.ActionError.DOUBLE_JOIN_MAP: ProtoWriter.WriteInt32(9, writer); break;
                case protocol.ActionError.PLAYER_LIMIT_EXCEEDED: ProtoWriter.WriteInt32(10, writer); break;
                case protocol.ActionError.PLAYER_MOVE_FAILED: ProtoWriter.WriteInt32(11, writer); break;
                case protocol.ActionError.NONSUBSCRIBED_CHUNK: ProtoWriter.WriteInt32(12, writer); break;
                case protocol.ActionError.PUT_BLOCK_FAILED: ProtoWriter.WriteInt32(13, writer); break;
                case protocol.ActionError.INTERNAL_SERVER: ProtoWriter.WriteInt32(14, writer); break;
                case protocol.ActionError.INVALID_CHAT_MESSAGE: ProtoWriter.WriteInt32(15, writer); break;
                case protocol.ActionError.SUBSCRIBED_CHUNKS_LIMIT_REACHED: ProtoWriter.WriteInt32(16, writer); break;
                case protocol.ActionError.CHANGE_WEAPON_WITHOUT_WEAPON: ProtoWriter.WriteInt32(17, writer); break;
                case protocol.ActionError.NON_WEAPON_HAND_ACTION_WITH_WEAPON: ProtoWriter.WriteInt32(18, writer); break;
                case protocol.ActionError.UNSUBSCRIBE_FROM_CURRENT_CHUNK: ProtoWriter.WriteInt32(19, writer); break;
                case protocol.ActionError.MOVE_STEP_EXCEEDED: ProtoWriter.WriteInt32(20, writer); break;
                case protocol.ActionError.INVALID_MOVE_TIME: ProtoWriter.WriteInt32(21, writer); break;
                case protocol.ActionError.INVALID_PLAYER_POSITION: ProtoWriter.WriteInt32(22, writer); break;
                case protocol.ActionError.MOVE_SPEED_EXCEEDED: ProtoWriter.WriteInt32(23, writer); break;
                case protocol.ActionError.RESTORE_USER_SESSION_FAILED: ProtoWriter.WriteInt32(24, writer); break;
                case protocol.ActionError.BANNED_USER: ProtoWriter.WriteInt32(25, writer); break;
                case protocol.ActionError.PERMANENTLY_BANNED_USER: ProtoWriter.WriteInt32(26, writer); break;
                case protocol.ActionError.BAD_WORD: ProtoWriter.WriteInt32(27, writer); break;
                case protocol.ActionError.SPAWN_ZONE_RESTRICTION: ProtoWriter.WriteInt32(28, writer); break;
                case protocol.ActionError.INVALID_BLOCK_INDEX: ProtoWriter.WriteInt32(29, writer); break;
                case protocol.ActionError.INVALID_BLOCK_TYPE: ProtoWriter.WriteInt32(30, writer); break;
                case protocol.ActionError.INVALID_BLOCK_DATA: ProtoWriter.WriteInt32(31, writer); break;
                case protocol.ActionError.PUT_BLOCK_DISTANCE_EXCEEDED: ProtoWriter.WriteInt32(32, writer); break;
                case protocol.ActionError.BASEMENT_NOT_SPECIFIED: ProtoWriter.WriteInt32(33, writer); break;
                case protocol.ActionError.ILLEGAL_BLOCK_POSITION: ProtoWriter.WriteInt32(34, writer); break;
                case protocol.ActionError.ILLEGAL_BASEMENT: ProtoWriter.WriteInt32(35, writer); break;
                case protocol.ActionError.BLOCK_REPLACEMENT: ProtoWriter.WriteInt32(36, writer); break;
                case protocol.ActionError.IMMUTABLE_BLOCK: ProtoWriter.WriteInt32(37, writer); break;
                case protocol.ActionError.IMMUTABLE_BLOCK_POSITION: ProtoWriter.WriteInt32(38, writer); break;
                case protocol.ActionError.INSUFFICIENT_FUNDS: ProtoWriter.WriteInt32(39, writer); break;
                case protocol.ActionError.PRIVATE_CHUNK_RESTRICTION: ProtoWriter.WriteInt32(40, writer); break;
                case protocol.ActionError.NO_CORPULENT_BASEMENT: ProtoWriter.WriteInt32(41, writer); break;
                case protocol.ActionError.DUPLICATE_TRANSACTION: ProtoWriter.WriteInt32(42, writer); break;
                case protocol.ActionError.USER_NOT_FOUND: ProtoWriter.WriteInt32(43, writer); break;
                case protocol.ActionError.DB_TRANSACTION_FAILED: ProtoWriter.WriteInt32(44, writer); break;
                case protocol.ActionError.ILLEGAL_COINS_VALUE: ProtoWriter.WriteInt32(45, writer); break;
                case protocol.ActionError.INVALID_TRANSACTION_ID: ProtoWriter.WriteInt32(46, writer); break;
                case protocol.ActionError.FORBIDDEN_RENT_ZONE: ProtoWriter.WriteInt32(47, writer); break;
                case protocol.ActionError.INVALID_IAP_REQUEST: ProtoWriter.WriteInt32(48, writer); break;
                case protocol.ActionError.IAP_REQUEST_FAILED: ProtoWriter.WriteInt32(49, writer); break;
                case protocol.ActionError.IAP_SERVICE_UNAVAILABLE: ProtoWriter.WriteInt32(50, writer); break;
                case protocol.ActionError.INVALID_REQUEST: ProtoWriter.WriteInt32(51, writer); break;
                case protocol.ActionError.CONNECTION_ERROR: ProtoWriter.WriteInt32(52, writer); break;
                case protocol.ActionError.UNKNOWN_USER: ProtoWriter.WriteInt32(53, writer); break;
                case protocol.ActionError.UNUSABLE_BLOCK_USED: ProtoWriter.WriteInt32(54, writer); break;
                // An ActionError value with no case, such as an out-of-range cast integer, stops
                // serialisation with an enum exception instead of writing a guessed number.
                default: ProtoWriter.ThrowEnumException(writer, field_error_code); break;
            }
            string field_request_id = obj.request_id;
            // A null request id is left out entirely; an empty string is not null and is written
            // as a zero-length field 2.
            if (field_request_id != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(field_request_id, writer);
            }
            // Unknown fields captured during an earlier Read are appended after the known ones, so
            // they survive a read-then-write round trip.
            ProtoWriter.AppendExtensionData(obj, writer);
        }
        /// <summary>
        /// Deserialises a purchase-failed event into obj, or into a new instance if obj is null,
        /// and returns it. An existing obj is merged into: fields missing from the input keep their
        /// current values.
        /// </summary>
        private static protocol.pRegisterCoinsPurchaseFailedEvent Read(protocol.pRegisterCoinsPurchaseFailedEvent obj, ProtoReader reader)
        {
            // Holds the decoded enum before it is assigned. If the same field 1 appears more than
            // once, each occurrence overwrites it, so the last one wins.
            protocol.ActionError val = default(protocol.ActionError);
            int field;
            // ReadFieldHeader returns 0 at the end of the message, which ends the loop; each
            // positive value is a field number to dispatch.
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
                {
                    case 1:
                        // The instance is created lazily on the first field. NoteObject registers
                        // it with the reader so that protobuf-net's object tracking sees the same
                        // reference that is being filled.
                        if (obj == null) ProtoReader.NoteObject(obj = new protocol.pRegisterCoinsPurchaseFailedEvent(), reader);
                        int field_error_code = reader.ReadInt32();
                        // This is the inverse of the Write table, so wire value 39 becomes
                        // INSUFFICIENT_FUNDS and 54 becomes UNUSABLE_BLOCK_USED.
                        switch (field_error_code)
                        {
                            case 1: val = protocol.ActionError.USER_NOT_LOGGED_IN; break;
                            case 2: val = protocol.ActionError.ACTION_UNSUPPORTED; break;
                            case 3: val = protocol.ActionError.INVALID_NICKNAME; break;
                            case 4: val = protocol.ActionError.INVALID_DEVICE_ID; break;
                            case 5: val = protocol.ActionError.DOUBLE_LOGIN; break;
                            case 6: val = protocol.ActionError.NICKNAME_EXISTS; break;
                            case 7: val = protocol.ActionError.BAD_CREDENTIALS; break;
                            case 8: val = protocol.ActionError.MAP_NOT_JOINED; break;
                            case 9: val = protocol.ActionError.DOUBLE_JOIN_MAP; break;
                            case 10: val = protocol.ActionError.PLAYER_LIMIT_EXCEEDED; break;
                            case 11: val = protocol.ActionError.PLAYER_MOVE_FAILED; break;
                            case 12: val = protocol.ActionError.NONSUBSCRIBED_CHUNK; break;
                            case 13: val = protocol.ActionError.PUT_BLOCK_FAILED; break;
                            case 14: val = protocol.ActionError.INTERNAL_SERVER; break;
                            case 15: val = protocol.ActionError.INVALID_CHAT_MESSAGE; break;
                            case 16: val = protocol.ActionError.SUBSCRIBED_CHUNKS_LIMIT_REACHED; break;
                            case 17: val = protocol.ActionError.CHANGE_WEAPON_WITHOUT_WEAPON; break;
                            case 18: val = protocol.ActionError.NON_WEAPON_HAND_ACTION_WITH_WEAPON; break;
                            case 19: val = protocol.ActionError.UNSUBSCRIBE_FROM_CURRENT_CHUNK; break;
                            case 20: val = protocol.ActionError.MOVE_STEP_EXCEEDED; break;
                            case 21: val = protocol.ActionError.INVALID_MOVE_TIME; break;
                            case 22: val = protocol.ActionError.INVALID_PLAYER_POSITION; break;
                            case 23: val = protocol.ActionError.MOVE_SPEED_EXCEEDED; break;
                            case 24: val = protocol.ActionError.RESTORE_USER_SESSION_FAILED; break;
                            case 25: val = protocol.ActionError.BANNED_USER; break;
                            case 26: val = protocol.ActionError.PERMANENTLY_BANNED_USER; break;
                            case 27: val = protocol.ActionError.BAD_WORD; break;
                            case 28: val = protocol.ActionError.SPAWN_ZONE_RESTRICTION; break;
                            case 29: val = protocol.ActionError.INVALID_BLOCK_INDEX; break;
                            case 30: val = protocol.ActionError.INVALID_BLOCK_TYPE; break;
                            case 31: val = protocol.ActionError.INVALID_BLOCK_DATA; break;
                            case 32: val = protocol.ActionError.PUT_BLOCK_DISTANCE_EXCEEDED; break;
                            case 33: val = protocol.ActionError.BASEMENT_NOT_SPECIFIED; break;
                            case 34: val = protocol.ActionError.ILLEGAL_BLOCK_POSITION; break;
                            case 35: val = protocol.ActionError.ILLEGAL_BASEMENT; break;
                            case 36: val = protocol.ActionError.BLOCK_REPLACEMENT; break;
                            case 37: val = protocol.ActionError.IMMUTABLE_BLOCK; break;
                            case 38: val = protocol.ActionError.IMMUTABLE_BLOCK_POSITION; break;
                            case 39: val = protocol.ActionError.INSUFFICIENT_FUNDS; break;
                            case 40: val = protocol.ActionError.PRIVATE_CHUNK_RESTRICTION; break;
                            case 41: val = protocol.ActionError.NO_CORPULENT_BASEMENT; break;
                            case 42: val = protocol.ActionError.DUPLICATE_TRANSACTION; break;
                            case 43: val = protocol.ActionError.USER_NOT_FOUND; break;
                            case 44: val = protocol.ActionError.DB_TRANSACTION_FAILED; break;
                            case 45: val = protocol.ActionError.ILLEGAL_COINS_VALUE; break;
                            case 46: val = protocol.ActionError.INVALID_TRANSACTION_ID; break;
                            case 47: val = protocol.ActionError.FORBIDDEN_RENT_ZONE; break;
                            case 48: val = protocol.ActionError.INVALID_IAP_REQUEST; break;
                            case 49: val = protocol.ActionError.IAP_REQUEST_FAILED; break;
                            case 50: val = protocol.ActionError.IAP_SERVICE_UNAVAILABLE; break;
                            case 51: val = protocol.ActionError.INVALID_REQUEST; break;
                            case 52: val = protocol.ActionError.CONNECTION_ERROR; break;
                            case 53: val = protocol.ActionError.UNKNOWN_USER; break;
                            case 54: val = protocol.ActionError.UNUSABLE_BLOCK_USED; break;
                            // A wire value outside 1 to 54, including 0, raises an enum exception,
                            // so a message with an unrecognised code is rejected rather than read
                            // with a default code.
                            default: reader.ThrowEnumException(typeof(protocol.ActionError), field_error_code); break;
                        }
                        // obj.error_code is set only when field 1 is present. Without it, the
                        // object keeps whatever error_code it already had or was constructed with.
                        obj.error_code = val; break;
                    case 2:
                        if (obj == null) ProtoReader.NoteObject(obj = new protocol.pRegisterCoinsPurchaseFailedEvent(), reader);
                        string field_request_id = reader.ReadString();
                        // The null check means an existing request_id is replaced only by a string
                        // actually read from the wire.
                        if (field_request_id != null)
                        {
                            obj.request_id = field_request_id;
                        }
                        break;
                    // Any other field number is stored as extension data on the object rather than
                    // skipped, which is what lets Write re-emit it later.
                    default:
                        if (obj == null) ProtoReader.NoteObject(obj = new protocol.pRegisterCoinsPurchaseFailedEvent(), reader);
                        reader.AppendExtensionData(obj);
                        break;
                }
            // An empty message (the loop never runs) with a null obj still yields a new default
            // instance, so the method never returns null.
            if (obj == null) ProtoReader.NoteObject(obj = new protocol.pRegisterCoinsPurchaseFailedEvent(), reader);
            return obj;
        }
        /// <summary>
        /// Serialises a purchase-succeeded event, which has only the request id, as field 1 (tag
        /// byte 0x0A), followed by any extension data. For request id "x" the output is 0x0A 0x01
        /// 'x'.
        /// </summary>
        private static void Write(protocol.pRegisterCoinsPurchaseSucceededEvent obj, ProtoWriter writer)
        {
            // The same exact-type rule as the failed event: derived types are refused before
            // writing.
            if (obj.GetType() != typeof(protocol.pRegisterCoinsPurchaseSucceededEvent)) TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pRegisterCoinsPurchaseSucceededEvent), obj.GetType());
            string field_request_id = obj.request_id;
            // With a null request id and no extension data, nothing is written at all, so the
            // message is empty on the wire.
            if (field_request_id != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(field_request_id, writer);
            }
            // Kept unknown fields are written after the request id.
            ProtoWriter.AppendExtensionData(obj, writer);
        }
        /// <summary>
        /// Reads a purchase-succeeded event using the same lazy-creation and merge rules as the
        /// failed-event Read, but here the request id is field 1, not field 2.
        /// </summary>
        private static protocol.pRegisterCoinsPurchaseSucceededEvent Read(protocol.pRegisterCoinsPurchaseSucceededEvent obj, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
                {
                    case 1:
                        // NoteObject registers the new instance as soon as it is created, before
                        // any field is assigned to it.
                        if (obj == null) ProtoReader.NoteObject(obj = new protocol.pRegisterCoinsPurchaseSucceededEvent(), reader);
                        // If field 1 repeats, each string overwrites the previous one and the last
                        // one is kept.
                        string field_request_id = reader.ReadString();
                        if (field_request_id != null)
                        {
                            obj.request_id = field_request_id;
                        }
                        break;
                    // Fields other than 1 go to extension data.
                    default:
                        if (obj == null) ProtoReader.NoteObject(obj = new protocol.pRegisterCoinsPurchaseSucceededEvent(), reader);
                        reader.AppendExtensionData(obj);
                        break;
                }
            // Guarantees a non-null result even for zero-length input.
            if (obj == null) ProtoReader.NoteObject(obj = new protocol.pRegisterCoinsPurchaseSucceededEvent(), reader);
            return obj;
        }
        /// <summary>
        /// Serialises a registration-failed event: field 1 is the error code, using the same
        /// 1-to-54 table, and field 2 holds zero or more suggested nicknames, then extension data
        /// follows.
        /// </summary>
        private static void Write(protocol.pRegisterFailedEvent obj, ProtoWriter writer)
        {
            // Exact type only; a subclass instance throws before any bytes are produced.
            if (obj.GetType() != typeof(protocol.pRegisterFailedEvent)) TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pRegisterFailedEvent), obj.GetType());
            protocol.ActionError field_error_code = obj.error_code;
            // As in the purchase-failed event, field 1 is always written, whatever the error code.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            switch (field_error_code)
            {
                case protocol.ActionError.USER_NOT_LOGGED_IN: ProtoWriter.WriteInt32(1, writer); break;
                case protocol.ActionError.ACTION_UNSUPPORTED: ProtoWriter.WriteInt32(2, writer); break;
                case protocol.ActionError.INVALID_NICKNAME: ProtoWriter.WriteInt32(3, writer); break;
                case protocol.ActionError.INVALID_DEVICE_ID: ProtoWriter.WriteInt32(4, writer); break;
                case protocol.ActionError.DOUBLE_LOGIN: ProtoWriter.WriteInt32(5, writer); break;
                case protocol.ActionError.NICKNAME_EXISTS: ProtoWriter.WriteInt32(6, writer); break;
                case protocol.ActionError.BAD_CREDENTIALS: ProtoWriter.WriteInt32(7, writer); break;
                case protocol.ActionError.MAP_NOT_JOINED: ProtoWriter.WriteInt32(8, writer); break;
                case protocol.ActionError.DOUBLE_JOIN_MAP: ProtoWriter.WriteInt32(9, writer); break;
                case protocol.ActionError.PLAYER_LIMIT_EXCEEDED: ProtoWriter.WriteInt32(10, writer); break;
                case protocol.ActionError.PLAYER_MOVE_FAILED: ProtoWriter.WriteInt32(11, writer); break;
                case protocol.ActionError.NONSUBSCRIBED_CHUNK: ProtoWriter.WriteInt32(12, writer); break;
                case protocol.ActionError.PUT_BLOCK_FAILED: ProtoWriter.WriteInt32(13, writer); break;
                case protocol.ActionError.INTERNAL_SERVER: ProtoWriter.WriteInt32(14, writer); break;
                case protocol.ActionError.INVALID_CHAT_MESSAGE: ProtoWriter.WriteInt32(15, writer); break;
                case protocol.ActionError.SUBSCRIBED_CHUNKS_LIMIT_REACHED: ProtoWriter.WriteInt32(16, writer); break;
                case protocol.ActionError.CHANGE_WEAPON_WITHOUT_WEAPON: ProtoWriter.WriteInt32(17, writer); break;
                case protocol.ActionError.NON_WEAPON_HAND_ACTION_WITH_WEAPON: ProtoWriter.WriteInt32(18, writer); break;
                case protocol.ActionError.UNSUBSCRIBE_FROM_CURRENT_CHUNK: ProtoWriter.WriteInt32(19, writer); break;
                case protocol.ActionError.MOVE_STEP_EXCEEDED: ProtoWriter.WriteInt32(20, writer); break;
                case protocol.ActionError.INVALID_MOVE_TIME: ProtoWriter.WriteInt32(21, writer); break;
                case protocol.ActionError.INVALID_PLAYER_POSITION: ProtoWriter.WriteInt32(22, writer); break;
                case protocol.ActionError.MOVE_SPEED_EXCEEDED: ProtoWriter.WriteInt32(23, writer); break;
                case protocol.ActionError.RESTORE_USER_SESSION_FAILED: ProtoWriter.WriteInt32(24, writer); break;
                case protocol.ActionError.BANNED_USER: ProtoWriter.WriteInt32(25, writer); break;
                case protocol.ActionError.PERMANENTLY_BANNED_USER: ProtoWriter.WriteInt32(26, writer); break;
                case protocol.ActionError.BAD_WORD: ProtoWriter.WriteInt32(27, writer); break;
                case protocol.ActionError.SPAWN_ZONE_RESTRICTION: ProtoWriter.WriteInt32(28, writer); break;
                case protocol.ActionError.INVALID_BLOCK_INDEX: ProtoWriter.WriteInt32(29, writer); break;
                case protocol.ActionError.INVALID_BLOCK_TYPE: ProtoWriter.WriteInt32(30, writer); break;
                case protocol.ActionError.INVALID_BLOCK_DATA: ProtoWriter.WriteInt32(31, writer); break;
                case protocol.ActionError.PUT_BLOCK_DISTANCE_EXCEEDED: ProtoWriter.WriteInt32(32, writer); break;
                case protocol.ActionError.BASEMENT_NOT_SPECIFIED: ProtoWriter.WriteInt32(33, writer); break;
                case protocol.ActionError.ILLEGAL_BLOCK_POSITION: ProtoWriter.WriteInt32(34, writer); break;
                case protocol.ActionError.ILLEGAL_BASEMENT: ProtoWriter.WriteInt32(35, writer); break;
                case protocol.ActionError.BLOCK_REPLACEMENT: ProtoWriter.WriteInt32(36, writer); break;
                case protocol.ActionError.IMMUTABLE_BLOCK: ProtoWriter.WriteInt32(37, writer); break;
                case protocol.ActionError.IMMUTABLE_BLOCK_POSITION: ProtoWriter.WriteInt32(38, writer); break;
                case protocol.ActionError.INSUFFICIENT_FUNDS: ProtoWriter.WriteInt32(39, writer); break;
                case protocol.ActionError.PRIVATE_CHUNK_RESTRICTION: ProtoWriter.WriteInt32(40, writer); break;
                case protocol.ActionError.NO_CORPULENT_BASEMENT: ProtoWriter.WriteInt32(41, writer); break;
                case protocol.ActionError.DUPLICATE_TRANSACTION: ProtoWriter.WriteInt32(42, writer); break;
                case protocol.ActionError.USER_NOT_FOUND: ProtoWriter.WriteInt32(43, writer); break;
                case protocol.ActionError.DB_TRANSACTION_FAILED: ProtoWriter.WriteInt32(44, writer); break;
                case protocol.ActionError.ILLEGAL_COINS_VALUE: ProtoWriter.WriteInt32(45, writer); break;
                case protocol.ActionError.INVALID_TRANSACTION_ID: ProtoWriter.WriteInt32(46, writer); break;
                case protocol.ActionError.FORBIDDEN_RENT_ZONE: ProtoWriter.WriteInt32(47, writer); break;
                case protocol.ActionError.INVALID_IAP_REQUEST: ProtoWriter.WriteInt32(48, writer); break;
                case protocol.ActionError.IAP_REQUEST_FAILED: ProtoWriter.WriteInt32(49, writer); break;
                case protocol.ActionError.IAP_SERVICE_UNAVAILABLE: ProtoWriter.WriteInt32(50, writer); break;
                case protocol.ActionError.INVALID_REQUEST: ProtoWriter.WriteInt32(51, writer); break;
                case protocol.ActionError.CONNECTION_ERROR: ProtoWriter.WriteInt32(52, writer); break;
                case protocol.ActionError.UNKNOWN_USER: ProtoWriter.WriteInt32(53, writer); break;
                case protocol.ActionError.UNUSABLE_BLOCK_USED: ProtoWriter.WriteInt32(54, writer); break;
                // Unmapped enum values throw here just as in the purchase-failed Write.
                default: ProtoWriter.ThrowEnumException(writer, field_error_code); break;
            }
            List<string> field_suggested_nicknames = obj.suggested_nicknames;
            // A null list and an empty list both produce no field 2 entries, so a reader cannot
            // tell them apart.
            if (field_suggested_nicknames != null)
            {
                // Each nickname becomes its own field 2 entry in list order, so two names give two
                // tagged strings: 0x12, length and bytes, then repeated for the second.
                foreach (string item in field_suggested_nicknames)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    ProtoWriter.WriteString(item, writer);
                }
            }
            // Extension data goes last, after all suggested nicknames.
            ProtoWriter.AppendExtensionData(obj, writer);
        }
    }
