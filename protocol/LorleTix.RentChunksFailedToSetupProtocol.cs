public sealed partial class LorleTix : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Reads fields until ReadFieldHeader returns zero or less, so it stops at the end of the
    /// current message or sub-item. The object is created only when first needed and registered
    /// through NoteObject, so an instance passed in by the caller is filled in place instead of
    /// being replaced.
    /// </summary>
    static global::protocol.pRentChunksFailedEvent Read(global::protocol.pRentChunksFailedEvent obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) switch (num) {
            case 1:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::protocol.pRentChunksFailedEvent(), source);
                int errorValue = source.ReadInt32();
                // Only wire values from 1 through 54 are stored as an ActionError; any other
                // value, such as 0 or 55, raises an enum exception and the field is left unset.
                if (errorValue >= 1 && errorValue <= 54) obj.error_code = (global::protocol.ActionError)errorValue;
                else source.ThrowEnumException(typeof(global::protocol.ActionError), errorValue);
                break;
            default:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::protocol.pRentChunksFailedEvent(), source);
                // Field numbers other than 1 are kept as extension data on the object, so the
                // matching Write can emit them again.
                source.AppendExtensionData(obj);
                break;
        }
        // A message with no fields at all still produces a fresh instance, so this method never
        // returns null.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::protocol.pRentChunksFailedEvent(), source);
        return obj;
    }
    /// <summary>
    /// The message declares no fields of its own, so the only output is the extension data captured
    /// when it was read.
    /// </summary>
    static void Write(global::protocol.pRentChunksSucceededEvent obj, ProtoBuf.ProtoWriter dest) {
        // The exact type comparison rejects any subclass, because this writer knows only the
        // fields of this exact type.
        if (((object)(obj)).GetType() != typeof(global::protocol.pRentChunksSucceededEvent)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::protocol.pRentChunksSucceededEvent), ((object)(obj)).GetType());
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    static global::protocol.pRentChunksSucceededEvent Read(global::protocol.pRentChunksSucceededEvent obj, ProtoBuf.ProtoReader source) {
        int num;
        // Every field is unknown to this type, so each header goes straight into extension data.
        while ((num = source.ReadFieldHeader()) > 0) {
            if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::protocol.pRentChunksSucceededEvent(), source);
            source.AppendExtensionData(obj);
        }
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::protocol.pRentChunksSucceededEvent(), source);
        return obj;
    }
    /// <summary>
    /// Both 64-bit fields are written every time as varints with field numbers 1 and 2, even when
    /// they are zero. The single local is reused for the second value.
    /// </summary>
    static void Write(global::protocol.pRestoreUserSessionAction obj, ProtoBuf.ProtoWriter dest) {
        if (((object)(obj)).GetType() != typeof(global::protocol.pRestoreUserSessionAction)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::protocol.pRestoreUserSessionAction), ((object)(obj)).GetType());
        long val = obj.user_id;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt64(val, dest);
        // session_secret goes out as field 2 after user_id as field 1, and the Read method below
        // matches these numbers.
        val = obj.session_secret;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt64(val, dest);
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    static global::protocol.pRestoreUserSessionAction Read(global::protocol.pRestoreUserSessionAction obj, ProtoBuf.ProtoReader source) {
        int num;
        // If a field number appears more than once in the input, the last value read is the one
        // kept.
        while ((num = source.ReadFieldHeader()) > 0) switch (num) {
            case 1: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::protocol.pRestoreUserSessionAction(), source);
                obj.user_id = source.ReadInt64(); break;
            case 2: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::protocol.pRestoreUserSessionAction(), source);
                obj.session_secret = source.ReadInt64(); break;
            default:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::protocol.pRestoreUserSessionAction(), source);
                source.AppendExtensionData(obj);
                break;
        }
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::protocol.pRestoreUserSessionAction(), source);
        return obj;
    }
    /// <summary>
    /// Field 1 is always written for this event, so an unset or out-of-range error_code fails here
    /// rather than being silently dropped.
    /// </summary>
    static void Write(global::protocol.pRestoreUserSessionFailedEvent obj, ProtoBuf.ProtoWriter dest) {
        if (((object)(obj)).GetType() != typeof(global::protocol.pRestoreUserSessionFailedEvent)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::protocol.pRestoreUserSessionFailedEvent), ((object)(obj)).GetType());
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        int errorValue = (int)obj.error_code;
        // The same 1 to 54 range that Read accepts is enforced on output. For example, an
        // error_code of 0 throws instead of being written.
        if (errorValue >= 1 && errorValue <= 54) ProtoBuf.ProtoWriter.WriteInt32(errorValue, dest);
        else ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj.error_code);
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    static global::protocol.pRestoreUserSessionFailedEvent Read(global::protocol.pRestoreUserSessionFailedEvent obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) switch (num) {
            case 1:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::protocol.pRestoreUserSessionFailedEvent(), source);
                int errorValue = source.ReadInt32();
                if (errorValue >= 1 && errorValue <= 54) obj.error_code = (global::protocol.ActionError)errorValue;
                else source.ThrowEnumException(typeof(global::protocol.ActionError), errorValue);
                break;
            default:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::protocol.pRestoreUserSessionFailedEvent(), source);
                source.AppendExtensionData(obj);
                break;
        }
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::protocol.pRestoreUserSessionFailedEvent(), source);
        return obj;
    }
    static void Write(global::protocol.pRestoreUserSessionSucceededEvent obj, ProtoBuf.ProtoWriter dest) {
        if (((object)(obj)).GetType() != typeof(global::protocol.pRestoreUserSessionSucceededEvent)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::protocol.pRestoreUserSessionSucceededEvent), ((object)(obj)).GetType());
        // A null user_account_info is omitted entirely, and the reader then leaves the property as
        // it was.
        global::protocol.pUserAccountInfo val = obj.user_account_info;
        if (val != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            // The nested message is length-delimited. The token from StartSubItem must be handed
            // to EndSubItem, which completes the nested message after the inner Write finishes.
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(val, dest);
            // This calls the pUserAccountInfo overload in this class.
            LorleTix.Write(val, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    static global::protocol.pRestoreUserSessionSucceededEvent Read(global::protocol.pRestoreUserSessionSucceededEvent obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) switch (num) {
            case 1: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::protocol.pRestoreUserSessionSucceededEvent(), source);
                global::protocol.pUserAccountInfo val;
                // StartSubItem limits the inner Read to the bytes of this nested message, so its
                // field loop ends at the sub-item boundary.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                // The current user_account_info is passed in, so a repeated field 1 merges into
                // the same instance rather than starting a new one.
                val = LorleTix.Read(obj.user_account_info, source);
                ProtoBuf.ProtoReader.EndSubItem(token, source);
                global::protocol.pUserAccountInfo val2 = val;
                // A null result never overwrites an existing value.
                if (val2 != null) obj.user_account_info = val2;
                break;
            default:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::protocol.pRestoreUserSessionSucceededEvent(), source);
                source.AppendExtensionData(obj);
                break;
        }
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::protocol.pRestoreUserSessionSucceededEvent(), source);
        return obj;
    }
    /// <summary>
    /// protocol_version is always written. The two strings are written only when they are non-null,
    /// so a null string is omitted while an empty string is written as a zero-length field 2 or 3.
    /// </summary>
    static void Write(global::protocol.pSetupProtocolAction obj, ProtoBuf.ProtoWriter dest) {
        if (((object)(obj)).GetType() != typeof(global::protocol.pSetupProtocolAction)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::protocol.pSetupProtocolAction), ((object)(obj)).GetType());
        int val = obj.protocol_version;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val, dest);
        // Both string fields share one local, and each field is checked for null separately.
        string strVal = obj.app_version;
        if (strVal != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(strVal, dest);
        }
        strVal = obj.app_platform;
        if (strVal != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(strVal, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    static global::protocol.pSetupProtocolAction Read(global::protocol.pSetupProtocolAction obj, ProtoBuf.ProtoReader source) {
        int num;
        // Cases 2 and 3 wrap their bodies in braces so that each can declare its own strVal in the
        // shared switch scope.
        while ((num = source.ReadFieldHeader()) > 0) switch (num) {
            case 1: if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::protocol.pSetupProtocolAction(), source);
                obj.protocol_version = source.ReadInt32();
                break;
            case 2: {
                string strVal;
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::protocol.pSetupProtocolAction(), source);
                strVal = source.ReadString();
                // A null result never clears a value that is already present, so only strings that
                // were actually read replace app_version. The same applies to app_platform below.
                if (strVal != null) obj.app_version = strVal;
            } break;
            case 3: {
                    string strVal;
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::protocol.pSetupProtocolAction(), source);
                    strVal = source.ReadString();
                    if (strVal != null) obj.app_platform = strVal;
                } break;
            default:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::protocol.pSetupProtocolAction(), source);
                source.AppendExtensionData(obj);
                break;
        }
        // If no fields arrive, the caller receives a fresh instance whose protocol_version keeps
        // its default and whose strings are not set by this method.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::protocol.pSetupProtocolAction(), source);
        return obj;
    }
}
