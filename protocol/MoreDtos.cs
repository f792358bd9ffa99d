/*
 * Message contracts mapped to protobuf by protobuf-net attributes, one class per message, each
 * exposing tagged properties over private backing fields. Every class also holds an extension
 * object that keeps fields it does not declare, so a message read with extra fields can be written
 * again without losing them. Nested messages reuse pChunkPosition and pPlayerPosition, and several
 * classes carry an ActionError code. Members marked IsRequired are written on every send. Optional
 * members are initialised to their DefaultValue and are omitted from the output while they still
 * equal it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace protocol {
	/// <summary>
	/// Integer coordinates on the x and z axes, both required and ZigZag-encoded. ZigZag keeps
	/// negative values short: -1 encodes as 1, 1 as 2 and -2 as 3, each a single varint byte. A
	/// plain int32 varint would spend ten bytes on -1.
	/// </summary>
	[Serializable, ProtoContract (Name = "pChunkPosition")]
	public class pChunkPosition : IExtensible
	{
		private int _x;
		[ProtoMember (1, IsRequired = true, Name="x", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int x
		{
			get { return _x; }
			set { _x = value; }
		}

		private int _z;
		[ProtoMember (2, IsRequired = true, Name="z", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int z
		{
			get { return _z; }
			set { _z = value; }
		}

		/// <summary>
		/// Holds fields this contract does not declare. GetExtensionObject creates the store only
		/// when called with createIfMissing true, so a message without unknown fields carries none.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Combines a required chunk position, three float coordinates and two integer angles. It is
	/// nested by value in pPlayerMoveAction, pJoinMapAction and pTeleportSucceededEvent.
	/// </summary>
	[Serializable, ProtoContract (Name = "pPlayerPosition")]
	public class pPlayerPosition : IExtensible
	{
		private pChunkPosition _chunk_position;
		[ProtoMember (1, IsRequired = true, Name="chunk_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public pChunkPosition chunk_position
		{
			get { return _chunk_position; }
			set { _chunk_position = value; }
		}

		/// <summary>
		/// The floats use FixedSize, so each costs exactly four bytes whatever its value. They are
		/// not varint-encoded the way the int members are.
		/// </summary>
		private float _x;
		[ProtoMember (2, IsRequired = true, Name="x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float x
		{
			get { return _x; }
			set { _x = value; }
		}

		private float _y;
		[ProtoMember (3, IsRequired = true, Name="y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float y
		{
			get { return _y; }
			set { _y = value; }
		}

		private float _z;
		[ProtoMember (4, IsRequired = true, Name="z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float z
		{
			get { return _z; }
			set { _z = value; }
		}

		/// <summary>
		/// yaw and pitch use ZigZag, so negative angles stay as short as positive ones. With the
		/// default format, -1 would take ten bytes instead of one.
		/// </summary>
		private int _yaw;
		[ProtoMember (5, IsRequired = true, Name="yaw", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int yaw
		{
			get { return _yaw; }
			set { _yaw = value; }
		}

		private int _pitch;
		[ProtoMember (6, IsRequired = true, Name="pitch", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int pitch
		{
			get { return _pitch; }
			set { _pitch = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pPlayerMoveAction")]
	public class pPlayerMoveAction : IExtensible
	{
		/// <summary>
		/// A required nested message, written length-delimited at tag 1 before the moved_at varint.
		/// </summary>
		private pPlayerPosition _player_position;
		[ProtoMember (1, IsRequired = true, Name="player_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public pPlayerPosition player_position
		{
			get { return _player_position; }
			set { _player_position = value; }
		}

		/// <summary>
		/// moved_at uses the default varint format, one byte per seven bits of a positive value.
		/// Because it is required, it is written even when zero.
		/// </summary>
		private long _moved_at;
		[ProtoMember (2, IsRequired = true, Name="moved_at", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public long moved_at
		{
			get { return _moved_at; }
			set { _moved_at = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Holds a required chunk position and two required ints. block_id and block_tdl use plain
	/// varints, so small positive values take one byte and any negative value takes ten.
	/// </summary>
	[Serializable, ProtoContract (Name = "pPutBlockAction")]
	public class pPutBlockAction : IExtensible
	{
		private pChunkPosition _chunk_position;
		[ProtoMember (1, IsRequired = true, Name="chunk_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public pChunkPosition chunk_position
		{
			get { return _chunk_position; }
			set { _chunk_position = value; }
		}

		private int _block_id;
		[ProtoMember (2, IsRequired = true, Name="block_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public int block_id
		{
			get { return _block_id; }
			set { _block_id = value; }
		}

		private int _block_tdl;
		[ProtoMember (3, IsRequired = true, Name="block_tdl", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public int block_tdl
		{
			get { return _block_tdl; }
			set { _block_tdl = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pSubscribeChunksAction")]
	public class pSubscribeChunksAction : IExtensible
	{
		/// <summary>
		/// This repeated field has a getter but no setter. On deserialization, protobuf-net adds
		/// decoded entries to this pre-created list, which is why the field can be readonly. An
		/// empty list writes nothing. Each entry goes out as its own length-delimited tag 1
		/// element, since message entries are not packed.
		/// </summary>
		private readonly List<pChunkPosition> _chunk_positions = new List<pChunkPosition>();
		[ProtoMember(1, Name="chunk_positions", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<pChunkPosition> chunk_positions
		{
			get { return _chunk_positions; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pUnsubscribeChunksAction")]
	public class pUnsubscribeChunksAction : IExtensible
	{
		/// <summary>
		/// Same shape as pSubscribeChunksAction. The list is reached only through the getter, so
		/// callers fill it in place before serializing.
		/// </summary>
		private readonly List<pChunkPosition> _chunk_positions = new List<pChunkPosition>();
		[ProtoMember(1, Name="chunk_positions", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<pChunkPosition> chunk_positions
		{
			get { return _chunk_positions; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pLoginAction")]
	public class pLoginAction : IExtensible
	{
		/// <summary>
		/// This class does not tie type to which credential member is set. Either, both or neither
		/// of the optional members below may be non-null when it is serialized.
		/// </summary>
		private pCredentialsType _type;
		[ProtoMember (1, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public pCredentialsType type
		{
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// Optional message members start null and are omitted from the output while null. The
		/// receiver then sees null for whichever one was not sent.
		/// </summary>
		private pGuestLoginCredentials _guest_login_credentials = null;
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

	[Serializable, ProtoContract (Name = "pGuestLoginCredentials")]
	public class pGuestLoginCredentials : IExtensible
	{
		/// <summary>
		/// id is a required long in default varint format. It is written even when 0.
		/// </summary>
		private long _id;
		[ProtoMember (1, IsRequired = true, Name="id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}

		private string _auth_key;
		[ProtoMember (2, IsRequired = true, Name="auth_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string auth_key
		{
			get { return _auth_key; }
			set { _auth_key = value; }
		}

		/// <summary>
		/// Initialised to the same "" as its DefaultValue. An absent field therefore reads back as
		/// an empty string rather than null, and an empty string is not written at all.
		/// </summary>
		private string _device_id = "";
		[ProtoMember (3, IsRequired = false, Name="device_id", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
		public string device_id
		{
			get { return _device_id; }
			set { _device_id = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Has the same three members, tags and formats as pGuestLoginCredentials, so the two encode
	/// identically. Only the tag they occupy inside pLoginAction, 2 or 3, tells them apart.
	/// </summary>
	[Serializable, ProtoContract (Name = "pFacebookLoginCredentials")]
	public class pFacebookLoginCredentials : IExtensible
	{
		private long _id;
		[ProtoMember (1, IsRequired = true, Name="id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}

		private string _auth_key;
		[ProtoMember (2, IsRequired = true, Name="auth_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string auth_key
		{
			get { return _auth_key; }
			set { _auth_key = value; }
		}

		private string _device_id = "";
		[ProtoMember (3, IsRequired = false, Name="device_id", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
		public string device_id
		{
			get { return _device_id; }
			set { _device_id = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// All three members are required, so the int and both strings are written on every send, even
	/// when the int is 0.
	/// </summary>
	[Serializable, ProtoContract (Name = "pSetupProtocolAction")]
	public class pSetupProtocolAction : IExtensible
	{
		private int _protocol_version;
		[ProtoMember (1, IsRequired = true, Name="protocol_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public int protocol_version
		{
			get { return _protocol_version; }
			set { _protocol_version = value; }
		}

		private string _app_version;
		[ProtoMember (2, IsRequired = true, Name="app_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string app_version
		{
			get { return _app_version; }
			set { _app_version = value; }
		}

		private string _app_platform;
		[ProtoMember (3, IsRequired = true, Name="app_platform", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string app_platform
		{
			get { return _app_platform; }
			set { _app_platform = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pJoinMapAction")]
	public class pJoinMapAction : IExtensible
	{
		/// <summary>
		/// should_restore_last_position is required, so false is still written as field 1 with a
		/// varint 0.
		/// </summary>
		private bool _should_restore_last_position;
		[ProtoMember (1, IsRequired = true, Name="should_restore_last_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool should_restore_last_position
		{
			get { return _should_restore_last_position; }
			set { _should_restore_last_position = value; }
		}

		/// <summary>
		/// position is optional and omitted while null. When present, it is a full pPlayerPosition
		/// including its required chunk.
		/// </summary>
		private pPlayerPosition _position = null;
		[ProtoMember (2, IsRequired = false, Name="position", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
		public pPlayerPosition position
		{
			get { return _position; }
			set { _position = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Declares no fields, so its encoded body is empty unless extension data was kept from an
	/// earlier read. pLogoutAction and pPingAction below have the same shape.
	/// </summary>
	[Serializable, ProtoContract (Name = "pLeaveMapAction")]
	public class pLeaveMapAction : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pLogoutAction")]
	public class pLogoutAction : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pPingAction")]
	public class pPingAction : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pHandAction")]
	public class pHandAction : IExtensible
	{
		/// <summary>
		/// gesture is required. LorleTix's HandGesture writer throws for any value outside
		/// STARTED_DIGGING to CHANGE_WEAPON instead of encoding it.
		/// </summary>
		private HandGesture _gesture;
		[ProtoMember (1, IsRequired = true, Name="gesture", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public HandGesture gesture
		{
			get { return _gesture; }
			set { _gesture = value; }
		}

		/// <summary>
		/// weapon is optional with default 0. Zero is never written, and an absent field leaves it
		/// at 0, so a sent 0 and an unsent weapon look the same after decoding.
		/// </summary>
		private int _weapon = default(int);
		[ProtoMember (2, IsRequired = false, Name="weapon", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(default(int))]
		public int weapon
		{
			get { return _weapon; }
			set { _weapon = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pRegisterAction")]
	public class pRegisterAction : IExtensible
	{
		/// <summary>
		/// Mirrors pLoginAction: a required type plus two optional credential messages at tags 2
		/// and 3. This class does not link them to type.
		/// </summary>
		private pCredentialsType _type;
		[ProtoMember (1, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public pCredentialsType type
		{
			get { return _type; }
			set { _type = value; }
		}

		private pGuestRegisterCredentials _guest_register_credentials = null;
		[ProtoMember (2, IsRequired = false, Name="guest_register_credentials", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
		public pGuestRegisterCredentials guest_register_credentials
		{
			get { return _guest_register_credentials; }
			set { _guest_register_credentials = value; }
		}

		private pFacebookRegisterCredentials _facebook_register_credentials = null;
		[ProtoMember (3, IsRequired = false, Name="facebook_register_credentials", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
		public pFacebookRegisterCredentials facebook_register_credentials
		{
			get { return _facebook_register_credentials; }
			set { _facebook_register_credentials = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pGuestRegisterCredentials")]
	public class pGuestRegisterCredentials : IExtensible
	{
		/// <summary>
		/// device_id is required. nickname is optional with an empty-string default, which is
		/// neither written nor distinguishable from an unsent nickname.
		/// </summary>
		private string _device_id;
		[ProtoMember (1, IsRequired = true, Name="device_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string device_id
		{
			get { return _device_id; }
			set { _device_id = value; }
		}

		private string _nickname = "";
		[ProtoMember (2, IsRequired = false, Name="nickname", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
		public string nickname
		{
			get { return _nickname; }
			set { _nickname = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pFacebookRegisterCredentials")]
	public class pFacebookRegisterCredentials : IExtensible
	{
		/// <summary>
		/// All five strings are required, so each is written on every send, in tag order 1 to 5.
		/// </summary>
		private string _device_id;
		[ProtoMember (1, IsRequired = true, Name="device_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string device_id
		{
			get { return _device_id; }
			set { _device_id = value; }
		}

		private string _facebook_id;
		[ProtoMember (2, IsRequired = true, Name="facebook_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string facebook_id
		{
			get { return _facebook_id; }
			set { _facebook_id = value; }
		}

		private string _nickname;
		[ProtoMember (3, IsRequired = true, Name="nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string nickname
		{
			get { return _nickname; }
			set { _nickname = value; }
		}

		private string _avatar_url;
		[ProtoMember (4, IsRequired = true, Name="avatar_url", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string avatar_url
		{
			get { return _avatar_url; }
			set { _avatar_url = value; }
		}

		private string _access_token;
		[ProtoMember (5, IsRequired = true, Name="access_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string access_token
		{
			get { return _access_token; }
			set { _access_token = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pChatAction")]
	public class pChatAction : IExtensible
	{
		/// <summary>
		/// message is required and written as a length-delimited string at tag 1.
		/// </summary>
		private string _message;
		[ProtoMember (1, IsRequired = true, Name="message", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string message
		{
			get { return _message; }
			set { _message = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pRestoreUserSessionAction")]
	public class pRestoreUserSessionAction : IExtensible
	{
		/// <summary>
		/// Both members are required longs in default varint format. A negative session_secret
		/// would take the full ten bytes.
		/// </summary>
		private long _user_id;
		[ProtoMember (1, IsRequired = true, Name="user_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public long user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}

		private long _session_secret;
		[ProtoMember (2, IsRequired = true, Name="session_secret", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public long session_secret
		{
			get { return _session_secret; }
			set { _session_secret = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pRentChunksAction")]
	public class pRentChunksAction : IExtensible
	{
		/// <summary>
		/// days is required and written at tag 1, before the list entries at tag 2.
		/// </summary>
		private int _days;
		[ProtoMember (1, IsRequired = true, Name="days", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public int days
		{
			get { return _days; }
			set { _days = value; }
		}

		/// <summary>
		/// Follows the same fill-in-place rule as pSubscribeChunksAction. An empty list writes no
		/// tag 2 at all.
		/// </summary>
		private readonly List<pChunkPosition> _chunk_positions = new List<pChunkPosition>();
		[ProtoMember(2, Name="chunk_positions", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<pChunkPosition> chunk_positions
		{
			get { return _chunk_positions; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pRegisterCoinsPurchaseAction")]
	public class pRegisterCoinsPurchaseAction : IExtensible
	{
		/// <summary>
		/// Two required strings. request_id reappears in pRegisterCoinsPurchaseSucceededEvent at
		/// tag 1 and in pRegisterCoinsPurchaseFailedEvent at tag 2.
		/// </summary>
		private string _receipt_data;
		[ProtoMember (1, IsRequired = true, Name="receipt_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string receipt_data
		{
			get { return _receipt_data; }
			set { _receipt_data = value; }
		}

		private string _request_id;
		[ProtoMember (2, IsRequired = true, Name="request_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string request_id
		{
			get { return _request_id; }
			set { _request_id = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pChangeSkinAction")]
	public class pChangeSkinAction : IExtensible
	{
		/// <summary>
		/// skin is a required int in default varint format. pUserAccountInfo carries the same kind
		/// of value at tag 4.
		/// </summary>
		private int _skin;
		[ProtoMember (1, IsRequired = true, Name="skin", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public int skin
		{
			get { return _skin; }
			set { _skin = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pUseBlockAction")]
	public class pUseBlockAction : IExtensible
	{
		/// <summary>
		/// Matches pPutBlockAction without block_tdl: a required chunk position at tag 1 and a
		/// block_id varint at tag 2.
		/// </summary>
		private pChunkPosition _chunk_position;
		[ProtoMember (1, IsRequired = true, Name="chunk_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public pChunkPosition chunk_position
		{
			get { return _chunk_position; }
			set { _chunk_position = value; }
		}

		private int _block_id;
		[ProtoMember (2, IsRequired = true, Name="block_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public int block_id
		{
			get { return _block_id; }
			set { _block_id = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pTeleportAction")]
	public class pTeleportAction : IExtensible
	{
		/// <summary>
		/// Holds only a required chunk position. The related success event returns a full
		/// pPlayerPosition rather than just a chunk.
		/// </summary>
		private pChunkPosition _chunk_position;
		[ProtoMember (1, IsRequired = true, Name="chunk_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public pChunkPosition chunk_position
		{
			get { return _chunk_position; }
			set { _chunk_position = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pUserAccountInfo")]
	public class pUserAccountInfo : IExtensible
	{
		/// <summary>
		/// All four members are required, so each send writes a complete snapshot. coins is a long
		/// in varint form: 300 coins needs nine bits and so takes two bytes after the tag.
		/// </summary>
		private long _user_id;
		[ProtoMember (1, IsRequired = true, Name="user_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public long user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}

		private string _nickname;
		[ProtoMember (2, IsRequired = true, Name="nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string nickname
		{
			get { return _nickname; }
			set { _nickname = value; }
		}

		private long _coins;
		[ProtoMember (3, IsRequired = true, Name="coins", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public long coins
		{
			get { return _coins; }
			set { _coins = value; }
		}

		private int _skin;
		[ProtoMember (4, IsRequired = true, Name="skin", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public int skin
		{
			get { return _skin; }
			set { _skin = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pUserAccountUpdatedEvent")]
	public class pUserAccountUpdatedEvent : IExtensible
	{
		/// <summary>
		/// Wraps a pUserAccountInfo as a required nested message at tag 1.
		/// </summary>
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

	[Serializable, ProtoContract (Name = "pNotificationMessageEvent")]
	public class pNotificationMessageEvent : IExtensible
	{
		/// <summary>
		/// A required string at tag 1, the same layout as pChatAction.
		/// </summary>
		private string _message;
		[ProtoMember (1, IsRequired = true, Name="message", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string message
		{
			get { return _message; }
			set { _message = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pUseBlockFailedEvent")]
	public class pUseBlockFailedEvent : IExtensible
	{
		/// <summary>
		/// error_code is required. LorleTix's ActionError writer throws for any value outside
		/// USER_NOT_LOGGED_IN to UNUSABLE_BLOCK_USED, and its reader rejects such numbers the same
		/// way.
		/// </summary>
		private ActionError _error_code;
		[ProtoMember (1, IsRequired = true, Name="error_code", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ActionError error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pRestoreUserSessionFailedEvent")]
	public class pRestoreUserSessionFailedEvent : IExtensible
	{
		/// <summary>
		/// Same single required ActionError at tag 1 as pUseBlockFailedEvent.
		/// </summary>
		private ActionError _error_code;
		[ProtoMember (1, IsRequired = true, Name="error_code", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ActionError error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pRentChunksSucceededEvent")]
	public class pRentChunksSucceededEvent : IExtensible
	{
		/// <summary>
		/// Declares no fields, so its body is empty and only its type distinguishes it.
		/// pChangeSkinSucceededEvent and pChangeNicknameSucceededEvent have the same shape.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pRentChunksFailedEvent")]
	public class pRentChunksFailedEvent : IExtensible
	{
		/// <summary>
		/// Same single required ActionError at tag 1 as the other failure events here.
		/// </summary>
		private ActionError _error_code;
		[ProtoMember (1, IsRequired = true, Name="error_code", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ActionError error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pChangeSkinSucceededEvent")]
	public class pChangeSkinSucceededEvent : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pChangeSkinFailedEvent")]
	public class pChangeSkinFailedEvent : IExtensible
	{
		/// <summary>
		/// Same required ActionError layout. Unlike pChangeNicknameFailedEvent, which LorleTix
		/// writes field by field, this class relies on its attributes.
		/// </summary>
		private ActionError _error_code;
		[ProtoMember (1, IsRequired = true, Name="error_code", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ActionError error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pChangeNicknameSucceededEvent")]
	public class pChangeNicknameSucceededEvent : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pRegisterCoinsPurchaseSucceededEvent")]
	public class pRegisterCoinsPurchaseSucceededEvent : IExtensible
	{
		/// <summary>
		/// A required string at tag 1. It is the same value carried at tag 2 of
		/// pRegisterCoinsPurchaseAction.
		/// </summary>
		private string _request_id;
		[ProtoMember (1, IsRequired = true, Name="request_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string request_id
		{
			get { return _request_id; }
			set { _request_id = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pRegisterCoinsPurchaseFailedEvent")]
	public class pRegisterCoinsPurchaseFailedEvent : IExtensible
	{
		/// <summary>
		/// error_code is at tag 1 and request_id at tag 2, both required. This is the only failure
		/// event here with a second member.
		/// </summary>
		private ActionError _error_code;
		[ProtoMember (1, IsRequired = true, Name="error_code", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ActionError error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}

		private string _request_id;
		[ProtoMember (2, IsRequired = true, Name="request_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string request_id
		{
			get { return _request_id; }
			set { _request_id = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract (Name = "pTeleportSucceededEvent")]
	public class pTeleportSucceededEvent : IExtensible
	{
		/// <summary>
		/// Carries a complete pPlayerPosition, the same contract that pPlayerMoveAction and
		/// pJoinMapAction use.
		/// </summary>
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

	[Serializable, ProtoContract (Name = "pTeleportFailedEvent")]
	public class pTeleportFailedEvent : IExtensible
	{
		/// <summary>
		/// Same single required ActionError at tag 1, range-checked by the LorleTix enum writer
		/// like the other failure events.
		/// </summary>
		private ActionError _error_code;
		[ProtoMember (1, IsRequired = true, Name="error_code", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ActionError error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
