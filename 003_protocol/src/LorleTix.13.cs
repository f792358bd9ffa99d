using System;
using System.Collections.Generic;

using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class LorleTix : TypeModel
    {
        private static void Write(protocol.pRegisterCoinsPurchaseFailedEvent obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(protocol.pRegisterCoinsPurchaseFailedEvent)) TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pRegisterCoinsPurchaseFailedEvent), obj.GetType());
            protocol.ActionError field_error_code = obj.error_code;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            switch (field_error_code)
            {
                case protocol.ActionError.UNKNOWN_ERROR: ProtoWriter.WriteInt32(1, writer); break;
                case protocol.ActionError.INVALID_USER_NICKNAME: ProtoWriter.WriteInt32(2, writer); break;
                case protocol.ActionError.USER_NICKNAME_IS_TAKEN: ProtoWriter.WriteInt32(3, writer); break;
                case protocol.ActionError.USER_PROFILE_IS_NULL: ProtoWriter.WriteInt32(4, writer); break;
                case protocol.ActionError.IS_REGISTERED: ProtoWriter.WriteInt32(5, writer); break;
                case protocol.ActionError.PHONE_IS_ALREADY_IN_USE: ProtoWriter.WriteInt32(6, writer); break;
                case protocol.ActionError.SMS_TIMEOUT: ProtoWriter.WriteInt32(7, writer); break;
                case protocol.ActionError.SMS_ATTEMPTS: ProtoWriter.WriteInt32(8, writer); break;
                case protocol.ActionError.VIP_COUPON_ALREADY_USED: ProtoWriter.WriteInt32(9, writer); break;
                case protocol.ActionError.USER_IS_NOT_VIP: ProtoWriter.WriteInt32(10, writer); break;
                case protocol.ActionError.VIP_COUPON_EXPIRED: ProtoWriter.WriteInt32(11, writer); break;
                case protocol.ActionError.NO_UPDATE_VERSION_AVAILABLE: ProtoWriter.WriteInt32(12, writer); break;
                case protocol.ActionError.USER_DATA_HAS_NOT_BEEN_FOUND: ProtoWriter.WriteInt32(13, writer); break;
                case protocol.ActionError.UDID_LOCKED: ProtoWriter.WriteInt32(14, writer); break;
                case protocol.ActionError.TAG_IS_NOT_NUMBER: ProtoWriter.WriteInt32(15, writer); break;
                case protocol.ActionError.TAG_WITH_CURRENT_USER: ProtoWriter.WriteInt32(16, writer); break;
                case protocol.ActionError.INSUFFICIENT_FUNDS: ProtoWriter.WriteInt32(17, writer); break;
                case protocol.ActionError.USER_IS_OFFLINE: ProtoWriter.WriteInt32(18, writer); break;
                case protocol.ActionError.DATA_PARAM_IS_NOT_NUMBER: ProtoWriter.WriteInt32(19, writer); break;
                case protocol.ActionError.PARAMS_INVALID_FOR_OPERATION: ProtoWriter.WriteInt32(20, writer); break;
                case protocol.ActionError.NO_DATA_FOR_TIMER: ProtoWriter.WriteInt32(21, writer); break;
                case protocol.ActionError.CONFIG_DATA_NOT_UPDATED_FOR_MATCH: ProtoWriter.WriteInt32(22, writer); break;
                case protocol.ActionError.SINGLE_DEVICE_REGISTRATION_MAX_LIMIT: ProtoWriter.WriteInt32(23, writer); break;
                case protocol.ActionError.USER_DOESNT_EXIST: ProtoWriter.WriteInt32(24, writer); break;
                case protocol.ActionError.PRODUCT_IS_NOT_FOUND: ProtoWriter.WriteInt32(25, writer); break;
                case protocol.ActionError.NO_PRODUCT_TRANSACTION: ProtoWriter.WriteInt32(26, writer); break;
                case protocol.ActionError.SERVER_NETWORK_RESPONSE_ERROR: ProtoWriter.WriteInt32(27, writer); break;
                case protocol.ActionError.SERVER_RESPONSIBLE_ERROR: ProtoWriter.WriteInt32(28, writer); break;
                case protocol.ActionError.APP_PROFILE_IS_NULL: ProtoWriter.WriteInt32(29, writer); break;
                case protocol.ActionError.INVALID_BOX_TYPE: ProtoWriter.WriteInt32(30, writer); break;
                case protocol.ActionError.INSUFFICIENT_LEAGUE: ProtoWriter.WriteInt32(31, writer); break;
                case protocol.ActionError.BOX_ALREADY_TAKEN: ProtoWriter.WriteInt32(32, writer); break;
                case protocol.ActionError.BOX_DOES_NOT_EXIST: ProtoWriter.WriteInt32(33, writer); break;
                case protocol.ActionError.VIP_ALREADY_ACTIVATED: ProtoWriter.WriteInt32(34, writer); break;
                case protocol.ActionError.COINS_ALREADY_BOUGHT_FIRST_TIME: ProtoWriter.WriteInt32(35, writer); break;
                case protocol.ActionError.VIP_PRODUCT_EXPIRED: ProtoWriter.WriteInt32(36, writer); break;
                case protocol.ActionError.APP_VERSION_FILE_MISMATCH: ProtoWriter.WriteInt32(37, writer); break;
                case protocol.ActionError.async_verified_url: ProtoWriter.WriteInt32(38, writer); break;
                case protocol.ActionError.async_processing_complete: ProtoWriter.WriteInt32(39, writer); break;
                case protocol.ActionError.NOT_ENOUGH_NODES_PROVIDED: ProtoWriter.WriteInt32(40, writer); break;
                case protocol.ActionError.NOT_LEAGUE_OWNER: ProtoWriter.WriteInt32(41, writer); break;
                case protocol.ActionError.GAME_ID_MISSING: ProtoWriter.WriteInt32(42, writer); break;
                case protocol.ActionError.HOST_ALREADY_DEFINED_IN_LEAGUE: ProtoWriter.WriteInt32(43, writer); break;
                case protocol.ActionError.NETWORK_ADDRESS_MISSING: ProtoWriter.WriteInt32(44, writer); break;
                case protocol.ActionError.NETWORK_PORT_MISSING: ProtoWriter.WriteInt32(45, writer); break;
                case protocol.ActionError.STATE_MUST_BE_DEFINED: ProtoWriter.WriteInt32(46, writer); break;
                case protocol.ActionError.NODES_MUST_CONTAIN_FOLLOWERS: ProtoWriter.WriteInt32(47, writer); break;
                case protocol.ActionError.ORDER_INDEX_NOT_DEFINED: ProtoWriter.WriteInt32(48, writer); break;
                case protocol.ActionError.NO_FOLLOWER_IN_COMMUNITY: ProtoWriter.WriteInt32(49, writer); break;
                case protocol.ActionError.NO_FOLLOWER_FOUND: ProtoWriter.WriteInt32(50, writer); break;
                case protocol.ActionError.PROTO_REQUEST_FAILED_DESERIALIZATION: ProtoWriter.WriteInt32(51, writer); break;
                case protocol.ActionError.PROTO_DESERIALIZED_OBJECT_IS_NULL: ProtoWriter.WriteInt32(52, writer); break;
                case protocol.ActionError.PROTO_RESPONSE_FAILED_DESERIALIZATION: ProtoWriter.WriteInt32(53, writer); break;
                case protocol.ActionError.ISD_ALREADY_IN_REVIEW: ProtoWriter.WriteInt32(54, writer); break;
                default: ProtoWriter.ThrowEnumException(writer, field_error_code); break;
            }
            string field_request_id = obj.request_id;
            if (field_request_id != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(field_request_id, writer);
            }
            ProtoWriter.AppendExtensionData(obj, writer);
        }
        private static protocol.pRegisterCoinsPurchaseFailedEvent Read(protocol.pRegisterCoinsPurchaseFailedEvent obj, ProtoReader reader)
        {
            protocol.ActionError val = default(protocol.ActionError);
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
                {
                    case 1:
                        if (obj == null) ProtoReader.NoteObject(obj = new protocol.pRegisterCoinsPurchaseFailedEvent(), reader);
                        int field_error_code = reader.ReadInt32();
                        switch (field_error_code)
                        {
                            case 1: val = protocol.ActionError.UNKNOWN_ERROR; break;
                            case 2: val = protocol.ActionError.INVALID_USER_NICKNAME; break;
                            case 3: val = protocol.ActionError.USER_NICKNAME_IS_TAKEN; break;
                            case 4: val = protocol.ActionError.USER_PROFILE_IS_NULL; break;
                            case 5: val = protocol.ActionError.IS_REGISTERED; break;
                            case 6: val = protocol.ActionError.PHONE_IS_ALREADY_IN_USE; break;
                            case 7: val = protocol.ActionError.SMS_TIMEOUT; break;
                            case 8: val = protocol.ActionError.SMS_ATTEMPTS; break;
                            case 9: val = protocol.ActionError.VIP_COUPON_ALREADY_USED; break;
                            case 10: val = protocol.ActionError.USER_IS_NOT_VIP; break;
                            case 11: val = protocol.ActionError.VIP_COUPON_EXPIRED; break;
                            case 12: val = protocol.ActionError.NO_UPDATE_VERSION_AVAILABLE; break;
                            case 13: val = protocol.ActionError.USER_DATA_HAS_NOT_BEEN_FOUND; break;
                            case 14: val = protocol.ActionError.UDID_LOCKED; break;
                            case 15: val = protocol.ActionError.TAG_IS_NOT_NUMBER; break;
                            case 16: val = protocol.ActionError.TAG_WITH_CURRENT_USER; break;
                            case 17: val = protocol.ActionError.INSUFFICIENT_FUNDS; break;
                            case 18: val = protocol.ActionError.USER_IS_OFFLINE; break;
                            case 19: val = protocol.ActionError.DATA_PARAM_IS_NOT_NUMBER; break;
                            case 20: val = protocol.ActionError.PARAMS_INVALID_FOR_OPERATION; break;
                            case 21: val = protocol.ActionError.NO_DATA_FOR_TIMER; break;
                            case 22: val = protocol.ActionError.CONFIG_DATA_NOT_UPDATED_FOR_MATCH; break;
                            case 23: val = protocol.ActionError.SINGLE_DEVICE_REGISTRATION_MAX_LIMIT; break;
                            case 24: val = protocol.ActionError.USER_DOESNT_EXIST; break;
                            case 25: val = protocol.ActionError.PRODUCT_IS_NOT_FOUND; break;
                            case 26: val = protocol.ActionError.NO_PRODUCT_TRANSACTION; break;
                            case 27: val = protocol.ActionError.SERVER_NETWORK_RESPONSE_ERROR; break;
                            case 28: val = protocol.ActionError.SERVER_RESPONSIBLE_ERROR; break;
                            case 29: val = protocol.ActionError.APP_PROFILE_IS_NULL; break;
                            case 30: val = protocol.ActionError.INVALID_BOX_TYPE; break;
                            case 31: val = protocol.ActionError.INSUFFICIENT_LEAGUE; break;
                            case 32: val = protocol.ActionError.BOX_ALREADY_TAKEN; break;
                            case 33: val = protocol.ActionError.BOX_DOES_NOT_EXIST; break;
                            case 34: val = protocol.ActionError.VIP_ALREADY_ACTIVATED; break;
                            case 35: val = protocol.ActionError.COINS_ALREADY_BOUGHT_FIRST_TIME; break;
                            case 36: val = protocol.ActionError.VIP_PRODUCT_EXPIRED; break;
                            case 37: val = protocol.ActionError.APP_VERSION_FILE_MISMATCH; break;
                            case 38: val = protocol.ActionError.async_verified_url; break;
                            case 39: val = protocol.ActionError.async_processing_complete; break;
                            case 40: val = protocol.ActionError.NOT_ENOUGH_NODES_PROVIDED; break;
                            case 41: val = protocol.ActionError.NOT_LEAGUE_OWNER; break;
                            case 42: val = protocol.ActionError.GAME_ID_MISSING; break;
                            case 43: val = protocol.ActionError.HOST_ALREADY_DEFINED_IN_LEAGUE; break;
                            case 44: val = protocol.ActionError.NETWORK_ADDRESS_MISSING; break;
                            case 45: val = protocol.ActionError.NETWORK_PORT_MISSING; break;
                            case 46: val = protocol.ActionError.STATE_MUST_BE_DEFINED; break;
                            case 47: val = protocol.ActionError.NODES_MUST_CONTAIN_FOLLOWERS; break;
                            case 48: val = protocol.ActionError.ORDER_INDEX_NOT_DEFINED; break;
                            case 49: val = protocol.ActionError.NO_FOLLOWER_IN_COMMUNITY; break;
                            case 50: val = protocol.ActionError.NO_FOLLOWER_FOUND; break;
                            case 51: val = protocol.ActionError.PROTO_REQUEST_FAILED_DESERIALIZATION; break;
                            case 52: val = protocol.ActionError.PROTO_DESERIALIZED_OBJECT_IS_NULL; break;
                            case 53: val = protocol.ActionError.PROTO_RESPONSE_FAILED_DESERIALIZATION; break;
                            case 54: val = protocol.ActionError.ISD_ALREADY_IN_REVIEW; break;
                            default: reader.ThrowEnumException(typeof(protocol.ActionError), field_error_code); break;
                        }
                        obj.error_code = val; break;
                    case 2:
                        if (obj == null) ProtoReader.NoteObject(obj = new protocol.pRegisterCoinsPurchaseFailedEvent(), reader);
                        string field_request_id = reader.ReadString();
                        if (field_request_id != null)
                        {
                            obj.request_id = field_request_id;
                        }
                        break;
                    default:
                        if (obj == null) ProtoReader.NoteObject(obj = new protocol.pRegisterCoinsPurchaseFailedEvent(), reader);
                        reader.AppendExtensionData(obj);
                        break;
                }
            if (obj == null) ProtoReader.NoteObject(obj = new protocol.pRegisterCoinsPurchaseFailedEvent(), reader);
            return obj;
        }
        private static void Write(protocol.pRegisterCoinsPurchaseSucceededEvent obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(protocol.pRegisterCoinsPurchaseSucceededEvent)) TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pRegisterCoinsPurchaseSucceededEvent), obj.GetType());
            string field_request_id = obj.request_id;
            if (field_request_id != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(field_request_id, writer);
            }
            ProtoWriter.AppendExtensionData(obj, writer);
        }
        private static protocol.pRegisterCoinsPurchaseSucceededEvent Read(protocol.pRegisterCoinsPurchaseSucceededEvent obj, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) switch (field)
                {
                    case 1:
                        if (obj == null) ProtoReader.NoteObject(obj = new protocol.pRegisterCoinsPurchaseSucceededEvent(), reader);
                        string field_request_id = reader.ReadString();
                        if (field_request_id != null)
                        {
                            obj.request_id = field_request_id;
                        }
                        break;
                    default:
                        if (obj == null) ProtoReader.NoteObject(obj = new protocol.pRegisterCoinsPurchaseSucceededEvent(), reader);
                        reader.AppendExtensionData(obj);
                        break;
                }
            if (obj == null) ProtoReader.NoteObject(obj = new protocol.pRegisterCoinsPurchaseSucceededEvent(), reader);
            return obj;
        }
        private static void Write(protocol.pRegisterFailedEvent obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(protocol.pRegisterFailedEvent)) TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pRegisterFailedEvent), obj.GetType());
            protocol.ActionError field_error_code = obj.error_code;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            switch (field_error_code)
            {
                case protocol.ActionError.UNKNOWN_ERROR: ProtoWriter.WriteInt32(1, writer); break;
                case protocol.ActionError.INVALID_USER_NICKNAME: ProtoWriter.WriteInt32(2, writer); break;
                case protocol.ActionError.USER_NICKNAME_IS_TAKEN: ProtoWriter.WriteInt32(3, writer); break;
                case protocol.ActionError.USER_PROFILE_IS_NULL: ProtoWriter.WriteInt32(4, writer); break;
                case protocol.ActionError.IS_REGISTERED: ProtoWriter.WriteInt32(5, writer); break;
                case protocol.ActionError.PHONE_IS_ALREADY_IN_USE: ProtoWriter.WriteInt32(6, writer); break;
                case protocol.ActionError.SMS_TIMEOUT: ProtoWriter.WriteInt32(7, writer); break;
                case protocol.ActionError.SMS_ATTEMPTS: ProtoWriter.WriteInt32(8, writer); break;
                case protocol.ActionError.VIP_COUPON_ALREADY_USED: ProtoWriter.WriteInt32(9, writer); break;
                case protocol.ActionError.USER_IS_NOT_VIP: ProtoWriter.WriteInt32(10, writer); break;
                case protocol.ActionError.VIP_COUPON_EXPIRED: ProtoWriter.WriteInt32(11, writer); break;
                case protocol.ActionError.NO_UPDATE_VERSION_AVAILABLE: ProtoWriter.WriteInt32(12, writer); break;
                case protocol.ActionError.USER_DATA_HAS_NOT_BEEN_FOUND: ProtoWriter.WriteInt32(13, writer); break;
                case protocol.ActionError.UDID_LOCKED: ProtoWriter.WriteInt32(14, writer); break;
                case protocol.ActionError.TAG_IS_NOT_NUMBER: ProtoWriter.WriteInt32(15, writer); break;
                case protocol.ActionError.TAG_WITH_CURRENT_USER: ProtoWriter.WriteInt32(16, writer); break;
                case protocol.ActionError.INSUFFICIENT_FUNDS: ProtoWriter.WriteInt32(17, writer); break;
                case protocol.ActionError.USER_IS_OFFLINE: ProtoWriter.WriteInt32(18, writer); break;
                case protocol.ActionError.DATA_PARAM_IS_NOT_NUMBER: ProtoWriter.WriteInt32(19, writer); break;
                case protocol.ActionError.PARAMS_INVALID_FOR_OPERATION: ProtoWriter.WriteInt32(20, writer); break;
                case protocol.ActionError.NO_DATA_FOR_TIMER: ProtoWriter.WriteInt32(21, writer); break;
                case protocol.ActionError.CONFIG_DATA_NOT_UPDATED_FOR_MATCH: ProtoWriter.WriteInt32(22, writer); break;
                case protocol.ActionError.SINGLE_DEVICE_REGISTRATION_MAX_LIMIT: ProtoWriter.WriteInt32(23, writer); break;
                case protocol.ActionError.USER_DOESNT_EXIST: ProtoWriter.WriteInt32(24, writer); break;
                case protocol.ActionError.PRODUCT_IS_NOT_FOUND: ProtoWriter.WriteInt32(25, writer); break;
                case protocol.ActionError.NO_PRODUCT_TRANSACTION: ProtoWriter.WriteInt32(26, writer); break;
                case protocol.ActionError.SERVER_NETWORK_RESPONSE_ERROR: ProtoWriter.WriteInt32(27, writer); break;
                case protocol.ActionError.SERVER_RESPONSIBLE_ERROR: ProtoWriter.WriteInt32(28, writer); break;
                case protocol.ActionError.APP_PROFILE_IS_NULL: ProtoWriter.WriteInt32(29, writer); break;
                case protocol.ActionError.INVALID_BOX_TYPE: ProtoWriter.WriteInt32(30, writer); break;
                case protocol.ActionError.INSUFFICIENT_LEAGUE: ProtoWriter.WriteInt32(31, writer); break;
                case protocol.ActionError.BOX_ALREADY_TAKEN: ProtoWriter.WriteInt32(32, writer); break;
                case protocol.ActionError.BOX_DOES_NOT_EXIST: ProtoWriter.WriteInt32(33, writer); break;
                case protocol.ActionError.VIP_ALREADY_ACTIVATED: ProtoWriter.WriteInt32(34, writer); break;
                case protocol.ActionError.COINS_ALREADY_BOUGHT_FIRST_TIME: ProtoWriter.WriteInt32(35, writer); break;
                case protocol.ActionError.VIP_PRODUCT_EXPIRED: ProtoWriter.WriteInt32(36, writer); break;
                case protocol.ActionError.APP_VERSION_FILE_MISMATCH: ProtoWriter.WriteInt32(37, writer); break;
                case protocol.ActionError.async_verified_url: ProtoWriter.WriteInt32(38, writer); break;
                case protocol.ActionError.async_processing_complete: ProtoWriter.WriteInt32(39, writer); break;
                case protocol.ActionError.NOT_ENOUGH_NODES_PROVIDED: ProtoWriter.WriteInt32(40, writer); break;
                case protocol.ActionError.NOT_LEAGUE_OWNER: ProtoWriter.WriteInt32(41, writer); break;
                case protocol.ActionError.GAME_ID_MISSING: ProtoWriter.WriteInt32(42, writer); break;
                case protocol.ActionError.HOST_ALREADY_DEFINED_IN_LEAGUE: ProtoWriter.WriteInt32(43, writer); break;
                case protocol.ActionError.NETWORK_ADDRESS_MISSING: ProtoWriter.WriteInt32(44, writer); break;
                case protocol.ActionError.NETWORK_PORT_MISSING: ProtoWriter.WriteInt32(45, writer); break;
                case protocol.ActionError.STATE_MUST_BE_DEFINED: ProtoWriter.WriteInt32(46, writer); break;
                case protocol.ActionError.NODES_MUST_CONTAIN_FOLLOWERS: ProtoWriter.WriteInt32(47, writer); break;
                case protocol.ActionError.ORDER_INDEX_NOT_DEFINED: ProtoWriter.WriteInt32(48, writer); break;
                case protocol.ActionError.NO_FOLLOWER_IN_COMMUNITY: ProtoWriter.WriteInt32(49, writer); break;
                case protocol.ActionError.NO_FOLLOWER_FOUND: ProtoWriter.WriteInt32(50, writer); break;
                case protocol.ActionError.PROTO_REQUEST_FAILED_DESERIALIZATION: ProtoWriter.WriteInt32(51, writer); break;
                case protocol.ActionError.PROTO_DESERIALIZED_OBJECT_IS_NULL: ProtoWriter.WriteInt32(52, writer); break;
                case protocol.ActionError.PROTO_RESPONSE_FAILED_DESERIALIZATION: ProtoWriter.WriteInt32(53, writer); break;
                case protocol.ActionError.ISD_ALREADY_IN_REVIEW: ProtoWriter.WriteInt32(54, writer); break;
                default: ProtoWriter.ThrowEnumException(writer, field_error_code); break;
            }
            List<string> field_suggested_nicknames = obj.suggested_nicknames;
            if (field_suggested_nicknames != null)
            {
                foreach (string item in field_suggested_nicknames)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    ProtoWriter.WriteString(item, writer);
                }
            }
            ProtoWriter.AppendExtensionData(obj, writer);
        }
    }
