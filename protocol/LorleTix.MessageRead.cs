public sealed partial class LorleTix : ProtoBuf.Meta.TypeModel {
  /// <summary>
  /// Fills one pMessage from the reader's current message. Each field header picks a branch: field
  /// 1 is range-checked into instance.type, each numbered payload is read by the Read overload of
  /// this class for its type, and any other field number is kept as extension data. When instance
  /// is null, a new pMessage is made on the first field seen, or at the end if no field arrives, so
  /// the result is never null. Passing an existing instance merges the incoming fields into it and
  /// does not clear it first.
  /// </summary>
  private static protocol.pMessage Read(protocol.pMessage instance, ProtoBuf.ProtoReader reader) {
    // Holds the last kind that passed the range check. instance.type is assigned only inside the
    // field 1 branch, so a message with no field 1 keeps whatever type the instance already had.
    protocol.pMessage.Type v1 = default;
    int num;
    // ReadFieldHeader returns the next field number, and 0 once the current message, or the
    // sub-item the reader is bounded to, is used up; that 0 ends the loop. Fields may come in any
    // order and may repeat, and each one is handled on its own. For example, header byte 0x08
    // yields 1 (field 1, varint) and 0x12 yields 2 (field 2, length-delimited).
    while ((num = reader.ReadFieldHeader()) > 0) {
      // The payload case numbers, 2–21 and 129–169, are the same two ranges that the kind check in
      // case 1 accepts.
      switch (num) {
        // Field numbers with no case land here, for example 22 to 128, or 170 and above. The
        // instance has to exist first because the unknown bytes are stored on it.
        default: {
          // Every branch creates the message lazily, because any field may be the first one read
          // and the caller may pass null. Once it exists, later fields reuse it.
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            // Registers the new object with the reader before any field is read into it. The same
            // call appears wherever this method creates a message.
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            // From here on instance is non-null, so later branches skip creation and add to this
            // same object.
            instance = item;
          }
          // Reads the current field whatever its wire type and keeps its raw bytes on the instance
          // through IExtensible, so an unknown field survives a later write. Consuming the field
          // is required. If it were left unread, the next ReadFieldHeader would start in the
          // middle of its data.
          reader.AppendExtensionData((ProtoBuf.IExtensible)instance);
          break;
        }
        // Field 1 is the message kind, sent as a varint.
        case 1: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          // ReadInt32 decodes the varint. For example, bytes 0x82 0x01 give 130, and the single
          // byte 0x05 gives 5.
          int num2 = reader.ReadInt32();
          // Accepts exactly 2–21 and 129–169. 130 passes the second test. 0, 1, 22, 128, 170 and
          // any negative value such as -1 fail both tests.
          if ((num2 >= 2 && num2 <= 21) || (num2 >= 129 && num2 <= 169)) {
            // The cast happens only after the check, so this path never stores a number outside
            // the two accepted ranges.
            v1 = (protocol.pMessage.Type)num2;
          } else {
            // Raises protobuf-net's enum exception, which ends the whole read. instance.type keeps
            // its previous value and the rest of the stream is not read.
            reader.ThrowEnumException(typeof(protocol.pMessage.Type), num2);
          }
          // When field 1 appears more than once, each valid occurrence overwrites the previous
          // one, so the last one wins.
          instance.type = v1;
          break;
        }
        // Field 2 opens the run of nested payload fields. Every payload case follows the same
        // steps: create the instance if needed, bound the reader to the sub-message, read it with
        // the overload for its type, unbind, and store the result. Nothing here compares the
        // payload field with instance.type. A message with kind 5 and a field 2 payload therefore
        // keeps both, and several payloads may be filled at once.
        case 2: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          // StartSubItem reads the length prefix and limits the reader to that many bytes. This
          // makes the nested Read's own header loop stop at the end of the sub-message instead of
          // running into the outer fields. The token records what is needed to restore the outer
          // limit. A payload sent with a wire type other than length-delimited or group is
          // rejected here with an exception.
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          // Passes the value currently in the field. A repeated field 2 is therefore read into the
          // object already there and merges with it, rather than starting from nothing.
          protocol.pPlayerMoveAction result = Read(instance.player_move_action, reader);
          // Must be called exactly once after the nested Read, with the token from StartSubItem.
          // It moves past the sub-message and restores the outer limit. Without it, the outer loop
          // would stay bounded by the sub-message and stop early.
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          // The field is overwritten only by a non-null result, so a nested read that yields null
          // leaves an earlier value in place. The field is also reassigned only after EndSubItem
          // has returned.
          if ((object)result != null) {
            instance.player_move_action = result;
          }
          break;
        }
        // Field 3's header byte is 0x1A: 3 × 8 plus wire type 2.
        case 3: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pPutBlockAction result = Read(instance.put_block_action, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.put_block_action = result;
          }
          break;
        }
        // Field 4's header byte is 4 × 8 + 2 = 34 (0x22). Every payload header here is the field
        // number times 8, plus wire type 2 for length-delimited.
        case 4: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pSubscribeChunksAction result = Read(instance.subscribe_chunks_action, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.subscribe_chunks_action = result;
          }
          break;
        }
        // Field 5: 5 × 8 + 2 = 42, header byte 0x2A.
        case 5: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pLoginAction result = Read(instance.login_action, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.login_action = result;
          }
          break;
        }
        // Field 6: header byte 0x32 (50).
        case 6: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pSetupProtocolAction result = Read(instance.setup_protocol_action, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.setup_protocol_action = result;
          }
          break;
        }
        // Field 7: header byte 0x3A (58).
        case 7: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pJoinMapAction result = Read(instance.join_map_action, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.join_map_action = result;
          }
          break;
        }
        // Field 8: header byte 0x42 (66).
        case 8: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pUnsubscribeChunksAction result = Read(instance.unsubscribe_chunks_action, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.unsubscribe_chunks_action = result;
          }
          break;
        }
        // Field 9: header byte 0x4A (74).
        case 9: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pLeaveMapAction result = Read(instance.leave_map_action, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.leave_map_action = result;
          }
          break;
        }
        // Field 10: header byte 0x52 (82).
        case 10: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pHandAction result = Read(instance.hand_action, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.hand_action = result;
          }
          break;
        }
        // Field 11: header byte 0x5A (90).
        case 11: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pPingAction result = Read(instance.ping_action, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.ping_action = result;
          }
          break;
        }
        // Field 12: header byte 0x62 (98).
        case 12: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pRegisterAction result = Read(instance.register_action, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.register_action = result;
          }
          break;
        }
        // Field 13: header byte 0x6A (106).
        case 13: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pChatAction result = Read(instance.chat_action, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.chat_action = result;
          }
          break;
        }
        // Field 14: header byte 0x72 (114).
        case 14: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pLogoutAction result = Read(instance.logout_action, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.logout_action = result;
          }
          break;
        }
        // Field 15: 15 × 8 + 2 = 122 (0x7A). This is the largest field number whose header fits in
        // one byte, since a single varint byte holds values up to 127.
        case 15: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pRestoreUserSessionAction result = Read(instance.restore_user_session_action, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.restore_user_session_action = result;
          }
          break;
        }
        // Field 16 is the first payload with a two-byte header: 16 × 8 + 2 = 130, sent as 0x82
        // 0x01. ReadFieldHeader decodes both bytes and still returns 16.
        case 16: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pRentChunksAction result = Read(instance.rent_chunks_action, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.rent_chunks_action = result;
          }
          break;
        }
        // Field 17: 17 × 8 + 2 = 138, sent as 0x8A 0x01.
        case 17: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pRegisterCoinsPurchaseAction result = Read(instance.register_coins_purchase_action, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.register_coins_purchase_action = result;
          }
          break;
        }
        // Field 18: 146, sent as 0x92 0x01.
        case 18: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pChangeSkinAction result = Read(instance.change_skin_action, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.change_skin_action = result;
          }
          break;
        }
        // Field 19: 154, sent as 0x9A 0x01.
        case 19: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pChangeNicknameAction result = Read(instance.change_nickname_action, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.change_nickname_action = result;
          }
          break;
        }
        // Field 20: 162, sent as 0xA2 0x01.
        case 20: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pUseBlockAction result = Read(instance.use_block_action, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.use_block_action = result;
          }
          break;
        }
        // Field 21 is the last payload case in the lower range, matching the top of the 2–21 kind
        // range. Its header is 170, sent as 0xAA 0x01. Field numbers 22 through 128 have no case
        // and go to default.
        case 21: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pTeleportAction result = Read(instance.teleport_action, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.teleport_action = result;
          }
          break;
        }
        // Field 129 begins the upper range of payload cases. Its header is 129 × 8 + 2 = 1034,
        // sent as 0x8A 0x08.
        case 129: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          // Same bound read as the lower range; only the field number and the overload chosen by
          // the argument type differ.
          protocol.pPlayerMoveEvent result = Read(instance.player_move_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.player_move_event = result;
          }
          break;
        }
        // Field 130: header 1042, sent as 0x92 0x08.
        case 130: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pPutBlockEvent result = Read(instance.put_block_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.put_block_event = result;
          }
          break;
        }
        // Field 131: header 1050, sent as 0x9A 0x08.
        case 131: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pChunkDataEvent result = Read(instance.chunk_data_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.chunk_data_event = result;
          }
          break;
        }
        // Field 132: header 1058, sent as 0xA2 0x08.
        case 132: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pSetupProtocolSucceededEvent result = Read(instance.setup_protocol_succeeded_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.setup_protocol_succeeded_event = result;
          }
          break;
        }
        // Field 133: header 1066, sent as 0xAA 0x08.
        case 133: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pSetupProtocolFailedEvent result = Read(instance.setup_protocol_failed_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.setup_protocol_failed_event = result;
          }
          break;
        }
        // Field 134: header 1074, sent as 0xB2 0x08.
        case 134: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pLoginSucceededEvent result = Read(instance.login_succeeded_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.login_succeeded_event = result;
          }
          break;
        }
        // Field 135: header 1082, sent as 0xBA 0x08.
        case 135: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pLoginFailedEvent result = Read(instance.login_failed_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.login_failed_event = result;
          }
          break;
        }
        // Field 136: header 1090, sent as 0xC2 0x08.
        case 136: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pJoinMapSucceededEvent result = Read(instance.join_map_succeeded_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.join_map_succeeded_event = result;
          }
          break;
        }
        // Field 137: header 1098, sent as 0xCA 0x08.
        case 137: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pJoinMapFailedEvent result = Read(instance.join_map_failed_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.join_map_failed_event = result;
          }
          break;
        }
        // Field 138: header 1106, sent as 0xD2 0x08.
        case 138: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pIllegalActionEvent result = Read(instance.illegal_action_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.illegal_action_event = result;
          }
          break;
        }
        // Field 139: header 1114, sent as 0xDA 0x08.
        case 139: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pHandEvent result = Read(instance.hand_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.hand_event = result;
          }
          break;
        }
        // Field 140: header 1122, sent as 0xE2 0x08.
        case 140: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pNeighbourAddedEvent result = Read(instance.neighbour_added_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.neighbour_added_event = result;
          }
          break;
        }
        // Field 141: header 1130, sent as 0xEA 0x08.
        case 141: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pNeighbourRemovedEvent result = Read(instance.neighbour_removed_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.neighbour_removed_event = result;
          }
          break;
        }
        // Field 142: header 1138, sent as 0xF2 0x08.
        case 142: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pPingEvent result = Read(instance.ping_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.ping_event = result;
          }
          break;
        }
        // Field 143: header 1146, sent as 0xFA 0x08. This is the last field whose header's second
        // byte is 0x08.
        case 143: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pRegisterSucceededEvent result = Read(instance.register_succeeded_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.register_succeeded_event = result;
          }
          break;
        }
        // Field 144: header 1154 passes 9 × 128, so it is sent as 0x82 0x09.
        case 144: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pRegisterFailedEvent result = Read(instance.register_failed_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.register_failed_event = result;
          }
          break;
        }
        // Field 145: header 1162, sent as 0x8A 0x09.
        case 145: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pChatEvent result = Read(instance.chat_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.chat_event = result;
          }
          break;
        }
        // Field 146: header 1170, sent as 0x92 0x09.
        case 146: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pChatFailedEvent result = Read(instance.chat_failed_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.chat_failed_event = result;
          }
          break;
        }
        // Field 147: header 1178, sent as 0x9A 0x09.
        case 147: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pSubscribeChunksFailedEvent result = Read(instance.subscribe_chunks_failed_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.subscribe_chunks_failed_event = result;
          }
          break;
        }
        // Field 148: header 1186, sent as 0xA2 0x09.
        case 148: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pHandActionFailedEvent result = Read(instance.hand_action_failed_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.hand_action_failed_event = result;
          }
          break;
        }
        // Field 149: header 1194, sent as 0xAA 0x09.
        case 149: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pPositionChangedEvent result = Read(instance.position_changed_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.position_changed_event = result;
          }
          break;
        }
        // Field 150: header 1202, sent as 0xB2 0x09.
        case 150: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pPutBlockFailedEvent result = Read(instance.put_block_failed_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.put_block_failed_event = result;
          }
          break;
        }
        // Field 151: header 1210, sent as 0xBA 0x09.
        case 151: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pPlayerMoveFailedEvent result = Read(instance.player_move_failed_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.player_move_failed_event = result;
          }
          break;
        }
        // Field 152: header 1218, sent as 0xC2 0x09.
        case 152: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pLogoutSuccededEvent result = Read(instance.logout_succeded_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.logout_succeded_event = result;
          }
          break;
        }
        // Field 153: header 1226, sent as 0xCA 0x09.
        case 153: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pRemoteLogoutEvent result = Read(instance.remote_logout_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.remote_logout_event = result;
          }
          break;
        }
        // Field 154: header 1234, sent as 0xD2 0x09.
        case 154: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pRestoreUserSessionSucceededEvent result = Read(instance.restore_user_session_succeeded_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.restore_user_session_succeeded_event = result;
          }
          break;
        }
        // Field 155: header 1242, sent as 0xDA 0x09.
        case 155: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pRestoreUserSessionFailedEvent result = Read(instance.restore_user_session_failed_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.restore_user_session_failed_event = result;
          }
          break;
        }
        // Field 156: header 1250, sent as 0xE2 0x09.
        case 156: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pUserAccountUpdatedEvent result = Read(instance.user_account_updated_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.user_account_updated_event = result;
          }
          break;
        }
        // Field 157: header 1258, sent as 0xEA 0x09.
        case 157: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pMapLeftEvent result = Read(instance.map_left_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.map_left_event = result;
          }
          break;
        }
        // Field 158: header 1266, sent as 0xF2 0x09.
        case 158: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pRentChunksSucceededEvent result = Read(instance.rent_chunks_succeeded_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.rent_chunks_succeeded_event = result;
          }
          break;
        }
        // Field 159: header 1274, sent as 0xFA 0x09. This is the last header whose second byte is
        // 0x09.
        case 159: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pRentChunksFailedEvent result = Read(instance.rent_chunks_failed_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.rent_chunks_failed_event = result;
          }
          break;
        }
        // Field 160: header 1282 passes 10 × 128, so it is sent as 0x82 0x0A.
        case 160: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pNotificationMessageEvent result = Read(instance.notification_message_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.notification_message_event = result;
          }
          break;
        }
        // Field 161: header 1290, sent as 0x8A 0x0A.
        case 161: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pRegisterCoinsPurchaseSucceededEvent result = Read(instance.register_coins_purchase_succeeded_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.register_coins_purchase_succeeded_event = result;
          }
          break;
        }
        // Field 162: header 1298, sent as 0x92 0x0A.
        case 162: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pRegisterCoinsPurchaseFailedEvent result = Read(instance.register_coins_purchase_failed_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.register_coins_purchase_failed_event = result;
          }
          break;
        }
        // Field 163: header 1306, sent as 0x9A 0x0A.
        case 163: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pChangeSkinSucceededEvent result = Read(instance.change_skin_succeeded_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.change_skin_succeeded_event = result;
          }
          break;
        }
        // Field 164: header 1314, sent as 0xA2 0x0A.
        case 164: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pChangeSkinFailedEvent result = Read(instance.change_skin_failed_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.change_skin_failed_event = result;
          }
          break;
        }
        // Field 165: header 1322, sent as 0xAA 0x0A.
        case 165: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pChangeNicknameSucceededEvent result = Read(instance.change_nickname_succeeded_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.change_nickname_succeeded_event = result;
          }
          break;
        }
        // Field 166: header 1330, sent as 0xB2 0x0A.
        case 166: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pChangeNicknameFailedEvent result = Read(instance.change_nickname_failed_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.change_nickname_failed_event = result;
          }
          break;
        }
        // Field 167: header 1338, sent as 0xBA 0x0A.
        case 167: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pUseBlockFailedEvent result = Read(instance.use_block_failed_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.use_block_failed_event = result;
          }
          break;
        }
        // Field 168: header 1346, sent as 0xC2 0x0A.
        case 168: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pTeleportSucceededEvent result = Read(instance.teleport_succeeded_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.teleport_succeeded_event = result;
          }
          break;
        }
        // Field 169 is the last payload case, matching the top of the 129–169 kind range. Its
        // header is 1354, sent as 0xCA 0x0A. Field 170 and above go to default.
        case 169: {
          if ((object)instance == null) {
            protocol.pMessage item = new protocol.pMessage();
            ProtoBuf.ProtoReader.NoteObject((object)item, reader);
            instance = item;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          protocol.pTeleportFailedEvent result = Read(instance.teleport_failed_event, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if ((object)result != null) {
            instance.teleport_failed_event = result;
          }
          break;
        }
      }
    }
    // Reached when the loop body never ran, as with a zero-length sub-message or an empty stream
    // where ReadFieldHeader returns 0 at once. A fresh pMessage is created so the method never
    // returns null. A non-null instance passed in with no fields to read comes back unchanged.
    if ((object)instance == null) {
      protocol.pMessage item = new protocol.pMessage();
      ProtoBuf.ProtoReader.NoteObject((object)item, reader);
      instance = item;
    }
    // Returns the same reference the caller passed in, or the newly created message. Callers must
    // use this return value, because when they passed null it is the only reference to the message
    // that was read.
    return instance;
  }
}
