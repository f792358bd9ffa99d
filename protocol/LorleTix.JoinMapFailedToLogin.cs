/*
 * Reads and writes the protobuf-net wire form of several protocol messages as static overloads on
 * the LorleTix type model: the join-map failure and success events, the leave-map action, the
 * login action and the login-failed event. Each Read loops over field headers until
 * ReadFieldHeader returns zero. It creates the target object only when needed and registers it
 * with NoteObject, decodes the field numbers it knows, and stores every other field as extension
 * data on the object. Each Write first rejects subclasses and then emits its known fields. Nested
 * messages are written by the matching overload between StartSubItem and EndSubItem, and stored
 * extension data is appended last, so unknown fields survive a read-then-write round trip.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;

using protocol;

public sealed partial class LorleTix : TypeModel
{
    /// <summary>
    /// Decodes a join-map failure into value, which may be null or an existing instance to merge
    /// into. Only field 1, the error code, is decoded. A body with no fields still yields a new,
    /// registered instance rather than null.
    /// </summary>
    private static pJoinMapFailedEvent Read(pJoinMapFailedEvent value, ProtoReader source)
    {
        // Holds the code most recently accepted by the range check; it is copied into the object
        // only after that check passes.
        ActionError result = default(ActionError);
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if (fieldNumber != 1)
            {
                if (value == null)
                {
                    value = new pJoinMapFailedEvent();
                    ProtoReader.NoteObject(value, source);
                }

                // An unrecognised field is kept on the object rather than skipped, so a later
                // Write can emit it again unchanged.
                source.AppendExtensionData(value);
                continue;
            }

            if (value == null)
            {
                pJoinMapFailedEvent created = new pJoinMapFailedEvent();
                ProtoReader.NoteObject(created, source);
                value = created;
            }

            int rawValue = source.ReadInt32();
            // Only codes 1 through 54 are accepted. A raw 12 becomes (ActionError)12, while 0, a
            // negative value or 55 reaches ThrowEnumException, which throws and leaves error_code
            // as it was.
            if (rawValue >= 1 && rawValue <= 54)
            {
                result = (ActionError)rawValue;
            }
            else
            {
                source.ThrowEnumException(typeof(ActionError), rawValue);
            }

            // If field 1 appears more than once, each occurrence overwrites the one before, so the
            // last code on the wire wins.
            value.error_code = result;
        }

        // Reached when the message body was empty: the caller still receives a registered object
        // instead of null.
        if (value == null)
        {
            pJoinMapFailedEvent created = new pJoinMapFailedEvent();
            ProtoReader.NoteObject(created, source);
            value = created;
        }

        return value;
    }

    /// <summary>
    /// Encodes the join-map success event, whose only known field is the player position (field 1),
    /// written as a length-delimited nested message.
    /// </summary>
    private static void Write(pJoinMapSucceededEvent value, ProtoWriter dest)
    {
        // The type must match exactly; a derived instance throws here before any byte is written.
        if (value.GetType() != typeof(pJoinMapSucceededEvent))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(pJoinMapSucceededEvent), value.GetType());
        }

        pPlayerPosition player_position = value.player_position;
        // A null position leaves field 1 out entirely, so the reader later keeps whatever position
        // the object already had.
        if (player_position != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            // The token lets EndSubItem close this same region, so the length prefix covers
            // exactly the bytes emitted by Write(pPlayerPosition).
            SubItemToken token = ProtoWriter.StartSubItem(player_position, dest);
            Write(player_position, dest);
            ProtoWriter.EndSubItem(token, dest);
        }

        ProtoWriter.AppendExtensionData(value, dest);
    }

    private static pJoinMapSucceededEvent Read(pJoinMapSucceededEvent value, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if (fieldNumber != 1)
            {
                if (value == null)
                {
                    value = new pJoinMapSucceededEvent();
                    ProtoReader.NoteObject(value, source);
                }

                source.AppendExtensionData(value);
                continue;
            }

            if (value == null)
            {
                pJoinMapSucceededEvent created = new pJoinMapSucceededEvent();
                ProtoReader.NoteObject(created, source);
                value = created;
            }

            // The current position is passed to Read so that a repeated field 1 merges into the
            // existing object instead of replacing it, which is how protobuf treats embedded
            // messages.
            pPlayerPosition currentPosition = value.player_position;
            SubItemToken token = ProtoReader.StartSubItem(source);
            pPlayerPosition readPosition = Read(currentPosition, source);
            ProtoReader.EndSubItem(token, source);

            // Only a non-null result replaces the stored reference.
            if (readPosition != null)
            {
                value.player_position = readPosition;
            }
        }

        if (value == null)
        {
            pJoinMapSucceededEvent created = new pJoinMapSucceededEvent();
            ProtoReader.NoteObject(created, source);
            value = created;
        }

        return value;
    }

    /// <summary>
    /// The leave-map action has no fields of its own; its encoding is only the extension data it
    /// carries, which may be zero bytes.
    /// </summary>
    private static void Write(pLeaveMapAction value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(pLeaveMapAction))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(pLeaveMapAction), value.GetType());
        }

        ProtoWriter.AppendExtensionData(value, dest);
    }

    /// <summary>
    /// Every field read here is unknown to this model and is stored as extension data, so any
    /// content round-trips through the matching Write.
    /// </summary>
    private static pLeaveMapAction Read(pLeaveMapAction value, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                pLeaveMapAction created = new pLeaveMapAction();
                ProtoReader.NoteObject(created, source);
                value = created;
            }

            source.AppendExtensionData(value);
        }

        if (value == null)
        {
            pLeaveMapAction created = new pLeaveMapAction();
            ProtoReader.NoteObject(created, source);
            value = created;
        }

        return value;
    }

    /// <summary>
    /// Encodes the login action. Field 1, the credential type, is written on every call; the guest
    /// credentials (field 2) and the Facebook credentials (field 3) follow when they are set.
    /// </summary>
    private static void Write(pLoginAction value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(pLoginAction))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(pLoginAction), value.GetType());
        }

        // The header is written before the value is checked. The switch maps GUEST to 1 and
        // FACEBOOK to 2 and sends any other value to ThrowEnumException.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch (value.type)
        {
        default:
            ProtoWriter.ThrowEnumException(dest, value.type);
            break;
        case pCredentialsType.GUEST:
            ProtoWriter.WriteInt32(1, dest);
            break;
        case pCredentialsType.FACEBOOK:
            ProtoWriter.WriteInt32(2, dest);
            break;
        }

        pGuestLoginCredentials guest_login_credentials = value.guest_login_credentials;
        // Each credential block depends only on its own field being non-null; the type written
        // above does not choose between them.
        if (guest_login_credentials != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(guest_login_credentials, dest);
            Write(guest_login_credentials, dest);
            ProtoWriter.EndSubItem(token, dest);
        }

        pFacebookLoginCredentials facebook_login_credentials = value.facebook_login_credentials;
        if (facebook_login_credentials != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(facebook_login_credentials, dest);
            Write(facebook_login_credentials, dest);
            ProtoWriter.EndSubItem(token, dest);
        }

        ProtoWriter.AppendExtensionData(value, dest);
    }

    /// <summary>
    /// Decodes a login action by dispatching on field numbers 1, 2 and 3; anything else becomes
    /// extension data.
    /// </summary>
    private static pLoginAction Read(pLoginAction value, ProtoReader source)
    {
        pCredentialsType result = default(pCredentialsType);
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            int rawValue;
            if (fieldNumber == 1)
            {
                if (value == null)
                {
                    pLoginAction created = new pLoginAction();
                    ProtoReader.NoteObject(created, source);
                    value = created;
                }

                rawValue = source.ReadInt32();
                // Only wire values 1 and 2 map to a credential type. Any other value, such as 0 or
                // 3, throws before type is assigned.
                switch (rawValue)
                {
                default:
                    source.ThrowEnumException(typeof(pCredentialsType), rawValue);
                    break;
                case 1:
                    result = pCredentialsType.GUEST;
                    break;
                case 2:
                    result = pCredentialsType.FACEBOOK;
                    break;
                }

                value.type = result;
                continue;
            }

            if (fieldNumber == 2)
            {
                if (value == null)
                {
                    pLoginAction created = new pLoginAction();
                    ProtoReader.NoteObject(created, source);
                    value = created;
                }

                // Existing guest credentials are passed in so that a repeated field 2 merges into
                // them.
                pGuestLoginCredentials currentGuest = value.guest_login_credentials;
                SubItemToken token = ProtoReader.StartSubItem(source);
                pGuestLoginCredentials readGuest = Read(currentGuest, source);
                ProtoReader.EndSubItem(token, source);

                if (readGuest != null)
                {
                    value.guest_login_credentials = readGuest;
                }

                continue;
            }

            if (fieldNumber == 3)
            {
                if (value == null)
                {
                    pLoginAction created = new pLoginAction();
                    ProtoReader.NoteObject(created, source);
                    value = created;
                }

                // Same merge rule as the guest branch, for field 3.
                pFacebookLoginCredentials currentFacebook = value.facebook_login_credentials;
                SubItemToken token = ProtoReader.StartSubItem(source);
                pFacebookLoginCredentials readFacebook = Read(currentFacebook, source);
                ProtoReader.EndSubItem(token, source);

                if (readFacebook != null)
                {
                    value.facebook_login_credentials = readFacebook;
                }

                continue;
            }

            if (value == null)
            {
                pLoginAction created = new pLoginAction();
                ProtoReader.NoteObject(created, source);
                value = created;
            }

            source.AppendExtensionData(value);
        }

        if (value == null)
        {
            pLoginAction created = new pLoginAction();
            ProtoReader.NoteObject(created, source);
            value = created;
        }

        return value;
    }

    /// <summary>
    /// Encodes a login failure. Field 1, the error code, is written on every call and
    /// range-checked; field 2, the ban time, is optional.
    /// </summary>
    private static void Write(pLoginFailedEvent value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(pLoginFailedEvent))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(pLoginFailedEvent), value.GetType());
        }

        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        int error_code = (int)value.error_code;
        // Same 1 to 54 range as the reader. A code of 3 goes out as the varint 3, while 0 or 55
        // throws after the header is already written.
        if (error_code >= 1 && error_code <= 54)
        {
            ProtoWriter.WriteInt32(error_code, dest);
        }
        else
        {
            ProtoWriter.ThrowEnumException(dest, value.error_code);
        }

        long ban_time_left = value.ban_time_left;
        // A zero ban time counts as absent and is not written, so reading it back leaves
        // ban_time_left at whatever the new object holds.
        if (ban_time_left != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            // WriteInt64 encodes the value as a standard varint, so a negative time would take ten
            // bytes.
            ProtoWriter.WriteInt64(ban_time_left, dest);
        }

        ProtoWriter.AppendExtensionData(value, dest);
    }

    /// <summary>
    /// Decodes a login failure: field 1 is the error code and field 2 the ban time, and any other
    /// field goes to extension data.
    /// </summary>
    private static pLoginFailedEvent Read(pLoginFailedEvent value, ProtoReader source)
    {
        ActionError result = default(ActionError);
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            if (fieldNumber != 1)
            {
                if (fieldNumber == 2)
                {
                    if (value == null)
                    {
                        pLoginFailedEvent created = new pLoginFailedEvent();
                        ProtoReader.NoteObject(created, source);
                        value = created;
                    }

                    // Read as a signed 64-bit varint, the counterpart of WriteInt64 in the writer.
                    long ban_time_left = source.ReadInt64();
                    value.ban_time_left = ban_time_left;
                    continue;
                }

                if (value == null)
                {
                    pLoginFailedEvent created = new pLoginFailedEvent();
                    ProtoReader.NoteObject(created, source);
                    value = created;
                }

                source.AppendExtensionData(value);
                continue;
            }

            if (value == null)
            {
                pLoginFailedEvent created = new pLoginFailedEvent();
                ProtoReader.NoteObject(created, source);
                value = created;
            }

            int rawValue = source.ReadInt32();
            // Rejects codes outside 1 to 54 exactly as Write does, so any code this model writes
            // reads back.
            if (rawValue >= 1 && rawValue <= 54)
            {
                result = (ActionError)rawValue;
            }
            else
            {
                source.ThrowEnumException(typeof(ActionError), rawValue);
            }

            value.error_code = result;
        }

        if (value == null)
        {
            pLoginFailedEvent created = new pLoginFailedEvent();
            ProtoReader.NoteObject(created, source);
            value = created;
        }

        return value;
    }
}
