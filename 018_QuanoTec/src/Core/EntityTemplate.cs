using DataAccess2;

namespace Core
{
    /// <summary>
    /// 实体访问接口生成器：写出 EntityClassGenerator 生成的访问类所实现的接口（GetPrefixedDtoName）。
    /// </summary>
    internal class EntityTemplate : SheetCodeGenerator
    {
        internal override void InitializeWriter()
        {
            base.InitializeWriter();
            SetFileBaseName(GetPrefixedDtoName());
            Writer().WriteWinPhpHeader();
            Writer().WriteLine();
            Writer().WriteUsingDirectives(GetRootSubNamespace());
            Writer().WriteLine();
            Writer().BeginStatement(FileBaseName());
            Writer().WriteClosingToken();
            Writer().WriteLine();
            Writer().WriteEndToken();
            Writer().WriteNamespaceHeader(GetRootSubNamespace());
            Writer().Reset();
        }
    }
}
