/*
 * Hand-coded protobuf-net readers and writers for three more messages: a use-block failure
 * carrying an ActionError, a user account record (id, nickname, coin count and skin), and an
 * account-updated event that nests that record. The file also holds the two TypeModel hooks that
 * route work to these serializers. GetKeyImpl turns a CLR Type into an integer key by looking it
 * up in knownTypes, and Serialize switches on that key to cast the object and call the matching
 * Write overload, so each key and its type must stay paired. Each Read loops over field headers
 * until the reader returns zero, creates its target lazily, registers it with NoteObject and keeps
 * unknown fields as extension data. Each Write emits known fields in field-number order, then
 * appends those stored unknown fields.
 */
using System;
using ProtoBuf.Meta;

	public sealed partial class LorleTix : ProtoBuf.Meta.TypeModel
	{
		/// <summary>
		/// Inverse of the Write below: wire numbers 1 to 54 decode to the same ActionError members
		/// they were written from, for example 54 back to UNUSABLE_BLOCK_USED. Returns a, or a new
		/// instance when a is null.
		/// </summary>
		private static protocol.pUseBlockFailedEvent Read(protocol.pUseBlockFailedEvent a, ProtoBuf.ProtoReader b)
		{
			int num;
			while((num=b.ReadFieldHeader()) > 0)
				switch (num)
				{
					// A repeated field 1 overwrites error_code each time, so the last occurrence
					// in the stream wins.
					case 1:
						if(a == null) ProtoBuf.ProtoReader.NoteObject(a=new protocol.pUseBlockFailedEvent(), b);
						// Read as a signed 32-bit varint before being mapped to an enum member.
						int val = b.ReadInt32();
						protocol.ActionError muaTemp;
						switch (val)
						{
							case 1: muaTemp = protocol.ActionError.USER_NOT_LOGGED_IN; break;
							case 2: muaTemp = protocol.ActionError.ACTION_UNSUPPORTED; break;
							case 3: muaTemp = protocol.ActionError.INVALID_NICKNAME; break;
							case 4: muaTemp = protocol.ActionError.INVALID_DEVICE_ID; break;
							case 5: muaTemp = protocol.ActionError.DOUBLE_LOGIN; break;
							case 6: muaTemp = protocol.ActionError.NICKNAME_EXISTS; break;
							case 7: muaTemp = protocol.ActionError.BAD_CREDENTIALS; break;
							case 8: muaTemp = protocol.ActionError.MAP_NOT_JOINED; break;
							case 9: muaTemp = protocol.ActionError.DOUBLE_JOIN_MAP; break;
							case 10: muaTemp = protocol.ActionError.PLAYER_LIMIT_EXCEEDED; break;
							case 11: muaTemp = protocol.ActionError.PLAYER_MOVE_FAILED; break;
							case 12: muaTemp = protocol.ActionError.NONSUBSCRIBED_CHUNK; break;
							case 13: muaTemp = protocol.ActionError.PUT_BLOCK_FAILED; break;
							case 14: muaTemp = protocol.ActionError.INTERNAL_SERVER; break;
							case 15: muaTemp = protocol.ActionError.INVALID_CHAT_MESSAGE; break;
							case 16: muaTemp = protocol.ActionError.SUBSCRIBED_CHUNKS_LIMIT_REACHED; break;
							case 17: muaTemp = protocol.ActionError.CHANGE_WEAPON_WITHOUT_WEAPON; break;
							case 18: muaTemp = protocol.ActionError.NON_WEAPON_HAND_ACTION_WITH_WEAPON; break;
							case 19: muaTemp = protocol.ActionError.UNSUBSCRIBE_FROM_CURRENT_CHUNK; break;
							case 20: muaTemp = protocol.ActionError.MOVE_STEP_EXCEEDED; break;
							case 21: muaTemp = protocol.ActionError.INVALID_MOVE_TIME; break;
							case 22: muaTemp = protocol.ActionError.INVALID_PLAYER_POSITION; break;
							case 23: muaTemp = protocol.ActionError.MOVE_SPEED_EXCEEDED; break;
							case 24: muaTemp = protocol.ActionError.RESTORE_USER_SESSION_FAILED; break;
							case 25: muaTemp = protocol.ActionError.BANNED_USER; break;
							case 26: muaTemp = protocol.ActionError.PERMANENTLY_BANNED_USER; break;
							case 27: muaTemp = protocol.ActionError.BAD_WORD; break;
							case 28: muaTemp = protocol.ActionError.SPAWN_ZONE_RESTRICTION; break;
							case 29: muaTemp = protocol.ActionError.INVALID_BLOCK_INDEX; break;
							case 30: muaTemp = protocol.ActionError.INVALID_BLOCK_TYPE; break;
							case 31: muaTemp = protocol.ActionError.INVALID_BLOCK_DATA; break;
							case 32: muaTemp = protocol.ActionError.PUT_BLOCK_DISTANCE_EXCEEDED; break;
							case 33: muaTemp = protocol.ActionError.BASEMENT_NOT_SPECIFIED; break;
							case 34: muaTemp = protocol.ActionError.ILLEGAL_BLOCK_POSITION; break;
							case 35: muaTemp = protocol.ActionError.ILLEGAL_BASEMENT; break;
							case 36: muaTemp = protocol.ActionError.BLOCK_REPLACEMENT; break;
							case 37: muaTemp = protocol.ActionError.IMMUTABLE_BLOCK; break;
							case 38: muaTemp = protocol.ActionError.IMMUTABLE_BLOCK_POSITION; break;
							case 39: muaTemp = protocol.ActionError.INSUFFICIENT_FUNDS; break;
							case 40: muaTemp = protocol.ActionError.PRIVATE_CHUNK_RESTRICTION; break;
							case 41: muaTemp = protocol.ActionError.NO_CORPULENT_BASEMENT; break;
							case 42: muaTemp = protocol.ActionError.DUPLICATE_TRANSACTION; break;
							case 43: muaTemp = protocol.ActionError.USER_NOT_FOUND; break;
							case 44: muaTemp = protocol.ActionError.DB_TRANSACTION_FAILED; break;
							case 45: muaTemp = protocol.ActionError.ILLEGAL_COINS_VALUE; break;
							case 46: muaTemp = protocol.ActionError.INVALID_TRANSACTION_ID; break;
							case 47: muaTemp = protocol.ActionError.FORBIDDEN_RENT_ZONE; break;
							case 48: muaTemp = protocol.ActionError.INVALID_IAP_REQUEST; break;
							case 49: muaTemp = protocol.ActionError.IAP_REQUEST_FAILED; break;
							case 50: muaTemp = protocol.ActionError.IAP_SERVICE_UNAVAILABLE; break;
							case 51: muaTemp = protocol.ActionError.INVALID_REQUEST; break;
							case 52: muaTemp = protocol.ActionError.CONNECTION_ERROR; break;
							case 53: muaTemp = protocol.ActionError.UNKNOWN_USER; break;
							case 54: muaTemp = protocol.ActionError.UNUSABLE_BLOCK_USED; break;
							// Wire numbers outside 1 to 54 throw through ThrowEnumException. The
							// default assignment after it satisfies C#'s definite-assignment rule,
							// so muaTemp has a value on every path before it is stored.
							default: b.ThrowEnumException(typeof(protocol.ActionError), val); muaTemp = default(protocol.ActionError); break;
						}
						a.error_code = muaTemp;
						break;
					// Unknown field numbers are kept on the object as extension data so that Write
					// can emit them again unchanged.
					default:
						if(a == null) ProtoBuf.ProtoReader.NoteObject(a=new protocol.pUseBlockFailedEvent(), b);
						b.AppendExtensionData(a);
						break;
				}
			// A message with no fields never enters the switch, so this is where the empty case
			// gets its instance and the method never returns null.
			if(a == null) ProtoBuf.ProtoReader.NoteObject(a=new protocol.pUseBlockFailedEvent(), b);
			return a;
		}
		/// <summary>
		/// Always writes field 1, even when error_code holds the enum's default value. a must be
		/// non-null, because GetType on null throws.
		/// </summary>
		private static void Write(protocol.pUseBlockFailedEvent a, ProtoBuf.ProtoWriter b)
		{
			// Compares the runtime type by reference. Any derived type is rejected through
			// ThrowUnexpectedSubtype, because this writer emits only the exact type's fields.
			if((object)a.GetType() != typeof(protocol.pUseBlockFailedEvent)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pUseBlockFailedEvent), a.GetType());
			var muaTemp = a.error_code;
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
			// Must mirror the switch in Read case for case. Changing a number on one side only
			// would make the other side decode a different error or throw.
			switch(muaTemp)
			{
				case protocol.ActionError.USER_NOT_LOGGED_IN: ProtoBuf.ProtoWriter.WriteInt32(1, b); break;
				case protocol.ActionError.ACTION_UNSUPPORTED: ProtoBuf.ProtoWriter.WriteInt32(2, b); break;
				case protocol.ActionError.INVALID_NICKNAME: ProtoBuf.ProtoWriter.WriteInt32(3, b); break;
				case protocol.ActionError.INVALID_DEVICE_ID: ProtoBuf.ProtoWriter.WriteInt32(4, b); break;
				case protocol.ActionError.DOUBLE_LOGIN: ProtoBuf.ProtoWriter.WriteInt32(5, b); break;
				case protocol.ActionError.NICKNAME_EXISTS: ProtoBuf.ProtoWriter.WriteInt32(6, b); break;
				case protocol.ActionError.BAD_CREDENTIALS: ProtoBuf.ProtoWriter.WriteInt32(7, b); break;
				case protocol.ActionError.MAP_NOT_JOINED: ProtoBuf.ProtoWriter.WriteInt32(8, b); break;
				case protocol.ActionError.DOUBLE_JOIN_MAP: ProtoBuf.ProtoWriter.WriteInt32(9, b); break;
				case protocol.ActionError.PLAYER_LIMIT_EXCEEDED: ProtoBuf.ProtoWriter.WriteInt32(10, b); break;
				case protocol.ActionError.PLAYER_MOVE_FAILED: ProtoBuf.ProtoWriter.WriteInt32(11, b); break;
				case protocol.ActionError.NONSUBSCRIBED_CHUNK: ProtoBuf.ProtoWriter.WriteInt32(12, b); break;
				case protocol.ActionError.PUT_BLOCK_FAILED: ProtoBuf.ProtoWriter.WriteInt32(13, b); break;
				case protocol.ActionError.INTERNAL_SERVER: ProtoBuf.ProtoWriter.WriteInt32(14, b); break;
				case protocol.ActionError.INVALID_CHAT_MESSAGE: ProtoBuf.ProtoWriter.WriteInt32(15, b); break;
				case protocol.ActionError.SUBSCRIBED_CHUNKS_LIMIT_REACHED: ProtoBuf.ProtoWriter.WriteInt32(16, b); break;
				case protocol.ActionError.CHANGE_WEAPON_WITHOUT_WEAPON: ProtoBuf.ProtoWriter.WriteInt32(17, b); break;
				case protocol.ActionError.NON_WEAPON_HAND_ACTION_WITH_WEAPON: ProtoBuf.ProtoWriter.WriteInt32(18, b); break;
				case protocol.ActionError.UNSUBSCRIBE_FROM_CURRENT_CHUNK: ProtoBuf.ProtoWriter.WriteInt32(19, b); break;
				case protocol.ActionError.MOVE_STEP_EXCEEDED: ProtoBuf.ProtoWriter.WriteInt32(20, b); break;
				case protocol.ActionError.INVALID_MOVE_TIME: ProtoBuf.ProtoWriter.WriteInt32(21, b); break;
				case protocol.ActionError.INVALID_PLAYER_POSITION: ProtoBuf.ProtoWriter.WriteInt32(22, b); break;
				case protocol.ActionError.MOVE_SPEED_EXCEEDED: ProtoBuf.ProtoWriter.WriteInt32(23, b); break;
				case protocol.ActionError.RESTORE_USER_SESSION_FAILED: ProtoBuf.ProtoWriter.WriteInt32(24, b); break;
				case protocol.ActionError.BANNED_USER: ProtoBuf.ProtoWriter.WriteInt32(25, b); break;
				case protocol.ActionError.PERMANENTLY_BANNED_USER: ProtoBuf.ProtoWriter.WriteInt32(26, b); break;
				case protocol.ActionError.BAD_WORD: ProtoBuf.ProtoWriter.WriteInt32(27, b); break;
				case protocol.ActionError.SPAWN_ZONE_RESTRICTION: ProtoBuf.ProtoWriter.WriteInt32(28, b); break;
				case protocol.ActionError.INVALID_BLOCK_INDEX: ProtoBuf.ProtoWriter.WriteInt32(29, b); break;
				case protocol.ActionError.INVALID_BLOCK_TYPE: ProtoBuf.ProtoWriter.WriteInt32(30, b); break;
				case protocol.ActionError.INVALID_BLOCK_DATA: ProtoBuf.ProtoWriter.WriteInt32(31, b); break;
				case protocol.ActionError.PUT_BLOCK_DISTANCE_EXCEEDED: ProtoBuf.ProtoWriter.WriteInt32(32, b); break;
				case protocol.ActionError.BASEMENT_NOT_SPECIFIED: ProtoBuf.ProtoWriter.WriteInt32(33, b); break;
				case protocol.ActionError.ILLEGAL_BLOCK_POSITION: ProtoBuf.ProtoWriter.WriteInt32(34, b); break;
				case protocol.ActionError.ILLEGAL_BASEMENT: ProtoBuf.ProtoWriter.WriteInt32(35, b); break;
				case protocol.ActionError.BLOCK_REPLACEMENT: ProtoBuf.ProtoWriter.WriteInt32(36, b); break;
				case protocol.ActionError.IMMUTABLE_BLOCK: ProtoBuf.ProtoWriter.WriteInt32(37, b); break;
				case protocol.ActionError.IMMUTABLE_BLOCK_POSITION: ProtoBuf.ProtoWriter.WriteInt32(38, b); break;
				case protocol.ActionError.INSUFFICIENT_FUNDS: ProtoBuf.ProtoWriter.WriteInt32(39, b); break;
				case protocol.ActionError.PRIVATE_CHUNK_RESTRICTION: ProtoBuf.ProtoWriter.WriteInt32(40, b); break;
				case protocol.ActionError.NO_CORPULENT_BASEMENT: ProtoBuf.ProtoWriter.WriteInt32(41, b); break;
				case protocol.ActionError.DUPLICATE_TRANSACTION: ProtoBuf.ProtoWriter.WriteInt32(42, b); break;
				case protocol.ActionError.USER_NOT_FOUND: ProtoBuf.ProtoWriter.WriteInt32(43, b); break;
				case protocol.ActionError.DB_TRANSACTION_FAILED: ProtoBuf.ProtoWriter.WriteInt32(44, b); break;
				case protocol.ActionError.ILLEGAL_COINS_VALUE: ProtoBuf.ProtoWriter.WriteInt32(45, b); break;
				case protocol.ActionError.INVALID_TRANSACTION_ID: ProtoBuf.ProtoWriter.WriteInt32(46, b); break;
				case protocol.ActionError.FORBIDDEN_RENT_ZONE: ProtoBuf.ProtoWriter.WriteInt32(47, b); break;
				case protocol.ActionError.INVALID_IAP_REQUEST: ProtoBuf.ProtoWriter.WriteInt32(48, b); break;
				case protocol.ActionError.IAP_REQUEST_FAILED: ProtoBuf.ProtoWriter.WriteInt32(49, b); break;
				case protocol.ActionError.IAP_SERVICE_UNAVAILABLE: ProtoBuf.ProtoWriter.WriteInt32(50, b); break;
				case protocol.ActionError.INVALID_REQUEST: ProtoBuf.ProtoWriter.WriteInt32(51, b); break;
				case protocol.ActionError.CONNECTION_ERROR: ProtoBuf.ProtoWriter.WriteInt32(52, b); break;
				case protocol.ActionError.UNKNOWN_USER: ProtoBuf.ProtoWriter.WriteInt32(53, b); break;
				case protocol.ActionError.UNUSABLE_BLOCK_USED: ProtoBuf.ProtoWriter.WriteInt32(54, b); break;
				// A value not named in the switch, such as an integer cast to ActionError, throws
				// here instead of writing a number that Read would reject.
				default: ProtoBuf.ProtoWriter.ThrowEnumException(b, muaTemp); break;
			}
			ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
		}
		/// <summary>
		/// Reads user_id, nickname, coins and skin from fields 1 to 4 in any order. Any field
		/// absent from the stream leaves the existing value on a.
		/// </summary>
		private static protocol.pUserAccountInfo Read(protocol.pUserAccountInfo a, ProtoBuf.ProtoReader b)
		{
			int num;
			while((num=b.ReadFieldHeader()) > 0)
				switch (num)
				{
					case 1:
						if(a == null) ProtoBuf.ProtoReader.NoteObject(a=new protocol.pUserAccountInfo(), b);
						// Fields 1 and 3 are 64-bit varints, so ids and coin counts beyond the
						// 32-bit range survive a round trip.
						a.user_id = b.ReadInt64();
						break;
					case 2:
						if(a == null) ProtoBuf.ProtoReader.NoteObject(a=new protocol.pUserAccountInfo(), b);
						string text = b.ReadString();
						// A null string does not overwrite the stored nickname, so an existing
						// nickname is kept in that case.
						if(text != null) a.nickname = text;
						break;
					case 3:
						if(a == null) ProtoBuf.ProtoReader.NoteObject(a=new protocol.pUserAccountInfo(), b);
						a.coins = b.ReadInt64();
						break;
					case 4:
						if(a == null) ProtoBuf.ProtoReader.NoteObject(a=new protocol.pUserAccountInfo(), b);
						// skin is a plain 32-bit varint; a later occurrence overwrites an earlier
						// one.
						int val = b.ReadInt32();
						a.skin = val;
						break;
					default:
						// Any field beyond 4 is preserved as extension data so the record can be
						// re-written without losing it.
						if(a == null) ProtoBuf.ProtoReader.NoteObject(a=new protocol.pUserAccountInfo(), b);
						b.AppendExtensionData(a);
						break;
				}
			if(a == null) ProtoBuf.ProtoReader.NoteObject(a=new protocol.pUserAccountInfo(), b);
			return a;
		}
		/// <summary>
		/// The three numeric fields are written even when zero, while nickname is skipped when
		/// null. A record with user_id 0, no nickname, coins 0 and skin 0 therefore still encodes
		/// as three one-byte headers each followed by a one-byte zero, six bytes in all.
		/// </summary>
		private static void Write(protocol.pUserAccountInfo a, ProtoBuf.ProtoWriter b)
		{
			if((object)a.GetType() != typeof(protocol.pUserAccountInfo)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pUserAccountInfo), a.GetType());
			var value = a.user_id;
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
			// WriteInt64 as a varint uses up to ten bytes, and a negative id always takes the full
			// ten.
			ProtoBuf.ProtoWriter.WriteInt64(value, b);
			var value2 = a.nickname;
			// Only a null nickname omits field 2; an empty string is still written, as a header
			// plus a zero length.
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
		/// <summary>
		/// Decodes the single nested account record. Because the record already on a is passed to
		/// the inner Read, a repeated field 1 merges into it.
		/// </summary>
		private static protocol.pUserAccountUpdatedEvent Read(protocol.pUserAccountUpdatedEvent a, ProtoBuf.ProtoReader b)
		{
			int num;
			while((num=b.ReadFieldHeader()) > 0)
				switch (num)
				{
					case 1:
						if(a == null) ProtoBuf.ProtoReader.NoteObject(a=new protocol.pUserAccountUpdatedEvent(), b);
						var value = a.user_account_info;
						// StartSubItem confines the inner Read to the nested record's bytes, and
						// EndSubItem returns to the outer message, so the record's field numbers
						// are never mistaken for this event's.
						var obj = ProtoBuf.ProtoReader.StartSubItem(b);
						var neew = Read(value, b);
						ProtoBuf.ProtoReader.EndSubItem(obj, b);
						var fusTemp = neew;
						// The inner Read always returns an instance, even for an empty record, so
						// in practice this assignment always runs once field 1 is present.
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
		/// <summary>
		/// Field 1 is written only when user_account_info is non-null, framed as a length-delimited
		/// sub-message around the pUserAccountInfo Write.
		/// </summary>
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
		/// <summary>
		/// Maps a Type to its integer key through knownTypes. A type not in the map yields -1,
		/// which tells the TypeModel that this model has no serializer for it.
		/// </summary>
		protected sealed override int GetKeyImpl(Type type)
		{
			int obj0;
			if(knownTypes.TryGetValue(type, out obj0)) return obj0;
			return -1;
		}
		/// <summary>
		/// Dispatches on the key produced by GetKeyImpl, casting value to the type handled under
		/// that key and calling its Write overload. For example, key 68 routes to the
		/// pTeleportFailedEvent writer that encodes error_code as field 1.
		/// </summary>
		protected sealed override void Serialize(int key, object value, ProtoBuf.ProtoWriter dest)
		{
			// A value whose runtime type does not match its key throws InvalidCastException from
			// the cast, and a key with no case falls out of the switch without writing anything.
			switch (key)
			{
				case 0:
					// Key 0 is the ActionError enum itself, so the enum can also be written as a
					// top-level value through its own overload.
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
					// The nested type pMessage.Type has its own key, 33, separate from pMessage at
					// 32, and is written by its own overload.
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
					// Key 74 is the last case; a new message type needs a key here and a matching
					// entry in knownTypes, or it cannot be serialized by this model.
					Write((protocol.pUserAccountUpdatedEvent)value, dest);
					break;
			}
		}
	}
