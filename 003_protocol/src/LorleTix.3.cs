using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using protocol;

public sealed partial class LorleTix : TypeModel
{
	private static void Write(pChatFailedEvent pChatFailedEvent, ProtoWriter writer)
	{
		if (pChatFailedEvent.GetType() != typeof(pChatFailedEvent))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(pChatFailedEvent), pChatFailedEvent.GetType());
		}
		ActionError errorCode = pChatFailedEvent.error_code;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		switch (errorCode)
		{
		case ActionError.USER_NOT_FOUND:
			ProtoWriter.WriteInt32(1, writer);
			break;
		case ActionError.User_Already_Exist:
			ProtoWriter.WriteInt32(2, writer);
			break;
		case ActionError.User_Not_Exist:
			ProtoWriter.WriteInt32(3, writer);
			break;
		case ActionError.Wrong_Password:
			ProtoWriter.WriteInt32(4, writer);
			break;
		case ActionError.UPDATE_USER_NOT_EXIST:
			ProtoWriter.WriteInt32(5, writer);
			break;
		case ActionError.BAD_REQUEST:
			ProtoWriter.WriteInt32(6, writer);
			break;
		case ActionError.SESSION_NOT_EXIST:
			ProtoWriter.WriteInt32(7, writer);
			break;
		case ActionError.USER_OFFLINE:
			ProtoWriter.WriteInt32(8, writer);
			break;
		case ActionError.SESSION_EXPIRED:
			ProtoWriter.WriteInt32(9, writer);
			break;
		case ActionError.USERS_RENTALS_LIMIT:
			ProtoWriter.WriteInt32(10, writer);
			break;
		case ActionError.DIGIT_BALANCE_LIMIT_EXCEEDED:
			ProtoWriter.WriteInt32(11, writer);
			break;
		case ActionError.USER_DOESNT_HAVE_MONEY:
			ProtoWriter.WriteInt32(12, writer);
			break;
		case ActionError.ZERO_BALANCE:
			ProtoWriter.WriteInt32(13, writer);
			break;
		case ActionError.NEGATIVE_BALANCE:
			ProtoWriter.WriteInt32(14, writer);
			break;
		case ActionError.NO_ROOM_RECORD:
			ProtoWriter.WriteInt32(15, writer);
			break;
		case ActionError.ROOM_IS_RENTED:
			ProtoWriter.WriteInt32(16, writer);
			break;
		case ActionError.ROOM_IS_BOOST:
			ProtoWriter.WriteInt32(17, writer);
			break;
		case ActionError.ITEM_DOESNT_EXIST:
			ProtoWriter.WriteInt32(18, writer);
			break;
		case ActionError.ITEM_ALREADY_EXIST:
			ProtoWriter.WriteInt32(19, writer);
			break;
		case ActionError.ITEMS_QUANT_LIMIT_EXCEEDED:
			ProtoWriter.WriteInt32(20, writer);
			break;
		case ActionError.EMAIL_ALREADY_EXIST:
			ProtoWriter.WriteInt32(21, writer);
			break;
		case ActionError.USER_DOESNT_HAVE_ROOM:
			ProtoWriter.WriteInt32(22, writer);
			break;
		case ActionError.USER_HAS_ROOM:
			ProtoWriter.WriteInt32(23, writer);
			break;
		case ActionError.EMAIL_DOESNT_EXIST:
			ProtoWriter.WriteInt32(24, writer);
			break;
		case ActionError.UNAUTHORIZED:
			ProtoWriter.WriteInt32(25, writer);
			break;
		case ActionError.INVALID_TOKEN:
			ProtoWriter.WriteInt32(26, writer);
			break;
		case ActionError.INVALID_REGISTER_TOKEN:
			ProtoWriter.WriteInt32(27, writer);
			break;
		case ActionError.FORBIDDEN:
			ProtoWriter.WriteInt32(28, writer);
			break;
		case ActionError.USER_IS_BANNED:
			ProtoWriter.WriteInt32(29, writer);
			break;
		case ActionError.ROOM_TAKEN:
			ProtoWriter.WriteInt32(30, writer);
			break;
		case ActionError.MARKET_ITEM_ALREADY_EXIST:
			ProtoWriter.WriteInt32(31, writer);
			break;
		case ActionError.NO_RECORD_FOUND:
			ProtoWriter.WriteInt32(32, writer);
			break;
		case ActionError.USER_ALREADY_ROOM_OWNER:
			ProtoWriter.WriteInt32(33, writer);
			break;
		case ActionError.ALREADY_FRIEND:
			ProtoWriter.WriteInt32(34, writer);
			break;
		case ActionError.SOMEONE_OFFLINE:
			ProtoWriter.WriteInt32(35, writer);
			break;
		case ActionError.INVALID_ROOM_CENTER_COORDINATES:
			ProtoWriter.WriteInt32(36, writer);
			break;
		case ActionError.NO_ONE_ONLINE:
			ProtoWriter.WriteInt32(37, writer);
			break;
		case ActionError.PASSWORD_TOO_WEAK:
			ProtoWriter.WriteInt32(38, writer);
			break;
		case ActionError.FAILED_LOCATION_VERIFICATION:
			ProtoWriter.WriteInt32(39, writer);
			break;
		case ActionError.EMAIL_NOT_VERIFIED:
			ProtoWriter.WriteInt32(40, writer);
			break;
		case ActionError.NOT_IMPLEMENTED:
			ProtoWriter.WriteInt32(41, writer);
			break;
		case ActionError.ACCOUNT_NOT_VERIFIED:
			ProtoWriter.WriteInt32(42, writer);
			break;
		case ActionError.FACEBOOK_ID_ALREADY_EXIST:
			ProtoWriter.WriteInt32(43, writer);
			break;
		case ActionError.COOLDOWN:
			ProtoWriter.WriteInt32(44, writer);
			break;
		case ActionError.EMAIL_VERIFICATION_COOLDOWN:
			ProtoWriter.WriteInt32(45, writer);
			break;
		case ActionError.VOICE_INFO_NOT_FOUND:
			ProtoWriter.WriteInt32(46, writer);
			break;
		case ActionError.DEVICE_ID_ALREADY_EXIST:
			ProtoWriter.WriteInt32(47, writer);
			break;
		case ActionError.EMPTY_NICKNAME:
			ProtoWriter.WriteInt32(48, writer);
			break;
		case ActionError.AGE_REQUIRED:
			ProtoWriter.WriteInt32(49, writer);
			break;
		case ActionError.ATTENDANCE_NOT_FOUND:
			ProtoWriter.WriteInt32(50, writer);
			break;
		case ActionError.REPORT_LIMIT_EXCEEDED:
			ProtoWriter.WriteInt32(51, writer);
			break;
		case ActionError.GREETING_LIMIT_EXCEEDED:
			ProtoWriter.WriteInt32(52, writer);
			break;
		case ActionError.H:
			ProtoWriter.WriteInt32(53, writer);
			break;
		case ActionError.AGE_NOT_VERIFIED:
			ProtoWriter.WriteInt32(54, writer);
			break;
		default:
			ProtoWriter.ThrowEnumException(writer, errorCode);
			break;
		}
		ProtoWriter.AppendExtensionData(pChatFailedEvent, writer);
	}

	private static pChatFailedEvent Read(pChatFailedEvent pChatFailedEvent, ProtoReader reader)
	{
		ActionError errorCode = default(ActionError);
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (pChatFailedEvent == null)
				{
					pChatFailedEvent @object = new pChatFailedEvent();
					ProtoReader.NoteObject(@object, reader);
					pChatFailedEvent = @object;
				}
				int value = reader.ReadInt32();
				switch (value)
				{
				case 1:
					errorCode = ActionError.USER_NOT_FOUND;
					break;
				case 2:
					errorCode = ActionError.User_Already_Exist;
					break;
				case 3:
					errorCode = ActionError.User_Not_Exist;
					break;
				case 4:
					errorCode = ActionError.Wrong_Password;
					break;
				case 5:
					errorCode = ActionError.UPDATE_USER_NOT_EXIST;
					break;
				case 6:
					errorCode = ActionError.BAD_REQUEST;
					break;
				case 7:
					errorCode = ActionError.SESSION_NOT_EXIST;
					break;
				case 8:
					errorCode = ActionError.USER_OFFLINE;
					break;
				case 9:
					errorCode = ActionError.SESSION_EXPIRED;
					break;
				case 10:
					errorCode = ActionError.USERS_RENTALS_LIMIT;
					break;
				case 11:
					errorCode = ActionError.DIGIT_BALANCE_LIMIT_EXCEEDED;
					break;
				case 12:
					errorCode = ActionError.USER_DOESNT_HAVE_MONEY;
					break;
				case 13:
					errorCode = ActionError.ZERO_BALANCE;
					break;
				case 14:
					errorCode = ActionError.NEGATIVE_BALANCE;
					break;
				case 15:
					errorCode = ActionError.NO_ROOM_RECORD;
					break;
				case 16:
					errorCode = ActionError.ROOM_IS_RENTED;
					break;
				case 17:
					errorCode = ActionError.ROOM_IS_BOOST;
					break;
				case 18:
					errorCode = ActionError.ITEM_DOESNT_EXIST;
					break;
				case 19:
					errorCode = ActionError.ITEM_ALREADY_EXIST;
					break;
				case 20:
					errorCode = ActionError.ITEMS_QUANT_LIMIT_EXCEEDED;
					break;
				case 21:
					errorCode = ActionError.EMAIL_ALREADY_EXIST;
					break;
				case 22:
					errorCode = ActionError.USER_DOESNT_HAVE_ROOM;
					break;
				case 23:
					errorCode = ActionError.USER_HAS_ROOM;
					break;
				case 24:
					errorCode = ActionError.EMAIL_DOESNT_EXIST;
					break;
				case 25:
					errorCode = ActionError.UNAUTHORIZED;
					break;
				case 26:
					errorCode = ActionError.INVALID_TOKEN;
					break;
				case 27:
					errorCode = ActionError.INVALID_REGISTER_TOKEN;
					break;
				case 28:
					errorCode = ActionError.FORBIDDEN;
					break;
				case 29:
					errorCode = ActionError.USER_IS_BANNED;
					break;
				case 30:
					errorCode = ActionError.ROOM_TAKEN;
					break;
				case 31:
					errorCode = ActionError.MARKET_ITEM_ALREADY_EXIST;
					break;
				case 32:
					errorCode = ActionError.NO_RECORD_FOUND;
					break;
				case 33:
					errorCode = ActionError.USER_ALREADY_ROOM_OWNER;
					break;
				case 34:
					errorCode = ActionError.ALREADY_FRIEND;
					break;
				case 35:
					errorCode = ActionError.SOMEONE_OFFLINE;
					break;
				case 36:
					errorCode = ActionError.INVALID_ROOM_CENTER_COORDINATES;
					break;
				case 37:
					errorCode = ActionError.NO_ONE_ONLINE;
					break;
				case 38:
					errorCode = ActionError.PASSWORD_TOO_WEAK;
					break;
				case 39:
					errorCode = ActionError.FAILED_LOCATION_VERIFICATION;
					break;
				case 40:
					errorCode = ActionError.EMAIL_NOT_VERIFIED;
					break;
				case 41:
					errorCode = ActionError.NOT_IMPLEMENTED;
					break;
				case 42:
					errorCode = ActionError.ACCOUNT_NOT_VERIFIED;
					break;
				case 43:
					errorCode = ActionError.FACEBOOK_ID_ALREADY_EXIST;
					break;
				case 44:
					errorCode = ActionError.COOLDOWN;
					break;
				case 45:
					errorCode = ActionError.EMAIL_VERIFICATION_COOLDOWN;
					break;
				case 46:
					errorCode = ActionError.VOICE_INFO_NOT_FOUND;
					break;
				case 47:
					errorCode = ActionError.DEVICE_ID_ALREADY_EXIST;
					break;
				case 48:
					errorCode = ActionError.EMPTY_NICKNAME;
					break;
				case 49:
					errorCode = ActionError.AGE_REQUIRED;
					break;
				case 50:
					errorCode = ActionError.ATTENDANCE_NOT_FOUND;
					break;
				case 51:
					errorCode = ActionError.REPORT_LIMIT_EXCEEDED;
					break;
				case 52:
					errorCode = ActionError.GREETING_LIMIT_EXCEEDED;
					break;
				case 53:
					errorCode = ActionError.H;
					break;
				case 54:
					errorCode = ActionError.AGE_NOT_VERIFIED;
					break;
				default:
					reader.ThrowEnumException(typeof(ActionError), value);
					break;
				}
				pChatFailedEvent.error_code = errorCode;
			}
			else
			{
				if (pChatFailedEvent == null)
				{
					pChatFailedEvent object2 = new pChatFailedEvent();
					ProtoReader.NoteObject(object2, reader);
					pChatFailedEvent = object2;
				}
				reader.AppendExtensionData(pChatFailedEvent);
			}
		}
		if (pChatFailedEvent == null)
		{
			pChatFailedEvent object3 = new pChatFailedEvent();
			ProtoReader.NoteObject(object3, reader);
			pChatFailedEvent = object3;
		}
		return pChatFailedEvent;
	}

	private static void Write(pChunkDataEvent pChunkDataEvent, ProtoWriter writer)
	{
		if (pChunkDataEvent.GetType() != typeof(pChunkDataEvent))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(pChunkDataEvent), pChunkDataEvent.GetType());
		}
		pChunkPosition chunk_position = pChunkDataEvent.chunk_position;
		if (chunk_position != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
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
										if (reader.WireType == WireType.String)
										{
											SubItemToken token = ProtoReader.StartSubItem(reader);
											while (ProtoReader.HasSubValue(WireType.Variant, reader))
											{
												list.Add(reader.ReadInt32());
											}
											ProtoReader.EndSubItem(token, reader);
										}
										else
										{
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
				pChunkPosition chunk_position = pChunkDataEvent.chunk_position;
				SubItemToken token2 = ProtoReader.StartSubItem(reader);
				pChunkPosition pChunkPosition = LorleTix.Read(chunk_position, reader);
				ProtoReader.EndSubItem(token2, reader);
				pChunkPosition pChunkPosition2 = pChunkPosition;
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

	private static void Write(pCredentialsType pCredentialsType, ProtoWriter writer)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		if (pCredentialsType != pCredentialsType.Login)
		{
			if (pCredentialsType == pCredentialsType.Register)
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
				result = pCredentialsType.Register;
			}
		}
		else
		{
			result = pCredentialsType.Login;
		}
		return result;
	}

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
		if (pFacebookLoginCredentials == null)
		{
			pFacebookLoginCredentials object5 = new pFacebookLoginCredentials();
			ProtoReader.NoteObject(object5, reader);
			pFacebookLoginCredentials = object5;
		}
		return pFacebookLoginCredentials;
	}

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
