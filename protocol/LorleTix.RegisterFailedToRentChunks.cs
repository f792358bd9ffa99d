/*
 * Encodes and decodes a handful of protocol messages to and from protobuf wire format, using one
 * pair of static Write and Read overloads per message type on this TypeModel. Each Read loops over
 * field headers until the reader reports the end of the current message. It creates the target
 * object on the first field it sees, or at the end if there were none, and registers that object
 * with NoteObject. Enum fields are accepted only inside fixed numeric ranges, and anything else
 * throws. Unrecognised fields are stored as extension data. Each Write rejects subclasses, writes
 * every known field with its header and wire type, and wraps nested messages in
 * StartSubItem/EndSubItem. It appends any stored extension data last.
 */
#pragma warning disable CS1591, CS0612, CS3021
public sealed partial class LorleTix : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Decodes field 1 as an ActionError and field 2 as a repeated string. A caller may pass an
    /// existing instance to merge into, or pass null to have one created.
    /// </summary>
    private static global::protocol.pRegisterFailedEvent Read(global::protocol.pRegisterFailedEvent instance, global::ProtoBuf.ProtoReader source)
    {
        // This holds the last validated error code. Because it is only assigned after the range
        // check, an out-of-range value never reaches the instance.
        global::protocol.ActionError value = default(global::protocol.ActionError);
        int num;
        // ReadFieldHeader returns 0 at the end of the message or sub-item, and that is the only
        // way out of this loop.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // The object is created and noted before any field data is consumed, so the
                    // reader already knows it while its fields are filled in.
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::protocol.pRegisterFailedEvent(), source);
                    int read1value = source.ReadInt32();
                    // Only values 1 through 54 are accepted. For example, 0 or 55 goes to
                    // ThrowEnumException and is never cast.
                    if (read1value >= 1 && read1value <= 54) value = (global::protocol.ActionError)read1value;
                    else source.ThrowEnumException(typeof(global::protocol.ActionError), read1value);
                    instance.error_code = value;
                    continue;
                case 2:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::protocol.pRegisterFailedEvent(), source);
                    global::System.Collections.Generic.List<string> suggested_nicknames = instance.suggested_nicknames;
                    if (suggested_nicknames == null) suggested_nicknames = new global::System.Collections.Generic.List<string>();
                    // FieldNumber captures the tag just read. The do-while then keeps consuming
                    // back-to-back field-2 entries in one pass, so three consecutive nickname
                    // strings cost one trip through the switch. A later, non-adjacent field 2
                    // enters this case again.
                    int read2tag = source.FieldNumber;
                    do
                    {
                        suggested_nicknames.Add(source.ReadString());
                    } while (source.TryReadFieldHeader(read2tag));
                    continue;
                default:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::protocol.pRegisterFailedEvent(), source);
                    // Fields other than 1 and 2 are kept on the instance rather than skipped,
                    // which lets a later Write re-emit them.
                    source.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
                    continue;
            }
        }

        // This branch is reached only when the message had no fields at all, so an empty message
        // still yields a new object.
        if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::protocol.pRegisterFailedEvent(), source);
        return instance;
    }
    /// <summary>
    /// Writes the credential type as field 1, then optionally guest credentials as field 2 and
    /// Facebook credentials as field 3, each as a length-prefixed sub-message.
    /// </summary>
    private static void Write(global::protocol.pRegisterSucceededEvent instance, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is accepted. A derived instance throws here before anything is
        // written to dest.
        if (instance.GetType() != typeof(global::protocol.pRegisterSucceededEvent)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::protocol.pRegisterSucceededEvent), instance.GetType());
        global::protocol.pCredentialsType value = instance.type;
        // Field 1 is written unconditionally, even when the instance was never given a type.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        int rawType = (int)value;
        // Only 1 and 2 are valid. An unset enum field is 0 by C# default, so such an instance
        // makes this call throw after the header has already gone out.
        if (rawType >= 1 && rawType <= 2) global::ProtoBuf.ProtoWriter.WriteInt32(rawType, dest);
        else global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, (object)value);

        global::protocol.pGuestLoginCredentials guest_login_credentials = instance.guest_login_credentials;
        // A null credentials object omits field 2 entirely instead of writing an empty
        // sub-message.
        if (guest_login_credentials != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            // The token from StartSubItem must be handed back to EndSubItem after the nested
            // Write, so the nested message is framed as one length-delimited item for field 2.
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(guest_login_credentials, dest);
            Write(guest_login_credentials, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        global::protocol.pFacebookLoginCredentials facebook_login_credentials = instance.facebook_login_credentials;
        if (facebook_login_credentials != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(facebook_login_credentials, dest);
            Write(facebook_login_credentials, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        // Extension data always comes after the known fields, so stored unknown fields are
        // re-emitted at the end of the message.
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, dest);
    }
    /// <summary>
    /// Mirrors the Write above, reading the enum from field 1 and the two optional nested
    /// credentials from fields 2 and 3.
    /// </summary>
    private static global::protocol.pRegisterSucceededEvent Read(global::protocol.pRegisterSucceededEvent instance, global::ProtoBuf.ProtoReader source)
    {
        global::protocol.pCredentialsType value = default(global::protocol.pCredentialsType);
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::protocol.pRegisterSucceededEvent(), source);
                    int read1value = source.ReadInt32();
                    if (read1value >= 1 && read1value <= 2) value = (global::protocol.pCredentialsType)read1value;
                    else source.ThrowEnumException(typeof(global::protocol.pCredentialsType), read1value);
                    instance.type = value;
                    continue;
                case 2:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::protocol.pRegisterSucceededEvent(), source);
                    // The current nested object is passed into Read, so a repeated field 2 merges
                    // into the existing credentials instead of starting over.
                    global::protocol.pGuestLoginCredentials guest_login_credentials2 = instance.guest_login_credentials;
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::protocol.pGuestLoginCredentials guest_login_credentials = Read(guest_login_credentials2, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    // The property is replaced only when Read returned an object, which leaves the
                    // existing value in place otherwise.
                    if (guest_login_credentials != null) instance.guest_login_credentials = guest_login_credentials;
                    continue;
                case 3:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::protocol.pRegisterSucceededEvent(), source);
                    global::protocol.pFacebookLoginCredentials facebook_login_credentials2 = instance.facebook_login_credentials;
                    // This reuses the token declared in case 2, because all sections of a C#
                    // switch share one scope.
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::protocol.pFacebookLoginCredentials facebook_login_credentials = Read(facebook_login_credentials2, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    if (facebook_login_credentials != null) instance.facebook_login_credentials = facebook_login_credentials;
                    continue;
                default:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::protocol.pRegisterSucceededEvent(), source);
                    source.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
                    continue;
            }
        }

        if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::protocol.pRegisterSucceededEvent(), source);
        return instance;
    }
    /// <summary>
    /// Writes the logout reason as field 1. Only 1 through 4 are accepted, and any other value,
    /// including an unset 0, throws.
    /// </summary>
    private static void Write(global::protocol.pRemoteLogoutEvent instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::protocol.pRemoteLogoutEvent)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::protocol.pRemoteLogoutEvent), instance.GetType());
        global::protocol.pRemoteLogoutReason value = instance.reason;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        int rawReason = (int)value;
        if (rawReason >= 1 && rawReason <= 4) global::ProtoBuf.ProtoWriter.WriteInt32(rawReason, dest);
        else global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, (object)value);

        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, dest);
    }
    /// <summary>
    /// Reads the reason from field 1 with the same 1 to 4 check, and keeps other fields as
    /// extension data.
    /// </summary>
    private static global::protocol.pRemoteLogoutEvent Read(global::protocol.pRemoteLogoutEvent instance, global::ProtoBuf.ProtoReader source)
    {
        global::protocol.pRemoteLogoutReason value = default(global::protocol.pRemoteLogoutReason);
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::protocol.pRemoteLogoutEvent(), source);
                    int read1value = source.ReadInt32();
                    if (read1value >= 1 && read1value <= 4) value = (global::protocol.pRemoteLogoutReason)read1value;
                    else source.ThrowEnumException(typeof(global::protocol.pRemoteLogoutReason), read1value);
                    instance.reason = value;
                    continue;
                default:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::protocol.pRemoteLogoutEvent(), source);
                    source.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
                    continue;
            }
        }

        if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::protocol.pRemoteLogoutEvent(), source);
        return instance;
    }
    /// <summary>
    /// Writes a bare reason value as field 1 with no subtype check and no extension data, since an
    /// enum has neither.
    /// </summary>
    private static void Write(global::protocol.pRemoteLogoutReason instance, global::ProtoBuf.ProtoWriter dest)
    {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        int rawReason = (int)instance;
        if (rawReason >= 1 && rawReason <= 4) global::ProtoBuf.ProtoWriter.WriteInt32(rawReason, dest);
        else global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, (object)instance);
    }
    /// <summary>
    /// Reads one int32 directly, without a field-header loop, so the reader must already be
    /// positioned at the value. The instance argument is not used, and a value outside 1 to 4
    /// throws.
    /// </summary>
    private static global::protocol.pRemoteLogoutReason Read(global::protocol.pRemoteLogoutReason instance, global::ProtoBuf.ProtoReader source)
    {
        global::protocol.pRemoteLogoutReason value = default(global::protocol.pRemoteLogoutReason);
        int rawReason = source.ReadInt32();
        if (rawReason >= 1 && rawReason <= 4) value = (global::protocol.pRemoteLogoutReason)rawReason;
        else source.ThrowEnumException(typeof(global::protocol.pRemoteLogoutReason), rawReason);
        return value;
    }
    /// <summary>
    /// Writes days as field 1, always, even when it is zero. Each chunk position is then written as
    /// its own field-2 sub-message, one header per element, with no packing.
    /// </summary>
    private static void Write(global::protocol.pRentChunksAction instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::protocol.pRentChunksAction)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::protocol.pRentChunksAction), instance.GetType());
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(instance.days, dest);
        global::System.Collections.Generic.List<global::protocol.pChunkPosition> chunk_positions = instance.chunk_positions;
        // Both a null list and an empty list produce no field-2 output.
        if (chunk_positions != null)
        {
            foreach (global::protocol.pChunkPosition __item in chunk_positions)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(__item, dest);
                Write(__item, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, dest);
    }
    /// <summary>
    /// Decodes days from field 1 and a repeated list of chunk positions from field 2, keeping
    /// unknown fields as extension data.
    /// </summary>
    private static global::protocol.pRentChunksAction Read(global::protocol.pRentChunksAction instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::protocol.pRentChunksAction(), source);
                    // If field 1 appears more than once, the last value wins.
                    instance.days = source.ReadInt32();
                    continue;
                case 2:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::protocol.pRentChunksAction(), source);
                    global::System.Collections.Generic.List<global::protocol.pChunkPosition> chunk_positions = instance.chunk_positions;
                    if (chunk_positions == null) chunk_positions = new global::System.Collections.Generic.List<global::protocol.pChunkPosition>();
                    // As with the nicknames, this tag lets the do-while below drain a run of
                    // consecutive field-2 elements in one pass.
                    int read2tag = source.FieldNumber;
                    do
                    {
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing null makes each element a fresh pChunkPosition rather than a
                        // merge into an earlier one, so every framed entry adds a separate list
                        // item.
                        global::protocol.pChunkPosition __item = Read((global::protocol.pChunkPosition)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        chunk_positions.Add(__item);
                    } while (source.TryReadFieldHeader(read2tag));
                    continue;
                default:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::protocol.pRentChunksAction(), source);
                    source.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
                    continue;
            }
        }

        if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::protocol.pRentChunksAction(), source);
        return instance;
    }
    /// <summary>
    /// Writes the error code as field 1 using the same 1 to 54 range that the ActionError Read
    /// accepts, then appends extension data.
    /// </summary>
    private static void Write(global::protocol.pRentChunksFailedEvent instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::protocol.pRentChunksFailedEvent)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::protocol.pRentChunksFailedEvent), instance.GetType());
        global::protocol.ActionError value = instance.error_code;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        int rawError = (int)value;
        if (rawError >= 1 && rawError <= 54) global::ProtoBuf.ProtoWriter.WriteInt32(rawError, dest);
        else global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, (object)value);

        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, dest);
    }
}
#pragma warning restore CS1591, CS0612, CS3021
