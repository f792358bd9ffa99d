using ProtoBuf;

namespace protocol {
    // The kind of message that a protocol class stands for, at its pMessage.Type number.
    public enum mpEventType {
        CHANGE_NICKNAME = pMessage.Type.CHANGE_NICKNAME_ACTION
    }

    // Base of the actions that name their kind themselves; LorleTix keeps their unknown fields.
    public abstract class BaseAction : IExtensible {
        private readonly mpEventType _eventType;

        protected BaseAction(mpEventType eventType) {
            _eventType = eventType;
        }

        public mpEventType EventType {
            get { return _eventType; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // Base of the events that the protocol's own classes derive from; LorleTix keeps their unknown fields.
    public abstract class BaseNetworkEvent : IExtensible {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
