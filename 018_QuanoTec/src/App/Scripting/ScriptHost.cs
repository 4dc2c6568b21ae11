/*
 * Script-side return message whose backing hash is a PagedResult<object>. The prototype-only
 * constructor leaves it to InitializeHash to install an empty result, while the other constructor
 * stores the result it is given. Result casts the hash back and yields null if it holds anything
 * else; Visitor is a plain stored slot.
 */
using DallaRen.Expressions;
using DallaRen.Native;

namespace App.Scripting
{
    internal class ScriptHost : Containers.ReturnMsgObject
    {
        private IZmScriptVisitor visitor;

        internal ScriptHost(DallaRen.Native.JsObject prototype) : base(prototype)
        {
        }

        internal override void InitializeHash()
        {
            SetHash(new App.Wrappers.PagedResult<object>());
        }

        internal ScriptHost(App.Wrappers.PagedResult<object> result, DallaRen.Native.JsObject prototype) : base(prototype)
        {
            SetHash(result);
        }

        internal virtual App.Wrappers.PagedResult<object> Result
        {
            get
            {
                return GetHash() as App.Wrappers.PagedResult<object>;
            }
        }

        internal IZmScriptVisitor Visitor
        {
            get
            {
                return visitor;
            }
            set
            {
                visitor = value;
            }
        }
    }
}
