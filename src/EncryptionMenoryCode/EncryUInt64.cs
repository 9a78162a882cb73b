/*
 * Wraps a ulong so that the private field holds only the value after Encryption.EncUInt64 has been
 * applied, and each read applies the same call again to recover the number. Values enter through
 * the constructor or the implicit conversion from ulong and leave through the explicit cast or the
 * operators. Arithmetic operators decode both sides and return a plain ulong, which can be wrapped
 * again implicitly. ++ and -- create a new instance. The / operator checks the decoded divisor
 * before dividing; the other operators rely on plain ulong behaviour.
 */
using System;

namespace EncryptionMenoryCode
{
    public class EncryUInt64
    {
        #region 构造函数
        //创建加密类型ulong
        public EncryUInt64(ulong num)
        {
            encUInt64 = Encryption.EncUInt64(
                num
                );
        }
        public static implicit operator EncryUInt64(ulong num)
        {
            return new EncryUInt64(num);
        }

        public static explicit operator ulong(EncryUInt64 encNum)
        {
            ulong num = 0;
            num = Encryption.EncUInt64(encNum.encUInt64);
            return num;
        }

        public static explicit operator bool(EncryUInt64 encNum)
        {
            bool hadValue = true;
            // Reports only whether a reference exists, so an instance holding 0 converts to true.
            if ((object)encNum == null)
                hadValue = false;
            return hadValue;
        }
        #endregion
        #region 加密变量
        private ulong encUInt64;

        #endregion
        #region 基础运算符重载
        public static ulong operator %(EncryUInt64 e1, EncryUInt64 e2)
        {
            ulong x = 0;
            ulong y = 0;
            x = Encryption.EncUInt64(e1.encUInt64);
            y = Encryption.EncUInt64(e2.encUInt64);
            // A divisor of zero throws DivideByZeroException from ulong remainder.
            return x % y;
        }
        public static EncryUInt64 operator ++(EncryUInt64 e1)
        {
            ulong x = 0;
            x = Encryption.EncUInt64(e1.encUInt64);
            // Returns a new instance; ulong.MaxValue wraps to 0 in the default unchecked context,
            // and in -- 0 wraps to ulong.MaxValue.
            return (EncryUInt64)(++x);
        }

        public static EncryUInt64 operator --(EncryUInt64 e1)
        {
            ulong x = 0;
            x = Encryption.EncUInt64(e1.encUInt64);
            return (EncryUInt64)(--x);
        }

        public static ulong operator +(EncryUInt64 e1, EncryUInt64 e2)
        {
            ulong x = 0;
            ulong y = 0;
            x = Encryption.EncUInt64(e1.encUInt64);
            y = Encryption.EncUInt64(e2.encUInt64);
            return x + y;
        }
        public static ulong operator -(EncryUInt64 e1, EncryUInt64 e2)
        {
            ulong x = 0;
            ulong y = 0;
            x = Encryption.EncUInt64(e1.encUInt64);
            y = Encryption.EncUInt64(e2.encUInt64);
            // Unsigned subtraction wraps, e.g. 2 - 5 gives 18446744073709551613; + and * likewise
            // drop bits past 64.
            return x - y;
        }
        public static ulong operator *(EncryUInt64 e1, EncryUInt64 e2)
        {
            ulong x = 0;
            ulong y = 0;
            x = Encryption.EncUInt64(e1.encUInt64);
            y = Encryption.EncUInt64(e2.encUInt64);
            return x * y;
        }
        public static ulong operator /(EncryUInt64 e1, EncryUInt64 e2)
        {
            ulong x = 0;
            ulong y = 0;
            x = Encryption.EncUInt64(e1.encUInt64);
            y = Encryption.EncUInt64(e2.encUInt64);
            // A nonzero dividend with a zero divisor raises a general Exception carrying this
            // message. When both are zero the check passes, and x / y throws DivideByZeroException
            // from the runtime instead.
            if (x > 0 && y == 0)
            {
                throw new Exception("Error EncryUInt64： 除数不能为0");
            }
            return x / y;
        }
        #endregion
        #region 比较运算符
        /// <summary>
        /// A null operand compares by reference; otherwise both operands are decoded and compared.
        /// </summary>
        public static bool operator ==(EncryUInt64 e1, EncryUInt64 e2)
        {
            // Casting to object compares references and keeps the operator from calling itself;
            // two nulls are equal, one null is unequal.
            if ((object)e1 == null || (object)e2 == null)
                return (object)e1 == (object)e2;
            ulong x = 0;
            ulong y = 0;
            x = Encryption.EncUInt64(e1.encUInt64);
            y = Encryption.EncUInt64(e2.encUInt64);
            return x == y;
        }
        public static bool operator !=(EncryUInt64 e1, EncryUInt64 e2)
        {
            if ((object)e1 == null || (object)e2 == null)
                return (object)e1 != (object)e2;
            ulong x = 0;
            ulong y = 0;
            x = Encryption.EncUInt64(e1.encUInt64);
            y = Encryption.EncUInt64(e2.encUInt64);
            return x != y;
        }
        public static bool operator >=(EncryUInt64 e1, EncryUInt64 e2)
        {
            // The ordering operators dereference both operands without a null check, so null
            // throws NullReferenceException.
            ulong x = 0;
            ulong y = 0;
            x = Encryption.EncUInt64(e1.encUInt64);
            y = Encryption.EncUInt64(e2.encUInt64);
            return x >= y;
        }
        public static bool operator <=(EncryUInt64 e1, EncryUInt64 e2)
        {
            ulong x = 0;
            ulong y = 0;
            x = Encryption.EncUInt64(e1.encUInt64);
            y = Encryption.EncUInt64(e2.encUInt64);
            return x <= y;
        }
        public static bool operator >(EncryUInt64 e1, EncryUInt64 e2)
        {
            ulong x = 0;
            ulong y = 0;
            x = Encryption.EncUInt64(e1.encUInt64);
            y = Encryption.EncUInt64(e2.encUInt64);
            return x > y;
        }
        public static bool operator <(EncryUInt64 e1, EncryUInt64 e2)
        {
            ulong x = 0;
            ulong y = 0;
            x = Encryption.EncUInt64(e1.encUInt64);
            y = Encryption.EncUInt64(e2.encUInt64);
            return x < y;
        }
        #endregion
    }
}
