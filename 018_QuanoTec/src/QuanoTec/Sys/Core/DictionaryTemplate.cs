using System.Collections.Generic;
using DataAccess2;

namespace QuanoTec.Sys.Core
{
    /// <summary>
    /// 字典类生成器：每个字典写一个类，命名空间后缀即类名；每个键写一行“键-名称”，其下逐行写出该键的各个值。
    /// </summary>
    internal class DictionaryTemplate : SheetCodeGenerator
    {
        private string namespaceSuffix;
        private Dictionary<string, KeyValuePair<string, Dictionary<string, string>>> keyValueMap = new Dictionary<string, KeyValuePair<string, Dictionary<string, string>>>();

        internal void SetNamespaceSuffix(string value) { namespaceSuffix = value; }
        internal void SetKeyValueMap(Dictionary<string, KeyValuePair<string, Dictionary<string, string>>> value) { keyValueMap = value; }

        internal override void InitializeWriter()
        {
            base.InitializeWriter();
            SetFileBaseName(namespaceSuffix);
            Writer().WriteWinPhpHeader();
            Writer().WriteLine();
            Writer().WriteUsingDirectives(GetRootSubNamespace());
            Writer().WriteLine();
            Writer().WriteTypeHeader(FileBaseName(), null, System.Array.Empty<string>());
            Writer().WriteClosingToken();
            Writer().WriteLine();
            foreach (KeyValuePair<string, KeyValuePair<string, Dictionary<string, string>>> entry in keyValueMap)
            {
                Writer().WriteKeyValue(entry.Key, entry.Value.Key);
                Writer().WriteLine();
                foreach (KeyValuePair<string, string> value in entry.Value.Value)
                {
                    Writer().WriteKeyValue(value.Key, value.Value);
                    Writer().WriteLine();
                }
            }
            Writer().WriteEndToken();
            Writer().WriteNamespaceHeader(GetRootSubNamespace());
            Writer().Reset();
        }
    }
}
