/*
 * Defines the enumerations that ProtoBuf marks for protobuf serialization: error codes for
 * rejected actions, hand gestures, credential kinds and reasons for a remote logout. Each type
 * carries a ProtoContract schema name, and each member carries a ProtoEnum name and number. The
 * numbers are what travel on the wire, so both ends of a connection must agree on them, and
 * renumbering a member changes how existing peers read it.
 */
using ProtoBuf;
namespace protocol
{
	/// <summary>
	/// Codes run without gaps from 1 to 54 and there is no member for 0. A default-initialised
	/// ActionError field therefore holds 0, which matches no named code. Code that reads one should
	/// not treat 0 as a known error.
	/// </summary>
	[ProtoContract(Name = @"ActionError")]
	public enum ActionError
	{
		/// <summary>
		/// Each member repeats its C# value in the ProtoEnum Value. Casting the enum to an int
		/// therefore gives the same number that is serialized. For example, DOUBLE_LOGIN is 5 in
		/// both places. Keep the two numbers equal when adding members.
		/// </summary>
		[ProtoEnum(Name = @"USER_NOT_LOGGED_IN", Value = 1)]
		USER_NOT_LOGGED_IN = 1,
		[ProtoEnum(Name = @"ACTION_UNSUPPORTED", Value = 2)]
		ACTION_UNSUPPORTED = 2,
		[ProtoEnum(Name = @"INVALID_NICKNAME", Value = 3)]
		INVALID_NICKNAME = 3,
		[ProtoEnum(Name = @"INVALID_DEVICE_ID", Value = 4)]
		INVALID_DEVICE_ID = 4,
		[ProtoEnum(Name = @"DOUBLE_LOGIN", Value = 5)]
		DOUBLE_LOGIN = 5,
		[ProtoEnum(Name = @"NICKNAME_EXISTS", Value = 6)]
		NICKNAME_EXISTS = 6,
		[ProtoEnum(Name = @"BAD_CREDENTIALS", Value = 7)]
		BAD_CREDENTIALS = 7,
		[ProtoEnum(Name = @"MAP_NOT_JOINED", Value = 8)]
		MAP_NOT_JOINED = 8,
		[ProtoEnum(Name = @"DOUBLE_JOIN_MAP", Value = 9)]
		DOUBLE_JOIN_MAP = 9,
		[ProtoEnum(Name = @"PLAYER_LIMIT_EXCEEDED", Value = 10)]
		PLAYER_LIMIT_EXCEEDED = 10,
		[ProtoEnum(Name = @"PLAYER_MOVE_FAILED", Value = 11)]
		PLAYER_MOVE_FAILED = 11,
		[ProtoEnum(Name = @"NONSUBSCRIBED_CHUNK", Value = 12)]
		NONSUBSCRIBED_CHUNK = 12,
		[ProtoEnum(Name = @"PUT_BLOCK_FAILED", Value = 13)]
		PUT_BLOCK_FAILED = 13,
		[ProtoEnum(Name = @"INTERNAL_SERVER", Value = 14)]
		INTERNAL_SERVER = 14,
		[ProtoEnum(Name = @"INVALID_CHAT_MESSAGE", Value = 15)]
		INVALID_CHAT_MESSAGE = 15,
		[ProtoEnum(Name = @"SUBSCRIBED_CHUNKS_LIMIT_REACHED", Value = 16)]
		SUBSCRIBED_CHUNKS_LIMIT_REACHED = 16,
		[ProtoEnum(Name = @"CHANGE_WEAPON_WITHOUT_WEAPON", Value = 17)]
		CHANGE_WEAPON_WITHOUT_WEAPON = 17,
		[ProtoEnum(Name = @"NON_WEAPON_HAND_ACTION_WITH_WEAPON", Value = 18)]
		NON_WEAPON_HAND_ACTION_WITH_WEAPON = 18,
		[ProtoEnum(Name = @"UNSUBSCRIBE_FROM_CURRENT_CHUNK", Value = 19)]
		UNSUBSCRIBE_FROM_CURRENT_CHUNK = 19,
		[ProtoEnum(Name = @"MOVE_STEP_EXCEEDED", Value = 20)]
		MOVE_STEP_EXCEEDED = 20,
		[ProtoEnum(Name = @"INVALID_MOVE_TIME", Value = 21)]
		INVALID_MOVE_TIME = 21,
		[ProtoEnum(Name = @"INVALID_PLAYER_POSITION", Value = 22)]
		INVALID_PLAYER_POSITION = 22,
		[ProtoEnum(Name = @"MOVE_SPEED_EXCEEDED", Value = 23)]
		MOVE_SPEED_EXCEEDED = 23,
		/// <summary>
		/// Entries from here to the end of the enum are grouped by name into bans, block placement,
		/// payments and request validity. Only the explicit numbers fix their order on the wire,
		/// not their position in the list.
		/// </summary>
		[ProtoEnum(Name = @"RESTORE_USER_SESSION_FAILED", Value = 24)]
		RESTORE_USER_SESSION_FAILED = 24,
		[ProtoEnum(Name = @"BANNED_USER", Value = 25)]
		BANNED_USER = 25,
		[ProtoEnum(Name = @"PERMANENTLY_BANNED_USER", Value = 26)]
		PERMANENTLY_BANNED_USER = 26,
		[ProtoEnum(Name = @"BAD_WORD", Value = 27)]
		BAD_WORD = 27,
		[ProtoEnum(Name = @"SPAWN_ZONE_RESTRICTION", Value = 28)]
		SPAWN_ZONE_RESTRICTION = 28,
		[ProtoEnum(Name = @"INVALID_BLOCK_INDEX", Value = 29)]
		INVALID_BLOCK_INDEX = 29,
		[ProtoEnum(Name = @"INVALID_BLOCK_TYPE", Value = 30)]
		INVALID_BLOCK_TYPE = 30,
		[ProtoEnum(Name = @"INVALID_BLOCK_DATA", Value = 31)]
		INVALID_BLOCK_DATA = 31,
		[ProtoEnum(Name = @"PUT_BLOCK_DISTANCE_EXCEEDED", Value = 32)]
		PUT_BLOCK_DISTANCE_EXCEEDED = 32,
		[ProtoEnum(Name = @"BASEMENT_NOT_SPECIFIED", Value = 33)]
		BASEMENT_NOT_SPECIFIED = 33,
		[ProtoEnum(Name = @"ILLEGAL_BLOCK_POSITION", Value = 34)]
		ILLEGAL_BLOCK_POSITION = 34,
		[ProtoEnum(Name = @"ILLEGAL_BASEMENT", Value = 35)]
		ILLEGAL_BASEMENT = 35,
		[ProtoEnum(Name = @"BLOCK_REPLACEMENT", Value = 36)]
		BLOCK_REPLACEMENT = 36,
		[ProtoEnum(Name = @"IMMUTABLE_BLOCK", Value = 37)]
		IMMUTABLE_BLOCK = 37,
		[ProtoEnum(Name = @"IMMUTABLE_BLOCK_POSITION", Value = 38)]
		IMMUTABLE_BLOCK_POSITION = 38,
		[ProtoEnum(Name = @"INSUFFICIENT_FUNDS", Value = 39)]
		INSUFFICIENT_FUNDS = 39,
		[ProtoEnum(Name = @"PRIVATE_CHUNK_RESTRICTION", Value = 40)]
		PRIVATE_CHUNK_RESTRICTION = 40,
		[ProtoEnum(Name = @"NO_CORPULENT_BASEMENT", Value = 41)]
		NO_CORPULENT_BASEMENT = 41,
		[ProtoEnum(Name = @"DUPLICATE_TRANSACTION", Value = 42)]
		DUPLICATE_TRANSACTION = 42,
		[ProtoEnum(Name = @"USER_NOT_FOUND", Value = 43)]
		USER_NOT_FOUND = 43,
		[ProtoEnum(Name = @"DB_TRANSACTION_FAILED", Value = 44)]
		DB_TRANSACTION_FAILED = 44,
		[ProtoEnum(Name = @"ILLEGAL_COINS_VALUE", Value = 45)]
		ILLEGAL_COINS_VALUE = 45,
		[ProtoEnum(Name = @"INVALID_TRANSACTION_ID", Value = 46)]
		INVALID_TRANSACTION_ID = 46,
		[ProtoEnum(Name = @"FORBIDDEN_RENT_ZONE", Value = 47)]
		FORBIDDEN_RENT_ZONE = 47,
		[ProtoEnum(Name = @"INVALID_IAP_REQUEST", Value = 48)]
		INVALID_IAP_REQUEST = 48,
		[ProtoEnum(Name = @"IAP_REQUEST_FAILED", Value = 49)]
		IAP_REQUEST_FAILED = 49,
		[ProtoEnum(Name = @"IAP_SERVICE_UNAVAILABLE", Value = 50)]
		IAP_SERVICE_UNAVAILABLE = 50,
		[ProtoEnum(Name = @"INVALID_REQUEST", Value = 51)]
		INVALID_REQUEST = 51,
		[ProtoEnum(Name = @"CONNECTION_ERROR", Value = 52)]
		CONNECTION_ERROR = 52,
		[ProtoEnum(Name = @"UNKNOWN_USER", Value = 53)]
		UNKNOWN_USER = 53,
		/// <summary>
		/// This is the highest code, and it has no trailing comma. A new code needs a comma added
		/// here and an unused number, such as 55. Reusing a number would make old and new peers
		/// read different meanings from the same value.
		/// </summary>
		[ProtoEnum(Name = @"UNUSABLE_BLOCK_USED", Value = 54)]
		UNUSABLE_BLOCK_USED = 54
	}
	
	/// <summary>
	/// Unlike the other enums here, numbering starts at 0. An unset HandGesture field therefore
	/// reads as STARTED_DIGGING rather than as an unnamed value.
	/// </summary>
	[ProtoContract(Name = @"HandGesture")]
	public enum HandGesture
	{
		[ProtoEnum(Name = @"STARTED_DIGGING", Value = 0)]
		STARTED_DIGGING = 0,
		[ProtoEnum(Name = @"FINISHED_DIGGING", Value = 1)]
		FINISHED_DIGGING = 1,
		[ProtoEnum(Name = @"ONE_TIME_SHAKE", Value = 2)]
		ONE_TIME_SHAKE = 2,
		/// <summary>
		/// The last member has no trailing comma. Adding a gesture means adding a comma here and
		/// giving the new member the next unused number, 4.
		/// </summary>
		[ProtoEnum(Name = @"CHANGE_WEAPON", Value = 3)]
		CHANGE_WEAPON = 3
	}

	/// <summary>
	/// Only 1 and 2 are defined, so a default-initialised field of this type holds 0, which matches
	/// no named credential kind.
	/// </summary>
	[ProtoContract(Name = @"pCredentialsType")]
    public enum pCredentialsType
    {
        [ProtoEnum(Name = @"GUEST", Value = 1)]
        GUEST = 1,
        [ProtoEnum(Name = @"FACEBOOK", Value = 2)]
        FACEBOOK = 2
    }

    /// <summary>
    /// Reasons are numbered 1 to 4 with no 0 member. As with ActionError, an unset value does not
    /// correspond to any named reason.
    /// </summary>
    [ProtoContract(Name = @"pRemoteLogoutReason")]
    public enum pRemoteLogoutReason
    {
        [ProtoEnum(Name = @"LOGIN_FROM_ANOTHER_CLIENT", Value = 1)]
        LOGIN_FROM_ANOTHER_CLIENT = 1,
        [ProtoEnum(Name = @"USER_BANNED", Value = 2)]
        USER_BANNED = 2,
        [ProtoEnum(Name = @"USER_REMOVED", Value = 3)]
        USER_REMOVED = 3,
        [ProtoEnum(Name = @"CLIENT_DISCONNECTED", Value = 4)]
        CLIENT_DISCONNECTED = 4
    }
}
