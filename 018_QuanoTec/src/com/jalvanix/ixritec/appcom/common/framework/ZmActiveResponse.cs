/*
 * Acts as a thin response facade. Setting the content type, adding headers, sending a file and
 * writing bytes are each forwarded to the owning ZmActiveRequest, so Request must be set first.
 */
namespace com.jalvanix.ixritec.appcom.common.framework
{
    public class ZmActiveResponse
    {
        private ZmActiveRequest __request;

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
        protected string _ContentType = null;
        public virtual string ContentType
        {
            get
            {
                return this._ContentType;
            }
            set
            {
                // The value is stored before forwarding, so ContentType reads back the new value
                // even when the request's SetContentType throws, as the base ZmActiveRequest does.
                this._ContentType = value;

                this.Request.SetContentType(value);
            }
        }
        public virtual void AddHeader(string key, string val)
        {
            this.Request.AddHeader(key, val);
        }
        public virtual void SendFile(string val)
        {
            this.Request.ResponseSendFile(val);
        }
        public virtual void WriteBytes(byte[] bytes, int start, int length)
        {
            this.Request.ResponseWriteBytes(bytes, start, length);
        }
    }
}
