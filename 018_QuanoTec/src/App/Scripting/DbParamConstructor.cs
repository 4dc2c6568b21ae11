/*
 * Exposes a script class that creates and edits database parameter objects. The constructor
 * registers a locked prototype and a factory function, CreateParam, which turns up to seven script
 * arguments into a TalreViaParam and wraps it in a SqlParamWrapper. Initialize then puts getter
 * and setter functions on that prototype, and each one casts thisObj to SqlParamWrapper and reads
 * or writes the TalreViaParam from GetParam. CreateParamObject is the shared route from a
 * TalreViaParam to a wrapper, used by CreateParam and by ParamListObject.ToScriptValue, while
 * Construct and CreateInstance build wrappers that hold no param.
 */
using System;
using System.Collections.Generic;
using com.jalvanix.ixritec.appcom.common.db;
using App.Wrappers;
using DallaRen.Expressions;
using DallaRen.Native;

namespace App.Scripting
{
    internal class DbParamConstructor : JsConstructor
    {
        /// <summary>
        /// ClassName is both the script function name and the key CreateParamObject passes to
        /// global.GetInstance, so changing it changes how the instance is found.
        /// </summary>
        internal static string ClassName = Core2.ResourceKeys.banf();
        internal override ClassNote GetClassNote()
        {
            // Name and Type both take ClassName, so the class is described as having its own name
            // as its type.
            ClassNote classNote = new ClassNote { Name = ClassName, Type = ClassName };
            classNote.SetTypePackageDb();
            classNote.Note = Core2.ResourceKeys.amox();

            return classNote;
        }
        internal DbParamConstructor(IGlobal gobal) : base(gobal)
        {
            this.SetFunctionName(ClassName);
            // The prototype is made with ObjectClass.CreateWithConstructor(this) and marked
            // ReadOnly, DontEnum and DontDelete, so script cannot replace or remove it.
            // Initialize, CreateInstance and CreateWrapper all read this object back through
            // GetPrototype.
            this.DefineProperty(JsFunction.PrototypeKey, gobal.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);

            // Puts CreateParam on the constructor itself, not on the prototype. The seven
            // ParameterNote entries follow the order in which CreateParam reads args[0] to
            // args[6], so the notes and the reading order must change together.
            this.DefineFunctionProperty(Core2.ResourceKeys.bzgl(), gobal.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CreateParam), new MemberNote { Type = Core2.ResourceKeys.banf(), TypePackage = Core2.ResourceKeys.ajct(), Note = Core2.ResourceKeys.bzgm(), Parameters = new List<ParameterNote> { new ParameterNote { Name = Core2.ResourceKeys.bulr(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bzgn() }, new ParameterNote { Name = Core2.ResourceKeys.blvi(), Type = Core2.ResourceKeys.ajaf(), Note = Core2.ResourceKeys.bltz() }, new ParameterNote { Name = Core2.ResourceKeys.bdez(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bzgo() }, new ParameterNote { Name = Core2.ResourceKeys.bzgp(), Type = Core2.ResourceKeys.ajad(), Note = Core2.ResourceKeys.bzgq() }, new ParameterNote { Name = Core2.ResourceKeys.bkul(), Type = Core2.ResourceKeys.ajad(), Note = Core2.ResourceKeys.bzgr() }, new ParameterNote { Name = Core2.ResourceKeys.astk(), Type = Core2.ResourceKeys.ajad(), Note = Core2.ResourceKeys.bzgs() }, new ParameterNote { Name = Core2.ResourceKeys.buls(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bzgt() }, }, ReturnNote = Core2.ResourceKeys.bzgu() }, PropertyAttributes.DontEnum);
        }
        /// <summary>
        /// Reads args[0] to args[2] without a length check, so a call with fewer than three
        /// arguments throws IndexOutOfRangeException before any param is built. Size, precision and
        /// type default to 0, and the in-out type defaults to a resource string.
        /// </summary>
        private JsInstance CreateParam(JsDictionaryObject thisObj, JsInstance[] args)
        {
            String sql = args[0].NativeValue().ToString();
            Object param = args[1].NativeValue();
            String name = args[2].NativeValue().ToString();
            int type = 0;
            int size = 0;
            int precision = 0;
            String inOutType = Core2.ResourceKeys.ahqq();
            // The optional arguments are positional, so passing a type (args[5]) also means
            // passing size and precision. For example, (sql, value, name, 10, 2) gives size 10,
            // precision 2, type 0 and the default in-out type. If the native value is a double,
            // Convert.ToInt32 rounds half to even, so 2.5 becomes 2. Text that does not parse as a
            // number throws FormatException.
            if (args.Length > 3)
            {
                size = Convert.ToInt32(args[3].NativeValue());
            }
            if (args.Length > 4)
            {
                precision = Convert.ToInt32(args[4].NativeValue());
            }
            if (args.Length > 5)
            {
                type = Convert.ToInt32(args[5].NativeValue());
            }
            if (args.Length > 6)
            {
                // Unlike the other arguments, this one is converted with ToStringValue() and not through
                // NativeValue().ToString().
                inOutType = args[6].ToStringValue();
            }
            // NewParam takes the values in the same order the script passes them: size, precision,
            // type, then in-out type.
            var talreViaParam = TalreViaParam.NewParam(sql, param, name, size, precision, type, inOutType);
            // Goes through the static helper, which fetches the registered instance by ClassName,
            // so the wrapper gets the same prototype as every other param object.
            return DbParamConstructor.CreateParamObject(Global, talreViaParam);
        }
        /// <summary>
        /// Accessors are defined once on the shared prototype, so wrappers from CreateInstance and
        /// CreateWrapper both see them.
        /// </summary>
        internal override void Initialize(IGlobal gobal)
        {
            // Uses the prototype defined in the constructor, so this must run after construction.
            var proto = GetPrototype();

            // Each accessor is a non-enumerable native function. Getters list no parameters and
            // carry a ReturnNote, and value setters list a single parameter. SetOutput,
            // SetInputOutput and IsOutput list no parameters and have no ReturnNote.
            proto.DefineNamedProperty(Core2.ResourceKeys.bzgv(), gobal.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetParamName), new MemberNote { Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bzgw(), Parameters = new List<ParameterNote>(), ReturnNote = Core2.ResourceKeys.bzgn() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.ResourceKeys.bzgx(), gobal.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetParamName), new MemberNote { Type = Core2.ResourceKeys.ahxr(), Note = Core2.ResourceKeys.bzgy(), Parameters = new List<ParameterNote> { new ParameterNote { Name = Core2.ResourceKeys.bulr(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bzgn() } } }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.ResourceKeys.bzgz(), gobal.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetParamValue), new MemberNote { Type = Core2.ResourceKeys.ajaf(), Note = Core2.ResourceKeys.bzha(), Parameters = new List<ParameterNote>(), ReturnNote = Core2.ResourceKeys.bltz() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.ResourceKeys.bzhb(), gobal.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetParamValue), new MemberNote { Type = Core2.ResourceKeys.ahxr(), Note = Core2.ResourceKeys.bzhc(), Parameters = new List<ParameterNote> { new ParameterNote { Name = Core2.ResourceKeys.blvi(), Type = Core2.ResourceKeys.ajaf(), Note = Core2.ResourceKeys.bzhd() } } }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.ResourceKeys.bzhe(), gobal.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetPrecision), new MemberNote { Type = Core2.ResourceKeys.ahxr(), Note = Core2.ResourceKeys.bzhf(), Parameters = new List<ParameterNote> { new ParameterNote { Name = Core2.ResourceKeys.bkul(), Type = Core2.ResourceKeys.ajad(), Note = Core2.ResourceKeys.bzhg() } } }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.ResourceKeys.bzhh(), gobal.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetPrecision), new MemberNote { Type = Core2.ResourceKeys.ajad(), Note = Core2.ResourceKeys.bzhi(), Parameters = new List<ParameterNote>(), ReturnNote = Core2.ResourceKeys.bzhj() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.ResourceKeys.bzhk(), gobal.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetLenSize), new MemberNote { Type = Core2.ResourceKeys.ahxr(), Note = Core2.ResourceKeys.bzhl(), Parameters = new List<ParameterNote> { new ParameterNote { Name = Core2.ResourceKeys.bzgp(), Type = Core2.ResourceKeys.ajad(), Note = Core2.ResourceKeys.bzhm() } } }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.ResourceKeys.bzhn(), gobal.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetLenSize), new MemberNote { Type = Core2.ResourceKeys.ajad(), Note = Core2.ResourceKeys.bzho(), Parameters = new List<ParameterNote>(), ReturnNote = Core2.ResourceKeys.bzhp() }, PropertyAttributes.DontEnum);
            // The data type is handled as text, through ToString on write and CreateString on
            // read. The key type next to it is handled as a number.
            proto.DefineNamedProperty(Core2.ResourceKeys.bjxz(), gobal.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetDataType), new MemberNote { Type = Core2.ResourceKeys.ahxr(), Note = Core2.ResourceKeys.bzhq(), Parameters = new List<ParameterNote> { new ParameterNote { Name = Core2.ResourceKeys.astk(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bzgo() } } }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.ResourceKeys.bjxs(), gobal.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetDataType), new MemberNote { Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bzhr(), Parameters = new List<ParameterNote>(), ReturnNote = Core2.ResourceKeys.bzgn() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.ResourceKeys.bzhs(), gobal.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetKeyType), new MemberNote { Type = Core2.ResourceKeys.ahxr(), Note = Core2.ResourceKeys.bzht(), Parameters = new List<ParameterNote> { new ParameterNote { Name = Core2.ResourceKeys.astk(), Type = Core2.ResourceKeys.ajad(), Note = Core2.ResourceKeys.bzhu() } } }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.ResourceKeys.bzhv(), gobal.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetKeyType), new MemberNote { Type = Core2.ResourceKeys.ajad(), Note = Core2.ResourceKeys.bzhw(), Parameters = new List<ParameterNote>(), ReturnNote = Core2.ResourceKeys.bzhx() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.ResourceKeys.bzhy(), gobal.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetInOutType), new MemberNote { Type = Core2.ResourceKeys.ahxr(), Note = Core2.ResourceKeys.bzhz(), Parameters = new List<ParameterNote> { new ParameterNote { Name = Core2.ResourceKeys.bzia(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bzib() } } }, PropertyAttributes.DontEnum);
            // This property reads the same field that SetInOutType writes, and returns it to
            // script as a string.
            proto.DefineNamedProperty(Core2.ResourceKeys.bzic(), gobal.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetStringValue), new MemberNote { Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bzid(), Parameters = new List<ParameterNote>(), ReturnNote = Core2.ResourceKeys.bzgn() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.ResourceKeys.bzie(), gobal.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetOutput), new MemberNote { Type = Core2.ResourceKeys.ahxr(), Note = Core2.ResourceKeys.bzif(), Parameters = new List<ParameterNote>() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.ResourceKeys.bzig(), gobal.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetInputOutput), new MemberNote { Type = Core2.ResourceKeys.ahxr(), Note = Core2.ResourceKeys.bzih(), Parameters = new List<ParameterNote>() }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(Core2.ResourceKeys.bzii(), gobal.FunctionClass.CreateNativeFunction<JsDictionaryObject>(IsOutput), new MemberNote { Type = Core2.ResourceKeys.aksv(), Note = Core2.ResourceKeys.bzij(), Parameters = new List<ParameterNote>() }, PropertyAttributes.DontEnum);
        }
        /// <summary>
        /// Every accessor uses an as-cast. If thisObj is not a SqlParamWrapper, the cast yields
        /// null and the chained GetParam call throws NullReferenceException.
        /// </summary>
        internal virtual JsInstance GetStringValue(JsDictionaryObject thisObj, JsInstance[] args)
        {
            return Global.StringClass.CreateString((thisObj as SqlParamWrapper).GetParam().getInOutType());
        }
        /// <summary>
        /// Stores args[0] as text through NativeValue().ToString(). This is not the ToStringValue
        /// path that CreateParam uses for the same in-out argument.
        /// </summary>
        internal virtual JsInstance SetInOutType(JsDictionaryObject thisObj, JsInstance[] args)
        {
            (thisObj as SqlParamWrapper).GetParam().setInOutType(args[0].NativeValue().ToString());
            // Returns the constructor object, not thisObj, so in script a setter call evaluates to
            // the class function rather than the param object.
            return this;
        }
        internal virtual JsInstance GetKeyType(JsDictionaryObject thisObj, JsInstance[] args)
        {
            return Global.NumberClass.CreateNumber((thisObj as SqlParamWrapper).GetParam().getKeyType());
        }
        /// <summary>
        /// Numeric setters convert with JsInstance.ToInt32, not the Convert.ToInt32 path that
        /// CreateParam uses for the same fields.
        /// </summary>
        internal virtual JsInstance SetKeyType(JsDictionaryObject thisObj, JsInstance[] args)
        {
            (thisObj as SqlParamWrapper).GetParam().setKeyType(args[0].ToInt32());
            return this;
        }
        internal virtual JsInstance GetDataType(JsDictionaryObject thisObj, JsInstance[] args)
        {
            return Global.StringClass.CreateString((thisObj as SqlParamWrapper).GetParam().getDataType());
        }
        internal virtual JsInstance SetDataType(JsDictionaryObject thisObj, JsInstance[] args)
        {
            (thisObj as SqlParamWrapper).GetParam().setDataType(args[0].NativeValue().ToString());
            return this;
        }
        internal virtual JsInstance GetParamValue(JsDictionaryObject thisObj, JsInstance[] args)
        {
            // The value goes back to script through ObjectClass.CreateWrapped, whatever its native type.
            return Global.ObjectClass.CreateWrapped((thisObj as SqlParamWrapper).GetParam().getParamValue());
        }
        /// <summary>
        /// The native value is stored without conversion, so the param keeps whatever native type
        /// the script value maps to. GetParamValue wraps it back as-is.
        /// </summary>
        internal virtual JsInstance SetParamValue(JsDictionaryObject thisObj, JsInstance[] args)
        {
            (thisObj as SqlParamWrapper).GetParam().setParamValue(args[0].NativeValue());
            return this;
        }
        internal virtual JsInstance GetParamName(JsDictionaryObject thisObj, JsInstance[] args)
        {
            return Global.StringClass.CreateString((thisObj as SqlParamWrapper).GetParam().getParamName());
        }
        /// <summary>
        /// Renames the wrapped param in place. A list that holds the same TalreViaParam sees the
        /// new name, because ParamListObject stores the unwrapped object.
        /// </summary>
        internal virtual JsInstance SetParamName(JsDictionaryObject thisObj, JsInstance[] args)
        {
            (thisObj as SqlParamWrapper).GetParam().setParamName(args[0].NativeValue().ToString());
            return this;
        }
        internal virtual JsInstance GetLenSize(JsDictionaryObject thisObj, JsInstance[] args)
        {
            return Global.NumberClass.CreateNumber((thisObj as SqlParamWrapper).GetParam().getLenSize());
        }
        /// <summary>
        /// Writes the size that CreateParam takes from args[3]. GetLenSize returns it as a script
        /// number.
        /// </summary>
        internal virtual JsInstance SetLenSize(JsDictionaryObject thisObj, JsInstance[] args)
        {
            (thisObj as SqlParamWrapper).GetParam().setLenSize(args[0].ToInt32());
            return this;
        }
        internal virtual JsInstance GetPrecision(JsDictionaryObject thisObj, JsInstance[] args)
        {
            return Global.NumberClass.CreateNumber((thisObj as SqlParamWrapper).GetParam().getPrecision());
        }
        /// <summary>
        /// Writes the precision that CreateParam takes from args[4].
        /// </summary>
        internal virtual JsInstance SetPrecision(JsDictionaryObject thisObj, JsInstance[] args)
        {
            (thisObj as SqlParamWrapper).GetParam().setPrecision(args[0].ToInt32());
            return this;
        }
        /// <summary>
        /// Makes a wrapper from the prototype alone. Construct returns this, so script-side
        /// construction yields a wrapper with no param attached.
        /// </summary>
        internal SqlParamWrapper CreateInstance()
        {
            return new SqlParamWrapper(GetPrototype());
        }
        #region MemberFunctions
        #region 类构建方法
        /// <summary>
        /// args and argTypes are ignored, and no TalreViaParam is handed to the new wrapper. Only
        /// CreateParam and CreateParamObject attach one.
        /// </summary>
        internal override JsObject Construct(JsInstance[] args, MemType[] argTypes, IZmScriptVisitor visitor)
        {
            return CreateInstance();
        }
        /// <summary>
        /// A static entry point for callers that hold only an IGlobal, such as
        /// ParamListObject.ToScriptValue. It looks up the registered instance by ClassName and
        /// casts it with as, so a missing registration or one of another type leads to a
        /// NullReferenceException. The param is passed on unchecked, and ParamListObject can pass
        /// null when its target is not a TalreViaParam.
        /// </summary>
        internal static SqlParamWrapper CreateParamObject(IGlobal global, TalreViaParam param)
        {
            return (global.GetInstance(ClassName) as DbParamConstructor).CreateWrapper(param);
        }
        /// <summary>
        /// Ties the given TalreViaParam to the shared prototype, so the accessors from Initialize
        /// act on it.
        /// </summary>
        internal SqlParamWrapper CreateWrapper(TalreViaParam param)
        {
            return new SqlParamWrapper(param, GetPrototype());
        }
        #endregion
        /// <summary>
        /// Takes no arguments and ignores args. The direction change is made on the param itself,
        /// and IsOutput reads it back through isInOutTypeOut.
        /// </summary>
        private JsInstance SetOutput(JsDictionaryObject thisObj, JsInstance[] args)
        {
            (thisObj as SqlParamWrapper).GetParam().setInOutTypeOut();
            return this;
        }
        /// <summary>
        /// Ignores args, like SetOutput, and switches the wrapped param to input-output through its
        /// own method instead of going through SetInOutType's string.
        /// </summary>
        private JsInstance SetInputOutput(JsDictionaryObject thisObj, JsInstance[] args)
        {
            (thisObj as SqlParamWrapper).GetParam().setInOutTypeInOut();
            return this;
        }
        private JsInstance IsOutput(JsDictionaryObject thisObj, JsInstance[] args)
        {
            // Returns a script boolean built from isInOutTypeOut on the wrapped param.
            return Global.BooleanClass.CreateBoolean((thisObj as SqlParamWrapper).GetParam().isInOutTypeOut());
        }
        #endregion
    }
}
