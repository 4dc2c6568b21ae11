// Stands in for Tea.TeaException of the Tea package (not served).
using System;
using System.Collections.Generic;

namespace Tea
{
    /// <summary>
    /// An error the platform reported, with its code and message taken from the given dictionary.
    /// </summary>
    public class TeaException : Exception
    {
        public string Code { get; }

        public TeaException(Dictionary<string, object> dict)
            : base(dict != null && dict.TryGetValue("message", out object message) ? Convert.ToString(message) : "")
        {
            Code = dict != null && dict.TryGetValue("code", out object code) ? Convert.ToString(code) : null;
        }
    }
}
