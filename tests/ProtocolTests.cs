/*
 * Round-trips every pMessage kind through the LorleTix model with a 4-byte big-endian length
 * prefix and checks that it reads back equal. Fill builds a payload by reflection, giving each
 * setting a non-default value and each list two items. Frame and Unframe must use the same prefix
 * style, or reading misparses the length. AssertEqual walks the written and read payloads
 * together, down to their leaves. The second test edits one byte of a valid frame and expects
 * reading to throw.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using ProtoBuf;
using protocol;
using Xunit;

// Every pMessage kind, framed as the client frames it, reads back equal.
public class ProtocolTests
{
    /// <summary>
    /// One static model is shared by both tests, so Frame and Unframe always use the same type
    /// setup.
    /// </summary>
    private static readonly LorleTix Model = new LorleTix();

    private static byte[] Frame(pMessage message)
    {
        var stream = new MemoryStream();
        Model.SerializeWithLengthPrefix(stream, message, typeof(pMessage), PrefixStyle.Fixed32BigEndian, 0);
        return stream.ToArray();
    }

    private static pMessage Unframe(byte[] frame)
    {
        // Null as the value asks the model to create a new pMessage rather than fill an existing
        // one.
        return (pMessage)Model.DeserializeWithLengthPrefix(new MemoryStream(frame), null, typeof(pMessage),
                                                           PrefixStyle.Fixed32BigEndian, 0);
    }

    // Each settable field gets a value other than its default; lists get two items.
    private static object Fill(Type type, int seed)
    {
        if (type == typeof(int)) return 7 + seed;
        // The shift binds before the OR, so seed 3 gives 2^40 + 3 = 1099511627779, which is too
        // large for 32 bits.
        if (type == typeof(long)) return 1L << 40 | (long)seed;
        if (type == typeof(float)) return 1.5f + seed;
        if (type == typeof(bool)) return true;
        if (type == typeof(string)) return "s" + seed;
        if (type.IsEnum)
        {
            var values = Enum.GetValues(type);
            // The enum value is picked by its position, wrapping around: with three values, seed 4
            // picks index 1.
            return values.GetValue(seed % values.Length);
        }
        var obj = Activator.CreateInstance(type);
        foreach (var p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
        {
            // Lists are filled in place through their getter, so this only applies when the
            // property already holds a list instance.
            if (p.PropertyType.IsGenericType && p.GetValue(obj) is IList list)
            {
                var item = p.PropertyType.GetGenericArguments()[0];
                list.Add(Fill(item, seed + 1));
                list.Add(Fill(item, seed + 2));
            }
            else if (p.CanWrite && type != typeof(pMessage))
            {
                p.SetValue(obj, Fill(p.PropertyType, seed + 1));
            }
        }
        foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            f.SetValue(obj, Fill(f.FieldType, seed + 1));
        return obj;
    }

    private static void AssertEqual(object expected, object actual, string path)
    {
        // Leaves are compared with object.Equals, so boxed values match only when both type and
        // value are equal.
        if (expected == null || expected is string || expected.GetType().IsPrimitive || expected is Enum)
        {
            Assert.True(Equals(expected, actual), path + ": " + expected + " != " + actual);
            return;
        }
        Assert.NotNull(actual);
        if (expected is IList list)
        {
            var other = (IList)actual;
            Assert.Equal(list.Count, other.Count);
            // The index goes into the path, so a failure names the exact item, as in
            // "CHAT_ACTION.items[1]".
            for (int i = 0; i < list.Count; i++) AssertEqual(list[i], other[i], path + "[" + i + "]");
            return;
        }
        foreach (var p in expected.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            AssertEqual(p.GetValue(expected), p.GetValue(actual), path + "." + p.Name);
        foreach (var f in expected.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            AssertEqual(f.GetValue(expected), f.GetValue(actual), path + "." + f.Name);
    }

    private static PropertyInfo PayloadOf(pMessage.Type type)
    {
        // The payload property is the one whose proto tag equals the enum's number. Single throws
        // if no property or several match.
        return typeof(pMessage).GetProperties().Single(p =>
            p.GetCustomAttribute<ProtoMemberAttribute>().Tag == (int)type);
    }

    [Fact]
    public void EveryMessageKindReadsBackEqual()
    {
        foreach (pMessage.Type type in Enum.GetValues(typeof(pMessage.Type)))
        {
            var message = new pMessage { type = type };
            var payload = PayloadOf(type);
            // The kind's number is used as the seed, so different kinds get different values.
            payload.SetValue(message, Fill(payload.PropertyType, (int)type));

            var frame = Frame(message);
            // The first four bytes, read big-endian, must equal the body length: 00 00 00 0A means
            // 10, in a frame of 14.
            Assert.Equal(frame.Length - 4, frame[0] << 24 | frame[1] << 16 | frame[2] << 8 | frame[3]);

            var read = Unframe(frame);
            Assert.Equal(type, read.type);
            AssertEqual(payload.GetValue(message), payload.GetValue(read), type.ToString());
        }
    }

    [Fact]
    public void ActionErrorOutsideItsRangeIsRefusedOnReading()
    {
        var message = new pMessage
        {
            type = pMessage.Type.PUT_BLOCK_FAILED_EVENT,
            put_block_failed_event = new pPutBlockFailedEvent { error_code = ActionError.UNUSABLE_BLOCK_USED }
        };
        var frame = Frame(message);
        // This first checks that the unchanged frame reads back, so a throw below can only come
        // from the edited byte.
        Assert.Equal(ActionError.UNUSABLE_BLOCK_USED, Unframe(frame).put_block_failed_event.error_code);

        // The error code is the payload's last byte: 54 → 55, then 0.
        foreach (byte bad in new byte[] { 55, 0 })
        {
            // Each try starts again from a clean copy of the frame.
            var copy = (byte[])frame.Clone();
            Assert.Equal(54, copy[copy.Length - 1]);
            copy[copy.Length - 1] = bad;
            // Only the value changes, not the frame's length, so reading fails on the range check.
            // ThrowsAny also accepts exceptions derived from ProtoException.
            Assert.ThrowsAny<ProtoException>(() => Unframe(copy));
        }
    }
}
