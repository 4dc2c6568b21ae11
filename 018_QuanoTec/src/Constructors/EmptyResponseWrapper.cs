/*
 * Script wrapper around an EmptyResponseMessage. InitializeHash installs a fresh message and the
 * second constructor installs a given one. Hash reads it back, giving null if the stored hash is
 * of another type.
 */
using DallaRen.Native;
using App.Wrappers;
using Containers;

namespace Constructors
{
    class EmptyResponseWrapper : ReturnMsgObject
    {
        internal EmptyResponseWrapper(JsObject prototype) : base(prototype)
        {
        }

        internal override void InitializeHash()
        {
            SetHash(new EmptyResponseMessage());
        }

        internal EmptyResponseWrapper(EmptyResponseMessage message, JsObject prototype) : base(prototype)
        {
            SetHash(message);
        }

        internal virtual EmptyResponseMessage Hash
        {
            get { return GetHash() as EmptyResponseMessage; }
        }
    }
}
