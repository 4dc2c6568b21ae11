using System;
using System.Collections.Generic;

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

        internal List<string> GetImports()
        {
            return imports;
        }

        internal void SetImports(List<string> value)
        {
            imports = value ?? new List<string>();
        }
    }
}
