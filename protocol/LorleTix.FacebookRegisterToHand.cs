public sealed partial class LorleTix : ProtoBuf.Meta.TypeModel
{

	/// <summary>
	/// Builds or fills a pFacebookRegisterCredentials from the reader's current message. A caller
	/// may pass an existing instance to merge into, or null to get a new one. Each of the five
	/// fields is a string, so every numbered case does the same three steps: ensure an instance
	/// exists, read the string, and store it. Field numbers 1 to 5 map to device_id, facebook_id,
	/// nickname, avatar_url and access_token in that order. Any other number is kept as extension
	/// data.
	/// </summary>
	private static global::protocol.pFacebookRegisterCredentials Read(global::protocol.pFacebookRegisterCredentials instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns the next field number and returns 0 once the message or group
		// ends, so the loop stops there. If the same field number appears twice, the later value
		// overwrites the earlier one, in the usual protobuf last-one-wins way.
		while ((num = source.ReadFieldHeader()) > 0)
		{

			switch (num)
			{
				case 1:
					{
						// The instance is created only when the first field arrives, or at the end
						// if none arrive. This way an instance passed in by the caller is filled
						// in place and not replaced.
						if ((object)instance == null)
						{
							global::protocol.pFacebookRegisterCredentials temp = new global::protocol.pFacebookRegisterCredentials();
							// NoteObject registers the new object with the reader right after
							// construction and before any field is read into it. This keeps the
							// reader's object tracking aligned with the object being filled.
							global::ProtoBuf.ProtoReader.NoteObject(temp, source);
							instance = temp;
						}
						string temp2 = source.ReadString();
						// A null string leaves the existing value untouched rather than clearing
						// it. When merging into an instance passed in by the caller, only strings
						// actually read replace what was there.
						if (temp2 != null)
						{
							instance.device_id = temp2;
						}
						continue;
					}
				case 2:
					{
						if ((object)instance == null)
						{
							global::protocol.pFacebookRegisterCredentials temp = new global::protocol.pFacebookRegisterCredentials();
							global::ProtoBuf.ProtoReader.NoteObject(temp, source);
							instance = temp;
						}
						string temp2 = source.ReadString();
						if (temp2 != null)
						{
							instance.facebook_id = temp2;
						}
						continue;
					}
				case 3:
					{
						if ((object)instance == null)
						{
							global::protocol.pFacebookRegisterCredentials temp = new global::protocol.pFacebookRegisterCredentials();
							global::ProtoBuf.ProtoReader.NoteObject(temp, source);
							instance = temp;
						}
						string temp2 = source.ReadString();
						if (temp2 != null)
						{
							instance.nickname = temp2;
						}
						continue;
					}
				case 4:
					{
						if ((object)instance == null)
						{
							global::protocol.pFacebookRegisterCredentials temp = new global::protocol.pFacebookRegisterCredentials();
							global::ProtoBuf.ProtoReader.NoteObject(temp, source);
							instance = temp;
						}
						string temp2 = source.ReadString();
						if (temp2 != null)
						{
							instance.avatar_url = temp2;
						}
						continue;
					}
				case 5:
					{
						if ((object)instance == null)
						{
							global::protocol.pFacebookRegisterCredentials temp = new global::protocol.pFacebookRegisterCredentials();
							global::ProtoBuf.ProtoReader.NoteObject(temp, source);
							instance = temp;
						}
						string temp2 = source.ReadString();
						if (temp2 != null)
						{
							instance.access_token = temp2;
						}
						continue;
					}
				default:
					{
						if ((object)instance == null)
						{
							global::protocol.pFacebookRegisterCredentials temp = new global::protocol.pFacebookRegisterCredentials();
							global::ProtoBuf.ProtoReader.NoteObject(temp, source);
							instance = temp;
						}
						// Unknown field numbers are not dropped. Their raw data is kept on the
						// instance so that AppendExtensionData on the write side can emit them
						// again, which keeps a round trip intact when a newer peer sends extra
						// fields.
						source.AppendExtensionData(instance);
						continue;
					}
			}
		}
		// Reached when the stream held no fields at all and no instance was supplied. Creating one
		// here means the method never returns null, even for an empty message.
		if ((object)instance == null)
		{
			global::protocol.pFacebookRegisterCredentials temp = new global::protocol.pFacebookRegisterCredentials();
			global::ProtoBuf.ProtoReader.NoteObject(temp, source);
			instance = temp;
		}

		return instance;
	}

	/// <summary>
	/// Serializes a pGuestLoginCredentials as fields 1 (id), 2 (auth_key) and 3 (device_id). The
	/// matching Read below must use the same numbers and wire types.
	/// </summary>
	private static void Write(global::protocol.pGuestLoginCredentials instance, global::ProtoBuf.ProtoWriter dest)
	{

		// Only the exact type is accepted. A derived object would carry members this writer does
		// not know, so it is rejected through ThrowUnexpectedSubtype instead of being written
		// partially.
		if ((object)instance.GetType() != (object)typeof(global::protocol.pGuestLoginCredentials)) ThrowUnexpectedSubtype(typeof(global::protocol.pGuestLoginCredentials), instance.GetType());
		long val = default(long);
		val = instance.id;
		// id is written with no default check, so even id = 0 costs two bytes. The header is (1 <<
		// 3) | 0 = 8, followed by a single zero varint byte. WriteInt64 follows the header because
		// the Variant wire type declared here must match the encoding of the value.
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt64(val, dest);
		string val2 = default(string);
		val2 = instance.auth_key;
		// auth_key is skipped only when null. An empty string is still written, as header (2 << 3)
		// | 2 = 18 and then a zero length, so the reader gets "" rather than leaving the field
		// unset.
		if (val2 != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(val2, dest);
		}
		string val3 = default(string);
		val3 = instance.device_id;
		if (val3 != null)
		{
			// device_id differs from auth_key: both null and "" are left out. On reading, an empty
			// device_id therefore arrives as "field absent", and the instance keeps whatever value
			// it already had.
			if (val3 != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(val3, dest);
			}
		}
		// Extension data is written last, after all known fields, so unknown fields collected by
		// Read are re-emitted unchanged.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// Reads fields 1 to 3 of pGuestLoginCredentials into the given instance, or into a new one
	/// when it is null, and returns it. Numbers outside 1 to 3 are stored as extension data.
	/// </summary>
	private static global::protocol.pGuestLoginCredentials Read(global::protocol.pGuestLoginCredentials instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{

			switch (num)
			{
				case 1:
					{
						if ((object)instance == null)
						{
							global::protocol.pGuestLoginCredentials temp = new global::protocol.pGuestLoginCredentials();
							global::ProtoBuf.ProtoReader.NoteObject(temp, source);
							instance = temp;
						}
						long temp2;
						// ReadInt64 decodes the varint that Write produced with WriteInt64. Field
						// 1 is assigned without any null check because a long cannot be null.
						temp2 = source.ReadInt64();
						instance.id = temp2;
						continue;
					}
				case 2:
					{
						if ((object)instance == null)
						{
							global::protocol.pGuestLoginCredentials temp = new global::protocol.pGuestLoginCredentials();
							global::ProtoBuf.ProtoReader.NoteObject(temp, source);
							instance = temp;
						}
						string temp2 = source.ReadString();
						if (temp2 != null)
						{
							instance.auth_key = temp2;
						}
						continue;
					}
				case 3:
					{
						if ((object)instance == null)
						{
							global::protocol.pGuestLoginCredentials temp = new global::protocol.pGuestLoginCredentials();
							global::ProtoBuf.ProtoReader.NoteObject(temp, source);
							instance = temp;
						}
						string temp2 = source.ReadString();
						if (temp2 != null)
						{
							instance.device_id = temp2;
						}
						continue;
					}
				default:
					{
						if ((object)instance == null)
						{
							global::protocol.pGuestLoginCredentials temp = new global::protocol.pGuestLoginCredentials();
							global::ProtoBuf.ProtoReader.NoteObject(temp, source);
							instance = temp;
						}
						source.AppendExtensionData(instance);
						continue;
					}
			}
		}
		if ((object)instance == null)
		{
			global::protocol.pGuestLoginCredentials temp = new global::protocol.pGuestLoginCredentials();
			global::ProtoBuf.ProtoReader.NoteObject(temp, source);
			instance = temp;
		}

		return instance;
	}

	/// <summary>
	/// Serializes a pGuestRegisterCredentials as field 1 (device_id) and field 2 (nickname), then
	/// any unknown fields kept from reading.
	/// </summary>
	private static void Write(global::protocol.pGuestRegisterCredentials instance, global::ProtoBuf.ProtoWriter dest)
	{

		if ((object)instance.GetType() != (object)typeof(global::protocol.pGuestRegisterCredentials)) ThrowUnexpectedSubtype(typeof(global::protocol.pGuestRegisterCredentials), instance.GetType());
		string val = default(string);
		val = instance.device_id;
		// Here device_id is field 1 and is written whenever it is non-null, including "". This is
		// unlike the login message, where device_id is field 3 and an empty value is omitted.
		if (val != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(val, dest);
		}
		string val2 = default(string);
		val2 = instance.nickname;
		if (val2 != null)
		{
			// An empty nickname is treated like a missing one and produces no bytes. A reader
			// cannot tell "" apart from an unset nickname.
			if (val2 != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(val2, dest);
			}
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// Reads device_id (1) and nickname (2) into the given or a newly created
	/// pGuestRegisterCredentials. Unknown numbers go to extension data, and a non-null result is
	/// always returned.
	/// </summary>
	private static global::protocol.pGuestRegisterCredentials Read(global::protocol.pGuestRegisterCredentials instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{

			switch (num)
			{
				case 1:
					{
						if ((object)instance == null)
						{
							global::protocol.pGuestRegisterCredentials temp = new global::protocol.pGuestRegisterCredentials();
							global::ProtoBuf.ProtoReader.NoteObject(temp, source);
							instance = temp;
						}
						string temp2 = source.ReadString();
						if (temp2 != null)
						{
							instance.device_id = temp2;
						}
						continue;
					}
				case 2:
					{
						if ((object)instance == null)
						{
							global::protocol.pGuestRegisterCredentials temp = new global::protocol.pGuestRegisterCredentials();
							global::ProtoBuf.ProtoReader.NoteObject(temp, source);
							instance = temp;
						}
						string temp2 = source.ReadString();
						if (temp2 != null)
						{
							instance.nickname = temp2;
						}
						continue;
					}
				default:
					{
						if ((object)instance == null)
						{
							global::protocol.pGuestRegisterCredentials temp = new global::protocol.pGuestRegisterCredentials();
							global::ProtoBuf.ProtoReader.NoteObject(temp, source);
							instance = temp;
						}
						source.AppendExtensionData(instance);
						continue;
					}
			}
		}
		if ((object)instance == null)
		{
			global::protocol.pGuestRegisterCredentials temp = new global::protocol.pGuestRegisterCredentials();
			global::ProtoBuf.ProtoReader.NoteObject(temp, source);
			instance = temp;
		}

		return instance;
	}

	/// <summary>
	/// Serializes a pHandAction: gesture as field 1, always present, and weapon as field 2, only
	/// when non-zero.
	/// </summary>
	private static void Write(global::protocol.pHandAction instance, global::ProtoBuf.ProtoWriter dest)
	{

		if ((object)instance.GetType() != (object)typeof(global::protocol.pHandAction)) ThrowUnexpectedSubtype(typeof(global::protocol.pHandAction), instance.GetType());
		global::protocol.HandGesture val = default(global::protocol.HandGesture);
		val = instance.gesture;
		// The field header is written before the enum value is checked. For an unmapped gesture,
		// the header is already in the output when the default branch runs.
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
		// Each HandGesture member is written as a fixed wire number. For example, CHANGE_WEAPON
		// becomes 3 and STARTED_DIGGING becomes 0. The Read methods use the reverse table, so the
		// two tables must change together.
		switch (val)
		{
			case global::protocol.HandGesture.STARTED_DIGGING:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)0, dest);
				break;
			case global::protocol.HandGesture.FINISHED_DIGGING:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)1, dest);
				break;
			case global::protocol.HandGesture.ONE_TIME_SHAKE:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)2, dest);
				break;
			case global::protocol.HandGesture.CHANGE_WEAPON:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)3, dest);
				break;
			// A gesture value outside the four listed members is reported through
			// ThrowEnumException rather than written as a raw number.
			default:
				global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, val);
				break;
		}
		int val2 = default(int);
		val2 = instance.weapon;
		// Zero is treated as the default and not sent. After a round trip, a reader that merges
		// into an existing object keeps its old weapon value when the sender's weapon is 0.
		if (val2 != (int)0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(val2, dest);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// Reads gesture (1) and weapon (2) into the given or a newly created pHandAction. Any other
	/// field number goes to extension data.
	/// </summary>
	private static global::protocol.pHandAction Read(global::protocol.pHandAction instance, global::ProtoBuf.ProtoReader source)
	{
		// The decoded gesture is held in a local declared before the loop, so it persists across
		// iterations. Each field-1 occurrence overwrites it before it is copied into
		// instance.gesture.
		global::protocol.HandGesture val3 = default;
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{

			switch (num)
			{
				case 1:
					{
						if ((object)instance == null)
						{
							global::protocol.pHandAction temp = new global::protocol.pHandAction();
							global::ProtoBuf.ProtoReader.NoteObject(temp, source);
							instance = temp;
						}
						int temp2 = source.ReadInt32();
						// Reverses the writer's table: wire 0 to 3 become the four HandGesture
						// members. For example, 2 gives ONE_TIME_SHAKE.
						switch (temp2)
						{
							case (int)0:
								val3 = global::protocol.HandGesture.STARTED_DIGGING;
								break;
							case (int)1:
								val3 = global::protocol.HandGesture.FINISHED_DIGGING;
								break;
							case (int)2:
								val3 = global::protocol.HandGesture.ONE_TIME_SHAKE;
								break;
							case (int)3:
								val3 = global::protocol.HandGesture.CHANGE_WEAPON;
								break;
							// A wire number with no matching member, such as 4 or -1, is handed to
							// ThrowEnumException instead of being cast into the enum.
							default:
								source.ThrowEnumException(typeof(global::protocol.HandGesture), temp2);
								break;
						}
						instance.gesture = val3;
						continue;
					}
				case 2:
					{
						if ((object)instance == null)
						{
							global::protocol.pHandAction temp = new global::protocol.pHandAction();
							global::ProtoBuf.ProtoReader.NoteObject(temp, source);
							instance = temp;
						}
						int temp2;
						// Field 2 is read as a plain int32 and stored as-is. No range check is
						// made on weapon.
						temp2 = source.ReadInt32();
						instance.weapon = temp2;
						continue;
					}
				default:
					{
						if ((object)instance == null)
						{
							global::protocol.pHandAction temp = new global::protocol.pHandAction();
							global::ProtoBuf.ProtoReader.NoteObject(temp, source);
							instance = temp;
						}
						source.AppendExtensionData(instance);
						continue;
					}
			}
		}
		if ((object)instance == null)
		{
			global::protocol.pHandAction temp = new global::protocol.pHandAction();
			global::ProtoBuf.ProtoReader.NoteObject(temp, source);
			instance = temp;
		}

		return instance;
	}

	/// <summary>
	/// Serializes a pHandActionFailedEvent, whose only known field is error_code as field 1.
	/// Extension data follows it.
	/// </summary>
	private static void Write(global::protocol.pHandActionFailedEvent instance, global::ProtoBuf.ProtoWriter dest)
	{

		if ((object)instance.GetType() != (object)typeof(global::protocol.pHandActionFailedEvent)) ThrowUnexpectedSubtype(typeof(global::protocol.pHandActionFailedEvent), instance.GetType());
		global::protocol.ActionError val = default(global::protocol.ActionError);
		val = instance.error_code;
		// error_code is always written, since there is no default check. Every event therefore
		// carries a field-1 header followed by a varint.
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
		switch (val)
		{
			// The ActionError table starts at 1 and runs to 54, one wire number per listed member.
			// For example, USER_NOT_LOGGED_IN is 1 and UNUSABLE_BLOCK_USED is 54. No member maps
			// to 0.
			case global::protocol.ActionError.USER_NOT_LOGGED_IN:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)1, dest);
				break;
			case global::protocol.ActionError.ACTION_UNSUPPORTED:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)2, dest);
				break;
			case global::protocol.ActionError.INVALID_NICKNAME:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)3, dest);
				break;
			case global::protocol.ActionError.INVALID_DEVICE_ID:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)4, dest);
				break;
			case global::protocol.ActionError.DOUBLE_LOGIN:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)5, dest);
				break;
			case global::protocol.ActionError.NICKNAME_EXISTS:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)6, dest);
				break;
			case global::protocol.ActionError.BAD_CREDENTIALS:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)7, dest);
				break;
			case global::protocol.ActionError.MAP_NOT_JOINED:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)8, dest);
				break;
			case global::protocol.ActionError.DOUBLE_JOIN_MAP:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)9, dest);
				break;
			case global::protocol.ActionError.PLAYER_LIMIT_EXCEEDED:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)10, dest);
				break;
			case global::protocol.ActionError.PLAYER_MOVE_FAILED:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)11, dest);
				break;
			case global::protocol.ActionError.NONSUBSCRIBED_CHUNK:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)12, dest);
				break;
			case global::protocol.ActionError.PUT_BLOCK_FAILED:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)13, dest);
				break;
			case global::protocol.ActionError.INTERNAL_SERVER:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)14, dest);
				break;
			case global::protocol.ActionError.INVALID_CHAT_MESSAGE:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)15, dest);
				break;
			case global::protocol.ActionError.SUBSCRIBED_CHUNKS_LIMIT_REACHED:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)16, dest);
				break;
			case global::protocol.ActionError.CHANGE_WEAPON_WITHOUT_WEAPON:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)17, dest);
				break;
			case global::protocol.ActionError.NON_WEAPON_HAND_ACTION_WITH_WEAPON:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)18, dest);
				break;
			case global::protocol.ActionError.UNSUBSCRIBE_FROM_CURRENT_CHUNK:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)19, dest);
				break;
			case global::protocol.ActionError.MOVE_STEP_EXCEEDED:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)20, dest);
				break;
			case global::protocol.ActionError.INVALID_MOVE_TIME:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)21, dest);
				break;
			case global::protocol.ActionError.INVALID_PLAYER_POSITION:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)22, dest);
				break;
			case global::protocol.ActionError.MOVE_SPEED_EXCEEDED:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)23, dest);
				break;
			case global::protocol.ActionError.RESTORE_USER_SESSION_FAILED:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)24, dest);
				break;
			case global::protocol.ActionError.BANNED_USER:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)25, dest);
				break;
			case global::protocol.ActionError.PERMANENTLY_BANNED_USER:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)26, dest);
				break;
			case global::protocol.ActionError.BAD_WORD:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)27, dest);
				break;
			case global::protocol.ActionError.SPAWN_ZONE_RESTRICTION:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)28, dest);
				break;
			case global::protocol.ActionError.INVALID_BLOCK_INDEX:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)29, dest);
				break;
			case global::protocol.ActionError.INVALID_BLOCK_TYPE:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)30, dest);
				break;
			case global::protocol.ActionError.INVALID_BLOCK_DATA:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)31, dest);
				break;
			case global::protocol.ActionError.PUT_BLOCK_DISTANCE_EXCEEDED:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)32, dest);
				break;
			case global::protocol.ActionError.BASEMENT_NOT_SPECIFIED:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)33, dest);
				break;
			case global::protocol.ActionError.ILLEGAL_BLOCK_POSITION:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)34, dest);
				break;
			case global::protocol.ActionError.ILLEGAL_BASEMENT:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)35, dest);
				break;
			case global::protocol.ActionError.BLOCK_REPLACEMENT:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)36, dest);
				break;
			case global::protocol.ActionError.IMMUTABLE_BLOCK:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)37, dest);
				break;
			case global::protocol.ActionError.IMMUTABLE_BLOCK_POSITION:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)38, dest);
				break;
			case global::protocol.ActionError.INSUFFICIENT_FUNDS:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)39, dest);
				break;
			case global::protocol.ActionError.PRIVATE_CHUNK_RESTRICTION:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)40, dest);
				break;
			case global::protocol.ActionError.NO_CORPULENT_BASEMENT:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)41, dest);
				break;
			case global::protocol.ActionError.DUPLICATE_TRANSACTION:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)42, dest);
				break;
			case global::protocol.ActionError.USER_NOT_FOUND:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)43, dest);
				break;
			case global::protocol.ActionError.DB_TRANSACTION_FAILED:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)44, dest);
				break;
			case global::protocol.ActionError.ILLEGAL_COINS_VALUE:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)45, dest);
				break;
			case global::protocol.ActionError.INVALID_TRANSACTION_ID:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)46, dest);
				break;
			case global::protocol.ActionError.FORBIDDEN_RENT_ZONE:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)47, dest);
				break;
			case global::protocol.ActionError.INVALID_IAP_REQUEST:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)48, dest);
				break;
			case global::protocol.ActionError.IAP_REQUEST_FAILED:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)49, dest);
				break;
			case global::protocol.ActionError.IAP_SERVICE_UNAVAILABLE:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)50, dest);
				break;
			case global::protocol.ActionError.INVALID_REQUEST:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)51, dest);
				break;
			case global::protocol.ActionError.CONNECTION_ERROR:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)52, dest);
				break;
			case global::protocol.ActionError.UNKNOWN_USER:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)53, dest);
				break;
			case global::protocol.ActionError.UNUSABLE_BLOCK_USED:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)54, dest);
				break;
			// An error_code not in the table reaches ThrowEnumException instead of being emitted
			// as an arbitrary integer.
			default:
				global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, val);
				break;
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// Reads error_code (field 1) into the given or a newly created pHandActionFailedEvent. Every
	/// other field number is kept as extension data.
	/// </summary>
	private static global::protocol.pHandActionFailedEvent Read(global::protocol.pHandActionFailedEvent instance, global::ProtoBuf.ProtoReader source)
	{
		// Holds the decoded error between the switch and the assignment to error_code. It starts
		// at the enum's default and is declared outside the loop.
		global::protocol.ActionError val30 = default;
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{

			switch (num)
			{
				case 1:
					{
						if ((object)instance == null)
						{
							global::protocol.pHandActionFailedEvent temp = new global::protocol.pHandActionFailedEvent();
							global::ProtoBuf.ProtoReader.NoteObject(temp, source);
							instance = temp;
						}
						int temp2 = source.ReadInt32();
						// Reverse of the writer's table. Wire numbers 1 to 54 select a member,
						// while 0 and anything above 54 fall to the default branch. For example,
						// 25 becomes BANNED_USER.
						switch (temp2)
						{
							case (int)1:
								val30 = global::protocol.ActionError.USER_NOT_LOGGED_IN;
								break;
							case (int)2:
								val30 = global::protocol.ActionError.ACTION_UNSUPPORTED;
								break;
							case (int)3:
								val30 = global::protocol.ActionError.INVALID_NICKNAME;
								break;
							case (int)4:
								val30 = global::protocol.ActionError.INVALID_DEVICE_ID;
								break;
							case (int)5:
								val30 = global::protocol.ActionError.DOUBLE_LOGIN;
								break;
							case (int)6:
								val30 = global::protocol.ActionError.NICKNAME_EXISTS;
								break;
							case (int)7:
								val30 = global::protocol.ActionError.BAD_CREDENTIALS;
								break;
							case (int)8:
								val30 = global::protocol.ActionError.MAP_NOT_JOINED;
								break;
							case (int)9:
								val30 = global::protocol.ActionError.DOUBLE_JOIN_MAP;
								break;
							case (int)10:
								val30 = global::protocol.ActionError.PLAYER_LIMIT_EXCEEDED;
								break;
							case (int)11:
								val30 = global::protocol.ActionError.PLAYER_MOVE_FAILED;
								break;
							case (int)12:
								val30 = global::protocol.ActionError.NONSUBSCRIBED_CHUNK;
								break;
							case (int)13:
								val30 = global::protocol.ActionError.PUT_BLOCK_FAILED;
								break;
							case (int)14:
								val30 = global::protocol.ActionError.INTERNAL_SERVER;
								break;
							case (int)15:
								val30 = global::protocol.ActionError.INVALID_CHAT_MESSAGE;
								break;
							case (int)16:
								val30 = global::protocol.ActionError.SUBSCRIBED_CHUNKS_LIMIT_REACHED;
								break;
							case (int)17:
								val30 = global::protocol.ActionError.CHANGE_WEAPON_WITHOUT_WEAPON;
								break;
							case (int)18:
								val30 = global::protocol.ActionError.NON_WEAPON_HAND_ACTION_WITH_WEAPON;
								break;
							case (int)19:
								val30 = global::protocol.ActionError.UNSUBSCRIBE_FROM_CURRENT_CHUNK;
								break;
							case (int)20:
								val30 = global::protocol.ActionError.MOVE_STEP_EXCEEDED;
								break;
							case (int)21:
								val30 = global::protocol.ActionError.INVALID_MOVE_TIME;
								break;
							case (int)22:
								val30 = global::protocol.ActionError.INVALID_PLAYER_POSITION;
								break;
							case (int)23:
								val30 = global::protocol.ActionError.MOVE_SPEED_EXCEEDED;
								break;
							case (int)24:
								val30 = global::protocol.ActionError.RESTORE_USER_SESSION_FAILED;
								break;
							case (int)25:
								val30 = global::protocol.ActionError.BANNED_USER;
								break;
							case (int)26:
								val30 = global::protocol.ActionError.PERMANENTLY_BANNED_USER;
								break;
							case (int)27:
								val30 = global::protocol.ActionError.BAD_WORD;
								break;
							case (int)28:
								val30 = global::protocol.ActionError.SPAWN_ZONE_RESTRICTION;
								break;
							case (int)29:
								val30 = global::protocol.ActionError.INVALID_BLOCK_INDEX;
								break;
							case (int)30:
								val30 = global::protocol.ActionError.INVALID_BLOCK_TYPE;
								break;
							case (int)31:
								val30 = global::protocol.ActionError.INVALID_BLOCK_DATA;
								break;
							case (int)32:
								val30 = global::protocol.ActionError.PUT_BLOCK_DISTANCE_EXCEEDED;
								break;
							case (int)33:
								val30 = global::protocol.ActionError.BASEMENT_NOT_SPECIFIED;
								break;
							case (int)34:
								val30 = global::protocol.ActionError.ILLEGAL_BLOCK_POSITION;
								break;
							case (int)35:
								val30 = global::protocol.ActionError.ILLEGAL_BASEMENT;
								break;
							case (int)36:
								val30 = global::protocol.ActionError.BLOCK_REPLACEMENT;
								break;
							case (int)37:
								val30 = global::protocol.ActionError.IMMUTABLE_BLOCK;
								break;
							case (int)38:
								val30 = global::protocol.ActionError.IMMUTABLE_BLOCK_POSITION;
								break;
							case (int)39:
								val30 = global::protocol.ActionError.INSUFFICIENT_FUNDS;
								break;
							case (int)40:
								val30 = global::protocol.ActionError.PRIVATE_CHUNK_RESTRICTION;
								break;
							case (int)41:
								val30 = global::protocol.ActionError.NO_CORPULENT_BASEMENT;
								break;
							case (int)42:
								val30 = global::protocol.ActionError.DUPLICATE_TRANSACTION;
								break;
							case (int)43:
								val30 = global::protocol.ActionError.USER_NOT_FOUND;
								break;
							case (int)44:
								val30 = global::protocol.ActionError.DB_TRANSACTION_FAILED;
								break;
							case (int)45:
								val30 = global::protocol.ActionError.ILLEGAL_COINS_VALUE;
								break;
							case (int)46:
								val30 = global::protocol.ActionError.INVALID_TRANSACTION_ID;
								break;
							case (int)47:
								val30 = global::protocol.ActionError.FORBIDDEN_RENT_ZONE;
								break;
							case (int)48:
								val30 = global::protocol.ActionError.INVALID_IAP_REQUEST;
								break;
							case (int)49:
								val30 = global::protocol.ActionError.IAP_REQUEST_FAILED;
								break;
							case (int)50:
								val30 = global::protocol.ActionError.IAP_SERVICE_UNAVAILABLE;
								break;
							case (int)51:
								val30 = global::protocol.ActionError.INVALID_REQUEST;
								break;
							case (int)52:
								val30 = global::protocol.ActionError.CONNECTION_ERROR;
								break;
							case (int)53:
								val30 = global::protocol.ActionError.UNKNOWN_USER;
								break;
							case (int)54:
								val30 = global::protocol.ActionError.UNUSABLE_BLOCK_USED;
								break;
							default:
								source.ThrowEnumException(typeof(global::protocol.ActionError), temp2);
								break;
						}
						// error_code is set only when field 1 is present. A message without field
						// 1 leaves error_code at the instance's existing value.
						instance.error_code = val30;
						continue;
					}
				default:
					{
						if ((object)instance == null)
						{
							global::protocol.pHandActionFailedEvent temp = new global::protocol.pHandActionFailedEvent();
							global::ProtoBuf.ProtoReader.NoteObject(temp, source);
							instance = temp;
						}
						source.AppendExtensionData(instance);
						continue;
					}
			}
		}
		if ((object)instance == null)
		{
			global::protocol.pHandActionFailedEvent temp = new global::protocol.pHandActionFailedEvent();
			global::ProtoBuf.ProtoReader.NoteObject(temp, source);
			instance = temp;
		}

		return instance;
	}

	/// <summary>
	/// Serializes a pHandEvent as player_id (1), gesture (2) and weapon (3). The gesture and weapon
	/// encodings match pHandAction, but their field numbers are each one higher.
	/// </summary>
	private static void Write(global::protocol.pHandEvent instance, global::ProtoBuf.ProtoWriter dest)
	{

		if ((object)instance.GetType() != (object)typeof(global::protocol.pHandEvent)) ThrowUnexpectedSubtype(typeof(global::protocol.pHandEvent), instance.GetType());
		long val = default(long);
		// player_id is always sent, even when 0, in the same way as id in the guest login writer.
		val = instance.player_id;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt64(val, dest);
		global::protocol.HandGesture val2 = default(global::protocol.HandGesture);
		val2 = instance.gesture;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
		switch (val2)
		{
			case global::protocol.HandGesture.STARTED_DIGGING:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)0, dest);
				break;
			case global::protocol.HandGesture.FINISHED_DIGGING:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)1, dest);
				break;
			case global::protocol.HandGesture.ONE_TIME_SHAKE:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)2, dest);
				break;
			case global::protocol.HandGesture.CHANGE_WEAPON:
				global::ProtoBuf.ProtoWriter.WriteInt32((int)3, dest);
				break;
			default:
				global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, val2);
				break;
		}
		int val3 = default(int);
		val3 = instance.weapon;
		// As in pHandAction, weapon is omitted when 0. Here it uses field number 3, so the Read
		// below must read weapon from case 3.
		if (val3 != (int)0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(val3, dest);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// Reads player_id (1), gesture (2) and weapon (3) into the given or a newly created
	/// pHandEvent, and returns a non-null instance.
	/// </summary>
	private static global::protocol.pHandEvent Read(global::protocol.pHandEvent instance, global::ProtoBuf.ProtoReader source)
	{
		global::protocol.HandGesture val4 = default;
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{

			switch (num)
			{
				case 1:
					{
						if ((object)instance == null)
						{
							global::protocol.pHandEvent temp = new global::protocol.pHandEvent();
							global::ProtoBuf.ProtoReader.NoteObject(temp, source);
							instance = temp;
						}
						// Decodes the int64 varint written by WriteInt64 for field 1 and stores it
						// directly.
						long temp2 = source.ReadInt64();
						instance.player_id = temp2;
						continue;
					}
				case 2:
					{
						if ((object)instance == null)
						{
							global::protocol.pHandEvent temp = new global::protocol.pHandEvent();
							global::ProtoBuf.ProtoReader.NoteObject(temp, source);
							instance = temp;
						}
						int temp2 = source.ReadInt32();
						switch (temp2)
						{
							case (int)0:
								val4 = global::protocol.HandGesture.STARTED_DIGGING;
								break;
							case (int)1:
								val4 = global::protocol.HandGesture.FINISHED_DIGGING;
								break;
							case (int)2:
								val4 = global::protocol.HandGesture.ONE_TIME_SHAKE;
								break;
							case (int)3:
								val4 = global::protocol.HandGesture.CHANGE_WEAPON;
								break;
							default:
								source.ThrowEnumException(typeof(global::protocol.HandGesture), temp2);
								break;
						}
						// Copies the gesture decoded through the same 0 to 3 table used by the
						// pHandAction reader.
						instance.gesture = val4;
						continue;
					}
				case 3:
					{
						if ((object)instance == null)
						{
							global::protocol.pHandEvent temp = new global::protocol.pHandEvent();
							global::ProtoBuf.ProtoReader.NoteObject(temp, source);
							instance = temp;
						}
						int temp2;
						temp2 = source.ReadInt32();
						// weapon is stored as read, and only when field 3 is present. A sender's
						// weapon of 0 is never sent, so the instance's existing weapon stays.
						instance.weapon = temp2;
						continue;
					}
				default:
					{
						if ((object)instance == null)
						{
							global::protocol.pHandEvent temp = new global::protocol.pHandEvent();
							global::ProtoBuf.ProtoReader.NoteObject(temp, source);
							instance = temp;
						}
						source.AppendExtensionData(instance);
						continue;
					}
			}
		}
		// Covers a message with no fields and no supplied instance, so an empty pHandEvent comes
		// back instead of null.
		if ((object)instance == null)
		{
			global::protocol.pHandEvent temp = new global::protocol.pHandEvent();
			global::ProtoBuf.ProtoReader.NoteObject(temp, source);
			instance = temp;
		}

		return instance;
	}
}
