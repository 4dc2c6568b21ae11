/*
 * Minimal context holding only a request object, which may be null.
 */
using System.Diagnostics.CodeAnalysis;

namespace QuanoTec.StartViews
{
    public class HttpContext
    {
        public HttpContext(object request)
        {
            Request = request;
        }

        public object Request { get; }
    }

}
