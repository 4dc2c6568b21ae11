using System;
using DataAccess2;
using QuanoTec.Sys.Model;

namespace Core
{
    /// <summary>
    /// 页面后台代码生成器：表单、报表和自由页面各写一个以页面类型名命名的类。
    /// </summary>
    internal class PageCodeGenerator2 : SheetCodeGenerator
    {
        /// <summary>
        /// 只有普通自由页面（FreeType 小于 1）有自己的页面代码；组件页面不单独生成。
        /// </summary>
        internal bool IsFreePageVisible()
        {
            SysFreePage freePage = PageDefinition().FreePage();
            return freePage != null && freePage.FreeType < 1;
        }

        internal override void InitializeWriter()
        {
            base.InitializeWriter();
            SetFileBaseName(GetPageTypeName());
            Writer().WriteWinPhpHeader();
            Writer().WriteLine();
            Writer().WriteUsingDirectives(GetRootSubNamespace());
            Writer().WriteLine();
            Writer().WriteTypeHeader(FileBaseName(), null, Array.Empty<string>());
            Writer().WriteClosingToken();
            Writer().WriteLine();
            Writer().WriteEndToken();
            Writer().WriteNamespaceHeader(GetRootSubNamespace());
            Writer().Reset();
        }
    }
}
