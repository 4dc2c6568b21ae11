/*
 * Script-side container that holds a FlowDefine model and a script visitor; the flow-helper
 * methods read the model back through GetFlowDefine.
 */
using DallaRen.Native;
using DallaRen.Expressions;
using QuanoTec.Sys.Formula;

namespace Containers
{
    internal class FlowDefineWrapper : App.Wrappers.ModelScriptObject
    {
        #region [... Property ...]
        
        private DallaRen.Expressions.IZmScriptVisitor scriptVisitor;

        /// <summary>
        /// Casts with as, so a model that is not a FlowDefine comes back as null.
        /// </summary>
        internal virtual QuanoTec.Sys.Formula.FlowDefine GetFlowDefine()
        {
            return this.Model() as QuanoTec.Sys.Formula.FlowDefine;
        }

        internal DallaRen.Expressions.IZmScriptVisitor GetScriptVisitor()
        {
            return scriptVisitor;
        }

        internal void SetScriptVisitor(DallaRen.Expressions.IZmScriptVisitor value)
        {
           scriptVisitor = value;
        }

        #endregion

        internal FlowDefineWrapper(JsObject thisObject): base(thisObject)
        {

        }

        /// <summary>
        /// Sets a fresh, empty FlowDefine as the model, replacing any model set before.
        /// </summary>
        internal override void InitializeModel()
        {

            Model(new FlowDefine());
        }

        internal FlowDefineWrapper(FlowDefine FlowDefine, JsObject thisObject): base(thisObject)
        {
            Model(FlowDefine);
        }


    }

}
