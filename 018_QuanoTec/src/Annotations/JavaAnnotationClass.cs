/*
 * Script-visible constructor that builds MarkerWrapper objects over NativeMarker values and
 * expands its annotation differently by output language. The constructor installs a fixed
 * prototype, and Construct and the static Wrap both hand out wrappers that share it.
 * WriteAnnotationBlock is called by the output visitor: for WinJava it registers one using entry
 * and writes a relabelled annotation, and for any other language it writes nothing.
 */
using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;
using App.Caching;
using Containers;
using Constructors;
using Annotations;
using App.Localization;
using Core2;

namespace Annotations
{
    internal class JavaAnnotationClass : ConstructorBase
    {
        #region 元素

        internal static string TypeName = ResourceKeys.blbg();

        internal JavaAnnotationClass(IGlobal gl) : base(gl)
        {
            SetFunctionName(TypeName);
            // The prototype is read-only, non-enumerable and undeletable, so every wrapper created
            // later shares this one object.
            DefineProperty(JsFunction.PrototypeKey, gl.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        internal override void Initialize(IGlobal gl)
        {
            GetPrototype();
        }

        internal MarkerWrapper CreateWrapper()
        {
            return new MarkerWrapper(GetPrototype());
        }

        internal override JsObject Construct(JsInstance[] cs, MemType[] ss, IZmScriptVisitor gl)
        {
            return CreateWrapper();
        }
        internal static MarkerWrapper Wrap(IGlobal gl, NativeMarker reg)
        {
            // Looks up the global instance by TypeName; if it is missing or of another type, the
            // as-cast yields null and the call throws.
            return (gl.GetInstance(TypeName) as JavaAnnotationClass).CreateWrapper(reg);
        }
        internal MarkerWrapper CreateWrapper(NativeMarker reg)
        {
            return new MarkerWrapper(reg, GetPrototype());
        }
        #endregion
        /// <summary>
        /// 展开
        /// </summary>
        internal override void WriteAnnotationBlock(OutBaseVisitor visitor, Annotation annotation, JsInstance[] args)
        {
            if (visitor.OutLanguage == LanguageType.WinJava)
            {
                visitor.WriteUsingData(ResourceKeys.bkme());

                // A fresh Annotation with a fixed label replaces the incoming one and gets no
                // arguments, so the caller's annotation and args never reach the output.
                Annotation javaAnnotation = new Annotation();
                javaAnnotation.SetLabel(ResourceKeys.amfu());
                base.WriteAnnotationBlock(visitor, javaAnnotation, new JsInstance[] { });
            }
        }
    }
}
