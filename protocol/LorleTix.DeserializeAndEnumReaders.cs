/*
 * Deserializes protocol messages and enums for a protobuf-net TypeModel by turning an integer key
 * into a call to the Read overload for one concrete type. The static constructor fills knownTypes,
 * pairing each of the 75 protocol types with a key from 0 to 74. Deserialize switches on that same
 * key, so the two tables must stay numbered alike. Enum types get a null check before the cast,
 * while class types are cast straight through, null or not. Five small Read helpers repeat the
 * enum null check as standalone methods taking an object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using protocol;

public sealed partial class LorleTix : TypeModel
{
    /// <summary>
    /// Overrides TypeModel.Deserialize to route a key to the matching Read overload. The cast in
    /// each case picks that overload at compile time. The existing value, possibly null, is handed
    /// on to Read. If value is not null and not of the type the key names, the cast throws
    /// InvalidCastException.
    /// </summary>
    protected override object Deserialize(int key, object value, ProtoBuf.ProtoReader source) {
        switch (key) {
            // Enum keys test for null first because unboxing a null object to a value type throws.
            // A null value becomes the enum's default, whose underlying value is zero.
            case 0:
                return value == null ? Read(default(ActionError), source) : Read((ActionError)value, source);
            case 1:
                return value == null ? Read(default(HandGesture), source) : Read((HandGesture)value, source);
            // Class types are cast directly, since casting null to a reference type is allowed. A
            // null value reaches Read as a null reference of that type.
            case 2:
                return Read((pChangeNicknameAction)value, source);
            case 3:
                return Read((pChangeNicknameFailedEvent)value, source);
            case 4:
                return Read((pChangeNicknameSucceededEvent)value, source);
            case 5:
                return Read((pChangeSkinAction)value, source);
            case 6:
                return Read((pChangeSkinFailedEvent)value, source);
            case 7:
                return Read((pChangeSkinSucceededEvent)value, source);
            case 8:
                return Read((pChatAction)value, source);
            case 9:
                return Read((pChatEvent)value, source);
            case 10:
                return Read((pChatFailedEvent)value, source);
            // Key 33 is the enum nested in pMessage, not pMessage itself, which is key 32. For
            // example, Deserialize(33, null, source) calls Read(default(pMessage.Type), source).
            case 11:
                return Read((pChunkDataEvent)value, source);
            case 12:
                return Read((pChunkPosition)value, source);
            case 13:
                return value == null ? Read(default(pCredentialsType), source) : Read((pCredentialsType)value, source);
            case 14:
                return Read((pFacebookLoginCredentials)value, source);
            case 15:
                return Read((pFacebookRegisterCredentials)value, source);
            case 16:
                return Read((pGuestLoginCredentials)value, source);
            case 17:
                return Read((pGuestRegisterCredentials)value, source);
            case 18:
                return Read((pHandAction)value, source);
            case 19:
                return Read((pHandActionFailedEvent)value, source);
            case 20:
                return Read((pHandEvent)value, source);
            case 21:
                return Read((pIllegalActionEvent)value, source);
            case 22:
                return Read((pJoinMapAction)value, source);
            case 23:
                return Read((pJoinMapFailedEvent)value, source);
            case 24:
                return Read((pJoinMapSucceededEvent)value, source);
            case 25:
                return Read((pLeaveMapAction)value, source);
            case 26:
                return Read((pLoginAction)value, source);
            case 27:
                return Read((pLoginFailedEvent)value, source);
            case 28:
                return Read((pLoginSucceededEvent)value, source);
            case 29:
                return Read((pLogoutAction)value, source);
            case 30:
                return Read((pLogoutSuccededEvent)value, source);
            case 31:
                return Read((pMapLeftEvent)value, source);
            case 32:
                return Read((pMessage)value, source);
            // Key 32 reads the pMessage class, so a null value goes through without a check.
            case 33:
                return value == null ? Read(default(pMessage.Type), source) : Read((pMessage.Type)value, source);
            case 34:
                return Read((pNeighbourAddedEvent)value, source);
            case 35:
                return Read((pNeighbourRemovedEvent)value, source);
            case 36:
                return Read((pNotificationMessageEvent)value, source);
            case 37:
                return Read((pPingAction)value, source);
            case 38:
                return Read((pPingEvent)value, source);
            case 39:
                return Read((pPlayerMoveAction)value, source);
            case 40:
                return Read((pPlayerMoveEvent)value, source);
            case 41:
                return Read((pPlayerMoveFailedEvent)value, source);
            case 42:
                return Read((pPlayerPosition)value, source);
            case 43:
                return Read((pPositionChangedEvent)value, source);
            case 44:
                return Read((pProtocolSettings)value, source);
            case 45:
                return Read((pPutBlockAction)value, source);
            case 46:
                return Read((pPutBlockEvent)value, source);
            case 47:
                return Read((pPutBlockFailedEvent)value, source);
            case 48:
                return Read((pRegisterAction)value, source);
            case 49:
                return Read((pRegisterCoinsPurchaseAction)value, source);
            case 50:
                return Read((pRegisterCoinsPurchaseFailedEvent)value, source);
            case 51:
                return Read((pRegisterCoinsPurchaseSucceededEvent)value, source);
            case 52:
                return Read((pRegisterFailedEvent)value, source);
            case 53:
                return Read((pRegisterSucceededEvent)value, source);
            case 54:
                return Read((pRemoteLogoutEvent)value, source);
            // Key 55 is the fifth and last enum in the switch; it gets the same null guard as keys
            // 0, 1, 13 and 33.
            case 55:
                return value == null ? Read(default(pRemoteLogoutReason), source) : Read((pRemoteLogoutReason)value, source);
            case 56:
                return Read((pRentChunksAction)value, source);
            case 57:
                return Read((pRentChunksFailedEvent)value, source);
            case 58:
                return Read((pRentChunksSucceededEvent)value, source);
            case 59:
                return Read((pRestoreUserSessionAction)value, source);
            case 60:
                return Read((pRestoreUserSessionFailedEvent)value, source);
            case 61:
                return Read((pRestoreUserSessionSucceededEvent)value, source);
            case 62:
                return Read((pSetupProtocolAction)value, source);
            case 63:
                return Read((pSetupProtocolFailedEvent)value, source);
            case 64:
                return Read((pSetupProtocolSucceededEvent)value, source);
            case 65:
                return Read((pSubscribeChunksAction)value, source);
            case 66:
                return Read((pSubscribeChunksFailedEvent)value, source);
            case 67:
                return Read((pTeleportAction)value, source);
            case 68:
                return Read((pTeleportFailedEvent)value, source);
            case 69:
                return Read((pTeleportSucceededEvent)value, source);
            case 70:
                return Read((pUnsubscribeChunksAction)value, source);
            case 71:
                return Read((pUseBlockAction)value, source);
            case 72:
                return Read((pUseBlockFailedEvent)value, source);
            case 73:
                return Read((pUserAccountInfo)value, source);
            // Key 74 is the highest key, matching the last entry added to knownTypes.
            case 74:
                return Read((pUserAccountUpdatedEvent)value, source);
        }
        // Any key outside 0 to 74, negative or too large, matches no case. Nothing is read from
        // source and null is returned.
        return null;
    }
    /// <summary>
    /// Reads an ActionError from source, seeding Read with the boxed value when given, or with
    /// default(ActionError) when value is null. The result comes back boxed as object.
    /// </summary>
    internal static object ReadActionError(object value, ProtoBuf.ProtoReader source) {
        if (value != null) {
            return Read((ActionError)value, source);
        }
        return Read(default(ActionError), source);
    }
    /// <summary>
    /// Reads a HandGesture from source in the same way as ReadActionError. A null value is replaced
    /// by default(HandGesture) instead of being unboxed, because unboxing null would throw.
    /// </summary>
    internal static object ReadHandGesture(object value, ProtoBuf.ProtoReader source) {
        if (value != null) {
            return Read((HandGesture)value, source);
        }
        return Read(default(HandGesture), source);
    }
    /// <summary>
    /// Reads a pCredentialsType from source with the same null-to-default rule as the other enum
    /// readers. A non-null value that is not a boxed pCredentialsType makes the cast throw.
    /// </summary>
    internal static object ReadCredentialsType(object value, ProtoBuf.ProtoReader source) {
        if (value != null) {
            return Read((pCredentialsType)value, source);
        }
        return Read(default(pCredentialsType), source);
    }
    /// <summary>
    /// Reads the enum nested in pMessage, matching case 33 of Deserialize.
    /// </summary>
    internal static object ReadMessageType(object value, ProtoBuf.ProtoReader source) {
        if (value != null) {
            return Read((pMessage.Type)value, source);
        }
        return Read(default(pMessage.Type), source);
    }
    /// <summary>
    /// Reads a pRemoteLogoutReason, matching case 55 of Deserialize, and swaps a null value for the
    /// enum's zero default.
    /// </summary>
    internal static object ReadRemoteLogoutReason(object value, ProtoBuf.ProtoReader source) {
        if (value != null) {
            return Read((pRemoteLogoutReason)value, source);
        }
        return Read(default(pRemoteLogoutReason), source);
    }
    /// <summary>
    /// Builds the Type-to-key table that pairs with the switch in Deserialize. Each key added here
    /// must equal the case number that reads the same type. If, for example, pChatEvent were given
    /// 10 here while case 9 reads it, values would be read as the wrong type. The static
    /// constructor runs once, before the class is first used.
    /// </summary>
    static LorleTix() {
        // The capacity of 75 equals the number of Add calls below, so the dictionary is not
        // resized while it is filled.
        knownTypes = new Dictionary<Type, int>(75);
        // Dictionary.Add throws ArgumentException if a type is added twice. That would make the
        // static constructor fail with TypeInitializationException, so each type may appear only
        // once.
        knownTypes.Add(typeof(ActionError), 0);
        knownTypes.Add(typeof(HandGesture), 1);
        knownTypes.Add(typeof(pChangeNicknameAction), 2);
        knownTypes.Add(typeof(pChangeNicknameFailedEvent), 3);
        knownTypes.Add(typeof(pChangeNicknameSucceededEvent), 4);
        knownTypes.Add(typeof(pChangeSkinAction), 5);
        knownTypes.Add(typeof(pChangeSkinFailedEvent), 6);
        knownTypes.Add(typeof(pChangeSkinSucceededEvent), 7);
        knownTypes.Add(typeof(pChatAction), 8);
        knownTypes.Add(typeof(pChatEvent), 9);
        knownTypes.Add(typeof(pChatFailedEvent), 10);
        knownTypes.Add(typeof(pChunkDataEvent), 11);
        knownTypes.Add(typeof(pChunkPosition), 12);
        knownTypes.Add(typeof(pCredentialsType), 13);
        knownTypes.Add(typeof(pFacebookLoginCredentials), 14);
        knownTypes.Add(typeof(pFacebookRegisterCredentials), 15);
        knownTypes.Add(typeof(pGuestLoginCredentials), 16);
        knownTypes.Add(typeof(pGuestRegisterCredentials), 17);
        knownTypes.Add(typeof(pHandAction), 18);
        knownTypes.Add(typeof(pHandActionFailedEvent), 19);
        knownTypes.Add(typeof(pHandEvent), 20);
        knownTypes.Add(typeof(pIllegalActionEvent), 21);
        knownTypes.Add(typeof(pJoinMapAction), 22);
        knownTypes.Add(typeof(pJoinMapFailedEvent), 23);
        knownTypes.Add(typeof(pJoinMapSucceededEvent), 24);
        knownTypes.Add(typeof(pLeaveMapAction), 25);
        knownTypes.Add(typeof(pLoginAction), 26);
        knownTypes.Add(typeof(pLoginFailedEvent), 27);
        knownTypes.Add(typeof(pLoginSucceededEvent), 28);
        knownTypes.Add(typeof(pLogoutAction), 29);
        knownTypes.Add(typeof(pLogoutSuccededEvent), 30);
        knownTypes.Add(typeof(pMapLeftEvent), 31);
        // pMessage and its nested enum are separate entries with separate keys, 32 and 33.
        knownTypes.Add(typeof(pMessage), 32);
        knownTypes.Add(typeof(pMessage.Type), 33);
        knownTypes.Add(typeof(pNeighbourAddedEvent), 34);
        knownTypes.Add(typeof(pNeighbourRemovedEvent), 35);
        knownTypes.Add(typeof(pNotificationMessageEvent), 36);
        knownTypes.Add(typeof(pPingAction), 37);
        knownTypes.Add(typeof(pPingEvent), 38);
        knownTypes.Add(typeof(pPlayerMoveAction), 39);
        knownTypes.Add(typeof(pPlayerMoveEvent), 40);
        knownTypes.Add(typeof(pPlayerMoveFailedEvent), 41);
        knownTypes.Add(typeof(pPlayerPosition), 42);
        knownTypes.Add(typeof(pPositionChangedEvent), 43);
        knownTypes.Add(typeof(pProtocolSettings), 44);
        knownTypes.Add(typeof(pPutBlockAction), 45);
        knownTypes.Add(typeof(pPutBlockEvent), 46);
        knownTypes.Add(typeof(pPutBlockFailedEvent), 47);
        knownTypes.Add(typeof(pRegisterAction), 48);
        knownTypes.Add(typeof(pRegisterCoinsPurchaseAction), 49);
        knownTypes.Add(typeof(pRegisterCoinsPurchaseFailedEvent), 50);
        knownTypes.Add(typeof(pRegisterCoinsPurchaseSucceededEvent), 51);
        knownTypes.Add(typeof(pRegisterFailedEvent), 52);
        knownTypes.Add(typeof(pRegisterSucceededEvent), 53);
        knownTypes.Add(typeof(pRemoteLogoutEvent), 54);
        knownTypes.Add(typeof(pRemoteLogoutReason), 55);
        knownTypes.Add(typeof(pRentChunksAction), 56);
        knownTypes.Add(typeof(pRentChunksFailedEvent), 57);
        knownTypes.Add(typeof(pRentChunksSucceededEvent), 58);
        knownTypes.Add(typeof(pRestoreUserSessionAction), 59);
        knownTypes.Add(typeof(pRestoreUserSessionFailedEvent), 60);
        knownTypes.Add(typeof(pRestoreUserSessionSucceededEvent), 61);
        knownTypes.Add(typeof(pSetupProtocolAction), 62);
        knownTypes.Add(typeof(pSetupProtocolFailedEvent), 63);
        knownTypes.Add(typeof(pSetupProtocolSucceededEvent), 64);
        knownTypes.Add(typeof(pSubscribeChunksAction), 65);
        knownTypes.Add(typeof(pSubscribeChunksFailedEvent), 66);
        knownTypes.Add(typeof(pTeleportAction), 67);
        knownTypes.Add(typeof(pTeleportFailedEvent), 68);
        knownTypes.Add(typeof(pTeleportSucceededEvent), 69);
        knownTypes.Add(typeof(pUnsubscribeChunksAction), 70);
        knownTypes.Add(typeof(pUseBlockAction), 71);
        knownTypes.Add(typeof(pUseBlockFailedEvent), 72);
        knownTypes.Add(typeof(pUserAccountInfo), 73);
        // This is the last of 75 entries, with keys running 0 to 74 in order and no gaps. A new
        // type would take key 75 here and needs a matching case 75 in Deserialize.
        knownTypes.Add(typeof(pUserAccountUpdatedEvent), 74);
    }
}
