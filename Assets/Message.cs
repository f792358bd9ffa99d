using System;
using System.IO;
using protocol;

//Класс сообщений между клиентом и сервером
// Кодируем сообщения при помощи ProtoBuff.Net

// Все сообщения наследуются от класса Message, который содержит в себе pMessage

public abstract class Message
{
    private pMessage _msg;
    protected pMessage Msg { get { return _msg ?? (_msg = new pMessage()); } }

    //Обязательная функция - в каждом сообщение задается свой тип
    public abstract pMessage.Type GetActionType();

    protected Message() { Msg.type = GetActionType(); }

    public void Serialize(BinaryWriter ms)
    {
        new LorleTix().SerializeWithLengthPrefix(
            ms.BaseStream, Msg, Msg.GetType(), ProtoBuf.PrefixStyle.Fixed32BigEndian, 0
        );
    }

    public void Serialize(MemoryStream ms)
    {
        new LorleTix().SerializeWithLengthPrefix(ms, Msg, Msg.GetType(),
                                       ProtoBuf.PrefixStyle.Fixed32BigEndian, 0);
    }

    protected abstract ProtoBuf.IExtensible GetProtoMessage();

    public override string ToString()
    {
        return GetType().Name +"{pMessage=" + GetProtoMessage() + "} " + base.ToString();
    }
}
