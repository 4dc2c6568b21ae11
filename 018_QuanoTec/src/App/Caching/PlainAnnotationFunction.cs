using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;
using Constructors;
using App.Literals;
using App.Localization;

namespace App.Caching
{
    /// <summary>
    /// Script function for the plain annotation.
    /// </summary>
    internal class PlainAnnotationFunction : ConstructorBase
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="global"></param>
        internal PlainAnnotationFunction(IGlobal global)
            : base(global)
        {
            // Registers the function under the name read from resources. WrapPlainAnnotationData
            // looks this instance up again by that same name.
            this.SetFunctionName(PlainAnnotationFunction.PlainAnnotationName);
            // The prototype property cannot be deleted, enumerated or reassigned from script, so
            // every wrapper built here shares this one prototype object.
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
            // Called only so the prototype exists before first use; the returned object is
            // discarded.
            this.GetPrototype();
        }

        /// <summary>
        /// Create an object with empty data.
        /// </summary>
        /// <returns></returns>
        internal PlainAnnotationObject CreatePlainAnnotationWrapper()
        {
            return new PlainAnnotationObject(this.GetPrototype());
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
            // Arguments and member types are ignored; every call yields a new wrapper with empty
            // data.
            return CreatePlainAnnotationWrapper();
        }

        /// <summary>
        /// 从数据中解析
        /// </summary>
        /// <param name="global"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        internal static PlainAnnotationObject WrapPlainAnnotationData(IGlobal global, PlainAnnotationHolder data)
        {
            // Goes through the instance registered under PlainAnnotationName, so the wrapper gets
            // that instance's prototype.
            return (global.GetInstance(PlainAnnotationName) as PlainAnnotationFunction).CreateWrapper(data);
        }

        /// <summary>
        /// 传入参数
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        internal PlainAnnotationObject CreateWrapper(PlainAnnotationHolder data)
        {
            return new PlainAnnotationObject(data, this.GetPrototype());
        }

        /// <summary>
        /// Left empty on purpose: this annotation writes nothing in any output language, and the
        /// base block is never reached.
        /// </summary>
        internal override void WriteAnnotationBlock(OutBaseVisitor outExp, Annotation annotation, params JsInstance[] vals)
        {
        }

        /// <summary>
        /// Function name.
        /// </summary>
        internal static string PlainAnnotationName = Core2.ResourceKeys.GetPlainAnnotationName();
    }
}
