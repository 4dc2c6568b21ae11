/*
 * Five script-object wrappers, one per annotation kind, each keep a single holder from
 * AnnotationHolders.cs on top of a prototype from the matching constructor. The one-argument
 * constructor creates a fresh empty holder. The two-argument one stores the given holder
 * reference, so several wrappers can share one holder. SetHolder is virtual and is called from the
 * constructors, so a subclass override runs before that subclass's constructor body.
 */
using App.Localization;
using Bindings;
using DallaRen.Native;

namespace App.Literals
{
    /// <summary>
    /// Wrapper returned by CSharpAnnotationConstructor.CreateObject and CreateWrapper.
    /// </summary>
    internal class CSharpAnnotationObject : ScriptObjectBase
    {
        private CSharpAnnotationHolder _holder;

        internal CSharpAnnotationObject(JsObject prototype) : base(prototype)
        {
            this.SetHolder(new CSharpAnnotationHolder());
        }

        /// <summary>
        /// Keeps the given reference as is, with no null check.
        /// </summary>
        internal CSharpAnnotationObject(CSharpAnnotationHolder holder, JsObject prototype) : base(prototype)
        {
            this.SetHolder(holder);
        }

        internal virtual CSharpAnnotationHolder Holder
        {
            get { return _holder; }
        }

        /// <summary>
        /// Replaces the holder reference; Holder afterwards returns exactly what was stored,
        /// including null.
        /// </summary>
        internal virtual void SetHolder(CSharpAnnotationHolder value)
        {
            _holder = value;
        }
    }

    internal class JavaAnnotationObject : ScriptObjectBase
    {
        private JavaAnnotationHolder _holder;

        internal JavaAnnotationObject(JsObject prototype) : base(prototype)
        {
            this.SetHolder(new JavaAnnotationHolder());
        }

        internal JavaAnnotationObject(JavaAnnotationHolder holder, JsObject prototype) : base(prototype)
        {
            this.SetHolder(holder);
        }

        internal virtual JavaAnnotationHolder Holder
        {
            get { return _holder; }
        }

        internal virtual void SetHolder(JavaAnnotationHolder value)
        {
            _holder = value;
        }
    }

    internal class NoOpAnnotationObject : ScriptObjectBase
    {
        private NoOpAnnotationHolder _holder;

        internal NoOpAnnotationObject(JsObject prototype) : base(prototype)
        {
            this.SetHolder(new NoOpAnnotationHolder());
        }

        internal NoOpAnnotationObject(NoOpAnnotationHolder holder, JsObject prototype) : base(prototype)
        {
            this.SetHolder(holder);
        }

        internal virtual NoOpAnnotationHolder Holder
        {
            get { return _holder; }
        }

        internal virtual void SetHolder(NoOpAnnotationHolder value)
        {
            _holder = value;
        }
    }

    internal class JavaUsingObject : ScriptObjectBase
    {
        private JavaUsingHolder _holder;

        internal JavaUsingObject(JsObject prototype) : base(prototype)
        {
            this.SetHolder(new JavaUsingHolder());
        }

        internal JavaUsingObject(JavaUsingHolder holder, JsObject prototype) : base(prototype)
        {
            this.SetHolder(holder);
        }

        internal virtual JavaUsingHolder Holder
        {
            get { return _holder; }
        }

        internal virtual void SetHolder(JavaUsingHolder value)
        {
            _holder = value;
        }
    }

    /// <summary>
    /// Same shape as the other wrappers, around a PlainAnnotationHolder.
    /// </summary>
    internal class PlainAnnotationObject : ScriptObjectBase
    {
        private PlainAnnotationHolder _holder;

        internal PlainAnnotationObject(JsObject prototype) : base(prototype)
        {
            this.SetHolder(new PlainAnnotationHolder());
        }

        internal PlainAnnotationObject(PlainAnnotationHolder holder, JsObject prototype) : base(prototype)
        {
            this.SetHolder(holder);
        }

        internal virtual PlainAnnotationHolder Holder
        {
            get { return _holder; }
        }

        internal virtual void SetHolder(PlainAnnotationHolder value)
        {
            _holder = value;
        }
    }
}
