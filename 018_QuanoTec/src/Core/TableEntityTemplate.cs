using System;
using DataAccess2;
using QuanoTec.Sys.Model;

namespace Core
{
    /// <summary>
    /// 实体类生成器：以页面类型名为类名，数据表的每一列写一个字段和对应的取值/赋值属性，列别名作注释。
    /// </summary>
    internal class TableEntityTemplate : SheetCodeGenerator
    {
        /// <summary>
        /// 生成的类名，ViewTemplate 改写为视图类名。
        /// </summary>
        internal virtual string GetEntityTypeName()
        {
            return GetPageTypeName();
        }

        internal override void InitializeWriter()
        {
            base.InitializeWriter();
            SetFileBaseName(GetEntityTypeName());
            Writer().WriteWinPhpHeader();
            Writer().WriteLine();
            Writer().WriteUsingDirectives(GetRootSubNamespace());
            Writer().WriteLine();
            Writer().WriteTypeHeader(FileBaseName(), null, Array.Empty<string>());
            Writer().WriteClosingToken();
            Writer().WriteLine();
            WriteColumnMembers();
            Writer().WriteEndToken();
            Writer().WriteNamespaceHeader(GetRootSubNamespace());
            Writer().Reset();
        }

        /// <summary>
        /// 每列一个字段加一个属性，按列顺序写出。
        /// </summary>
        protected void WriteColumnMembers()
        {
            foreach (SysSetColumn column in GetSetColumns())
            {
                string dataType = Writer().GetDbTypeSpelling(column.DataType, !column.GetNotNullable());
                string fieldName = Utilities.CaseConverter.LowerFirstLetter(column.Name);
                Writer().WriteFieldDeclaration(fieldName, dataType, column.Alias);
                Writer().WriteLine();
                Writer().WritePropertyBlock(column.Name, fieldName, dataType, column.Alias);
                Writer().WriteLine();
            }
        }
    }
}
