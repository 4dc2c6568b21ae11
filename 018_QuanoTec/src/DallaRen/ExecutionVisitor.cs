using DallaRen.Native;

namespace DallaRen
{
    /// <summary>
    /// 执行脚本的访问器：沿用 OutBaseVisitor 的作用域、求值与函数调用。
    /// </summary>
    public class ExecutionVisitor : OutBaseVisitor
    {
        public ExecutionVisitor(Options options)
            : base(options)
        {
        }

        public ExecutionVisitor(IGlobal globalObject, JsScope scope)
            : base(globalObject, scope)
        {
        }
    }
}
