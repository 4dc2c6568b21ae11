using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;
using Constructors;
using App.Literals;
using App.Localization;

namespace App.Caching
{
    /// <summary>
    /// Script function whose annotation is written only in Java output.
    /// </summary>
    internal class NonCSharpJavaFunction : ConstructorBase
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="global"></param>
        internal NonCSharpJavaFunction(IGlobal global)
            : base(global)
        {
            // Registers the function under the resource name that WrapNonCSharpJavaData resolves
            // through GetInstance.
            this.SetFunctionName(NonCSharpJavaFunction.NonCSharpJavaName);
            // The prototype property cannot be deleted, enumerated or reassigned from script, so
            // all wrappers from this function share it.
            this.DefineProperty(JsFunction.PrototypeKey,
                global.ObjectClass.CreatePrototype(this),
                PropertyAttributes.DontDelete | PropertyAttributes.DontEnum | PropertyAttributes.ReadOnly);
        }
        #endregion

        /// <summary>
        /// Make sure the prototype exists.
        /// </summary>
        /// <param name="global"></param>
        internal override void Initialize(IGlobal global)
        {
            // Called only so the prototype exists before first use.
            this.GetPrototype();
        }

        /// <summary>
        /// Create an object with empty data.
        /// </summary>
        /// <returns></returns>
        internal SilentWrapper CreateNonCSharpJavaWrapper()
        {
            return new SilentWrapper(this.GetPrototype());
        }

        /// <summary>
        /// Invoke the function.
        /// </summary>
        /// <param name="args"></param>
        /// <param name="mt"></param>
        /// <param name="visitor"></param>
        /// <returns></returns>
        internal override JsObject Construct(JsInstance[] args, MemType[] mt, IZmScriptVisitor visitor)
        {
            // Script arguments are ignored; each call returns a new wrapper with empty data.
            return CreateNonCSharpJavaWrapper();
        }

        /// <summary>
        /// 从数据中解析
        /// </summary>
        /// <param name="global"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        internal static SilentWrapper WrapNonCSharpJavaData(IGlobal global, SilentData data)
        {
            return (global.GetInstance(NonCSharpJavaName) as NonCSharpJavaFunction).CreateWrapper(data);
        }

        /// <summary>
        /// 传入参数
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        internal SilentWrapper CreateWrapper(SilentData data)
        {
            return new SilentWrapper(data, this.GetPrototype());
        }

        internal override void WriteAnnotationBlock(OutBaseVisitor outExp, Annotation annotation, params JsInstance[] vals)
        {
            // The condition holds only for Java output. Every other language writes nothing.
            if (outExp.OutLanguage != LanguageType.WinCSharp && outExp.OutLanguage == LanguageType.WinJava)
            {
                // The import is registered before the block, and the label is set before the base
                // call so that the base writes the replaced label.
                outExp.WriteUsingData(Core2.ResourceKeys.GetNonCSharpJavaImport());
                // Sets the label on the caller's annotation object itself, not on a copy.
                annotation.SetLabel(Core2.ResourceKeys.GetNonCSharpJavaLabel());
                base.WriteAnnotationBlock(outExp, annotation, vals);
            }
        }

        /// <summary>
        /// Function name.
        /// </summary>
        internal static string NonCSharpJavaName = Core2.ResourceKeys.GetNonCSharpJavaName();
    }
}
