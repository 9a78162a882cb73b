/*
 * Wraps a ushort so that the private field holds only the value after Encryption.EncUInt16 has
 * been applied, and each read applies the same call again to get the number. Values enter through
 * the constructor or the implicit conversion from ushort and leave through the explicit cast or
 * the operators. Arithmetic is done on the decoded values and returns a plain ushort. ++ and --
 * return a new instance. The ushort operands are promoted to int before arithmetic, and the cast
 * back to UInt16 truncates the result to 16 bits.
 */
using System;

namespace EncryptionMenoryCode
{
    public class EncryUInt16
    {
        #region 构造函数
        //创建加密类型ushort
        public EncryUInt16(ushort num)
        {
            encUInt16 = Encryption.EncUInt16(
                num
                );
        }
        public static implicit operator EncryUInt16(ushort num)
        {
            return new EncryUInt16(num);
        }

        public static explicit operator ushort(EncryUInt16 encNum)
        {
            ushort num = 0;
            num = Encryption.EncUInt16(encNum.encUInt16);
            return num;
        }

        public static explicit operator bool(EncryUInt16 encNum)
        {
            bool hadValue = true;
            // Only a null reference gives false; an instance holding 0 still converts to true.
            if ((object)encNum == null)
                hadValue = false;
            return hadValue;
        }
        #endregion
        #region 加密变量
        private ushort encUInt16;

        #endregion
        #region 基础运算符重载
        public static EncryUInt16 operator ++(EncryUInt16 e1)
        {
            ushort x = 0;
            x = Encryption.EncUInt16(e1.encUInt16);
            ushort temp = x;
            // Compound assignment narrows back to ushort, so 65535 + 1 wraps to 0 and, in --
            // below, 0 - 1 wraps to 65535 in the default unchecked context.
            x += 1;
            return (EncryUInt16)x;
        }

        public static EncryUInt16 operator --(EncryUInt16 e1)
        {
            ushort x = 0;
            x = Encryption.EncUInt16(e1.encUInt16);
            ushort temp = x;
            x -= 1;
            return (EncryUInt16)x;
        }

        public static ushort operator +(EncryUInt16 e1, EncryUInt16 e2)
        {
            ushort x = 0;
            ushort y = 0;
            x = Encryption.EncUInt16(e1.encUInt16);
            y = Encryption.EncUInt16(e2.encUInt16);
            // The sum is computed as int and truncated by the cast: 60000 + 10000 = 70000, which
            // becomes 4464.
            return (UInt16)(x + y);
        }
        public static ushort operator -(EncryUInt16 e1, EncryUInt16 e2)
        {
            ushort x = 0;
            ushort y = 0;
            x = Encryption.EncUInt16(e1.encUInt16);
            y = Encryption.EncUInt16(e2.encUInt16);
            // For example, 1 - 2 is -1 as an int, and the cast turns it into 65535.
            return (UInt16)(x - y);
        }
        public static ushort operator *(EncryUInt16 e1, EncryUInt16 e2)
        {
            ushort x = 0;
            ushort y = 0;
            x = Encryption.EncUInt16(e1.encUInt16);
            y = Encryption.EncUInt16(e2.encUInt16);
            // For example, 300 * 300 = 90000 as an int, which becomes 24464 after truncation to 16
            // bits.
            return (UInt16)(x * y);
        }
        public static ushort operator /(EncryUInt16 e1, EncryUInt16 e2)
        {
            ushort x = 0;
            ushort y = 0;
            x = Encryption.EncUInt16(e1.encUInt16);
            y = Encryption.EncUInt16(e2.encUInt16);
            // A divisor that decodes to 0 throws DivideByZeroException from the int division.
            return (UInt16)(x / y);
        }
        #endregion
        #region 比较运算符
        /// <summary>
        /// A null operand compares by reference; otherwise both operands are decoded and compared.
        /// </summary>
        public static bool operator ==(EncryUInt16 e1, EncryUInt16 e2)
        {
            // Reference comparison through object avoids recursion; two nulls are equal, one null
            // is unequal.
            if ((object)e1 == null || (object)e2 == null)
                return (object)e1 == (object)e2;
            ushort x = 0;
            ushort y = 0;
            x = Encryption.EncUInt16(e1.encUInt16);
            y = Encryption.EncUInt16(e2.encUInt16);
            return x == y;
        }
        public static bool operator !=(EncryUInt16 e1, EncryUInt16 e2)
        {
            if ((object)e1 == null || (object)e2 == null)
                return (object)e1 != (object)e2;
            ushort x = 0;
            ushort y = 0;
            x = Encryption.EncUInt16(e1.encUInt16);
            y = Encryption.EncUInt16(e2.encUInt16);
            return x != y;
        }
        public static bool operator >=(EncryUInt16 e1, EncryUInt16 e2)
        {
            // The ordering operators have no null check, so a null operand throws
            // NullReferenceException when its field is read.
            ushort x = 0;
            ushort y = 0;
            x = Encryption.EncUInt16(e1.encUInt16);
            y = Encryption.EncUInt16(e2.encUInt16);
            return x >= y;
        }
        public static bool operator <=(EncryUInt16 e1, EncryUInt16 e2)
        {
            ushort x = 0;
            ushort y = 0;
            x = Encryption.EncUInt16(e1.encUInt16);
            y = Encryption.EncUInt16(e2.encUInt16);
            return x <= y;
        }
        public static bool operator >(EncryUInt16 e1, EncryUInt16 e2)
        {
            ushort x = 0;
            ushort y = 0;
            x = Encryption.EncUInt16(e1.encUInt16);
            y = Encryption.EncUInt16(e2.encUInt16);
            return x > y;
        }
        public static bool operator <(EncryUInt16 e1, EncryUInt16 e2)
        {
            ushort x = 0;
            ushort y = 0;
            x = Encryption.EncUInt16(e1.encUInt16);
            y = Encryption.EncUInt16(e2.encUInt16);
            return x < y;
        }
        #endregion
    }
}
