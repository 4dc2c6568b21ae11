/*
 * Wraps a FlowHelper as a script object and, through the holder interface, hands that helper out
 * as the database provider. Code holding this object therefore reaches the current business
 * database and the flow helpers. The parameterless constructor starts with a new helper, while the
 * other adopts the helper it is given.
 */
namespace App.Wrappers
{
    internal class FlowHelperObject : DallaRen.Native.JsObject, DataAccess2.IDbProviderHolder
    {
        private App.Localization.FlowHelper flowHelper;
        private DallaRen.Expressions.IZmScriptVisitor visitor;
        internal FlowHelperObject(DallaRen.Native.JsObject clone) : base(clone)
        {
            SetFlowHelper(new App.Localization.FlowHelper());
        }
        internal FlowHelperObject(App.Localization.FlowHelper value, DallaRen.Native.JsObject clone) : base(clone)
        {
            SetFlowHelper(value);
        }
        internal virtual App.Localization.FlowHelper GetFlowHelper()
        {
            return flowHelper;
        }
        internal virtual void SetFlowHelper(App.Localization.FlowHelper value)
        {
            flowHelper = value;
        }
        /// <summary>
        /// Returns whichever helper is set at the time of the call, so replacing it with
        /// SetFlowHelper changes the provider that later callers receive.
        /// </summary>
        public DataAccess2.IDbProvider ProvideDb()
        {
            return GetFlowHelper();
        }
        internal DallaRen.Expressions.IZmScriptVisitor GetVisitor()
        {
            return visitor;
        }
        internal void SetVisitor(DallaRen.Expressions.IZmScriptVisitor value)
        {
            visitor = value;
        }
        internal DallaRen.Native.ClassObject GetClassObject()
        {
            DallaRen.Native.JsInstance value;
            // A missing value and a value that is not a ClassObject both end in the exception
            // below.
            this.TryGetValue(Core2.ResourceKeys.bryq(), out value);
            DallaRen.Native.ClassObject classObject = value as DallaRen.Native.ClassObject;
            if (classObject == null)
            {
                throw new System.Exception(Core2.ResourceKeys.bryr());
            }
            return classObject;
        }
    }
}
