/*
 * Wraps a request's design-session calls. Id reads the design session cookie, or creates one when
 * none exists. Setting, reading and clearing values go to the request's design-session store,
 * which is keyed by the request's GetSessionId.
 */
namespace com.jalvanix.ixritec.appcom.common.framework
{
    public class ZmActiveSession
    {
        private ZmActiveRequest __request;
        public ZmActiveSession(ZmActiveRequest request)
        {
            this._request = request;
        }
        private ZmActiveRequest _request
        {
            get
            {
                return this.__request;
            }
            set
            {
                this.__request = value;
            }
        }
        public string Id
        {
            get
            {
                // Reading Id can set a new cookie when none is present, since GetDesignSessionId
                // creates one.
                return this._request.GetDesignSessionId();
            }
        }
        public void SetStringValue(string key, string val)
        {
            this._request.SetDesignSessionStringValue(key, val);
        }
        public void Clear()
        {
            this._request.DesignSessionClear();
        }
        public string GetStringValue(string key)
        {
            return this._request.GetDesignSessionStringValue(key);
        }
    }
}
