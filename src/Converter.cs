/*
 * Converts numeric values between host byte order and big- or little-endian order. GetBigEndian
 * reverses the bytes only on a little-endian host, and GetLittleEndian only on a big-endian host,
 * so on either host the result is laid out in the named order. Applying the same call twice gives
 * back the original value. The private swapByteOrder overloads do the reversal by shifting and
 * masking single bytes, or, for Double, by reversing the byte array.
 */
using System;

public class Converter
{
    public static Int32 GetBigEndian(Int32 value)                   //用于解析WebServices数据（CSHARP伯-》大段）
    {
        return BitConverter.IsLittleEndian ? swapByteOrder(value) : value;
    }
    public static UInt16 GetBigEndian(UInt16 value)                 //用于解析WebServices数据（CSHARP伯-》大段）
    {
        return BitConverter.IsLittleEndian ? swapByteOrder(value) : value;
    }
    public static UInt32 GetBigEndian(UInt32 value)                 //用于解析WebServices数据（CSHARP伯-》大段）
    {
        return BitConverter.IsLittleEndian ? swapByteOrder(value) : value;
    }
    public static Int64 GetBigEndian(Int64 value)                   //用于解析WebServices数据（CSHARP伯-》大段）
    {
        return BitConverter.IsLittleEndian ? swapByteOrder(value) : value;
    }
    public static Double GetBigEndian(Double value)                 //用于解析WebServices数据（CSHARP伯-》大段）
    {
        return BitConverter.IsLittleEndian ? swapByteOrder(value) : value;
    }
    public static Single GetBigEndian(Single value)                 //用于解析WebServices数据（CSHARP伯-》大段）
    {
        // The float's bits are reinterpreted as an Int32, swapped, and reinterpreted back as a float.
        return BitConverter.IsLittleEndian ? BitConverter.ToSingle(BitConverter.GetBytes(swapByteOrder(BitConverter.ToInt32(BitConverter.GetBytes(value), 0))), 0) : value;
    }

    /// <summary>
    /// Returns the value unchanged on little-endian hosts and swaps it only on big-endian ones.
    /// </summary>
    public static Int32 GetLittleEndian(Int32 value)                //用于封包消息（CSHARP小-》伯段）
    {
        return BitConverter.IsLittleEndian ? value : swapByteOrder(value);
    }
    public static UInt32 GetLittleEndian(UInt32 value)              //用于封包消息（CSHARP小-》伯段）
    {
        return BitConverter.IsLittleEndian ? value : swapByteOrder(value);
    }
    public static UInt16 GetLittleEndian(UInt16 value)              //用于封包消息（CSHARP小-》伯段）
    {
        return BitConverter.IsLittleEndian ? value : swapByteOrder(value);
    }
    public static Double GetLittleEndian(double value)              //用于封包消息（CSHARP小-》伯段）
    {
        return BitConverter.IsLittleEndian ? value : swapByteOrder(value);
    }
    static Int32 swapByteOrder(Int32 value)                         //交换转换字节的顺序
    {
        // Example: 0x11223344 splits into bytes 44, 33, 22, 11 from low to high and is rebuilt as
        // 0x44332211.
        Int32 lsb1 = (Int32)((value >> 0) & 0xFF);
        Int32 lsb2 = (Int32)((value >> 8) & 0xFF);
        Int32 msb1 = (Int32)((value >> 16) & 0xFF);
        Int32 msb2 = (Int32)((value >> 24) & 0xFF);
        return ((lsb1 << 24) | (lsb2 << 16) | (msb1 << 8) | (msb2 << 0));
    }
    static Int64 swapByteOrder(Int64 value)                         //交换转换字节的顺序
    {
        // The & 0xFF mask drops the sign bits that the right shift copies in for a negative Int64,
        // so each value holds exactly one byte before it is moved.
        UInt64 lsb1 = (UInt64)((value >> 0) & 0xFF);
        UInt64 lsb2 = (UInt64)((value >> 8) & 0xFF);
        UInt64 lsb3 = (UInt64)((value >> 16) & 0xFF);
        UInt64 lsb4 = (UInt64)((value >> 24) & 0xFF);
        UInt64 msb1 = (UInt64)((value >> 32) & 0xFF);
        UInt64 msb2 = (UInt64)((value >> 40) & 0xFF);
        UInt64 msb3 = (UInt64)((value >> 48) & 0xFF);
        UInt64 msb4 = (UInt64)((value >> 56) & 0xFF);
        return (Int64)((lsb1 << 56) | (lsb2 << 48) | (lsb3 << 40) | (lsb4 << 32) |
                    (msb1 << 24) | (msb2 << 16) | (msb3 << 8) | (msb4 << 0));
    }
    private static UInt16 swapByteOrder(UInt16 value)               //交换转换字节的顺序
    {
        // Example: 0x1234 becomes 0x3412.
        return (UInt16)((((value) >> 8) & 0xFF) | (((value) & 0xFF) << 8));
    }
    private static UInt32 swapByteOrder(UInt32 value)               //交换转换字节的顺序
    {
        // Each term moves one byte into its mirrored slot; for example, 0xAABBCCDD becomes
        // 0xDDCCBBAA.
        return (UInt32)((((uint)(value) >> 24) & 0xFF) |
                        (((uint)(value) >> 8) & 0xFF00) |
                        (((uint)(value) << 8) & 0xFF0000) |
                        (((uint)(value) & 0xFF) << 24));
    }
    static Double swapByteOrder(Double value)                       //交换转换字节的顺序
    {
        // Reversing all eight bytes of the double's representation swaps its byte order.
        byte[] buffer = BitConverter.GetBytes(value);
        Array.Reverse(buffer, 0, buffer.Length);
        return BitConverter.ToDouble(buffer, 0);
    }
}
