/*
 * Loads the theme records from the database and writes them out as C# source text that recreates
 * each theme, saved to a UTF-8 file. Start writes one declaration line per theme. Then, for each
 * theme, __gen writes a region header, a line with six core values, and assignments for the alias,
 * remark, script, default, style and template text, quoted through __ss. StripThemeDefaults
 * separately rewrites each stored style that contains both the define flag and the default-value
 * flag, and saves each changed theme back through the service. __newNodeBj builds a theme from the
 * six core values with system defaults and adds it to a dictionary keyed by serial number.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;
using Services;

namespace QuanoTec.Toolkit.Test
{
    public class GenThemes
    {
        /// <summary>
        /// Replaces the text from the first define flag up to and including the first right brace
        /// after the default-value flag. Example: with the define flag at 10, the default flag at
        /// 30 and the next brace at 50, characters 10 to 50 are replaced and the rest is kept. If
        /// no brace follows, defaultEnd is -1 and the whole original style is appended after the
        /// replacement. Returns false in every case that does not throw.
        /// </summary>
        private bool StripThemeDefaults(StringBuilder sbrMsg)
        {
            List<SysSetTheme> nts = null;
            // The service call fills nts with the theme records through the out parameter, and a
            // failure throws.
            bool bRetAdapt = QuanoTec.Sys.Service.BasicInstance<ThemeService>.Instance.AddRecord(
                AppEnvironment.CultureTag, out nts, ref sbrMsg);
            if (!bRetAdapt)
            {
                throw new Exception("ExitBecauseError");
            }
            string justisSys = DocMarkup.ThemeDefaultReplacement();
            foreach (SysSetTheme nt in nts)
            {
                string value = nt.ThemeStyle;
                if (value.Contains(DocMarkup.ThemeDefineFlag()) && value.Contains(DocMarkup.ThemeDefaultValueFlag()))
                {
                    int defineBegin = value.IndexOf(DocMarkup.ThemeDefineFlag());
                    int defaultBegin = value.IndexOf(DocMarkup.ThemeDefaultValueFlag());
                    int defaultEnd = value.IndexOf(DocMarkup.RightBrace(), defaultBegin);
                    string temp = value.Substring(0, defineBegin) + justisSys + value.Substring(defaultEnd + 1);

                    nt.ThemeStyle = temp;

                    bRetAdapt = QuanoTec.Sys.Service.BasicInstance<ThemeService>.Instance.UpdateRecord(
                        AppEnvironment.CultureTag, nt, ref sbrMsg);
                }
            }
            return false;
        }

        /// <summary>
        /// Either returns true or throws. The output file is overwritten on each run.
        /// </summary>
        public bool Start(StringBuilder sbrMsg)
        {
            //数据库方式加载
            List<SysSetTheme> nts = null;
            bool bRetAdapt = QuanoTec.Sys.Service.BasicInstance<ThemeService>.Instance.AddRecord(
                AppEnvironment.CultureTag, out nts, ref sbrMsg);
            if (!bRetAdapt)
            {
                throw new Exception("ExitBecauseError");
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(DocMarkup.ListHeader());
            foreach (SysSetTheme nt in nts)
            {
                sb.AppendLine(DocMarkup.ThemeNodePrefix() + nt.Name + DocMarkup.NodeSerialSeparator() + nt.SerialNo + DocMarkup.NodeDeclareEnd());
            }
            sb.Append("list.Add(nt_xx);");
            // This second pass writes each theme's body after all the declarations.
            foreach (SysSetTheme nt in nts)
            {
                __gen(nt, sb);
            }
            sb.Append(DocMarkup.ScriptFooter());

            string resultMsg = sb.ToString();
            System.IO.File.WriteAllText(DocMarkup.ThemeOutputPath(), resultMsg, Encoding.UTF8);
            return true;
        }

        /// <summary>
        /// Themes built here are marked as system themes with no theme type. Adding a serial number
        /// that is already in the dictionary throws.
        /// </summary>
        private SysSetTheme __newNodeBj(Dictionary<string, SysSetTheme> dictNodeTemplate, long refT, long refE, bool acv, string sNO, string Name, int rNO)
        {
            SysSetTheme nt = new SysSetTheme();
            nt.CreatedTime = new DateTime(refT);
            nt.EditTime = new DateTime(refE);
            nt.IsEnabled = acv;
            nt.SerialNo = sNO;
            nt.Name = Name;
            nt.RowNo = rNO;
            nt.IsSystem = true;
            nt.ExtraJson = string.Empty;
            nt.Flags = 0;
            nt.ThemeType = CommonThemeType.None;
            dictNodeTemplate.Add(sNO, nt);
            return nt;
        }

        /// <summary>
        /// Name is emitted as a variable identifier. CreatedTime and EditTime must have values,
        /// because .Value is read.
        /// </summary>
        private void __gen(SysSetTheme nt, StringBuilder sb)
        {
            string ntVariableName = nt.Name;
            List<string> items = new List<string>();
            items.Add(nt.CreatedTime.Value.Ticks.ToString());
            items.Add(nt.EditTime.Value.Ticks.ToString());
            items.Add(__ss(nt.IsEnabled));
            items.Add(__ss(nt.SerialNo));
            items.Add(__ss(nt.Name));
            items.Add(nt.RowNo.ToString());
            sb.AppendLine(string.Empty);
            sb.AppendLine(DocMarkup.RegionPrefix() + ntVariableName + DocMarkup.WordGap() + nt.Alias);
            sb.AppendLine(DocMarkup.ThemeNodeDeclarePrefix() + ntVariableName + DocMarkup.ThemeNodeDeclareMiddle() + String.Join(DocMarkup.ListSeparator(), items) + DocMarkup.StatementEnd());
            __appendToSb(sb, ntVariableName, DocMarkup.AliasKey(), nt.Alias);
            __appendToSb(sb, ntVariableName, DocMarkup.RemarkKey(), nt.Remark);
            __appendToSb(sb, ntVariableName, DocMarkup.ThemeScriptKey(), nt.ThemeScript);
            __appendToSb(sb, ntVariableName, DocMarkup.ThemeDefaultKey(), nt.ThemeDefault);
            __appendToSb(sb, ntVariableName, DocMarkup.ThemeStyleKey(), nt.ThemeStyle);
            __appendToSb(sb, ntVariableName, DocMarkup.ThemeTemplateKey(), nt.ThemeTemplate);
            sb.AppendLine(string.Empty);
            sb.AppendLine(string.Empty);
            sb.AppendLine(string.Empty);
        }

        /// <summary>
        /// Writes ownerName.memberName as the right-hand side, referencing another object's member
        /// instead of a literal.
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
        /// A quote, newline or backslash switches to a verbatim literal. Quotes are doubled, so say "hi"
        /// becomes @"say ""hi""".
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
            if (value.Contains('\n') || value.Contains('\\'))
            {
                return "@\"" + value + "\"";
            }
            return "\"" + value + "\"";
        }
        /// <summary>
        /// Rebuilds the exact instant from its tick count.
        /// </summary>
        private string __ss(DateTime value)
        {
            return "new DateTime(" + value.Ticks.ToString() + ")";
        }
    }
}
