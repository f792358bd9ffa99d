using System;
using ProtoBuf.Meta;

namespace ProtoBuf.Serializers
{
	public sealed partial class LorleTix : ProtoBuf.Meta.TypeModel
	{
		private static protocol.pUseBlockFailedEvent Read(protocol.pUseBlockFailedEvent a, ProtoBuf.ProtoReader b)
		{
			int num;
			while((num=b.ReadFieldHeader()) > 0)
				switch (num)
				{
					case 1:
						if(a == null) ProtoBuf.ProtoReader.NoteObject(a=new protocol.pUseBlockFailedEvent(), b);
						int val = b.ReadInt32();
						protocol.ActionError muaTemp;
						switch (val)
						{
							case 1: muaTemp = protocol.ActionError.UNKNOWN_ACTION; break;
							case 2: muaTemp = protocol.ActionError.ALREADY_EXISTS; break;
							case 3: muaTemp = protocol.ActionError.USER_NOT_CONNECTED; break;
							case 4: muaTemp = protocol.ActionError.USER_ALREADY_EXISTS; break;
							case 5: muaTemp = protocol.ActionError.LOGIN_FAILED; break;
							case 6: muaTemp = protocol.ActionError.ACCESS_DENIED; break;
							case 7: muaTemp = protocol.ActionError.GATEWAY_NOT_YET_CREATED; break;
							case 8: muaTemp = protocol.ActionError.INVALID_MAP_CODE; break;
							case 9: muaTemp = protocol.ActionError.INVALID_MAP; break;
							case 10: muaTemp = protocol.ActionError.MAP_FULL; break;
							case 11: muaTemp = protocol.ActionError.NOT_IN_MAP; break;
							case 12: muaTemp = protocol.ActionError.ALREADY_IN_MAP; break;
							case 13: muaTemp = protocol.ActionError.UNSUPPORTED_PROTOCOL_VERSION; break;
							case 14: muaTemp = protocol.ActionError.ALREADY_LOGGED_IN; break;
							case 15: muaTemp = protocol.ActionError.TIMEOUT; break;
							case 16: muaTemp = protocol.ActionError.UID_NOT_VALID; break;
							case 17: muaTemp = protocol.ActionError.USER_ID_NOT_VALID; break;
							case 18: muaTemp = protocol.ActionError.SESSION_TOKEN_NOT_VALID; break;
							case 19: muaTemp = protocol.ActionError.PROTOCOL_SETTINGS_NOT_SET; break;
							case 20: muaTemp = protocol.ActionError.ILLEGAL_ACTION; break;
							case 21: muaTemp = protocol.ActionError.CLIENT_ALREADY_CONNECTED; break;
							case 22: muaTemp = protocol.ActionError.INVALID_CHUNK; break;
							case 23: muaTemp = protocol.ActionError.TARGET_POSITION_OUT_OF_RANGE; break;
							case 24: muaTemp = protocol.ActionError.CHUNK_NOT_RENTED; break;
							case 25: muaTemp = protocol.ActionError.ALREADY_RENTED; break;
							case 26: muaTemp = protocol.ActionError.NOT_ENOUGH_COINS_TO_RENT; break;
							case 27: muaTemp = protocol.ActionError.NOT_ENOUGH_COINS_TO_BUY_BLOCK; break;
							case 28: muaTemp = protocol.ActionError.NUMBER_OF_RENTED_CHUNKS_EXCEED_LIMIT; break;
							case 29: muaTemp = protocol.ActionError.RENTED_CHUNKS_LEFT; break;
							case 30: muaTemp = protocol.ActionError.NOT_ENOUGH_COINS_TO_RENEW; break;
							case 31: muaTemp = protocol.ActionError.CHUNK_IS_NOT_YET_CREATED; break;
							case 32: muaTemp = protocol.ActionError.BLOCK_INDEX_OUT_OF_RANGE; break;
							case 33: muaTemp = protocol.ActionError.ITEM_NOT_YET_CREATED; break;
							case 34: muaTemp = protocol.ActionError.TILE_TYPE_OUT_OF_RANGE; break;
							case 35: muaTemp = protocol.ActionError.BLOCK_IS_EMPTY_TILE; break;
							case 36: muaTemp = protocol.ActionError.BLOCK_IS_REQUIRED; break;
							case 37: muaTemp = protocol.ActionError.NOT_IMPLEMENTED_YET; break;
							case 38: muaTemp = protocol.ActionError.INVALID_SESSION_TOKEN; break;
							case 39: muaTemp = protocol.ActionError.INVALID_HANG_GESTURE; break;
							case 40: muaTemp = protocol.ActionError.NICKNAME_IS_EMPTY; break;
							case 41: muaTemp = protocol.ActionError.NICKNAME_IS_TOO_LONG; break;
							case 42: muaTemp = protocol.ActionError.NICKNAME_CONTAINS_INVALID_CHARACTERS; break;
							case 43: muaTemp = protocol.ActionError.CHAT_MESSAGE_IS_EMPTY; break;
							case 44: muaTemp = protocol.ActionError.CHAT_MESSAGE_IS_TOO_LONG; break;
							case 45: muaTemp = protocol.ActionError.FACEBOOK_AUTHORIZATION_ERROR; break;
							case 46: muaTemp = protocol.ActionError.UNKNOWN_CREDENTIAL_PROVIDER; break;
							case 47: muaTemp = protocol.ActionError.INVALID_SKIN_TYPE; break;
							case 48: muaTemp = protocol.ActionError.USER_ACCOUNT_NOT_LOADED; break;
							case 49: muaTemp = protocol.ActionError.INVALID_COINS_PURCHASE_RECEIPT; break;
							case 50: muaTemp = protocol.ActionError.INVALID_COINS_PURCHASE_SUBSCRIPTION_ID; break;
							case 51: muaTemp = protocol.ActionError.INVALID_COINS_PURCHASE_TRANSACTION_ID; break;
							case 52: muaTemp = protocol.ActionError.INVALID_COINS_PURCHASE_TYPE; break;
							case 53: muaTemp = protocol.ActionError.INVALID_COINS_PURCHASE_BUNDLE_ID; break;
							case 54: muaTemp = protocol.ActionError.INVALID_COINS_PURCHASE_SIGNATURE; break;
							default: b.ThrowEnumException(typeof(protocol.ActionError), val); muaTemp = default(protocol.ActionError); break;
						}
						a.error_code = muaTemp;
						break;
					default:
						if(a == null) ProtoBuf.ProtoReader.NoteObject(a=new protocol.pUseBlockFailedEvent(), b);
						b.AppendExtensionData(a);
						break;
				}
			if(a == null) ProtoBuf.ProtoReader.NoteObject(a=new protocol.pUseBlockFailedEvent(), b);
			return a;
		}
		private static void Write(protocol.pUseBlockFailedEvent a, ProtoBuf.ProtoWriter b)
		{
			if((object)a.GetType() != typeof(protocol.pUseBlockFailedEvent)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pUseBlockFailedEvent), a.GetType());
			var muaTemp = a.error_code;
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
			switch(muaTemp)
			{
				case protocol.ActionError.UNKNOWN_ACTION: ProtoBuf.ProtoWriter.WriteInt32(1, b); break;
				case protocol.ActionError.ALREADY_EXISTS: ProtoBuf.ProtoWriter.WriteInt32(2, b); break;
				case protocol.ActionError.USER_NOT_CONNECTED: ProtoBuf.ProtoWriter.WriteInt32(3, b); break;
				case protocol.ActionError.USER_ALREADY_EXISTS: ProtoBuf.ProtoWriter.WriteInt32(4, b); break;
				case protocol.ActionError.LOGIN_FAILED: ProtoBuf.ProtoWriter.WriteInt32(5, b); break;
				case protocol.ActionError.ACCESS_DENIED: ProtoBuf.ProtoWriter.WriteInt32(6, b); break;
				case protocol.ActionError.GATEWAY_NOT_YET_CREATED: ProtoBuf.ProtoWriter.WriteInt32(7, b); break;
				case protocol.ActionError.INVALID_MAP_CODE: ProtoBuf.ProtoWriter.WriteInt32(8, b); break;
				case protocol.ActionError.INVALID_MAP: ProtoBuf.ProtoWriter.WriteInt32(9, b); break;
				case protocol.ActionError.MAP_FULL: ProtoBuf.ProtoWriter.WriteInt32(10, b); break;
				case protocol.ActionError.NOT_IN_MAP: ProtoBuf.ProtoWriter.WriteInt32(11, b); break;
				case protocol.ActionError.ALREADY_IN_MAP: ProtoBuf.ProtoWriter.WriteInt32(12, b); break;
				case protocol.ActionError.UNSUPPORTED_PROTOCOL_VERSION: ProtoBuf.ProtoWriter.WriteInt32(13, b); break;
				case protocol.ActionError.ALREADY_LOGGED_IN: ProtoBuf.ProtoWriter.WriteInt32(14, b); break;
				case protocol.ActionError.TIMEOUT: ProtoBuf.ProtoWriter.WriteInt32(15, b); break;
				case protocol.ActionError.UID_NOT_VALID: ProtoBuf.ProtoWriter.WriteInt32(16, b); break;
				case protocol.ActionError.USER_ID_NOT_VALID: ProtoBuf.ProtoWriter.WriteInt32(17, b); break;
				case protocol.ActionError.SESSION_TOKEN_NOT_VALID: ProtoBuf.ProtoWriter.WriteInt32(18, b); break;
				case protocol.ActionError.PROTOCOL_SETTINGS_NOT_SET: ProtoBuf.ProtoWriter.WriteInt32(19, b); break;
				case protocol.ActionError.ILLEGAL_ACTION: ProtoBuf.ProtoWriter.WriteInt32(20, b); break;
				case protocol.ActionError.CLIENT_ALREADY_CONNECTED: ProtoBuf.ProtoWriter.WriteInt32(21, b); break;
				case protocol.ActionError.INVALID_CHUNK: ProtoBuf.ProtoWriter.WriteInt32(22, b); break;
				case protocol.ActionError.TARGET_POSITION_OUT_OF_RANGE: ProtoBuf.ProtoWriter.WriteInt32(23, b); break;
				case protocol.ActionError.CHUNK_NOT_RENTED: ProtoBuf.ProtoWriter.WriteInt32(24, b); break;
				case protocol.ActionError.ALREADY_RENTED: ProtoBuf.ProtoWriter.WriteInt32(25, b); break;
				case protocol.ActionError.NOT_ENOUGH_COINS_TO_RENT: ProtoBuf.ProtoWriter.WriteInt32(26, b); break;
				case protocol.ActionError.NOT_ENOUGH_COINS_TO_BUY_BLOCK: ProtoBuf.ProtoWriter.WriteInt32(27, b); break;
				case protocol.ActionError.NUMBER_OF_RENTED_CHUNKS_EXCEED_LIMIT: ProtoBuf.ProtoWriter.WriteInt32(28, b); break;
				case protocol.ActionError.RENTED_CHUNKS_LEFT: ProtoBuf.ProtoWriter.WriteInt32(29, b); break;
				case protocol.ActionError.NOT_ENOUGH_COINS_TO_RENEW: ProtoBuf.ProtoWriter.WriteInt32(30, b); break;
				case protocol.ActionError.CHUNK_IS_NOT_YET_CREATED: ProtoBuf.ProtoWriter.WriteInt32(31, b); break;
				case protocol.ActionError.BLOCK_INDEX_OUT_OF_RANGE: ProtoBuf.ProtoWriter.WriteInt32(32, b); break;
				case protocol.ActionError.ITEM_NOT_YET_CREATED: ProtoBuf.ProtoWriter.WriteInt32(33, b); break;
				case protocol.ActionError.TILE_TYPE_OUT_OF_RANGE: ProtoBuf.ProtoWriter.WriteInt32(34, b); break;
				case protocol.ActionError.BLOCK_IS_EMPTY_TILE: ProtoBuf.ProtoWriter.WriteInt32(35, b); break;
				case protocol.ActionError.BLOCK_IS_REQUIRED: ProtoBuf.ProtoWriter.WriteInt32(36, b); break;
				case protocol.ActionError.NOT_IMPLEMENTED_YET: ProtoBuf.ProtoWriter.WriteInt32(37, b); break;
				case protocol.ActionError.INVALID_SESSION_TOKEN: ProtoBuf.ProtoWriter.WriteInt32(38, b); break;
				case protocol.ActionError.INVALID_HANG_GESTURE: ProtoBuf.ProtoWriter.WriteInt32(39, b); break;
				case protocol.ActionError.NICKNAME_IS_EMPTY: ProtoBuf.ProtoWriter.WriteInt32(40, b); break;
				case protocol.ActionError.NICKNAME_IS_TOO_LONG: ProtoBuf.ProtoWriter.WriteInt32(41, b); break;
				case protocol.ActionError.NICKNAME_CONTAINS_INVALID_CHARACTERS: ProtoBuf.ProtoWriter.WriteInt32(42, b); break;
				case protocol.ActionError.CHAT_MESSAGE_IS_EMPTY: ProtoBuf.ProtoWriter.WriteInt32(43, b); break;
				case protocol.ActionError.CHAT_MESSAGE_IS_TOO_LONG: ProtoBuf.ProtoWriter.WriteInt32(44, b); break;
				case protocol.ActionError.FACEBOOK_AUTHORIZATION_ERROR: ProtoBuf.ProtoWriter.WriteInt32(45, b); break;
				case protocol.ActionError.UNKNOWN_CREDENTIAL_PROVIDER: ProtoBuf.ProtoWriter.WriteInt32(46, b); break;
				case protocol.ActionError.INVALID_SKIN_TYPE: ProtoBuf.ProtoWriter.WriteInt32(47, b); break;
				case protocol.ActionError.USER_ACCOUNT_NOT_LOADED: ProtoBuf.ProtoWriter.WriteInt32(48, b); break;
				case protocol.ActionError.INVALID_COINS_PURCHASE_RECEIPT: ProtoBuf.ProtoWriter.WriteInt32(49, b); break;
				case protocol.ActionError.INVALID_COINS_PURCHASE_SUBSCRIPTION_ID: ProtoBuf.ProtoWriter.WriteInt32(50, b); break;
				case protocol.ActionError.INVALID_COINS_PURCHASE_TRANSACTION_ID: ProtoBuf.ProtoWriter.WriteInt32(51, b); break;
				case protocol.ActionError.INVALID_COINS_PURCHASE_TYPE: ProtoBuf.ProtoWriter.WriteInt32(52, b); break;
				case protocol.ActionError.INVALID_COINS_PURCHASE_BUNDLE_ID: ProtoBuf.ProtoWriter.WriteInt32(53, b); break;
				case protocol.ActionError.INVALID_COINS_PURCHASE_SIGNATURE: ProtoBuf.ProtoWriter.WriteInt32(54, b); break;
				default: ProtoBuf.ProtoWriter.ThrowEnumException(b, muaTemp); break;
			}
			ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
		}
		private static protocol.pUserAccountInfo Read(protocol.pUserAccountInfo a, ProtoBuf.ProtoReader b)
		{
			int num;
			while((num=b.ReadFieldHeader()) > 0)
				switch (num)
				{
					case 1:
						if(a == null) ProtoBuf.ProtoReader.NoteObject(a=new protocol.pUserAccountInfo(), b);
						a.user_id = b.ReadInt64();
						break;
					case 2:
						if(a == null) ProtoBuf.ProtoReader.NoteObject(a=new protocol.pUserAccountInfo(), b);
						string text = b.ReadString();
						if(text != null) a.nickname = text;
						break;
					case 3:
						if(a == null) ProtoBuf.ProtoReader.NoteObject(a=new protocol.pUserAccountInfo(), b);
						a.coins = b.ReadInt64();
						break;
					case 4:
						if(a == null) ProtoBuf.ProtoReader.NoteObject(a=new protocol.pUserAccountInfo(), b);
						int val = b.ReadInt32();
						a.skin = val;
						break;
					default:
						if(a == null) ProtoBuf.ProtoReader.NoteObject(a=new protocol.pUserAccountInfo(), b);
						b.AppendExtensionData(a);
						break;
				}
			if(a == null) ProtoBuf.ProtoReader.NoteObject(a=new protocol.pUserAccountInfo(), b);
			return a;
		}
		private static void Write(protocol.pUserAccountInfo a, ProtoBuf.ProtoWriter b)
		{
			if((object)a.GetType() != typeof(protocol.pUserAccountInfo)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pUserAccountInfo), a.GetType());
			var value = a.user_id;
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteInt64(value, b);
			var value2 = a.nickname;
			if(value2 != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
				ProtoBuf.ProtoWriter.WriteString(value2, b);
			}
			var value3 = a.coins;
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteInt64(value3, b);
			var value4 = a.skin;
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, b);
			ProtoBuf.ProtoWriter.WriteInt32(value4, b);
			ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
		}
		private static protocol.pUserAccountUpdatedEvent Read(protocol.pUserAccountUpdatedEvent a, ProtoBuf.ProtoReader b)
		{
			int num;
			while((num=b.ReadFieldHeader()) > 0)
				switch (num)
				{
					case 1:
						if(a == null) ProtoBuf.ProtoReader.NoteObject(a=new protocol.pUserAccountUpdatedEvent(), b);
						var value = a.user_account_info;
						var obj = ProtoBuf.ProtoReader.StartSubItem(b);
						var neew = Read(value, b);
						ProtoBuf.ProtoReader.EndSubItem(obj, b);
						var fusTemp = neew;
						if(fusTemp != null) a.user_account_info = fusTemp;
						break;
					default:
						if(a == null) ProtoBuf.ProtoReader.NoteObject(a=new protocol.pUserAccountUpdatedEvent(), b);
						b.AppendExtensionData(a);
						break;
				}
			if(a == null) ProtoBuf.ProtoReader.NoteObject(a=new protocol.pUserAccountUpdatedEvent(), b);
			return a;
		}
		private static void Write(protocol.pUserAccountUpdatedEvent a, ProtoBuf.ProtoWriter b)
		{
			if((object)a.GetType() != typeof(protocol.pUserAccountUpdatedEvent)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pUserAccountUpdatedEvent), a.GetType());
			var user_account_info = a.user_account_info;
			if(user_account_info != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
				var token = ProtoBuf.ProtoWriter.StartSubItem(user_account_info, b);
				Write(user_account_info, b);
				ProtoBuf.ProtoWriter.EndSubItem(token, b);
			}
			ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
		}
		protected sealed override int GetKeyImpl(Type type)
		{
			int obj0;
			if(knownTypes.TryGetValue(type, out obj0)) return obj0;
			return -1;
		}
		protected sealed override void Serialize(int key, object value, ProtoBuf.ProtoWriter dest)
		{
			switch (key)
			{
				case 0:
					Write((protocol.ActionError)value, dest);
					break;
				case 1:
					Write((protocol.HandGesture)value, dest);
					break;
				case 2:
					Write((protocol.pChangeNicknameAction)value, dest);
					break;
				case 3:
					Write((protocol.pChangeNicknameFailedEvent)value, dest);
					break;
				case 4:
					Write((protocol.pChangeNicknameSucceededEvent)value, dest);
					break;
				case 5:
					Write((protocol.pChangeSkinAction)value, dest);
					break;
				case 6:
					Write((protocol.pChangeSkinFailedEvent)value, dest);
					break;
				case 7:
					Write((protocol.pChangeSkinSucceededEvent)value, dest);
					break;
				case 8:
					Write((protocol.pChatAction)value, dest);
					break;
				case 9:
					Write((protocol.pChatEvent)value, dest);
					break;
				case 10:
					Write((protocol.pChatFailedEvent)value, dest);
					break;
				case 11:
					Write((protocol.pChunkDataEvent)value, dest);
					break;
				case 12:
					Write((protocol.pChunkPosition)value, dest);
					break;
				case 13:
					Write((protocol.pCredentialsType)value, dest);
					break;
				case 14:
					Write((protocol.pFacebookLoginCredentials)value, dest);
					break;
				case 15:
					Write((protocol.pFacebookRegisterCredentials)value, dest);
					break;
				case 16:
					Write((protocol.pGuestLoginCredentials)value, dest);
					break;
				case 17:
					Write((protocol.pGuestRegisterCredentials)value, dest);
					break;
				case 18:
					Write((protocol.pHandAction)value, dest);
					break;
				case 19:
					Write((protocol.pHandActionFailedEvent)value, dest);
					break;
				case 20:
					Write((protocol.pHandEvent)value, dest);
					break;
				case 21:
					Write((protocol.pIllegalActionEvent)value, dest);
					break;
				case 22:
					Write((protocol.pJoinMapAction)value, dest);
					break;
				case 23:
					Write((protocol.pJoinMapFailedEvent)value, dest);
					break;
				case 24:
					Write((protocol.pJoinMapSucceededEvent)value, dest);
					break;
				case 25:
					Write((protocol.pLeaveMapAction)value, dest);
					break;
				case 26:
					Write((protocol.pLoginAction)value, dest);
					break;
				case 27:
					Write((protocol.pLoginFailedEvent)value, dest);
					break;
				case 28:
					Write((protocol.pLoginSucceededEvent)value, dest);
					break;
				case 29:
					Write((protocol.pLogoutAction)value, dest);
					break;
				case 30:
					Write((protocol.pLogoutSuccededEvent)value, dest);
					break;
				case 31:
					Write((protocol.pMapLeftEvent)value, dest);
					break;
				case 32:
					Write((protocol.pMessage)value, dest);
					break;
				case 33:
					Write((protocol.pMessage.Type)value, dest);
					break;
				case 34:
					Write((protocol.pNeighbourAddedEvent)value, dest);
					break;
				case 35:
					Write((protocol.pNeighbourRemovedEvent)value, dest);
					break;
				case 36:
					Write((protocol.pNotificationMessageEvent)value, dest);
					break;
				case 37:
					Write((protocol.pPingAction)value, dest);
					break;
				case 38:
					Write((protocol.pPingEvent)value, dest);
					break;
				case 39:
					Write((protocol.pPlayerMoveAction)value, dest);
					break;
				case 40:
					Write((protocol.pPlayerMoveEvent)value, dest);
					break;
				case 41:
					Write((protocol.pPlayerMoveFailedEvent)value, dest);
					break;
				case 42:
					Write((protocol.pPlayerPosition)value, dest);
					break;
				case 43:
					Write((protocol.pPositionChangedEvent)value, dest);
					break;
				case 44:
					Write((protocol.pProtocolSettings)value, dest);
					break;
				case 45:
					Write((protocol.pPutBlockAction)value, dest);
					break;
				case 46:
					Write((protocol.pPutBlockEvent)value, dest);
					break;
				case 47:
					Write((protocol.pPutBlockFailedEvent)value, dest);
					break;
				case 48:
					Write((protocol.pRegisterAction)value, dest);
					break;
				case 49:
					Write((protocol.pRegisterCoinsPurchaseAction)value, dest);
					break;
				case 50:
					Write((protocol.pRegisterCoinsPurchaseFailedEvent)value, dest);
					break;
				case 51:
					Write((protocol.pRegisterCoinsPurchaseSucceededEvent)value, dest);
					break;
				case 52:
					Write((protocol.pRegisterFailedEvent)value, dest);
					break;
				case 53:
					Write((protocol.pRegisterSucceededEvent)value, dest);
					break;
				case 54:
					Write((protocol.pRemoteLogoutEvent)value, dest);
					break;
				case 55:
					Write((protocol.pRemoteLogoutReason)value, dest);
					break;
				case 56:
					Write((protocol.pRentChunksAction)value, dest);
					break;
				case 57:
					Write((protocol.pRentChunksFailedEvent)value, dest);
					break;
				case 58:
					Write((protocol.pRentChunksSucceededEvent)value, dest);
					break;
				case 59:
					Write((protocol.pRestoreUserSessionAction)value, dest);
					break;
				case 60:
					Write((protocol.pRestoreUserSessionFailedEvent)value, dest);
					break;
				case 61:
					Write((protocol.pRestoreUserSessionSucceededEvent)value, dest);
					break;
				case 62:
					Write((protocol.pSetupProtocolAction)value, dest);
					break;
				case 63:
					Write((protocol.pSetupProtocolFailedEvent)value, dest);
					break;
				case 64:
					Write((protocol.pSetupProtocolSucceededEvent)value, dest);
					break;
				case 65:
					Write((protocol.pSubscribeChunksAction)value, dest);
					break;
				case 66:
					Write((protocol.pSubscribeChunksFailedEvent)value, dest);
					break;
				case 67:
					Write((protocol.pTeleportAction)value, dest);
					break;
				case 68:
					Write((protocol.pTeleportFailedEvent)value, dest);
					break;
				case 69:
					Write((protocol.pTeleportSucceededEvent)value, dest);
					break;
				case 70:
					Write((protocol.pUnsubscribeChunksAction)value, dest);
					break;
				case 71:
					Write((protocol.pUseBlockAction)value, dest);
					break;
				case 72:
					Write((protocol.pUseBlockFailedEvent)value, dest);
					break;
				case 73:
					Write((protocol.pUserAccountInfo)value, dest);
					break;
				case 74:
					Write((protocol.pUserAccountUpdatedEvent)value, dest);
					break;
			}
		}
	}
}
