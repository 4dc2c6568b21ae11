/*
 * Groups the request, response and session of one active call behind plain get/set properties.
 * Nothing here links the three together. Whoever builds the context must assign each one, and the
 * response and session themselves hold their own reference to a request.
 */
namespace com.jalvanix.ixritec.appcom.common.framework
{
    public class ZmActiveContext
    {
        private ZmActiveRequest __request = null;
        private ZmActiveResponse __response = null;
        private ZmActiveSession __session = null;
        public ZmActiveRequest Request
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
        public ZmActiveResponse Response
        {
            get
            {
                return this.__response;
            }
            set
            {
                this.__response = value;
            }
        }
        public ZmActiveSession Session
        {
            get
            {
                return this.__session;
            }
            set
            {
                this.__session = value;
            }
        }
    }
}
