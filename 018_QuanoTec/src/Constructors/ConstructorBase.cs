/*
 * Shared writer for annotation constructors: begin marker, label, optional argument list, end
 * marker, in that order, through the output visitor. Subclasses decide when to call it.
 */
using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;

namespace Constructors
{
    internal abstract class ConstructorBase : JsConstructor
    {
        internal ConstructorBase(IGlobal global) : base(global)
        {
        }

        internal override void WriteAnnotationBlock(OutBaseVisitor visitor, Annotation annotation, JsInstance[] args)
        {
            visitor.VisitAnnotationBegin();
            this.WriteAnnotationName(visitor, annotation);
            this.WriteParams(visitor, annotation, args);
            visitor.VisitAnnotationEnd();
        }

        internal virtual void WriteParams(OutBaseVisitor visitor, Annotation annotation, JsInstance[] args)
        {
            // Null or empty arguments produce no parameter list, so only the bare label is
            // written.
            if (args != null && args.Length != 0)
            {
                visitor.WriteFunParamsList(args);
            }
        }

        internal virtual void WriteAnnotationName(OutBaseVisitor visitor, Annotation annotation)
        {
            visitor.CurWriter.WriteString(annotation.GetLabel());
        }
    }
}
