// An action that the client sends to the server: a Message whose payload is one of pMessage's actions.
public abstract class ProtoAction : Message
{
}
