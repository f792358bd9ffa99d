/*
 * Serialization routines for a protobuf-net TypeModel, covering range-checked reading and writing
 * of the ActionError and HandGesture enums, plus the writers and reader for two nickname messages.
 * Enum values always go out as a field 1 varint. Any value outside the declared range makes the
 * writer or reader throw rather than pass the number through. Both message writers reject
 * subclasses and append stored extension data, so fields the contract does not declare survive a
 * read-then-write round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
public sealed partial class LorleTix : TypeModel {
	private static readonly Dictionary<Type, int> knownTypes;
	/// <summary>
	/// Accepts any value from the first to the last listed member, inclusive. A number one past
	/// UNUSABLE_BLOCK_USED, cast to the enum, is rejected.
	/// </summary>
	private static bool IsKnown(protocol.ActionError value) {
		return value >= protocol.ActionError.USER_NOT_LOGGED_IN && value <= protocol.ActionError.UNUSABLE_BLOCK_USED;
	}
	private static bool IsKnown(protocol.HandGesture value) {
		return value >= protocol.HandGesture.STARTED_DIGGING && value <= protocol.HandGesture.CHANGE_WEAPON;
	}
	/// <summary>
	/// The field header is written before the check, so an unknown value throws after the header
	/// bytes are already in the output.
	/// </summary>
	private static void Write(protocol.ActionError obj, ProtoWriter dest) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		if(IsKnown(obj)) {
			ProtoWriter.WriteInt32((int)obj, dest);
		} else {
			ProtoWriter.ThrowEnumException(dest, obj);
		}
	}
	private static protocol.ActionError Read(protocol.ActionError obj, ProtoReader source) {
		protocol.ActionError value = default(protocol.ActionError);
		int num = source.ReadInt32();
		if(IsKnown((protocol.ActionError)num)) {
			value = (protocol.ActionError)num;
		} else {
			source.ThrowEnumException(typeof(protocol.ActionError), num);
		}
		return value;
	}
	private static void Write(protocol.HandGesture obj, ProtoWriter dest) {
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		if(IsKnown(obj)) {
			ProtoWriter.WriteInt32((int)obj, dest);
		} else {
			ProtoWriter.ThrowEnumException(dest, obj);
		}
	}
	private static protocol.HandGesture Read(protocol.HandGesture obj, ProtoReader source) {
		protocol.HandGesture value = default(protocol.HandGesture);
		int num = source.ReadInt32();
		if(IsKnown((protocol.HandGesture)num)) {
			value = (protocol.HandGesture)num;
		} else {
			source.ThrowEnumException(typeof(protocol.HandGesture), num);
		}
		return value;
	}
	private static void Write(protocol.pChangeNicknameAction obj, ProtoWriter dest) {
		// This is an exact type check: an instance of any subclass throws here instead of being
		// written.
		if(obj.GetType() != typeof(protocol.pChangeNicknameAction)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pChangeNicknameAction), obj.GetType());
		}
		string nickname = obj.nickname;
		// A null nickname writes no field at all, so the reader leaves the new object's nickname
		// as it starts.
		if(nickname != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(nickname, dest);
		}
		ProtoWriter.AppendExtensionData((IExtensible)obj, dest);
	}
	private static protocol.pChangeNicknameAction Create(ProtoReader source) {
		protocol.pChangeNicknameAction created = new protocol.pChangeNicknameAction();
		ProtoReader.NoteObject(created, source);
		return created;
	}
	private static protocol.pChangeNicknameAction Read(protocol.pChangeNicknameAction obj, ProtoReader source) {
		int num;
		// Reads headers until zero, the end of this message. The object is created lazily on the
		// first field, and any field number other than 1 is kept as extension data.
		while((num = source.ReadFieldHeader()) > 0) {
			if(obj == null) {
				obj = Create(source);
			}
			if(num == 1) {
				string text = source.ReadString();
				if(text != null) {
					obj.nickname = text;
				}
			} else {
				source.AppendExtensionData((IExtensible)obj);
			}
		}
		// An empty message still yields a new object rather than null.
		if(obj == null) {
			obj = Create(source);
		}
		return obj;
	}
	private static void Write(protocol.pChangeNicknameFailedEvent obj, ProtoWriter dest) {
		if(obj.GetType() != typeof(protocol.pChangeNicknameFailedEvent)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(protocol.pChangeNicknameFailedEvent), obj.GetType());
		}
		protocol.ActionError error_code = obj.error_code;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		if(IsKnown(error_code)) {
			ProtoWriter.WriteInt32((int)error_code, dest);
		} else {
			ProtoWriter.ThrowEnumException(dest, error_code);
		}
		ProtoWriter.AppendExtensionData((IExtensible)obj, dest);
	}
}
