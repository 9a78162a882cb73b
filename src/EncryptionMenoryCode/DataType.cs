/*
 * Wraps byte, float, int, short, long and string values so that a field holds only an encoded
 * form, never the plain value. Every class follows the same path: the constructor, which the
 * implicit conversion from the plain type also uses, stores the result of the matching Encryption
 * call. The explicit conversion back and every operator pass the stored field through that same
 * call again before using it, so a correct round trip depends on each Encryption call undoing
 * itself. Arithmetic operators return plain values, not wrappers. The ordering operators, unlike
 * == and !=, do not check for null.
 */
using System;

/// <summary>
/// 加密数据类型
/// </summary>
namespace EncryptionMenoryCode
{
	/// <summary>
	/// Byte或si8类型的加密
	/// </summary>
	[Serializable]
	public class EncryByte
	{
		/// <summary>
		/// 加密后的Byte数据
		/// </summary>
		private byte encByte;

		/// <summary>
		/// Keeps only the encoded byte, so the raw value is never stored in the object.
		/// </summary>
		public EncryByte(byte num)
		{
			this.encByte = Encryption.EncByte(num);
		}
		
		/// <summary>
		/// 不用类型转换 隐式转换
		/// </summary>
		/// <param name="num">byte值</param>
		/// <returns>自定义加密类型</returns>
		public static implicit operator EncryByte(byte num)
		{
			// Allows `EncryByte hp = 5;`, which runs the constructor and encodes the value at
			// once.
			return new EncryByte(num);
		}

		/// <summary>
		/// 显示转换成原先通用的byte类型
		/// </summary>
		/// <param name="encNum">自定义的byte加密类</param>
		/// <returns>byte值</returns>
		public static explicit operator byte(EncryByte encNum)
		{
			byte rNum = 0;
			// Decodes with the same EncByte call that encoded the value in the constructor.
			rNum = Encryption.EncByte(encNum.encByte);
			return rNum;
		}
		
		
		/// <summary>
		/// Gives true for any non-null instance and false for null, whatever value is stored, so a
		/// wrapper holding 0 still converts to true. Because the conversion is explicit, callers
		/// must write (bool)x.
		/// </summary>
		public static explicit operator bool(EncryByte encNum)
		{
			bool rbool = true;
			// Casting to object compares references and bypasses the overloaded == of this class.
			if ((object)encNum == null)
			{
				rbool = false;
			}
			return rbool;
		}
		
		/// <summary>
		/// 自定义"++"运算符重载
		/// </summary>
		/// <param name="e1"></param>
		/// <returns></returns>
		public static EncryByte operator ++(EncryByte e1)
		{
			byte a = 0;
			a = Encryption.EncByte(e1.encByte);
			// Builds a new instance instead of changing e1, so after x++ any other reference to
			// the old object keeps the old value. 255 wraps to 0.
			return (EncryByte)(byte)(a + 1);
		}
		
		/// <summary>
		/// 自定义"--"运算符重载
		/// </summary>
		/// <param name="e1"></param>
		/// <returns></returns>
		public static EncryByte operator --(EncryByte e1)
		{
			byte a = 0;
			a = Encryption.EncByte(e1.encByte);
			// 0 wraps to 255.
			return (EncryByte)(byte)(a - 1);
		}
		
		/// <summary>
		/// 自定义"+"运算符重载
		/// </summary>
		/// <param name="e1"></param>
		/// <returns></returns>
		public static byte operator +(EncryByte e1, EncryByte e2)
		{
			byte a = 0;
			byte b = 0;
			a = Encryption.EncByte(e1.encByte);
			b = Encryption.EncByte(e2.encByte);
			// Returns a plain byte that is not encoded. With the default unchecked cast, 200 + 100
			// gives 44. It can be stored again through the implicit conversion.
			return (byte)(a + b);
		}
		
		/// <summary>
		/// 自定义"-"运算符重载
		/// </summary>
		/// <param name="e1"></param>
		/// <returns></returns>
		public static byte operator -(EncryByte e1, EncryByte e2)
		{
			byte a = 0;
			byte b = 0;
			a = Encryption.EncByte(e1.encByte);
			b = Encryption.EncByte(e2.encByte);
			// 3 - 5 wraps to 254.
			return (byte)(a - b);
		}
		
		/// <summary>
		/// 自定义"*"运算符重载
		/// </summary>
		/// <param name="e1"></param>
		/// <returns></returns>
		public static byte operator *(EncryByte e1, EncryByte e2)
		{
			byte a = 0;
			byte b = 0;
			a = Encryption.EncByte(e1.encByte);
			b = Encryption.EncByte(e2.encByte);
			// 16 * 16 = 256, which wraps to 0.
			return (byte)(a * b);
		}

		/// <summary>
		/// 自定义"/"运算符重载
		/// </summary>
		/// <param name="e1"></param>
		/// <returns></returns>
		public static byte operator /(EncryByte e1, EncryByte e2)
		{
			byte a = 0;
			byte b = 0;
			a = Encryption.EncByte(e1.encByte);
			b = Encryption.EncByte(e2.encByte);
			
			// Throws only for a positive dividend. When both values are 0, integer division throws
			// DivideByZeroException, so any zero divisor throws, but with a different exception
			// type. Results truncate, e.g. 7 / 2 gives 3.
			if (a > 0 && b == 0)
			{
				throw new Exception("Error EncryByte： 除数不能为0");
			}
			
			return (byte)(a / b);
		}
		
		/// <summary>
		/// 自定义"=="运算符重载
		/// </summary>
		/// <param name="e1"></param>
		/// <returns></returns>
		public static bool operator ==(EncryByte e1, EncryByte e2)
		{
			// When either side is null, the result is true only if both are null. Otherwise the
			// decoded values are compared, so two separate objects holding 5 are equal.
			if ((object)e1 == null || (object)e2 == null)
			{
				return (object)e1 == (object)e2;
			}
			byte a = 0;
			byte b = 0;
			a = Encryption.EncByte(e1.encByte);
			b = Encryption.EncByte(e2.encByte);
			return (a == b);
		}
		
		/// <summary>
		/// 自定义"!="运算符重载
		/// </summary>
		/// <param name="e1"></param>
		/// <returns></returns>
		public static bool operator !=(EncryByte e1, EncryByte e2)
		{
			// Mirror of == with the result negated.
			if ((object)e1 == null || (object)e2 == null)
			{
				return (object)e1 != (object)e2;
			}
			byte a = 0;
			byte b = 0;
			a = Encryption.EncByte(e1.encByte);
			b = Encryption.EncByte(e2.encByte);
			return !(a == b);
		}

	}

	/// <summary>
	/// Same encode-on-store and decode-on-use pattern for float, plus the ordering operators.
	/// </summary>
	[Serializable]
	public class EncryFloat
	{
		/// <summary>
		/// 加密后的Float数据
		/// </summary>
		private float encFloat;

		public EncryFloat(float num)
		{
			this.encFloat = Encryption.EncFloat(num);
		}

		public static implicit operator EncryFloat(float num)
		{
			return new EncryFloat(num);
		}

		public static explicit operator float(EncryFloat encNum)
		{
			float rNum = 0;
			// An exact round trip through EncFloat is needed, or == between wrappers of the same
			// number could fail.
			rNum = Encryption.EncFloat(encNum.encFloat);
			return rNum;
		}

		
		public static explicit operator bool(EncryFloat encNum)
		{
			bool rbool = true;
			if ((object)encNum == null)
			{
				rbool = false;
			}
			return rbool;
		}

		public static EncryFloat operator ++(EncryFloat e1)
		{
			float a = 0;
			a = Encryption.EncFloat(e1.encFloat);
			// Adds 1.0 to the decoded value. From 16777216 upward, adding 1 can give the same
			// float back.
			return (EncryFloat)(a + 1);
		}

		public static EncryFloat operator --(EncryFloat e1)
		{
			float a = 0;
			a = Encryption.EncFloat(e1.encFloat);
			return (EncryFloat)(a - 1);
		}

		public static float operator +(EncryFloat e1, EncryFloat e2)
		{
			float a = 0;
			float b = 0;
			a = Encryption.EncFloat(e1.encFloat);
			b = Encryption.EncFloat(e2.encFloat);
			// The sum comes back as a plain float and is not encoded.
			return a + b;
		}

		public static float operator -(EncryFloat e1, EncryFloat e2)
		{
			float a = 0;
			float b = 0;
			a = Encryption.EncFloat(e1.encFloat);
			b = Encryption.EncFloat(e2.encFloat);
			return a - b;
		}

		public static float operator *(EncryFloat e1, EncryFloat e2)
		{
			float a = 0;
			float b = 0;
			a = Encryption.EncFloat(e1.encFloat);
			b = Encryption.EncFloat(e2.encFloat);
			return a * b;
		}

		public static float operator /(EncryFloat e1, EncryFloat e2)
		{
			float a = 0;
			float b = 0;
			a = Encryption.EncFloat(e1.encFloat);
			b = Encryption.EncFloat(e2.encFloat);

			// Only a positive dividend over 0 throws. Float division does not throw otherwise: a
			// negative dividend over 0 gives negative infinity, and 0 / 0 gives NaN.
			if (a > 0 && b == 0)
			{
				throw new Exception("Error EncryFloat： 除数不能为0");
			}

			return a / b;
		}

		public static bool operator ==(EncryFloat e1, EncryFloat e2)
		{
			if ((object)e1 == null || (object)e2 == null)
			{
				return (object)e1 == (object)e2;
			}
			float a = 0;
			float b = 0;
			a = Encryption.EncFloat(e1.encFloat);
			b = Encryption.EncFloat(e2.encFloat);
			// Compares decoded floats. A NaN never equals anything, itself included.
			return a == b;
		}

		public static bool operator !=(EncryFloat e1, EncryFloat e2)
		{
			if ((object)e1 == null || (object)e2 == null)
			{
				return (object)e1 != (object)e2;
			}
			float a = 0;
			float b = 0;
			a = Encryption.EncFloat(e1.encFloat);
			b = Encryption.EncFloat(e2.encFloat);
			return !(a == b);
		}

		/// <summary>
		/// Has no null check, so a null operand throws NullReferenceException when its field is
		/// read. The same holds for &lt;=, &gt; and &lt;.
		/// </summary>
		public static bool operator >=(EncryFloat e1, EncryFloat e2)
		{
			float a = 0;
			float b = 0;
			a = Encryption.EncFloat(e1.encFloat);
			b = Encryption.EncFloat(e2.encFloat);
			return a >= b;
		}

		public static bool operator <=(EncryFloat e1, EncryFloat e2)
		{
			float a = 0;
			float b = 0;
			a = Encryption.EncFloat(e1.encFloat);
			b = Encryption.EncFloat(e2.encFloat);
			return a <= b;
		}

		public static bool operator >(EncryFloat e1, EncryFloat e2)
		{
			float a = 0;
			float b = 0;
			a = Encryption.EncFloat(e1.encFloat);
			b = Encryption.EncFloat(e2.encFloat);
			return a > b;
		}

		public static bool operator <(EncryFloat e1, EncryFloat e2)
		{
			float a = 0;
			float b = 0;
			a = Encryption.EncFloat(e1.encFloat);
			b = Encryption.EncFloat(e2.encFloat);
			return a < b;
		}
		
	}



	/// <summary>
	/// Int version of the pattern. It adds ToString and %.
	/// </summary>
	[Serializable]
	public class EncryInt
	{
		/// <summary>
		/// 加密后的int的数据
		/// </summary>
		private int encInt;

		public EncryInt(int num)
		{
			this.encInt = Encryption.EncInt(num);
		}

		public override string ToString()
		{
			// Decodes before formatting, so the printed text is the real number. EncryByte,
			// EncryFloat, EncryInt16 and EncryString do not override ToString, so they print their
			// type name.
			return Encryption.EncInt(this.encInt).ToString();
		}

		/// <summary>
		/// 不用类型转换 隐式转换
		/// </summary>
		/// <param name="num">int值</param>
		/// <returns>自定义加密类型</returns>
		public static implicit operator EncryInt(int num)
		{
			return new EncryInt(num);
		}

		/// <summary>
		/// 显示转换成原先通用的Int类型
		/// </summary>
		/// <param name="encNum">自定义的int加密类</param>
		/// <returns>int值</returns>
		public static explicit operator int(EncryInt encNum)
		{
			int rNum = 0;
			rNum = Encryption.EncInt(encNum.encInt);
			return rNum;
		}

		public static explicit operator bool(EncryInt encNum)
		{
			bool rbool = true;
			if ((object)encNum == null)
			{
				rbool = false;
			}
			return rbool;
		}

		public static int operator %(EncryInt e1, EncryInt e2)
		{
			int a = 0;
			int b = 0;
			a = Encryption.EncInt(e1.encInt);
			b = Encryption.EncInt(e2.encInt);

			// A zero divisor throws DivideByZeroException. The result takes the sign of the
			// dividend: -7 % 3 gives -1.
			return a % b;
		}

		public static int operator +(EncryInt e1, EncryInt e2)
		{
			int a = 0;
			int b = 0;
			a = Encryption.EncInt(e1.encInt);
			b = Encryption.EncInt(e2.encInt);

			// In the default unchecked context, int.MaxValue + 1 wraps to int.MinValue.
			return a + b;
		}
		public static EncryInt operator ++(EncryInt e1)
		{
			int a = 0;
			a = Encryption.EncInt(e1.encInt);
			// The incremented int goes back through the implicit conversion, so it is encoded
			// again in a new object.
			return (EncryInt)(a + 1);
		}

		public static EncryInt operator --(EncryInt e1)
		{
			int a = 0;
			a = Encryption.EncInt(e1.encInt);
			return (EncryInt)(a - 1);
		}
		public static int operator -(EncryInt e1, EncryInt e2)
		{
			int a = 0;
			int b = 0;
			a = Encryption.EncInt(e1.encInt);
			b = Encryption.EncInt(e2.encInt);

			return a - b;
		}
		public static int operator *(EncryInt e1, EncryInt e2)
		{
			int a = 0;
			int b = 0;
			a = Encryption.EncInt(e1.encInt);
			b = Encryption.EncInt(e2.encInt);

			return a * b;
		}
		public static int operator /(EncryInt e1, EncryInt e2)
		{
			int a = 0;
			int b = 0;
			a = Encryption.EncInt(e1.encInt);
			b = Encryption.EncInt(e2.encInt);

			
			// There is no guard. A divisor of 0 throws DivideByZeroException, and the result
			// truncates toward zero: -7 / 2 gives -3.
			return a / b;
		}

		public static bool operator ==(EncryInt e1, EncryInt e2)
		{
			if ((object)e1 == null || (object)e2 == null)
			{
				return (object)e1 == (object)e2;
			}
			int a = 0;
			int b = 0;
			a = Encryption.EncInt(e1.encInt);
			b = Encryption.EncInt(e2.encInt);
			return (a == b);
		}

		public static bool operator !=(EncryInt e1, EncryInt e2)
		{
			if ((object)e1 == null || (object)e2 == null)
			{
				return (object)e1 != (object)e2;
			}
			int a = 0;
			int b = 0;
			a = Encryption.EncInt(e1.encInt);
			b = Encryption.EncInt(e2.encInt);
			return !(a == b);
		}

		/// <summary>
		/// Ordering uses the decoded values, not the encoded bits stored in the fields.
		/// </summary>
		public static bool operator >=(EncryInt e1, EncryInt e2)
		{
			int a = 0;
			int b = 0;
			a = Encryption.EncInt(e1.encInt);
			b = Encryption.EncInt(e2.encInt);
			return (a >= b);
		}

		public static bool operator <=(EncryInt e1, EncryInt e2)
		{
			int a = 0;
			int b = 0;
			a = Encryption.EncInt(e1.encInt);
			b = Encryption.EncInt(e2.encInt);
			return (a <= b);
		}

		public static bool operator >(EncryInt e1, EncryInt e2)
		{
			int a = 0;
			int b = 0;
			a = Encryption.EncInt(e1.encInt);
			b = Encryption.EncInt(e2.encInt);
			return (a > b);
		}

		public static bool operator <(EncryInt e1, EncryInt e2)
		{
			int a = 0;
			int b = 0;
			a = Encryption.EncInt(e1.encInt);
			b = Encryption.EncInt(e2.encInt);
			return (a < b);
		}
	}

	/// <summary>
	/// Short version of the pattern. Its field is named encInt but holds a short.
	/// </summary>
	[Serializable]
	public class EncryInt16
	{
		/// <summary>
		/// 加密后的short数据
		/// </summary>
		private short encInt;

		public EncryInt16(short num)
		{
			// Encodes through EncInt16 and stores the result.
			this.encInt = Encryption.EncInt16(num);
		}

		/// <summary>
		/// 不用类型转换 隐式转换
		/// </summary>
		/// <param name="num">short值</param>
		/// <returns>自定义加密类型</returns>
		public static implicit operator EncryInt16(short num)
		{
			return new EncryInt16(num);
		}

		/// <summary>
		/// 显示转换成原先通用的short类型
		/// </summary>
		/// <param name="encNum">自定义的short加密类</param>
		/// <returns>short值</returns>
		public static explicit operator short(EncryInt16 encNum)
		{
			short rNum = 0;
			rNum = Encryption.EncInt16(encNum.encInt);
			return rNum;
		}
		
		public static explicit operator bool(EncryInt16 encNum)
		{
			bool rbool = true;
			if ((object)encNum == null)
			{
				rbool = false;
			}
			return rbool;
		}

		public static short operator +(EncryInt16 e1, EncryInt16 e2)
		{
			short a = 0;
			short b = 0;
			a = Encryption.EncInt16(e1.encInt);
			b = Encryption.EncInt16(e2.encInt);
			// The shorts are promoted to int and the sum is cast back, so 30000 + 10000 = 40000
			// wraps to -25536.
			return (short)(a + b);
		}

		public static EncryInt16 operator ++(EncryInt16 e1)
		{
			short a = 0;
			a = Encryption.EncInt16(e1.encInt);
			// 32767 + 1 wraps to -32768.
			return (EncryInt16)(short)(a + 1);
		}

		public static EncryInt16 operator --(EncryInt16 e1)
		{
			short a = 0;
			a = Encryption.EncInt16(e1.encInt);
			return (EncryInt16)(short)(a - 1);
		}
		public static short operator -(EncryInt16 e1, EncryInt16 e2)
		{
			short a = 0;
			short b = 0;
			a = Encryption.EncInt16(e1.encInt);
			b = Encryption.EncInt16(e2.encInt);

			return (short)(a - b);
		}
		public static short operator *(EncryInt16 e1, EncryInt16 e2)
		{
			short a = 0;
			short b = 0;
			a = Encryption.EncInt16(e1.encInt);
			b = Encryption.EncInt16(e2.encInt);

			// 200 * 200 = 40000 wraps to -25536 after the cast.
			return (short)(a * b);
		}
		public static short operator /(EncryInt16 e1, EncryInt16 e2)
		{
			short a = 0;
			short b = 0;
			a = Encryption.EncInt16(e1.encInt);
			b = Encryption.EncInt16(e2.encInt);

			// There is no zero guard, so a divisor of 0 throws DivideByZeroException. -32768 / -1
			// gives 32768 as an int, which the cast wraps back to -32768.
			return (short)(a / b);
		}
		public static bool operator ==(EncryInt16 e1, EncryInt16 e2)
		{
			if ((object)e1 == null || (object)e2 == null)
			{
				return (object)e1 == (object)e2;
			}
			short a = 0;
			short b = 0;
			a = Encryption.EncInt16(e1.encInt);
			b = Encryption.EncInt16(e2.encInt);

			// Compares the decoded shorts. The null case above is handled by reference.
			return a == b;
		}
		public static bool operator !=(EncryInt16 e1, EncryInt16 e2)
		{
			if ((object)e1 == null || (object)e2 == null)
			{
				return (object)e1 != (object)e2;
			}
			short a = 0;
			short b = 0;
			a = Encryption.EncInt16(e1.encInt);
			b = Encryption.EncInt16(e2.encInt);

			return !(a == b);
		}

		public static bool operator >=(EncryInt16 e1, EncryInt16 e2)
		{
			short a = 0;
			short b = 0;
			a = Encryption.EncInt16(e1.encInt);
			b = Encryption.EncInt16(e2.encInt);

			return a >= b;
		}
		public static bool operator <=(EncryInt16 e1, EncryInt16 e2)
		{
			short a = 0;
			short b = 0;
			a = Encryption.EncInt16(e1.encInt);
			b = Encryption.EncInt16(e2.encInt);

			return a <= b;
		}
		public static bool operator >(EncryInt16 e1, EncryInt16 e2)
		{
			short a = 0;
			short b = 0;
			a = Encryption.EncInt16(e1.encInt);
			b = Encryption.EncInt16(e2.encInt);

			return a > b;
		}
		public static bool operator <(EncryInt16 e1, EncryInt16 e2)
		{
			short a = 0;
			short b = 0;
			a = Encryption.EncInt16(e1.encInt);
			b = Encryption.EncInt16(e2.encInt);

			return a < b;
		}
	}
	

	/// <summary>
	/// Long version of the pattern, with ToString, % and a zero-divisor guard like the byte and
	/// float versions.
	/// </summary>
	[Serializable]
	public class EncryInt64
	{
		/// <summary>
		/// 加密后Int64 的数据
		/// </summary>
		private Int64 encInt64;

		public EncryInt64(Int64 num)
		{
			this.encInt64 = Encryption.EncInt64(num);
		}

		public override string ToString()
		{
			// Decodes before formatting, as EncryInt does.
			return Encryption.EncInt64(this.encInt64).ToString();
		}

		/// <summary>
		/// 不用类型转换 隐式转换
		/// </summary>
		/// <param name="num">long值</param>
		/// <returns>自定义加密类型</returns>
		public static implicit operator EncryInt64(Int64 num)
		{
			return new EncryInt64(num);
		}

		/// <summary>
		/// 显示转换成原先通用的long类型
		/// </summary>
		/// <param name="encNum">自定义的long加密类</param>
		/// <returns>long值</returns>
		public static explicit operator Int64(EncryInt64 encNum)
		{
			Int64 rNum = 0;
			rNum = Encryption.EncInt64(encNum.encInt64);
			return rNum;
		}
		
		public static explicit operator bool(EncryInt64 encNum)
		{
			bool rbool = true;
			if ((object)encNum == null)
			{
				rbool = false;
			}
			return rbool;
		}

		public static Int64 operator %(EncryInt64 e1, EncryInt64 e2)
		{
			Int64 a = 0;
			Int64 b = 0;
			a = Encryption.EncInt64(e1.encInt64);
			b = Encryption.EncInt64(e2.encInt64);
			// A zero divisor throws DivideByZeroException.
			return a % b;
		}

		
		public static EncryInt64 operator ++(EncryInt64 e1)
		{
			Int64 a = 0;
			a = Encryption.EncInt64(e1.encInt64);
			// In the default unchecked context, long.MaxValue + 1 wraps to long.MinValue.
			return (EncryInt64)(a + 1);
		}

		public static EncryInt64 operator --(EncryInt64 e1)
		{
			Int64 a = 0;
			a = Encryption.EncInt64(e1.encInt64);
			return (EncryInt64)(a - 1);
		}
		public static Int64 operator +(EncryInt64 e1, EncryInt64 e2)
		{
			Int64 a = 0;
			Int64 b = 0;
			a = Encryption.EncInt64(e1.encInt64);
			b = Encryption.EncInt64(e2.encInt64);

			return a + b;
		}
		public static Int64 operator -(EncryInt64 e1, EncryInt64 e2)
		{
			Int64 a = 0;
			Int64 b = 0;
			a = Encryption.EncInt64(e1.encInt64);
			b = Encryption.EncInt64(e2.encInt64);

			return a - b;
		}
		public static Int64 operator *(EncryInt64 e1, EncryInt64 e2)
		{
			Int64 a = 0;
			Int64 b = 0;
			a = Encryption.EncInt64(e1.encInt64);
			b = Encryption.EncInt64(e2.encInt64);

			return a * b;
		}
		public static Int64 operator /(EncryInt64 e1, EncryInt64 e2)
		{
			Int64 a = 0;
			Int64 b = 0;
			a = Encryption.EncInt64(e1.encInt64);
			b = Encryption.EncInt64(e2.encInt64);

			// Only a positive dividend is caught here. A zero or negative dividend over 0 reaches
			// the division below and throws DivideByZeroException.
			if (a > 0 && b == 0)
			{
				throw new Exception("Error EncryInt64： 除数不能为0");
			}
	
			return a / b;
		}

		public static bool operator ==(EncryInt64 e1, EncryInt64 e2)
		{
			if ((object)e1 == null || (object)e2 == null)
			{
				return (object)e1 == (object)e2;
			}
			Int64 a = 0;
			Int64 b = 0;
			a = Encryption.EncInt64(e1.encInt64);
			b = Encryption.EncInt64(e2.encInt64);

			return a == b;
		}
		
		public static bool operator !=(EncryInt64 e1, EncryInt64 e2)
		{
			if ((object)e1 == null || (object)e2 == null)
			{
				return (object)e1 != (object)e2;
			}
			Int64 a = 0;
			Int64 b = 0;
			a = Encryption.EncInt64(e1.encInt64);
			b = Encryption.EncInt64(e2.encInt64);

			return !(a == b);
		}
		
		public static bool operator >=(EncryInt64 e1, EncryInt64 e2)
		{
			Int64 a = 0;
			Int64 b = 0;
			a = Encryption.EncInt64(e1.encInt64);
			b = Encryption.EncInt64(e2.encInt64);

			return a >= b;
		}
		
		public static bool operator <=(EncryInt64 e1, EncryInt64 e2)
		{
			Int64 a = 0;
			Int64 b = 0;
			a = Encryption.EncInt64(e1.encInt64);
			b = Encryption.EncInt64(e2.encInt64);

			return a <= b;
		}
		
		public static bool operator >(EncryInt64 e1, EncryInt64 e2)
		{
			Int64 a = 0;
			Int64 b = 0;
			a = Encryption.EncInt64(e1.encInt64);
			b = Encryption.EncInt64(e2.encInt64);

			return a > b;
		}
		
		public static bool operator <(EncryInt64 e1, EncryInt64 e2)
		{
			Int64 a = 0;
			Int64 b = 0;
			a = Encryption.EncInt64(e1.encInt64);
			b = Encryption.EncInt64(e2.encInt64);

			return a < b;
		}
	}

	/// <summary>
	/// String version of the pattern. It offers only +, == and !=.
	/// </summary>
	[Serializable]
	public class EncryString
	{
		/// <summary>
		/// 加密后string的数据
		/// </summary>
		private string encString=string.Empty;
		
		public EncryString(string str)
		{
			// Replaces the string.Empty initializer with the EncStr result.
			this.encString = Encryption.EncStr(str);
		}

		/// <summary>
		/// 不用类型转换 隐式转换
		/// </summary>
		/// <param name="str">string字符串</param>
		/// <returns>自定义加密类型</returns>
		public static implicit operator EncryString(string str)
		{
			return new EncryString(str);
		}

		/// <summary>
		/// 显示转换成原先通用的string类型
		/// </summary>
		/// <param name="encNum">自定义的string加密类</param>
		/// <returns>string类型</returns>
		public static explicit operator string(EncryString encNum)
		{
			string rStr = string.Empty;
			// Unlike + and ==, this conversion does not check the stored field for null before
			// decoding.
			rStr = Encryption.EncStr(encNum.encString);
			return rStr;
		}
		
		public static explicit operator bool(EncryString encNum)
		{
			bool rbool = true;
			if ((object)encNum == null)
			{
				rbool = false;
			}
			return rbool;
		}
		
		public static string operator +(EncryString e1, EncryString e2)
		{
			string a = string.Empty;
			string b = string.Empty;
			
			// A null stored field counts as the empty string, so the concatenation still runs. The
			// result is a plain string that is not encoded.
			if (e1.encString != null)
			{
				a = Encryption.EncStr(e1.encString);
			}

			if (e2.encString != null)
			{
				b = Encryption.EncStr(e2.encString);
			}

			return a + b;
		}

		
		public static bool operator ==(EncryString e1, EncryString e2)
		{
			if ((object)e1 == null || (object)e2 == null)
			{
				// When either side is null, the result is true only if both are null.
				return (object)e1 == (object)e2;
			}
			string a = string.Empty;
			string b = string.Empty;
			
			// A null stored field is read as string.Empty, so it compares equal to a wrapper
			// holding an empty string.
			if (e1.encString != null)
			{
				a = Encryption.EncStr(e1.encString);
			}
			
			if (e2.encString != null)
			{
				b = Encryption.EncStr(e2.encString);
			}


			// String == compares the characters one by one, case-sensitively, not the references.
			return a == b;
		}
		
		public static bool operator !=(EncryString e1, EncryString e2)
		{
			if ((object)e1 == null || (object)e2 == null)
			{
				return (object)e1 != (object)e2;
			}
			string a = string.Empty;
			string b = string.Empty;
			
			if (e1.encString != null)
			{
				a = Encryption.EncStr(e1.encString);
			}
			
			if (e2.encString != null)
			{
				b = Encryption.EncStr(e2.encString);
			}

			// Negates the same decoded string comparison as ==.
			return a != b;
		}
	}

}
