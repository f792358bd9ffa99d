/*
 * Lists the failure reasons the protocol can report, as a protobuf-net contract enum whose int
 * values are what travel on the wire. Every member has an explicit number from 1 to 54, so
 * reordering the declarations changes nothing, but renumbering a member changes what the other end
 * reads. No member has the value 0, so an unset ActionError field holds 0, which matches none of
 * the names.
 */
using ProtoBuf;
using WorldReleaseModels;

namespace protocol{
    [ProtoContract(UseProtoMembersOnly = true)]
    public enum ActionError : int{
        /// <summary>
        /// Values 1 through 16 cover checks on submitted account, character and room fields, and 17
        /// through 32 cover credential, session, version and server availability failures.
        /// </summary>
        [ProtoEnum]
        INVALID_EMAIL = 1,
        [ProtoEnum]
        EMAIL_ALREADY_USED = 2,
        [ProtoEnum]
        INVALID_NICKNAME = 3,
        [ProtoEnum]
        NICKNAME_ALREADY_USED = 4,
        [ProtoEnum]
        NICKNAME_ALREADY_SET = 5,
        [ProtoEnum]
        NICKNAME_TOO_LONG = 6,
        [ProtoEnum]
        NICKNAME_DOES_NOT_MEET_MINIMUM_LENGTH_REQUIREMENT = 7,
        [ProtoEnum]
        INVALID_PASSWORD = 8,
        [ProtoEnum]
        PASSWORD_DOES_NOT_MEET_MINIMUM_COMPLEXITY_REQUIREMENTS = 9,
        [ProtoEnum]
        INVALID_CHARACTER = 10,
        [ProtoEnum]
        CHARACTER_ALREADY_USED = 11,
        [ProtoEnum]
        INVALID_GIF_VALUE = 12,
        [ProtoEnum]
        INVALID_ROOM_NAME = 13,
        [ProtoEnum]
        ROOM_NAME_ALREADY_USED = 14,
        [ProtoEnum]
        INVALID_GAME_MODE = 15,
        [ProtoEnum]
        INVALID_MAP = 16,
        [ProtoEnum]
        INCORRECT_CREDENTIALS = 17,
        [ProtoEnum]
        INCORRECT_SESSION_CREDENTIALS = 18,
        [ProtoEnum]
        INVALID_SESSION_CREDENTIALS = 19,
        [ProtoEnum]
        MOJANG_CREDENTIALS = 20,
        [ProtoEnum]
        MOJANG_SESSION_CREDENTIALS = 21,
        [ProtoEnum]
        MOJANG_UNMIGRATED_CREDENTIALS = 22,
        [ProtoEnum]
        MICROSOFT_CREDENTIALS = 23,
        [ProtoEnum]
        MICROSOFT_SESSION_CREDENTIALS = 24,
        [ProtoEnum]
        PROTOCOL_VERSION_MISSMATCH = 25,
        [ProtoEnum]
        PROTOCOL_VERSION_TOO_OLD = 26,
        [ProtoEnum]
        PROTOCOL_VERSION_TOO_NEW = 27,
        [ProtoEnum]
        VERSION_IS_TOO_OLD = 28,
        [ProtoEnum]
        VERSION_IS_TOO_NEW = 29,
        [ProtoEnum]
        AUTHENTICATION_SERVER_DOWN = 30,
        [ProtoEnum]
        SESSION_SERVER_DOWN = 31,
        [ProtoEnum]
        LANNENIX_SESSION_INVALID = 32,
        /// <summary>
        /// Values 33 through 50 cover in-game requests: missing cosmetic assets, bad coordinates or
        /// ids, objective and event state, and inventory counts.
        /// </summary>
        [ProtoEnum]
        MISSING_CAPE = 33,
        [ProtoEnum]
        MISSING_SKIN = 34,
        [ProtoEnum]
        INVALID_X = 35,
        [ProtoEnum]
        INVALID_Y = 36,
        [ProtoEnum]
        INVALID_PLAYER_ID = 37,
        [ProtoEnum]
        INVALID_EVENT_ID = 38,
        [ProtoEnum]
        INVALID_INVENTORY_ID = 39,
        [ProtoEnum]
        DIFFERENT_PLAYER_ID = 40,
        [ProtoEnum]
        DIFFERENT_EVENT_ID = 41,
        [ProtoEnum]
        PLAYER_NOT_FOUND = 42,
        [ProtoEnum]
        ORIGIN_OUT_OF_BOUNDS = 43,
        [ProtoEnum]
        PLAYER_UNEXISTENT = 44,
        [ProtoEnum]
        OBJECTIVE_NOT_UNLOCKED = 45,
        [ProtoEnum]
        OBJECTIVE_ALREADY_COMPLETED = 46,
        [ProtoEnum]
        OBJECTIVE_ALREADY_UNLOCKED = 47,
        [ProtoEnum]
        EVENT_ALREADY_EXECUTED = 48,
        [ProtoEnum]
        INVENTORY_FULL = 49,
        [ProtoEnum]
        NOT_ENOUGH_ITEMS = 50,
        [ProtoEnum]
        WORLD_MISSING = 51,
        [ProtoEnum]
        ALREADY_LOGGED_IN = 52,
        [ProtoEnum]
        INERMINENT_DISCONNECTION = 53,
        /// <summary>
        /// 54 is the highest number in use, so a new reason would take 55.
        /// </summary>
        [ProtoEnum]
        STRIPE_CHARGE_PROCESSING_ERROR = 54
    }
}
