using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;
using Constructors;
using App.Literals;
using App.Localization;

namespace App.Caching
{
    /// <summary>
    /// Script function that writes two imports and two annotations in Java output.
    /// </summary>
    internal class JavaPairFunction : ConstructorBase
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="global"></param>
        internal JavaPairFunction(IGlobal global)
            : base(global)
        {
            // Registers the function under the resource name that WrapJavaPairData resolves
            // through GetInstance.
            this.SetFunctionName(JavaPairFunction.JavaPairName);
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
        internal NonCSharpJavaWrapper CreateJavaPairWrapper()
        {
            return new NonCSharpJavaWrapper(this.GetPrototype());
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
            return CreateJavaPairWrapper();
        }

        /// <summary>
        /// 从数据中解析
        /// </summary>
        /// <param name="global"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        internal static NonCSharpJavaWrapper WrapJavaPairData(IGlobal global, NonCSharpJavaData data)
        {
            return (global.GetInstance(JavaPairName) as JavaPairFunction).CreateWrapper(data);
        }

        /// <summary>
        /// 传入参数
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        internal NonCSharpJavaWrapper CreateWrapper(NonCSharpJavaData data)
        {
            return new NonCSharpJavaWrapper(data, this.GetPrototype());
        }

        internal override void WriteAnnotationBlock(OutBaseVisitor outExp, Annotation annotation, params JsInstance[] vals)
        {
            // Only Java output gets anything. Other languages write nothing, and the incoming
            // annotation is never written.
            if (outExp.OutLanguage == LanguageType.WinJava)
            {
                outExp.WriteUsingData(Core2.ResourceKeys.GetJavaPairFirstImport());
                // A new annotation is built for each label, so the caller's annotation is left
                // unchanged.
                Annotation first = new Annotation();
                first.SetLabel(Core2.ResourceKeys.GetJavaPairFirstLabel());
                // Written with no arguments; the caller's vals reach neither annotation.
                base.WriteAnnotationBlock(outExp, first, new JsInstance[0]);
                // Puts the second annotation on its own line.
                outExp.CurWriter.WriteLine();
                // The second import follows the first block, keeping each import next to its
                // annotation in write order.
                outExp.WriteUsingData(Core2.ResourceKeys.GetJavaPairSecondImport());
                Annotation second = new Annotation();
                second.SetLabel(Core2.ResourceKeys.GetJavaPairSecondLabel());
                base.WriteAnnotationBlock(outExp, second, new JsInstance[0]);
            }
        }

        /// <summary>
        /// Function name.
        /// </summary>
        internal static string JavaPairName = Core2.ResourceKeys.GetJavaPairName();
    }
}
