using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;
using Constructors;
using App.Literals;
using App.Localization;

namespace App.Caching
{
    /// <summary>
    /// Script function whose annotation is written only in C# output.
    /// </summary>
    internal class CSharpOnlyFunction : ConstructorBase
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="global"></param>
        internal CSharpOnlyFunction(IGlobal global)
            : base(global)
        {
            // Registers the function under the resource name that WrapCSharpOnlyData resolves
            // through GetInstance.
            this.SetFunctionName(CSharpOnlyFunction.CSharpOnlyName);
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
        internal BasicWrapper CreateCSharpOnlyWrapper()
        {
            return new BasicWrapper(this.GetPrototype());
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
            return CreateCSharpOnlyWrapper();
        }

        /// <summary>
        /// 从数据中解析
        /// </summary>
        /// <param name="global"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        internal static BasicWrapper WrapCSharpOnlyData(IGlobal global, BasicData data)
        {
            return (global.GetInstance(CSharpOnlyName) as CSharpOnlyFunction).CreateWrapper(data);
        }

        /// <summary>
        /// 传入参数
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        internal BasicWrapper CreateWrapper(BasicData data)
        {
            return new BasicWrapper(data, this.GetPrototype());
        }

        internal override void WriteAnnotationBlock(OutBaseVisitor outExp, Annotation annotation, params JsInstance[] vals)
        {
            // Only C# output gets the annotation. Every other language gets nothing, because the
            // base is not called.
            if (outExp.OutLanguage == LanguageType.WinCSharp)
            {
                base.WriteAnnotationBlock(outExp, annotation, vals);
            }
        }

        /// <summary>
        /// Function name.
        /// </summary>
        internal static string CSharpOnlyName = Core2.ResourceKeys.GetCSharpOnlyName();
    }
}
