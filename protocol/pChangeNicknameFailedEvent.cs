/*
 * Reports a failed nickname change with an ActionError code in field 1.
 */
using ProtoBuf;

namespace protocol{
    [ProtoContract]
    public partial class pChangeNicknameFailedEvent : BaseNetworkEvent {
        [ProtoMember(1)]
         public ActionError error_code;
    }
}
