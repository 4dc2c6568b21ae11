using System;
using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;
using Constructors;
using App.Literals;
using App.Localization;

namespace App.Caching
{
    /// <summary>
    /// Script function for an annotation written only in C# output.
    /// </summary>
    internal class CSharpAnnotationFunction : ConstructorBase
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="global"></param>
        internal CSharpAnnotationFunction(IGlobal global)
            : base(global)
        {
            // Registers the function under the resource name that WrapCSharpAnnotationData
            // resolves through GetInstance.
            this.SetFunctionName(CSharpAnnotationFunction.CSharpAnnotationName);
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
            // Called only so the prototype exists before first use.
            this.GetPrototype();
        }

        /// <summary>
        /// Create an object with empty data.
        /// </summary>
        /// <returns></returns>
        internal JavaUsingWrapper CreateCSharpAnnotationWrapper()
        {
            return new JavaUsingWrapper(this.GetPrototype());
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
            return CreateCSharpAnnotationWrapper();
        }

        /// <summary>
        /// 从数据中解析
        /// </summary>
        /// <param name="global"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        internal static JavaUsingWrapper WrapCSharpAnnotationData(IGlobal global, JavaUsingData data)
        {
            return (global.GetInstance(CSharpAnnotationName) as CSharpAnnotationFunction).CreateWrapper(data);
        }

        /// <summary>
        /// 传入参数
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        internal JavaUsingWrapper CreateWrapper(JavaUsingData data)
        {
            return new JavaUsingWrapper(data, this.GetPrototype());
        }

        /// <summary>
        /// In C# output a fixed name from resources replaces the annotation's own name. Other
        /// languages use the base naming.
        /// </summary>
        internal override void WriteAnnotationName(OutBaseVisitor outExp, Annotation annotation)
        {
            if (outExp.OutLanguage == LanguageType.WinCSharp)
            {
                outExp.CurWriter.WriteString(Core2.ResourceKeys.GetCSharpAnnotationName());
                // Returning here keeps the base from writing a second name after the replacement.
                return;
            }
            base.WriteAnnotationName(outExp, annotation);
        }

        internal override void WriteAnnotationBlock(OutBaseVisitor outExp, Annotation annotation, params JsInstance[] vals)
        {
            // Outside C# output nothing is written, so the name and parameter overrides only take
            // effect in C#.
            if (outExp.OutLanguage == LanguageType.WinCSharp)
            {
                base.WriteAnnotationBlock(outExp, annotation, vals);
            }
        }

        /// <summary>
        /// Rewrite a quoted first parameter before it is written.
        /// </summary>
        /// <param name="outExp"></param>
        /// <param name="annotation"></param>
        /// <param name="vals"></param>
        internal override void WriteParams(OutBaseVisitor outExp, Annotation annotation, params JsInstance[] vals)
        {
            // With no arguments there is nothing to rewrite, and the base still runs.
            if (vals.Length != 0)
            {
                JsInstance first = vals[0];
                // Null native values are passed through untouched.
                if (first.NativeValue() != null)
                {
                    // Trimmed so surrounding whitespace does not hide the quote markers.
                    string text = first.ToText().Trim();
                    if (text.StartsWith(Core2.ResourceKeys.GetQuote()) && text.EndsWith(Core2.ResourceKeys.GetQuote()))
                    {
                        // Drops exactly one character from each end and puts the prefix in front.
                        // For example, a 7-character text keeps its middle 5. The new value is
                        // assigned to the same argument object that the base receives next.
                        first.AssignValue(string.Concat(Core2.ResourceKeys.GetStringPrefix(), text.Substring(1, text.Length - 2)));
                    }
                }
            }
            // Runs whether or not the first argument was rewritten.
            base.WriteParams(outExp, annotation, vals);
        }

        /// <summary>
        /// Function name.
        /// </summary>
        internal static string CSharpAnnotationName = Core2.ResourceKeys.GetCSharpAnnotationName();
    }
}
