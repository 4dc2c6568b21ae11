/*
 * Script wrapper around a ResultMessage<object> that also holds a settable script visitor.
 * InitializeHash or the second constructor installs the message. Hash casts it back and yields
 * null when the stored message is of another type.
 */
using DallaRen.Native;
using DallaRen.Expressions;
using App.Wrappers;
using Containers;

namespace Constructors
{
    class ExpressionHashWrapper : ReturnMsgObject
    {
        internal ExpressionHashWrapper(JsObject prototype) : base(prototype)
        {
        }

        internal override void InitializeHash()
        {
            SetHash(new ResultMessage<object>());
        }

        internal ExpressionHashWrapper(ResultMessage<object> message, JsObject prototype) : base(prototype)
        {
            SetHash(message);
        }

        internal virtual ResultMessage<object> Hash
        {
            get { return GetHash() as ResultMessage<object>; }
        }

        internal IZmScriptVisitor Visitor { get; set; }
    }
}
