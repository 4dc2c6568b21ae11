/*
 * Script-visible constructor for RecordWrapper objects over NativeRecord values, with name output
 * that depends on the visitor's language. Construct and the static Wrap both attach the prototype
 * installed in the constructor. The output visitor calls WriteAnnotationName: for WinCSharp it
 * registers two using entries and writes fixed text instead of the name; for WinJava it registers
 * one entry and then writes the default name; for any other language it writes only the default
 * name.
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
    internal class SerializableAnnotationClass : ConstructorBase
    {
        #region 元素

        internal static string TypeName = ResourceKeys.ajby();

        internal SerializableAnnotationClass(IGlobal gl) : base(gl)
        {
            SetFunctionName(TypeName);
            // Read-only, non-enumerable and undeletable prototype, so all RecordWrapper instances
            // made below share it.
            DefineProperty(JsFunction.PrototypeKey, gl.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        internal override void Initialize(IGlobal gl)
        {
            GetPrototype();
        }

        internal RecordWrapper CreateWrapper()
        {
            return new RecordWrapper(GetPrototype());
        }

        internal override JsObject Construct(JsInstance[] cs, MemType[] ss, IZmScriptVisitor gl)
        {
            return CreateWrapper();
        }
        /// <summary>
        /// Throws if the global instance under TypeName is missing or is not this class, because
        /// the as-cast then yields null.
        /// </summary>
        internal static RecordWrapper Wrap(IGlobal gl, NativeRecord reg)
        {
            return (gl.GetInstance(TypeName) as SerializableAnnotationClass).CreateWrapper(reg);
        }
        internal RecordWrapper CreateWrapper(NativeRecord reg)
        {
            return new RecordWrapper(reg, GetPrototype());
        }
        #endregion
        /// <summary>
        /// 展开
        /// </summary>
        internal override void WriteAnnotationName(OutBaseVisitor visitor, Annotation annotation)
        {
            if (visitor.OutLanguage == LanguageType.WinCSharp)
            {
                // The using entries are registered before the fixed text is written, and this
                // branch skips the base name writer entirely.
                visitor.WriteUsingData(ResourceKeys.bzwb());
                visitor.WriteUsingData(ResourceKeys.bzwc());

                visitor.CurWriter.WriteString(ResourceKeys.aiky());
            }
            else if (visitor.OutLanguage == LanguageType.WinJava)
            {
                visitor.WriteUsingData(ResourceKeys.bzwd());
                base.WriteAnnotationName(visitor, annotation);
            }
            else
            {
                base.WriteAnnotationName(visitor, annotation);
            }
        }
    }
}
