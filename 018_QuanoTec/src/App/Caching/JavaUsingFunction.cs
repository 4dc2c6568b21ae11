using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;
using Constructors;
using App.Literals;
using App.Localization;

namespace App.Caching
{
    /// <summary>
    /// Script function that adds a Java import.
    /// </summary>
    internal class JavaUsingFunction : ConstructorBase
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="global"></param>
        internal JavaUsingFunction(IGlobal global)
            : base(global)
        {
            // Registers the function under the resource name that WrapJavaUsingData uses to find
            // this instance again.
            this.SetFunctionName(JavaUsingFunction.JavaUsingName);
            // The prototype property cannot be deleted, enumerated or reassigned from script, so
            // all wrappers from this function share one prototype.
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
            // Called only so the prototype exists before first use; the result is discarded.
            this.GetPrototype();
        }

        /// <summary>
        /// Create an object with empty data.
        /// </summary>
        /// <returns></returns>
        internal PlainAnnotationWrapper CreateJavaUsingWrapper()
        {
            return new PlainAnnotationWrapper(this.GetPrototype());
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
            // Script arguments are ignored; each call returns a new wrapper with fresh empty data.
            return CreateJavaUsingWrapper();
        }

        /// <summary>
        /// 从数据中解析
        /// </summary>
        /// <param name="global"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        internal static PlainAnnotationWrapper WrapJavaUsingData(IGlobal global, PlainAnnotationData data)
        {
            // Resolves the registered instance by JavaUsingName, so the wrapper gets that
            // instance's prototype.
            return (global.GetInstance(JavaUsingName) as JavaUsingFunction).CreateWrapper(data);
        }

        /// <summary>
        /// 传入参数
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        internal PlainAnnotationWrapper CreateWrapper(PlainAnnotationData data)
        {
            return new PlainAnnotationWrapper(data, this.GetPrototype());
        }

        internal override void WriteAnnotationBlock(OutBaseVisitor outExp, Annotation annotation, params JsInstance[] vals)
        {
            if (outExp.OutLanguage == LanguageType.WinJava)
            {
                // The import is added only for Java and is registered before the base writes the
                // annotation.
                outExp.WriteUsingData(Core2.ResourceKeys.GetJavaUsingImport());
            }
            // Runs for every output language, so the annotation itself is written in both Java and
            // C#.
            base.WriteAnnotationBlock(outExp, annotation, vals);
        }

        /// <summary>
        /// Function name.
        /// </summary>
        internal static string JavaUsingName = Core2.ResourceKeys.GetJavaUsingName();
    }
}
