/*
 * Script-visible constructor for OrderedAnnotationObject wrappers over OrderedAnnotationModel
 * values, plus language-specific expansion of its annotation block. For WinCSharp it writes its
 * own sequence of two or three annotations directly through the visitor, taking their parameters
 * from args. For WinJava it registers two using entries, may rewrite the second argument in place,
 * and then defers to the base writer. Any other language goes straight to the base writer. The
 * first argument is required on the WinCSharp path, and the second is optional on both paths.
 */
using System;
using System.Linq;
using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;
using Bindings;
using App.Caching;
using Containers;
using Constructors;
using Annotations;
using App.Localization;
using Core2;

namespace App.Caching
{
    internal class InteropAnnotationClass : ConstructorBase
    {
        #region 元素

        internal static string TypeName = ResourceKeys.ajap();

        internal InteropAnnotationClass(IGlobal gl) : base(gl)
        {
            SetFunctionName(TypeName);
            DefineProperty(JsFunction.PrototypeKey, gl.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        internal override void Initialize(IGlobal gl)
        {
            GetPrototype();
        }

        internal OrderedAnnotationObject CreateWrapper()
        {
            return new OrderedAnnotationObject(GetPrototype());
        }

        internal override JsObject Construct(JsInstance[] cs, MemType[] ss, IZmScriptVisitor gl)
        {
            return CreateWrapper();
        }
        internal static OrderedAnnotationObject Wrap(IGlobal gl, OrderedAnnotationModel reg)
        {
            return (gl.GetInstance(TypeName) as InteropAnnotationClass).CreateWrapper(reg);
        }
        internal OrderedAnnotationObject CreateWrapper(OrderedAnnotationModel reg)
        {
            return new OrderedAnnotationObject(reg, GetPrototype());
        }
        #endregion
        /// <summary>
        /// 展开
        /// </summary>
        internal override void WriteAnnotationBlock(OutBaseVisitor visitor, Annotation annotation, JsInstance[] args)
        {
            if (visitor.OutLanguage == LanguageType.WinCSharp)
            {
                // Each annotation is bracketed by VisitAnnotationBegin and VisitAnnotationEnd,
                // with a line break between them; this first one has fixed text and no parameters.
                visitor.VisitAnnotationBegin();
                visitor.CurWriter.WriteString(ResourceKeys.amds());
                visitor.VisitAnnotationEnd();
                visitor.CurWriter.WriteLine();
                visitor.VisitAnnotationBegin();
                visitor.CurWriter.WriteString(ResourceKeys.aikz());
                // Only the first argument goes into the second annotation's parameter list; an
                // empty args array makes this index throw.
                JsInstance[] cs = new JsInstance[] { args[0] };
                WriteParams(visitor, annotation, cs);
                visitor.VisitAnnotationEnd();
                if (args.Length > 1)
                {
                    visitor.CurWriter.WriteLine();
                    // The second argument's native value is turned into text so that it can be
                    // searched for marker substrings.
                    string frame = args[1].NativeValue().ToString();

                    visitor.VisitAnnotationBegin();
                    visitor.CurWriter.WriteString(ResourceKeys.bzvr());
                    string framePath = ResourceKeys.bzvs();

                    // If the text contains either of two substrings, the default path is replaced;
                    // otherwise the default stays. In both cases the chosen string, not the
                    // caller's argument, becomes the third annotation's only parameter.
                    if (frame.Contains(ResourceKeys.avqb()) || frame.Contains(ResourceKeys.bzvt()))
                    {
                        framePath = ResourceKeys.bzvu();
                    }

                    JsInstance[] cs1 = new JsInstance[] {
                        new StringObject(framePath)
                    };
                    WriteParams(visitor, annotation, cs1);
                    visitor.VisitAnnotationEnd();
                }
            }
            else if (visitor.OutLanguage == LanguageType.WinJava)
            {
                visitor.WriteUsingData(ResourceKeys.bzvv());
                visitor.WriteUsingData(ResourceKeys.bzvw());
                if (args.Length > 1)
                {
                    string frame = args[1].NativeValue().ToString();
                    string zxing = ResourceKeys.bzvx();
                    // Two independent checks pick the replacement; when the text matches both
                    // pairs, the second check runs last and its value wins.
                    if (frame.Contains(ResourceKeys.avqc()) || frame.Contains(ResourceKeys.bzvy()))
                    {
                        zxing = ResourceKeys.bzvz();
                    }

                    if (frame.Contains(ResourceKeys.avqb()) || frame.Contains(ResourceKeys.bzvt()))
                    {
                        zxing = ResourceKeys.bzwa();
                    }
                    // The value is assigned to the caller's second argument before the base call,
                    // so the base writer emits the substituted value rather than the original
                    // text.
                    args[1].AssignValue(zxing);
                }
                base.WriteAnnotationBlock(visitor, annotation, args);
            }
            else
            {
                base.WriteAnnotationBlock(visitor, annotation, args);
            }
        }
    }
}
