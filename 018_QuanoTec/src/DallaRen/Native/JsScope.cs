using System;

namespace DallaRen.Native
{
    /// <summary>
    /// 作用域：先查自身变量与所包装的对象，再沿外层作用域查找。
    /// </summary>
    [Serializable]
    public class JsScope : JsDictionaryObject
    {
        internal static readonly string This = "this";
        internal static readonly string Arguments = "arguments";

        private readonly JsScope outerScope;
        private readonly JsDictionaryObject bag;

        internal JsScope()
        {
        }

        internal JsScope(JsScope outer)
            : base(outer)
        {
            outerScope = outer;
        }

        internal JsScope(JsScope outer, JsDictionaryObject bag)
            : base(outer)
        {
            outerScope = outer;
            this.bag = bag;
        }

        internal JsScope(JsObject bag)
        {
            this.bag = bag;
        }

        /// <summary>最外层（全局）作用域</summary>
        internal JsScope GetRootScope()
        {
            var scope = this;
            while (scope.outerScope != null)
            {
                scope = scope.outerScope;
            }
            return scope;
        }

        internal override object NativeValue()
        {
            return null;
        }

        internal override Descriptor GetDescriptor(string name)
        {
            Descriptor own;
            if (properties.TryGet(name, out own) && own.GetOwner() == this && !own.isDeleted)
            {
                return own;
            }
            if (bag != null)
            {
                var fromBag = bag.GetDescriptor(name);
                if (fromBag != null)
                {
                    return fromBag;
                }
            }
            return outerScope != null ? outerScope.GetDescriptor(name) : null;
        }

        internal override bool IsOwnProperty(string descendant)
        {
            return base.IsOwnProperty(descendant) || (bag != null && bag.IsOwnProperty(descendant));
        }
    }
}
