/*
 * Encodes values into a growable MemoryStream and decodes them back. Every fixed-width Marshal
 * overload goes through Put, which emits the most significant byte first. Every Unmarshal overload
 * reads through Get, which checks bounds and advances _pos. Writing and reading keep separate
 * positions, so a stream built from received Octets is read from its first byte.
 */
using System;
using System.IO;
using System.Text;

/// <summary>
/// Message codec: big-endian fixed widths (bool/byte 1, short 2, int 4, long 8, float 4 IEEE-754),
/// strings as a u16 big-endian byte count then UTF-8. Writes append; reads use their own cursor from 0.
/// A read past the end throws MarshalException.
/// </summary>
public class OctetsStream
{
	private MemoryStream _buf;
	private int _pos;

	public OctetsStream()
	{
		_buf = new MemoryStream();
	}

	public OctetsStream(Octets o)
	{
		_buf = new MemoryStream();
		// The copy leaves the write position at the end, so any later Marshal call appends after
		// the received bytes.
		_buf.Write(o.bytes, 0, o.bytes.Length);
	}

	public byte[] GetBytes()
	{
		return _buf.ToArray();
	}

	private OctetsStream Put(ulong v, int n)
	{
		// Example: v = 0x01020304 with n = 4 writes 01 02 03 04. With n = 2 only 03 04 are
		// written, because the byte cast drops the higher bits.
		for (int i = n - 1; i >= 0; i--)
			_buf.WriteByte((byte)(v >> (i * 8)));
		return this;
	}

	private ulong Get(int n)
	{
		// Compared with Length because GetBuffer can return an array longer than the data. A
		// failed read leaves _pos unchanged.
		if (_pos + n > _buf.Length)
			throw new MarshalException();
		byte[] b = _buf.GetBuffer();
		ulong v = 0;
		for (int i = 0; i < n; i++)
			v = (v << 8) | b[_pos + i];
		_pos += n;
		return v;
	}

	public OctetsStream Marshal(byte x) { return Put(x, 1); }
	public OctetsStream Marshal(sbyte x) { return Put((byte)x, 1); }
	public OctetsStream Marshal(bool x) { return Put(x ? 1UL : 0UL, 1); }
	public OctetsStream Marshal(short x) { return Put((ushort)x, 2); }
	public OctetsStream Marshal(ushort x) { return Put(x, 2); }
	public OctetsStream Marshal(int x) { return Put((uint)x, 4); }
	public OctetsStream Marshal(uint x) { return Put(x, 4); }
	public OctetsStream Marshal(long x) { return Put((ulong)x, 8); }
	public OctetsStream Marshal(ulong x) { return Put(x, 8); }
	/// <summary>
	/// Floats travel as their IEEE bit pattern, so 1.0f becomes 3F 80 00 00.
	/// </summary>
	public OctetsStream Marshal(float x) { return Put((uint)BitConverter.SingleToInt32Bits(x), 4); }
	public OctetsStream Marshal(IMarshal x) { return x.Marshal(this); }

	public OctetsStream Marshal(string x)
	{
		// A null string is written as an empty one: a zero count and no bytes.
		byte[] b = Encoding.UTF8.GetBytes(x ?? string.Empty);
		Put((ushort)b.Length, 2);
		_buf.Write(b, 0, b.Length);
		return this;
	}

	public byte Unmarshal_byte() { return (byte)Get(1); }
	public sbyte Unmarshal_sbyte() { return (sbyte)Get(1); }
	public bool Unmarshal_bool() { return Get(1) != 0; }
	/// <summary>
	/// The narrowing cast restores the sign: bytes FF FE give 0xFFFE, which becomes -2.
	/// </summary>
	public short Unmarshal_short() { return (short)Get(2); }
	public ushort Unmarshal_ushort() { return (ushort)Get(2); }
	public int Unmarshal_int() { return (int)Get(4); }
	public uint Unmarshal_uint() { return (uint)Get(4); }
	public long Unmarshal_long() { return (long)Get(8); }
	public ulong Unmarshal_ulong() { return Get(8); }
	public float Unmarshal_float() { return BitConverter.Int32BitsToSingle((int)Get(4)); }

	public string Unmarshal_string()
	{
		int n = (int)Get(2);
		if (_pos + n > _buf.Length)
			throw new MarshalException();
		string s = Encoding.UTF8.GetString(_buf.GetBuffer(), _pos, n);
		_pos += n;
		return s;
	}
}
