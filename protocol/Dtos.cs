/*
 * Declares the protocol-buffer message classes for the events the game protocol carries: player
 * moves and hand gestures, block placement, chunk data, protocol setup, login, logout,
 * registration, map join and leave, neighbours, chat, pings, and the failures that answer them.
 * Each class is a plain holder whose ProtoContract and ProtoMember attributes tell protobuf-net
 * how to read and write it. Each member's wire tag is the first ProtoMember argument, and peers
 * decode by tag, so renumbering a member breaks messages already exchanged. Every class keeps
 * unknown fields through IExtensible, so a message read and written again keeps data this code
 * does not model. There is no logic and no shared state.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace protocol {
	/// <summary>
	/// Pairs a player id with a nested position message. The position object is held by reference
	/// and is not copied by the setter.
	/// </summary>
	[Serializable, ProtoContract (Name = "pPlayerMoveEvent")]
	public class pPlayerMoveEvent : IExtensible
	{
		private long _player_id;
		/// <summary>
		/// ZigZag encoding maps small signed values to small unsigned ones before varint encoding:
		/// 0 becomes 0, -1 becomes 1, 1 becomes 2. An id of -1 then takes one byte instead of the
		/// ten a plain varint needs for a negative long. IsRequired true makes protobuf-net write
		/// this field even when it holds 0.
		/// </summary>
		[ProtoMember (1, IsRequired = true, Name="player_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public long player_id
		{
			get { return _player_id; }
			set { _player_id = value; }
		}

		private pPlayerPosition _player_position;
		/// <summary>
		/// DataFormat.Default on a message-typed member writes it as a length-prefixed embedded
		/// message under tag 2.
		/// </summary>
		[ProtoMember (2, IsRequired = true, Name="player_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public pPlayerPosition player_position
		{
			get { return _player_position; }
			set { _player_position = value; }
		}

		/// <summary>
		/// Holds fields whose tags this class does not declare. It stays null until protobuf-net or
		/// a caller asks for it with createIfMissing true.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation, so the method is reached only through an IExtensible
		/// reference. The shared helper creates the store on demand and writes it back through the
		/// ref argument.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries a player id, a gesture enum and an optional weapon number.
	/// </summary>
	[Serializable, ProtoContract (Name = "pHandEvent")]
	public class pHandEvent : IExtensible
	{
		private long _player_id;
		[ProtoMember (1, IsRequired = true, Name="player_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public long player_id
		{
			get { return _player_id; }
			set { _player_id = value; }
		}

		private HandGesture _gesture;
		[ProtoMember (2, IsRequired = true, Name="gesture", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public HandGesture gesture
		{
			get { return _gesture; }
			set { _gesture = value; }
		}

		private int _weapon = default(int);
		/// <summary>
		/// Optional with a default of 0: protobuf-net leaves weapon out of the stream when it is 0,
		/// and a reader that finds no tag 3 keeps 0. Absent and zero therefore look the same to the
		/// receiver.
		/// </summary>
		[ProtoMember (3, IsRequired = false, Name="weapon", DataFormat = global::ProtoBuf.DataFormat.ZigZag), DefaultValue(default(int))]
		public int weapon
		{
			get { return _weapon; }
			set { _weapon = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Names a chunk by its nested position plus two required signed integers, block_id and
	/// block_tdl, both ZigZag encoded.
	/// </summary>
	[Serializable, ProtoContract (Name = "pPutBlockEvent")]
	public class pPutBlockEvent : IExtensible
	{
		private pChunkPosition _chunk_position;
		[ProtoMember (1, IsRequired = true, Name="chunk_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public pChunkPosition chunk_position
		{
			get { return _chunk_position; }
			set { _chunk_position = value; }
		}

		private int _block_id;
		[ProtoMember (2, IsRequired = true, Name="block_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int block_id
		{
			get { return _block_id; }
			set { _block_id = value; }
		}

		private int _block_tdl;
		[ProtoMember (3, IsRequired = true, Name="block_tdl", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int block_tdl
		{
			get { return _block_tdl; }
			set { _block_tdl = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Describes one chunk: its position, whether it is_spawn, a required changes_ttl, three
	/// optional rent members, and a repeated block_tdls list.
	/// </summary>
	[Serializable, ProtoContract (Name = "pChunkDataEvent")]
	public class pChunkDataEvent : IExtensible
	{
		private pChunkPosition _chunk_position;
		[ProtoMember (1, IsRequired = true, Name="chunk_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public pChunkPosition chunk_position
		{
			get { return _chunk_position; }
			set { _chunk_position = value; }
		}

		private bool _is_spawn;
		[ProtoMember (2, IsRequired = true, Name="is_spawn", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool is_spawn
		{
			get { return _is_spawn; }
			set { _is_spawn = value; }
		}

		private long _changes_ttl;
		[ProtoMember (3, IsRequired = true, Name="changes_ttl", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public long changes_ttl
		{
			get { return _changes_ttl; }
			set { _changes_ttl = value; }
		}

		private long _renter_id = default(long);
		/// <summary>
		/// renter_id, rent_time_left and rent_forbidden are optional with default zero or false.
		/// Those values are skipped when writing, so a chunk with no rent data adds no bytes for
		/// tags 4 to 6.
		/// </summary>
		[ProtoMember (4, IsRequired = false, Name="renter_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag), DefaultValue(default(long))]
		public long renter_id
		{
			get { return _renter_id; }
			set { _renter_id = value; }
		}

		private long _rent_time_left = default(long);
		[ProtoMember (5, IsRequired = false, Name="rent_time_left", DataFormat = global::ProtoBuf.DataFormat.ZigZag), DefaultValue(default(long))]
		public long rent_time_left
		{
			get { return _rent_time_left; }
			set { _rent_time_left = value; }
		}

		private bool _rent_forbidden = default(bool);
		[ProtoMember (6, IsRequired = false, Name="rent_forbidden", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(default(bool))]
		public bool rent_forbidden
		{
			get { return _rent_forbidden; }
			set { _rent_forbidden = value; }
		}

		/// <summary>
		/// Readonly and created with the object, so block_tdls is never null. Callers fill the list
		/// with Add instead of replacing it. protobuf-net appends decoded items into this same
		/// list, so reading into an instance that already holds items adds to them.
		/// </summary>
		private readonly List<int> _block_tdls = new List<int>();
		/// <summary>
		/// Packed encoding writes every element under one tag-7 length-delimited field. For example
		/// [1, -1] becomes ZigZag values 2 and 1, a two-byte payload with length prefix 2. An empty
		/// list writes nothing.
		/// </summary>
		[ProtoMember(7, Name="block_tdls", DataFormat = global::ProtoBuf.DataFormat.ZigZag, Options = MemberSerializationOptions.Packed)]
		public List<int> block_tdls
		{
			get { return _block_tdls; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Wraps the negotiated settings as one required nested message.
	/// </summary>
	[Serializable, ProtoContract (Name = "pSetupProtocolSucceededEvent")]
	public class pSetupProtocolSucceededEvent : IExtensible
	{
		private pProtocolSettings _protocol_settings;
		[ProtoMember (1, IsRequired = true, Name="protocol_settings", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public pProtocolSettings protocol_settings
		{
			get { return _protocol_settings; }
			set { _protocol_settings = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Limits the server sends once setup succeeds. All eight members are required, so each is
	/// written even when 0 or false.
	/// </summary>
	[Serializable, ProtoContract (Name = "pProtocolSettings")]
	public class pProtocolSettings : IExtensible
	{
		private int _ping_timeout_in_sec;
		[ProtoMember (1, IsRequired = true, Name="ping_timeout_in_sec", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int ping_timeout_in_sec
		{
			get { return _ping_timeout_in_sec; }
			set { _ping_timeout_in_sec = value; }
		}

		private bool _is_update_needed;
		[ProtoMember (2, IsRequired = true, Name="is_update_needed", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool is_update_needed
		{
			get { return _is_update_needed; }
			set { _is_update_needed = value; }
		}

		private int _max_chat_message_length;
		[ProtoMember (3, IsRequired = true, Name="max_chat_message_length", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int max_chat_message_length
		{
			get { return _max_chat_message_length; }
			set { _max_chat_message_length = value; }
		}

		private int _min_nickname_length;
		[ProtoMember (4, IsRequired = true, Name="min_nickname_length", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int min_nickname_length
		{
			get { return _min_nickname_length; }
			set { _min_nickname_length = value; }
		}

		private int _max_nickname_length;
		[ProtoMember (5, IsRequired = true, Name="max_nickname_length", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int max_nickname_length
		{
			get { return _max_nickname_length; }
			set { _max_nickname_length = value; }
		}

		private int _min_time_between_move_actions_in_millis;
		[ProtoMember (6, IsRequired = true, Name="min_time_between_move_actions_in_millis", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int min_time_between_move_actions_in_millis
		{
			get { return _min_time_between_move_actions_in_millis; }
			set { _min_time_between_move_actions_in_millis = value; }
		}

		/// <summary>
		/// The only long among the settings; ZigZag keeps it to a few bytes while the value is
		/// small.
		/// </summary>
		private long _chunk_price;
		[ProtoMember (7, IsRequired = true, Name="chunk_price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public long chunk_price
		{
			get { return _chunk_price; }
			set { _chunk_price = value; }
		}

		private int _max_subscribed_chunks;
		[ProtoMember (8, IsRequired = true, Name="max_subscribed_chunks", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int max_subscribed_chunks
		{
			get { return _max_subscribed_chunks; }
			set { _max_subscribed_chunks = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/// <summary>
	/// Has no fields of its own, so the serialized body is empty apart from any extension data. The
	/// receiver learns the outcome from the message type alone.
	/// </summary>
	[Serializable, ProtoContract (Name = "pSetupProtocolFailedEvent")]
	public class pSetupProtocolFailedEvent : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Returns the account info together with a session_secret long. Both are required members.
	/// </summary>
	[Serializable, ProtoContract (Name = "pLoginSucceededEvent")]
	public class pLoginSucceededEvent : IExtensible
	{
		private pUserAccountInfo _user_account_info;
		[ProtoMember (1, IsRequired = true, Name="user_account_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public pUserAccountInfo user_account_info
		{
			get { return _user_account_info; }
			set { _user_account_info = value; }
		}

		private long _session_secret;
		[ProtoMember (2, IsRequired = true, Name="session_secret", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public long session_secret
		{
			get { return _session_secret; }
			set { _session_secret = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Gives an error code and an optional ban_time_left.
	/// </summary>
	[Serializable, ProtoContract (Name = "pLoginFailedEvent")]
	public class pLoginFailedEvent : IExtensible
	{
		private ActionError _error_code;
		[ProtoMember (1, IsRequired = true, Name="error_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public ActionError error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}

		/// <summary>
		/// Defaults to 0 and is left out when 0, so a reader cannot tell a zero ban time from a
		/// missing one.
		/// </summary>
		private long _ban_time_left = default(long);
		[ProtoMember (2, IsRequired = false, Name="ban_time_left", DataFormat = global::ProtoBuf.DataFormat.ZigZag), DefaultValue(default(long))]
		public long ban_time_left
		{
			get { return _ban_time_left; }
			set { _ban_time_left = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	/// <summary>
	/// Empty body, like the other field-less events; only its type carries meaning.
	/// </summary>
	[Serializable, ProtoContract (Name = "pLogoutSuccededEvent")]
	public class pLogoutSuccededEvent : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Gives a reason enum for a logout the client did not start.
	/// </summary>
	[Serializable, ProtoContract (Name = "pRemoteLogoutEvent")]
	public class pRemoteLogoutEvent : IExtensible
	{
		private pRemoteLogoutReason _reason;
		[ProtoMember (1, IsRequired = true, Name="reason", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public pRemoteLogoutReason reason
		{
			get { return _reason; }
			set { _reason = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Reports a rejected action through a required error code.
	/// </summary>
	[Serializable, ProtoContract (Name = "pIllegalActionEvent")]
	public class pIllegalActionEvent : IExtensible
	{
		private ActionError _error_code;
		[ProtoMember (1, IsRequired = true, Name="error_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public ActionError error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Returns the player's position on the joined map.
	/// </summary>
	[Serializable, ProtoContract (Name = "pJoinMapSucceededEvent")]
	public class pJoinMapSucceededEvent : IExtensible
	{
		private pPlayerPosition _player_position;
		[ProtoMember (1, IsRequired = true, Name="player_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public pPlayerPosition player_position
		{
			get { return _player_position; }
			set { _player_position = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Reports the join failure through an error code only.
	/// </summary>
	[Serializable, ProtoContract (Name = "pJoinMapFailedEvent")]
	public class pJoinMapFailedEvent : IExtensible
	{
		private ActionError _error_code;
		[ProtoMember (1, IsRequired = true, Name="error_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public ActionError error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	// Player has left the map
	[Serializable, ProtoContract (Name = "pMapLeftEvent")]
	public class pMapLeftEvent : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Gives everything needed to show another player: id, position, nickname, weapon and skin. All
	/// are required tags 1 to 5.
	/// </summary>
	[Serializable, ProtoContract (Name = "pNeighbourAddedEvent")]
	public class pNeighbourAddedEvent : IExtensible
	{
		private long _player_id;
		[ProtoMember (1, IsRequired = true, Name="player_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public long player_id
		{
			get { return _player_id; }
			set { _player_id = value; }
		}

		private pPlayerPosition _player_position;
		[ProtoMember (2, IsRequired = true, Name="player_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public pPlayerPosition player_position
		{
			get { return _player_position; }
			set { _player_position = value; }
		}

		/// <summary>
		/// A required string. protobuf-net writes it as length-prefixed UTF-8 bytes, so an empty
		/// nickname takes one length byte of 0.
		/// </summary>
		private string _player_nickname;
		[ProtoMember (3, IsRequired = true, Name="player_nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string player_nickname
		{
			get { return _player_nickname; }
			set { _player_nickname = value; }
		}

		private int _player_weapon;
		[ProtoMember (4, IsRequired = true, Name="player_weapon", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int player_weapon
		{
			get { return _player_weapon; }
			set { _player_weapon = value; }
		}

		private int _player_skin;
		[ProtoMember (5, IsRequired = true, Name="player_skin", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int player_skin
		{
			get { return _player_skin; }
			set { _player_skin = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Names the removed neighbour by id only. The receiver must match it against ids from earlier
	/// added events.
	/// </summary>
	[Serializable, ProtoContract (Name = "pNeighbourRemovedEvent")]
	public class pNeighbourRemovedEvent : IExtensible
	{
		private long _player_id;
		[ProtoMember (1, IsRequired = true, Name="player_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public long player_id
		{
			get { return _player_id; }
			set { _player_id = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Empty body; its arrival is the whole message.
	/// </summary>
	[Serializable, ProtoContract (Name = "pPingEvent")]
	public class pPingEvent : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// A required type member comes with two optional credential messages.
	/// </summary>
	[Serializable, ProtoContract (Name = "pRegisterSucceededEvent")]
	public class pRegisterSucceededEvent : IExtensible
	{
		private pCredentialsType _type;
		[ProtoMember (1, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public pCredentialsType type
		{
			get { return _type; }
			set { _type = value; }
		}

		private pGuestLoginCredentials _guest_login_credentials = null;
		/// <summary>
		/// Defaults to null, and null members are not written. Only the credential objects the
		/// sender sets reach the wire, and the reader finds the others null.
		/// </summary>
		[ProtoMember (2, IsRequired = false, Name="guest_login_credentials", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
		public pGuestLoginCredentials guest_login_credentials
		{
			get { return _guest_login_credentials; }
			set { _guest_login_credentials = value; }
		}

		private pFacebookLoginCredentials _facebook_login_credentials = null;
		[ProtoMember (3, IsRequired = false, Name="facebook_login_credentials", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
		public pFacebookLoginCredentials facebook_login_credentials
		{
			get { return _facebook_login_credentials; }
			set { _facebook_login_credentials = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Returns an error code and a list of suggested nicknames.
	/// </summary>
	[Serializable, ProtoContract (Name = "pRegisterFailedEvent")]
	public class pRegisterFailedEvent : IExtensible
	{
		private ActionError _error_code;
		[ProtoMember (1, IsRequired = true, Name="error_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public ActionError error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}

		/// <summary>
		/// A repeated string list that is not packed, because protobuf packing covers only scalar
		/// numeric types. Each nickname goes out as its own tag-2 entry, and an empty list writes
		/// none. The list is readonly and never null, and decoding appends into it.
		/// </summary>
		private readonly List<string> _suggested_nicknames = new List<string>();
		[ProtoMember(2, Name="suggested_nicknames", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<string> suggested_nicknames
		{
			get { return _suggested_nicknames; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Pairs a sender's player id with a required message string.
	/// </summary>
	[Serializable, ProtoContract (Name = "pChatEvent")]
	public class pChatEvent : IExtensible
	{
		private long _player_id;
		[ProtoMember (1, IsRequired = true, Name="player_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public long player_id
		{
			get { return _player_id; }
			set { _player_id = value; }
		}

		private string _message;
		[ProtoMember (2, IsRequired = true, Name="message", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string message
		{
			get { return _message; }
			set { _message = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Reports a chat failure through a single required error code.
	/// </summary>
	[Serializable, ProtoContract (Name = "pChatFailedEvent")]
	public class pChatFailedEvent : IExtensible
	{
		private ActionError _error_code;
		[ProtoMember (1, IsRequired = true, Name="error_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public ActionError error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Same single-error-code shape as the other failure events.
	/// </summary>
	[Serializable, ProtoContract (Name = "pSubscribeChunksFailedEvent")]
	public class pSubscribeChunksFailedEvent : IExtensible
	{
		private ActionError _error_code;
		[ProtoMember (1, IsRequired = true, Name="error_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public ActionError error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Same single-error-code shape as the other failure events.
	/// </summary>
	[Serializable, ProtoContract (Name = "pHandActionFailedEvent")]
	public class pHandActionFailedEvent : IExtensible
	{
		private ActionError _error_code;
		[ProtoMember (1, IsRequired = true, Name="error_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public ActionError error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Returns a player position under tag 1.
	/// </summary>
	[Serializable, ProtoContract (Name = "pPositionChangedEvent")]
	public class pPositionChangedEvent : IExtensible
	{
		private pPlayerPosition _player_position;
		[ProtoMember (1, IsRequired = true, Name="player_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public pPlayerPosition player_position
		{
			get { return _player_position; }
			set { _player_position = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Reports a failed block placement through an error code.
	/// </summary>
	[Serializable, ProtoContract (Name = "pPutBlockFailedEvent")]
	public class pPutBlockFailedEvent : IExtensible
	{
		private ActionError _error_code;
		[ProtoMember (1, IsRequired = true, Name="error_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public ActionError error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Pairs the error code with a required rollback_position.
	/// </summary>
	[Serializable, ProtoContract (Name = "pPlayerMoveFailedEvent")]
	public class pPlayerMoveFailedEvent : IExtensible
	{
		private ActionError _error_code;
		[ProtoMember (1, IsRequired = true, Name="error_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public ActionError error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}

		/// <summary>
		/// Written as an embedded message under tag 2. The position object is held by reference,
		/// like every other position member in these classes.
		/// </summary>
		private pPlayerPosition _rollback_position;
		[ProtoMember (2, IsRequired = true, Name="rollback_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public pPlayerPosition rollback_position
		{
			get { return _rollback_position; }
			set { _rollback_position = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Holds only the account info. Unlike pLoginSucceededEvent, it has no session_secret member.
	/// </summary>
	[Serializable, ProtoContract (Name = "pRestoreUserSessionSucceededEvent")]
	public class pRestoreUserSessionSucceededEvent : IExtensible
	{
		private pUserAccountInfo _user_account_info;
		[ProtoMember (1, IsRequired = true, Name="user_account_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public pUserAccountInfo user_account_info
		{
			get { return _user_account_info; }
			set { _user_account_info = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
