using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;
using Constructors;
using App.Literals;
using App.Localization;

namespace App.Caching
{
    /// <summary>
    /// Script function that writes nothing.
    /// </summary>
    internal class BasicFunction : ConstructorBase
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="global"></param>
        internal BasicFunction(IGlobal global)
            : base(global)
        {
            // Registers the function under the resource name that WrapBasicData resolves through
            // GetInstance.
            this.SetFunctionName(BasicFunction.BasicName);
            // The prototype property cannot be deleted, enumerated or reassigned from script, so
            // every wrapper from this function shares one prototype.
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
        internal CSharpAnnotationWrapper CreateBasicWrapper()
        {
            return new CSharpAnnotationWrapper(this.GetPrototype());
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
            return CreateBasicWrapper();
        }

        /// <summary>
        /// 从数据中解析
        /// </summary>
        /// <param name="global"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        internal static CSharpAnnotationWrapper WrapBasicData(IGlobal global, CSharpAnnotationData data)
        {
            return (global.GetInstance(BasicName) as BasicFunction).CreateWrapper(data);
        }

        /// <summary>
        /// 传入参数
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        internal CSharpAnnotationWrapper CreateWrapper(CSharpAnnotationData data)
        {
            return new CSharpAnnotationWrapper(data, this.GetPrototype());
        }

        /// <summary>
        /// Left empty on purpose: nothing is written for this annotation in any language, and the
        /// base block is skipped.
        /// </summary>
        internal override void WriteAnnotationBlock(OutBaseVisitor outExp, Annotation annotation, params JsInstance[] vals)
        {
        }

        /// <summary>
        /// Function name.
        /// </summary>
        internal static string BasicName = Core2.ResourceKeys.GetBasicName();
    }
}
