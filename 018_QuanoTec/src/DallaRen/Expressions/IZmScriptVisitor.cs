using System.Collections.Generic;
using DallaRen.Native;

namespace DallaRen.Expressions
{
    /// <summary>
    /// 执行脚本的访问器：全局对象、作用域、当前结果与函数调用。
    /// </summary>
    public interface IZmScriptVisitor
    {
        IGlobal Global { get; }
        JsScope GlobalScope { get; }
        JsScope CurrentScope { get; }
        JsInstance Result { get; set; }
        JsInstance Returned { get; }
        JsDictionaryObject CallTarget { get; }
        bool DebugMode { get; }
        Stack<string> CallStack { get; }

        void ExecuteFunction(JsFunction function, JsDictionaryObject that, JsInstance[] parameters);
        void ExecuteFunction(JsFunction function, JsDictionaryObject that, JsInstance[] parameters, MemType[] genericParameters);
        JsInstance Return(JsInstance instance);
        void SetResult(JsInstance value, JsDictionaryObject baseObject);
    }
}
