/*
 * Lets a script hold a FlowDefineLine model inside the ModelScriptObject base, either a blank one
 * or an existing one, and carries an optional script visitor beside it.
 */
using DallaRen.Expressions;
using DallaRen.Native;

namespace Containers
{
	internal class FlowDefineLineWrapper : App.Wrappers.ModelScriptObject
    {
		/// <summary>
		/// This field is null until SetVisitor assigns it.
		/// </summary>
		private DallaRen.Expressions.IZmScriptVisitor visitor;

		internal FlowDefineLineWrapper(global::DallaRen.Native.JsObject _) : base(_)
		{
		}

        /// <summary>
        /// Supplies a blank FlowDefineLine whenever the base asks this wrapper to create its model.
        /// </summary>
        internal override void InitializeModel()
        {
            this.Model(new QuanoTec.Sys.Formula.FlowDefineLine());
        }
        
		internal FlowDefineLineWrapper(QuanoTec.Sys.Formula.FlowDefineLine o, global::DallaRen.Native.JsObject _) : base(_)
        {
			Model(o);
		}
		
		/// <summary>
		/// Uses an `as` cast, so it returns null if the stored model is not a FlowDefineLine.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		internal virtual QuanoTec.Sys.Formula.FlowDefineLine GetModel()
			=> Model() as QuanoTec.Sys.Formula.FlowDefineLine;
		
		[System.Runtime.CompilerServices.SpecialName]
        internal IZmScriptVisitor GetVisitor()
			=> visitor;
		
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetVisitor(DallaRen.Expressions.IZmScriptVisitor _)
			=> visitor = _;
		
    }
}
