/*
 * Shared base for numeric script constructors, generic over the native number type T; subclasses
 * supply CreateInstance and ConvertToNumber. The arithmetic methods, the conversion methods and
 * the plain-call path of Execute all end in those two. The constructor installs a prototype
 * object, and Initialize then attaches to it the formatting methods and four one-argument
 * arithmetic methods, the arithmetic ones with MemberNote metadata. WriteFunctionCall matches the
 * same four property keys so that those calls are written out as a target-language token followed
 * by bracketed arguments. The formatting methods convert through ToNumber to double and build
 * strings with invariant-culture formatting.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Bindings;
using Core2;
using DallaRen.Expressions;
using App.Literals;

namespace DallaRen.Native
{
    /// <summary>
    /// Js的数值类型构造器
    /// </summary>
    [Serializable]
	public abstract class JsNumberTConstructor<T> : JsConstructor
	{
        /// <summary>
        /// CreateInstance(T) wraps a native T in this constructor's literal type.
        /// ConvertToNumber converts any native value to T.
        /// </summary>
        internal abstract JsValueLiteral<T> CreateInstance(T value);
        /// <summary>
        /// The no-argument overload gives the instance that Construct fills in and that a plain
        /// call with no arguments returns.
        /// </summary>
        internal abstract JsValueLiteral<T> CreateInstance();
        internal abstract T ConvertToNumber(object value);

		internal JsNumberTConstructor(IGlobal global):
		    base(global)
		{
            // The prototype is made through the Object constructor, so it carries a non-enumerable
            // back-reference to this constructor, and it is fixed as read-only, non-enumerable and
            // non-deletable.
            DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
		}

        internal override void Initialize(IGlobal c)
        {
            // Every method below is attached to the prototype installed in the constructor, so
            // script numbers reach them through the prototype chain, and each is non-enumerable.
            JsObject prototype = GetPrototype();
            // Only the radix formatter is wrapped with the extra argument 1; the second key gets
            // ToStringDefault, which always formats in base 10.
            prototype.DefineProperty(ResourceKeys.ajci(), c.FunctionClass.Wrap<JsInstance>(ToStringRadix, 1),
                 PropertyAttributes.DontEnum);
            prototype.DefineProperty(ResourceKeys.bwat(), c.FunctionClass.Wrap<JsInstance>(ToStringDefault),
                PropertyAttributes.DontEnum);
			prototype.DefineProperty(ResourceKeys.bwbw(), c.FunctionClass.Wrap<JsInstance>(ToFixed), PropertyAttributes.DontEnum);
			prototype.DefineProperty(ResourceKeys.bwbx(), c.FunctionClass.Wrap<JsInstance>(ToExponential), PropertyAttributes.DontEnum);
			prototype.DefineProperty(ResourceKeys.bwby(), c.FunctionClass.Wrap<JsInstance>(ToPrecision), PropertyAttributes.DontEnum);

            // Go by the handler bodies, not their names: this key's handler adds, the next
            // subtracts, the third multiplies and the fourth divides, each documented with one
            // parameter of the same type key as the result.
            prototype.DefineNamedProperty(ResourceKeys.bbvb(), c.FunctionClass.Wrap<JsDictionaryObject>(ApplyScaling),
                new MemberNote()
                {
                    Type = ResourceKeys.aksw(),
                    Note = ResourceKeys.bwcg(),
                    Parameters = new List<ParameterNote>()
                    {
                        new ParameterNote()
                        {
                            Name = ResourceKeys.bwch(),
                            Type = ResourceKeys.aksw(),
                            Note = ResourceKeys.bwci()
                        }
                    },
                    ReturnNote = ResourceKeys.bwcj()
                }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.bwck(), c.FunctionClass.Wrap<JsDictionaryObject>(ApplyRounding),
                new MemberNote()
                {
                    Type = ResourceKeys.aksw(),
                    Note = ResourceKeys.bwcl(),
                    Parameters = new List<ParameterNote>()
                    {
                        new ParameterNote()
                        {
                            Name = ResourceKeys.bwcm(),
                            Type = ResourceKeys.aksw(),
                            Note = ResourceKeys.bwcn()
                        }
                    },
                    ReturnNote = ResourceKeys.bwcj()
                }, PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(ResourceKeys.bwco(), c.FunctionClass.Wrap<JsDictionaryObject>(GetStringValue),
                new MemberNote()
                {
                    Type = ResourceKeys.aksw(),
                    Note = ResourceKeys.bwcp(),
                    Parameters = new List<ParameterNote>()
                    {
                        new ParameterNote()
                        {
                            Name = ResourceKeys.bwcq(),
                            Type = ResourceKeys.aksw(),
                            Note = ResourceKeys.bwcr()
                        }
                    },
                    ReturnNote = ResourceKeys.bwcj()
                }, PropertyAttributes.DontEnum);
            // The divide entry documents three parameters, but at run time only args[0] is read,
            // and WriteFunctionCall writes out only the first argument.
            prototype.DefineNamedProperty(ResourceKeys.bwcs(), c.FunctionClass.Wrap<JsDictionaryObject>(ApplyTransform),
                new MemberNote()
                {
                    Type = ResourceKeys.aksw(),
                    Note = ResourceKeys.bwct(),
                    Parameters = new List<ParameterNote>()
                    {
                        new ParameterNote()
                        {
                            Name = ResourceKeys.bwcu(),
                            Type = ResourceKeys.aksw(),
                            Note = ResourceKeys.bwcv()
                        },
                        new ParameterNote()
                        {
                            Name = ResourceKeys.bkum(),
                            Type = ResourceKeys.ajad(),
                            Note = ResourceKeys.bwcw()
                        },
                        new ParameterNote()
                        {
                            Name = ResourceKeys.bwcx(),
                            Type = ResourceKeys.ajad(),
                            Note = ResourceKeys.bwcy()
                        }
                    },
                    ReturnNote = ResourceKeys.bwcj()
                }, PropertyAttributes.DontEnum);
        }


        /// <summary>
        /// Divides the receiver by the first argument: args[0] is read without a length check and
        /// its native value converted to T, the as-cast result is used unchecked so the receiver
        /// must be a JsValueLiteral&lt;T&gt;, and the quotient is wrapped in a new instance.
        /// </summary>
        internal virtual JsInstance ApplyTransform(JsDictionaryObject instance, JsInstance[] args)
        {
            var num = instance as JsValueLiteral<T>;
            var dvalue = ConvertToNumber(args[0].NativeValue());
            var result = num.Divide(dvalue);
            return CreateInstance(result);
        }
        /// <summary>
        /// Multiplies the receiver by the first argument, with the same argument and receiver
        /// requirements as ApplyTransform.
        /// </summary>
        internal virtual JsInstance GetStringValue(JsDictionaryObject instance, JsInstance[] args)
        {
            var num = instance as JsValueLiteral<T>;
            var dvalue = ConvertToNumber(args[0].NativeValue());
            var result = num.Multiply(dvalue);
            return CreateInstance(result);
        }
        /// <summary>
        /// Subtracts the first argument from the receiver, with the same requirements as
        /// ApplyTransform.
        /// </summary>
        internal virtual JsInstance ApplyRounding(JsDictionaryObject instance, JsInstance[] args)
        {
            var num = instance as JsValueLiteral<T>;
            var dvalue = ConvertToNumber(args[0].NativeValue());
            var result = num.Subtract(dvalue);
            return CreateInstance(result);
        }
        /// <summary>
        /// Adds the first argument to the receiver, with the same requirements as ApplyTransform.
        /// </summary>
        internal virtual JsInstance ApplyScaling(JsDictionaryObject instance, JsInstance[] args)
        {
            var num = instance as JsValueLiteral<T>;
            var dvalue = ConvertToNumber(args[0].NativeValue());
            var result = num.Add(dvalue);
            return CreateInstance(result);
        }


        /// <summary>
        /// Writes the arguments as a call list in brackets, after the token written before it.
        /// </summary>
        private void WriteOutArgsString(OutBaseVisitor visitor, JsInstance[] args)
        {
            visitor.CurWriter.OutCallStart();
            ParseFunctionAgainParams(visitor, args);
            visitor.CurWriter.OutCallEnd();
        }

        internal override void WriteFunctionCall(JsFunction jsFunction, OutBaseVisitor visitor, string name, JsInstance[] oldTypes, MemType[] newTypes)
        {
            // The called function's name is compared with the four arithmetic keys registered in
            // Initialize; on a match the target token and the arguments are written and the method
            // returns early.
            string funcname = jsFunction.GetFunctionName();
            if (funcname == ResourceKeys.bbvb())
            {
                // IsLanguageFunc never looks at the called function; it tests this constructor's
                // own name, so for the WinJava target and two particular constructor names every
                // arithmetic call takes the base path instead.
                if (IsLanguageFunc(visitor.OutLanguage))
                {
                    visitor.CurWriter.WriteString(ResourceKeys.aiwx());
                    WriteOutArgsString(visitor, oldTypes);
                    return;
                }
            }
            else if (funcname == ResourceKeys.bwck())
            {
                if (IsLanguageFunc(visitor.OutLanguage))
                {
                    visitor.CurWriter.WriteString(ResourceKeys.ahpo());
                    WriteOutArgsString(visitor, oldTypes);
                    return;
                }
            }
            else if (funcname == ResourceKeys.bwco())
            {
                if (IsLanguageFunc(visitor.OutLanguage))
                {
                    visitor.CurWriter.WriteString(ResourceKeys.ajsi());
                    WriteOutArgsString(visitor, oldTypes);
                    return;
                }
            }
            else if (funcname == ResourceKeys.bwcs())
            {
                if (IsLanguageFunc(visitor.OutLanguage))
                {
                    visitor.CurWriter.WriteString(ResourceKeys.ajsh());
                    // Only the divisor is written: with two or more arguments the list is cut to
                    // the first, e.g. three arguments become one, while zero or one argument pass
                    // through unchanged.
                    var len = oldTypes;
                    if (len.Length > 1)
                    {
                        len = new JsInstance[] { oldTypes[0] };
                    }
                    WriteOutArgsString(visitor, len);
                    return;
                }
            }
            // Reached for any other function name and whenever IsLanguageFunc rejects the output
            // language.
            base.WriteFunctionCall(jsFunction, visitor, name, oldTypes, newTypes);
        }
        bool IsLanguageFunc(LanguageType l)
        {
            if (l == LanguageType.WinJava)
            {
                if (GetFunctionName() == ResourceKeys.ajcr() || GetFunctionName() == ResourceKeys.ajbm())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Passes the script value object itself, not its NativeValue, to ConvertToNumber, so the
        /// subclass must accept JsInstance input; ConvertValue differs only by running the base
        /// conversion first.
        /// </summary>
        internal virtual JsValueLiteral<T> ConvertToLiteral(JsInstance instance)
        {
            var result = ConvertToNumber((object)instance);
            return CreateInstance(result);
        }
        internal override JsInstance ConvertValue(JsInstance instance)
        {
            var temp = base.ConvertValue(instance);
            var result = ConvertToNumber((object)temp);
            return CreateInstance(result);
        }

        /// <summary>
        /// Handles the new path: a default instance is made, the constructor body runs with it as
        /// receiver, and any JsObject the body leaves in visitor.Result replaces it; otherwise the
        /// fresh instance is returned.
        /// </summary>
        internal override JsObject Construct(JsInstance[] args, MemType[] argTypes, IZmScriptVisitor visitor)
        {
            var result = CreateInstance();
            visitor.ExecuteFunction(this, result, args);
            return (visitor.Result as JsObject) ?? result;
        }
        internal override JsInstance Execute(IZmScriptVisitor visitor, JsDictionaryObject thisArg, JsInstance[] args)
        {
            // No receiver, or the visitor's own global object as receiver, means a plain
            // conversion call that returns a new literal; any other receiver is initialised in
            // place.
            if (thisArg == null || thisArg is IGlobal && ReferenceEquals(thisArg, visitor.Global))//普通调用
            {
                if (args.Length != 0)
                {
                    return visitor.Return(ConvertToLiteral(args[0]));
                }
                return visitor.Return(CreateInstance());
            }
            if (args.Length != 0)
            {
                // The receiver gets the double from ToNumber rather than a T, or the boxed int 0
                // when there are no arguments, and the receiver itself is returned instead of a
                // new instance.
                thisArg.AssignValue(args[0].ToNumber());
            }
            else
            {
                thisArg.AssignValue(0);
            }
            return visitor.Return(thisArg);
        }

        internal JsInstance ToStringDefault(JsInstance instance, JsInstance[] args)
        {
            // An empty argument list makes ToStringRadix use base 10.
            return ToStringRadix(instance, new JsInstance[0]);
        }
        internal JsInstance ToStringRadix(JsInstance instance, JsInstance[] args)
        {
            // Three special values are recognised by reference identity against properties of this
            // constructor and mapped to fixed strings before any numeric work.
            if (ReferenceEquals(instance, GetProperty(ResourceKeys.ajcj())))
                return Global.StringClass.CreateString(ResourceKeys.ajcj());
            if (ReferenceEquals(instance, GetProperty(ResourceKeys.bedc())))
                return Global.StringClass.CreateString(ResourceKeys.bwbz());
            if (ReferenceEquals(instance, GetProperty(ResourceKeys.bedd())))
                return Global.StringClass.CreateString(ResourceKeys.brcu());

            // Radix defaults to 10 when absent or undefined; an explicit argument is truncated
            // toward zero by the int cast, e.g. 16.9 becomes 16.
            var radix = 10;
            if (args.Length != 0 && !ReferenceEquals(args[0], JsUndefined.Instance))
            {
                radix = (int)args[0].ToNumber(); 
            }

            // Non-decimal output uses the integer part only, because the cast truncates; 2.5 in
            // base 2 gives "10".
            var dvalueLong = (long)instance.ToNumber(); 
            if (radix == 10)
            {
                // Base 10 keeps any fraction by using the double's own invariant-culture text,
                // lowercased.
                return Global.StringClass.CreateString(instance.ToNumber().ToString(CultureInfo.InvariantCulture).ToLower());
            }
            // Digits are produced least-significant first and stored from the end of the buffer
            // backwards, and index ends as the digit count. For 255 in base 16, 255 % 16 = 15
            // gives 'F' and leaves 15, then 15 % 16 = 15 gives 'F' and leaves 0, the loop stops at
            // index 2, and "FF" is returned as "ff".
            var dvalue = Math.Abs(dvalueLong); 
            var index = 0;
            var valueType = new char[63];
            for (index = 0; index <= 64; index++)
            {
                // The index > 0 test forces one pass for a zero value, so 0 prints as "0" rather
                // than an empty string.
                if (dvalue == 0 && index > 0) break;
                valueType[valueType.Length - index - 1] = _chars[dvalue % radix];
                dvalue = dvalue / radix;
            }
            // The sign is taken from the value before Math.Abs and placed just left of the digits,
            // growing index by one; -10 in base 2 gives "-1010".
            if (dvalueLong < 0)
            {
                valueType[valueType.Length - index++ - 1] = '-';
            }
            // Only the filled tail of the buffer, the last index characters, becomes the result.
            return Global.StringClass.CreateString(new string(valueType, valueType.Length - index, index).ToLower());
        }

        internal JsInstance ToFixed(JsInstance instance, JsInstance[] args)
        {
            var digit = 0; //小数点后只保留几位 
            // Convert.ToInt32 rounds a fractional digit count to the nearest integer with ties to
            // even, so 2.5 gives 2 and 3.5 gives 4; counts outside 0 to 20 raise a SyntaxError.
            if (args.Length != 0) digit = Convert.ToInt32(args[0].ToNumber());
            if (digit > 20 || digit < 0)
            {
                throw new JsException(Global.SyntaxErrorClass.CreateError(ResourceKeys.bwca()));
            }
            // NaN is recognised by reference to the global NaN instance and returns the instance's
            // own text without numeric formatting.
            if (ReferenceEquals(instance, Global.NaN))
            {
                return Global.StringClass.CreateString(instance.ToString());
            }
            // The format string is a resource prefix followed by the digit count, applied with
            // invariant culture so the decimal separator does not follow the thread culture.
            return Global.StringClass.CreateString(instance.ToNumber().ToString(ResourceKeys.akfu() + digit, CultureInfo.InvariantCulture));
        }
        internal JsInstance ToExponential(JsInstance instance, JsInstance[] args)
        {
            // Infinity and NaN skip formatting and return the same text as the default string
            // conversion.
            if (double.IsInfinity(instance.ToNumber()) || double.IsNaN(instance.ToNumber()))
            {
                return ToStringRadix(instance, new JsInstance[0]); 
            }
            // Without an argument 16 is used; the pattern places a run of that many '0' characters
            // between two resource pieces, e.g. 3 gives three zeros.
            var digit = 16;
            if (args.Length != 0) digit = Convert.ToInt32(args[0].ToNumber());
            if (digit > 20 || digit < 0) throw new JsException(Global.SyntaxErrorClass.CreateError(ResourceKeys.bwca()));
            var str = ResourceKeys.bwcb() + new string('0', digit) + ResourceKeys.bwcc();
            return Global.StringClass.CreateString(instance.ToNumber().ToString(str, CultureInfo.InvariantCulture));
        }
        internal JsInstance ToPrecision(JsInstance instance, JsInstance[] args)
        {
            if (double.IsInfinity(instance.ToNumber()) || double.IsNaN(instance.ToNumber()))
            {
                return ToStringRadix(instance, new JsInstance[0]);
            }
            // A missing argument raises a SyntaxError while an explicit undefined falls back to
            // the default string; precisions outside 1 to 21 raise a RangeError.
            if (args.Length == 0)
            {
                throw new JsException(Global.SyntaxErrorClass.CreateError(ResourceKeys.bwcd())); 
            }
            if (ReferenceEquals(args[0], JsUndefined.Instance))
            {
                return ToStringRadix(instance, new JsInstance[0]);
            }
            var digit = 0;
            if (args.Length != 0) digit = Convert.ToInt32(args[0].ToNumber());
            if (digit < 1 || digit > 21) { throw new JsException(Global.RangeErrorClass.CreateError(ResourceKeys.bwce())); }
            // Counts the integer digits as the position of the first '.' or 'e' in the formatted
            // absolute value, or as the full length when neither appears.
            var abs = Math.Abs(instance.ToNumber());
            var str = abs.ToString(ResourceKeys.bwcf(), CultureInfo.InvariantCulture);
            var index = str.IndexOfAny(new[] { '.', 'e' });
            index = (index == -1) ? str.Length : index;
            // Below 1 the integer-digit count comes from the base-10 logarithm instead and is zero
            // or negative, e.g. 0.00123 gives floor(-2.91) + 1 = -2.
            if (abs != 0 && abs < 1) index = (int)Math.Floor(Math.Log10(abs)) + 1;
            // Decimals to print are precision minus integer digits, at least 1: the example above
            // with precision 2 gives 2 - (-2) = 4, while a value whose text has three digits
            // before '.' with precision 2 gives -1, raised to 1.
            digit = digit - index;
            digit = (digit < 1) ? 1 : digit; //至少1位小数
            // The sign comes back here because the original number, not abs, is formatted.
            return Global.StringClass.CreateString(instance.ToNumber().ToString(ResourceKeys.akfu() + digit, CultureInfo.InvariantCulture));
        }
        /// <summary>
        /// Digit symbols for radix output, 36 entries for digit values 0 to 35; the upper-case
        /// letters are lowercased before ToStringRadix returns.
        /// </summary>
        private static char[] _chars = new[] {
            '0', '1', '2', '3', '4', '5', '6', '7', '8', '9',
            'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J',
            'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T',
            'U', 'V', 'W', 'X', 'Y', 'Z'
        };
    }
}
