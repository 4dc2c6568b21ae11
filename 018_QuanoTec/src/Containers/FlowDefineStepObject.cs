/*
 * Holds a FlowDefineStep model for script code, either a new one from InitializeModel or one
 * passed to the constructor, together with the visitor set on it.
 */
namespace Containers
{
    using DallaRen.Expressions;
    using DallaRen.Native;

    internal class FlowDefineStepObject: App.Wrappers.ModelScriptObject
    {
        IZmScriptVisitor visitor;

        internal FlowDefineStepObject (JsObject prototype) :base (prototype){}
        internal override void InitializeModel()
        {
            Model(new QuanoTec.Sys.Formula.FlowDefineStep());
        }
        internal FlowDefineStepObject(QuanoTec.Sys.Formula.FlowDefineStep step,JsObject prototype):base(prototype)
        {
            Model(step);
        }
        /// <summary>
        /// Casts with as, so this returns null if the stored model is not a FlowDefineStep.
        /// </summary>
        internal virtual QuanoTec.Sys.Formula.FlowDefineStep GetModel()
        {
            return Model() as QuanoTec.Sys.Formula.FlowDefineStep;
        }
        internal IZmScriptVisitor GetVisitor()
        {
            return visitor;
        }
        internal void SetVisitor(IZmScriptVisitor value)
        {
            visitor = value;
        }
    }
}
