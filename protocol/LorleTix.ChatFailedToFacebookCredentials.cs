/*
 * Serialises and parses several protocol messages with protobuf-net's ProtoWriter and ProtoReader:
 * pChatFailedEvent, pChunkDataEvent and its nested pChunkPosition, the pCredentialsType enum and
 * pFacebookLoginCredentials, and it writes pFacebookRegisterCredentials. Each message Write
 * refuses subclasses, emits its known fields in ascending field number, then appends any unknown
 * fields that were kept on the object. Each message Read loops over field headers until
 * ReadFieldHeader returns 0. It creates the target object only when needed and registers it with
 * NoteObject, and it stores unknown fields as extension data. When the input held no fields, it
 * still returns a fresh object. Enum values are mapped member by member to explicit wire numbers
 * and back, and a value with no mapping throws.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using protocol;

public sealed partial class LorleTix : TypeModel
{
	/// <summary>
	/// Writes error_code as field 1, a varint. The field is always written, even when error_code
	/// holds the enum's default value.
	/// </summary>
	private static void Write(pChatFailedEvent pChatFailedEvent, ProtoWriter writer)
	{
		// The check is on the exact type, so an instance of a subclass goes to
		// ThrowUnexpectedSubtype instead of being written as its base.
		if (pChatFailedEvent.GetType() != typeof(pChatFailedEvent))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(pChatFailedEvent), pChatFailedEvent.GetType());
		}
		ActionError errorCode = pChatFailedEvent.error_code;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		// Each ActionError member has its own explicit wire number. For example, BAD_CREDENTIALS
		// is written as 7 and UNUSABLE_BLOCK_USED as 54.
		switch (errorCode)
		{
		case ActionError.USER_NOT_LOGGED_IN:
			ProtoWriter.WriteInt32(1, writer);
			break;
		case ActionError.ACTION_UNSUPPORTED:
			ProtoWriter.WriteInt32(2, writer);
			break;
		case ActionError.INVALID_NICKNAME:
			ProtoWriter.WriteInt32(3, writer);
			break;
		case ActionError.INVALID_DEVICE_ID:
			ProtoWriter.WriteInt32(4, writer);
			break;
		case ActionError.DOUBLE_LOGIN:
			ProtoWriter.WriteInt32(5, writer);
			break;
		case ActionError.NICKNAME_EXISTS:
			ProtoWriter.WriteInt32(6, writer);
			break;
		case ActionError.BAD_CREDENTIALS:
			ProtoWriter.WriteInt32(7, writer);
			break;
		case ActionError.MAP_NOT_JOINED:
			ProtoWriter.WriteInt32(8, writer);
			break;
		case ActionError.DOUBLE_JOIN_MAP:
			ProtoWriter.WriteInt32(9, writer);
			break;
		case ActionError.PLAYER_LIMIT_EXCEEDED:
			ProtoWriter.WriteInt32(10, writer);
			break;
		case ActionError.PLAYER_MOVE_FAILED:
			ProtoWriter.WriteInt32(11, writer);
			break;
		case ActionError.NONSUBSCRIBED_CHUNK:
			ProtoWriter.WriteInt32(12, writer);
			break;
		case ActionError.PUT_BLOCK_FAILED:
			ProtoWriter.WriteInt32(13, writer);
			break;
		case ActionError.INTERNAL_SERVER:
			ProtoWriter.WriteInt32(14, writer);
			break;
		case ActionError.INVALID_CHAT_MESSAGE:
			ProtoWriter.WriteInt32(15, writer);
			break;
		case ActionError.SUBSCRIBED_CHUNKS_LIMIT_REACHED:
			ProtoWriter.WriteInt32(16, writer);
			break;
		case ActionError.CHANGE_WEAPON_WITHOUT_WEAPON:
			ProtoWriter.WriteInt32(17, writer);
			break;
		case ActionError.NON_WEAPON_HAND_ACTION_WITH_WEAPON:
			ProtoWriter.WriteInt32(18, writer);
			break;
		case ActionError.UNSUBSCRIBE_FROM_CURRENT_CHUNK:
			ProtoWriter.WriteInt32(19, writer);
			break;
		case ActionError.MOVE_STEP_EXCEEDED:
			ProtoWriter.WriteInt32(20, writer);
			break;
		case ActionError.INVALID_MOVE_TIME:
			ProtoWriter.WriteInt32(21, writer);
			break;
		case ActionError.INVALID_PLAYER_POSITION:
			ProtoWriter.WriteInt32(22, writer);
			break;
		case ActionError.MOVE_SPEED_EXCEEDED:
			ProtoWriter.WriteInt32(23, writer);
			break;
		case ActionError.RESTORE_USER_SESSION_FAILED:
			ProtoWriter.WriteInt32(24, writer);
			break;
		case ActionError.BANNED_USER:
			ProtoWriter.WriteInt32(25, writer);
			break;
		case ActionError.PERMANENTLY_BANNED_USER:
			ProtoWriter.WriteInt32(26, writer);
			break;
		case ActionError.BAD_WORD:
			ProtoWriter.WriteInt32(27, writer);
			break;
		case ActionError.SPAWN_ZONE_RESTRICTION:
			ProtoWriter.WriteInt32(28, writer);
			break;
		case ActionError.INVALID_BLOCK_INDEX:
			ProtoWriter.WriteInt32(29, writer);
			break;
		case ActionError.INVALID_BLOCK_TYPE:
			ProtoWriter.WriteInt32(30, writer);
			break;
		case ActionError.INVALID_BLOCK_DATA:
			ProtoWriter.WriteInt32(31, writer);
			break;
		case ActionError.PUT_BLOCK_DISTANCE_EXCEEDED:
			ProtoWriter.WriteInt32(32, writer);
			break;
		case ActionError.BASEMENT_NOT_SPECIFIED:
			ProtoWriter.WriteInt32(33, writer);
			break;
		case ActionError.ILLEGAL_BLOCK_POSITION:
			ProtoWriter.WriteInt32(34, writer);
			break;
		case ActionError.ILLEGAL_BASEMENT:
			ProtoWriter.WriteInt32(35, writer);
			break;
		case ActionError.BLOCK_REPLACEMENT:
			ProtoWriter.WriteInt32(36, writer);
			break;
		case ActionError.IMMUTABLE_BLOCK:
			ProtoWriter.WriteInt32(37, writer);
			break;
		case ActionError.IMMUTABLE_BLOCK_POSITION:
			ProtoWriter.WriteInt32(38, writer);
			break;
		case ActionError.INSUFFICIENT_FUNDS:
			ProtoWriter.WriteInt32(39, writer);
			break;
		case ActionError.PRIVATE_CHUNK_RESTRICTION:
			ProtoWriter.WriteInt32(40, writer);
			break;
		case ActionError.NO_CORPULENT_BASEMENT:
			ProtoWriter.WriteInt32(41, writer);
			break;
		case ActionError.DUPLICATE_TRANSACTION:
			ProtoWriter.WriteInt32(42, writer);
			break;
		case ActionError.USER_NOT_FOUND:
			ProtoWriter.WriteInt32(43, writer);
			break;
		case ActionError.DB_TRANSACTION_FAILED:
			ProtoWriter.WriteInt32(44, writer);
			break;
		case ActionError.ILLEGAL_COINS_VALUE:
			ProtoWriter.WriteInt32(45, writer);
			break;
		case ActionError.INVALID_TRANSACTION_ID:
			ProtoWriter.WriteInt32(46, writer);
			break;
		case ActionError.FORBIDDEN_RENT_ZONE:
			ProtoWriter.WriteInt32(47, writer);
			break;
		case ActionError.INVALID_IAP_REQUEST:
			ProtoWriter.WriteInt32(48, writer);
			break;
		case ActionError.IAP_REQUEST_FAILED:
			ProtoWriter.WriteInt32(49, writer);
			break;
		case ActionError.IAP_SERVICE_UNAVAILABLE:
			ProtoWriter.WriteInt32(50, writer);
			break;
		case ActionError.INVALID_REQUEST:
			ProtoWriter.WriteInt32(51, writer);
			break;
		case ActionError.CONNECTION_ERROR:
			ProtoWriter.WriteInt32(52, writer);
			break;
		case ActionError.UNKNOWN_USER:
			ProtoWriter.WriteInt32(53, writer);
			break;
		case ActionError.UNUSABLE_BLOCK_USED:
			ProtoWriter.WriteInt32(54, writer);
			break;
		// An ActionError value with no case makes ThrowEnumException throw, for instance an
		// integer cast to the enum. A new member therefore needs a case both here and in the
		// matching switch in Read.
		default:
			ProtoWriter.ThrowEnumException(writer, errorCode);
			break;
		}
		// Writes out again, after the known field, any unknown fields that Read stored on this
		// object.
		ProtoWriter.AppendExtensionData(pChatFailedEvent, writer);
	}

	/// <summary>
	/// Fills the given instance, or a new one when it is null. The loop ends when ReadFieldHeader
	/// returns 0, which marks the end of this message or sub-item.
	/// </summary>
	private static pChatFailedEvent Read(pChatFailedEvent pChatFailedEvent, ProtoReader reader)
	{
		// errorCode lives outside the loop. If field 1 occurs more than once, each occurrence
		// overwrites error_code and the last one wins.
		ActionError errorCode = default(ActionError);
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				// The object is created only when the first field arrives, and NoteObject
				// registers it with the reader.
				if (pChatFailedEvent == null)
				{
					pChatFailedEvent @object = new pChatFailedEvent();
					ProtoReader.NoteObject(@object, reader);
					pChatFailedEvent = @object;
				}
				int value = reader.ReadInt32();
				// Maps wire numbers back to members, the reverse of Write; for example, 7 gives
				// BAD_CREDENTIALS. Any number outside 1 to 54 throws through ThrowEnumException.
				switch (value)
				{
				case 1:
					errorCode = ActionError.USER_NOT_LOGGED_IN;
					break;
				case 2:
					errorCode = ActionError.ACTION_UNSUPPORTED;
					break;
				case 3:
					errorCode = ActionError.INVALID_NICKNAME;
					break;
				case 4:
					errorCode = ActionError.INVALID_DEVICE_ID;
					break;
				case 5:
					errorCode = ActionError.DOUBLE_LOGIN;
					break;
				case 6:
					errorCode = ActionError.NICKNAME_EXISTS;
					break;
				case 7:
					errorCode = ActionError.BAD_CREDENTIALS;
					break;
				case 8:
					errorCode = ActionError.MAP_NOT_JOINED;
					break;
				case 9:
					errorCode = ActionError.DOUBLE_JOIN_MAP;
					break;
				case 10:
					errorCode = ActionError.PLAYER_LIMIT_EXCEEDED;
					break;
				case 11:
					errorCode = ActionError.PLAYER_MOVE_FAILED;
					break;
				case 12:
					errorCode = ActionError.NONSUBSCRIBED_CHUNK;
					break;
				case 13:
					errorCode = ActionError.PUT_BLOCK_FAILED;
					break;
				case 14:
					errorCode = ActionError.INTERNAL_SERVER;
					break;
				case 15:
					errorCode = ActionError.INVALID_CHAT_MESSAGE;
					break;
				case 16:
					errorCode = ActionError.SUBSCRIBED_CHUNKS_LIMIT_REACHED;
					break;
				case 17:
					errorCode = ActionError.CHANGE_WEAPON_WITHOUT_WEAPON;
					break;
				case 18:
					errorCode = ActionError.NON_WEAPON_HAND_ACTION_WITH_WEAPON;
					break;
				case 19:
					errorCode = ActionError.UNSUBSCRIBE_FROM_CURRENT_CHUNK;
					break;
				case 20:
					errorCode = ActionError.MOVE_STEP_EXCEEDED;
					break;
				case 21:
					errorCode = ActionError.INVALID_MOVE_TIME;
					break;
				case 22:
					errorCode = ActionError.INVALID_PLAYER_POSITION;
					break;
				case 23:
					errorCode = ActionError.MOVE_SPEED_EXCEEDED;
					break;
				case 24:
					errorCode = ActionError.RESTORE_USER_SESSION_FAILED;
					break;
				case 25:
					errorCode = ActionError.BANNED_USER;
					break;
				case 26:
					errorCode = ActionError.PERMANENTLY_BANNED_USER;
					break;
				case 27:
					errorCode = ActionError.BAD_WORD;
					break;
				case 28:
					errorCode = ActionError.SPAWN_ZONE_RESTRICTION;
					break;
				case 29:
					errorCode = ActionError.INVALID_BLOCK_INDEX;
					break;
				case 30:
					errorCode = ActionError.INVALID_BLOCK_TYPE;
					break;
				case 31:
					errorCode = ActionError.INVALID_BLOCK_DATA;
					break;
				case 32:
					errorCode = ActionError.PUT_BLOCK_DISTANCE_EXCEEDED;
					break;
				case 33:
					errorCode = ActionError.BASEMENT_NOT_SPECIFIED;
					break;
				case 34:
					errorCode = ActionError.ILLEGAL_BLOCK_POSITION;
					break;
				case 35:
					errorCode = ActionError.ILLEGAL_BASEMENT;
					break;
				case 36:
					errorCode = ActionError.BLOCK_REPLACEMENT;
					break;
				case 37:
					errorCode = ActionError.IMMUTABLE_BLOCK;
					break;
				case 38:
					errorCode = ActionError.IMMUTABLE_BLOCK_POSITION;
					break;
				case 39:
					errorCode = ActionError.INSUFFICIENT_FUNDS;
					break;
				case 40:
					errorCode = ActionError.PRIVATE_CHUNK_RESTRICTION;
					break;
				case 41:
					errorCode = ActionError.NO_CORPULENT_BASEMENT;
					break;
				case 42:
					errorCode = ActionError.DUPLICATE_TRANSACTION;
					break;
				case 43:
					errorCode = ActionError.USER_NOT_FOUND;
					break;
				case 44:
					errorCode = ActionError.DB_TRANSACTION_FAILED;
					break;
				case 45:
					errorCode = ActionError.ILLEGAL_COINS_VALUE;
					break;
				case 46:
					errorCode = ActionError.INVALID_TRANSACTION_ID;
					break;
				case 47:
					errorCode = ActionError.FORBIDDEN_RENT_ZONE;
					break;
				case 48:
					errorCode = ActionError.INVALID_IAP_REQUEST;
					break;
				case 49:
					errorCode = ActionError.IAP_REQUEST_FAILED;
					break;
				case 50:
					errorCode = ActionError.IAP_SERVICE_UNAVAILABLE;
					break;
				case 51:
					errorCode = ActionError.INVALID_REQUEST;
					break;
				case 52:
					errorCode = ActionError.CONNECTION_ERROR;
					break;
				case 53:
					errorCode = ActionError.UNKNOWN_USER;
					break;
				case 54:
					errorCode = ActionError.UNUSABLE_BLOCK_USED;
					break;
				default:
					reader.ThrowEnumException(typeof(ActionError), value);
					break;
				}
				pChatFailedEvent.error_code = errorCode;
			}
			else
			{
				// Any field number other than 1 is kept as extension data, so that Write can emit
				// it again.
				if (pChatFailedEvent == null)
				{
					pChatFailedEvent object2 = new pChatFailedEvent();
					ProtoReader.NoteObject(object2, reader);
					pChatFailedEvent = object2;
				}
				reader.AppendExtensionData(pChatFailedEvent);
			}
		}
		// An empty message still yields an object, with error_code left at its default value.
		if (pChatFailedEvent == null)
		{
			pChatFailedEvent object3 = new pChatFailedEvent();
			ProtoReader.NoteObject(object3, reader);
			pChatFailedEvent = object3;
		}
		return pChatFailedEvent;
	}

	/// <summary>
	/// Writes field 1, chunk_position, as a nested sub-item. is_spawn and changes_ttl are always
	/// written. renter_id and rent_time_left are written only when non-zero, and rent_forbidden
	/// only when true. block_tdls is written one element at a time.
	/// </summary>
	private static void Write(pChunkDataEvent pChunkDataEvent, ProtoWriter writer)
	{
		if (pChunkDataEvent.GetType() != typeof(pChunkDataEvent))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(pChunkDataEvent), pChunkDataEvent.GetType());
		}
		pChunkPosition chunk_position = pChunkDataEvent.chunk_position;
		// When chunk_position is null, field 1 is left out entirely.
		if (chunk_position != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			// StartSubItem and EndSubItem bracket the nested message, so its length prefix covers
			// exactly what the pChunkPosition Write emits.
			SubItemToken token = ProtoWriter.StartSubItem(chunk_position, writer);
			LorleTix.Write(chunk_position, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		bool is_spawn = pChunkDataEvent.is_spawn;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteBoolean(is_spawn, writer);
		long changes_ttl = pChunkDataEvent.changes_ttl;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
		ProtoWriter.WriteInt64(changes_ttl, writer);
		long renter_id = pChunkDataEvent.renter_id;
		// A zero value is not sent. A reader then leaves renter_id as the object already holds it,
		// which is 0 for a new object.
		if (renter_id != 0L)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt64(renter_id, writer);
		}
		long rent_time_left = pChunkDataEvent.rent_time_left;
		if (rent_time_left != 0L)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt64(rent_time_left, writer);
		}
		bool rent_forbidden = pChunkDataEvent.rent_forbidden;
		if (rent_forbidden)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(rent_forbidden, writer);
		}
		List<int> block_tdls = pChunkDataEvent.block_tdls;
		// A null list writes nothing. Each element gets its own field-7 header rather than one
		// packed block, so the list [5, 9] is written as header 7, 5, header 7, 9.
		if (block_tdls != null)
		{
			foreach (int i in block_tdls)
			{
				ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
				ProtoWriter.WriteInt32(i, writer);
			}
		}
		ProtoWriter.AppendExtensionData(pChunkDataEvent, writer);
	}

	/// <summary>
	/// Dispatches on the field number through nested ifs. Field 1 is handled in the outermost else,
	/// and a number above 7 falls through to extension data.
	/// </summary>
	private static pChunkDataEvent Read(pChunkDataEvent pChunkDataEvent, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (num != 5)
							{
								if (num != 6)
								{
									if (num != 7)
									{
										if (pChunkDataEvent == null)
										{
											pChunkDataEvent @object = new pChunkDataEvent();
											ProtoReader.NoteObject(@object, reader);
											pChunkDataEvent = @object;
										}
										reader.AppendExtensionData(pChunkDataEvent);
									}
									else
									{
										if (pChunkDataEvent == null)
										{
											pChunkDataEvent object2 = new pChunkDataEvent();
											ProtoReader.NoteObject(object2, reader);
											pChunkDataEvent = object2;
										}
										List<int> list = pChunkDataEvent.block_tdls;
										if (list == null)
										{
											list = new List<int>();
										}
										// Accepts both encodings of field 7. A length-delimited
										// header means a packed run of varints; otherwise the
										// values are unpacked, with one header per value.
										if (reader.WireType == WireType.String)
										{
											SubItemToken token = ProtoReader.StartSubItem(reader);
											// Keeps reading varints until the packed block's
											// length is used up.
											while (ProtoReader.HasSubValue(WireType.Variant, reader))
											{
												list.Add(reader.ReadInt32());
											}
											ProtoReader.EndSubItem(token, reader);
										}
										else
										{
											// TryReadFieldHeader takes each following header that
											// carries the same number 7, so a run of consecutive
											// elements is read in one pass. For example, headers
											// 7, 7, 7 produce three Add calls.
											int fieldNumber = reader.FieldNumber;
											do
											{
												list.Add(reader.ReadInt32());
											}
											while (reader.TryReadFieldHeader(fieldNumber));
										}
									}
								}
								else
								{
									if (pChunkDataEvent == null)
									{
										pChunkDataEvent object4 = new pChunkDataEvent();
										ProtoReader.NoteObject(object4, reader);
										pChunkDataEvent = object4;
									}
									pChunkDataEvent.rent_forbidden = reader.ReadBoolean();
								}
							}
							else
							{
								if (pChunkDataEvent == null)
								{
									pChunkDataEvent object5 = new pChunkDataEvent();
									ProtoReader.NoteObject(object5, reader);
									pChunkDataEvent = object5;
								}
								pChunkDataEvent.rent_time_left = reader.ReadInt64();
							}
						}
						else
						{
							if (pChunkDataEvent == null)
							{
								pChunkDataEvent object6 = new pChunkDataEvent();
								ProtoReader.NoteObject(object6, reader);
								pChunkDataEvent = object6;
							}
							pChunkDataEvent.renter_id = reader.ReadInt64();
						}
					}
					else
					{
						if (pChunkDataEvent == null)
						{
							pChunkDataEvent object7 = new pChunkDataEvent();
							ProtoReader.NoteObject(object7, reader);
							pChunkDataEvent = object7;
						}
						pChunkDataEvent.changes_ttl = reader.ReadInt64();
					}
				}
				else
				{
					if (pChunkDataEvent == null)
					{
						pChunkDataEvent object8 = new pChunkDataEvent();
						ProtoReader.NoteObject(object8, reader);
						pChunkDataEvent = object8;
					}
					pChunkDataEvent.is_spawn = reader.ReadBoolean();
				}
			}
			else
			{
				if (pChunkDataEvent == null)
				{
					pChunkDataEvent object9 = new pChunkDataEvent();
					ProtoReader.NoteObject(object9, reader);
					pChunkDataEvent = object9;
				}
				// Passes the current chunk_position to Read, so that a repeated field 1 merges
				// into the same object instead of replacing it.
				pChunkPosition chunk_position = pChunkDataEvent.chunk_position;
				SubItemToken token2 = ProtoReader.StartSubItem(reader);
				pChunkPosition pChunkPosition = LorleTix.Read(chunk_position, reader);
				ProtoReader.EndSubItem(token2, reader);
				pChunkPosition pChunkPosition2 = pChunkPosition;
				// The pChunkPosition Read always returns an object, so chunk_position is set here
				// whenever field 1 is present.
				if (pChunkPosition2 != null)
				{
					pChunkDataEvent.chunk_position = pChunkPosition2;
				}
			}
		}
		if (pChunkDataEvent == null)
		{
			pChunkDataEvent object10 = new pChunkDataEvent();
			ProtoReader.NoteObject(object10, reader);
			pChunkDataEvent = object10;
		}
		return pChunkDataEvent;
	}

	/// <summary>
	/// Writes x and z as fields 1 and 2, always, including when they are zero. Both use zigzag
	/// SignedVariant encoding, so small negative values stay short: -1 goes on the wire as 1 and 1
	/// goes as 2.
	/// </summary>
	private static void Write(pChunkPosition pChunkPosition, ProtoWriter writer)
	{
		if (pChunkPosition.GetType() != typeof(pChunkPosition))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(pChunkPosition), pChunkPosition.GetType());
		}
		int x = pChunkPosition.x;
		ProtoWriter.WriteFieldHeader(1, WireType.SignedVariant, writer);
		ProtoWriter.WriteInt32(x, writer);
		int z = pChunkPosition.z;
		ProtoWriter.WriteFieldHeader(2, WireType.SignedVariant, writer);
		ProtoWriter.WriteInt32(z, writer);
		ProtoWriter.AppendExtensionData(pChunkPosition, writer);
	}

	private static pChunkPosition Read(pChunkPosition pChunkPosition, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			// Field 2 sets z, field 1 sets x, and any other field is kept as extension data.
			if (num != 1)
			{
				if (num != 2)
				{
					if (pChunkPosition == null)
					{
						pChunkPosition @object = new pChunkPosition();
						ProtoReader.NoteObject(@object, reader);
						pChunkPosition = @object;
					}
					reader.AppendExtensionData(pChunkPosition);
				}
				else
				{
					if (pChunkPosition == null)
					{
						pChunkPosition object2 = new pChunkPosition();
						ProtoReader.NoteObject(object2, reader);
						pChunkPosition = object2;
					}
					// Hint tells the reader the value is zigzag-encoded, so ReadInt32 undoes the
					// SignedVariant encoding used by Write. Without it, negative coordinates would
					// come back wrong.
					reader.Hint(WireType.SignedVariant);
					pChunkPosition.z = reader.ReadInt32();
				}
			}
			else
			{
				if (pChunkPosition == null)
				{
					pChunkPosition object3 = new pChunkPosition();
					ProtoReader.NoteObject(object3, reader);
					pChunkPosition = object3;
				}
				reader.Hint(WireType.SignedVariant);
				pChunkPosition.x = reader.ReadInt32();
			}
		}
		if (pChunkPosition == null)
		{
			pChunkPosition object4 = new pChunkPosition();
			ProtoReader.NoteObject(object4, reader);
			pChunkPosition = object4;
		}
		return pChunkPosition;
	}

	/// <summary>
	/// An enum, not a message: there is no subtype check and no extension data. It writes field 1
	/// with GUEST as 1 and FACEBOOK as 2, and any other value goes to ThrowEnumException.
	/// </summary>
	private static void Write(pCredentialsType pCredentialsType, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		if (pCredentialsType != pCredentialsType.GUEST)
		{
			if (pCredentialsType == pCredentialsType.FACEBOOK)
			{
				ProtoWriter.WriteInt32(2, writer);
				return;
			}
			ProtoWriter.ThrowEnumException(writer, pCredentialsType);
			return;
		}
		else
		{
			ProtoWriter.WriteInt32(1, writer);
			return;
		}
	}

	/// <summary>
	/// The obj argument is not used. The method reads only the int32 value and no field header,
	/// then maps 1 to GUEST and 2 to FACEBOOK. Any other number throws through ThrowEnumException.
	/// </summary>
	private static pCredentialsType Read(pCredentialsType obj, ProtoReader reader)
	{
		pCredentialsType result = default(pCredentialsType);
		int num = reader.ReadInt32();
		if (num != 1)
		{
			if (num != 2)
			{
				reader.ThrowEnumException(typeof(pCredentialsType), num);
			}
			else
			{
				result = pCredentialsType.FACEBOOK;
			}
		}
		else
		{
			result = pCredentialsType.GUEST;
		}
		return result;
	}

	/// <summary>
	/// id is always written as field 1. auth_key is written as field 2 whenever it is not null,
	/// even when it is empty. device_id is written as field 3 only when it is neither null nor
	/// empty. So an empty auth_key goes on the wire, while an empty device_id does not.
	/// </summary>
	private static void Write(pFacebookLoginCredentials pFacebookLoginCredentials, ProtoWriter writer)
	{
		if (pFacebookLoginCredentials.GetType() != typeof(pFacebookLoginCredentials))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(pFacebookLoginCredentials), pFacebookLoginCredentials.GetType());
		}
		long id = pFacebookLoginCredentials.id;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt64(id, writer);
		string auth_key = pFacebookLoginCredentials.auth_key;
		if (auth_key != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(auth_key, writer);
		}
		string device_id = pFacebookLoginCredentials.device_id;
		if (device_id != null && device_id != "")
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(device_id, writer);
		}
		ProtoWriter.AppendExtensionData(pFacebookLoginCredentials, writer);
	}

	private static pFacebookLoginCredentials Read(pFacebookLoginCredentials pFacebookLoginCredentials, ProtoReader reader)
	{
		int num;
		// Field 1 reads id as an int64, and fields 2 and 3 read auth_key and device_id. Any other
		// field becomes extension data.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (pFacebookLoginCredentials == null)
						{
							pFacebookLoginCredentials @object = new pFacebookLoginCredentials();
							ProtoReader.NoteObject(@object, reader);
							pFacebookLoginCredentials = @object;
						}
						reader.AppendExtensionData(pFacebookLoginCredentials);
					}
					else
					{
						if (pFacebookLoginCredentials == null)
						{
							pFacebookLoginCredentials object3 = new pFacebookLoginCredentials();
							ProtoReader.NoteObject(object3, reader);
							pFacebookLoginCredentials = object3;
						}
						string text = reader.ReadString();
						// A null from ReadString leaves the existing device_id unchanged, and the
						// same holds for auth_key below.
						if (text != null)
						{
							pFacebookLoginCredentials.device_id = text;
						}
					}
				}
				else
				{
					if (pFacebookLoginCredentials == null)
					{
						pFacebookLoginCredentials object2 = new pFacebookLoginCredentials();
						ProtoReader.NoteObject(object2, reader);
						pFacebookLoginCredentials = object2;
					}
					string text2 = reader.ReadString();
					if (text2 != null)
					{
						pFacebookLoginCredentials.auth_key = text2;
					}
				}
			}
			else
			{
				if (pFacebookLoginCredentials == null)
				{
					pFacebookLoginCredentials object4 = new pFacebookLoginCredentials();
					ProtoReader.NoteObject(object4, reader);
					pFacebookLoginCredentials = object4;
				}
				pFacebookLoginCredentials.id = reader.ReadInt64();
			}
		}
		// When no field was read, an object with default values is returned.
		if (pFacebookLoginCredentials == null)
		{
			pFacebookLoginCredentials object5 = new pFacebookLoginCredentials();
			ProtoReader.NoteObject(object5, reader);
			pFacebookLoginCredentials = object5;
		}
		return pFacebookLoginCredentials;
	}

	/// <summary>
	/// Writes device_id, facebook_id, nickname, avatar_url and access_token as fields 1 to 5. Each
	/// is skipped only when it is null, so an empty string is still written with its header.
	/// </summary>
	private static void Write(pFacebookRegisterCredentials pFacebookRegisterCredentials, ProtoWriter writer)
	{
		if (pFacebookRegisterCredentials.GetType() != typeof(pFacebookRegisterCredentials))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(pFacebookRegisterCredentials), pFacebookRegisterCredentials.GetType());
		}
		string device_id = pFacebookRegisterCredentials.device_id;
		if (device_id != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(device_id, writer);
		}
		string facebook_id = pFacebookRegisterCredentials.facebook_id;
		if (facebook_id != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(facebook_id, writer);
		}
		string nickname = pFacebookRegisterCredentials.nickname;
		if (nickname != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(nickname, writer);
		}
		string avatar_url = pFacebookRegisterCredentials.avatar_url;
		if (avatar_url != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			ProtoWriter.WriteString(avatar_url, writer);
		}
		string access_token = pFacebookRegisterCredentials.access_token;
		if (access_token != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			ProtoWriter.WriteString(access_token, writer);
		}
		ProtoWriter.AppendExtensionData(pFacebookRegisterCredentials, writer);
	}
}
