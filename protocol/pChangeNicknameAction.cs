/*
 * Nickname change request that passes CHANGE_NICKNAME to the base constructor as its event type.
 */
using ProtoBuf;

namespace protocol {
    [ProtoContract]
    public partial class pChangeNicknameAction : BaseAction{

        public pChangeNicknameAction() : base(mpEventType.CHANGE_NICKNAME) { }

        [ProtoMember(1)]
        public string nickname;
    }    
}
