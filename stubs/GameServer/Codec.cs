// Stand-in for the game's server (not available): the wire codec. Requests arrive binary and big-endian
// (int16, int32, int64, byte; a string is a uint16 byte length and UTF-8 bytes), as the client's
// ByteArray writes them; a reply is a run of such strings, the reply id first and then every field as
// decimal text (booleans "1"/"0", floats as the value times 10000), as the client's DeCodeMsg reads them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

class Req
{
	readonly byte[] b;
	int p;
	public Req(byte[] bytes, int pos) { b = bytes; p = pos; }
	public int Left { get { return b.Length - p; } }
	long N(int n)
	{
		if (Left < n) throw new IndexOutOfRangeException("request too short");
		long v = 0;
		for (int i = 0; i < n; i++) v = (v << 8) | b[p++];
		return v;
	}
	public byte U8() { return (byte)N(1); }
	public short I16() { return (short)N(2); }
	public int I32() { return (int)N(4); }
	public long I64() { return N(8); }
	public string Str()
	{
		if (Left == 0) return "";	// the client writes nothing for an empty string
		int n = (int)N(2);
		if (Left < n) throw new IndexOutOfRangeException("request too short");
		string s = Encoding.UTF8.GetString(b, p, n);
		p += n;
		return s;
	}
}

class Reply
{
	readonly List<byte> m = new List<byte>();
	public readonly int Id;
	public Reply(int id) { Id = id; Add(id); }
	public Reply Add(params object[] values)
	{
		foreach (object v in values)
		{
			string s = v is bool ? ((bool)v ? "1" : "0") : v is float ? ((int)((float)v * 10000)).ToString(CultureInfo.InvariantCulture)
				: Convert.ToString(v ?? "", CultureInfo.InvariantCulture);
			byte[] t = Encoding.UTF8.GetBytes(s);
			m.Add((byte)(t.Length >> 8));
			m.Add((byte)t.Length);
			m.AddRange(t);
		}
		return this;
	}
	public byte[] Bytes { get { return m.ToArray(); } }
}
