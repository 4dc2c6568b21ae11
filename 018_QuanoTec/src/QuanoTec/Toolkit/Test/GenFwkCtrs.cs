/*
 * Reads the free-page records under the root route key and writes them out as C# source text that
 * recreates each record, saved to a UTF-8 file. Start fetches the list and writes one declaration
 * line per page. Then, for each page, __gen writes a region header, a line with six core values
 * and one assignment per text property. __ss renders values as C# literal text, and the
 * __appendToSb overloads wrap them into assignment statements, picked by the value's type.
 * __newNodeP builds a page from the same six values plus fixed defaults and adds it to a
 * dictionary keyed by serial number.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;
using Services;

namespace QuanoTec.Toolkit.Test
{
    public class GenFwkCtrs
    {
        public bool Start(StringBuilder sbrMsg)
        {
            // A failed fetch throws an exception instead of returning false, so callers only ever
            // see true.
            List<SysFreePage> listNt = null;
            bool bRetAdapt = QuanoTec.Sys.Service.BasicInstance<FreePageService>.Instance.FetchRecord(
                AppEnvironment.CultureTag, DocMarkup.RootKey(), out listNt, ref sbrMsg);
            if (!bRetAdapt)
            {
                throw new Exception("ExitBecauseError");
            }
            // The page list is walked twice, first for all the declarations and then for each
            // page's body, so every declaration comes before the first body in the file.
            StringBuilder sb = new StringBuilder();
            sb.Append(DocMarkup.ListHeader());
            foreach (SysFreePage nt in listNt)
            {
                sb.AppendLine(DocMarkup.PageNodePrefix() + nt.Name + DocMarkup.NodeSerialSeparator() + nt.SerialNo + DocMarkup.NodeDeclareEnd());
            }
            sb.Append("list.Add(nt_xx);");
            foreach (SysFreePage nt in listNt)
            {
                __gen(nt, sb);
            }
            sb.Append(DocMarkup.ScriptFooter());

            string resultMsg = sb.ToString();
            // The output file is overwritten on each run.
            System.IO.File.WriteAllText(DocMarkup.PageCodeOutputPath(), resultMsg, Encoding.UTF8);
            return true;
        }

        /// <summary>
        /// The two long values are DateTime ticks, matching what __gen emits. Adding to the
        /// dictionary throws if the serial number is already a key, so serial numbers must be
        /// unique.
        /// </summary>
        private SysFreePage __newNodeP(Dictionary<string, SysFreePage> dictNodeTemplate, long refT, long refE, bool acv, string sNO, string Name, int rNO)
        {
            SysFreePage nt = new SysFreePage();
            nt.CreatedTime = new DateTime(refT);
            nt.EditTime = new DateTime(refE);
            nt.IsEnabled = acv;
            nt.SerialNo = sNO;
            nt.Name = Name;
            nt.RowNo = rNO;
            nt.SortIndex = 0;
            nt.PageCode2 = string.Empty;
            nt.RouteKey = DocMarkup.RootKey();
            nt.IsSystem = false;
            nt.FreeType = 1;
            nt.CustomScript = string.Empty;
            nt.ViewCode = null;
            nt.ViewCodeType = ViewCodeTypeEnum.VueClient;
            nt.QueryLabel = string.Empty;
            nt.DesignType = DesignTypeEnum.None;
            nt.GenerateType = GenerateTypeEnum.Inherit;
            nt.ExtraJson = string.Empty;
            nt.Flags = 0;
            nt.ScriptType = 0;
            nt.ExtraText = string.Empty;
            nt.InitScript = string.Empty;
            nt.AfterLoadScript = string.Empty;
            nt.SetMaxRows(0);
            nt.SetRowFilter(string.Empty);
            nt.SetSqlText(string.Empty);
            nt.SetSqlParams(string.Empty);
            dictNodeTemplate.Add(sNO, nt);
            return nt;
        }

        /// <summary>
        /// Emits the block for one page. The page's Name is used directly as the variable name in
        /// the generated code, so it must form a valid identifier. CreatedTime and EditTime are
        /// read through .Value, so a page lacking either throws here.
        /// </summary>
        private void __gen(SysFreePage nt, StringBuilder sb)
        {
            string ntVariableName = nt.Name;
            List<string> items = new List<string>();
            // The six core values appear in the same order as __newNodeP's parameters: created
            // ticks, edit ticks, enabled flag, serial number, name and row number.
            items.Add(nt.CreatedTime.Value.Ticks.ToString());
            items.Add(nt.EditTime.Value.Ticks.ToString());
            items.Add(__ss(nt.IsEnabled));
            items.Add(__ss(nt.SerialNo));
            items.Add(__ss(nt.Name));
            items.Add(nt.RowNo.ToString());
            sb.AppendLine(string.Empty);
            sb.AppendLine(DocMarkup.RegionPrefix() + ntVariableName + DocMarkup.WordGap() + nt.Alias);
            sb.AppendLine(DocMarkup.PageNodeDeclarePrefix() + ntVariableName + DocMarkup.PageNodeDeclareMiddle() + String.Join(DocMarkup.ListSeparator(), items) + DocMarkup.StatementEnd());
            // Every property below goes through the string overload, so a null becomes the null
            // literal and any text is quoted by __ss.
            __appendToSb(sb, ntVariableName, DocMarkup.AliasKey(), nt.Alias);
            __appendToSb(sb, ntVariableName, DocMarkup.PageGroupNameKey(), nt.PageGroupName);
            __appendToSb(sb, ntVariableName, DocMarkup.RemarkKey(), nt.Remark);
            __appendToSb(sb, ntVariableName, DocMarkup.TemplateNameKey(), nt.TemplateName);
            __appendToSb(sb, ntVariableName, DocMarkup.TemplatePathKey(), nt.TemplatePath);
            __appendToSb(sb, ntVariableName, DocMarkup.LayoutNameKey(), nt.LayoutName);
            __appendToSb(sb, ntVariableName, DocMarkup.ParamJsonKey(), nt.ParamJson);
            __appendToSb(sb, ntVariableName, DocMarkup.QueryConditionsKey(), nt.QueryConditions);
            __appendToSb(sb, ntVariableName, DocMarkup.SortFieldsKey(), nt.SortFields);
            __appendToSb(sb, ntVariableName, DocMarkup.DataSourcePathKey(), nt.DataSourcePath);
            __appendToSb(sb, ntVariableName, DocMarkup.DataSourceNameKey(), nt.DataSourceName);
            __appendToSb(sb, ntVariableName, DocMarkup.BindingNameKey(), nt.BindingName);
            __appendToSb(sb, ntVariableName, DocMarkup.PageTitle2Key(), nt.PageTitle2);
            __appendToSb(sb, ntVariableName, DocMarkup.PageStyleKey(), nt.PageStyle);
            __appendToSb(sb, ntVariableName, DocMarkup.PageScriptKey(), nt.PageScript);
            __appendToSb(sb, ntVariableName, DocMarkup.PageHeaderKey(), nt.PageHeader);
            __appendToSb(sb, ntVariableName, DocMarkup.PageFooterKey(), nt.PageFooter);
            __appendToSb(sb, ntVariableName, DocMarkup.CustomTemplateKey(), nt.CustomTemplate);
            __appendToSb(sb, ntVariableName, DocMarkup.CustomStyleKey(), nt.CustomStyle);
            __appendToSb(sb, ntVariableName, DocMarkup.RemarkTextKey(), nt.RemarkText);
            __appendToSb(sb, ntVariableName, DocMarkup.OnLoadScriptKey(), nt.OnLoadScript);
            sb.AppendLine(string.Empty);
            sb.AppendLine(string.Empty);
            sb.AppendLine(string.Empty);
        }

        /// <summary>
        /// Writes ownerName.memberName as the right-hand side, which references another object's
        /// member instead of writing a literal.
        /// </summary>
        private void __appendToSb(StringBuilder sb, string ntVariableName, string propertyName, string memberName, string ownerName)
        {
            sb.AppendLine(ntVariableName + DocMarkup.MemberAccess() + propertyName + DocMarkup.AssignOperator() + ownerName + DocMarkup.MemberAccess() + memberName + DocMarkup.LineEnd());
        }
        private void __appendToSb(StringBuilder sb, string ntVariableName, string propertyName, int sbValue)
        {
            sb.AppendLine(ntVariableName + DocMarkup.MemberAccess() + propertyName + DocMarkup.AssignOperator() + __ss(sbValue) + DocMarkup.LineEnd());
        }
        private void __appendToSb(StringBuilder sb, string ntVariableName, string propertyName, string sbValue)
        {
            sb.AppendLine(ntVariableName + DocMarkup.MemberAccess() + propertyName + DocMarkup.AssignOperator() + __ss(sbValue) + DocMarkup.LineEnd());
        }
        private void __appendToSb(StringBuilder sb, string ntVariableName, string propertyName, bool sbValue)
        {
            sb.AppendLine(ntVariableName + DocMarkup.MemberAccess() + propertyName + DocMarkup.AssignOperator() + __ss(sbValue) + DocMarkup.LineEnd());
        }
        private string __ss(int value)
        {
            return value.ToString();
        }
        private string __ss(bool value)
        {
            return value ? "true" : "false";
        }
        /// <summary>
        /// A null gives the null literal. Text with a double quote becomes a verbatim literal with
        /// its quotes doubled. Text with a newline becomes a verbatim literal unchanged. Anything
        /// else becomes a regular literal with backslashes doubled and carriage returns written as
        /// \r. Example: a\b becomes "a\\b". The order matters: text with both a quote and a newline
        /// takes the first branch.
        /// </summary>
        private string __ss(string value)
        {
            if (value == null)
            {
                return DocMarkup.NullLiteral();
            }
            if (value.Contains('"'))
            {
                return "@\"" + value.Replace("\"", "\"\"") + "\"";
            }
            if (value.Contains('\n'))
            {
                return "@\"" + value + "\"";
            }
            return "\"" + value.Replace("\\", "\\\\").Replace("\r", "\\r") + "\"";
        }
        /// <summary>
        /// Emitted as a constructor call on ticks, so the exact instant, including fractions of a
        /// second, is reproduced.
        /// </summary>
        private string __ss(DateTime value)
        {
            return "new DateTime(" + value.Ticks.ToString() + ")";
        }
    }
}
