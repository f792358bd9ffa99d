public sealed partial class LorleTix : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Reads a pPutBlockAction message from the reader's current position and returns it. When the
    /// caller passes an existing instance, fields found on the wire are set on that instance;
    /// otherwise an instance is created the first time any field header is seen. Fields absent from
    /// the stream keep their current values.
    /// </summary>
    private static protocol.pPutBlockAction Read(protocol.pPutBlockAction value, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns the next field number, or zero at the end of the message or the
        // enclosing sub-item, which ends the loop. A field may appear more than once, and a later
        // occurrence overwrites an earlier scalar.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    // The instance is created here and registered with NoteObject before the
                    // nested read, so it exists and is known to the reader before the sub-item is
                    // entered. The same guard is repeated in every case because any field may be
                    // the first one to arrive.
                    if (value == default(protocol.pPutBlockAction)) { value = new protocol.pPutBlockAction(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
                    protocol.pChunkPosition prop = value.chunk_position;
                    // Field 1 is length-delimited. StartSubItem limits the reader to that length
                    // so the nested read stops at its end, and EndSubItem must follow with the
                    // same token to restore the outer limit.
                    var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The current chunk_position is passed in as the starting value for the nested
                    // read. Only a non-null result is stored back, so the two-way switch below
                    // acts as a null check and leaves the property unchanged when the result is
                    // null.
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
                    // Fields 2 and 3 are varint-encoded Int32 values. They are assigned directly,
                    // with no range check.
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
                    // Any field number other than 1, 2 or 3 is kept on the object as extension
                    // data instead of being dropped. A later Write can then emit it again through
                    // AppendExtensionData.
                    if (value == default(protocol.pPutBlockAction)) { value = new protocol.pPutBlockAction(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
                    reader.AppendExtensionData(value);
                    break;
                }
            }
        }
        // This is reached with a null value only when the stream held no fields at all, as with a
        // zero-length sub-item. It guarantees a non-null result even for an empty message.
        if (value == default(protocol.pPutBlockAction)) { value = new protocol.pPutBlockAction(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
        return value;
    }
    /// <summary>
    /// Writes a pPutBlockEvent as fields 1 to 3 in ascending order, followed by any stored
    /// extension data. Field numbers and wire types match those the pPutBlockAction reader above
    /// accepts.
    /// </summary>
    private static void Write(protocol.pPutBlockEvent value, global::ProtoBuf.ProtoWriter dest)
    {
        // The exact-type check rejects subclasses, because only the members of pPutBlockEvent
        // itself would be written.
        if (value.GetType() != typeof(protocol.pPutBlockEvent))
        	global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pPutBlockEvent), value.GetType());
        
        {
            protocol.pChunkPosition obj = value.chunk_position;
            // The chunk position is optional on the wire. When it is null, no header and no bytes
            // are emitted for field 1, and a merging reader keeps its existing value.
            switch (obj != null ? 1 : 2)
            {
                case 1:
                    // The header must come before the sub-item. The String wire type marks the
                    // field as length-prefixed, and StartSubItem and EndSubItem produce that
                    // length around the nested Write of the pChunkPosition.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    var token = global::ProtoBuf.ProtoWriter.StartSubItem(obj, dest);
                    Write(obj, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    break;
            }
            
        }
        {
            // block_id and block_tdl are written unconditionally, so a zero value still costs a
            // header byte and a value byte. A negative Int32 written as a varint takes ten bytes.
            int prop = value.block_id;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(prop, dest);
        }
        {
            int prop = value.block_tdl;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(prop, dest);
        }
        // Unknown fields captured during an earlier read are appended after the known fields, so
        // they pass through a read and a write unchanged.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// Reads pPutBlockEvent with the same steps as the pPutBlockAction reader. It uses lazy
    /// creation, a merge into the existing chunk_position, direct Int32 assignment for fields 2 and
    /// 3, and extension data for any other field number.
    /// </summary>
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
                    // The nested read runs only inside the StartSubItem/EndSubItem bracket, so it
                    // consumes only the bytes of field 1. A null result is not stored.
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
                    // Fields 2 and 3 are plain varint Int32 values with no validation, and
                    // repeated occurrences keep the last value.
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
                    // Unrecognised field numbers are stored as extension data on the instance
                    // rather than skipped.
                    if (value == default(protocol.pPutBlockEvent)) { value = new protocol.pPutBlockEvent(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
                    reader.AppendExtensionData(value);
                    break;
                }
            }
        }
        // An empty message still yields a new, registered instance, so callers never receive null
        // from this method.
        if (value == default(protocol.pPutBlockEvent)) { value = new protocol.pPutBlockEvent(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
        return value;
    }
    /// <summary>
    /// Writes pPutBlockFailedEvent, whose only known field is error_code as field 1. The enum is
    /// translated to its wire number case by case rather than by a cast, so the numbers sent do not
    /// depend on the enum's declared underlying values.
    /// </summary>
    private static void Write(protocol.pPutBlockFailedEvent value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(protocol.pPutBlockFailedEvent))
        	global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pPutBlockFailedEvent), value.GetType());
        
        {
            protocol.ActionError prop = value.error_code;
            // The header is written before the value is checked. When the switch reaches its
            // default case and throws, dest already holds this header.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
    		// Each ActionError member maps to a fixed wire number from 1 to 54, and the reader
    		// below uses the same table. For example, PUT_BLOCK_FAILED is sent as 13, and 13 is
    		// read back as PUT_BLOCK_FAILED. Adding a member means adding a case to both switches.
    		switch (prop)
            {
    			case protocol.ActionError.USER_NOT_LOGGED_IN: global::ProtoBuf.ProtoWriter.WriteInt32((int)1, dest); break;
    			case protocol.ActionError.ACTION_UNSUPPORTED: global::ProtoBuf.ProtoWriter.WriteInt32((int)2, dest); break;
    			case protocol.ActionError.INVALID_NICKNAME: global::ProtoBuf.ProtoWriter.WriteInt32((int)3, dest); break;
    			case protocol.ActionError.INVALID_DEVICE_ID: global::ProtoBuf.ProtoWriter.WriteInt32((int)4, dest); break;
    			case protocol.ActionError.DOUBLE_LOGIN: global::ProtoBuf.ProtoWriter.WriteInt32((int)5, dest); break;
    			case protocol.ActionError.NICKNAME_EXISTS: global::ProtoBuf.ProtoWriter.WriteInt32((int)6, dest); break;
    			case protocol.ActionError.BAD_CREDENTIALS: global::ProtoBuf.ProtoWriter.WriteInt32((int)7, dest); break;
    			case protocol.ActionError.MAP_NOT_JOINED: global::ProtoBuf.ProtoWriter.WriteInt32((int)8, dest); break;
    			case protocol.ActionError.DOUBLE_JOIN_MAP: global::ProtoBuf.ProtoWriter.WriteInt32((int)9, dest); break;
    			case protocol.ActionError.PLAYER_LIMIT_EXCEEDED: global::ProtoBuf.ProtoWriter.WriteInt32((int)10, dest); break;
    			case protocol.ActionError.PLAYER_MOVE_FAILED: global::ProtoBuf.ProtoWriter.WriteInt32((int)11, dest); break;
    			case protocol.ActionError.NONSUBSCRIBED_CHUNK: global::ProtoBuf.ProtoWriter.WriteInt32((int)12, dest); break;
    			case protocol.ActionError.PUT_BLOCK_FAILED: global::ProtoBuf.ProtoWriter.WriteInt32((int)13, dest); break;
    			case protocol.ActionError.INTERNAL_SERVER: global::ProtoBuf.ProtoWriter.WriteInt32((int)14, dest); break;
    			case protocol.ActionError.INVALID_CHAT_MESSAGE: global::ProtoBuf.ProtoWriter.WriteInt32((int)15, dest); break;
    			case protocol.ActionError.SUBSCRIBED_CHUNKS_LIMIT_REACHED: global::ProtoBuf.ProtoWriter.WriteInt32((int)16, dest); break;
    			case protocol.ActionError.CHANGE_WEAPON_WITHOUT_WEAPON: global::ProtoBuf.ProtoWriter.WriteInt32((int)17, dest); break;
    			case protocol.ActionError.NON_WEAPON_HAND_ACTION_WITH_WEAPON: global::ProtoBuf.ProtoWriter.WriteInt32((int)18, dest); break;
    			case protocol.ActionError.UNSUBSCRIBE_FROM_CURRENT_CHUNK: global::ProtoBuf.ProtoWriter.WriteInt32((int)19, dest); break;
    			case protocol.ActionError.MOVE_STEP_EXCEEDED: global::ProtoBuf.ProtoWriter.WriteInt32((int)20, dest); break;
    			case protocol.ActionError.INVALID_MOVE_TIME: global::ProtoBuf.ProtoWriter.WriteInt32((int)21, dest); break;
    			case protocol.ActionError.INVALID_PLAYER_POSITION: global::ProtoBuf.ProtoWriter.WriteInt32((int)22, dest); break;
    			case protocol.ActionError.MOVE_SPEED_EXCEEDED: global::ProtoBuf.ProtoWriter.WriteInt32((int)23, dest); break;
    			case protocol.ActionError.RESTORE_USER_SESSION_FAILED: global::ProtoBuf.ProtoWriter.WriteInt32((int)24, dest); break;
    			case protocol.ActionError.BANNED_USER: global::ProtoBuf.ProtoWriter.WriteInt32((int)25, dest); break;
    			case protocol.ActionError.PERMANENTLY_BANNED_USER: global::ProtoBuf.ProtoWriter.WriteInt32((int)26, dest); break;
    			case protocol.ActionError.BAD_WORD: global::ProtoBuf.ProtoWriter.WriteInt32((int)27, dest); break;
    			case protocol.ActionError.SPAWN_ZONE_RESTRICTION: global::ProtoBuf.ProtoWriter.WriteInt32((int)28, dest); break;
    			case protocol.ActionError.INVALID_BLOCK_INDEX: global::ProtoBuf.ProtoWriter.WriteInt32((int)29, dest); break;
    			case protocol.ActionError.INVALID_BLOCK_TYPE: global::ProtoBuf.ProtoWriter.WriteInt32((int)30, dest); break;
    			case protocol.ActionError.INVALID_BLOCK_DATA: global::ProtoBuf.ProtoWriter.WriteInt32((int)31, dest); break;
    			case protocol.ActionError.PUT_BLOCK_DISTANCE_EXCEEDED: global::ProtoBuf.ProtoWriter.WriteInt32((int)32, dest); break;
    			case protocol.ActionError.BASEMENT_NOT_SPECIFIED: global::ProtoBuf.ProtoWriter.WriteInt32((int)33, dest); break;
    			case protocol.ActionError.ILLEGAL_BLOCK_POSITION: global::ProtoBuf.ProtoWriter.WriteInt32((int)34, dest); break;
    			case protocol.ActionError.ILLEGAL_BASEMENT: global::ProtoBuf.ProtoWriter.WriteInt32((int)35, dest); break;
    			case protocol.ActionError.BLOCK_REPLACEMENT: global::ProtoBuf.ProtoWriter.WriteInt32((int)36, dest); break;
    			case protocol.ActionError.IMMUTABLE_BLOCK: global::ProtoBuf.ProtoWriter.WriteInt32((int)37, dest); break;
    			case protocol.ActionError.IMMUTABLE_BLOCK_POSITION: global::ProtoBuf.ProtoWriter.WriteInt32((int)38, dest); break;
    			case protocol.ActionError.INSUFFICIENT_FUNDS: global::ProtoBuf.ProtoWriter.WriteInt32((int)39, dest); break;
    			case protocol.ActionError.PRIVATE_CHUNK_RESTRICTION: global::ProtoBuf.ProtoWriter.WriteInt32((int)40, dest); break;
    			case protocol.ActionError.NO_CORPULENT_BASEMENT: global::ProtoBuf.ProtoWriter.WriteInt32((int)41, dest); break;
    			case protocol.ActionError.DUPLICATE_TRANSACTION: global::ProtoBuf.ProtoWriter.WriteInt32((int)42, dest); break;
    			case protocol.ActionError.USER_NOT_FOUND: global::ProtoBuf.ProtoWriter.WriteInt32((int)43, dest); break;
    			case protocol.ActionError.DB_TRANSACTION_FAILED: global::ProtoBuf.ProtoWriter.WriteInt32((int)44, dest); break;
    			case protocol.ActionError.ILLEGAL_COINS_VALUE: global::ProtoBuf.ProtoWriter.WriteInt32((int)45, dest); break;
    			case protocol.ActionError.INVALID_TRANSACTION_ID: global::ProtoBuf.ProtoWriter.WriteInt32((int)46, dest); break;
    			case protocol.ActionError.FORBIDDEN_RENT_ZONE: global::ProtoBuf.ProtoWriter.WriteInt32((int)47, dest); break;
    			case protocol.ActionError.INVALID_IAP_REQUEST: global::ProtoBuf.ProtoWriter.WriteInt32((int)48, dest); break;
    			case protocol.ActionError.IAP_REQUEST_FAILED: global::ProtoBuf.ProtoWriter.WriteInt32((int)49, dest); break;
    			case protocol.ActionError.IAP_SERVICE_UNAVAILABLE: global::ProtoBuf.ProtoWriter.WriteInt32((int)50, dest); break;
    			case protocol.ActionError.INVALID_REQUEST: global::ProtoBuf.ProtoWriter.WriteInt32((int)51, dest); break;
    			case protocol.ActionError.CONNECTION_ERROR: global::ProtoBuf.ProtoWriter.WriteInt32((int)52, dest); break;
    			case protocol.ActionError.UNKNOWN_USER: global::ProtoBuf.ProtoWriter.WriteInt32((int)53, dest); break;
    			case protocol.ActionError.UNUSABLE_BLOCK_USED: global::ProtoBuf.ProtoWriter.WriteInt32((int)54, dest); break;
    			// Any value not listed, including one cast from an arbitrary integer, makes the
    			// write throw instead of sending an unmapped number.
    			default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, prop); break;
    		}
        }
        // Extension data from an earlier read follows the error code.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// Reads pPutBlockFailedEvent. The decoded enum is held in a local declared outside the loop
    /// and copied into error_code after each field 1, so a repeated field 1 leaves the last value.
    /// </summary>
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
                    // The instance is created when the first field arrives. An existing instance
                    // passed by the caller is reused.
                    if (value == default(protocol.pPutBlockFailedEvent)) { value = new protocol.pPutBlockFailedEvent(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
                    // The wire number is translated back through the same 1 to 54 table the writer
                    // uses. A number outside it, such as 0 or 55, goes to ThrowEnumException, so
                    // an unmapped error code makes the whole read fail rather than being kept as
                    // extension data.
                    int tmp = reader.ReadInt32();
                    switch (tmp)
                    {
                        case 1: prop = protocol.ActionError.USER_NOT_LOGGED_IN; break;
                        case 2: prop = protocol.ActionError.ACTION_UNSUPPORTED; break;
                        case 3: prop = protocol.ActionError.INVALID_NICKNAME; break;
                        case 4: prop = protocol.ActionError.INVALID_DEVICE_ID; break;
                        case 5: prop = protocol.ActionError.DOUBLE_LOGIN; break;
                        case 6: prop = protocol.ActionError.NICKNAME_EXISTS; break;
                        case 7: prop = protocol.ActionError.BAD_CREDENTIALS; break;
                        case 8: prop = protocol.ActionError.MAP_NOT_JOINED; break;
                        case 9: prop = protocol.ActionError.DOUBLE_JOIN_MAP; break;
                        case 10: prop = protocol.ActionError.PLAYER_LIMIT_EXCEEDED; break;
                        case 11: prop = protocol.ActionError.PLAYER_MOVE_FAILED; break;
                        case 12: prop = protocol.ActionError.NONSUBSCRIBED_CHUNK; break;
                        case 13: prop = protocol.ActionError.PUT_BLOCK_FAILED; break;
                        case 14: prop = protocol.ActionError.INTERNAL_SERVER; break;
                        case 15: prop = protocol.ActionError.INVALID_CHAT_MESSAGE; break;
                        case 16: prop = protocol.ActionError.SUBSCRIBED_CHUNKS_LIMIT_REACHED; break;
                        case 17: prop = protocol.ActionError.CHANGE_WEAPON_WITHOUT_WEAPON; break;
                        case 18: prop = protocol.ActionError.NON_WEAPON_HAND_ACTION_WITH_WEAPON; break;
                        case 19: prop = protocol.ActionError.UNSUBSCRIBE_FROM_CURRENT_CHUNK; break;
                        case 20: prop = protocol.ActionError.MOVE_STEP_EXCEEDED; break;
                        case 21: prop = protocol.ActionError.INVALID_MOVE_TIME; break;
                        case 22: prop = protocol.ActionError.INVALID_PLAYER_POSITION; break;
                        case 23: prop = protocol.ActionError.MOVE_SPEED_EXCEEDED; break;
                        case 24: prop = protocol.ActionError.RESTORE_USER_SESSION_FAILED; break;
                        case 25: prop = protocol.ActionError.BANNED_USER; break;
                        case 26: prop = protocol.ActionError.PERMANENTLY_BANNED_USER; break;
                        case 27: prop = protocol.ActionError.BAD_WORD; break;
                        case 28: prop = protocol.ActionError.SPAWN_ZONE_RESTRICTION; break;
                        case 29: prop = protocol.ActionError.INVALID_BLOCK_INDEX; break;
                        case 30: prop = protocol.ActionError.INVALID_BLOCK_TYPE; break;
                        case 31: prop = protocol.ActionError.INVALID_BLOCK_DATA; break;
                        case 32: prop = protocol.ActionError.PUT_BLOCK_DISTANCE_EXCEEDED; break;
                        case 33: prop = protocol.ActionError.BASEMENT_NOT_SPECIFIED; break;
                        case 34: prop = protocol.ActionError.ILLEGAL_BLOCK_POSITION; break;
                        case 35: prop = protocol.ActionError.ILLEGAL_BASEMENT; break;
                        case 36: prop = protocol.ActionError.BLOCK_REPLACEMENT; break;
                        case 37: prop = protocol.ActionError.IMMUTABLE_BLOCK; break;
                        case 38: prop = protocol.ActionError.IMMUTABLE_BLOCK_POSITION; break;
                        case 39: prop = protocol.ActionError.INSUFFICIENT_FUNDS; break;
                        case 40: prop = protocol.ActionError.PRIVATE_CHUNK_RESTRICTION; break;
                        case 41: prop = protocol.ActionError.NO_CORPULENT_BASEMENT; break;
                        case 42: prop = protocol.ActionError.DUPLICATE_TRANSACTION; break;
                        case 43: prop = protocol.ActionError.USER_NOT_FOUND; break;
                        case 44: prop = protocol.ActionError.DB_TRANSACTION_FAILED; break;
                        case 45: prop = protocol.ActionError.ILLEGAL_COINS_VALUE; break;
                        case 46: prop = protocol.ActionError.INVALID_TRANSACTION_ID; break;
                        case 47: prop = protocol.ActionError.FORBIDDEN_RENT_ZONE; break;
                        case 48: prop = protocol.ActionError.INVALID_IAP_REQUEST; break;
                        case 49: prop = protocol.ActionError.IAP_REQUEST_FAILED; break;
                        case 50: prop = protocol.ActionError.IAP_SERVICE_UNAVAILABLE; break;
                        case 51: prop = protocol.ActionError.INVALID_REQUEST; break;
                        case 52: prop = protocol.ActionError.CONNECTION_ERROR; break;
                        case 53: prop = protocol.ActionError.UNKNOWN_USER; break;
                        case 54: prop = protocol.ActionError.UNUSABLE_BLOCK_USED; break;
                        default: reader.ThrowEnumException(typeof(protocol.ActionError), tmp); break;
                    }
                    value.error_code = prop;
                    break;
                }
                default:
                {
                    // Any field other than 1 is kept as extension data.
                    if (value == default(protocol.pPutBlockFailedEvent)) { value = new protocol.pPutBlockFailedEvent(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
                    reader.AppendExtensionData(value);
                    break;
                }
            }
        }
        // When field 1 never appears, the returned error_code is whatever the instance already
        // held. Nothing here requires the field to be present.
        if (value == default(protocol.pPutBlockFailedEvent)) { value = new protocol.pPutBlockFailedEvent(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
        return value;
    }
    /// <summary>
    /// Writes pRegisterAction: the credentials type as field 1, then each credentials sub-message
    /// as field 2 or 3 when it is non-null. Nothing here checks that the credentials present match
    /// the type, so both, one or neither may be written.
    /// </summary>
    private static void Write(protocol.pRegisterAction value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(protocol.pRegisterAction))
        	global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pRegisterAction), value.GetType());
        
        {
            protocol.pCredentialsType prop = value.type;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
    		// GUEST goes on the wire as 1 and FACEBOOK as 2. Any other value throws after the
    		// header has been written, as with the error codes above.
    		switch (prop)
            {
    			case protocol.pCredentialsType.GUEST: global::ProtoBuf.ProtoWriter.WriteInt32((int)1, dest); break;
    			case protocol.pCredentialsType.FACEBOOK: global::ProtoBuf.ProtoWriter.WriteInt32((int)2, dest); break;
    			default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, prop); break;
    		}
        }
        {
            // Fields 2 and 3 follow the same pattern as the chunk position: they are skipped when
            // null, and otherwise written length-prefixed around the nested Write for that
            // credentials type.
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
        // Stored unknown fields are appended after the three known ones.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// Reads pRegisterAction. The type is decoded through the 1/2 table, and an unknown number
    /// throws. Each credentials field is read as a nested sub-item into its current value, and a
    /// null result leaves the existing credentials in place.
    /// </summary>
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
                	// The assignment follows the switch, so for a valid number prop holds the
                	// decoded member. The default case throws before this line can run with a
                	// stale value.
                	value.type = prop;
                    break;
                }
                case 2:
                {
                    if (value == default(protocol.pRegisterAction)) { value = new protocol.pRegisterAction(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
                    // The existing guest credentials are passed in as the starting value.
                    // StartSubItem and EndSubItem bracket the nested read so it consumes only the
                    // bytes of field 2.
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
                    // The same merge pattern applies to the Facebook credentials in field 3. The
                    // result replaces the property only when it is non-null.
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
                    // Field numbers other than 1 to 3 are preserved as extension data.
                    if (value == default(protocol.pRegisterAction)) { value = new protocol.pRegisterAction(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
                    reader.AppendExtensionData(value);
                    break;
                }
            }
        }
        // Ensures a non-null, registered instance is returned even when the message carried no
        // fields.
        if (value == default(protocol.pRegisterAction)) { value = new protocol.pRegisterAction(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
        return value;
    }
    /// <summary>
    /// Writes pRegisterCoinsPurchaseAction as two optional strings: receipt_data as field 1 and
    /// request_id as field 2.
    /// </summary>
    private static void Write(protocol.pRegisterCoinsPurchaseAction value, global::ProtoBuf.ProtoWriter dest)
    {
        if (value.GetType() != typeof(protocol.pRegisterCoinsPurchaseAction))
        	global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pRegisterCoinsPurchaseAction), value.GetType());
        
        {
            // A null string writes nothing. An empty string is non-null, so it is still written as
            // a header with a zero length, and a reader sees the field as present with an empty
            // value.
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
        // Extension data from an earlier read is appended after both strings.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, dest);
    }
    /// <summary>
    /// Reads pRegisterCoinsPurchaseAction. Each string field replaces the current value when
    /// ReadString returns non-null, and an absent field leaves its property unchanged. A repeated
    /// field keeps its last value.
    /// </summary>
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
                    // The null check means only a non-null string overwrites receipt_data. An
                    // empty string read from the wire does replace the existing value.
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
                    // request_id follows the same rule as receipt_data.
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
                    // Unrecognised fields are kept on the instance as extension data.
                    if (value == default(protocol.pRegisterCoinsPurchaseAction)) { value = new protocol.pRegisterCoinsPurchaseAction(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
                    reader.AppendExtensionData(value);
                    break;
                }
            }
        }
        // An empty message produces a new instance whose strings hold their initial values, never
        // a null result.
        if (value == default(protocol.pRegisterCoinsPurchaseAction)) { value = new protocol.pRegisterCoinsPurchaseAction(); global::ProtoBuf.ProtoReader.NoteObject(value, reader); }
        return value;
    }
}
