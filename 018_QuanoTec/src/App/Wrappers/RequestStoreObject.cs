/*
 * Script-object wrapper around a Storage.VerificationCodeHandler, to which it forwards three calls
 * unchanged; RequestStoreConstructor's native functions call these methods.
 */
using System;

namespace App.Wrappers
{
    class RequestStoreObject : DallaRen.Native.JsObject
    {
        private Storage.VerificationCodeHandler store;

        internal RequestStoreObject(DallaRen.Native.JsObject proto) : base(proto)
        {
            this.SetStore(new Storage.VerificationCodeHandler());
        }

        internal RequestStoreObject(Storage.VerificationCodeHandler value, DallaRen.Native.JsObject proto) : base(proto)
        {
            this.SetStore(value);
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal virtual Storage.VerificationCodeHandler GetStore()
        {
            return store;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal virtual void SetStore(Storage.VerificationCodeHandler value)
        {
            store = value;
        }

        /// <summary>
        /// Forwards the numeric id to GenerateCode and returns its string.
        /// </summary>
        internal string ReadString(int request_id)
        {
            return this.GetStore().GenerateCode(request_id);
        }

        /// <summary>
        /// Forwards the id text and the request to SendCode.
        /// </summary>
        internal void WriteRequest(string a0, com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest a1)
        {
            this.GetStore().SendCode(a0, a1);
        }

        /// <summary>
        /// Returns the handler's CreateCodeResult tuple of a string and a byte array as is.
        /// </summary>
        internal System.Tuple<string, byte[]> ReadTuple(string request_id, com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest request)
        {
            return this.GetStore().CreateCodeResult(request_id, request);
        }
    }
}
