/*
 * Wraps a RequestState in a script-engine object, so script code can hold per-request state; the
 * prototype comes from the caller, and the state is either created new or passed in.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using TalreLio.connector;
using QuanoTec.Sys.Formula;
using DallaRen.Native;

using DallaRen;
using DallaRen.Expressions;
using Storage;

namespace Bindings
{
    internal class RequestStateObject : JsObject
    {
        private RequestState state;

        internal RequestStateObject(JsObject proto)
            : base(proto)
        {
            this.State = new RequestState();
        }

        internal RequestStateObject( RequestState _state, JsObject proto)
            : base(proto)
        {
            this.State = _state;
        }

        /// <summary>
        /// Virtual, so a subclass may override it; the setter stores any value, null included.
        /// </summary>
        internal virtual RequestState State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
            }
        }

        internal void HandleRequest(ZmActiveRequest request)
        {
        }
    }
}
