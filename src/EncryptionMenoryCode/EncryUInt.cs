/*
 * Wraps a uint so that the private field only ever holds the value after Encryption.EncUInt has
 * been applied, and each read runs the same EncUInt call on that field to get the number back.
 * Values come in through the constructor or the implicit conversion from uint. They go out through
 * the explicit uint cast, ToString or the operators. Arithmetic operators decode both sides and
 * return a plain uint, which the implicit conversion can wrap again. ++ and -- build a new
 * instance and leave the old one unchanged.
 */
namespace EncryptionMenoryCode
{
    public class EncryUInt
    {
        #region 构造函数
        //创建加密类型uint
        public EncryUInt(uint num)
        {
            encUInt = Encryption.EncUInt(
                num
                );
        }

        public override string ToString()
        {
            // Decodes before formatting, so the text shows the number rather than the stored
            // field.
            return Encryption.EncUInt(encUInt).ToString();
        }

        public static implicit operator EncryUInt(uint num)
        {
            return new EncryUInt(num);
        }

        public static explicit operator uint(EncryUInt encNum)
        {
            uint num = 0;
            num = Encryption.EncUInt(encNum.encUInt);
            return num;
        }

        public static explicit operator bool(EncryUInt encNum)
        {
            // True for any non-null instance whatever its value, so (bool)new EncryUInt(0) is
            // true; only a null reference gives false.
            bool hadValue = true;
            if ((object)encNum == null)
                hadValue = false;
            return hadValue;
        }
        #endregion
        #region 加密变量
        private uint encUInt;

        #endregion
        #region 基础运算符重载
        public static uint operator %(EncryUInt e1, EncryUInt e2)
        {
            uint x = 0;
            uint y = 0;
            x = Encryption.EncUInt(e1.encUInt);
            y = Encryption.EncUInt(e2.encUInt);
            // Decoded operands follow plain uint rules, so a divisor of zero throws
            // DivideByZeroException here and in the / operator.
            return x % y;
        }
        public static EncryUInt operator ++(EncryUInt e1)
        {
            uint x = 0;
            x = Encryption.EncUInt(e1.encUInt);
            // Returns a new instance one higher; in the default unchecked context 4294967295 wraps
            // to 0, and in -- below 0 wraps to 4294967295.
            return (EncryUInt)(++x);
        }

        public static EncryUInt operator --(EncryUInt e1)
        {
            uint x = 0;
            x = Encryption.EncUInt(e1.encUInt);
            return (EncryUInt)(--x);
        }

        public static uint operator +(EncryUInt e1, EncryUInt e2)
        {
            uint x = 0;
            uint y = 0;
            x = Encryption.EncUInt(e1.encUInt);
            y = Encryption.EncUInt(e2.encUInt);
            return x + y;
        }
        public static uint operator -(EncryUInt e1, EncryUInt e2)
        {
            uint x = 0;
            uint y = 0;
            x = Encryption.EncUInt(e1.encUInt);
            y = Encryption.EncUInt(e2.encUInt);
            // Unsigned subtraction wraps in the default unchecked context, e.g. 3 - 5 gives
            // 4294967294; + and * likewise drop bits past 32.
            return x - y;
        }
        public static uint operator *(EncryUInt e1, EncryUInt e2)
        {
            uint x = 0;
            uint y = 0;
            x = Encryption.EncUInt(e1.encUInt);
            y = Encryption.EncUInt(e2.encUInt);
            return x * y;
        }
        public static uint operator /(EncryUInt e1, EncryUInt e2)
        {
            uint x = 0;
            uint y = 0;
            x = Encryption.EncUInt(e1.encUInt);
            y = Encryption.EncUInt(e2.encUInt);
            return x / y;
        }
        #endregion
        #region 比较运算符
        /// <summary>
        /// A null operand compares by reference; otherwise both operands are decoded and compared.
        /// </summary>
        public static bool operator ==(EncryUInt e1, EncryUInt e2)
        {
            // Casting to object forces a reference comparison and avoids calling this operator
            // again recursively. Two nulls are equal, and one null against an instance is unequal.
            if ((object)e1 == null || (object)e2 == null)
                return (object)e1 == (object)e2;
            uint x = 0;
            uint y = 0;
            x = Encryption.EncUInt(e1.encUInt);
            y = Encryption.EncUInt(e2.encUInt);
            return x == y;
        }
        public static bool operator !=(EncryUInt e1, EncryUInt e2)
        {
            if ((object)e1 == null || (object)e2 == null)
                return (object)e1 != (object)e2;
            uint x = 0;
            uint y = 0;
            x = Encryption.EncUInt(e1.encUInt);
            y = Encryption.EncUInt(e2.encUInt);
            return x != y;
        }
        public static bool operator >=(EncryUInt e1, EncryUInt e2)
        {
            // Unlike == and !=, the ordering operators read the field of each operand directly, so
            // a null operand throws NullReferenceException.
            uint x = 0;
            uint y = 0;
            x = Encryption.EncUInt(e1.encUInt);
            y = Encryption.EncUInt(e2.encUInt);
            return x >= y;
        }
        public static bool operator <=(EncryUInt e1, EncryUInt e2)
        {
            uint x = 0;
            uint y = 0;
            x = Encryption.EncUInt(e1.encUInt);
            y = Encryption.EncUInt(e2.encUInt);
            return x <= y;
        }
        public static bool operator >(EncryUInt e1, EncryUInt e2)
        {
            uint x = 0;
            uint y = 0;
            x = Encryption.EncUInt(e1.encUInt);
            y = Encryption.EncUInt(e2.encUInt);
            return x > y;
        }
        public static bool operator <(EncryUInt e1, EncryUInt e2)
        {
            uint x = 0;
            uint y = 0;
            x = Encryption.EncUInt(e1.encUInt);
            y = Encryption.EncUInt(e2.encUInt);
            return x < y;
        }
        #endregion
    }
}
