public sealed partial class LorleTix : global::ProtoBuf.Meta.TypeModel
{
    private static protocol.pPutBlockAction Read(protocol.pPutBlockAction value, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (value == default(protocol.pPutBlockAction)) { value = new protocol.pPutBlockAction(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
                    protocol.pChunkPosition prop = value.chunk_position;
                    var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    protocol.pChunkPosition val = Read(prop, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    switch (val != null ? 1 : 2)
                    {
                        case 1:
                            prop = val;
                            value.chunk_position = prop;
                            break;
                    }
                    
                    break;
                }
                case 2:
                {
                    if (value == default(protocol.pPutBlockAction)) { value = new protocol.pPutBlockAction(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
                    int prop = reader.ReadInt32();
            	    value.block_id = prop;
                    break;
                }
                case 3:
                {
                    if (value == default(protocol.pPutBlockAction)) { value = new protocol.pPutBlockAction(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
                    int prop = reader.ReadInt32();
            	    value.block_tdl = prop;
                    break;
                }
                default:
                {
                    if (value == default(protocol.pPutBlockAction)) { value = new protocol.pPutBlockAction(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
                    reader.AppendExtensionData(value);
                    break;
                }
            }
        }
        if (value == default(protocol.pPutBlockAction)) { value = new protocol.pPutBlockAction(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
        return value;
    }
    private static void Write(protocol.pPutBlockEvent value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(protocol.pPutBlockEvent))
        	global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pPutBlockEvent), value.GetType());
        
        {
            protocol.pChunkPosition obj = value.chunk_position;
            switch (obj != null ? 1 : 2)
            {
                case 1:
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(obj, dest);
                    Write(obj, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    break;
            }
            
        }
        {
            int prop = value.block_id;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(prop, dest);
        }
        {
            int prop = value.block_tdl;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(prop, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    private static protocol.pPutBlockEvent Read(protocol.pPutBlockEvent value, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (value == default(protocol.pPutBlockEvent)) { value = new protocol.pPutBlockEvent(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
                    protocol.pChunkPosition prop = value.chunk_position;
                    var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    protocol.pChunkPosition val = Read(prop, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    switch (val != null ? 1 : 2)
                    {
                        case 1:
                            prop = val;
                            value.chunk_position = prop;
                            break;
                    }
                    
                    break;
                }
                case 2:
                {
                    if (value == default(protocol.pPutBlockEvent)) { value = new protocol.pPutBlockEvent(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
                    int prop = reader.ReadInt32();
            	    value.block_id = prop;
                    break;
                }
                case 3:
                {
                    if (value == default(protocol.pPutBlockEvent)) { value = new protocol.pPutBlockEvent(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
                    int prop = reader.ReadInt32();
            	    value.block_tdl = prop;
                    break;
                }
                default:
                {
                    if (value == default(protocol.pPutBlockEvent)) { value = new protocol.pPutBlockEvent(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
                    reader.AppendExtensionData(value);
                    break;
                }
            }
        }
        if (value == default(protocol.pPutBlockEvent)) { value = new protocol.pPutBlockEvent(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
        return value;
    }
    private static void Write(protocol.pPutBlockFailedEvent value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(protocol.pPutBlockFailedEvent))
        	global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pPutBlockFailedEvent), value.GetType());
        
        {
            protocol.ActionError prop = value.error_code;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
    		switch (prop)
            {
    			case protocol.ActionError.INVALID_ACTION: global::ProtoBuf.ProtoWriter.WriteInt32((int)1, dest); break;
    			case protocol.ActionError.INVALID_ARGUMENT: global::ProtoBuf.ProtoWriter.WriteInt32((int)2, dest); break;
    			case protocol.ActionError.INVALID_STATE: global::ProtoBuf.ProtoWriter.WriteInt32((int)3, dest); break;
    			case protocol.ActionError.BAD_JSON: global::ProtoBuf.ProtoWriter.WriteInt32((int)4, dest); break;
    			case protocol.ActionError.BAD_DATA: global::ProtoBuf.ProtoWriter.WriteInt32((int)5, dest); break;
    			case protocol.ActionError.NO_PLAYER: global::ProtoBuf.ProtoWriter.WriteInt32((int)6, dest); break;
    			case protocol.ActionError.MULTIPLE_AUTH: global::ProtoBuf.ProtoWriter.WriteInt32((int)7, dest); break;
    			case protocol.ActionError.OUT_OF_SCOPE: global::ProtoBuf.ProtoWriter.WriteInt32((int)8, dest); break;
    			case protocol.ActionError.FAILED_TO_CREATE: global::ProtoBuf.ProtoWriter.WriteInt32((int)9, dest); break;
    			case protocol.ActionError.BLOCK_COUNT_EXCEEDED: global::ProtoBuf.ProtoWriter.WriteInt32((int)10, dest); break;
    			case protocol.ActionError.BLOCK_REVISION_HASH_MISMATCH: global::ProtoBuf.ProtoWriter.WriteInt32((int)11, dest); break;
    			case protocol.ActionError.WORLD_LOCKED: global::ProtoBuf.ProtoWriter.WriteInt32((int)12, dest); break;
    			case protocol.ActionError.INVALID_AUTH_CREDENTIALS: global::ProtoBuf.ProtoWriter.WriteInt32((int)13, dest); break;
    			case protocol.ActionError.DB_ERROR: global::ProtoBuf.ProtoWriter.WriteInt32((int)14, dest); break;
    			case protocol.ActionError.MAX_FRIENDS: global::ProtoBuf.ProtoWriter.WriteInt32((int)15, dest); break;
    			case protocol.ActionError.ACTION_EXPIRED: global::ProtoBuf.ProtoWriter.WriteInt32((int)16, dest); break;
    			case protocol.ActionError.NOT_LOGGED_IN: global::ProtoBuf.ProtoWriter.WriteInt32((int)17, dest); break;
    			case protocol.ActionError.ALREADY_FRIENDS: global::ProtoBuf.ProtoWriter.WriteInt32((int)18, dest); break;
    			case protocol.ActionError.BLOCK_IS_OWNED: global::ProtoBuf.ProtoWriter.WriteInt32((int)19, dest); break;
    			case protocol.ActionError.INVALID_FRIEND: global::ProtoBuf.ProtoWriter.WriteInt32((int)20, dest); break;
    			case protocol.ActionError.WRONG_ADDRESSEE: global::ProtoBuf.ProtoWriter.WriteInt32((int)21, dest); break;
    			case protocol.ActionError.NOT_FRIENDS: global::ProtoBuf.ProtoWriter.WriteInt32((int)22, dest); break;
    			case protocol.ActionError.ALREADY_PENDING_INCOMING: global::ProtoBuf.ProtoWriter.WriteInt32((int)23, dest); break;
    			case protocol.ActionError.ALREADY_PENDING_OUTGOING: global::ProtoBuf.ProtoWriter.WriteInt32((int)24, dest); break;
    			case protocol.ActionError.SUBSCRIPTION_LIMIT_HIT: global::ProtoBuf.ProtoWriter.WriteInt32((int)25, dest); break;
    			case protocol.ActionError.ALREADY_FOLLOWING: global::ProtoBuf.ProtoWriter.WriteInt32((int)26, dest); break;
    			case protocol.ActionError.NOT_FOLLOWING: global::ProtoBuf.ProtoWriter.WriteInt32((int)27, dest); break;
    			case protocol.ActionError.NOT_IN_WORLD: global::ProtoBuf.ProtoWriter.WriteInt32((int)28, dest); break;
    			case protocol.ActionError.NOTHING_TO_BUY: global::ProtoBuf.ProtoWriter.WriteInt32((int)29, dest); break;
    			case protocol.ActionError.FAILED_TO_GENERATE_ID: global::ProtoBuf.ProtoWriter.WriteInt32((int)30, dest); break;
    			case protocol.ActionError.PRODUCT_APPLE_ID_UNRECOGNISED: global::ProtoBuf.ProtoWriter.WriteInt32((int)31, dest); break;
    			case protocol.ActionError.GENERIC_ERROR: global::ProtoBuf.ProtoWriter.WriteInt32((int)32, dest); break;
    			case protocol.ActionError.CREDENTIAL_ALREADY_TAKEN: global::ProtoBuf.ProtoWriter.WriteInt32((int)33, dest); break;
    			case protocol.ActionError.NO_BLOCK_AT_THIS_LOCATION: global::ProtoBuf.ProtoWriter.WriteInt32((int)34, dest); break;
    			case protocol.ActionError.INVALID_CREDENTIALS: global::ProtoBuf.ProtoWriter.WriteInt32((int)35, dest); break;
    			case protocol.ActionError.REQUIRES_APP_UPDATE: global::ProtoBuf.ProtoWriter.WriteInt32((int)36, dest); break;
    			case protocol.ActionError.NO_PENDING_SUBSCRIPTION: global::ProtoBuf.ProtoWriter.WriteInt32((int)37, dest); break;
    			case protocol.ActionError.RECEIPT_PRODUCT_ID_INCORRECT: global::ProtoBuf.ProtoWriter.WriteInt32((int)38, dest); break;
    			case protocol.ActionError.BUY_VERIFICATION_ERROR: global::ProtoBuf.ProtoWriter.WriteInt32((int)39, dest); break;
    			case protocol.ActionError.BUY_RECEIPT_DOES_NOT_CONTAIN_ANY_PURCHASES: global::ProtoBuf.ProtoWriter.WriteInt32((int)40, dest); break;
    			case protocol.ActionError.BUY_FAILED_RECEIPT_VALIDATION_URL_FAILURE: global::ProtoBuf.ProtoWriter.WriteInt32((int)41, dest); break;
    			case protocol.ActionError.BUY_RECEIPT_VALIDATION_NO_PRODUCTS_LEFT: global::ProtoBuf.ProtoWriter.WriteInt32((int)42, dest); break;
    			case protocol.ActionError.RECEIPT_ALREADY_USED: global::ProtoBuf.ProtoWriter.WriteInt32((int)43, dest); break;
    			case protocol.ActionError.RECEIPT_BOUND_TO_ANOTHER_PLAYER: global::ProtoBuf.ProtoWriter.WriteInt32((int)44, dest); break;
    			case protocol.ActionError.BUY_RECEIPT_AMAZON_RECEIPT_INVALID: global::ProtoBuf.ProtoWriter.WriteInt32((int)45, dest); break;
    			case protocol.ActionError.BUY_RECEIPT_APPLE_RESPONDED_WITH_INVALID_RECEIPT: global::ProtoBuf.ProtoWriter.WriteInt32((int)46, dest); break;
    			case protocol.ActionError.BUY_RECEIPT_UNKNOWN_STORE: global::ProtoBuf.ProtoWriter.WriteInt32((int)47, dest); break;
    			case protocol.ActionError.REGISTRATION_PENDING: global::ProtoBuf.ProtoWriter.WriteInt32((int)48, dest); break;
    			case protocol.ActionError.CONFIRMATION_EMAIL_FAILED_TO_SEND: global::ProtoBuf.ProtoWriter.WriteInt32((int)49, dest); break;
    			case protocol.ActionError.EMAIL_ALREADY_CONFIRMED: global::ProtoBuf.ProtoWriter.WriteInt32((int)50, dest); break;
    			case protocol.ActionError.ALREADY_PENDING_OUTGOING_BECOME_FRIENDS: global::ProtoBuf.ProtoWriter.WriteInt32((int)51, dest); break;
    			case protocol.ActionError.ALREADY_PENDING_INCOMING_BECOME_FRIENDS: global::ProtoBuf.ProtoWriter.WriteInt32((int)52, dest); break;
    			case protocol.ActionError.UNSUPPORTED_CHECK_IN_SUBTYPE: global::ProtoBuf.ProtoWriter.WriteInt32((int)53, dest); break;
    			case protocol.ActionError.PENDING_BETA_GROUP_ENSURE: global::ProtoBuf.ProtoWriter.WriteInt32((int)54, dest); break;
    			default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, prop); break;
    		}
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    private static protocol.pPutBlockFailedEvent Read(protocol.pPutBlockFailedEvent value, global::ProtoBuf.ProtoReader reader)
    {
        protocol.ActionError prop = default(protocol.ActionError);
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (value == default(protocol.pPutBlockFailedEvent)) { value = new protocol.pPutBlockFailedEvent(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
                    int tmp = reader.ReadInt32();
                    switch (tmp)
                    {
                        case 1: prop = protocol.ActionError.INVALID_ACTION; break;
                        case 2: prop = protocol.ActionError.INVALID_ARGUMENT; break;
                        case 3: prop = protocol.ActionError.INVALID_STATE; break;
                        case 4: prop = protocol.ActionError.BAD_JSON; break;
                        case 5: prop = protocol.ActionError.BAD_DATA; break;
                        case 6: prop = protocol.ActionError.NO_PLAYER; break;
                        case 7: prop = protocol.ActionError.MULTIPLE_AUTH; break;
                        case 8: prop = protocol.ActionError.OUT_OF_SCOPE; break;
                        case 9: prop = protocol.ActionError.FAILED_TO_CREATE; break;
                        case 10: prop = protocol.ActionError.BLOCK_COUNT_EXCEEDED; break;
                        case 11: prop = protocol.ActionError.BLOCK_REVISION_HASH_MISMATCH; break;
                        case 12: prop = protocol.ActionError.WORLD_LOCKED; break;
                        case 13: prop = protocol.ActionError.INVALID_AUTH_CREDENTIALS; break;
                        case 14: prop = protocol.ActionError.DB_ERROR; break;
                        case 15: prop = protocol.ActionError.MAX_FRIENDS; break;
                        case 16: prop = protocol.ActionError.ACTION_EXPIRED; break;
                        case 17: prop = protocol.ActionError.NOT_LOGGED_IN; break;
                        case 18: prop = protocol.ActionError.ALREADY_FRIENDS; break;
                        case 19: prop = protocol.ActionError.BLOCK_IS_OWNED; break;
                        case 20: prop = protocol.ActionError.INVALID_FRIEND; break;
                        case 21: prop = protocol.ActionError.WRONG_ADDRESSEE; break;
                        case 22: prop = protocol.ActionError.NOT_FRIENDS; break;
                        case 23: prop = protocol.ActionError.ALREADY_PENDING_INCOMING; break;
                        case 24: prop = protocol.ActionError.ALREADY_PENDING_OUTGOING; break;
                        case 25: prop = protocol.ActionError.SUBSCRIPTION_LIMIT_HIT; break;
                        case 26: prop = protocol.ActionError.ALREADY_FOLLOWING; break;
                        case 27: prop = protocol.ActionError.NOT_FOLLOWING; break;
                        case 28: prop = protocol.ActionError.NOT_IN_WORLD; break;
                        case 29: prop = protocol.ActionError.NOTHING_TO_BUY; break;
                        case 30: prop = protocol.ActionError.FAILED_TO_GENERATE_ID; break;
                        case 31: prop = protocol.ActionError.PRODUCT_APPLE_ID_UNRECOGNISED; break;
                        case 32: prop = protocol.ActionError.GENERIC_ERROR; break;
                        case 33: prop = protocol.ActionError.CREDENTIAL_ALREADY_TAKEN; break;
                        case 34: prop = protocol.ActionError.NO_BLOCK_AT_THIS_LOCATION; break;
                        case 35: prop = protocol.ActionError.INVALID_CREDENTIALS; break;
                        case 36: prop = protocol.ActionError.REQUIRES_APP_UPDATE; break;
                        case 37: prop = protocol.ActionError.NO_PENDING_SUBSCRIPTION; break;
                        case 38: prop = protocol.ActionError.RECEIPT_PRODUCT_ID_INCORRECT; break;
                        case 39: prop = protocol.ActionError.BUY_VERIFICATION_ERROR; break;
                        case 40: prop = protocol.ActionError.BUY_RECEIPT_DOES_NOT_CONTAIN_ANY_PURCHASES; break;
                        case 41: prop = protocol.ActionError.BUY_FAILED_RECEIPT_VALIDATION_URL_FAILURE; break;
                        case 42: prop = protocol.ActionError.BUY_RECEIPT_VALIDATION_NO_PRODUCTS_LEFT; break;
                        case 43: prop = protocol.ActionError.RECEIPT_ALREADY_USED; break;
                        case 44: prop = protocol.ActionError.RECEIPT_BOUND_TO_ANOTHER_PLAYER; break;
                        case 45: prop = protocol.ActionError.BUY_RECEIPT_AMAZON_RECEIPT_INVALID; break;
                        case 46: prop = protocol.ActionError.BUY_RECEIPT_APPLE_RESPONDED_WITH_INVALID_RECEIPT; break;
                        case 47: prop = protocol.ActionError.BUY_RECEIPT_UNKNOWN_STORE; break;
                        case 48: prop = protocol.ActionError.REGISTRATION_PENDING; break;
                        case 49: prop = protocol.ActionError.CONFIRMATION_EMAIL_FAILED_TO_SEND; break;
                        case 50: prop = protocol.ActionError.EMAIL_ALREADY_CONFIRMED; break;
                        case 51: prop = protocol.ActionError.ALREADY_PENDING_OUTGOING_BECOME_FRIENDS; break;
                        case 52: prop = protocol.ActionError.ALREADY_PENDING_INCOMING_BECOME_FRIENDS; break;
                        case 53: prop = protocol.ActionError.UNSUPPORTED_CHECK_IN_SUBTYPE; break;
                        case 54: prop = protocol.ActionError.PENDING_BETA_GROUP_ENSURE; break;
                        default: reader.ThrowEnumException(typeof(protocol.ActionError), tmp); break;
                    }
                    value.error_code = prop;
                    break;
                }
                default:
                {
                    if (value == default(protocol.pPutBlockFailedEvent)) { value = new protocol.pPutBlockFailedEvent(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
                    reader.AppendExtensionData(value);
                    break;
                }
            }
        }
        if (value == default(protocol.pPutBlockFailedEvent)) { value = new protocol.pPutBlockFailedEvent(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
        return value;
    }
    private static void Write(protocol.pRegisterAction value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(protocol.pRegisterAction))
        	global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pRegisterAction), value.GetType());
        
        {
            protocol.pCredentialsType prop = value.type;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
    		switch (prop)
            {
    			case protocol.pCredentialsType.GUEST: global::ProtoBuf.ProtoWriter.WriteInt32((int)1, dest); break;
    			case protocol.pCredentialsType.FACEBOOK: global::ProtoBuf.ProtoWriter.WriteInt32((int)2, dest); break;
    			default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, prop); break;
    		}
        }
        {
            protocol.pGuestRegisterCredentials obj = value.guest_register_credentials;
            switch (obj != null ? 1 : 2)
            {
                case 1:
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(obj, dest);
                    Write(obj, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    break;
            }
            
        }
        {
            protocol.pFacebookRegisterCredentials obj = value.facebook_register_credentials;
            switch (obj != null ? 1 : 2)
            {
                case 1:
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(obj, dest);
                    Write(obj, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    break;
            }
            
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    private static protocol.pRegisterAction Read(protocol.pRegisterAction value, global::ProtoBuf.ProtoReader reader)
    {
        protocol.pCredentialsType prop = default(protocol.pCredentialsType);
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (value == default(protocol.pRegisterAction)) { value = new protocol.pRegisterAction(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
                    int tmp = reader.ReadInt32();
                    switch (tmp)
                    {
                        case 1: prop = protocol.pCredentialsType.GUEST; break;
                        case 2: prop = protocol.pCredentialsType.FACEBOOK; break;
                        default: reader.ThrowEnumException(typeof(protocol.pCredentialsType), tmp); break;
                    }
                	value.type = prop;
                    break;
                }
                case 2:
                {
                    if (value == default(protocol.pRegisterAction)) { value = new protocol.pRegisterAction(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
                    protocol.pGuestRegisterCredentials creds = value.guest_register_credentials;
                    var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    protocol.pGuestRegisterCredentials val = Read(creds, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    switch (val != null ? 1 : 2)
                    {
                        case 1:
                            creds = val;
                            value.guest_register_credentials = creds;
                            break;
                    }
                    
                    break;
                }
                case 3:
                {
                    if (value == default(protocol.pRegisterAction)) { value = new protocol.pRegisterAction(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
                    protocol.pFacebookRegisterCredentials creds = value.facebook_register_credentials;
                    var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    protocol.pFacebookRegisterCredentials val = Read(creds, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    switch (val != null ? 1 : 2)
                    {
                        case 1:
                            creds = val;
                            value.facebook_register_credentials = creds;
                            break;
                    }
                    
                    break;
                }
                default:
                {
                    if (value == default(protocol.pRegisterAction)) { value = new protocol.pRegisterAction(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
                    reader.AppendExtensionData(value);
                    break;
                }
            }
        }
        if (value == default(protocol.pRegisterAction)) { value = new protocol.pRegisterAction(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
        return value;
    }
    private static void Write(protocol.pRegisterCoinsPurchaseAction value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(protocol.pRegisterCoinsPurchaseAction))
        	global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pRegisterCoinsPurchaseAction), value.GetType());
        
        {
            string prop = value.receipt_data;
            switch (prop != null ? 1 : 2)
            {
                case 1:
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(prop, dest);
                    break;
            }
            
        }
        {
            string prop = value.request_id;
            switch (prop != null ? 1 : 2)
            {
                case 1:
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(prop, dest);
                    break;
            }
            
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    private static protocol.pRegisterCoinsPurchaseAction Read(protocol.pRegisterCoinsPurchaseAction value, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (value == default(protocol.pRegisterCoinsPurchaseAction)) { value = new protocol.pRegisterCoinsPurchaseAction(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
                    string prop = reader.ReadString();
                    switch (prop != null ? 1 : 2)
                    {
                        case 1:
                    	    value.receipt_data = prop;
                            break;
                    }
                    
                    break;
                }
                case 2:
                {
                    if (value == default(protocol.pRegisterCoinsPurchaseAction)) { value = new protocol.pRegisterCoinsPurchaseAction(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
                    string prop = reader.ReadString();
                    switch (prop != null ? 1 : 2)
                    {
                        case 1:
                    	    value.request_id = prop;
                            break;
                    }
                    
                    break;
                }
                default:
                {
                    if (value == default(protocol.pRegisterCoinsPurchaseAction)) { value = new protocol.pRegisterCoinsPurchaseAction(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
                    reader.AppendExtensionData(value);
                    break;
                }
            }
        }
        if (value == default(protocol.pRegisterCoinsPurchaseAction)) { value = new protocol.pRegisterCoinsPurchaseAction(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
        return value;
    }
}
