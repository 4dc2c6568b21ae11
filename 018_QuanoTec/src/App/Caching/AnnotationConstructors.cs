/*
 * Four script constructors share one pattern. Each publishes a read-only prototype under its
 * ConstructorName and wraps holders in the matching objects from AnnotationObjects.cs. Each also
 * decides in WriteAnnotationBlock whether an annotation is written for the visitor's output
 * language. The C# constructor writes only for WinCSharp output. The two Java ones write only for
 * WinJava output and write using data first. The no-op one never writes. All actual output goes
 * through ConstructorBase.WriteAnnotationBlock. WrapHolderFromGlobal finds the constructor in the
 * global by name, so the constructor must be registered there before that call.
 */
using App.Literals;
using App.Localization;
using Constructors;
using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;
using Res = Core2.ResourceKeys;

namespace App.Caching
{
    /// <summary>
    /// Script constructor whose annotations are emitted only when the output language is WinCSharp.
    /// </summary>
    internal class CSharpAnnotationConstructor : ConstructorBase
    {
        /// <summary>
        /// Names the function and installs the prototype as a read-only, non-enumerable,
        /// non-deletable property, created by global.ObjectClass with this constructor attached.
        /// ConstructorName is a static field, so it is initialized before this constructor reads
        /// it.
        /// </summary>
        internal CSharpAnnotationConstructor(IGlobal global) : base(global)
        {
            this.SetFunctionName(ConstructorName);
            this.DefineProperty(JsFunction.PrototypeKey,
                global.ObjectClass.CreateWithConstructor(this),
                PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        /// <summary>
        /// Only fetches the prototype and discards it. Unlike MessageServiceConstructor.Initialize,
        /// it adds no members.
        /// </summary>
        internal override void Initialize(IGlobal global)
        {
            this.GetPrototype();
        }

        internal CSharpAnnotationObject CreateObject()
        {
            return new CSharpAnnotationObject(this.GetPrototype());
        }

        /// <summary>
        /// Ignores the arguments, their types and the visitor, and returns a wrapper around a new
        /// empty holder.
        /// </summary>
        internal override JsObject Construct(JsInstance[] argObjs, MemType[] argTypes, IZmScriptVisitor visitor)
        {
            return CreateObject();
        }

        /// <summary>
        /// Resolves the instance registered under ConstructorName. If the lookup yields null or
        /// another type, the as-cast gives null and the call throws NullReferenceException.
        /// </summary>
        internal static CSharpAnnotationObject WrapHolderFromGlobal(IGlobal global, CSharpAnnotationHolder holder)
        {
            return (global.GetInstance(ConstructorName) as CSharpAnnotationConstructor).CreateWrapper(holder);
        }

        internal CSharpAnnotationObject CreateWrapper(CSharpAnnotationHolder holder)
        {
            return new CSharpAnnotationObject(holder, this.GetPrototype());
        }

        /// <summary>
        /// For any other output language nothing is written and the annotation is dropped.
        /// </summary>
        internal override void WriteAnnotationBlock(OutBaseVisitor visitor, Annotation annotation, JsInstance[] args)
        {
            if (visitor.OutLanguage == LanguageType.WinCSharp)
            {
                base.WriteAnnotationBlock(visitor, annotation, args);
            }
        }

        internal static string ConstructorName = Res.bbqz();
    }

    /// <summary>
    /// Java counterpart that writes only for WinJava output and prefixes the annotation with using
    /// data.
    /// </summary>
    internal class JavaAnnotationConstructor : ConstructorBase
    {
        internal JavaAnnotationConstructor(IGlobal global) : base(global)
        {
            this.SetFunctionName(ConstructorName);
            this.DefineProperty(JsFunction.PrototypeKey,
                global.ObjectClass.CreateWithConstructor(this),
                PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        internal override void Initialize(IGlobal global)
        {
            this.GetPrototype();
        }

        internal JavaAnnotationObject CreateObject()
        {
            return new JavaAnnotationObject(this.GetPrototype());
        }

        internal override JsObject Construct(JsInstance[] argObjs, MemType[] argTypes, IZmScriptVisitor visitor)
        {
            return CreateObject();
        }

        internal static JavaAnnotationObject WrapHolderFromGlobal(IGlobal global, JavaAnnotationHolder holder)
        {
            return (global.GetInstance(ConstructorName) as JavaAnnotationConstructor).CreateWrapper(holder);
        }

        internal JavaAnnotationObject CreateWrapper(JavaAnnotationHolder holder)
        {
            return new JavaAnnotationObject(holder, this.GetPrototype());
        }

        internal override void WriteAnnotationBlock(OutBaseVisitor visitor, Annotation annotation, JsInstance[] args)
        {
            // Runs only for WinJava output. The using data is written before the annotation. The
            // label is set on the caller's annotation object, so that object keeps the new label
            // afterwards.
            if (visitor.OutLanguage != LanguageType.WinCSharp && visitor.OutLanguage == LanguageType.WinJava)
            {
                visitor.WriteUsingData(Res.bzun());
                annotation.SetLabel(Res.bdfb());
                base.WriteAnnotationBlock(visitor, annotation, args);
            }
        }

        internal static string ConstructorName = Res.bdfb();
    }

    /// <summary>
    /// Annotation kind that is never written in any language, because its WriteAnnotationBlock is
    /// empty and the base writer is never reached.
    /// </summary>
    internal class NoOpAnnotationConstructor : ConstructorBase
    {
        internal NoOpAnnotationConstructor(IGlobal global) : base(global)
        {
            this.SetFunctionName(ConstructorName);
            this.DefineProperty(JsFunction.PrototypeKey,
                global.ObjectClass.CreateWithConstructor(this),
                PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        internal override void Initialize(IGlobal global)
        {
            this.GetPrototype();
        }

        internal NoOpAnnotationObject CreateObject()
        {
            return new NoOpAnnotationObject(this.GetPrototype());
        }

        internal override JsObject Construct(JsInstance[] argObjs, MemType[] argTypes, IZmScriptVisitor visitor)
        {
            return CreateObject();
        }

        internal static NoOpAnnotationObject WrapHolderFromGlobal(IGlobal global, NoOpAnnotationHolder holder)
        {
            return (global.GetInstance(ConstructorName) as NoOpAnnotationConstructor).CreateWrapper(holder);
        }

        internal NoOpAnnotationObject CreateWrapper(NoOpAnnotationHolder holder)
        {
            return new NoOpAnnotationObject(holder, this.GetPrototype());
        }

        internal override void WriteAnnotationBlock(OutBaseVisitor visitor, Annotation annotation, JsInstance[] args)
        {
        }

        internal static string ConstructorName = Res.auzt();
    }

    /// <summary>
    /// Emits a fixed annotation for WinJava output, independent of what the script passed.
    /// </summary>
    internal class JavaUsingConstructor : ConstructorBase
    {
        internal JavaUsingConstructor(IGlobal global) : base(global)
        {
            this.SetFunctionName(ConstructorName);
            this.DefineProperty(JsFunction.PrototypeKey,
                global.ObjectClass.CreateWithConstructor(this),
                PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        internal override void Initialize(IGlobal global)
        {
            this.GetPrototype();
        }

        internal JavaUsingObject CreateObject()
        {
            return new JavaUsingObject(this.GetPrototype());
        }

        internal override JsObject Construct(JsInstance[] argObjs, MemType[] argTypes, IZmScriptVisitor visitor)
        {
            return CreateObject();
        }

        internal static JavaUsingObject WrapHolderFromGlobal(IGlobal global, JavaUsingHolder holder)
        {
            return (global.GetInstance(ConstructorName) as JavaUsingConstructor).CreateWrapper(holder);
        }

        internal JavaUsingObject CreateWrapper(JavaUsingHolder holder)
        {
            return new JavaUsingObject(holder, this.GetPrototype());
        }

        internal override void WriteAnnotationBlock(OutBaseVisitor visitor, Annotation annotation, JsInstance[] args)
        {
            if (visitor.OutLanguage == LanguageType.WinJava)
            {
                visitor.WriteUsingData(Res.bkme());
                // A fresh Annotation with an empty argument array is emitted, so the caller's
                // annotation and args are ignored and WriteParams writes no parameter list. Its
                // label comes from the same resource call as ConstructorName.
                Annotation usingAnnotation = new Annotation();
                usingAnnotation.SetLabel(Res.amfu());
                base.WriteAnnotationBlock(visitor, usingAnnotation, new JsInstance[0]);
            }
        }

        internal static string ConstructorName = Res.amfu();
    }
}
