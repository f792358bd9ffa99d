/*
 * Carries any one protocol message as a protobuf-net contract: a required type field numbered 1,
 * plus a nullable sub-message slot for each kind, where every slot's field number equals the Type
 * value of the same name. Slots 2 to 21 hold the actions and 129 to 169 hold the events, and a
 * slot left null is not written. Nothing here links type to the slots, so any mix of slots may be
 * set and each non-null one is written. Keeping type and the filled slot in agreement falls to the
 * code that builds and reads messages. Unmapped fields read from the wire are held in an extension
 * object.
 */
namespace protocol
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"pMessage")]
  public partial class pMessage : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net can create instances through this parameterless constructor when reading, and
    /// then assigns only the fields present in the bytes, so every slot absent from the input stays
    /// null.
    /// </summary>
    public pMessage() {}

    /// <summary>
    /// _type starts at 0, and no Type member has that value because the lowest is 2, so a freshly
    /// built message carries no valid kind until type is assigned.
    /// </summary>
    private pMessage.Type _type;
    /// <summary>
    /// Field 1 is marked required, so protobuf-net always writes it. TwosComplement sends the
    /// enum's int value as a plain varint after key byte 8 (1 &lt;&lt; 3 | 0): one byte for the
    /// actions 2 to 21 and two for the events, e.g. 129 becomes 0x81 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public pMessage.Type type
    {
      // Returns the stored value unchanged, so after a read it is whatever field 1 held.
      get { return _type; }
      // The setter accepts any int cast to Type, named or not, and does not check that the
      // matching slot is filled.
      set { _type = value; }
    }

    /// <summary>
    /// Each payload slot starts null, and a null slot is left off the wire entirely, so a message
    /// costs bytes only for the slots actually assigned.
    /// </summary>
    private pPlayerMoveAction _player_move_action = null;
    /// <summary>
    /// Nested messages use wire type 2. For field 2 the key is 2 &lt;&lt; 3 | 2 = 18, one byte,
    /// followed by a varint byte count of the pPlayerMoveAction encoding and then those bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"player_move_action", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pPlayerMoveAction player_move_action
    {
      // Returns null after a read whose bytes held no field 2.
      get { return _player_move_action; }
      // The setter keeps the reference it is given and leaves type alone. Later changes to that
      // same pPlayerMoveAction object still show when the message is written, and type must be set
      // on its own.
      set { _player_move_action = value; }
    }

    /// <summary>
    /// Slot 3 and PUT_BLOCK_ACTION = 3 are linked only by their equal numbers, so renumbering one
    /// of them alone breaks the rule that every slot shares its number with a Type member.
    /// </summary>
    private pPutBlockAction _put_block_action = null;
    /// <summary>
    /// Only the number 3 reaches the wire. The Name string labels the field, as in a schema
    /// protobuf-net exports, so renaming the C# property keeps existing bytes readable while
    /// changing the number does not.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"put_block_action", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pPutBlockAction put_block_action
    {
      get { return _put_block_action; }
      set { _put_block_action = value; }
    }

    /// <summary>
    /// Field 4, key 34 (4 &lt;&lt; 3 | 2), pairs with SUBSCRIBE_CHUNKS_ACTION = 4.
    /// </summary>
    private pSubscribeChunksAction _subscribe_chunks_action = null;
    /// <summary>
    /// If field 4 occurs twice in one input, protobuf merge rules apply: the second occurrence is
    /// merged into the object built from the first rather than replacing it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"subscribe_chunks_action", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pSubscribeChunksAction subscribe_chunks_action
    {
      get { return _subscribe_chunks_action; }
      set { _subscribe_chunks_action = value; }
    }

    /// <summary>
    /// DefaultValue(null) matches the field initializer, so protobuf-net treats a null login_action
    /// as the default and writes nothing for field 5, whether the slot was never set or was set
    /// back to null.
    /// </summary>
    private pLoginAction _login_action = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"login_action", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pLoginAction login_action
    {
      get { return _login_action; }
      set { _login_action = value; }
    }

    /// <summary>
    /// Assigning this slot clears no other slot. A pMessage reused after carrying another payload
    /// therefore still writes that earlier payload unless it is set back to null.
    /// </summary>
    private pSetupProtocolAction _setup_protocol_action = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"setup_protocol_action", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pSetupProtocolAction setup_protocol_action
    {
      get { return _setup_protocol_action; }
      set { _setup_protocol_action = value; }
    }

    /// <summary>
    /// Field 7 pairs with JOIN_MAP_ACTION = 7, and its key byte is 7 &lt;&lt; 3 | 2 = 58.
    /// </summary>
    private pJoinMapAction _join_map_action = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"join_map_action", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pJoinMapAction join_map_action
    {
      get { return _join_map_action; }
      set { _join_map_action = value; }
    }

    /// <summary>
    /// Field 8, key 66, pairs with UNSUBSCRIBE_CHUNKS_ACTION = 8.
    /// </summary>
    private pUnsubscribeChunksAction _unsubscribe_chunks_action = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"unsubscribe_chunks_action", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pUnsubscribeChunksAction unsubscribe_chunks_action
    {
      get { return _unsubscribe_chunks_action; }
      set { _unsubscribe_chunks_action = value; }
    }

    /// <summary>
    /// Field 9, key 74, pairs with LEAVE_MAP_ACTION = 9, while the slot for map_left_event sits at
    /// 157 in the event range.
    /// </summary>
    private pLeaveMapAction _leave_map_action = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"leave_map_action", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pLeaveMapAction leave_map_action
    {
      get { return _leave_map_action; }
      set { _leave_map_action = value; }
    }

    /// <summary>
    /// Field 10 pairs with HAND_ACTION = 10, while hand_event and hand_action_failed_event are
    /// separate slots at 139 and 148.
    /// </summary>
    private pHandAction _hand_action = null;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"hand_action", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pHandAction hand_action
    {
      get { return _hand_action; }
      set { _hand_action = value; }
    }

    /// <summary>
    /// Field 11, key 90, pairs with PING_ACTION = 11, and ping_event sits at 142.
    /// </summary>
    private pPingAction _ping_action = null;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"ping_action", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pPingAction ping_action
    {
      get { return _ping_action; }
      set { _ping_action = value; }
    }

    /// <summary>
    /// Field 12, key 98, pairs with REGISTER_ACTION = 12, and register_succeeded_event and
    /// register_failed_event follow at 143 and 144.
    /// </summary>
    private pRegisterAction _register_action = null;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"register_action", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pRegisterAction register_action
    {
      get { return _register_action; }
      set { _register_action = value; }
    }

    /// <summary>
    /// Field 13, key 106, pairs with CHAT_ACTION = 13.
    /// </summary>
    private pChatAction _chat_action = null;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"chat_action", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pChatAction chat_action
    {
      get { return _chat_action; }
      set { _chat_action = value; }
    }

    /// <summary>
    /// Field 14, key 114, pairs with LOGOUT_ACTION = 14.
    /// </summary>
    private pLogoutAction _logout_action = null;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"logout_action", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pLogoutAction logout_action
    {
      get { return _logout_action; }
      set { _logout_action = value; }
    }

    private pRestoreUserSessionAction _restore_user_session_action = null;
    /// <summary>
    /// Field 15 is the last number whose key fits in one byte: 15 &lt;&lt; 3 | 2 = 122, still below
    /// 128.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"restore_user_session_action", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pRestoreUserSessionAction restore_user_session_action
    {
      get { return _restore_user_session_action; }
      set { _restore_user_session_action = value; }
    }

    private pRentChunksAction _rent_chunks_action = null;
    /// <summary>
    /// From field 16 on, the key needs two varint bytes: 16 &lt;&lt; 3 | 2 = 130 is written 0x82
    /// 0x01. Each slot numbered 16 or above therefore spends one byte more on its key than slots 2
    /// to 15.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"rent_chunks_action", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pRentChunksAction rent_chunks_action
    {
      get { return _rent_chunks_action; }
      set { _rent_chunks_action = value; }
    }

    private pRegisterCoinsPurchaseAction _register_coins_purchase_action = null;
    /// <summary>
    /// Field 17, key 138 written 0x8A 0x01, pairs with REGISTER_COINS_PURCHASE_ACTION = 17.
    /// </summary>
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"register_coins_purchase_action", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pRegisterCoinsPurchaseAction register_coins_purchase_action
    {
      get { return _register_coins_purchase_action; }
      set { _register_coins_purchase_action = value; }
    }

    private pChangeSkinAction _change_skin_action = null;
    /// <summary>
    /// Field 18 pairs with CHANGE_SKIN_ACTION = 18, and the change_skin outcome slots sit at 163
    /// and 164.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"change_skin_action", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pChangeSkinAction change_skin_action
    {
      get { return _change_skin_action; }
      set { _change_skin_action = value; }
    }

    private pChangeNicknameAction _change_nickname_action = null;
    /// <summary>
    /// Field 19 pairs with CHANGE_NICKNAME_ACTION = 19, and the change_nickname outcome slots sit
    /// at 165 and 166.
    /// </summary>
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"change_nickname_action", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pChangeNicknameAction change_nickname_action
    {
      get { return _change_nickname_action; }
      set { _change_nickname_action = value; }
    }

    private pUseBlockAction _use_block_action = null;
    /// <summary>
    /// Field 20 pairs with USE_BLOCK_ACTION = 20, and use_block_failed_event sits at 167.
    /// </summary>
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"use_block_action", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pUseBlockAction use_block_action
    {
      get { return _use_block_action; }
      set { _use_block_action = value; }
    }

    private pTeleportAction _teleport_action = null;
    /// <summary>
    /// Field 21 is the highest action number. Numbers 22 through 128 are used by neither a slot nor
    /// a Type member, so a new kind needs one free number given both to its ProtoMember and to its
    /// Type member.
    /// </summary>
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"teleport_action", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pTeleportAction teleport_action
    {
      get { return _teleport_action; }
      set { _teleport_action = value; }
    }

    private pPlayerMoveEvent _player_move_event = null;
    /// <summary>
    /// Event slots begin at 129: the key 129 &lt;&lt; 3 | 2 = 1034 is written 0x8A 0x08, and the
    /// type value 129 is 0x81 0x01. An event thus spends two bytes more on these than an action
    /// numbered 2 to 15.
    /// </summary>
    [global::ProtoBuf.ProtoMember(129, IsRequired = false, Name=@"player_move_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pPlayerMoveEvent player_move_event
    {
      get { return _player_move_event; }
      set { _player_move_event = value; }
    }

    private pPutBlockEvent _put_block_event = null;
    /// <summary>
    /// Field 130 pairs with PUT_BLOCK_EVENT = 130, and put_block_failed_event is a separate slot at
    /// 150.
    /// </summary>
    [global::ProtoBuf.ProtoMember(130, IsRequired = false, Name=@"put_block_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pPutBlockEvent put_block_event
    {
      get { return _put_block_event; }
      set { _put_block_event = value; }
    }

    private pChunkDataEvent _chunk_data_event = null;
    /// <summary>
    /// Field 131 pairs with CHUNK_DATA_EVENT = 131. The length prefix before the nested bytes is a
    /// varint as well, so a 300-byte pChunkDataEvent body is prefixed 0xAC 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(131, IsRequired = false, Name=@"chunk_data_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pChunkDataEvent chunk_data_event
    {
      get { return _chunk_data_event; }
      set { _chunk_data_event = value; }
    }

    private pSetupProtocolSucceededEvent _setup_protocol_succeeded_event = null;
    /// <summary>
    /// Fields 132 and 133 pair with SETUP_PROTOCOL_SUCCEEDED_EVENT and SETUP_PROTOCOL_FAILED_EVENT.
    /// They are separate slots, so nothing stops both being non-null in one message, and then both
    /// are written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(132, IsRequired = false, Name=@"setup_protocol_succeeded_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pSetupProtocolSucceededEvent setup_protocol_succeeded_event
    {
      get { return _setup_protocol_succeeded_event; }
      set { _setup_protocol_succeeded_event = value; }
    }

    private pSetupProtocolFailedEvent _setup_protocol_failed_event = null;
    [global::ProtoBuf.ProtoMember(133, IsRequired = false, Name=@"setup_protocol_failed_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pSetupProtocolFailedEvent setup_protocol_failed_event
    {
      get { return _setup_protocol_failed_event; }
      set { _setup_protocol_failed_event = value; }
    }

    private pLoginSucceededEvent _login_succeeded_event = null;
    /// <summary>
    /// Fields 134 and 135 pair with LOGIN_SUCCEEDED_EVENT and LOGIN_FAILED_EVENT.
    /// </summary>
    [global::ProtoBuf.ProtoMember(134, IsRequired = false, Name=@"login_succeeded_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pLoginSucceededEvent login_succeeded_event
    {
      get { return _login_succeeded_event; }
      set { _login_succeeded_event = value; }
    }

    private pLoginFailedEvent _login_failed_event = null;
    [global::ProtoBuf.ProtoMember(135, IsRequired = false, Name=@"login_failed_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pLoginFailedEvent login_failed_event
    {
      get { return _login_failed_event; }
      set { _login_failed_event = value; }
    }

    private pJoinMapSucceededEvent _join_map_succeeded_event = null;
    /// <summary>
    /// Fields 136 and 137 pair with JOIN_MAP_SUCCEEDED_EVENT and JOIN_MAP_FAILED_EVENT.
    /// </summary>
    [global::ProtoBuf.ProtoMember(136, IsRequired = false, Name=@"join_map_succeeded_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pJoinMapSucceededEvent join_map_succeeded_event
    {
      get { return _join_map_succeeded_event; }
      set { _join_map_succeeded_event = value; }
    }

    private pJoinMapFailedEvent _join_map_failed_event = null;
    [global::ProtoBuf.ProtoMember(137, IsRequired = false, Name=@"join_map_failed_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pJoinMapFailedEvent join_map_failed_event
    {
      get { return _join_map_failed_event; }
      set { _join_map_failed_event = value; }
    }

    private pIllegalActionEvent _illegal_action_event = null;
    /// <summary>
    /// Field 138 pairs with ILLEGAL_ACTION_EVENT = 138.
    /// </summary>
    [global::ProtoBuf.ProtoMember(138, IsRequired = false, Name=@"illegal_action_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pIllegalActionEvent illegal_action_event
    {
      get { return _illegal_action_event; }
      set { _illegal_action_event = value; }
    }

    private pHandEvent _hand_event = null;
    /// <summary>
    /// Field 139 pairs with HAND_EVENT = 139.
    /// </summary>
    [global::ProtoBuf.ProtoMember(139, IsRequired = false, Name=@"hand_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pHandEvent hand_event
    {
      get { return _hand_event; }
      set { _hand_event = value; }
    }

    private pNeighbourAddedEvent _neighbour_added_event = null;
    /// <summary>
    /// Fields 140 and 141 pair with NEIGHBOUR_ADDED_EVENT and NEIGHBOUR_REMOVED_EVENT.
    /// </summary>
    [global::ProtoBuf.ProtoMember(140, IsRequired = false, Name=@"neighbour_added_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pNeighbourAddedEvent neighbour_added_event
    {
      get { return _neighbour_added_event; }
      set { _neighbour_added_event = value; }
    }

    private pNeighbourRemovedEvent _neighbour_removed_event = null;
    [global::ProtoBuf.ProtoMember(141, IsRequired = false, Name=@"neighbour_removed_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pNeighbourRemovedEvent neighbour_removed_event
    {
      get { return _neighbour_removed_event; }
      set { _neighbour_removed_event = value; }
    }

    private pPingEvent _ping_event = null;
    /// <summary>
    /// Field 142, key 1138 written 0xF2 0x08, pairs with PING_EVENT = 142.
    /// </summary>
    [global::ProtoBuf.ProtoMember(142, IsRequired = false, Name=@"ping_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pPingEvent ping_event
    {
      get { return _ping_event; }
      set { _ping_event = value; }
    }

    private pRegisterSucceededEvent _register_succeeded_event = null;
    [global::ProtoBuf.ProtoMember(143, IsRequired = false, Name=@"register_succeeded_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pRegisterSucceededEvent register_succeeded_event
    {
      get { return _register_succeeded_event; }
      set { _register_succeeded_event = value; }
    }

    private pRegisterFailedEvent _register_failed_event = null;
    [global::ProtoBuf.ProtoMember(144, IsRequired = false, Name=@"register_failed_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pRegisterFailedEvent register_failed_event
    {
      get { return _register_failed_event; }
      set { _register_failed_event = value; }
    }

    private pChatEvent _chat_event = null;
    /// <summary>
    /// Fields 145 and 146 pair with CHAT_EVENT and CHAT_FAILED_EVENT.
    /// </summary>
    [global::ProtoBuf.ProtoMember(145, IsRequired = false, Name=@"chat_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pChatEvent chat_event
    {
      get { return _chat_event; }
      set { _chat_event = value; }
    }

    private pChatFailedEvent _chat_failed_event = null;
    [global::ProtoBuf.ProtoMember(146, IsRequired = false, Name=@"chat_failed_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pChatFailedEvent chat_failed_event
    {
      get { return _chat_failed_event; }
      set { _chat_failed_event = value; }
    }

    private pSubscribeChunksFailedEvent _subscribe_chunks_failed_event = null;
    /// <summary>
    /// Field 147 pairs with SUBSCRIBE_CHUNKS_FAILED_EVENT, and no slot is named for an unsubscribe
    /// outcome.
    /// </summary>
    [global::ProtoBuf.ProtoMember(147, IsRequired = false, Name=@"subscribe_chunks_failed_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pSubscribeChunksFailedEvent subscribe_chunks_failed_event
    {
      get { return _subscribe_chunks_failed_event; }
      set { _subscribe_chunks_failed_event = value; }
    }

    private pHandActionFailedEvent _hand_action_failed_event = null;
    /// <summary>
    /// Field 148 pairs with HAND_ACTION_FAILED_EVENT = 148.
    /// </summary>
    [global::ProtoBuf.ProtoMember(148, IsRequired = false, Name=@"hand_action_failed_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pHandActionFailedEvent hand_action_failed_event
    {
      get { return _hand_action_failed_event; }
      set { _hand_action_failed_event = value; }
    }

    private pPositionChangedEvent _position_changed_event = null;
    /// <summary>
    /// Field 149 pairs with POSITION_CHANGED_EVENT = 149.
    /// </summary>
    [global::ProtoBuf.ProtoMember(149, IsRequired = false, Name=@"position_changed_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pPositionChangedEvent position_changed_event
    {
      get { return _position_changed_event; }
      set { _position_changed_event = value; }
    }

    private pPutBlockFailedEvent _put_block_failed_event = null;
    /// <summary>
    /// Field 150 pairs with PUT_BLOCK_FAILED_EVENT, and 151 with PLAYER_MOVE_FAILED_EVENT.
    /// </summary>
    [global::ProtoBuf.ProtoMember(150, IsRequired = false, Name=@"put_block_failed_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pPutBlockFailedEvent put_block_failed_event
    {
      get { return _put_block_failed_event; }
      set { _put_block_failed_event = value; }
    }

    private pPlayerMoveFailedEvent _player_move_failed_event = null;
    [global::ProtoBuf.ProtoMember(151, IsRequired = false, Name=@"player_move_failed_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pPlayerMoveFailedEvent player_move_failed_event
    {
      get { return _player_move_failed_event; }
      set { _player_move_failed_event = value; }
    }

    private pLogoutSuccededEvent _logout_succeded_event = null;
    /// <summary>
    /// Field 152 pairs with LOGOUT_SUCCEDED_EVENT = 152, and field 153 with REMOTE_LOGOUT_EVENT.
    /// </summary>
    [global::ProtoBuf.ProtoMember(152, IsRequired = false, Name=@"logout_succeded_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pLogoutSuccededEvent logout_succeded_event
    {
      get { return _logout_succeded_event; }
      set { _logout_succeded_event = value; }
    }

    private pRemoteLogoutEvent _remote_logout_event = null;
    [global::ProtoBuf.ProtoMember(153, IsRequired = false, Name=@"remote_logout_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pRemoteLogoutEvent remote_logout_event
    {
      get { return _remote_logout_event; }
      set { _remote_logout_event = value; }
    }

    private pRestoreUserSessionSucceededEvent _restore_user_session_succeeded_event = null;
    /// <summary>
    /// Fields 154 and 155 pair with RESTORE_USER_SESSION_SUCCEEDED_EVENT and
    /// RESTORE_USER_SESSION_FAILED_EVENT.
    /// </summary>
    [global::ProtoBuf.ProtoMember(154, IsRequired = false, Name=@"restore_user_session_succeeded_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pRestoreUserSessionSucceededEvent restore_user_session_succeeded_event
    {
      get { return _restore_user_session_succeeded_event; }
      set { _restore_user_session_succeeded_event = value; }
    }

    private pRestoreUserSessionFailedEvent _restore_user_session_failed_event = null;
    [global::ProtoBuf.ProtoMember(155, IsRequired = false, Name=@"restore_user_session_failed_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pRestoreUserSessionFailedEvent restore_user_session_failed_event
    {
      get { return _restore_user_session_failed_event; }
      set { _restore_user_session_failed_event = value; }
    }

    private pUserAccountUpdatedEvent _user_account_updated_event = null;
    /// <summary>
    /// Field 156 pairs with USER_ACCOUNT_UPDATED_EVENT = 156.
    /// </summary>
    [global::ProtoBuf.ProtoMember(156, IsRequired = false, Name=@"user_account_updated_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pUserAccountUpdatedEvent user_account_updated_event
    {
      get { return _user_account_updated_event; }
      set { _user_account_updated_event = value; }
    }

    private pMapLeftEvent _map_left_event = null;
    /// <summary>
    /// Field 157 pairs with MAP_LEFT_EVENT = 157.
    /// </summary>
    [global::ProtoBuf.ProtoMember(157, IsRequired = false, Name=@"map_left_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pMapLeftEvent map_left_event
    {
      get { return _map_left_event; }
      set { _map_left_event = value; }
    }

    private pRentChunksSucceededEvent _rent_chunks_succeeded_event = null;
    /// <summary>
    /// Fields 158 and 159 pair with RENT_CHUNKS_SUCCEEDED_EVENT and RENT_CHUNKS_FAILED_EVENT.
    /// </summary>
    [global::ProtoBuf.ProtoMember(158, IsRequired = false, Name=@"rent_chunks_succeeded_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pRentChunksSucceededEvent rent_chunks_succeeded_event
    {
      get { return _rent_chunks_succeeded_event; }
      set { _rent_chunks_succeeded_event = value; }
    }

    private pRentChunksFailedEvent _rent_chunks_failed_event = null;
    [global::ProtoBuf.ProtoMember(159, IsRequired = false, Name=@"rent_chunks_failed_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pRentChunksFailedEvent rent_chunks_failed_event
    {
      get { return _rent_chunks_failed_event; }
      set { _rent_chunks_failed_event = value; }
    }

    private pNotificationMessageEvent _notification_message_event = null;
    /// <summary>
    /// Field 160 pairs with NOTIFICATION_MESSAGE_EVENT = 160.
    /// </summary>
    [global::ProtoBuf.ProtoMember(160, IsRequired = false, Name=@"notification_message_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pNotificationMessageEvent notification_message_event
    {
      get { return _notification_message_event; }
      set { _notification_message_event = value; }
    }

    private pRegisterCoinsPurchaseSucceededEvent _register_coins_purchase_succeeded_event = null;
    /// <summary>
    /// Fields 161 and 162 pair with REGISTER_COINS_PURCHASE_SUCCEEDED_EVENT and
    /// REGISTER_COINS_PURCHASE_FAILED_EVENT.
    /// </summary>
    [global::ProtoBuf.ProtoMember(161, IsRequired = false, Name=@"register_coins_purchase_succeeded_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pRegisterCoinsPurchaseSucceededEvent register_coins_purchase_succeeded_event
    {
      get { return _register_coins_purchase_succeeded_event; }
      set { _register_coins_purchase_succeeded_event = value; }
    }

    private pRegisterCoinsPurchaseFailedEvent _register_coins_purchase_failed_event = null;
    [global::ProtoBuf.ProtoMember(162, IsRequired = false, Name=@"register_coins_purchase_failed_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pRegisterCoinsPurchaseFailedEvent register_coins_purchase_failed_event
    {
      get { return _register_coins_purchase_failed_event; }
      set { _register_coins_purchase_failed_event = value; }
    }

    private pChangeSkinSucceededEvent _change_skin_succeeded_event = null;
    /// <summary>
    /// Fields 163 to 166 pair, in order, with the CHANGE_SKIN and CHANGE_NICKNAME succeeded and
    /// failed members.
    /// </summary>
    [global::ProtoBuf.ProtoMember(163, IsRequired = false, Name=@"change_skin_succeeded_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pChangeSkinSucceededEvent change_skin_succeeded_event
    {
      get { return _change_skin_succeeded_event; }
      set { _change_skin_succeeded_event = value; }
    }

    private pChangeSkinFailedEvent _change_skin_failed_event = null;
    [global::ProtoBuf.ProtoMember(164, IsRequired = false, Name=@"change_skin_failed_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pChangeSkinFailedEvent change_skin_failed_event
    {
      get { return _change_skin_failed_event; }
      set { _change_skin_failed_event = value; }
    }

    private pChangeNicknameSucceededEvent _change_nickname_succeeded_event = null;
    [global::ProtoBuf.ProtoMember(165, IsRequired = false, Name=@"change_nickname_succeeded_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pChangeNicknameSucceededEvent change_nickname_succeeded_event
    {
      get { return _change_nickname_succeeded_event; }
      set { _change_nickname_succeeded_event = value; }
    }

    private pChangeNicknameFailedEvent _change_nickname_failed_event = null;
    [global::ProtoBuf.ProtoMember(166, IsRequired = false, Name=@"change_nickname_failed_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pChangeNicknameFailedEvent change_nickname_failed_event
    {
      get { return _change_nickname_failed_event; }
      set { _change_nickname_failed_event = value; }
    }

    private pUseBlockFailedEvent _use_block_failed_event = null;
    /// <summary>
    /// Field 167 pairs with USE_BLOCK_FAILED_EVENT = 167.
    /// </summary>
    [global::ProtoBuf.ProtoMember(167, IsRequired = false, Name=@"use_block_failed_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pUseBlockFailedEvent use_block_failed_event
    {
      get { return _use_block_failed_event; }
      set { _use_block_failed_event = value; }
    }

    private pTeleportSucceededEvent _teleport_succeeded_event = null;
    /// <summary>
    /// Fields 168 and 169 pair with TELEPORT_SUCCEEDED_EVENT and TELEPORT_FAILED_EVENT.
    /// </summary>
    [global::ProtoBuf.ProtoMember(168, IsRequired = false, Name=@"teleport_succeeded_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pTeleportSucceededEvent teleport_succeeded_event
    {
      get { return _teleport_succeeded_event; }
      set { _teleport_succeeded_event = value; }
    }

    private pTeleportFailedEvent _teleport_failed_event = null;
    /// <summary>
    /// 169 is the highest field number in use, and its key 169 &lt;&lt; 3 | 2 = 1354 is written
    /// 0xCA 0x0A. Numbers up to 2047 would still keep the key at two bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(169, IsRequired = false, Name=@"teleport_failed_event", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public pTeleportFailedEvent teleport_failed_event
    {
      get { return _teleport_failed_event; }
      set { _teleport_failed_event = value; }
    }

    /// <summary>
    /// Type is a protobuf-net contract of its own. Each ProtoEnum Value equals the C# constant
    /// beside it, so the int on the wire and the enum agree directly, e.g. 131 reads as
    /// CHUNK_DATA_EVENT.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Type")]
    public enum Type
      {
            /// <summary>
            /// Members start at 2, so 0, the value in a new pMessage, and 1, the field number of
            /// type itself, name no member.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"PLAYER_MOVE_ACTION", Value=2)]
            PLAYER_MOVE_ACTION = 2,
            [global::ProtoBuf.ProtoEnum(Name=@"PUT_BLOCK_ACTION", Value=3)]
            PUT_BLOCK_ACTION = 3,
            [global::ProtoBuf.ProtoEnum(Name=@"SUBSCRIBE_CHUNKS_ACTION", Value=4)]
            SUBSCRIBE_CHUNKS_ACTION = 4,
            [global::ProtoBuf.ProtoEnum(Name=@"LOGIN_ACTION", Value=5)]
            LOGIN_ACTION = 5,
            [global::ProtoBuf.ProtoEnum(Name=@"SETUP_PROTOCOL_ACTION", Value=6)]
            SETUP_PROTOCOL_ACTION = 6,
            [global::ProtoBuf.ProtoEnum(Name=@"JOIN_MAP_ACTION", Value=7)]
            JOIN_MAP_ACTION = 7,
            [global::ProtoBuf.ProtoEnum(Name=@"UNSUBSCRIBE_CHUNKS_ACTION", Value=8)]
            UNSUBSCRIBE_CHUNKS_ACTION = 8,
            [global::ProtoBuf.ProtoEnum(Name=@"LEAVE_MAP_ACTION", Value=9)]
            LEAVE_MAP_ACTION = 9,
            [global::ProtoBuf.ProtoEnum(Name=@"HAND_ACTION", Value=10)]
            HAND_ACTION = 10,
            [global::ProtoBuf.ProtoEnum(Name=@"PING_ACTION", Value=11)]
            PING_ACTION = 11,
            [global::ProtoBuf.ProtoEnum(Name=@"REGISTER_ACTION", Value=12)]
            REGISTER_ACTION = 12,
            [global::ProtoBuf.ProtoEnum(Name=@"CHAT_ACTION", Value=13)]
            CHAT_ACTION = 13,
            [global::ProtoBuf.ProtoEnum(Name=@"LOGOUT_ACTION", Value=14)]
            LOGOUT_ACTION = 14,
            [global::ProtoBuf.ProtoEnum(Name=@"RESTORE_USER_SESSION_ACTION", Value=15)]
            RESTORE_USER_SESSION_ACTION = 15,
            [global::ProtoBuf.ProtoEnum(Name=@"RENT_CHUNKS_ACTION", Value=16)]
            RENT_CHUNKS_ACTION = 16,
            [global::ProtoBuf.ProtoEnum(Name=@"REGISTER_COINS_PURCHASE_ACTION", Value=17)]
            REGISTER_COINS_PURCHASE_ACTION = 17,
            [global::ProtoBuf.ProtoEnum(Name=@"CHANGE_SKIN_ACTION", Value=18)]
            CHANGE_SKIN_ACTION = 18,
            [global::ProtoBuf.ProtoEnum(Name=@"CHANGE_NICKNAME_ACTION", Value=19)]
            CHANGE_NICKNAME_ACTION = 19,
            [global::ProtoBuf.ProtoEnum(Name=@"USE_BLOCK_ACTION", Value=20)]
            USE_BLOCK_ACTION = 20,
            /// <summary>
            /// TELEPORT_ACTION = 21 closes the action range, and the next member jumps to 129.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"TELEPORT_ACTION", Value=21)]
            TELEPORT_ACTION = 21,
            /// <summary>
            /// Every value from 129 on takes two varint bytes on the wire, e.g. 169 is 0xA9 0x01.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"PLAYER_MOVE_EVENT", Value=129)]
            PLAYER_MOVE_EVENT = 129,
            [global::ProtoBuf.ProtoEnum(Name=@"PUT_BLOCK_EVENT", Value=130)]
            PUT_BLOCK_EVENT = 130,
            [global::ProtoBuf.ProtoEnum(Name=@"CHUNK_DATA_EVENT", Value=131)]
            CHUNK_DATA_EVENT = 131,
            [global::ProtoBuf.ProtoEnum(Name=@"SETUP_PROTOCOL_SUCCEEDED_EVENT", Value=132)]
            SETUP_PROTOCOL_SUCCEEDED_EVENT = 132,
            [global::ProtoBuf.ProtoEnum(Name=@"SETUP_PROTOCOL_FAILED_EVENT", Value=133)]
            SETUP_PROTOCOL_FAILED_EVENT = 133,
            [global::ProtoBuf.ProtoEnum(Name=@"LOGIN_SUCCEEDED_EVENT", Value=134)]
            LOGIN_SUCCEEDED_EVENT = 134,
            [global::ProtoBuf.ProtoEnum(Name=@"LOGIN_FAILED_EVENT", Value=135)]
            LOGIN_FAILED_EVENT = 135,
            [global::ProtoBuf.ProtoEnum(Name=@"JOIN_MAP_SUCCEEDED_EVENT", Value=136)]
            JOIN_MAP_SUCCEEDED_EVENT = 136,
            [global::ProtoBuf.ProtoEnum(Name=@"JOIN_MAP_FAILED_EVENT", Value=137)]
            JOIN_MAP_FAILED_EVENT = 137,
            [global::ProtoBuf.ProtoEnum(Name=@"ILLEGAL_ACTION_EVENT", Value=138)]
            ILLEGAL_ACTION_EVENT = 138,
            [global::ProtoBuf.ProtoEnum(Name=@"HAND_EVENT", Value=139)]
            HAND_EVENT = 139,
            [global::ProtoBuf.ProtoEnum(Name=@"NEIGHBOUR_ADDED_EVENT", Value=140)]
            NEIGHBOUR_ADDED_EVENT = 140,
            [global::ProtoBuf.ProtoEnum(Name=@"NEIGHBOUR_REMOVED_EVENT", Value=141)]
            NEIGHBOUR_REMOVED_EVENT = 141,
            [global::ProtoBuf.ProtoEnum(Name=@"PING_EVENT", Value=142)]
            PING_EVENT = 142,
            [global::ProtoBuf.ProtoEnum(Name=@"REGISTER_SUCCEEDED_EVENT", Value=143)]
            REGISTER_SUCCEEDED_EVENT = 143,
            [global::ProtoBuf.ProtoEnum(Name=@"REGISTER_FAILED_EVENT", Value=144)]
            REGISTER_FAILED_EVENT = 144,
            [global::ProtoBuf.ProtoEnum(Name=@"CHAT_EVENT", Value=145)]
            CHAT_EVENT = 145,
            [global::ProtoBuf.ProtoEnum(Name=@"CHAT_FAILED_EVENT", Value=146)]
            CHAT_FAILED_EVENT = 146,
            [global::ProtoBuf.ProtoEnum(Name=@"SUBSCRIBE_CHUNKS_FAILED_EVENT", Value=147)]
            SUBSCRIBE_CHUNKS_FAILED_EVENT = 147,
            [global::ProtoBuf.ProtoEnum(Name=@"HAND_ACTION_FAILED_EVENT", Value=148)]
            HAND_ACTION_FAILED_EVENT = 148,
            [global::ProtoBuf.ProtoEnum(Name=@"POSITION_CHANGED_EVENT", Value=149)]
            POSITION_CHANGED_EVENT = 149,
            [global::ProtoBuf.ProtoEnum(Name=@"PUT_BLOCK_FAILED_EVENT", Value=150)]
            PUT_BLOCK_FAILED_EVENT = 150,
            [global::ProtoBuf.ProtoEnum(Name=@"PLAYER_MOVE_FAILED_EVENT", Value=151)]
            PLAYER_MOVE_FAILED_EVENT = 151,
            [global::ProtoBuf.ProtoEnum(Name=@"LOGOUT_SUCCEDED_EVENT", Value=152)]
            LOGOUT_SUCCEDED_EVENT = 152,
            [global::ProtoBuf.ProtoEnum(Name=@"REMOTE_LOGOUT_EVENT", Value=153)]
            REMOTE_LOGOUT_EVENT = 153,
            [global::ProtoBuf.ProtoEnum(Name=@"RESTORE_USER_SESSION_SUCCEEDED_EVENT", Value=154)]
            RESTORE_USER_SESSION_SUCCEEDED_EVENT = 154,
            [global::ProtoBuf.ProtoEnum(Name=@"RESTORE_USER_SESSION_FAILED_EVENT", Value=155)]
            RESTORE_USER_SESSION_FAILED_EVENT = 155,
            [global::ProtoBuf.ProtoEnum(Name=@"USER_ACCOUNT_UPDATED_EVENT", Value=156)]
            USER_ACCOUNT_UPDATED_EVENT = 156,
            [global::ProtoBuf.ProtoEnum(Name=@"MAP_LEFT_EVENT", Value=157)]
            MAP_LEFT_EVENT = 157,
            [global::ProtoBuf.ProtoEnum(Name=@"RENT_CHUNKS_SUCCEEDED_EVENT", Value=158)]
            RENT_CHUNKS_SUCCEEDED_EVENT = 158,
            [global::ProtoBuf.ProtoEnum(Name=@"RENT_CHUNKS_FAILED_EVENT", Value=159)]
            RENT_CHUNKS_FAILED_EVENT = 159,
            [global::ProtoBuf.ProtoEnum(Name=@"NOTIFICATION_MESSAGE_EVENT", Value=160)]
            NOTIFICATION_MESSAGE_EVENT = 160,
            [global::ProtoBuf.ProtoEnum(Name=@"REGISTER_COINS_PURCHASE_SUCCEEDED_EVENT", Value=161)]
            REGISTER_COINS_PURCHASE_SUCCEEDED_EVENT = 161,
            [global::ProtoBuf.ProtoEnum(Name=@"REGISTER_COINS_PURCHASE_FAILED_EVENT", Value=162)]
            REGISTER_COINS_PURCHASE_FAILED_EVENT = 162,
            [global::ProtoBuf.ProtoEnum(Name=@"CHANGE_SKIN_SUCCEEDED_EVENT", Value=163)]
            CHANGE_SKIN_SUCCEEDED_EVENT = 163,
            [global::ProtoBuf.ProtoEnum(Name=@"CHANGE_SKIN_FAILED_EVENT", Value=164)]
            CHANGE_SKIN_FAILED_EVENT = 164,
            [global::ProtoBuf.ProtoEnum(Name=@"CHANGE_NICKNAME_SUCCEEDED_EVENT", Value=165)]
            CHANGE_NICKNAME_SUCCEEDED_EVENT = 165,
            [global::ProtoBuf.ProtoEnum(Name=@"CHANGE_NICKNAME_FAILED_EVENT", Value=166)]
            CHANGE_NICKNAME_FAILED_EVENT = 166,
            [global::ProtoBuf.ProtoEnum(Name=@"USE_BLOCK_FAILED_EVENT", Value=167)]
            USE_BLOCK_FAILED_EVENT = 167,
            [global::ProtoBuf.ProtoEnum(Name=@"TELEPORT_SUCCEEDED_EVENT", Value=168)]
            TELEPORT_SUCCEEDED_EVENT = 168,
            /// <summary>
            /// TELEPORT_FAILED_EVENT = 169 is the highest member. Each of the 61 members has a slot
            /// of the same number above, and a new member needs one too to keep that pairing.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"TELEPORT_FAILED_EVENT", Value=169)]
            TELEPORT_FAILED_EVENT = 169
      }

    /// <summary>
    /// Stays null until protobuf-net asks for it with createIfMissing true, which happens when a
    /// read meets a field number not mapped here, such as 170. Such fields are kept in it and
    /// written back out, so reading and rewriting a message preserves them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit implementation, reachable only through an IExtensible reference. Passing the field
    /// by ref lets Extensible.GetExtensionObject create and store the object on first need and hand
    /// back that same object later, or return the current value, possibly null, when
    /// createIfMissing is false.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
