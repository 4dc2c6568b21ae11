/*
 * Exception that carries a script value in Value, so a script-level value can travel through .NET
 * exception handling.
 */
namespace DallaRen.Native;

using global::System;
using global::System.Collections.Generic;

// 其它异常类
[global::System.Serializable]
public class JsException : Exception {
    private JsInstance jsValue;

    public JsInstance Value {
        get { return jsValue; }
        set { jsValue = value; }
    }

    public JsException() { }

    public JsException(JsInstance value) {
        this.Value = value;
    }
}
