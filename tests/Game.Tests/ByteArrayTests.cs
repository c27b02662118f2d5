/*
 * Checks the client's byte codec in three ways. A reply in the server's text-field format is
 * decoded into a typed object. A request is encoded as big-endian binary behind its message id.
 * The little-endian connection key header is round-tripped. RoleReply and LevelUpRequest are plain
 * field holders that the values fill in the order the fields are declared.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnitySocket;
using Xunit;

public class ByteArrayTests
{
	/// <summary>
	/// The field types cover signed, unsigned, 64-bit, floating and text values, so each decoder
	/// path gets used.
	/// </summary>
	public class RoleReply { public int id; public string name; public float speed; public long gold; public byte vip; public uint exp; }

	public class LevelUpRequest { public int cardId; public short flag; public string name; public long roleId; public byte count; public float rate; public uint exp; }

	// The server's reply format: every value as text, each a big-endian uint16 byte length and UTF-8 bytes.
	static byte[] Reply(params string[] fields)
	{
		List<byte> body = new List<byte>();
		foreach (string field in fields)
		{
			byte[] text = Encoding.UTF8.GetBytes(field);
			// The length goes high byte first, then low. A field must stay under 65536 bytes to
			// fit the two-byte prefix.
			body.Add((byte)(text.Length >> 8));
			body.Add((byte)text.Length);
			body.AddRange(text);
		}
		return body.ToArray();
	}

	[Fact]
	public void ReplyInServerFormatDecodesFieldByField()
	{
		// The first field is the message id, and the rest fill RoleReply. -9000000000 needs a
		// long, 200 is beyond a signed byte, and 4000000000 is beyond int.
		byte[] body = Reply("1002", "42", "小明", "12345", "-9000000000", "200", "4000000000");
		ByteArray bytes = new ByteArray(body, body.Length);
		Assert.Equal(body.Length, bytes.BytesAvailable);

		Assert.Equal(1002, DeCodeMsg.DecodeShort(bytes));
		RoleReply reply = NetTools.ByteArray2Object<RoleReply>(bytes);
		Assert.Equal(42, reply.id);
		Assert.Equal("小明", reply.name);
		Assert.Equal(1.2345f, reply.speed, 4);
		Assert.Equal(-9000000000L, reply.gold);
		Assert.Equal(200, reply.vip);
		Assert.Equal(4000000000u, reply.exp);
		// Decoding the object consumes every remaining byte.
		Assert.Equal(0, bytes.BytesAvailable);

		// MessageHandler rewinds before it reads the id again
		bytes.Position = 0;
		Assert.Equal(1002, DeCodeMsg.DecodeShort(bytes));
		// The id field "1002" takes six bytes, two of length and four of text, so rereading it
		// leaves the body length less six.
		Assert.Equal(body.Length - 6, bytes.BytesAvailable);
	}

	[Fact]
	public void RequestIsBigEndianAndCopiedWhole()
	{
		// exp is above int's range and "é" is two UTF-8 bytes, so the expected bytes cover both
		// the unsigned write and a string's two-byte length prefix.
		ByteArray payload = NetTools.GetByteArray(new LevelUpRequest { cardId = 10101, flag = 1, name = "é", roleId = 42, count = 7, rate = 1.5f, exp = 0xFFFFFFFE });

		// as HttpProxy.SendMsg: the id, then the written payload copied by BytesAvailable
		ByteArray request = new ByteArray();
		request.WriteShort(2013);
		// The asserts check that Data and BytesAvailable both equal the exact written length, so
		// no unused capacity trails the payload.
		request.WriteBytes(payload.Data, 0, payload.BytesAvailable);

		byte[] expected = { 0x07, 0xDD, 0, 0, 0x27, 0x75, 0, 1, 0, 2, 0xC3, 0xA9, 0, 0, 0, 0, 0, 0, 0, 42, 7, 0x3F, 0xC0, 0, 0, 0xFF, 0xFF, 0xFF, 0xFE };
		Assert.Equal(expected, request.Data);
		Assert.Equal(expected.Length, request.BytesAvailable);
	}

	[Fact]
	public void ConnectionKeyHeaderIsLittleEndianAndRoundTrips()
	{
		byte[] cyber = Enumerable.Range(100, 16).Select(i => (byte)i).ToArray();
		ByteArray bytes = new ByteArray();
		// The header holds four single bytes, three 4-byte values and 16 bytes of cipher text,
		// which comes to 32 bytes.
		EnCodeMsg.EncodeCK(new CK(1, 2, 3, 4, 0x01020304, 3600, 77, cyber), bytes);

		byte[] data = bytes.Data;
		Assert.Equal(32, data.Length);
		// Bytes 4 to 7 hold the timestamp 0x01020304 lowest byte first. This is what makes the
		// header little-endian.
		Assert.Equal(new byte[] { 4, 3, 2, 1 }, data.Skip(4).Take(4).ToArray());

		CK ck = DeCodeMsg.DecodeCK(new ByteArray(data, data.Length));
		Assert.Equal(new object[] { (byte)1, (byte)2, (byte)3, (byte)4, 0x01020304u, 3600u, 77u }, new object[] { ck._version, ck._head1, ck._head2, ck._head3, ck._timeStamp, ck._expired, ck._uid });
		Assert.Equal(cyber, ck._cyberText);
	}
}
