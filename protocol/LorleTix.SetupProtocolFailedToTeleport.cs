/*
 * Serializes and deserializes five protocol message types to and from the protobuf wire format, as
 * overloads on a TypeModel subclass. Each Write rejects subclasses, emits the known fields, then
 * appends any stored extension data. Each Read loops over field headers until ReadFieldHeader
 * returns zero, creates its target object only when needed, registers it with NoteObject, and
 * keeps unrecognised fields as extension data. Nested messages are bracketed by StartSubItem and
 * EndSubItem around the matching Write or Read overload for the nested type, so those calls must
 * stay paired and in order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using ProtoBuf;
using protocol;

public sealed partial class LorleTix : TypeModel
{
    /// <summary>
    /// This type has no known fields, so the output holds only the extension data the object
    /// carries, such as unknown fields kept from an earlier read.
    /// </summary>
    private static void Write(protocol.pSetupProtocolFailedEvent obj, ProtoWriter dest)
    {
        // The exact type comparison means a derived instance throws rather than being written with
        // this layout.
        if ((((object)(obj)).GetType() != typeof(protocol.pSetupProtocolFailedEvent)))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pSetupProtocolFailedEvent), (((object)(obj)).GetType()));
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(((global::ProtoBuf.IExtensible)(obj)), dest);
    }
    /// <summary>
    /// Takes an existing instance to merge into, or null to have one created.
    /// </summary>
    private static protocol.pSetupProtocolFailedEvent Read(protocol.pSetupProtocolFailedEvent obj, ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader yields zero at the end of the enclosing sub-item or stream, which ends
        // the loop.
        while (((fieldNumber = source.ReadFieldHeader()) > 0))
        {
            // The instance is created only once a field arrives, so an empty payload reaches the
            // fallback after the loop.
            if ((obj == null))
            {
                protocol.pSetupProtocolFailedEvent local = new protocol.pSetupProtocolFailedEvent();
                // NoteObject registers the new instance with the reader before any of its content
                // is consumed.
                global::ProtoBuf.ProtoReader.NoteObject(((object)(local)), source);
                obj = local;
            }
            // This type has no known fields, so every field is copied into extension data whatever
            // its number.
            source.AppendExtensionData(((global::ProtoBuf.IExtensible)(obj)));
        }
        // Guarantees a non-null result: an empty payload with a null argument still returns a
        // fresh instance.
        if ((obj == null))
        {
            protocol.pSetupProtocolFailedEvent local0 = new protocol.pSetupProtocolFailedEvent();
            global::ProtoBuf.ProtoReader.NoteObject(((object)(local0)), source);
            obj = local0;
        }
        return obj;
    }

    private static void Write(protocol.pSetupProtocolSucceededEvent obj, ProtoWriter dest)
    {
        if ((((object)(obj)).GetType() != typeof(protocol.pSetupProtocolSucceededEvent)))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pSetupProtocolSucceededEvent), (((object)(obj)).GetType()));
        }
        // A null protocol_settings writes nothing for field 1, so a later read leaves that
        // property untouched.
        global::protocol.pProtocolSettings tmp1_ = ((protocol.pSetupProtocolSucceededEvent)(obj)).protocol_settings;
        if ((tmp1_ != null))
        {
            // Length-delimited wire type, because the nested message is written as a sub-item
            // whose length StartSubItem and EndSubItem settle.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken tmp1_t = global::ProtoBuf.ProtoWriter.StartSubItem(((object)(tmp1_)), dest);
            LorleTix.Write(tmp1_, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp1_t, dest);
        }
        // Extension data goes after the known fields, so unknown fields from an earlier read are
        // written back out.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(((global::ProtoBuf.IExtensible)(obj)), dest);
    }
    private static protocol.pSetupProtocolSucceededEvent Read(protocol.pSetupProtocolSucceededEvent obj, ProtoReader source)
    {
        int fieldNumber;
        while (((fieldNumber = source.ReadFieldHeader()) > 0))
        {
            switch (fieldNumber)
            {
                case 1:
                    if ((obj == null))
                    {
                        obj = new protocol.pSetupProtocolSucceededEvent();
                        global::ProtoBuf.ProtoReader.NoteObject(((object)(obj)), source);
                    }
                    // Passing the current value lets a repeated field 1 merge into settings
                    // already read instead of replacing them.
                    protocol.pProtocolSettings tmp1 = obj.protocol_settings;
                    ProtoBuf.SubItemToken tmp2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    protocol.pProtocolSettings item = LorleTix.Read(tmp1, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(tmp2, source);
                    // Assigns only a non-null result, so an existing value is never cleared here.
                    if ((item != null))
                    {
                        obj.protocol_settings = ((protocol.pProtocolSettings)(item));
                    }
                    break;
                // Any other field number is kept as extension data rather than dropped, after
                // making sure there is an object to hold it.
                default:
                    if ((obj == null))
                    {
                        protocol.pSetupProtocolSucceededEvent local = new protocol.pSetupProtocolSucceededEvent();
                        global::ProtoBuf.ProtoReader.NoteObject(((object)(local)), source);
                        obj = local;
                    }
                    source.AppendExtensionData(((global::ProtoBuf.IExtensible)(obj)));
                    break;
            }
        }
        if ((obj == null))
        {
            protocol.pSetupProtocolSucceededEvent local0 = new protocol.pSetupProtocolSucceededEvent();
            global::ProtoBuf.ProtoReader.NoteObject(((object)(local0)), source);
            obj = local0;
        }
        return obj;
    }

    private static void Write(protocol.pSubscribeChunksAction obj, ProtoWriter dest)
    {
        if ((((object)(obj)).GetType() != typeof(protocol.pSubscribeChunksAction)))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pSubscribeChunksAction), (((object)(obj)).GetType()));
        }
        global::System.Collections.Generic.List<global::protocol.pChunkPosition> tmp1_ = ((protocol.pSubscribeChunksAction)(obj)).chunk_positions;
        if ((tmp1_ != null))
        {
            global::System.Collections.Generic.List<global::protocol.pChunkPosition> tmp2_ = tmp1_;
            // Each list element becomes its own field-1 entry; a null or empty list writes no
            // entries.
            foreach (global::protocol.pChunkPosition obj0 in tmp2_)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken tmp115_t = global::ProtoBuf.ProtoWriter.StartSubItem(((object)(obj0)), dest);
                LorleTix.Write(obj0, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tmp115_t, dest);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(((global::ProtoBuf.IExtensible)(obj)), dest);
    }
    private static protocol.pSubscribeChunksAction Read(protocol.pSubscribeChunksAction obj, ProtoReader source)
    {
        int fieldNumber;
        while (((fieldNumber = source.ReadFieldHeader()) > 0))
        {
            switch (fieldNumber)
            {
                case 1:
                    if ((obj == null))
                    {
                        obj = new protocol.pSubscribeChunksAction();
                        global::ProtoBuf.ProtoReader.NoteObject(((object)(obj)), source);
                    }
                    global::System.Collections.Generic.List<global::protocol.pChunkPosition> tmp1 = obj.chunk_positions;
                    global::System.Collections.Generic.List<global::protocol.pChunkPosition> tmp2 = tmp1;
                    if ((tmp1 == null))
                    {
                        tmp2 = new global::System.Collections.Generic.List<global::protocol.pChunkPosition>();
                    }
                    // The current field number is kept so the loop below can go on consuming
                    // adjacent entries with the same number.
                    int tmp3 = source.FieldNumber;
                    do
                    {
                        global::System.Collections.Generic.List<global::protocol.pChunkPosition> tmp159 = tmp2;
                        ProtoBuf.SubItemToken tmp135_t = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing null means each element is read into a new pChunkPosition, and
                        // elements are added in wire order.
                        protocol.pChunkPosition tmp181 = LorleTix.Read(((protocol.pChunkPosition)(null)), source);
                        global::ProtoBuf.ProtoReader.EndSubItem(tmp135_t, source);
                        tmp159.Add(tmp181);
                    }
                    while (source.TryReadFieldHeader(tmp3));
                    break;
                default:
                    if ((obj == null))
                    {
                        protocol.pSubscribeChunksAction local = new protocol.pSubscribeChunksAction();
                        global::ProtoBuf.ProtoReader.NoteObject(((object)(local)), source);
                        obj = local;
                    }
                    source.AppendExtensionData(((global::ProtoBuf.IExtensible)(obj)));
                    break;
            }
        }
        if ((obj == null))
        {
            protocol.pSubscribeChunksAction local0 = new protocol.pSubscribeChunksAction();
            global::ProtoBuf.ProtoReader.NoteObject(((object)(local0)), source);
            obj = local0;
        }
        return obj;
    }

    private static void Write(protocol.pSubscribeChunksFailedEvent obj, ProtoWriter dest)
    {
        if ((((object)(obj)).GetType() != typeof(protocol.pSubscribeChunksFailedEvent)))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pSubscribeChunksFailedEvent), (((object)(obj)).GetType()));
        }
        // error_code is an enum, not a reference, so there is no null check and it is written even
        // when it holds its default value.
        protocol.ActionError tmp1_ = ((protocol.pSubscribeChunksFailedEvent)(obj)).error_code;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        int errorValue = (int)tmp1_;
        // Only values 1 through 54 are accepted: 54 is written as a varint, while 0 or 55 fails
        // after the field header has already been written.
        if (errorValue >= 1 && errorValue <= 54)
        {
            global::ProtoBuf.ProtoWriter.WriteInt32(errorValue, dest);
        }
        else
        {
            // ThrowEnumException ends the write with an exception, so no extension data follows
            // for this object.
            global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, tmp1_);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(((global::ProtoBuf.IExtensible)(obj)), dest);
    }
    private static protocol.pSubscribeChunksFailedEvent Read(protocol.pSubscribeChunksFailedEvent obj, ProtoReader source)
    {
        int fieldNumber;
        while (((fieldNumber = source.ReadFieldHeader()) > 0))
        {
            switch (fieldNumber)
            {
                case 1:
                    if ((obj == null))
                    {
                        obj = new protocol.pSubscribeChunksFailedEvent();
                        global::ProtoBuf.ProtoReader.NoteObject(((object)(obj)), source);
                    }
                    // Read as a 32-bit varint and then checked against the same 1 to 54 range the
                    // writer enforces.
                    int tmp3 = source.ReadInt32();
                    if (tmp3 >= 1 && tmp3 <= 54)
                    {
                        obj.error_code = ((protocol.ActionError)(tmp3));
                    }
                    else
                    {
                        // An out-of-range value such as 0 or 55 stops the read instead of storing
                        // an undefined enum value.
                        source.ThrowEnumException(typeof(protocol.ActionError), tmp3);
                    }
                    break;
                default:
                    if ((obj == null))
                    {
                        protocol.pSubscribeChunksFailedEvent local = new protocol.pSubscribeChunksFailedEvent();
                        global::ProtoBuf.ProtoReader.NoteObject(((object)(local)), source);
                        obj = local;
                    }
                    source.AppendExtensionData(((global::ProtoBuf.IExtensible)(obj)));
                    break;
            }
        }
        // If field 1 never appears, error_code keeps whatever value the instance was created with.
        if ((obj == null))
        {
            protocol.pSubscribeChunksFailedEvent local0 = new protocol.pSubscribeChunksFailedEvent();
            global::ProtoBuf.ProtoReader.NoteObject(((object)(local0)), source);
            obj = local0;
        }
        return obj;
    }

    private static void Write(protocol.pTeleportAction obj, ProtoWriter dest)
    {
        if ((((object)(obj)).GetType() != typeof(protocol.pTeleportAction)))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pTeleportAction), (((object)(obj)).GetType()));
        }
        // chunk_position is optional on the wire: when it is null no field 1 is written.
        global::protocol.pChunkPosition tmp1_ = ((protocol.pTeleportAction)(obj)).chunk_position;
        if ((tmp1_ != null))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken tmp1_t = global::ProtoBuf.ProtoWriter.StartSubItem(((object)(tmp1_)), dest);
            LorleTix.Write(tmp1_, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp1_t, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(((global::ProtoBuf.IExtensible)(obj)), dest);
    }
    private static protocol.pTeleportAction Read(protocol.pTeleportAction obj, ProtoReader source)
    {
        int fieldNumber;
        while (((fieldNumber = source.ReadFieldHeader()) > 0))
        {
            switch (fieldNumber)
            {
                case 1:
                    if ((obj == null))
                    {
                        obj = new protocol.pTeleportAction();
                        global::ProtoBuf.ProtoReader.NoteObject(((object)(obj)), source);
                    }
                    // The existing chunk_position is passed in, so a repeated field 1 merges into
                    // it as with protocol_settings.
                    protocol.pChunkPosition tmp1 = obj.chunk_position;
                    ProtoBuf.SubItemToken tmp2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    protocol.pChunkPosition item = LorleTix.Read(tmp1, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(tmp2, source);
                    if ((item != null))
                    {
                        obj.chunk_position = ((protocol.pChunkPosition)(item));
                    }
                    break;
                default:
                    if ((obj == null))
                    {
                        protocol.pTeleportAction local = new protocol.pTeleportAction();
                        global::ProtoBuf.ProtoReader.NoteObject(((object)(local)), source);
                        obj = local;
                    }
                    source.AppendExtensionData(((global::ProtoBuf.IExtensible)(obj)));
                    break;
            }
        }
        if ((obj == null))
        {
            // Fallback for an empty payload, so callers never receive null from this overload.
            protocol.pTeleportAction local0 = new protocol.pTeleportAction();
            global::ProtoBuf.ProtoReader.NoteObject(((object)(local0)), source);
            obj = local0;
        }
        return obj;
    }
}
