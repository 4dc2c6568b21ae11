/*
 * Script object wrapping a BaseMessageQueue. MessageQueueConstructor's native prototype functions
 * resolve the calling object to this type and call into its queue. The prototype-only constructor
 * creates a new BaseMessageQueue, the other wraps an existing queue, and the visitor is set by
 * MessageQueueConstructor.Construct.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using System;
using DallaRen.Expressions;
using DallaRen.Native;

namespace Bindings
{
    internal class MessageQueueObject : JsObject
    {
        internal MessageQueueObject(JsObject prototype)
            : base(prototype)
        {
            this.SetMessageQueue(new BaseMessageQueue());
        }

        internal MessageQueueObject(BaseMessageQueue val, JsObject prototype)
            : base(prototype)
        {
            this.SetMessageQueue(val);
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal virtual com.jalvanix.ixritec.appcom.common.framework.BaseMessageQueue GetMessageQueue()
        {
            return this.messageQueue;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal virtual void SetMessageQueue(com.jalvanix.ixritec.appcom.common.framework.BaseMessageQueue val)
        {
            this.messageQueue = val;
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

        [System.Runtime.CompilerServices.SpecialName]
        internal DallaRen.Native.ClassObject GetClassObject()
        {
            DallaRen.Native.JsInstance val;
            // Looks up a ClassObject stored as a property of this object. Any other value,
            // including null, makes the method throw rather than return null.
            TryGetValue(Core2.ResourceKeys.bryq(), out val);
            DallaRen.Native.ClassObject val2 = (val as DallaRen.Native.ClassObject);
            if (val2 == null)
            {
                throw new Exception(Core2.ResourceKeys.bryr());
            }
            return val2;
        }

        /// <summary>
        /// Set by both constructors. The two-argument one stores whatever instance is passed,
        /// including null.
        /// </summary>
        private BaseMessageQueue messageQueue;

        private DallaRen.Expressions.IZmScriptVisitor visitor;
    }
}
