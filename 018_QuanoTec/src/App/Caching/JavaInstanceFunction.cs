using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;
using Bindings;
using Constructors;
using App.Literals;
using App.Localization;

namespace App.Caching
{
    /// <summary>
    /// Script function that replaces label and parameters in Java output.
    /// </summary>
    internal class JavaInstanceFunction : ConstructorBase
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="global"></param>
        internal JavaInstanceFunction(IGlobal global)
            : base(global)
        {
            // Registers the function under the resource name that WrapJavaInstanceData resolves
            // through GetInstance.
            this.SetFunctionName(JavaInstanceFunction.JavaInstanceName);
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
        internal ReadOnlyWrapper CreateJavaInstanceWrapper()
        {
            return new ReadOnlyWrapper(this.GetPrototype());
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
            return CreateJavaInstanceWrapper();
        }

        /// <summary>
        /// 从数据中解析
        /// </summary>
        /// <param name="global"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        internal static ReadOnlyWrapper WrapJavaInstanceData(IGlobal global, ReadOnlyData data)
        {
            return (global.GetInstance(JavaInstanceName) as JavaInstanceFunction).CreateWrapper(data);
        }

        /// <summary>
        /// 传入参数
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        internal ReadOnlyWrapper CreateWrapper(ReadOnlyData data)
        {
            return new ReadOnlyWrapper(data, this.GetPrototype());
        }

        internal override void WriteAnnotationBlock(OutBaseVisitor outExp, Annotation annotation, params JsInstance[] vals)
        {
            if (outExp.OutLanguage == LanguageType.WinJava)
            {
                // Sets the label on the caller's annotation object itself.
                annotation.SetLabel(Core2.ResourceKeys.GetJavaInstanceLabel());
                // All script arguments are replaced by one fixed string. Only the local parameter
                // is reassigned, so the caller's array is left unchanged.
                vals = new JsInstance[] { new StringObject(Core2.ResourceKeys.GetJavaInstanceArgument()) };
            }
            // Other languages keep the original label and arguments.
            base.WriteAnnotationBlock(outExp, annotation, vals);
        }

        /// <summary>
        /// Function name.
        /// </summary>
        internal static string JavaInstanceName = Core2.ResourceKeys.GetJavaInstanceName();
    }
}
