/*
 * Script object that carries a CommonInterfaceFunction and an optional script visitor behind a JS
 * prototype. Unlike the cache and queue wrappers, the prototype-only constructor creates no
 * wrapped value. GetInterfaceFunction therefore returns null until SetInterfaceFunction is called
 * or the two-argument constructor is used.
 */
using QuanoTec.Toolkit.TalreLio.common.framework;
using DallaRen.Expressions;
using DallaRen.Native;

namespace Bindings
{
    internal class InterfaceFunctionObject : JsObject
    {
        /// <summary>
        /// Leaves the wrapped function null. ModelListConstructor.CreateInstance builds its
        /// instances through this constructor.
        /// </summary>
        internal InterfaceFunctionObject(JsObject prototype)
            : base(prototype)
        {
        }

        internal InterfaceFunctionObject(CommonInterfaceFunction val, JsObject prototype)
            : base(prototype)
        {
            this.SetInterfaceFunction(val);
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal virtual CommonInterfaceFunction GetInterfaceFunction()
        {
            return this.interfaceFunction;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal virtual void SetInterfaceFunction(CommonInterfaceFunction val)
        {
            this.interfaceFunction = val;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal DallaRen.Expressions.IZmScriptVisitor GetVisitor()
        {
            return this.visitor;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal void SetVisitor(DallaRen.Expressions.IZmScriptVisitor val)
        {
            this.visitor = val;
        }

        private CommonInterfaceFunction interfaceFunction;

        private DallaRen.Expressions.IZmScriptVisitor visitor;
    }
}
