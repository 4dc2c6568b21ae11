/*
 * Base for native constructors that keep the global object, run script functions through its
 * visitor and write calls to them as source text for the visitor's output language.
 * EmitConstructorCall either writes only an argument list for the native keyword, or hands off to
 * WriteFunctionCall. That method writes a caller prefix, then the name through the ref overload of
 * ParseFunctionAgain, then the argument list through the three-argument overload. The AddProperity
 * overloads pair string- or int-returning getters with converters that wrap results in the global
 * string or number class.
 */
using System;
using Binding;
using Bindings;
using Utilities;
using DallaRen.Expressions;

namespace DallaRen.Native
{
    /// <summary>
    /// 构造函数
    /// </summary>
    [Serializable]
    public abstract partial class JsConstructor : JsFunction
    {
        abstract internal void Initialize(IGlobal globalClass);

        /// <summary>
        /// Set by both constructors through SetGlobal; the converters and Call dereference it
        /// through Global.
        /// </summary>
        IGlobal global;

        internal IGlobal Global
        {
            get { return this.global; }
        }

        internal void SetGlobal(IGlobal value)
        {
            this.global = value;
        }

        /// <summary>
        /// Passes the global object to the base constructor, while the protected overload passes an
        /// explicit prototype instead; both store the global here.
        /// </summary>
        internal JsConstructor(IGlobal global)
            : base(global)
        {
            SetGlobal(global);
        }

        protected JsConstructor(IGlobal global, JsObject prototype)
            : base(prototype)
        {
            SetGlobal(global);
        }

        /// <summary>
        /// 给类的构造函数，赋初值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal virtual JsInstance WrapValue<T0>(T0 value)
        {
            // Wraps any value in a plain JsObject that inherits this constructor's prototype.
            return new JsObject(value, this.GetPrototype());
        }

        internal override string GetBodyText()
        {
            return Constant.JsConstructorTypeName;
        }

        #region  虚函数，解析代码的时候，调用。

        /// <summary>
        /// 解析为AS和JS和JAVA的时候，会调用。必须输出括号里的参数，比如：Console.WriteLine();那么必须输出() /
        /// </summary>
        /// <param name="outputVisitor"></param>
        internal virtual void WriteAnnotationBlock(OutBaseVisitor outputVisitor, Annotation anno, JsInstance[] parameters)
        {

        }

        #region 函数的再次解析功能 -- 在生成函数之后，调用
        /// <summary>
        /// 对函数的再次解析功能
        /// </summary>
        /// <param name="jsFunction">解析的对象</param>
        /// <param name="outputVisitor">解析成什么语言，就是传入解析器</param>
        /// <param name="parameters">函数的参数列表</param>
        /// <param name="types"></param>
        internal virtual void EmitConstructorCall(JsFunction jsFunction, OutBaseVisitor outputVisitor, JsInstance[] parameters, MemType[] types)
        {
            // A function named with the native C# keyword gets no caller prefix and no name; only
            // the argument-list step runs.
            if (jsFunction.GetFunctionName() == Constant.NativeCSharpKeyWord)
            {
                ParseFunctionAgain(jsFunction, outputVisitor, parameters);
                return;
            }
            WriteFunctionCall(jsFunction, outputVisitor, jsFunction.GetFunctionName(), parameters, types);
        }

        /// <summary>
        /// 对函数的再次解析功能
        /// </summary>
        /// <param name="jsFunction">解析的对象</param>
        /// <param name="outputVisitor">解析成什么语言，就是传入解析器</param>
        /// <param name="types">函数的参数列表</param>
        internal virtual void ParseFunctionAgain(JsFunction jsFunction, OutBaseVisitor outputVisitor, ref JsInstance[] parameters, ref MemType[] types)
        {
            // Generic markers bracket the name for every function type: start before it, end after
            // it.
            outputVisitor.VisitFunctionGenericAtStart(types);
            if ((jsFunction.functionType == FunctionTypeEnum.ProperitySet) ||
                (jsFunction.functionType == FunctionTypeEnum.ProperityGet))
            {
                // For Java, an accessor becomes a method name made from a set or get prefix
                // constant joined to the function name.
                if (outputVisitor.OutLanguage == LanguageType.WinJava)
                {
                    if (jsFunction.functionType == FunctionTypeEnum.ProperitySet)
                    {
                        outputVisitor.CurWriter.WriteString(Constant.JavaSetStartKeyChar + jsFunction.GetFunctionName());
                    }
                    else
                    {
                        outputVisitor.CurWriter.WriteString(Constant.JavaGetStartKeyChar + jsFunction.GetFunctionName());
                    }
                }
                else if (outputVisitor.OutLanguage == LanguageType.WinPHP)
                {
                    if (jsFunction.functionType == FunctionTypeEnum.ProperitySet)
                    {
                        outputVisitor.CurWriter.WriteString(Constant.SetKeyWord);
                    }
                    else
                    {
                        outputVisitor.CurWriter.WriteString(Constant.GetKeyWord);
                    }
                    // PHP accessors write a set or get keyword, and the function name, passed
                    // through CaseConverter.LowerFirstLetter and wrapped in PHPStrChar, is
                    // appended as the last argument. Because parameters is by ref the caller's
                    // array is replaced, e.g. null or empty gives one element, two arguments give
                    // three.
                    StringObject jsString = new StringObject(Constant.PHPStrChar + CaseConverter.LowerFirstLetter(jsFunction.GetFunctionName()) + Constant.PHPStrChar);
                    if ((parameters == null) || (parameters.Length == 0))
                    {
                        parameters = new JsInstance[] { jsString };
                    }
                    else
                    {
                        System.Collections.Generic.List<JsInstance> listInstances = new System.Collections.Generic.List<JsInstance>();
                        listInstances.AddRange(parameters);
                        listInstances.Add(jsString);
                        parameters = listInstances.ToArray();
                    }
                }
                else
                {
                    // Other languages, like all non-accessor functions, write the bare function
                    // name.
                    outputVisitor.CurWriter.WriteString(jsFunction.GetFunctionName());
                }
            }
            else
            {
                outputVisitor.CurWriter.WriteString(jsFunction.GetFunctionName());
            }
            //输出方法后面，泛型的部分
            outputVisitor.VisitFunctionGenericAtEnd(types);
        }

        /// <summary>
        /// 解析方法的时候，如果有特殊语言的实现，那就实现
        /// </summary>
        /// <param name="jsFunction"></param>
        /// <param name="outputVisitor"></param>
        internal virtual void WriteFunctionCall(JsFunction jsFunction, OutBaseVisitor outputVisitor, string jsFunctionName, JsInstance[] parameters, MemType[] types)
        {
            // In PHP the prefix is SelfPhpStr when the caller is the console or system keyword or
            // the function is static or const, and ThisKeyWordFirst otherwise; other languages
            // write the caller and dot through OutCallerDot.
            if (outputVisitor.OutLanguage == LanguageType.WinPHP)
            {
                if ((this.Caller != null) &&
                    ((this.Caller == Constant.NativeConsoleKeyword) || (this.Caller == Constant.NativeSystemKeyword)))
                {
                    outputVisitor.CurWriter.WriteString(Constant.SelfPhpStr);
                }
                else
                {
                    //说明是静态函数
                    if (jsFunction.IsStaticOrConst())
                    {
                        outputVisitor.CurWriter.WriteString(Constant.SelfPhpStr);
                    }
                    else
                    {
                        outputVisitor.CurWriter.WriteString(Constant.ThisKeyWordFirst);
                    }
                }
            }
            else
            {
                outputVisitor.CurWriter.OutCallerDot();
            }

            //解析函数本身
            ParseFunctionAgain(jsFunction, outputVisitor, ref parameters, ref types);

            //解析函数参数
            ParseFunctionAgain(jsFunction, outputVisitor, parameters);
        }

        internal virtual void ParseFunctionAgain(JsFunction jsFunction, OutBaseVisitor outputVisitor, JsInstance[] parameters)
        {
            // Setters get no argument list, nor do getters in C#, so they read as property access;
            // getters elsewhere still get parentheses, which in PHP hold the appended property
            // name.
            if ((jsFunction.functionType == FunctionTypeEnum.ProperitySet))
            {
                return;
            }
            else if ((jsFunction.functionType == FunctionTypeEnum.ProperityGet) &&
                (outputVisitor.OutLanguage == LanguageType.WinCSharp))
            {
                return;
            }

            //解析函数的参数列表
            outputVisitor.CurWriter.OutCallStart();

            ParseFunctionAgainParams(outputVisitor, parameters);

            //解析函数的参数列表
            outputVisitor.CurWriter.OutCallEnd();
        }

        /// <summary>
        /// 是在调用函数的时候，把括号里的参数解析出来
        /// </summary>
        /// <param name="parameters"></param>
        internal virtual void ParseFunctionAgainParams(OutBaseVisitor outputVisitor, JsInstance[] parameters)
        {
            // parameters must not be null; null entries and entries with a null native value are
            // skipped, so [a, null, b] writes a and b separated by CommaChar, and an empty array
            // writes an empty string.
            System.Collections.Generic.List<string> listResults = new System.Collections.Generic.List<string>();
            for (int i = 0; i < parameters.Length; i++)
            {
                if (parameters[i] != null)
                {
                    if (parameters[i].NativeValue() != null)
                    {
                        listResults.Add(parameters[i].NativeValue().ToString());
                    }
                }
            }
            outputVisitor.CurWriter.WriteString(string.Join(Constant.CommaChar, listResults.ToArray()));
        }

     

        /// <summary>
        /// 解析语句结束之后的代码，比如java中，必须加分号的代码，就需要此处重写
        /// </summary>
        /// <param name="outputVisitor"></param>
        internal virtual void WriteDeclaration(OutBaseVisitor outputVisitor)
        {

        }

        #endregion

        #endregion

        #region 按的函数重载


        internal void AddProperity<T0, T1, T2>(string name, Func<T0, T1, T2, string> get) where T0 : JsDictionaryObject
        {
            // Each overload picks its converter by the getter's return type and arity: string
            // results become StringClass instances, int results NumberClass instances.
            AddProperity<T0, T1, T2, string>(name, get, GetStringValue<T0, T1, T2>);
        }

        internal void AddProperity<T0, T1, T2>(string name, Func<T0, T1, T2, int> get) where T0 : JsDictionaryObject
        {
            AddProperity<T0, T1, T2, int>(name, get, GetIntValue<T0, T1, T2>);
        }

        internal void AddProperity<T0, T1>(string name, Func<T0, T1, string> get) where T0 : JsDictionaryObject
        {
            AddProperity<T0, T1, string>(name, get, GetStringValue<T0, T1>);
        }

        internal void AddProperity<T0, T1>(string name, Func<T0, T1, int> get) where T0 : JsDictionaryObject
        {
            AddProperity<T0, T1, int>(name, get, GetIntValue<T0, T1>);
        }

        internal void AddProperity<T0>(string name, Func<T0, string> get) where T0 : JsDictionaryObject
        {
            AddProperity<T0, string>(name, get, GetStringValue<T0>);
        }

        internal void AddProperity<T0>(string name, Func<T0, int> get) where T0 : JsDictionaryObject
        {
            AddProperity<T0, int>(name, get, GetIntValue<T0>);
        }

        /// <summary>
        /// int and string are read through GetInt and GetString and boxed so the final cast unboxes
        /// them; any other T casts the instance itself, throwing InvalidCastException when it is
        /// not a T, for example long.
        /// </summary>
        internal T GetValue<T>(JsInstance value)
        {
            object result = null;
            if (typeof(T) == typeof(int))
            {
                result = value.GetInt();
            }
            else if (typeof(T) == typeof(string))
            {
                result = value.GetString();
            }
            else
            {
                result = value;
            }

            return (T)result;
        }
        #endregion

        internal virtual void ParseType(MemType[] types, OutBaseVisitor outputVisitor)
        {
        }

        internal virtual ClassNote GetClassNote()
        {
            return null;
        }

        /// <summary>
        /// 对基元类型的处理
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal virtual JsInstance ConvertValue(JsInstance value)
        {
            return value;
        }

        /// <summary>
        /// 是基元类型才执行，用处比如：把int解析为Int类的实例化，并输出
        /// </summary>
        /// <param name="dicClass"></param>
        /// <param name="memInitParams"></param>
        /// <returns></returns>
        internal virtual JsInstance GetStringValue(JsDictionaryObject dicClass, JsInstance[] memInitParams)
        {
            // The default ignores both arguments and returns the constructor itself.
            return this;
        }

        /// <summary>
        /// 静态函数的调用，比如：Console.Write()
        /// 或者构造函数的调用，比如：new Console() 
        /// parameters 是参数，也是传初值的参数
        /// </summary>
        /// <param name="jsFunction"></param>
        /// <param name="parameters"></param> 
        /// <returns></returns>   
        internal virtual JsInstance Call(JsFunction jsFunction, params JsInstance[] parameters)
        {

            // The lock is static, so calls run one at a time across every constructor instance;
            // Returned is read inside it so another Call cannot overwrite it between execution and
            // read.
            lock (_syncRoot)
            {
                JsInstance[] jsInstanceParams = parameters;
                DallaRen.Expressions.IZmScriptVisitor Visitor = this.Global.Visitor;
                JsDictionaryObject dictionaryObject = null;
                Descriptor descriptor;
                // A generic variable held in the scope as a value descriptor is read and passed as
                // the dictionary object to execute against; if it is missing, another descriptor
                // kind or not a dictionary, null is passed.
                if (jsFunction.GetScope().TryGetDescriptor(Constant.ZmGenericVariable, out descriptor))
                {
                    ValueDescriptor tempObj = descriptor as ValueDescriptor;
                    if (tempObj != null)
                    {
                        dictionaryObject = tempObj.ReadValue(jsFunction.GetScope()) as JsDictionaryObject;
                    }
                }
                Visitor.ExecuteFunction(jsFunction, dictionaryObject, jsInstanceParams);
                return Visitor.Returned;
            }
        }

        //从Object的Call调用过来的时候，必须是Call方法全局只有一个，否则多线程混乱，会引发问题
        private static readonly object _syncRoot = new object();

        /// <summary>
        /// The type parameters take no part in the body; they give each converter the arity of the
        /// AddProperity overload that passes it.
        /// </summary>
        private JsInstance GetStringValue<T0, T1, T2>(string value) where T0 : JsDictionaryObject
        {
            return Global.StringClass.New(value);
        }

        private JsInstance GetIntValue<T0, T1, T2>(int value) where T0 : JsDictionaryObject
        {
            return Global.NumberClass.New(value);
        }

        private JsInstance GetStringValue<T0, T1>(string value) where T0 : JsDictionaryObject
        {
            return Global.StringClass.New(value);
        }

        private JsInstance GetIntValue<T0, T1>(int value) where T0 : JsDictionaryObject
        {
            return Global.NumberClass.New(value);
        }

        private JsInstance GetStringValue<T0>(string value) where T0 : JsDictionaryObject
        {
            return Global.StringClass.New(value);
        }

        private JsInstance GetIntValue<T0>(int value) where T0 : JsDictionaryObject
        {
            return Global.NumberClass.New(value);
        }

    }
}
