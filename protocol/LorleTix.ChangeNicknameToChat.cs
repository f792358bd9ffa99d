/*
 * Converts the nickname-failure, nickname-success, skin-change and chat messages of the protocol
 * namespace to protocol-buffer bytes and back, as static Read and Write overloads on the LorleTix
 * type model. Each Write first refuses subclasses, emits the known fields by number, then writes
 * out any unknown fields the object kept. Each Read loops over field headers until the reader
 * reports zero, creating the target object the first time it is needed, so an empty message still
 * yields a fresh default object. Unknown field numbers are stored on the object as extension data,
 * which lets a later Write pass them on unchanged.
 */
using protocol;
using ProtoBuf.Meta;
using System;

public sealed partial class LorleTix : TypeModel {
    #region Read pChangeNicknameFailedEvent
    /// <summary>
    /// Fills the given instance or, when it is null, a new one; the caller gets back whichever
    /// object was filled.
    /// </summary>
    private static pChangeNicknameFailedEvent Read(pChangeNicknameFailedEvent instance, ProtoBuf.ProtoReader source) {
        // ReadFieldHeader yields the next field number and returns zero at the end of the message,
        // which ends the loop.
        while (source.ReadFieldHeader() > 0) {
            switch (source.FieldNumber) {
                case 1:
                    // The object is created only when a field arrives, and it is registered with
                    // the reader at once so the reader's reference tracking knows it before its
                    // fields are set.
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new protocol.pChangeNicknameFailedEvent(), source); }
                    int code = source.ReadInt32();
                    // Only ActionError codes 1 through 54 are accepted; a code of 0 or 55, for
                    // example, raises an enum exception instead of being cast. If field 1 appears
                    // twice, the later value overwrites the earlier one.
                    if (code < 1 || code > 54) { source.ThrowEnumException(typeof(ActionError), code); }
                    instance.error_code = (ActionError)code;
                    break;
                default:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new protocol.pChangeNicknameFailedEvent(), source); }
                    // Keeps the field this method does not understand on the instance so it
                    // survives a round trip through Write.
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        // Reached when the message had no fields at all, so the result is never null.
        if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new protocol.pChangeNicknameFailedEvent(), source); }
        return instance;
    }
    #endregion
    #region Write pChangeNicknameSucceededEvent
    private static void Write(pChangeNicknameSucceededEvent instance, ProtoBuf.ProtoWriter dest) {
        // The type must match exactly; a subclass instance throws rather than being written with
        // this type's layout.
        if (instance.GetType() != typeof(pChangeNicknameSucceededEvent)) { TypeModel.ThrowUnexpectedSubtype(typeof(pChangeNicknameSucceededEvent), instance.GetType()); }
        // The message declares no fields, so its output is only the extension data kept from an
        // earlier read, and may be empty.
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    #endregion
    #region Read pChangeNicknameSucceededEvent
    private static pChangeNicknameSucceededEvent Read(pChangeNicknameSucceededEvent instance, ProtoBuf.ProtoReader source) {
        while (source.ReadFieldHeader() > 0) {
            switch (source.FieldNumber) {
                // With no declared fields, every field number lands here and is kept as extension
                // data.
                default:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new protocol.pChangeNicknameSucceededEvent(), source); }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new protocol.pChangeNicknameSucceededEvent(), source); }
        return instance;
    }
    #endregion
    #region Write pChangeSkinAction
    private static void Write(pChangeSkinAction instance, ProtoBuf.ProtoWriter dest) {
        if (instance.GetType() != typeof(pChangeSkinAction)) { TypeModel.ThrowUnexpectedSubtype(typeof(pChangeSkinAction), instance.GetType()); }
        int num = instance.skin;
        // Field 1 is written every time, even when skin is zero; for skin 7 the bytes are 0x08
        // (field 1, varint) then 0x07.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    #endregion
    #region Read pChangeSkinAction
    private static pChangeSkinAction Read(pChangeSkinAction instance, ProtoBuf.ProtoReader source) {
        while (source.ReadFieldHeader() > 0) {
            switch (source.FieldNumber) {
                case 1:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new protocol.pChangeSkinAction(), source); }
                    // Unlike the error codes, skin gets no range check: any 32-bit value read is
                    // stored.
                    int num = source.ReadInt32();
                    instance.skin = num;
                    break;
                default:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new protocol.pChangeSkinAction(), source); }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new protocol.pChangeSkinAction(), source); }
        return instance;
    }
    #endregion
    #region Write pChangeSkinFailedEvent
    private static void Write(pChangeSkinFailedEvent instance, ProtoBuf.ProtoWriter dest) {
        if (instance.GetType() != typeof(pChangeSkinFailedEvent)) { TypeModel.ThrowUnexpectedSubtype(typeof(pChangeSkinFailedEvent), instance.GetType()); }
        ActionError value = instance.error_code;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        int code = (int)value;
        // The same 1 to 54 range the readers use applies on output, so an error_code left at its
        // default of 0 throws instead of being written.
        if (code < 1 || code > 54) {
            ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
        } else {
            ProtoBuf.ProtoWriter.WriteInt32(code, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    #endregion
    #region Read pChangeSkinFailedEvent
    private static pChangeSkinFailedEvent Read(pChangeSkinFailedEvent instance, ProtoBuf.ProtoReader source) {
        while (source.ReadFieldHeader() > 0) {
            switch (source.FieldNumber) {
                case 1:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new protocol.pChangeSkinFailedEvent(), source); }
                    int code = source.ReadInt32();
                    // Out-of-range codes stop the read with an exception, as in the
                    // nickname-failure reader.
                    if (code < 1 || code > 54) { source.ThrowEnumException(typeof(ActionError), code); }
                    instance.error_code = (ActionError)code;
                    break;
                default:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new protocol.pChangeSkinFailedEvent(), source); }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new protocol.pChangeSkinFailedEvent(), source); }
        return instance;
    }
    #endregion
    #region Write pChangeSkinSucceededEvent
    private static void Write(pChangeSkinSucceededEvent instance, ProtoBuf.ProtoWriter dest) {
        if (instance.GetType() != typeof(pChangeSkinSucceededEvent)) { TypeModel.ThrowUnexpectedSubtype(typeof(pChangeSkinSucceededEvent), instance.GetType()); }
        // Writes back only extension data, the same as the nickname-success writer.
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    #endregion
    #region Read pChangeSkinSucceededEvent
    private static pChangeSkinSucceededEvent Read(pChangeSkinSucceededEvent instance, ProtoBuf.ProtoReader source) {
        while (source.ReadFieldHeader() > 0) {
            switch (source.FieldNumber) {
                // Every field number is kept as extension data, since this message declares none.
                default:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new protocol.pChangeSkinSucceededEvent(), source); }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new protocol.pChangeSkinSucceededEvent(), source); }
        return instance;
    }
    #endregion
    #region Write pChatAction
    private static void Write(pChatAction instance, ProtoBuf.ProtoWriter dest) {
        if (instance.GetType() != typeof(pChatAction)) { TypeModel.ThrowUnexpectedSubtype(typeof(pChatAction), instance.GetType()); }
        string text = instance.message;
        // A null message writes no field 1 at all, so a reader leaves message at the new object's
        // default. An empty string still writes field 1 with length zero, and "hi" becomes 0x0A
        // 0x02 0x68 0x69.
        if (text != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(text, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    #endregion
    #region Read pChatAction
    private static pChatAction Read(pChatAction instance, ProtoBuf.ProtoReader source) {
        while (source.ReadFieldHeader() > 0) {
            switch (source.FieldNumber) {
                case 1:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new protocol.pChatAction(), source); }
                    string text = source.ReadString();
                    // A null result skips the assignment, so a message already on a supplied
                    // instance is kept.
                    if (text != null) {
                        instance.message = text;
                    }
                    break;
                default:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new protocol.pChatAction(), source); }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new protocol.pChatAction(), source); }
        return instance;
    }
    #endregion
    #region Write pChatEvent
    private static void Write(pChatEvent instance, ProtoBuf.ProtoWriter dest) {
        if (instance.GetType() != typeof(pChatEvent)) { TypeModel.ThrowUnexpectedSubtype(typeof(pChatEvent), instance.GetType()); }
        // player_id is always written as field 1, zero included, in the plain varint form of a
        // 64-bit value, so a negative id takes ten bytes.
        long num = instance.player_id;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        string text = instance.message;
        if (text != null) {
            // The header for field 2 as a length-delimited string is the byte 0x12, followed by
            // the length and the UTF-8 bytes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(text, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    #endregion
    #region Read pChatEvent
    private static pChatEvent Read(pChatEvent instance, ProtoBuf.ProtoReader source) {
        while (source.ReadFieldHeader() > 0) {
            switch (source.FieldNumber) {
                case 1:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new protocol.pChatEvent(), source); }
                    // The value is stored as read, with no range check, and a repeated field 1
                    // keeps the last value.
                    long num = source.ReadInt64();
                    instance.player_id = num;
                    break;
                // Fields may arrive in any order; field 2 before field 1 still fills the same
                // lazily created object.
                case 2:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new protocol.pChatEvent(), source); }
                    string text = source.ReadString();
                    if (text != null) {
                        instance.message = text;
                    }
                    break;
                default:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new protocol.pChatEvent(), source); }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        // An empty chat event yields player_id and message at the new object's defaults.
        if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new protocol.pChatEvent(), source); }
        return instance;
    }
    #endregion
}
