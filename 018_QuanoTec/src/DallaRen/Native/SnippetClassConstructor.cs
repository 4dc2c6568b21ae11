using System;
using System.Collections.Generic;
using DallaRen.Expressions;

namespace DallaRen.Native
{
    /// <summary>
    /// 代码片段的类构造函数：片段模式下代替脚本中同名类的构造函数，并记住片段的引用。
    /// </summary>
    [Serializable]
    public class SnippetClassConstructor : ClassConstructor
    {
        private List<string> imports = new List<string>();

        internal SnippetClassConstructor(IGlobal global)
            : base(global)
        {
        }

        /// <summary>片段的实例为 SnippetObject。</summary>
        internal override JsObject Construct(JsInstance[] args, MemType[] BasicType, IZmScriptVisitor ZmScriptVisitor)
        {
            Utilities.SnippetObject obj = new Utilities.SnippetObject(this, GetPrototype());
            obj.Construct(args, BasicType, ZmScriptVisitor);
            return obj;
        }

        internal List<string> GetImports()
        {
            return imports;
        }

        internal void SetImports(List<string> value)
        {
            imports = value ?? new List<string>();
        }

        /// <summary>片段的引用代码（包名、前后缀脚本），解析前放在源代码之前。</summary>
        private string details = string.Empty;

        internal void SetDetails(string value)
        {
            details = value ?? string.Empty;
        }

        /// <summary>处理引用：把引用代码放在源代码之前，解析器由此读到片段引用的声明。</summary>
        internal string PrepareSource(string code)
        {
            if (string.IsNullOrEmpty(details))
            {
                return code;
            }
            return details + Environment.NewLine + code;
        }
    }
}
