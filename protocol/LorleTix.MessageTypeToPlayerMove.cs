/*
 * Serializes and deserializes a set of protocol messages with protobuf-net, through static Write
 * and Read overload pairs on the LorleTix type model. There is one pair for the pMessage.Type enum
 * and one for each of the neighbour, notification, ping and player-move messages. Each Write emits
 * declared fields in field-number order, then any unknown fields kept from an earlier read. Each
 * Read loops over field headers, fills the object it was handed or creates one when the first
 * field arrives, and stores unrecognised fields as extension data. Player positions travel as
 * length-delimited sub-items handled by the pPlayerPosition overloads, so a field number or wire
 * type changed on one side must be changed on the other.
 */
#pragma warning disable CS1591, CS0612, NV1006
using ProtoBuf;
using ProtoBuf.Meta;
public sealed partial class LorleTix : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Writes the enum as field 1 with varint encoding and emits the field header itself. Only the
	/// values 2 to 21 and 129 to 169 are accepted; anything else, 0 and 1 included, goes to
	/// ThrowEnumException. For example, value 130 produces the header byte 0x08 (field 1 shifted
	/// left three, wire type 0) followed by the two-byte varint 0x82 0x01.
	/// </summary>
	private static void Write(protocol.pMessage.Type obj, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		switch((int)obj)
		{
			case 2:
				ProtoWriter.WriteInt32(2, writer);
				break;
			case 3:
				ProtoWriter.WriteInt32(3, writer);
				break;
			case 4:
				ProtoWriter.WriteInt32(4, writer);
				break;
			case 5:
				ProtoWriter.WriteInt32(5, writer);
				break;
			case 6:
				ProtoWriter.WriteInt32(6, writer);
				break;
			case 7:
				ProtoWriter.WriteInt32(7, writer);
				break;
			case 8:
				ProtoWriter.WriteInt32(8, writer);
				break;
			case 9:
				ProtoWriter.WriteInt32(9, writer);
				break;
			case 10:
				ProtoWriter.WriteInt32(10, writer);
				break;
			case 11:
				ProtoWriter.WriteInt32(11, writer);
				break;
			case 12:
				ProtoWriter.WriteInt32(12, writer);
				break;
			case 13:
				ProtoWriter.WriteInt32(13, writer);
				break;
			case 14:
				ProtoWriter.WriteInt32(14, writer);
				break;
			case 15:
				ProtoWriter.WriteInt32(15, writer);
				break;
			case 16:
				ProtoWriter.WriteInt32(16, writer);
				break;
			case 17:
				ProtoWriter.WriteInt32(17, writer);
				break;
			case 18:
				ProtoWriter.WriteInt32(18, writer);
				break;
			case 19:
				ProtoWriter.WriteInt32(19, writer);
				break;
			case 20:
				ProtoWriter.WriteInt32(20, writer);
				break;
			case 21:
				ProtoWriter.WriteInt32(21, writer);
				break;
			case 129:
				ProtoWriter.WriteInt32(129, writer);
				break;
			case 130:
				ProtoWriter.WriteInt32(130, writer);
				break;
			case 131:
				ProtoWriter.WriteInt32(131, writer);
				break;
			case 132:
				ProtoWriter.WriteInt32(132, writer);
				break;
			case 133:
				ProtoWriter.WriteInt32(133, writer);
				break;
			case 134:
				ProtoWriter.WriteInt32(134, writer);
				break;
			case 135:
				ProtoWriter.WriteInt32(135, writer);
				break;
			case 136:
				ProtoWriter.WriteInt32(136, writer);
				break;
			case 137:
				ProtoWriter.WriteInt32(137, writer);
				break;
			case 138:
				ProtoWriter.WriteInt32(138, writer);
				break;
			case 139:
				ProtoWriter.WriteInt32(139, writer);
				break;
			case 140:
				ProtoWriter.WriteInt32(140, writer);
				break;
			case 141:
				ProtoWriter.WriteInt32(141, writer);
				break;
			case 142:
				ProtoWriter.WriteInt32(142, writer);
				break;
			case 143:
				ProtoWriter.WriteInt32(143, writer);
				break;
			case 144:
				ProtoWriter.WriteInt32(144, writer);
				break;
			case 145:
				ProtoWriter.WriteInt32(145, writer);
				break;
			case 146:
				ProtoWriter.WriteInt32(146, writer);
				break;
			case 147:
				ProtoWriter.WriteInt32(147, writer);
				break;
			case 148:
				ProtoWriter.WriteInt32(148, writer);
				break;
			case 149:
				ProtoWriter.WriteInt32(149, writer);
				break;
			case 150:
				ProtoWriter.WriteInt32(150, writer);
				break;
			case 151:
				ProtoWriter.WriteInt32(151, writer);
				break;
			case 152:
				ProtoWriter.WriteInt32(152, writer);
				break;
			case 153:
				ProtoWriter.WriteInt32(153, writer);
				break;
			case 154:
				ProtoWriter.WriteInt32(154, writer);
				break;
			case 155:
				ProtoWriter.WriteInt32(155, writer);
				break;
			case 156:
				ProtoWriter.WriteInt32(156, writer);
				break;
			case 157:
				ProtoWriter.WriteInt32(157, writer);
				break;
			case 158:
				ProtoWriter.WriteInt32(158, writer);
				break;
			case 159:
				ProtoWriter.WriteInt32(159, writer);
				break;
			case 160:
				ProtoWriter.WriteInt32(160, writer);
				break;
			case 161:
				ProtoWriter.WriteInt32(161, writer);
				break;
			case 162:
				ProtoWriter.WriteInt32(162, writer);
				break;
			case 163:
				ProtoWriter.WriteInt32(163, writer);
				break;
			case 164:
				ProtoWriter.WriteInt32(164, writer);
				break;
			case 165:
				ProtoWriter.WriteInt32(165, writer);
				break;
			case 166:
				ProtoWriter.WriteInt32(166, writer);
				break;
			case 167:
				ProtoWriter.WriteInt32(167, writer);
				break;
			case 168:
				ProtoWriter.WriteInt32(168, writer);
				break;
			case 169:
				ProtoWriter.WriteInt32(169, writer);
				break;
			// A numeric value outside the two accepted ranges, such as one cast from an arbitrary
			// int, stops the write here instead of being sent.
			default:
				ProtoWriter.ThrowEnumException(writer, obj);
				break;
		}
	}

	/// <summary>
	/// Reads only the varint value. Unlike Write, which emits its own header, this method expects
	/// the caller to have already consumed the field header.
	/// </summary>
	private static protocol.pMessage.Type Read(protocol.pMessage.Type value, ProtoReader reader)
	{
		// Every accepted case overwrites this starting default. Numbers outside the ranges go to
		// ThrowEnumException instead of a case.
		protocol.pMessage.Type result = default(protocol.pMessage.Type);
		int num = reader.ReadInt32();
		switch(num)
		{
			case 2:
				result = (protocol.pMessage.Type)2;
				break;
			case 3:
				result = (protocol.pMessage.Type)3;
				break;
			case 4:
				result = (protocol.pMessage.Type)4;
				break;
			case 5:
				result = (protocol.pMessage.Type)5;
				break;
			case 6:
				result = (protocol.pMessage.Type)6;
				break;
			case 7:
				result = (protocol.pMessage.Type)7;
				break;
			case 8:
				result = (protocol.pMessage.Type)8;
				break;
			case 9:
				result = (protocol.pMessage.Type)9;
				break;
			case 10:
				result = (protocol.pMessage.Type)10;
				break;
			case 11:
				result = (protocol.pMessage.Type)11;
				break;
			case 12:
				result = (protocol.pMessage.Type)12;
				break;
			case 13:
				result = (protocol.pMessage.Type)13;
				break;
			case 14:
				result = (protocol.pMessage.Type)14;
				break;
			case 15:
				result = (protocol.pMessage.Type)15;
				break;
			case 16:
				result = (protocol.pMessage.Type)16;
				break;
			case 17:
				result = (protocol.pMessage.Type)17;
				break;
			case 18:
				result = (protocol.pMessage.Type)18;
				break;
			case 19:
				result = (protocol.pMessage.Type)19;
				break;
			case 20:
				result = (protocol.pMessage.Type)20;
				break;
			case 21:
				result = (protocol.pMessage.Type)21;
				break;
			case 129:
				result = (protocol.pMessage.Type)129;
				break;
			case 130:
				result = (protocol.pMessage.Type)130;
				break;
			case 131:
				result = (protocol.pMessage.Type)131;
				break;
			case 132:
				result = (protocol.pMessage.Type)132;
				break;
			case 133:
				result = (protocol.pMessage.Type)133;
				break;
			case 134:
				result = (protocol.pMessage.Type)134;
				break;
			case 135:
				result = (protocol.pMessage.Type)135;
				break;
			case 136:
				result = (protocol.pMessage.Type)136;
				break;
			case 137:
				result = (protocol.pMessage.Type)137;
				break;
			case 138:
				result = (protocol.pMessage.Type)138;
				break;
			case 139:
				result = (protocol.pMessage.Type)139;
				break;
			case 140:
				result = (protocol.pMessage.Type)140;
				break;
			case 141:
				result = (protocol.pMessage.Type)141;
				break;
			case 142:
				result = (protocol.pMessage.Type)142;
				break;
			case 143:
				result = (protocol.pMessage.Type)143;
				break;
			case 144:
				result = (protocol.pMessage.Type)144;
				break;
			case 145:
				result = (protocol.pMessage.Type)145;
				break;
			case 146:
				result = (protocol.pMessage.Type)146;
				break;
			case 147:
				result = (protocol.pMessage.Type)147;
				break;
			case 148:
				result = (protocol.pMessage.Type)148;
				break;
			case 149:
				result = (protocol.pMessage.Type)149;
				break;
			case 150:
				result = (protocol.pMessage.Type)150;
				break;
			case 151:
				result = (protocol.pMessage.Type)151;
				break;
			case 152:
				result = (protocol.pMessage.Type)152;
				break;
			case 153:
				result = (protocol.pMessage.Type)153;
				break;
			case 154:
				result = (protocol.pMessage.Type)154;
				break;
			case 155:
				result = (protocol.pMessage.Type)155;
				break;
			case 156:
				result = (protocol.pMessage.Type)156;
				break;
			case 157:
				result = (protocol.pMessage.Type)157;
				break;
			case 158:
				result = (protocol.pMessage.Type)158;
				break;
			case 159:
				result = (protocol.pMessage.Type)159;
				break;
			case 160:
				result = (protocol.pMessage.Type)160;
				break;
			case 161:
				result = (protocol.pMessage.Type)161;
				break;
			case 162:
				result = (protocol.pMessage.Type)162;
				break;
			case 163:
				result = (protocol.pMessage.Type)163;
				break;
			case 164:
				result = (protocol.pMessage.Type)164;
				break;
			case 165:
				result = (protocol.pMessage.Type)165;
				break;
			case 166:
				result = (protocol.pMessage.Type)166;
				break;
			case 167:
				result = (protocol.pMessage.Type)167;
				break;
			case 168:
				result = (protocol.pMessage.Type)168;
				break;
			case 169:
				result = (protocol.pMessage.Type)169;
				break;
			// Numbers missing from the map, for example 22 or 128, are rejected here rather than
			// turned into some other enum value.
			default:
				reader.ThrowEnumException(typeof(protocol.pMessage.Type), num);
				break;
		}
		return result;
	}

	/// <summary>
	/// Writes fields 1 to 5 in order. The id, weapon and skin are always written, zero included.
	/// Position and nickname are left out entirely when null.
	/// </summary>
	private static void Write(protocol.pNeighbourAddedEvent obj, ProtoWriter writer)
	{
		// Compares exact runtime types, so an instance of a subclass is refused rather than
		// written with only these fields.
		if((object)obj.GetType() != (object)typeof(protocol.pNeighbourAddedEvent))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pNeighbourAddedEvent), obj.GetType());
		}
		long player_id = obj.player_id;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		// Written as a plain varint: a positive id such as 300 takes two bytes (0xAC 0x02), while
		// any negative id takes ten.
		ProtoWriter.WriteInt64(player_id, writer);
		protocol.pPlayerPosition player_position = obj.player_position;
		if(player_position != null)
		{
			// The header here is 0x12 (field 2, wire type 2). StartSubItem reserves the length
			// prefix and EndSubItem fills it after the nested position is written, so the token
			// must be closed on the same writer after the inner Write.
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(player_position, writer);
			Write(player_position, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		string player_nickname = obj.player_nickname;
		if(player_nickname != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(player_nickname, writer);
		}
		int player_weapon = obj.player_weapon;
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
		ProtoWriter.WriteInt32(player_weapon, writer);
		int player_skin = obj.player_skin;
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
		ProtoWriter.WriteInt32(player_skin, writer);
		// Re-emits fields that this object collected as extension data during an earlier Read,
		// after the declared fields, so unknown fields survive a read-then-write round trip.
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Merges into obj when one is passed; otherwise a fresh instance is created the first time any
	/// field arrives. The loop ends when ReadFieldHeader returns zero at the end of the message or
	/// the enclosing sub-item. Fields may arrive in any order, and a repeated scalar field keeps
	/// its last value.
	/// </summary>
	private static protocol.pNeighbourAddedEvent Read(protocol.pNeighbourAddedEvent obj, ProtoReader reader)
	{
		int num;
		while((num = reader.ReadFieldHeader()) > 0)
		{
			switch(num)
			{
				case 1:
				{
					if(obj == null)
					{
						// NoteObject registers the new instance with the reader right after
						// creation, before any field value is stored in it.
						ProtoReader.NoteObject(obj = new protocol.pNeighbourAddedEvent(), reader);
					}
					long player_id = reader.ReadInt64();
					obj.player_id = player_id;
					break;
				}
				case 2:
				{
					if(obj == null)
					{
						ProtoReader.NoteObject(obj = new protocol.pNeighbourAddedEvent(), reader);
					}
					// The current position is handed to the nested Read, so a repeated field 2, or
					// a position already present on a passed-in obj, is merged rather than
					// replaced.
					protocol.pPlayerPosition player_position = obj.player_position;
					// StartSubItem and EndSubItem bound the nested read by its length prefix, so
					// reading the position cannot run into the fields that follow it.
					SubItemToken value = ProtoReader.StartSubItem(reader);
					protocol.pPlayerPosition value2 = Read(player_position, reader);
					ProtoReader.EndSubItem(value, reader);
					protocol.pPlayerPosition player_position2 = value2;
					// A null result leaves the existing position in place.
					if(player_position2 != null)
					{
						obj.player_position = player_position2;
					}
					break;
				}
				case 3:
				{
					if(obj == null)
					{
						ProtoReader.NoteObject(obj = new protocol.pNeighbourAddedEvent(), reader);
					}
					string player_nickname = reader.ReadString();
					// A null string leaves any nickname already on obj unchanged.
					if(player_nickname != null)
					{
						obj.player_nickname = player_nickname;
					}
					break;
				}
				case 4:
				{
					if(obj == null)
					{
						ProtoReader.NoteObject(obj = new protocol.pNeighbourAddedEvent(), reader);
					}
					int player_weapon = reader.ReadInt32();
					obj.player_weapon = player_weapon;
					break;
				}
				case 5:
				{
					if(obj == null)
					{
						ProtoReader.NoteObject(obj = new protocol.pNeighbourAddedEvent(), reader);
					}
					int player_skin = reader.ReadInt32();
					obj.player_skin = player_skin;
					break;
				}
				// Unknown field numbers, such as a field 6, are kept as extension data so that
				// Write can send them on later.
				default:
				{
					if(obj == null)
					{
						ProtoReader.NoteObject(obj = new protocol.pNeighbourAddedEvent(), reader);
					}
					reader.AppendExtensionData(obj);
					break;
				}
			}
		}
		// An empty message has no fields to trigger creation, so the instance is made here. A
		// zero-length input therefore still returns a non-null object with default values.
		if(obj == null)
		{
			ProtoReader.NoteObject(obj = new protocol.pNeighbourAddedEvent(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Carries only the id as field 1, and always writes it, even when it is zero.
	/// </summary>
	private static void Write(protocol.pNeighbourRemovedEvent obj, ProtoWriter writer)
	{
		if((object)obj.GetType() != (object)typeof(protocol.pNeighbourRemovedEvent))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pNeighbourRemovedEvent), obj.GetType());
		}
		long player_id = obj.player_id;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt64(player_id, writer);
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Uses the same merge-or-create pattern. Any field other than 1 goes to extension data, and
	/// empty input yields a new instance.
	/// </summary>
	private static protocol.pNeighbourRemovedEvent Read(protocol.pNeighbourRemovedEvent obj, ProtoReader reader)
	{
		int num;
		while((num = reader.ReadFieldHeader()) > 0)
		{
			switch(num)
			{
				case 1:
				{
					if(obj == null)
					{
						ProtoReader.NoteObject(obj = new protocol.pNeighbourRemovedEvent(), reader);
					}
					long player_id = reader.ReadInt64();
					obj.player_id = player_id;
					break;
				}
				default:
				{
					if(obj == null)
					{
						ProtoReader.NoteObject(obj = new protocol.pNeighbourRemovedEvent(), reader);
					}
					reader.AppendExtensionData(obj);
					break;
				}
			}
		}
		if(obj == null)
		{
			ProtoReader.NoteObject(obj = new protocol.pNeighbourRemovedEvent(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Sends the text as field 1. A null message is omitted, and Read then leaves message as the
	/// new instance holds it.
	/// </summary>
	private static void Write(protocol.pNotificationMessageEvent obj, ProtoWriter writer)
	{
		if((object)obj.GetType() != (object)typeof(protocol.pNotificationMessageEvent))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pNotificationMessageEvent), obj.GetType());
		}
		string message = obj.message;
		if(message != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(message, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	private static protocol.pNotificationMessageEvent Read(protocol.pNotificationMessageEvent obj, ProtoReader reader)
	{
		int num;
		while((num = reader.ReadFieldHeader()) > 0)
		{
			switch(num)
			{
				case 1:
				{
					if(obj == null)
					{
						ProtoReader.NoteObject(obj = new protocol.pNotificationMessageEvent(), reader);
					}
					// Only a non-null string replaces the current message, so a merge into an
					// existing obj keeps its old text otherwise.
					string message = reader.ReadString();
					if(message != null)
					{
						obj.message = message;
					}
					break;
				}
				default:
				{
					if(obj == null)
					{
						ProtoReader.NoteObject(obj = new protocol.pNotificationMessageEvent(), reader);
					}
					reader.AppendExtensionData(obj);
					break;
				}
			}
		}
		if(obj == null)
		{
			ProtoReader.NoteObject(obj = new protocol.pNotificationMessageEvent(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Declares no fields, so after the type check the only output is extension data kept from a
	/// previous Read.
	/// </summary>
	private static void Write(protocol.pPingAction obj, ProtoWriter writer)
	{
		if((object)obj.GetType() != (object)typeof(protocol.pPingAction))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pPingAction), obj.GetType());
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// No field number has a meaning for this type, so there is no switch and every field read goes
	/// into extension data. Empty input still returns a new instance.
	/// </summary>
	private static protocol.pPingAction Read(protocol.pPingAction obj, ProtoReader reader)
	{
		int num;
		while((num = reader.ReadFieldHeader()) > 0)
		{
			if(obj == null)
			{
				ProtoReader.NoteObject(obj = new protocol.pPingAction(), reader);
			}
			reader.AppendExtensionData(obj);
		}
		if(obj == null)
		{
			ProtoReader.NoteObject(obj = new protocol.pPingAction(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Like pPingAction, this type declares no fields, so only stored extension data is written.
	/// </summary>
	private static void Write(protocol.pPingEvent obj, ProtoWriter writer)
	{
		if((object)obj.GetType() != (object)typeof(protocol.pPingEvent))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pPingEvent), obj.GetType());
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Every incoming field is kept as extension data. The instance is created on the first field,
	/// or after the loop when the input is empty.
	/// </summary>
	private static protocol.pPingEvent Read(protocol.pPingEvent obj, ProtoReader reader)
	{
		int num;
		while((num = reader.ReadFieldHeader()) > 0)
		{
			if(obj == null)
			{
				ProtoReader.NoteObject(obj = new protocol.pPingEvent(), reader);
			}
			reader.AppendExtensionData(obj);
		}
		if(obj == null)
		{
			ProtoReader.NoteObject(obj = new protocol.pPingEvent(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes the position as field 1, skipped when null, and then moved_at as field 2. moved_at is
	/// always written, even when zero.
	/// </summary>
	private static void Write(protocol.pPlayerMoveAction obj, ProtoWriter writer)
	{
		if((object)obj.GetType() != (object)typeof(protocol.pPlayerMoveAction))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pPlayerMoveAction), obj.GetType());
		}
		protocol.pPlayerPosition player_position = obj.player_position;
		if(player_position != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(player_position, writer);
			Write(player_position, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		long moved_at = obj.moved_at;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt64(moved_at, writer);
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Field 1 is a nested position merged into any existing one, and field 2 is the 64-bit
	/// moved_at. Other fields are kept as extension data.
	/// </summary>
	private static protocol.pPlayerMoveAction Read(protocol.pPlayerMoveAction obj, ProtoReader reader)
	{
		int num;
		while((num = reader.ReadFieldHeader()) > 0)
		{
			switch(num)
			{
				case 1:
				{
					if(obj == null)
					{
						ProtoReader.NoteObject(obj = new protocol.pPlayerMoveAction(), reader);
					}
					// Passing the current position lets the nested Read merge into it. A null
					// position makes that Read create one.
					protocol.pPlayerPosition player_position = obj.player_position;
					SubItemToken value = ProtoReader.StartSubItem(reader);
					protocol.pPlayerPosition value2 = Read(player_position, reader);
					ProtoReader.EndSubItem(value, reader);
					protocol.pPlayerPosition player_position2 = value2;
					if(player_position2 != null)
					{
						obj.player_position = player_position2;
					}
					break;
				}
				case 2:
				{
					if(obj == null)
					{
						ProtoReader.NoteObject(obj = new protocol.pPlayerMoveAction(), reader);
					}
					// A repeated field 2 overwrites the earlier value, so the last moved_at in the
					// stream wins.
					long moved_at = reader.ReadInt64();
					obj.moved_at = moved_at;
					break;
				}
				default:
				{
					if(obj == null)
					{
						ProtoReader.NoteObject(obj = new protocol.pPlayerMoveAction(), reader);
					}
					reader.AppendExtensionData(obj);
					break;
				}
			}
		}
		if(obj == null)
		{
			ProtoReader.NoteObject(obj = new protocol.pPlayerMoveAction(), reader);
		}
		return obj;
	}

	/// <summary>
	/// Field 1 is the id, which is always written. Field 2 is the position, which is omitted when
	/// null.
	/// </summary>
	private static void Write(protocol.pPlayerMoveEvent obj, ProtoWriter writer)
	{
		if((object)obj.GetType() != (object)typeof(protocol.pPlayerMoveEvent))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pPlayerMoveEvent), obj.GetType());
		}
		long player_id = obj.player_id;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt64(player_id, writer);
		protocol.pPlayerPosition player_position = obj.player_position;
		if(player_position != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(player_position, writer);
			Write(player_position, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Mirrors the Write above. When several field 2 entries arrive, they are merged into one
	/// position object.
	/// </summary>
	private static protocol.pPlayerMoveEvent Read(protocol.pPlayerMoveEvent obj, ProtoReader reader)
	{
		int num;
		while((num = reader.ReadFieldHeader()) > 0)
		{
			switch(num)
			{
				case 1:
				{
					if(obj == null)
					{
						ProtoReader.NoteObject(obj = new protocol.pPlayerMoveEvent(), reader);
					}
					long player_id = reader.ReadInt64();
					obj.player_id = player_id;
					break;
				}
				case 2:
				{
					if(obj == null)
					{
						ProtoReader.NoteObject(obj = new protocol.pPlayerMoveEvent(), reader);
					}
					// Starts from the existing position so that split or repeated position data
					// accumulates instead of resetting.
					protocol.pPlayerPosition player_position = obj.player_position;
					SubItemToken value = ProtoReader.StartSubItem(reader);
					protocol.pPlayerPosition value2 = Read(player_position, reader);
					ProtoReader.EndSubItem(value, reader);
					protocol.pPlayerPosition player_position2 = value2;
					if(player_position2 != null)
					{
						obj.player_position = player_position2;
					}
					break;
				}
				default:
				{
					if(obj == null)
					{
						ProtoReader.NoteObject(obj = new protocol.pPlayerMoveEvent(), reader);
					}
					reader.AppendExtensionData(obj);
					break;
				}
			}
		}
		// Guarantees a non-null result when the message or sub-item contained no fields.
		if(obj == null)
		{
			ProtoReader.NoteObject(obj = new protocol.pPlayerMoveEvent(), reader);
		}
		return obj;
	}
}
#pragma warning restore CS1591, CS0612, NV1006
