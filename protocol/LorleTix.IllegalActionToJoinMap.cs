/*
 * Serializes and deserializes three protocol messages with protobuf-net's reader and writer,
 * inside the LorleTix type model. Each Write rejects subclasses, writes its fields by number, then
 * writes back any unknown fields saved as extension data. Each Read loops over field headers,
 * creates the message on first need and registers it with NoteObject, and returns an instance even
 * when the input is empty. Error codes are checked against the range 1 to 54 in both directions.
 * The join-map action nests a player position as a length-delimited sub-message.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

sealed public partial class LorleTix:TypeModel {
    private static void Write(protocol.pIllegalActionEvent message, ProtoWriter writer){
      {
        // Only the exact type is accepted, because this writer emits only this type's fields and a
        // subclass's extra fields would be lost.
        if(message.GetType() != typeof(protocol.pIllegalActionEvent)){
          TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pIllegalActionEvent),message.GetType()); 
        }
        protocol.ActionError errorCode=message.error_code;
        ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
        int code=(int)errorCode;
        // Only 1 through 54 are written. For example, the default 0 or 55 throws instead of
        // putting an undefined enum value on the wire.
        if(code>=1 && code<=54){
          ProtoWriter.WriteInt32(code,writer);
        }else{
          ProtoWriter.ThrowEnumException(writer,(object)errorCode);
        }
      }
      // Writes unknown fields captured by Read, so they survive a read-then-write round trip.
      ProtoWriter.AppendExtensionData((IExtensible) message,writer);
    }
    private static protocol.pIllegalActionEvent Read(protocol.pIllegalActionEvent message, ProtoReader reader){
      protocol.ActionError errorCode=default(protocol.ActionError);
      int field;
      // A field number of 0 means the message or sub-item has ended, which stops the loop.
      while((field=reader.ReadFieldHeader())>0){
        switch(field){
          case 1:
            {
              // A message passed in by the caller is filled in, not replaced. A new one is created
              // only when none was given.
              if(message == null){
                ProtoReader.NoteObject(message=new protocol.pIllegalActionEvent(),reader);
              }
              int code=reader.ReadInt32();
              if(code>=1 && code<=54){
                errorCode=(protocol.ActionError)code;
              }else{
                // An out-of-range code throws here, so the assignment below never sees an invalid
                // value.
                reader.ThrowEnumException(typeof(protocol.ActionError),code);
              }
              message.error_code=errorCode;
              break;
            }
          default:
            {
              if(message == null){
                ProtoReader.NoteObject(message=new protocol.pIllegalActionEvent(),reader);
              }
              // Fields this reader does not recognise are stored on the message rather than
              // dropped.
              reader.AppendExtensionData((IExtensible) message);
              break;
            }
        }
      }
      // Empty input still produces a new instance, so the method never returns null.
      if(message == null){
        ProtoReader.NoteObject(message=new protocol.pIllegalActionEvent(),reader);
      }
      return message;
    }
    private static void Write(protocol.pJoinMapAction message, ProtoWriter writer){
      {
        if(message.GetType() != typeof(protocol.pJoinMapAction)){
          TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pJoinMapAction),message.GetType()); 
        }
        bool restoreLastPosition=message.should_restore_last_position;
        // Field 1 is written every time, including when it is false.
        ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
        ProtoWriter.WriteBoolean(restoreLastPosition,writer);
        protocol.pPlayerPosition position=message.position;
        // A null position leaves field 2 out of the output entirely.
        if(position != null){
          ProtoWriter.WriteFieldHeader(2,WireType.String,writer);
          // The StartSubItem and EndSubItem calls around the nested Write produce the length
          // prefix for field 2.
          SubItemToken token=ProtoWriter.StartSubItem(position,writer);
          Write(position,writer);
          ProtoWriter.EndSubItem(token,writer);
        }
      }
      ProtoWriter.AppendExtensionData((IExtensible) message,writer);
    }
    private static protocol.pJoinMapAction Read(protocol.pJoinMapAction message, ProtoReader reader){
      int field;
      while((field=reader.ReadFieldHeader())>0){
        switch(field){
          case 1:
            {
              if(message == null){
                ProtoReader.NoteObject(message=new protocol.pJoinMapAction(),reader);
              }
              bool restoreLastPosition=reader.ReadBoolean();
              message.should_restore_last_position=restoreLastPosition;
              break;
            }
          case 2:
            {
              if(message == null){
                ProtoReader.NoteObject(message=new protocol.pJoinMapAction(),reader);
              }
              {
                // The existing position is passed in, so a repeated field 2 merges into the same
                // object.
                protocol.pPlayerPosition position=message.position;
                SubItemToken token=ProtoReader.StartSubItem(reader);
                position=Read(position,reader);
                ProtoReader.EndSubItem(token,reader);
                // A null result leaves the position already on the message unchanged.
                if(position != null){
                  message.position=position;
                }
              }
              break;
            }
          default:
            {
              if(message == null){
                ProtoReader.NoteObject(message=new protocol.pJoinMapAction(),reader);
              }
              reader.AppendExtensionData((IExtensible) message);
              break;
            }
        }
      }
      if(message == null){
        ProtoReader.NoteObject(message=new protocol.pJoinMapAction(),reader);
      }
      return message;
    }
    private static void Write(protocol.pJoinMapFailedEvent message, ProtoWriter writer){
      {
        if(message.GetType() != typeof(protocol.pJoinMapFailedEvent)){
          TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pJoinMapFailedEvent),message.GetType()); 
        }
        protocol.ActionError errorCode=message.error_code;
        ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
        int code=(int)errorCode;
        // Uses the same 1 to 54 range check as the illegal-action event.
        if(code>=1 && code<=54){
          ProtoWriter.WriteInt32(code,writer);
        }else{
          ProtoWriter.ThrowEnumException(writer,(object)errorCode);
        }
      }
      ProtoWriter.AppendExtensionData((IExtensible) message,writer);
    }
}
