/*
 * Script-object wrapper holding one ViewModelBase, created fresh or supplied by the caller.
 * ViewModelConstructor's FromJson and ToJson reach the model through GetViewModel.
 */
namespace App.Wrappers
{
    class ViewModelObject : DallaRen.Native.JsObject
    {
        private com.jalvanix.ixritec.appcom.common.framework.ViewModelBase viewModel;

        internal ViewModelObject(DallaRen.Native.JsObject proto) : base(proto)
        {
            // Each wrapper built from a prototype alone gets its own ViewModelBase.
            this.SetViewModel(new com.jalvanix.ixritec.appcom.common.framework.ViewModelBase());
        }

        internal ViewModelObject(com.jalvanix.ixritec.appcom.common.framework.ViewModelBase value, DallaRen.Native.JsObject proto) : base(proto)
        {
            this.SetViewModel(value);
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal virtual com.jalvanix.ixritec.appcom.common.framework.ViewModelBase GetViewModel()
        {
            return viewModel;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal virtual void SetViewModel(com.jalvanix.ixritec.appcom.common.framework.ViewModelBase value)
        {
            viewModel = value;
        }
    }
}
