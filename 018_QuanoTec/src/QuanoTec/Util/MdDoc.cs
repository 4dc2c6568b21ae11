using System;
using System.IO;
using System.Text;
using com.jalvanix.ixritec.appcom.common.framework;

namespace QuanoTec.Util
{
    /// <summary>
    /// Markdown 文档导出: writes the document hash the doc export builds (a Pages list of page
    /// hashes keyed by UIDefaultContextType, holding WordUtil nodes) as Markdown, the way
    /// WordUtil.WordInstence writes it as a Word file. Headings follow Depth or the catalog level.
    /// </summary>
    public class MdDoc
    {
        private static readonly string KindKey = Core2.ResourceKeys.ahqd();
        private static readonly string TextKey = Core2.ResourceKeys.ajtx();
        private static readonly string NameKey = Core2.ResourceKeys.ajsv();
        private static readonly string ChildrenKey = Core2.ResourceKeys.aken();

        public void Export(string path, string fileName, ZmHash docData)
        {
            SaveMarkdown(docData, Path.Combine(path, fileName));
        }

        public void SaveMarkdown(ZmHash docData, string filePath)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(filePath));
            Directory.CreateDirectory(dir);
            File.WriteAllText(filePath, ExportStringContent(docData), Encoding.UTF8);
        }

        public string ExportStringContent(ZmHash docData)
        {
            StringBuilder sb = new StringBuilder();
            if (docData == null)
            {
                return sb.ToString();
            }
            if (docData.ContainsKey(UIDefaultContextType.Pages.ToString()))
            {
                foreach (ZmHash page in docData.GetHashListValue(UIDefaultContextType.Pages.ToString()))
                {
                    WritePage(sb, page, 1);
                }
            }
            else
            {
                // A hash that is not a document is written as a nested list of its keys.
                WriteHash(sb, docData, 0);
            }
            return sb.ToString();
        }

        private void WritePage(StringBuilder sb, ZmHash page, int depth)
        {
            if (page.ContainsKey(KindKey))
            {
                WriteNode(sb, page, depth);
                return;
            }
            string pageType = page.GetStringValue(UIDefaultContextType.PageType.ToString());
            string title = page.GetStringValue(UIDefaultContextType.Title.ToString());
            if (page.ContainsKey(UIDefaultContextType.Depth.ToString()))
            {
                depth = Math.Max(1, page.GetIntValue(UIDefaultContextType.Depth.ToString()));
            }
            if (pageType == UIDefaultContextType.Table.ToString())
            {
                WriteTable(sb, page.GetHashListValue(UIDefaultContextType.Cols.ToString()), page.GetHashListValue(UIDefaultContextType.Rows.ToString()));
            }
            else if (!string.IsNullOrEmpty(title) && pageType != UIDefaultContextType.HtmlLayout.ToString())
            {
                WriteHeading(sb, pageType == UIDefaultContextType.WordLayout.ToString() ? 1 : depth, title);
            }
            ZmHashList children = page.GetHashListValue(UIDefaultContextType.Children.ToString());
            if (children != null)
            {
                foreach (ZmHash child in children)
                {
                    WritePage(sb, child, depth + 1);
                }
            }
        }

        private void WriteNode(StringBuilder sb, ZmHash node, int depth)
        {
            string kind = node.GetStringValue(KindKey);
            string text = node.GetStringValue(TextKey);
            if (kind == Core2.ResourceKeys.akel())
            {
                WriteHeading(sb, Math.Max(1, node.GetIntValue(Core2.ResourceKeys.akem())), text);
                ZmHashList children = node.GetHashListValue(ChildrenKey);
                if (children != null)
                {
                    foreach (ZmHash child in children)
                    {
                        WritePage(sb, child, depth + 1);
                    }
                }
            }
            else if (kind == Core2.ResourceKeys.ajwu())
            {
                WriteHeading(sb, 1, text);
            }
            else if (kind == Core2.ResourceKeys.akep())
            {
                WriteHeading(sb, 2, text);
            }
            else if (kind == Core2.ResourceKeys.akeh())
            {
                sb.Append("![](").Append(node.GetStringValue(Core2.ResourceKeys.akei())).Append(')').AppendLine().AppendLine();
            }
            else if (kind == Core2.ResourceKeys.akeq())
            {
                WriteTable(sb, node.GetHashListValue(Core2.ResourceKeys.akes()), node.GetHashListValue(Core2.ResourceKeys.aker()));
            }
            else
            {
                sb.AppendLine(text).AppendLine();
            }
        }

        private static void WriteHeading(StringBuilder sb, int level, string text)
        {
            sb.Append('#', Math.Min(level, 6)).Append(' ').AppendLine(text).AppendLine();
        }

        /// <summary>
        /// Columns give the header (their text) and the cell keys (their name); each row holds one
        /// cell hash a column.
        /// </summary>
        private void WriteTable(StringBuilder sb, ZmHashList cols, ZmHashList rows)
        {
            if (cols == null || cols.Count == 0)
            {
                return;
            }
            StringBuilder line = new StringBuilder("|");
            StringBuilder rule = new StringBuilder("|");
            foreach (ZmHash col in cols)
            {
                line.Append(' ').Append(Cell(col.GetStringValue(TextKey))).Append(" |");
                rule.Append(" --- |");
            }
            sb.AppendLine(line.ToString()).AppendLine(rule.ToString());
            if (rows != null)
            {
                foreach (ZmHash row in rows)
                {
                    line.Clear().Append('|');
                    foreach (ZmHash col in cols)
                    {
                        ZmHash cell = row.GetHashValue(col.GetStringValue(NameKey));
                        line.Append(' ').Append(Cell(cell == null ? null : cell.GetStringValue(TextKey))).Append(" |");
                    }
                    sb.AppendLine(line.ToString());
                }
            }
            sb.AppendLine();
        }

        private static string Cell(string text)
        {
            return (text ?? string.Empty).Replace("|", "\\|").Replace("\r", string.Empty).Replace("\n", "<br/>");
        }

        private void WriteHash(StringBuilder sb, ZmHash hash, int indent)
        {
            foreach (string key in hash.Keys)
            {
                object value = hash[key];
                sb.Append(' ', indent * 2).Append("- ").Append(key);
                if (value is ZmHash sub)
                {
                    sb.AppendLine();
                    WriteHash(sb, sub, indent + 1);
                }
                else if (value is ZmHashList list)
                {
                    sb.AppendLine();
                    foreach (ZmHash item in list)
                    {
                        WriteHash(sb, item, indent + 1);
                    }
                }
                else
                {
                    sb.Append(": ").AppendLine(Convert.ToString(value));
                }
            }
        }
    }
}
