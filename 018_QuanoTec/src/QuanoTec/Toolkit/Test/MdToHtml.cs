/*
 * Turns an array of text lines into one output string in two passes. Start walks the lines once,
 * groups them into MdItems by kind (empty, Sharp, Image, Script, Table, Text), and consumes
 * several lines at once for Script and Table blocks. It then asks each item to Render itself into
 * a shared StringBuilder, in input order. Every item keeps a reference back to the MdToHtml
 * instance so that Render can draw ids from the instance's counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace QuanoTec.Toolkit.Test
{
    public class MdToHtml
    {
        public const string ServerUrl = "";
        /// <summary>
        /// Walks the lines once and returns the concatenated rendering of every item; the checks
        /// run in order, so a line that qualifies for more than one kind takes the first matching
        /// branch.
        /// </summary>
        public string Start(string[] mdLines)
        {
            List<MdItems> list = new List<MdItems>();
            int i = 0;
            while (i < mdLines.Length)
            {
                string mdLine = mdLines[i];
                string trim = mdLine.Trim();
                if (string.IsNullOrEmpty(trim))
                {
                    MdItems mdItems = new MdItems(this);
                    mdItems.mdLineType = MdLineType.EmptyLine;
                    list.Add(mdItems);
                }
                else if (trim.StartsWith(Core2.ResourceKeys.aizb()))
                {
                    MdItems mdItems = new MdItems(this);
                    mdItems.mdLineType = MdLineType.Sharp;
                    // ParseSharpLine receives the untrimmed line and trims it itself.
                    mdItems.ParseSharpLine(mdLine);
                    list.Add(mdItems);
                }
                else if (Check_Image(trim))
                {
                    MdItems mdItems = new MdItems(this);
                    // The file name is the text after the last '(' up to the next ')'; for
                    // "x[a](b.png)" the last piece is "b.png)", which gives "b.png".
                    string[] array = trim.Split('(');
                    string fileName = array[array.Length - 1].Split(')')[0];
                    mdItems.mdLineType = MdLineType.Image;
                    mdItems.name = fileName ?? Core2.ResourceKeys.ahpr();
                    list.Add(mdItems);
                }
                else if (trim.StartsWith(Core2.ResourceKeys.alkj()))
                {
                    MdItems mdItems = new MdItems(this);
                    mdItems.mdLineType = MdLineType.Script;
                    list.Add(mdItems);

                    // Drops the first three characters of the opening line; what follows becomes
                    // the item's name.
                    mdItems.name = trim.Substring(3);
                    // Collects raw, untrimmed lines until one that starts with the same alkj()
                    // prefix; that closing line is not stored, and the i++ below steps past it. If
                    // no closing line exists, every remaining line is taken.
                    while (i + 1 < mdLines.Length)
                    {
                        i++;
                        mdLine = mdLines[i];
                        trim = mdLine.Trim();
                        if (trim.StartsWith(Core2.ResourceKeys.alkj()))
                        {
                            break;
                        }
                        mdItems.Lines.Add(mdLine);
                    }
                }
                else if (trim.StartsWith(Core2.ResourceKeys.ajsj()))
                {
                    MdItems mdItems = new MdItems(this);
                    mdItems.mdLineType = MdLineType.Table;
                    list.Add(mdItems);
                    // Collects consecutive lines starting with ajsj(); for lines [T1, T2, X] the
                    // loop stores T1 and T2 and stops with i pointing at X.
                    do
                    {
                        mdItems.Lines.Add(mdLine);
                        if (i + 1 < mdLines.Length)
                        {
                            i++;
                            mdLine = mdLines[i];
                            trim = mdLine.Trim();
                        }
                        else
                        {
                            i++;
                            break;
                        }
                    } while (trim.StartsWith(Core2.ResourceKeys.ajsj()) && i < mdLines.Length);
                    // Skips the i++ at the bottom, because i already points at the first non-table
                    // line, which must be examined in the next iteration; at end of input i equals
                    // Length and the outer loop ends.
                    continue;
                }
                else
                {
                    MdItems mdItems = new MdItems(this);
                    mdItems.mdLineType = MdLineType.Text;
                    mdItems.Lines.Add(mdLine);
                    list.Add(mdItems);
                }
                i++;
            }
            StringBuilder stringBuilder = new StringBuilder();
            foreach (MdItems item in list)
            {
                item.Render(stringBuilder);
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// All four bracket characters must appear somewhere, not necessarily in order, and the
        /// line must start with ajva().
        /// </summary>
        private bool Check_Image(string line)
        {
            return line.StartsWith(Core2.ResourceKeys.ajva()) && line.Contains('[') && line.Contains(']') && line.Contains('(') && line.Contains(')');
        }

        /// <summary>
        /// Shared by every item of this instance and never reset, so ids keep rising across
        /// repeated Start calls; the first call returns 10001.
        /// </summary>
        private int genId = 10000;
        public int GenId()
        {
            genId++;
            return genId;
        }
        public string GenIdString(string pre)
        {
            var id = GenId();
            return pre + id.ToString();
        }

    }
    /// <summary>
    /// One classified block of input. Lines holds its raw text, name is set only for Image and
    /// Script items, and sharpCount only for Sharp items, staying 0 otherwise.
    /// </summary>
    public class MdItems
    {
        private MdLineType _mdLineType;
        private string _name;
        private int _sharpCount;
        private MdToHtml _context;

        public MdLineType mdLineType
        {
            get { return _mdLineType; }
            set { _mdLineType = value; }
        }

        public string name
        {
            get { return _name; }
            internal set { _name = value; }
        }

        public int sharpCount
        {
            get { return _sharpCount; }
            internal set { _sharpCount = value; }
        }

        public MdToHtml Context
        {
            get => _context;
            set => _context = value;
        }

        public List<string> Lines = new List<string>();
        /// <summary>
        /// The context is needed only by the Sharp rendering path, which calls GenId.
        /// </summary>
        public MdItems(MdToHtml context)
        {
            Context = context;
        }
        internal void ParseSharpLine(string mdLine)
        {
            var trim = mdLine.Trim();
            sharpCount = 0;
            // Removes one leading character per pass while the text still starts with aizb(),
            // counting the passes into sharpCount; the remainder is stored as the item's only
            // line.
            while (!string.IsNullOrEmpty(trim) && trim.StartsWith(Core2.ResourceKeys.aizb()))
            {
                sharpCount++;
                trim = trim.Substring(1);
            }
            Lines.Add(trim);
        }
        internal void Render(StringBuilder sb)
        {
            if (mdLineType == MdLineType.Sharp)
            {
                foreach (var item in Lines)
                {
                    Start(sb, item, sharpCount);
                }
            }
            else if (mdLineType == MdLineType.Table)
            {
                // With more than two lines, Lines[0] is rendered as the head row and rows start at
                // index 2, so the second collected line never appears in the output; shorter
                // blocks fall back to plain per-line wrapping.
                if (Lines.Count > 2)
                {
                    sb.AppendLine(Core2.ResourceKeys.balq());
                    Start(sb, Lines[0], true);
                    sb.AppendLine(Core2.ResourceKeys.balr());
                    for (int i = 2; i < Lines.Count; i++)
                    {
                        Start(sb, Lines[i], false);
                    }
                    sb.AppendLine(Core2.ResourceKeys.bals());
                }
                else
                {
                    foreach (var item in Lines)
                    {
                        sb.AppendLine(Core2.ResourceKeys.akaj() + item + Core2.ResourceKeys.akak());
                    }
                }

            }
            else if (mdLineType == MdLineType.Script)
            {
                sb.AppendLine(Core2.ResourceKeys.balt());
                // index numbers the script lines from 0 and is written into each line's output
                // along with the item's name.
                var index = 0;
                foreach (var item in Lines)
                {
                    sb.AppendLine(Core2.ResourceKeys.balu() + index.ToString() + Core2.ResourceKeys.balv() + name + Core2.ResourceKeys.balw() + item + Core2.ResourceKeys.balx());
                    index++;
                }
                sb.AppendLine(Core2.ResourceKeys.baly());
            }
            else if (mdLineType == MdLineType.EmptyLine)
            {
                sb.AppendLine(Core2.ResourceKeys.balz());
            }
            else if (mdLineType == MdLineType.Image)
            {
                sb.AppendLine(Core2.ResourceKeys.bama() + name + Core2.ResourceKeys.bamb());
            }
            else
            {
                foreach (var item in Lines)
                {
                    Start(sb, item);
                }
            }
        }
        /// <summary>
        /// Renders one table row. After trimming whitespace and then '|' from both ends, every
        /// remaining ajsj() separator is replaced by closing and reopening markup for the cell tag,
        /// so the row yields one cell per segment.
        /// </summary>
        private void Start(StringBuilder sb, string line, bool isHead)
        {
            string tag = isHead ? Core2.ResourceKeys.bamd() : Core2.ResourceKeys.bamc();
            var trim = line.Trim().Trim('|');
            trim = trim.Replace(Core2.ResourceKeys.ajsj(), Core2.ResourceKeys.ajtu() + tag + Core2.ResourceKeys.bame() + tag + Core2.ResourceKeys.aihj());
            sb.AppendLine(Core2.ResourceKeys.bamf() + tag + Core2.ResourceKeys.aihj() + trim + Core2.ResourceKeys.ajtu() + tag + Core2.ResourceKeys.bamg());
        }
        /// <summary>
        /// Writes three lines for a Sharp item, with the tag built from awhx() and the level; each
        /// call consumes a fresh id from the shared counter, so two items never get the same id
        /// within one instance.
        /// </summary>
        private void Start(StringBuilder sb, string line, int index)
        {
            var tag = Core2.ResourceKeys.awhx() + index.ToString();
            sb.AppendLine(Core2.ResourceKeys.aihh() + tag + Core2.ResourceKeys.bamh() + tag + Core2.ResourceKeys.bami() + Context.GenId().ToString() + Core2.ResourceKeys.aysi());
            sb.AppendLine(Core2.ResourceKeys.bamj() + line + Core2.ResourceKeys.bamk() + line);
            sb.AppendLine(Core2.ResourceKeys.ajtu() + tag + Core2.ResourceKeys.aihj());
        }

        /// <summary>
        /// A cheap pre-check so that the regex below runs only on lines that can contain a match.
        /// </summary>
        private bool Check_Line_Image(string line)
        {
            return line.Contains('[') && line.Contains(Core2.ResourceKeys.baml()) && line.Contains(')');
        }
        private void Start(StringBuilder sb, string line)
        {
            if (Check_Line_Image(line))
            {
                var ptn = Core2.ResourceKeys.bamm();
                // Each match is rebuilt from the pattern's named groups bepl() and ajxu(); text
                // outside matches is left unchanged.
                line = Regex.Replace(line, ptn, m =>
                {
                    var filename = m.Groups[Core2.ResourceKeys.bepl()].Value;
                    var alttext = m.Groups[Core2.ResourceKeys.ajxu()].Value;
                    return Core2.ResourceKeys.bnrl() + alttext + Core2.ResourceKeys.ayrm() + filename + Core2.ResourceKeys.bnrm();
                });
            }
            sb.AppendLine(Core2.ResourceKeys.akaj() + line + Core2.ResourceKeys.akak());
        }
        /// <summary>
        /// Maps a level to a resource string: anything at or below 1 uses bamn(), levels 2 to 5 use
        /// their own branches, and 6 or more use bamr().
        /// </summary>
        private string GetHeaderTag(int level)
        {
            if (level <= 1)
            {
                return Core2.ResourceKeys.bamn();
            }
            else if (level == 2)
            {
                return Core2.ResourceKeys.bamo();
            }
            else if (level == 3)
            {
                return Core2.ResourceKeys.bamp();
            }
            else if (level == 4)
            {
                return Core2.ResourceKeys.bamq();
            }
            else if (level == 5)
            {
                return Core2.ResourceKeys.bamo();
            }
            return Core2.ResourceKeys.bamr();
        }
    }
}
