public sealed partial class LorleTix : ProtoBuf.Meta.TypeModel {

        /// <summary>
        /// Serializes the event as field 1, a nested account-info message, then field 2, a 64-bit
        /// integer, then any retained unknown fields. The nested message is written by the Write
        /// overload for its own type.
        /// </summary>
        private static void Write(protocol.pLoginSucceededEvent pLoginSucceededEvent, ProtoBuf.ProtoWriter protoWriter) {
            // Only the exact type is accepted. A subclass could carry members this writer does not
            // know, so the library's unexpected-subtype error is raised instead of dropping them.
            if (pLoginSucceededEvent.GetType() != typeof (protocol.pLoginSucceededEvent)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof (protocol.pLoginSucceededEvent), pLoginSucceededEvent.GetType());
            }
            protocol.pUserAccountInfo local1 = pLoginSucceededEvent.user_account_info;
            // A null account info is left out entirely, so a reader sees no field 1 and keeps
            // whatever value its own instance already holds.
            if (local1 != null) {
                // WireType.String is the length-delimited wire type, so the field key is (1 << 3)
                // | 2 = 0x0A, followed by the nested message's length and bytes.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, protoWriter);
                // The token brackets the nested write so the writer can fill in the length prefix
                // once the nested message's size is known. StartSubItem and EndSubItem must stay
                // paired.
                ProtoBuf.SubItemToken local2 = ProtoBuf.ProtoWriter.StartSubItem ((object) local1, protoWriter);
                LorleTix.Write (local1, protoWriter);
                ProtoBuf.ProtoWriter.EndSubItem (local2, protoWriter);
            }
            long local3 = pLoginSucceededEvent.session_secret;
            // Field 2 is written on every call, even when its value is zero. Its key is (2 << 3) |
            // 0 = 0x10, so a zero value gives the two bytes 0x10 0x00.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, protoWriter);
            // A negative value is encoded as a plain varint and takes ten bytes.
            ProtoBuf.ProtoWriter.WriteInt64 (local3, protoWriter);
            // Re-emits fields that an earlier Read kept as unknown, so they survive a
            // read-then-write round trip.
            ProtoBuf.ProtoWriter.AppendExtensionData (pLoginSucceededEvent, protoWriter);
        }


        /// <summary>
        /// Deserializes into the given instance, or into a new one when it is null. It reads field
        /// headers until the reader reports the end of the current message.
        /// </summary>
        private static protocol.pLoginSucceededEvent Read(protocol.pLoginSucceededEvent pLoginSucceededEvent, ProtoBuf.ProtoReader protoReader) {
            int num;
            // ReadFieldHeader returns zero or less at the end of the message or sub-item, which
            // ends the loop.
            while ((num = protoReader.ReadFieldHeader()) > 0) {
                if (num == 1) {
                    // The instance is created only once a field arrives. The same null check
                    // repeats in every branch and after the loop, so a null argument always yields
                    // a non-null result, even for an empty message.
                    if (pLoginSucceededEvent == null) {
                        protocol.pLoginSucceededEvent local1 = new protocol.pLoginSucceededEvent();
                        // Registers the new object with the reader before its fields are filled.
                        ProtoBuf.ProtoReader.NoteObject ((object) local1, protoReader);
                        pLoginSucceededEvent = local1;
                    }
                    protocol.pUserAccountInfo local2 = pLoginSucceededEvent.user_account_info;
                    ProtoBuf.SubItemToken local3 = ProtoBuf.ProtoReader.StartSubItem(protoReader);
                    // The current account info is passed in, so a second field 1 in the same
                    // stream merges into the first instead of replacing it.
                    protocol.pUserAccountInfo local4 = LorleTix.Read (local2, protoReader);
                    ProtoBuf.ProtoReader.EndSubItem (local3, protoReader);
                    protocol.pUserAccountInfo local5 = local4;
                    if (local5 != null) {
                        pLoginSucceededEvent.user_account_info = local5;
                    }
                    continue;
                }
                // Any field number other than 1 or 2, for example 3, is handled here.
                if (num != 2) {
                    if (pLoginSucceededEvent == null) {
                        protocol.pLoginSucceededEvent local8 = new protocol.pLoginSucceededEvent();
                        ProtoBuf.ProtoReader.NoteObject ((object) local8, protoReader);
                        pLoginSucceededEvent = local8;
                    }
                    // The unknown field's bytes are stored on the object so that Write can append
                    // them again.
                    protoReader.AppendExtensionData (pLoginSucceededEvent);
                    continue;
                }
                if (pLoginSucceededEvent == null) {
                    protocol.pLoginSucceededEvent local6 = new protocol.pLoginSucceededEvent();
                    ProtoBuf.ProtoReader.NoteObject ((object) local6, protoReader);
                    pLoginSucceededEvent = local6;
                }
                // If field 2 appears more than once, each occurrence overwrites the value, so the
                // last one wins.
                long local7 = protoReader.ReadInt64();
                pLoginSucceededEvent.session_secret = local7;
            }
            if (pLoginSucceededEvent == null) {
                protocol.pLoginSucceededEvent local9 = new protocol.pLoginSucceededEvent();
                ProtoBuf.ProtoReader.NoteObject ((object) local9, protoReader);
                pLoginSucceededEvent = local9;
            }
            return pLoginSucceededEvent;
        }


        /// <summary>
        /// This message declares no fields, so after the exact-type check the output consists only
        /// of retained unknown fields.
        /// </summary>
        private static void Write(protocol.pLogoutAction pLogoutAction, ProtoBuf.ProtoWriter protoWriter) {
            if (pLogoutAction.GetType() != typeof (protocol.pLogoutAction)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof (protocol.pLogoutAction), pLogoutAction.GetType());
            }
            ProtoBuf.ProtoWriter.AppendExtensionData (pLogoutAction, protoWriter);
        }


        /// <summary>
        /// Every incoming field is unknown to this message and is stored as extension data. An
        /// empty input still returns a new instance.
        /// </summary>
        private static protocol.pLogoutAction Read(protocol.pLogoutAction pLogoutAction, ProtoBuf.ProtoReader protoReader) {
            int num;
            while ((num = protoReader.ReadFieldHeader()) > 0) {
                if (pLogoutAction == null) {
                    protocol.pLogoutAction local1 = new protocol.pLogoutAction();
                    ProtoBuf.ProtoReader.NoteObject ((object) local1, protoReader);
                    pLogoutAction = local1;
                }
                protoReader.AppendExtensionData (pLogoutAction);
            }
            if (pLogoutAction == null) {
                protocol.pLogoutAction local2 = new protocol.pLogoutAction();
                ProtoBuf.ProtoReader.NoteObject ((object) local2, protoReader);
                pLogoutAction = local2;
            }
            return pLogoutAction;
        }


        /// <summary>
        /// Has the same shape as the logout action writer: an exact-type check, then only the
        /// retained unknown fields.
        /// </summary>
        private static void Write(protocol.pLogoutSuccededEvent pLogoutSuccededEvent, ProtoBuf.ProtoWriter protoWriter) {
            if (pLogoutSuccededEvent.GetType() != typeof (protocol.pLogoutSuccededEvent)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof (protocol.pLogoutSuccededEvent), pLogoutSuccededEvent.GetType());
            }
            ProtoBuf.ProtoWriter.AppendExtensionData (pLogoutSuccededEvent, protoWriter);
        }


        /// <summary>
        /// Follows the same pattern as the logout action reader. All fields go to extension data,
        /// and the result is never null.
        /// </summary>
        private static protocol.pLogoutSuccededEvent Read(protocol.pLogoutSuccededEvent pLogoutSuccededEvent, ProtoBuf.ProtoReader protoReader) {
            int num;
            while ((num = protoReader.ReadFieldHeader()) > 0) {
                if (pLogoutSuccededEvent == null) {
                    protocol.pLogoutSuccededEvent local1 = new protocol.pLogoutSuccededEvent();
                    ProtoBuf.ProtoReader.NoteObject ((object) local1, protoReader);
                    pLogoutSuccededEvent = local1;
                }
                protoReader.AppendExtensionData (pLogoutSuccededEvent);
            }
            if (pLogoutSuccededEvent == null) {
                protocol.pLogoutSuccededEvent local2 = new protocol.pLogoutSuccededEvent();
                ProtoBuf.ProtoReader.NoteObject ((object) local2, protoReader);
                pLogoutSuccededEvent = local2;
            }
            return pLogoutSuccededEvent;
        }

        
        /// <summary>
        /// Like the other field-less messages, this writes only the preserved unknown fields after
        /// the exact-type check.
        /// </summary>
        private static void Write(protocol.pMapLeftEvent pMapLeftEvent, ProtoBuf.ProtoWriter protoWriter) {
            if (pMapLeftEvent.GetType() != typeof (protocol.pMapLeftEvent)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof (protocol.pMapLeftEvent), pMapLeftEvent.GetType());
            }
            ProtoBuf.ProtoWriter.AppendExtensionData (pMapLeftEvent, protoWriter);
        }


        /// <summary>
        /// Keeps every incoming field as extension data and creates an instance when none was
        /// passed, even for an empty message.
        /// </summary>
        private static protocol.pMapLeftEvent Read(protocol.pMapLeftEvent pMapLeftEvent, ProtoBuf.ProtoReader protoReader) {
            int num;
            while ((num = protoReader.ReadFieldHeader()) > 0) {
                if (pMapLeftEvent == null) {
                    protocol.pMapLeftEvent local1 = new protocol.pMapLeftEvent();
                    ProtoBuf.ProtoReader.NoteObject ((object) local1, protoReader);
                    pMapLeftEvent = local1;
                }
                protoReader.AppendExtensionData (pMapLeftEvent);
            }
            if (pMapLeftEvent == null) {
                protocol.pMapLeftEvent local2 = new protocol.pMapLeftEvent();
                ProtoBuf.ProtoReader.NoteObject ((object) local2, protoReader);
                pMapLeftEvent = local2;
            }
            return pMapLeftEvent;
        }
    }
