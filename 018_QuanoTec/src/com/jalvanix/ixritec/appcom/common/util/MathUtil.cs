/*
 * Provides lowercase wrappers over System.Math and two-operand arithmetic on mixed IConvertible
 * values, with the operator given as "+", "-", "*", "/" or "^". The ArithmeticTo* methods pick the
 * computing type from the widest operand (decimal, then double, then long), delegate upward, and
 * convert the result to their own return type. Any operator string they do not recognise is
 * treated as addition. A null operand gives 0, or null in the nullable variants.
 */
using System;
using com.jalvanix.ixritec.appcom.common.util;

namespace com.jalvanix.ixritec.appcom.common.util
{
    public class MathUtil
    {
        /// <summary>
        /// Operators are compared by string equality, so any other text, including null, falls
        /// through to addition.
        /// </summary>
        public const string ArithmeticOperatorAdd = "+";
        public const string ArithmeticOperatorMinus = "-";
        public const string ArithmeticOperatorMultiply = "*";
        public const string ArithmeticOperatorDivide = "/";
        public const string ArithmeticOperatorPower = "^";
        public static double sin(double x)
        {
            return Math.Sin(x);
        }
        public static double cos(double x)
        {
            return Math.Cos(x);
        }
        public static double tan(double x)
        {
            return Math.Tan(x);
        }
        public static double asin(double x)
        {
            return Math.Asin(x);
        }
        public static double acos(double x)
        {
            return Math.Acos(x);
        }
        public static double atan(double x)
        {
            return Math.Atan(x);
        }
        public static double abs(double x)
        {
            return Math.Abs(x);
        }
        public static double log(double x)
        {
            return Math.Log(x);
        }
        public static double exp(double x)
        {
            return Math.Exp(x);
        }
        public static double pow(double x, double y)
        {
            return Math.Pow(x, y);
        }
        public static double atan2(double y, double x)
        {
            return Math.Atan2(y, x);
        }

        public static double min(double val1, double val2)
        {
            return Math.Min(val1, val2);
        }
        public static double max(double val1, double val2)
        {
            return Math.Max(val1, val2);
        }

        public static double sqrt(double x)
        {
            return Math.Sqrt(x);
        }

        public static double getPI()
        {
            return Math.PI;
        }
        public static double getE()
        {
            return Math.E;
        }
        public static double getInfinity()
        {
            return double.PositiveInfinity;
        }
        public static double getSQRT2()
        {
            // This is recomputed on each call, giving about 1.4142135623730951.
            return sqrt(2.0);
        }
        public static double getSQRT1_2()
        {
            return sqrt(0.5);
        }

        /// <summary>
        /// Math.Round uses round-half-to-even here, so round(2.5) is 2 and round(3.5) is 4. The
        /// result is then cast to int.
        /// </summary>
        public static int round(double x)
        {
            return (int)Math.Round(x);
        }
        /// <summary>
        /// floor(-1.5) is -2 and ceil(-1.5) is -1, each cast to int.
        /// </summary>
        public static int floor(double x)
        {
            return (int)Math.Floor(x);
        }
        public static int ceil(double x)
        {
            return (int)Math.Ceiling(x);
        }

        public static decimal AddToDecimal(IConvertible val1, IConvertible val2)
        {
            return ArithmeticToDecimal(val1, val2, ArithmeticOperatorAdd);
        }
        public static decimal MinusToDecimal(IConvertible val1, IConvertible val2)
        {
            return ArithmeticToDecimal(val1, val2, ArithmeticOperatorMinus);
        }
        public static decimal MultiplyToDecimal(IConvertible val1, IConvertible val2)
        {
            return ArithmeticToDecimal(val1, val2, ArithmeticOperatorMultiply);
        }
        public static decimal DivideToDecimal(IConvertible val1, IConvertible val2)
        {
            return ArithmeticToDecimal(val1, val2, ArithmeticOperatorDivide);
        }
        public static decimal PowerToDecimal(IConvertible val1, IConvertible val2)
        {
            return ArithmeticToDecimal(val1, val2, ArithmeticOperatorPower);
        }

        public static decimal? AddToNullableDecimal(IConvertible val1, IConvertible val2)
        {
            return ArithmeticToNullableDecimal(val1, val2, ArithmeticOperatorAdd);
        }
        public static decimal? MinusToNullableDecimal(IConvertible val1, IConvertible val2)
        {
            return ArithmeticToNullableDecimal(val1, val2, ArithmeticOperatorMinus);
        }
        public static decimal? MultiplyToNullableDecimal(IConvertible val1, IConvertible val2)
        {
            return ArithmeticToNullableDecimal(val1, val2, ArithmeticOperatorMultiply);
        }
        public static decimal? DivideToNullableDecimal(IConvertible val1, IConvertible val2)
        {
            return ArithmeticToNullableDecimal(val1, val2, ArithmeticOperatorDivide);
        }
        public static decimal? PowerToNullableDecimal(IConvertible val1, IConvertible val2)
        {
            return ArithmeticToNullableDecimal(val1, val2, ArithmeticOperatorPower);
        }

        public static decimal? ArithmeticToNullableDecimal(IConvertible val1, IConvertible val2, string op)
        {
            // Here a null operand yields null, where ArithmeticToDecimal would yield 0.
            if (val1 == null || val2 == null)
            {
                return null;
            }
            return ArithmeticToDecimal(val1, val2, op);
        }

        public static decimal ArithmeticToDecimal(IConvertible val1, IConvertible val2, string op)
        {
            if (val1 == null || val2 == null)
            {
                return 0;
            }
            // The format provider is null, so string operands parse with the current culture.
            decimal convertVal1 = val1.ToDecimal(null);
            decimal convertVal2 = val2.ToDecimal(null);
            if (op == ArithmeticOperatorMinus)
            {
                return convertVal1 - convertVal2;
            }
            else if (op == ArithmeticOperatorMultiply)
            {
                return convertVal1 * convertVal2;
            }
            else if (op == ArithmeticOperatorDivide)
            {
                // A zero divisor throws DivideByZeroException in decimal arithmetic.
                return convertVal1 / convertVal2;
            }
            else if (op == ArithmeticOperatorPower)
            {
                // Power goes through double, so it carries double precision. For example, 2 ^ 10
                // gives 1024. A result outside the decimal range throws OverflowException on the
                // cast.
                return (decimal)Math.Pow((double)convertVal1, (double)convertVal2);
            }
            return convertVal1 + convertVal2;
        }
        public static double ArithmeticToDouble(IConvertible val1, IConvertible val2, string op)
        {
            if (val1 == null || val2 == null)
            {
                return 0;
            }
            // Any decimal operand sends the whole operation through decimal and converts
            // afterwards. For example, 0.1m + 0.2 is computed as 0.3m and then becomes 0.3.
            if (val1 is decimal || val2 is decimal || val1 is decimal? || val2 is decimal?)
            {
                return Convert.ToDouble(ArithmeticToDecimal(val1, val2, op));
            }
            double convertVal1 = ZmUtil.toDouble(val1);
            double convertVal2 = ZmUtil.toDouble(val2);
            if (op == ArithmeticOperatorMinus)
            {
                return convertVal1 - convertVal2;
            }
            else if (op == ArithmeticOperatorMultiply)
            {
                return convertVal1 * convertVal2;
            }
            else if (op == ArithmeticOperatorDivide)
            {
                // Double division by zero does not throw: 1/0 gives Infinity and 0/0 gives NaN.
                return convertVal1 / convertVal2;
            }
            else if (op == ArithmeticOperatorPower)
            {
                return pow(convertVal1, convertVal2);
            }
            return convertVal1 + convertVal2;
        }
        public static float ArithmeticToFloat(IConvertible val1, IConvertible val2, string op)
        {
            if (val1 == null || val2 == null)
            {
                return 0;
            }
            // Precedence is decimal, then double, then float. A decimal or double operand never
            // reaches the float arithmetic below.
            if (val1 is decimal || val2 is decimal || val1 is decimal? || val2 is decimal?)
            {
                return Convert.ToSingle(ArithmeticToDecimal(val1, val2, op));
            }
            else if (val1 is double || val2 is double || val1 is double? || val2 is double?)
            {
                return Convert.ToSingle(ArithmeticToDouble(val1, val2, op));
            }
            float convertVal1 = ZmUtil.toFloat(val1);
            float convertVal2 = ZmUtil.toFloat(val2);
            if (op == ArithmeticOperatorMinus)
            {
                return convertVal1 - convertVal2;
            }
            else if (op == ArithmeticOperatorMultiply)
            {
                return convertVal1 * convertVal2;
            }
            else if (op == ArithmeticOperatorDivide)
            {
                return convertVal1 / convertVal2;
            }
            else if (op == ArithmeticOperatorPower)
            {
                // Power is computed in double and then narrowed to float.
                return ZmUtil.toFloat(pow(convertVal1, convertVal2));
            }
            return convertVal1 + convertVal2;
        }

        public static long ArithmeticToLong(IConvertible val1, IConvertible val2, string op)
        {
            if (val1 == null || val2 == null)
            {
                return 0;
            }
            // Mixed operands climb to the widest type: long + double is computed in double and
            // then converted to long by ZmUtil.toLong.
            if (val1 is decimal || val2 is decimal || val1 is decimal? || val2 is decimal?)
            {
                return ZmUtil.toLong(ArithmeticToDecimal(val1, val2, op));
            }
            else if (val1 is double || val2 is double || val1 is double? || val2 is double?)
            {
                return ZmUtil.toLong(ArithmeticToDouble(val1, val2, op));
            }
            long convertVal1 = ZmUtil.toLong(val1);
            long convertVal2 = ZmUtil.toLong(val2);
            if (op == ArithmeticOperatorMinus)
            {
                return convertVal1 - convertVal2;
            }
            else if (op == ArithmeticOperatorMultiply)
            {
                return convertVal1 * convertVal2;
            }
            else if (op == ArithmeticOperatorDivide)
            {
                // Long division truncates toward zero, so 7 / 2 is 3 and -7 / 2 is -3. A zero
                // divisor throws DivideByZeroException.
                return convertVal1 / convertVal2;
            }
            else if (op == ArithmeticOperatorPower)
            {
                return ZmUtil.toLong(pow(convertVal1, convertVal2));
            }
            return convertVal1 + convertVal2;
        }
        public static int ArithmeticToInt(IConvertible val1, IConvertible val2, string op)
        {
            if (val1 == null || val2 == null)
            {
                return 0;
            }
            // Unlike the float variant, this one also checks for long. There is no float branch,
            // so float operands go straight to ZmUtil.toInt before the operation.
            if (val1 is decimal || val2 is decimal || val1 is decimal? || val2 is decimal?)
            {
                return ZmUtil.toInt(ArithmeticToDecimal(val1, val2, op));
            }
            else if (val1 is double || val2 is double || val1 is double? || val2 is double?)
            {
                return ZmUtil.toInt(ArithmeticToDouble(val1, val2, op));
            }
            else if (val1 is long || val2 is long || val1 is long? || val2 is long?)
            {
                return ZmUtil.toInt(ArithmeticToLong(val1, val2, op));
            }
            int convertVal1 = ZmUtil.toInt(val1);
            int convertVal2 = ZmUtil.toInt(val2);
            if (op == ArithmeticOperatorMinus)
            {
                return convertVal1 - convertVal2;
            }
            else if (op == ArithmeticOperatorMultiply)
            {
                return convertVal1 * convertVal2;
            }
            else if (op == ArithmeticOperatorDivide)
            {
                // Integer division truncates: 7 / 2 is 3.
                return convertVal1 / convertVal2;
            }
            else if (op == ArithmeticOperatorPower)
            {
                // Power is computed in double and converted to int by ZmUtil.toInt.
                return ZmUtil.toInt(pow(convertVal1, convertVal2));
            }
            return convertVal1 + convertVal2;
        }
    }
}
