/*
 * Implements the script Number constructor. The constructor names the function, installs a
 * read-only prototype and adds static constant properties; Initialize, run later against that
 * prototype, attaches the formatting methods. Execute makes a number literal when called as a
 * plain function and fills the receiver when used as a constructor. The formatting methods fall
 * back on ToStringWithRadix for NaN, infinities and missing arguments, and ToStringWithRadix spots
 * those special values by object identity, not by numeric value.
 */
using App.Literals;

namespace DallaRen.Native
{
    using App.Caching;
    using Utilities;
    using System;
    using System.Globalization;
    using DallaRen.Expressions;

    [Serializable]
    public class JsNumberConstructor : JsConstructor
    {
        /// <summary>
        /// Digit symbols for radices up to 36, indexed by digit value; the output is lower-cased
        /// afterwards.
        /// </summary>
        private static char[] RadixDigits = new char[]
		{
			'0',
			'1',
			'2',
			'3',
			'4',
			'5',
			'6',
			'7',
			'8',
			'9',
			'A',
			'B',
			'C',
			'D',
			'E',
			'F',
			'G',
			'H',
			'I',
			'J',
			'K',
			'L',
			'M',
			'N',
			'O',
			'P',
			'Q',
			'R',
			'S',
			'T',
			'U',
			'V',
			'W',
			'X',
			'Y',
			'Z'
		};

        internal JsNumberConstructor(IGlobal c)
            : base(c)
        {
        
            this.SetFunctionName(Core2.ResourceKeys.aksw());
            this.DefineProperty(JsFunction.PrototypeKey, c.ObjectClass.CreateWithConstructor(this), PropertyAttributes.DontEnum | PropertyAttributes.DontDelete | PropertyAttributes.ReadOnly);
            // The constants hold the largest finite double, its negation, NaN and both infinities;
            // ToStringWithRadix later compares against these exact objects by reference.
            base.AddProperty(Core2.ResourceKeys.bwbu(), this.CreateNumber(1.7976931348623157E+308));
            base.AddProperty(Core2.ResourceKeys.bwbv(), this.CreateNumber(-1.7976931348623157E+308));
            base.AddProperty(Core2.ResourceKeys.ajcj(), this.CreateNumber(double.NaN));
            base.AddProperty(Core2.ResourceKeys.bedc(), this.CreateNumber(double.PositiveInfinity));
            base.AddProperty(Core2.ResourceKeys.bedd(), this.CreateNumber(double.NegativeInfinity));
        }

        /// <summary>
        /// Relies on the prototype defined in the constructor, since each method is attached to it
        /// as a non-enumerable native function.
        /// </summary>
        internal override void Initialize(IGlobal c)
        {
            JsObject jsObject = this.GetPrototype();

            jsObject.DefineProperty(Core2.ResourceKeys.ajci(), c.FunctionClass.CreateNativeFunction<JsInstance>(ToStringWithRadix, 1), PropertyAttributes.DontEnum);
            jsObject.DefineProperty(Core2.ResourceKeys.bwat(), c.FunctionClass.CreateNativeFunction<JsInstance>(ToLocaleString), PropertyAttributes.DontEnum);
            jsObject.DefineProperty(Core2.ResourceKeys.bwbw(), c.FunctionClass.CreateNativeFunction<JsInstance>(ToFixed), PropertyAttributes.DontEnum);
            jsObject.DefineProperty(Core2.ResourceKeys.bwbx(), c.FunctionClass.CreateNativeFunction<JsInstance>(ToExponential), PropertyAttributes.DontEnum);
            jsObject.DefineProperty(Core2.ResourceKeys.bwby(), c.FunctionClass.CreateNativeFunction<JsInstance>(ToPrecision), PropertyAttributes.DontEnum);
        }

        internal JsNumberLiteral CreateNumber(double c)
        {
            return new JsNumberLiteral(c, this.GetPrototype());
        }

        internal JsNumberLiteral CreateZero()
        {
            return this.CreateNumber(0.0);
        }

        internal override JsInstance Execute(IZmScriptVisitor c, JsDictionaryObject e, JsInstance[] i)
        {
            // With no receiver, or the global as receiver, this is a plain call that returns a new
            // literal; otherwise it is a constructor call, and the receiver itself is updated and
            // returned.
            if (e == null || e as IGlobal == c.Global)
            {
                if (i.Length != 0)
                {
                    // Only the first argument is used; extra arguments are ignored.
                    return c.Return(this.CreateNumber(i[0].ToNumber()));
                }
                return c.Return(this.CreateNumber(0.0));
            }
            if (i.Length != 0)
            {
                e.AssignValue(i[0].ToNumber());
            }
            else
            {
                e.AssignValue(0);
            }
            return c.Return(e);
        }

        /// <summary>
        /// Ignores any arguments and formats in base 10.
        /// </summary>
        internal JsInstance ToLocaleString(JsInstance c, JsInstance[] e)
        {
            return this.ToStringWithRadix(c, new JsInstance[0]);
        }

        internal JsInstance ToStringWithRadix(JsInstance c, JsInstance[] e)
        {
            // Only the stored constant objects match here; other NaN or infinite values go on to
            // the numeric paths.
            if (c == this.GetProperty(Core2.ResourceKeys.ajcj()))
            {
                return base.Global.StringClass.CreateString(Core2.ResourceKeys.ajcj());
            }
            if (c == this.GetProperty(Core2.ResourceKeys.bedc()))
            {
                return base.Global.StringClass.CreateString(Core2.ResourceKeys.bwbz());
            }
            if (c == this.GetProperty(Core2.ResourceKeys.bedd()))
            {
                return base.Global.StringClass.CreateString(Core2.ResourceKeys.brcu());
            }
            int num = 10;
            if (e.Length != 0 && e[0] !=  JsUndefined.Instance)
            {
                // The radix is truncated toward zero, so 2.9 gives base 2.
                num = (int)e[0].ToNumber();
            }
            // Output in other bases uses only the integer part, so 2.5 in base 2 gives "10".
            long num2 = (long)c.ToNumber();
            double value;
            if (num == 10)
            {
                // Base 10 formats the full double and lower-cases it, so 1E+21 becomes "1e+21".
                value = c.ToNumber();
                return base.Global.StringClass.CreateString(value.ToString(CultureInfo.InvariantCulture).ToLower());
            }
            long value2 = Math.Abs(num2);
            int num3 = 0;
            char[] array = new char[63];
            // Digits fill the buffer from its end, least significant first: 255 in base 16 writes
            // 'F' and then 'F', giving "ff".
            for (; num3 <= 64; num3++)
            {
                if (value2 == 0L)
                {
                    break;
                }
                array[array.Length - num3 - 1] = JsNumberConstructor.RadixDigits[value2 % num];
                value2 /= num;
            }
            // Zero gives no digits in the loop, so a single '0' is written.
            if (num3 == 0)
            {
                array[array.Length - 1] = '0';
                num3 = 1;
            }
            // The sign goes in front of the digits of the absolute value: -10 in base 2 gives
            // "-1010".
            if (num2 < 0L)
            {
                array[array.Length - num3++ - 1] = '-';
            }
            return base.Global.StringClass.CreateString(new string(array, array.Length - num3, num3).ToLower());
        }

        internal JsInstance ToFixed(JsInstance c, JsInstance[] e)
        {
            int num = 0;
            if (e.Length != 0)
            {
                // Convert.ToInt32 rounds halves to the nearest even integer, so 2.5 digits become
                // 2, and NaN throws OverflowException.
                num = Convert.ToInt32(e[0].ToNumber());
            }
            // Digit counts outside 0 to 20 raise a script SyntaxError.
            if (num > 20 || num < 0)
            {
                throw new JsException(base.Global.SyntaxErrorClass.CreateError(Core2.ResourceKeys.bwca()));
            }
            // Reference check against the global NaN object, which prints through its own
            // ToString.
            if (c == base.Global.NaN)
            {
                return base.Global.StringClass.CreateString(c.ToString());
            }
            // The format string is a resource prefix followed by the digit count, applied in
            // invariant culture.
            return base.Global.StringClass.CreateString(c.ToNumber().ToString(Core2.ResourceKeys.akfu() + num.ToString(), CultureInfo.InvariantCulture));
        }

        internal JsInstance ToExponential(JsInstance c, JsInstance[] e)
        {
            // NaN and infinities skip the digit check and go to the plain text path.
            if (double.IsInfinity(c.ToNumber()) || double.IsNaN(c.ToNumber()))
            {
                return this.ToStringWithRadix(c, new JsInstance[0]);
            }
            // Without an argument, 16 fractional digits are used.
            int num = 16;
            if (e.Length != 0)
            {
                num = Convert.ToInt32(e[0].ToNumber());
            }
            if (num > 20 || num < 0)
            {
                throw new JsException(base.Global.SyntaxErrorClass.CreateError(Core2.ResourceKeys.bwca()));
            }
            // Builds a custom format with one '0' per requested digit between a resource prefix
            // and suffix, so 3 gives three zeros.
            string format = Core2.ResourceKeys.bwcb() + new string('0', num) + Core2.ResourceKeys.bwcc();
            return base.Global.StringClass.CreateString(c.ToNumber().ToString(format, CultureInfo.InvariantCulture));
        }

        internal JsInstance ToPrecision(JsInstance c, JsInstance[] e)
        {
            if (double.IsInfinity(c.ToNumber()) || double.IsNaN(c.ToNumber()))
            {
                return this.ToStringWithRadix(c, new JsInstance[0]);
            }
            // A call with no arguments raises a SyntaxError, while an explicit undefined falls
            // back to the plain text.
            if (e.Length == 0)
            {
                throw new JsException(base.Global.SyntaxErrorClass.CreateError(Core2.ResourceKeys.bwcd()));
            }
            if (e[0] == JsUndefined.Instance)
            {
                return this.ToStringWithRadix(c, new JsInstance[0]);
            }
            int num = 0;
            if (e.Length != 0)
            {
                num = Convert.ToInt32(e[0].ToNumber());
            }
            // Precision outside 1 to 21 raises a RangeError.
            if (num < 1 || num > 21)
            {
                throw new JsException(base.Global.RangeErrorClass.CreateError(Core2.ResourceKeys.bwce()));
            }
            double abs = Math.Abs(c.ToNumber());
            // The position of the first '.' or 'e' counts the integer digits, or the whole length
            // if neither appears; if the text is "123.456" the count is 3.
            string text = abs.ToString(Core2.ResourceKeys.bwcf(), CultureInfo.InvariantCulture);
            int num2 = text.IndexOfAny(new char[]
			{
				'.',
				'e'
			});
            num2 = ((num2 != -1) ? num2 : text.Length);
            // For magnitudes below 1 the count comes from the logarithm instead: 0.05 gives
            // floor(-1.30) + 1 = -1.
            if (abs != 0 && abs < 1) num2 = (int)Math.Floor(Math.Log10(abs)) + 1;
            // The precision left over becomes the number of decimals, at least 1: 123.456 at
            // precision 5 gives 2, and 0.05 at precision 2 gives 3.
            num -= num2;
            num = ((num < 1) ? 1 : num);
            return base.Global.StringClass.CreateString(c.ToNumber().ToString(Core2.ResourceKeys.akfu() + num.ToString(), CultureInfo.InvariantCulture));
        }
    
        // 调用处使用的同义名
        internal JsNumberLiteral CreateInstance(double value) { return CreateNumber(value); }
        internal JsNumberLiteral New(double value) { return CreateNumber(value); }
    }
}
