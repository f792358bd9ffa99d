/*
 * Protobuf-net enum of held item categories, numbered 0 to 3; HOLDING_MELEE is the type's default
 * value.
 */
using ProtoBuf;
using WorldReleaseModels;

namespace protocol{
    [ProtoContract(UseProtoMembersOnly = true)]
    public enum HandGesture : int{
        [ProtoEnum]
        HOLDING_MELEE = 0,
        [ProtoEnum]
        HOLDING_SHOOTING = 1,
        [ProtoEnum]
        HOLDING_TORCH = 2,
        [ProtoEnum]
        HOLDING_BUILDING_TOOL = 3
    }
}
