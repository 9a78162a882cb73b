/*
 * Turns each supported value into bytes, passes them to EncryptionCode.enCode with the key
 * Config.EMK, and rebuilds a value of the same type from the returned bytes. The wrapper classes
 * call the matching method both when storing a value and when reading it back. All methods are
 * static and hold no state between calls.
 */
using System;
using System.Text;
namespace EncryptionMenoryCode
{
    public class Encryption
    {
        public Encryption()
        {
        }
        public static string EncStr(string str)
        {
            // UnicodeEncoding is UTF-16, so each char becomes two bytes before the transform, and
            // the transformed bytes are read back as UTF-16 text.
            UnicodeEncoding ue = new UnicodeEncoding();
            byte[] bytes = ue.GetBytes(str);
            bytes = EncryptionCode.enCode(bytes,
                Config.EMK
                );
            str = ue.GetString(bytes);
            return str;
        }
        public static uint EncUInt(uint num)
        {
            // BitConverter uses the machine's byte order. ToUInt32 reads four bytes from index 0,
            // so the array returned by enCode must hold at least four bytes; the other methods
            // need 2 or 8 bytes to match.
            byte[] bytes = BitConverter.GetBytes(num);
            bytes = EncryptionCode.enCode(bytes, Config.EMK);
            num = BitConverter.ToUInt32(bytes, 0);
            return num;
        }
        public static int EncInt(int num)
        {
            byte[] bytes = BitConverter.GetBytes(num);
            bytes = EncryptionCode.enCode(bytes, Config.EMK);
            num = BitConverter.ToInt32(bytes, 0);
            return num;
        }
        public static Int16 EncInt16(Int16 num)
        {
            byte[] bytes = BitConverter.GetBytes(num);
            bytes = EncryptionCode.enCode(bytes,
                Config.EMK
                );
            num = BitConverter.ToInt16(bytes, 0);
            return num;
        }
        public static UInt16 EncUInt16(UInt16 num)
        {
            byte[] bytes = BitConverter.GetBytes(num);
            bytes = EncryptionCode.enCode(bytes,
                Config.EMK
                );
            num = BitConverter.ToUInt16(bytes, 0);
            return num;
        }
        public static Int64 EncInt64(Int64 num)
        {
            byte[] bytes = BitConverter.GetBytes(num);
            bytes = EncryptionCode.enCode(bytes,
                Config.EMK
                );
            num = BitConverter.ToInt64(bytes, 0);
            return num;
        }
        public static UInt64 EncUInt64(UInt64 num)
        {
            byte[] bytes = BitConverter.GetBytes(num);
            bytes = EncryptionCode.enCode(bytes,
                Config.EMK
                );
            num = BitConverter.ToUInt64(bytes, 0);
            return num;
        }
        public static float EncFloat(float num)
        {
            byte[] bytes = BitConverter.GetBytes(num);
            bytes = EncryptionCode.enCode(bytes,
                Config.EMK
                );
            num = BitConverter.ToSingle(bytes, 0);
            return num;
        }
        public static byte EncByte(byte num)
        {
            byte b = num;
            // The byte is placed in a one-element array so that the same enCode call applies. The
            // first element of the result is returned.
            byte[] bytes = new byte[] { b };
            byte[] bytess = EncryptionCode.enCode(bytes,
                Config.EMK
                );
            return bytess[0];
        }
    }
}
