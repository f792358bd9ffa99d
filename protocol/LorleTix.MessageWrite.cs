#pragma warning disable 1591, 0612, 3021
using ProtoBuf;
using System;

public sealed partial class LorleTix : global::ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Writes one envelope into dest. obj must be non-null, because its runtime type is read before
	/// anything else.
	/// </summary>
	private static void Write(global::protocol.pMessage obj, global::ProtoBuf.ProtoWriter dest)
	{
		// A derived type throws here instead of being written with only the base layout; nothing
		// has reached dest yet.
		if(((object)obj).GetType() != typeof(global::protocol.pMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::protocol.pMessage), ((object)obj).GetType());
		// The type is read once and used only for the switch; the payload fields below are read
		// separately and are never compared with it.
		global::protocol.pMessage.Type val = ((global::protocol.pMessage)obj).type;
		// Field 1 with the varint wire type has tag (1 << 3) | 0 = 8, written as the single byte
		// 0x08. It is emitted for every envelope, even one whose type then fails the switch.
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
		// Each case writes the member cast to int, so the wire value is the enum's declared
		// number. The set of cases decides which type values may be sent at all.
		switch(val)
		{
		// The action members run from here through TELEPORT_ACTION, in the same order as the
		// action payload fields 2 to 21 below.
		case global::protocol.pMessage.Type.PLAYER_MOVE_ACTION:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.PLAYER_MOVE_ACTION, dest);
			break;
		case global::protocol.pMessage.Type.PUT_BLOCK_ACTION:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.PUT_BLOCK_ACTION, dest);
			break;
		case global::protocol.pMessage.Type.SUBSCRIBE_CHUNKS_ACTION:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.SUBSCRIBE_CHUNKS_ACTION, dest);
			break;
		case global::protocol.pMessage.Type.LOGIN_ACTION:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.LOGIN_ACTION, dest);
			break;
		case global::protocol.pMessage.Type.SETUP_PROTOCOL_ACTION:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.SETUP_PROTOCOL_ACTION, dest);
			break;
		case global::protocol.pMessage.Type.JOIN_MAP_ACTION:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.JOIN_MAP_ACTION, dest);
			break;
		case global::protocol.pMessage.Type.UNSUBSCRIBE_CHUNKS_ACTION:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.UNSUBSCRIBE_CHUNKS_ACTION, dest);
			break;
		case global::protocol.pMessage.Type.LEAVE_MAP_ACTION:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.LEAVE_MAP_ACTION, dest);
			break;
		case global::protocol.pMessage.Type.HAND_ACTION:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.HAND_ACTION, dest);
			break;
		case global::protocol.pMessage.Type.PING_ACTION:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.PING_ACTION, dest);
			break;
		case global::protocol.pMessage.Type.REGISTER_ACTION:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.REGISTER_ACTION, dest);
			break;
		case global::protocol.pMessage.Type.CHAT_ACTION:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.CHAT_ACTION, dest);
			break;
		case global::protocol.pMessage.Type.LOGOUT_ACTION:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.LOGOUT_ACTION, dest);
			break;
		case global::protocol.pMessage.Type.RESTORE_USER_SESSION_ACTION:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.RESTORE_USER_SESSION_ACTION, dest);
			break;
		case global::protocol.pMessage.Type.RENT_CHUNKS_ACTION:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.RENT_CHUNKS_ACTION, dest);
			break;
		case global::protocol.pMessage.Type.REGISTER_COINS_PURCHASE_ACTION:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.REGISTER_COINS_PURCHASE_ACTION, dest);
			break;
		case global::protocol.pMessage.Type.CHANGE_SKIN_ACTION:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.CHANGE_SKIN_ACTION, dest);
			break;
		case global::protocol.pMessage.Type.CHANGE_NICKNAME_ACTION:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.CHANGE_NICKNAME_ACTION, dest);
			break;
		case global::protocol.pMessage.Type.USE_BLOCK_ACTION:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.USE_BLOCK_ACTION, dest);
			break;
		case global::protocol.pMessage.Type.TELEPORT_ACTION:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.TELEPORT_ACTION, dest);
			break;
		// The event members follow, from PLAYER_MOVE_EVENT to TELEPORT_FAILED_EVENT, in the same
		// order as the event payload fields 129 to 169.
		case global::protocol.pMessage.Type.PLAYER_MOVE_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.PLAYER_MOVE_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.PUT_BLOCK_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.PUT_BLOCK_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.CHUNK_DATA_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.CHUNK_DATA_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.SETUP_PROTOCOL_SUCCEEDED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.SETUP_PROTOCOL_SUCCEEDED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.SETUP_PROTOCOL_FAILED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.SETUP_PROTOCOL_FAILED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.LOGIN_SUCCEEDED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.LOGIN_SUCCEEDED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.LOGIN_FAILED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.LOGIN_FAILED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.JOIN_MAP_SUCCEEDED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.JOIN_MAP_SUCCEEDED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.JOIN_MAP_FAILED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.JOIN_MAP_FAILED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.ILLEGAL_ACTION_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.ILLEGAL_ACTION_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.HAND_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.HAND_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.NEIGHBOUR_ADDED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.NEIGHBOUR_ADDED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.NEIGHBOUR_REMOVED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.NEIGHBOUR_REMOVED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.PING_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.PING_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.REGISTER_SUCCEEDED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.REGISTER_SUCCEEDED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.REGISTER_FAILED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.REGISTER_FAILED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.CHAT_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.CHAT_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.CHAT_FAILED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.CHAT_FAILED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.SUBSCRIBE_CHUNKS_FAILED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.SUBSCRIBE_CHUNKS_FAILED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.HAND_ACTION_FAILED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.HAND_ACTION_FAILED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.POSITION_CHANGED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.POSITION_CHANGED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.PUT_BLOCK_FAILED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.PUT_BLOCK_FAILED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.PLAYER_MOVE_FAILED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.PLAYER_MOVE_FAILED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.LOGOUT_SUCCEDED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.LOGOUT_SUCCEDED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.REMOTE_LOGOUT_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.REMOTE_LOGOUT_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.RESTORE_USER_SESSION_SUCCEEDED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.RESTORE_USER_SESSION_SUCCEEDED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.RESTORE_USER_SESSION_FAILED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.RESTORE_USER_SESSION_FAILED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.USER_ACCOUNT_UPDATED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.USER_ACCOUNT_UPDATED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.MAP_LEFT_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.MAP_LEFT_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.RENT_CHUNKS_SUCCEEDED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.RENT_CHUNKS_SUCCEEDED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.RENT_CHUNKS_FAILED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.RENT_CHUNKS_FAILED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.NOTIFICATION_MESSAGE_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.NOTIFICATION_MESSAGE_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.REGISTER_COINS_PURCHASE_SUCCEEDED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.REGISTER_COINS_PURCHASE_SUCCEEDED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.REGISTER_COINS_PURCHASE_FAILED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.REGISTER_COINS_PURCHASE_FAILED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.CHANGE_SKIN_SUCCEEDED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.CHANGE_SKIN_SUCCEEDED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.CHANGE_SKIN_FAILED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.CHANGE_SKIN_FAILED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.CHANGE_NICKNAME_SUCCEEDED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.CHANGE_NICKNAME_SUCCEEDED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.CHANGE_NICKNAME_FAILED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.CHANGE_NICKNAME_FAILED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.USE_BLOCK_FAILED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.USE_BLOCK_FAILED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.TELEPORT_SUCCEEDED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.TELEPORT_SUCCEEDED_EVENT, dest);
			break;
		case global::protocol.pMessage.Type.TELEPORT_FAILED_EVENT:
			global::ProtoBuf.ProtoWriter.WriteInt32((int)global::protocol.pMessage.Type.TELEPORT_FAILED_EVENT, dest);
			break;
		// Any value not listed above, such as an arbitrary integer cast to the enum, reaches
		// ThrowEnumException. By then the 0x08 tag is already in dest and no payload is written.
		default:
			global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, val);
			break;
		}
		// From here each payload is written only when its field is non-null, and a null field adds
		// no bytes. If several payloads are set, all of them are written, so an envelope with
		// every payload null is just the type field plus any extension data.
		global::protocol.pPlayerMoveAction pPlayerMoveAction = ((global::protocol.pMessage)obj).player_move_action;
		if (pPlayerMoveAction != null)
		{
			// Field 2 with the length-delimited wire type has tag (2 << 3) | 2 = 18, one byte
			// 0x12.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
			// StartSubItem opens a length-delimited region, and EndSubItem, given the same token,
			// closes it and fixes the length prefix. The pairs must nest in this order or the
			// enclosing lengths come out wrong.
			global::ProtoBuf.SubItemToken val2 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pPlayerMoveAction, dest);
			// Overload resolution picks Write(pPlayerMoveAction) from the local's static type; the
			// bytes that overload emits are what the prefix counts.
			Write(pPlayerMoveAction, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val2, dest);
		}
		global::protocol.pPutBlockAction pPutBlockAction = ((global::protocol.pMessage)obj).put_block_action;
		if (pPutBlockAction != null)
		{
			// Field 3 tag (3 << 3) | 2 = 26, byte 0x1A, followed by the put-block payload.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val3 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pPutBlockAction, dest);
			Write(pPutBlockAction, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val3, dest);
		}
		global::protocol.pSubscribeChunksAction pSubscribeChunksAction = ((global::protocol.pMessage)obj).subscribe_chunks_action;
		if (pSubscribeChunksAction != null)
		{
			// Field 4 tag 34, byte 0x22.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val4 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pSubscribeChunksAction, dest);
			Write(pSubscribeChunksAction, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val4, dest);
		}
		global::protocol.pLoginAction pLoginAction = ((global::protocol.pMessage)obj).login_action;
		if (pLoginAction != null)
		{
			// Field 5 tag 42 (0x2A). Write(pLoginAction) writes its own field 1 first, so a guest
			// login nests as 0x08 0x01, then 0x12 and the guest credentials; the envelope puts
			// 0x2A and the nested length in front of those bytes.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val5 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pLoginAction, dest);
			Write(pLoginAction, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val5, dest);
		}
		global::protocol.pSetupProtocolAction pSetupProtocolAction = ((global::protocol.pMessage)obj).setup_protocol_action;
		if (pSetupProtocolAction != null)
		{
			// Field 6 tag 50, byte 0x32.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val6 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pSetupProtocolAction, dest);
			Write(pSetupProtocolAction, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val6, dest);
		}
		global::protocol.pJoinMapAction pJoinMapAction = ((global::protocol.pMessage)obj).join_map_action;
		if (pJoinMapAction != null)
		{
			// Field 7 tag 58, byte 0x3A, for the join-map action.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val7 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pJoinMapAction, dest);
			Write(pJoinMapAction, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val7, dest);
		}
		global::protocol.pUnsubscribeChunksAction pUnsubscribeChunksAction = ((global::protocol.pMessage)obj).unsubscribe_chunks_action;
		if (pUnsubscribeChunksAction != null)
		{
			// Field 8 tag 66, byte 0x42.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val8 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pUnsubscribeChunksAction, dest);
			Write(pUnsubscribeChunksAction, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val8, dest);
		}
		global::protocol.pLeaveMapAction pLeaveMapAction = ((global::protocol.pMessage)obj).leave_map_action;
		if (pLeaveMapAction != null)
		{
			// Field 9 tag 74 (0x4A). Write(pLeaveMapAction) emits only extension data, so a leave
			// action with none becomes the two bytes 0x4A 0x00: the header and a zero length. The
			// field still records that the payload is present.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val9 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pLeaveMapAction, dest);
			Write(pLeaveMapAction, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val9, dest);
		}
		global::protocol.pHandAction pHandAction = ((global::protocol.pMessage)obj).hand_action;
		if (pHandAction != null)
		{
			// Field 10 tag 82, byte 0x52.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val10 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pHandAction, dest);
			Write(pHandAction, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val10, dest);
		}
		global::protocol.pPingAction pPingAction = ((global::protocol.pMessage)obj).ping_action;
		if (pPingAction != null)
		{
			// Field 11 tag 90, byte 0x5A.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val11 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pPingAction, dest);
			Write(pPingAction, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val11, dest);
		}
		global::protocol.pRegisterAction pRegisterAction = ((global::protocol.pMessage)obj).register_action;
		if (pRegisterAction != null)
		{
			// Field 12 tag 98, byte 0x62.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val12 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pRegisterAction, dest);
			Write(pRegisterAction, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val12, dest);
		}
		global::protocol.pChatAction pChatAction = ((global::protocol.pMessage)obj).chat_action;
		if (pChatAction != null)
		{
			// Field 13 tag 106, byte 0x6A.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val13 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pChatAction, dest);
			Write(pChatAction, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val13, dest);
		}
		global::protocol.pLogoutAction pLogoutAction = ((global::protocol.pMessage)obj).logout_action;
		if (pLogoutAction != null)
		{
			// Field 14 tag 114, byte 0x72.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val14 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pLogoutAction, dest);
			Write(pLogoutAction, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val14, dest);
		}
		global::protocol.pRestoreUserSessionAction pRestoreUserSessionAction = ((global::protocol.pMessage)obj).restore_user_session_action;
		if (pRestoreUserSessionAction != null)
		{
			// Field 15 tag 122 (0x7A) is the last tag that fits in one byte. Varint bytes carry
			// seven bits each, so any tag of 128 or more needs two bytes.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val15 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pRestoreUserSessionAction, dest);
			Write(pRestoreUserSessionAction, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val15, dest);
		}
		global::protocol.pRentChunksAction pRentChunksAction = ((global::protocol.pMessage)obj).rent_chunks_action;
		if (pRentChunksAction != null)
		{
			// Field 16 tag 130 = 2 + 1 × 128, written low group first with the continuation bit
			// set: 0x82 0x01.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val16 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pRentChunksAction, dest);
			Write(pRentChunksAction, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val16, dest);
		}
		global::protocol.pRegisterCoinsPurchaseAction pRegisterCoinsPurchaseAction = ((global::protocol.pMessage)obj).register_coins_purchase_action;
		if (pRegisterCoinsPurchaseAction != null)
		{
			// Field 17 tag 138 = 10 + 128, bytes 0x8A 0x01.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val17 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pRegisterCoinsPurchaseAction, dest);
			Write(pRegisterCoinsPurchaseAction, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val17, dest);
		}
		global::protocol.pChangeSkinAction pChangeSkinAction = ((global::protocol.pMessage)obj).change_skin_action;
		if (pChangeSkinAction != null)
		{
			// Field 18 tag 146, bytes 0x92 0x01.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val18 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pChangeSkinAction, dest);
			Write(pChangeSkinAction, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val18, dest);
		}
		global::protocol.pChangeNicknameAction pChangeNicknameAction = ((global::protocol.pMessage)obj).change_nickname_action;
		if (pChangeNicknameAction != null)
		{
			// Field 19 tag 154, bytes 0x9A 0x01.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val19 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pChangeNicknameAction, dest);
			Write(pChangeNicknameAction, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val19, dest);
		}
		global::protocol.pUseBlockAction pUseBlockAction = ((global::protocol.pMessage)obj).use_block_action;
		if (pUseBlockAction != null)
		{
			// Field 20 tag 162, bytes 0xA2 0x01.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val20 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pUseBlockAction, dest);
			Write(pUseBlockAction, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val20, dest);
		}
		global::protocol.pTeleportAction pTeleportAction = ((global::protocol.pMessage)obj).teleport_action;
		if (pTeleportAction != null)
		{
			// Field 21 tag 170, bytes 0xAA 0x01. This is the last action payload; this writer uses
			// no field from 22 to 128.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val21 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pTeleportAction, dest);
			Write(pTeleportAction, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val21, dest);
		}
		global::protocol.pPlayerMoveEvent pPlayerMoveEvent = ((global::protocol.pMessage)obj).player_move_event;
		if (pPlayerMoveEvent != null)
		{
			// Event payloads start at field 129. Tag (129 << 3) | 2 = 1034 = 10 + 8 × 128, written
			// as 0x8A 0x08; every event field up to 169 also fits in two tag bytes.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(129, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val22 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pPlayerMoveEvent, dest);
			Write(pPlayerMoveEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val22, dest);
		}
		global::protocol.pPutBlockEvent pPutBlockEvent = ((global::protocol.pMessage)obj).put_block_event;
		if (pPutBlockEvent != null)
		{
			// Field 130 tag 1042, bytes 0x92 0x08.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(130, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val23 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pPutBlockEvent, dest);
			Write(pPutBlockEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val23, dest);
		}
		global::protocol.pChunkDataEvent pChunkDataEvent = ((global::protocol.pMessage)obj).chunk_data_event;
		if (pChunkDataEvent != null)
		{
			// Field 131 tag 1050, bytes 0x9A 0x08. The length prefix is itself a varint, so a
			// chunk body of 200 bytes gets the two-byte prefix 0xC8 0x01.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(131, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val24 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pChunkDataEvent, dest);
			Write(pChunkDataEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val24, dest);
		}
		global::protocol.pSetupProtocolSucceededEvent pSetupProtocolSucceededEvent = ((global::protocol.pMessage)obj).setup_protocol_succeeded_event;
		if (pSetupProtocolSucceededEvent != null)
		{
			// Field 132 tag 1058, bytes 0xA2 0x08.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(132, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val25 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pSetupProtocolSucceededEvent, dest);
			Write(pSetupProtocolSucceededEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val25, dest);
		}
		global::protocol.pSetupProtocolFailedEvent pSetupProtocolFailedEvent = ((global::protocol.pMessage)obj).setup_protocol_failed_event;
		if (pSetupProtocolFailedEvent != null)
		{
			// Field 133 tag 1066, bytes 0xAA 0x08.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(133, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val26 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pSetupProtocolFailedEvent, dest);
			Write(pSetupProtocolFailedEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val26, dest);
		}
		global::protocol.pLoginSucceededEvent pLoginSucceededEvent = ((global::protocol.pMessage)obj).login_succeeded_event;
		if (pLoginSucceededEvent != null)
		{
			// Field 134 tag 1074, bytes 0xB2 0x08.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(134, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val27 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pLoginSucceededEvent, dest);
			Write(pLoginSucceededEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val27, dest);
		}
		global::protocol.pLoginFailedEvent pLoginFailedEvent = ((global::protocol.pMessage)obj).login_failed_event;
		if (pLoginFailedEvent != null)
		{
			// Field 135 tag 1082 (0xBA 0x08). Write(pLoginFailedEvent) emits the range-checked
			// code and skips a zero ban time, so code 3 with no ban nests as 0x08 0x03. The whole
			// field is then 0xBA 0x08 0x02 0x08 0x03.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(135, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val28 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pLoginFailedEvent, dest);
			Write(pLoginFailedEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val28, dest);
		}
		global::protocol.pJoinMapSucceededEvent pJoinMapSucceededEvent = ((global::protocol.pMessage)obj).join_map_succeeded_event;
		if (pJoinMapSucceededEvent != null)
		{
			// Field 136 tag 1090 (0xC2 0x08). Write(pJoinMapSucceededEvent) adds the position only
			// when it is set, so a success without one and without extension data nests as zero
			// bytes.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(136, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val29 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pJoinMapSucceededEvent, dest);
			Write(pJoinMapSucceededEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val29, dest);
		}
		global::protocol.pJoinMapFailedEvent pJoinMapFailedEvent = ((global::protocol.pMessage)obj).join_map_failed_event;
		if (pJoinMapFailedEvent != null)
		{
			// Field 137 tag 1098, bytes 0xCA 0x08, for the join-map failure.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(137, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val30 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pJoinMapFailedEvent, dest);
			Write(pJoinMapFailedEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val30, dest);
		}
		global::protocol.pIllegalActionEvent pIllegalActionEvent = ((global::protocol.pMessage)obj).illegal_action_event;
		if (pIllegalActionEvent != null)
		{
			// Field 138 tag 1106, bytes 0xD2 0x08.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(138, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val31 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pIllegalActionEvent, dest);
			Write(pIllegalActionEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val31, dest);
		}
		global::protocol.pHandEvent pHandEvent = ((global::protocol.pMessage)obj).hand_event;
		if (pHandEvent != null)
		{
			// Field 139 tag 1114, bytes 0xDA 0x08.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(139, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val32 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pHandEvent, dest);
			Write(pHandEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val32, dest);
		}
		global::protocol.pNeighbourAddedEvent pNeighbourAddedEvent = ((global::protocol.pMessage)obj).neighbour_added_event;
		if (pNeighbourAddedEvent != null)
		{
			// Field 140 tag 1122, bytes 0xE2 0x08.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(140, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val33 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pNeighbourAddedEvent, dest);
			Write(pNeighbourAddedEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val33, dest);
		}
		global::protocol.pNeighbourRemovedEvent pNeighbourRemovedEvent = ((global::protocol.pMessage)obj).neighbour_removed_event;
		if (pNeighbourRemovedEvent != null)
		{
			// Field 141 tag 1130, bytes 0xEA 0x08.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(141, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val34 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pNeighbourRemovedEvent, dest);
			Write(pNeighbourRemovedEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val34, dest);
		}
		global::protocol.pPingEvent pPingEvent = ((global::protocol.pMessage)obj).ping_event;
		if (pPingEvent != null)
		{
			// Field 142 tag 1138, bytes 0xF2 0x08.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(142, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val35 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pPingEvent, dest);
			Write(pPingEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val35, dest);
		}
		global::protocol.pRegisterSucceededEvent pRegisterSucceededEvent = ((global::protocol.pMessage)obj).register_succeeded_event;
		if (pRegisterSucceededEvent != null)
		{
			// Field 143 tag 1146, bytes 0xFA 0x08. This is the highest tag whose second byte is
			// 0x08; the next field rolls over to 0x09.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(143, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val36 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pRegisterSucceededEvent, dest);
			Write(pRegisterSucceededEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val36, dest);
		}
		global::protocol.pRegisterFailedEvent pRegisterFailedEvent = ((global::protocol.pMessage)obj).register_failed_event;
		if (pRegisterFailedEvent != null)
		{
			// Field 144 tag 1154 = 2 + 9 × 128, so the bytes become 0x82 0x09.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(144, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val37 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pRegisterFailedEvent, dest);
			Write(pRegisterFailedEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val37, dest);
		}
		global::protocol.pChatEvent pChatEvent = ((global::protocol.pMessage)obj).chat_event;
		if (pChatEvent != null)
		{
			// Field 145 tag 1162, bytes 0x8A 0x09.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(145, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val38 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pChatEvent, dest);
			Write(pChatEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val38, dest);
		}
		global::protocol.pChatFailedEvent pChatFailedEvent = ((global::protocol.pMessage)obj).chat_failed_event;
		if (pChatFailedEvent != null)
		{
			// Field 146 tag 1170, bytes 0x92 0x09.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(146, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val39 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pChatFailedEvent, dest);
			Write(pChatFailedEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val39, dest);
		}
		global::protocol.pSubscribeChunksFailedEvent pSubscribeChunksFailedEvent = ((global::protocol.pMessage)obj).subscribe_chunks_failed_event;
		if (pSubscribeChunksFailedEvent != null)
		{
			// Field 147 tag 1178, bytes 0x9A 0x09.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(147, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val40 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pSubscribeChunksFailedEvent, dest);
			Write(pSubscribeChunksFailedEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val40, dest);
		}
		global::protocol.pHandActionFailedEvent pHandActionFailedEvent = ((global::protocol.pMessage)obj).hand_action_failed_event;
		if (pHandActionFailedEvent != null)
		{
			// Field 148 tag 1186, bytes 0xA2 0x09.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(148, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val41 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pHandActionFailedEvent, dest);
			Write(pHandActionFailedEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val41, dest);
		}
		global::protocol.pPositionChangedEvent pPositionChangedEvent = ((global::protocol.pMessage)obj).position_changed_event;
		if (pPositionChangedEvent != null)
		{
			// Field 149 tag 1194, bytes 0xAA 0x09. Moving a block changes the byte layout but not
			// what a standard protobuf reader decodes, because fields may arrive in any order.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(149, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val42 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pPositionChangedEvent, dest);
			Write(pPositionChangedEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val42, dest);
		}
		global::protocol.pPutBlockFailedEvent pPutBlockFailedEvent = ((global::protocol.pMessage)obj).put_block_failed_event;
		if (pPutBlockFailedEvent != null)
		{
			// Field 150 tag 1202, bytes 0xB2 0x09.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(150, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val43 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pPutBlockFailedEvent, dest);
			Write(pPutBlockFailedEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val43, dest);
		}
		global::protocol.pPlayerMoveFailedEvent pPlayerMoveFailedEvent = ((global::protocol.pMessage)obj).player_move_failed_event;
		if (pPlayerMoveFailedEvent != null)
		{
			// Field 151 tag 1210, bytes 0xBA 0x09.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(151, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val44 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pPlayerMoveFailedEvent, dest);
			Write(pPlayerMoveFailedEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val44, dest);
		}
		global::protocol.pLogoutSuccededEvent pLogoutSuccededEvent = ((global::protocol.pMessage)obj).logout_succeded_event;
		if (pLogoutSuccededEvent != null)
		{
			// Field 152 tag 1218, bytes 0xC2 0x09.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(152, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val45 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pLogoutSuccededEvent, dest);
			Write(pLogoutSuccededEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val45, dest);
		}
		global::protocol.pRemoteLogoutEvent pRemoteLogoutEvent = ((global::protocol.pMessage)obj).remote_logout_event;
		if (pRemoteLogoutEvent != null)
		{
			// Field 153 tag 1226, bytes 0xCA 0x09.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(153, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val46 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pRemoteLogoutEvent, dest);
			Write(pRemoteLogoutEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val46, dest);
		}
		global::protocol.pRestoreUserSessionSucceededEvent pRestoreUserSessionSucceededEvent = ((global::protocol.pMessage)obj).restore_user_session_succeeded_event;
		if (pRestoreUserSessionSucceededEvent != null)
		{
			// Field 154 tag 1234, bytes 0xD2 0x09.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(154, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val47 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pRestoreUserSessionSucceededEvent, dest);
			Write(pRestoreUserSessionSucceededEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val47, dest);
		}
		global::protocol.pRestoreUserSessionFailedEvent pRestoreUserSessionFailedEvent = ((global::protocol.pMessage)obj).restore_user_session_failed_event;
		if (pRestoreUserSessionFailedEvent != null)
		{
			// Field 155 tag 1242, bytes 0xDA 0x09.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(155, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val48 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pRestoreUserSessionFailedEvent, dest);
			Write(pRestoreUserSessionFailedEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val48, dest);
		}
		global::protocol.pUserAccountUpdatedEvent pUserAccountUpdatedEvent = ((global::protocol.pMessage)obj).user_account_updated_event;
		if (pUserAccountUpdatedEvent != null)
		{
			// Field 156 tag 1250, bytes 0xE2 0x09.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(156, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val49 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pUserAccountUpdatedEvent, dest);
			Write(pUserAccountUpdatedEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val49, dest);
		}
		global::protocol.pMapLeftEvent pMapLeftEvent = ((global::protocol.pMessage)obj).map_left_event;
		if (pMapLeftEvent != null)
		{
			// Field 157 tag 1258, bytes 0xEA 0x09.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(157, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val50 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pMapLeftEvent, dest);
			Write(pMapLeftEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val50, dest);
		}
		global::protocol.pRentChunksSucceededEvent pRentChunksSucceededEvent = ((global::protocol.pMessage)obj).rent_chunks_succeeded_event;
		if (pRentChunksSucceededEvent != null)
		{
			// Field 158 tag 1266, bytes 0xF2 0x09.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(158, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val51 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pRentChunksSucceededEvent, dest);
			Write(pRentChunksSucceededEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val51, dest);
		}
		global::protocol.pRentChunksFailedEvent pRentChunksFailedEvent = ((global::protocol.pMessage)obj).rent_chunks_failed_event;
		if (pRentChunksFailedEvent != null)
		{
			// Field 159 tag 1274, bytes 0xFA 0x09; the next tag moves the second byte to 0x0A.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(159, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val52 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pRentChunksFailedEvent, dest);
			Write(pRentChunksFailedEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val52, dest);
		}
		global::protocol.pNotificationMessageEvent pNotificationMessageEvent = ((global::protocol.pMessage)obj).notification_message_event;
		if (pNotificationMessageEvent != null)
		{
			// Field 160 tag 1282 = 2 + 10 × 128, bytes 0x82 0x0A.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(160, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val53 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pNotificationMessageEvent, dest);
			Write(pNotificationMessageEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val53, dest);
		}
		global::protocol.pRegisterCoinsPurchaseSucceededEvent pRegisterCoinsPurchaseSucceededEvent = ((global::protocol.pMessage)obj).register_coins_purchase_succeeded_event;
		if (pRegisterCoinsPurchaseSucceededEvent != null)
		{
			// Field 161 tag 1290, bytes 0x8A 0x0A.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(161, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val54 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pRegisterCoinsPurchaseSucceededEvent, dest);
			Write(pRegisterCoinsPurchaseSucceededEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val54, dest);
		}
		global::protocol.pRegisterCoinsPurchaseFailedEvent pRegisterCoinsPurchaseFailedEvent = ((global::protocol.pMessage)obj).register_coins_purchase_failed_event;
		if (pRegisterCoinsPurchaseFailedEvent != null)
		{
			// Field 162 tag 1298, bytes 0x92 0x0A.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(162, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val55 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pRegisterCoinsPurchaseFailedEvent, dest);
			Write(pRegisterCoinsPurchaseFailedEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val55, dest);
		}
		global::protocol.pChangeSkinSucceededEvent pChangeSkinSucceededEvent = ((global::protocol.pMessage)obj).change_skin_succeeded_event;
		if (pChangeSkinSucceededEvent != null)
		{
			// Field 163 tag 1306, bytes 0x9A 0x0A.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(163, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val56 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pChangeSkinSucceededEvent, dest);
			Write(pChangeSkinSucceededEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val56, dest);
		}
		global::protocol.pChangeSkinFailedEvent pChangeSkinFailedEvent = ((global::protocol.pMessage)obj).change_skin_failed_event;
		if (pChangeSkinFailedEvent != null)
		{
			// Field 164 tag 1314, bytes 0xA2 0x0A.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(164, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val57 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pChangeSkinFailedEvent, dest);
			Write(pChangeSkinFailedEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val57, dest);
		}
		global::protocol.pChangeNicknameSucceededEvent pChangeNicknameSucceededEvent = ((global::protocol.pMessage)obj).change_nickname_succeeded_event;
		if (pChangeNicknameSucceededEvent != null)
		{
			// Field 165 tag 1322, bytes 0xAA 0x0A.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(165, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val58 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pChangeNicknameSucceededEvent, dest);
			Write(pChangeNicknameSucceededEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val58, dest);
		}
		global::protocol.pChangeNicknameFailedEvent pChangeNicknameFailedEvent = ((global::protocol.pMessage)obj).change_nickname_failed_event;
		if (pChangeNicknameFailedEvent != null)
		{
			// Field 166 tag 1330, bytes 0xB2 0x0A.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(166, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val59 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pChangeNicknameFailedEvent, dest);
			Write(pChangeNicknameFailedEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val59, dest);
		}
		global::protocol.pUseBlockFailedEvent pUseBlockFailedEvent = ((global::protocol.pMessage)obj).use_block_failed_event;
		if (pUseBlockFailedEvent != null)
		{
			// Field 167 tag 1338, bytes 0xBA 0x0A.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(167, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val60 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pUseBlockFailedEvent, dest);
			Write(pUseBlockFailedEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val60, dest);
		}
		global::protocol.pTeleportSucceededEvent pTeleportSucceededEvent = ((global::protocol.pMessage)obj).teleport_succeeded_event;
		if (pTeleportSucceededEvent != null)
		{
			// Field 168 tag 1346, bytes 0xC2 0x0A.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(168, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val61 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pTeleportSucceededEvent, dest);
			Write(pTeleportSucceededEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val61, dest);
		}
		global::protocol.pTeleportFailedEvent pTeleportFailedEvent = ((global::protocol.pMessage)obj).teleport_failed_event;
		if (pTeleportFailedEvent != null)
		{
			// Field 169 tag 1354, bytes 0xCA 0x0A; this is the highest field number this writer
			// emits.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(169, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken val62 = global::ProtoBuf.ProtoWriter.StartSubItem((object)pTeleportFailedEvent, dest);
			Write(pTeleportFailedEvent, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(val62, dest);
		}
		// Any extension data held by the envelope is appended after all the known fields. Field
		// numbers this writer does not name, such as 22 to 128 or anything above 169, can reach
		// the output only this way.
		global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
	}
}
