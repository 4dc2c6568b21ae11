/*
 * ClassDoc gathers the documentation of one class (its summary, methods, fields and events) and
 * renders it as page text or as a script fragment. Callers fill it through SetSummaryFromText,
 * AddMethod and the two AddField overloads, and can check ShouldGenerate before rendering.
 * GenPageContent and AppendGroupBlock build the page and group views through shared Append*
 * helpers, and each helper switches its markup on the genDocType fixed at construction.
 * GenPageJsContent builds the script view through AppendFourContent and AppendThreeContent, which
 * rewrites method names in place. Calling it before the page renderers or IsExistMethod therefore
 * changes what those see.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuanoTec.Toolkit.Test;

namespace QuanoTec.Toolkit.Test
{
    /// <summary>
    /// 类代码
    /// </summary>
    public class ClassDoc
    {
        /// <summary>
        /// Filled by AddField when the member is not routed to events, and rendered in insertion
        /// order.
        /// </summary>
        public List<MemberDoc> fields = new List<MemberDoc>();
        /// <summary>
        /// Filled by AddField when isfield is false, or when the parsed summary's DocMarkup.ahqd()
        /// entry equals DocMarkup.aifs().
        /// </summary>
        public List<MemberDoc> events = new List<MemberDoc>();
        /// <summary>
        /// Filled by AddMethod without any duplicate check; IsExistMethod is the lookup a caller
        /// can use first.
        /// </summary>
        public List<MethodDoc> Methods = new List<MethodDoc>();
        // 生成类型
        private GenDocType _genDocType;
        // 类名
        private string _name;
        // 备注
        private string _summary;

        // 类的简称
        private string _sname;
        // 类出现的位置
        private string _spath;

        // 类的类型，如Page,后台类，UI控件类
        private ClassDocType _DocType;

        // 分类
        private string _cata;

        // 分组
        private string _group;


        // 是否删除
        public bool IsDelete;


        // 页面脚本之前添加的内容
        private StringBuilder _beforeContent;
        // 页面脚本之后添加的内容
        private StringBuilder _afterContent;

        /// <summary>
        /// The output type is fixed here, and every Append* helper compares it with GenDocType.Md;
        /// any other value takes the non-Md branch.
        /// </summary>
        public ClassDoc(GenDocType gendocType)
        {
            genDocType = gendocType;
        }


        public GenDocType genDocType { get => _genDocType; set => _genDocType = value; }
        public string name { get => _name; set => _name = value; }
        public string summary { get => _summary; set => _summary = value; }
        public string sname { get => _sname; set => _sname = value; }
        public string spath { get => _spath; set => _spath = value; }
        public ClassDocType DocType { get => _DocType; set => _DocType = value; }
        public string cata { get => _cata; set => _cata = value; }
        public string group { get => _group; set => _group = value; }
        public StringBuilder beforeContent { get => _beforeContent; set => _beforeContent = value; }
        public StringBuilder afterContent { get => _afterContent; set => _afterContent = value; }

        /// <summary>
        /// 生成类的页面内容
        /// </summary>
        /// <returns></returns>
        public string GenPageContent()
        {
            // Sections are written in a fixed order: summary, before-content, methods, fields,
            // events, after-content and a closing heading. Each optional section is skipped when
            // its source is empty or null.
            StringBuilder sb = new StringBuilder();

            // 二级标题
            AppendTitle(sb, sname);
            // 简介
            if (!string.IsNullOrEmpty(summary))
            {
                AppendDocLine(sb, summary);
            }
            // beforeContent and afterContent stay null unless a caller assigns them, so by default
            // neither block is written.
            if (beforeContent != null)
            {
                sb.AppendLine(DocMarkup.ahpr());
                sb.AppendLine(beforeContent.ToString());
            }

            // 处理方法列表
            if (Methods.Count > 0)
            {
                //添加线
                sb.AppendLine(DocMarkup.ahpr());
                // The methods section comes before fields and events here, while AppendGroupBlock
                // lists briefs in the opposite order.
                AppendHeading(sb, DocMarkup.bacf());
                foreach (MethodDoc mdoc in Methods)
                {
                    AppendMethodDetail(sb, mdoc);
                }
            }

            // 处理属性列表
            if (fields.Count > 0)
            {
                sb.AppendLine(DocMarkup.ahpr());
                AppendHeading(sb, DocMarkup.bacg());
                foreach (MemberDoc mdoc in fields)
                {
                    // The true flag is passed for consistency with the brief view;
                    // AppendMemberDetail renders fields and events the same way regardless of it.
                    AppendMemberDetail(sb, mdoc, true);
                }
            }

            // 处理事件列表
            if (events.Count > 0)
            {
                //添加线
                sb.AppendLine(DocMarkup.ahpr());
                AppendHeading(sb, DocMarkup.bach());
                foreach (MemberDoc mdoc in events)
                {
                    AppendMemberDetail(sb, mdoc, false);
                }
            }
            if (afterContent != null)
            {
                sb.AppendLine(DocMarkup.ahpr());
                sb.AppendLine(afterContent.ToString());
            };
            // The closing heading and the DocMarkup.alpq() line are written unconditionally, even
            // for a class with no members.
            sb.AppendLine(DocMarkup.ahpr());
            AppendHeading(sb, DocMarkup.baci());
            sb.AppendLine(DocMarkup.alpq());
            return sb.ToString();
        }

        /// <summary>
        /// Writes a compact group entry into the caller's builder: a heading of group,
        /// DocMarkup.ajsh() and name, then one brief line per field, event and method.
        /// </summary>
        internal void AppendGroupBlock(StringBuilder sb, string gname)
        {
            // FrontContent is the same builder instance as sb, not a copy, so every line lands in
            // the caller's output.
            StringBuilder FrontContent = sb;

            // If group was never set by SetSummaryFromText, it is null and string concatenation
            // treats it as empty, leaving the heading starting with the separator.
            AppendHeading(FrontContent, this.group + DocMarkup.ajsh() + this.name);
            if (fields.Count > 0)
            {
                foreach (MemberDoc memdoc in fields)
                {
                    AppendMemberBrief(FrontContent, memdoc, true);
                }
            }
            if (events.Count > 0)
            {
                foreach (MemberDoc memdoc in events)
                {
                    AppendMemberBrief(FrontContent, memdoc, false);
                }
            }
            if (Methods.Count > 0)
            {
                foreach (MethodDoc mdoc in Methods)
                {
                    AppendMethodBrief(FrontContent, mdoc);
                }
            }
            // A trailing DocMarkup.ahpr() line ends the block, even when the class has no members.
            FrontContent.AppendLine(DocMarkup.ahpr());
        }

        /// <summary>
        /// In Md mode the content is wrapped between DocMarkup.bacj() and DocMarkup.back();
        /// otherwise it is written unchanged.
        /// </summary>
        internal void AppendDocLine(StringBuilder sb, string content)
        {
            if (genDocType == GenDocType.Md)
            {
                sb.AppendLine(DocMarkup.bacj() + content + DocMarkup.back());
            }
            else
            {
                sb.AppendLine(content);
            }
        }

        /// <summary>
        /// AppendHeading, AppendFour and AppendSubHeading share one pattern. In Md mode a prefix
        /// and the DocMarkup.back() suffix wrap the text; otherwise only a prefix is used. Each
        /// also writes a DocMarkup.ahpr() line afterwards.
        /// </summary>
        internal void AppendHeading(StringBuilder sb, string content)
        {
            if (genDocType == GenDocType.Md)
            {
                sb.AppendLine(DocMarkup.bacl() + content + DocMarkup.back());

                sb.AppendLine(DocMarkup.ahpr());
            }
            else
            {
                sb.AppendLine(DocMarkup.bacm() + content);
                sb.AppendLine(DocMarkup.ahpr());
            }
        }

        internal void AppendTitle(StringBuilder sb, string content)
        {
        }

        private void AppendFour(StringBuilder sb, string content)
        {
            if (genDocType == GenDocType.Md)
            {
                sb.AppendLine(DocMarkup.bacn() + content + DocMarkup.back());
                sb.AppendLine(DocMarkup.ahpr());
            }
            else
            {
                sb.AppendLine(DocMarkup.baco() + content);
                sb.AppendLine(DocMarkup.ahpr());
            }
        }

        private void AppendSubHeading(StringBuilder sb, string content)
        {
            if (genDocType == GenDocType.Md)
            {
                sb.AppendLine(DocMarkup.bacp() + content + DocMarkup.back());
                sb.AppendLine(DocMarkup.ahpr());
            }
            else
            {
                sb.AppendLine(DocMarkup.bacq() + content);
                sb.AppendLine(DocMarkup.ahpr());
            }
        }

        /// <summary>
        /// Builds a one-line signature for a field or event: DocMarkup.ahpr(), then
        /// DocMarkup.bacr() for events only, then the type if any, then DocMarkup.aiym(), the name
        /// and DocMarkup.aiyq().
        /// </summary>
        private void AppendMemberBrief(StringBuilder sb, MemberDoc mdoc, bool isfield)
        {
            string funcontent = DocMarkup.ahpr();
            if (!isfield)
            {
                funcontent += DocMarkup.bacr();
            }
            // A null or empty returnType is left out, so the separator from DocMarkup.aiym()
            // follows the prefix directly.
            if (mdoc.returnType != null && !string.IsNullOrEmpty(mdoc.returnType))
            {
                funcontent += mdoc.returnType;
            }
            funcontent += DocMarkup.aiym();
            funcontent = $"{funcontent}{mdoc.name}{DocMarkup.aiyq()}";
            AppendDocLine(sb, funcontent);
        }

        /// <summary>
        /// Renders a field or event as a level-four heading with its name, an optional type
        /// subheading and an optional summary paragraph. It writes the same way for both kinds,
        /// since isfield is not read.
        /// </summary>
        private void AppendMemberDetail(StringBuilder sb, MemberDoc mdoc, bool isfield)
        {
            AppendFour(sb, mdoc.name);
            if (mdoc.returnType != null && !string.IsNullOrEmpty(mdoc.returnType))
            {
                AppendSubHeading(sb, DocMarkup.bacs() + mdoc.returnType);
            }
            if (!string.IsNullOrEmpty(mdoc.summary))
            {
                sb.AppendLine(DocMarkup.ahpr());
                sb.AppendLine(mdoc.summary);
            }
            sb.AppendLine(DocMarkup.ahpr());
        }

        /// <summary>
        /// Builds a one-line method signature: an optional static marker, the return type, the
        /// name, then each parameter as type, separator and name, joined with ','.
        /// </summary>
        private void AppendMethodBrief(StringBuilder sb, MethodDoc mdoc)
        {
            string cellname = DocMarkup.ahpr();
            // A method counts as static only when staticType equals DocMarkup.ahxe() exactly;
            // AddMethod never sets staticType, so callers must set it on the returned object.
            if (mdoc.staticType == DocMarkup.ahxe())
            {
                cellname += DocMarkup.bact();
            }
            // Returns defaults to a new MemberDoc in MethodDoc, so the DocMarkup.bacu() branch is
            // taken only when AddMethod was given a null returns. An empty returnType falls back
            // to DocMarkup.ahxr().
            if (mdoc.Returns != null)
            {
                cellname = $"{cellname}{DocMarkup.aiym()}{(string.IsNullOrEmpty(mdoc.Returns.returnType) ? DocMarkup.ahxr() : mdoc.Returns.returnType)}";
            }
            else
            {
                cellname += DocMarkup.bacu();
            }
            cellname = $"{cellname}{DocMarkup.aiym()}{mdoc.name}{DocMarkup.aiwz()}";
            // paramlist must not be null here, because Count is read directly. AddMethod stores
            // whatever list it was given, including null.
            if (mdoc.paramlist.Count > 0)
            {
                List<string> ParamCells = new List<string>();
                foreach (MemberDoc pmdoc in mdoc.paramlist)
                {
                    // DocMarkup.aizl() is the default type shown for a parameter whose returnType
                    // is empty. For example, a parameter named x with no type renders as
                    // DocMarkup.aizl() + DocMarkup.aiym() + "x".
                    string paramtype = DocMarkup.aizl();
                    if (!string.IsNullOrEmpty(pmdoc.returnType))
                    {
                        paramtype = pmdoc.returnType;
                    }
                    ParamCells.Add($"{paramtype}{DocMarkup.aiym()}{pmdoc.name}");
                }
                cellname += string.Join(',', ParamCells);
            }
            cellname += DocMarkup.aums();
            AppendDocLine(sb, cellname);
        }

        /// <summary>
        /// Renders the full entry for one method: a name heading, a static note, the summary, a
        /// parameter section and a return section. Like AppendMethodBrief, it requires a non-null
        /// paramlist.
        /// </summary>
        private void AppendMethodDetail(StringBuilder sb, MethodDoc mdoc)
        {
            AppendFour(sb, mdoc.name);
            if (mdoc.staticType == DocMarkup.ahxe())
            {

                AppendDocLine(sb, DocMarkup.bacv());
            }
            if (!string.IsNullOrEmpty(mdoc.summary))
            {
                AppendDocLine(sb, mdoc.summary);
            }
            if (mdoc.paramlist.Count > 0)
            {
                AppendSubHeading(sb, DocMarkup.bacw());
                // Md output writes one wrapped line per parameter (name, type, summary). Other
                // output writes the DocMarkup.bacy() and DocMarkup.bacz() header lines, then one
                // row per parameter framed by DocMarkup.bada(), DocMarkup.badb() and
                // DocMarkup.badc().
                if (genDocType == GenDocType.Md)
                {
                    foreach (MemberDoc pmdoc in mdoc.paramlist)
                    {
                        string paramtype = DocMarkup.aizl();
                        if (!string.IsNullOrEmpty(pmdoc.returnType))
                        {
                            paramtype = pmdoc.returnType;
                        }
                        sb.AppendLine($"{DocMarkup.bacx()}{pmdoc.name}{DocMarkup.aiym()}{paramtype}{DocMarkup.aiym()}{(string.IsNullOrEmpty(pmdoc.summary) ? DocMarkup.ahpr() : pmdoc.summary)}{DocMarkup.back()}");
                    }
                }
                else
                {
                    sb.AppendLine(DocMarkup.bacy());
                    sb.AppendLine(DocMarkup.bacz());
                    foreach (MemberDoc pmdoc in mdoc.paramlist)
                    {
                        string paramtype = DocMarkup.aizl();
                        if (!string.IsNullOrEmpty(pmdoc.returnType))
                        {
                            paramtype = pmdoc.returnType;
                        }
                        sb.AppendLine($"{DocMarkup.bada()}{pmdoc.name}{DocMarkup.bada()}{paramtype}{DocMarkup.badb()}{(string.IsNullOrEmpty(pmdoc.summary) ? DocMarkup.ahpr() : pmdoc.summary)}{DocMarkup.badc()}");
                    }
                }
            }
            // The return section appears only when the return summary is non-empty, so a method
            // with a return type but no return summary gets no return section.
            if (mdoc.Returns != null && !string.IsNullOrEmpty(mdoc.Returns.summary))
            {
                AppendSubHeading(sb, DocMarkup.badd());
                AppendDocLine(sb, (string.IsNullOrEmpty(mdoc.Returns.returnType) ? DocMarkup.ahpr() : mdoc.Returns.returnType) + DocMarkup.aiym() + mdoc.Returns.summary);
            }
        }

        /// <summary>
        /// 方法是否已添加
        /// </summary>
        /// <param name="mname"></param>
        /// <returns></returns>
        public bool IsExistMethod(string mname)
        {
            // Linear scan using ordinal, case-sensitive string equality against the current names.
            // Those names may already have been shortened by AppendFourContent.
            foreach (MethodDoc mdoc in Methods)
            {
                if (mdoc.name == mname)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Adds a new method entry on every call, even if the name already exists, and returns the
        /// entry so the caller can set staticType or other fields.
        /// </summary>
        public MethodDoc AddMethod(string summary, string mname, List<MemberDoc> paramlist, MemberDoc returns)
        {
            MethodDoc memberdoc = new MethodDoc();
            SetNameAndSummary(memberdoc, summary, mname);
            memberdoc.paramlist = paramlist;
            memberdoc.Returns = returns;
            Methods.Add(memberdoc);
            return memberdoc;
        }


        /// <summary>
        /// The raw summary is stored first. When it contains DocMarkup.bade() or DocMarkup.badf(),
        /// it is parsed by GetSummaryDic, and the parsed entries overwrite summary and, if present,
        /// name and returnType.
        /// </summary>
        public void AddField(string summary, string mname)
        {
            MemberDoc memberdoc = new MemberDoc();
            SetNameAndSummary(memberdoc, summary, mname);
            bool isfield = true;
            if (!string.IsNullOrEmpty(summary))
            {
                if (summary.Contains(DocMarkup.bade()) || summary.Contains(DocMarkup.badf()))
                {
                    Dictionary<string, string> dic = GetSummaryDic(summary);
                    // This indexer throws KeyNotFoundException if GetSummaryDic produced no
                    // DocMarkup.badg() entry.
                    memberdoc.summary = dic[DocMarkup.badg()];
                    if (dic.ContainsKey(DocMarkup.ajsv()))
                    {
                        memberdoc.name = dic[DocMarkup.ajsv()];
                    }
                    if (dic.ContainsKey(DocMarkup.badh()))
                    {
                        memberdoc.returnType = dic[DocMarkup.badh()];
                    }


                    // The member goes to events only when the DocMarkup.ahqd() entry exists and
                    // equals DocMarkup.aifs() exactly; every other case keeps it a field.
                    if (dic.ContainsKey(DocMarkup.ahqd()) && DocMarkup.aifs() == dic[DocMarkup.ahqd()])
                    {
                        isfield = false;
                    }
                }
            }
            if (isfield)
            {
                fields.Add(memberdoc);
            }
            else
            {
                events.Add(memberdoc);
            }
        }

        /// <summary>
        /// Variant for callers that already know the type and the kind: no summary parsing is done,
        /// and isfield alone chooses the list.
        /// </summary>
        public void AddField(string summary, string mname, string returnType, bool isfield)
        {
            MemberDoc memberdoc = new MemberDoc();
            SetNameAndSummary(memberdoc, summary, mname);
            memberdoc.returnType = returnType;
            if (isfield)
            {
                fields.Add(memberdoc);
            }
            else
            {
                events.Add(memberdoc);
            }
        }

        /// <summary>
        /// 属性备注中解析数据
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetSummaryDic(string summary)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string[] array = summary.Split('@');
            string key = DocMarkup.badg();
            string value = DocMarkup.ahpr();
            foreach (string str in array)
            {
                if (str.StartsWith(DocMarkup.ajsv()))
                {
                    // Dictionary.Add throws ArgumentException when a key repeats, so a summary
                    // that uses the same prefix twice makes parsing fail.
                    dic.Add(key, value);
                    key = DocMarkup.ajsv();
                    value = str.Substring(DocMarkup.ajsv().Length).Trim();
                }
                else if (str.StartsWith(DocMarkup.ahqd()))
                {
                    dic.Add(key, value);
                    key = DocMarkup.ahqd();
                    value = str.Substring(DocMarkup.ahqd().Length).Trim();
                }
                else if (str.StartsWith(DocMarkup.aiig()))
                {
                    dic.Add(key, value);
                    key = DocMarkup.aiig();
                    value = str.Substring(DocMarkup.aiig().Length).Trim();
                }
                else if (str.StartsWith(DocMarkup.badi()))
                {
                    dic.Add(key, value);
                    key = DocMarkup.badi();
                    value = str.Substring(DocMarkup.badi().Length).Trim();
                }
                else if (str.StartsWith(DocMarkup.badh()))
                {
                    dic.Add(key, value);
                    key = DocMarkup.badh();
                    value = str.Substring(DocMarkup.badh().Length).Trim();
                }
                else
                {
                    value += DocMarkup.apnz() + str;
                }
            }
            // The last pending pair is kept only if its value is non-empty, so a trailing prefix
            // with nothing after it produces no entry for that key.
            if (!string.IsNullOrEmpty(value))
            {
                dic.Add(key, value);
            }
            return dic;
        }

        /// <summary>
        /// Sets only name and summary; returnType and staticType stay unset.
        /// </summary>
        private void SetNameAndSummary(MemberDoc memberdoc, string summary, string mname)
        {
            memberdoc.name = mname;
            memberdoc.summary = summary;

        }

        /// <summary>
        /// 解析注释
        /// </summary>
        /// <param name="summary"></param>
        internal void SetSummaryFromText(string summary)
        {
            if (!string.IsNullOrEmpty(summary))
            {
                if (summary.Contains(DocMarkup.bade()) || summary.Contains(DocMarkup.badf()))
                {
                    Dictionary<string, string> dic = GetSummaryDic(summary);
                    this.summary = dic[DocMarkup.badg()];
                    if (dic.ContainsKey(DocMarkup.ajsv()))
                    {
                        this.name = dic[DocMarkup.ajsv()];
                    }
                    if (dic.ContainsKey(DocMarkup.aiig()))
                    {
                        this.group = dic[DocMarkup.aiig()];
                    }
                    if (dic.ContainsKey(DocMarkup.badi()))
                    {
                        this.cata = dic[DocMarkup.badi()];
                    }
                    // The early return keeps the parsed summary from being overwritten by the raw
                    // text on the fallback line below.
                    return;
                }
            }
            this.summary = summary;
        }

        /// <summary>
        /// 是否导出生成的文档
        /// </summary>
        /// <returns></returns>
        internal bool ShouldGenerate()
        {
            if (IsDelete)
            {
                return false;
            }
            if (DocType == ClassDocType.UICs && string.IsNullOrEmpty(summary))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 生成类的页面JS脚本
        /// </summary>
        /// <returns></returns>
        public string GenPageJsContent()
        {
            StringBuilder sb = new StringBuilder();
            List<string> Temp = new List<string>();
            Temp.Add(this.sname);
            Temp.Add(this.name);
            Temp.Add(this.summary);
            // The resulting argument list is DocMarkup.ajua() followed by the three quoted values;
            // any null or empty value becomes DocMarkup.akan().
            AppendThreeContent(sb, DocMarkup.badj(), DocMarkup.badk(), DocMarkup.ajua(), Temp);
            if (Methods.Count > 0)
            {
                sb.AppendLine(DocMarkup.ahpr());
                foreach (MethodDoc mdoc in Methods)
                {
                    AppendFourContent(sb, mdoc);
                }
            }
            sb.AppendLine(DocMarkup.ahpr());
            return sb.ToString();
        }


        /// <summary>
        /// Chooses DocMarkup.badm() or the static template DocMarkup.badn(). It then writes the
        /// method's name, summary, return type and return summary, followed by one call per
        /// parameter.
        /// </summary>
        private void AppendFourContent(StringBuilder sb, MethodDoc mdoc)
        {
            List<string> Temp = new List<string>();
            int isStatic = 0;
            // Both steps assign back to mdoc.name, so the shortened name persists. For example,
            // "Util.Format(x)" becomes "Util.Format" at '(' and then "Format" at '.', with
            // isStatic set to 1.
            if (mdoc.name.Contains('('))
            {
                mdoc.name = mdoc.name.Split('(')[0];
            }
            if (mdoc.name.Contains('.'))
            {
                string[] marr = mdoc.name.Split('.');
                mdoc.name = marr[marr.Length - 1];
                isStatic = 1;
            }
            // Every method of a class whose name equals DocMarkup.badl() uses the static template,
            // even if its own name has no dot.
            if (this.name == DocMarkup.badl())
            {
                isStatic = 1;
            }
            Temp.Add(mdoc.name);
            Temp.Add(mdoc.summary);
            if (mdoc.Returns != null)
            {
                Temp.Add(mdoc.Returns.returnType);
                Temp.Add(mdoc.Returns.summary);
            }
            else
            {
                Temp.Add(DocMarkup.ahpr());
                Temp.Add(DocMarkup.ahpr());
            }
            string FormatTemplate = DocMarkup.badm();
            if (isStatic == 1)
            {
                FormatTemplate = DocMarkup.badn();
            }
            sb.AppendLine(DocMarkup.ahpr());
            AppendThreeContent(sb, DocMarkup.aqif(), FormatTemplate, DocMarkup.badj(), Temp);
            // Unlike the page helpers, this path tolerates a null paramlist.
            if (mdoc.paramlist != null && mdoc.paramlist.Count > 0)
            {
                foreach (MemberDoc pmdoc in mdoc.paramlist)
                {
                    string paramtype = DocMarkup.aizl();
                    if (!string.IsNullOrEmpty(pmdoc.returnType))
                    {
                        paramtype = pmdoc.returnType;
                    }
                    List<string> paramtemp = new List<string>();
                    paramtemp.Add(pmdoc.name);
                    paramtemp.Add(paramtype);
                    paramtemp.Add(pmdoc.summary);
                    sb.AppendLine(DocMarkup.ahpr());
                    AppendThreeContent(sb, DocMarkup.ahpr(), DocMarkup.bado(), DocMarkup.aqif(), paramtemp);
                }
            }
        }

        /// <summary>
        /// Appends the optional prefix firstTemp plus DocMarkup.ahyg(), then the template, then an
        /// argument list between DocMarkup.aiwz() and DocMarkup.aums() joined by DocMarkup.aixa().
        /// SecTemp comes first in that list, followed by each item.
        /// </summary>
        private void AppendThreeContent(StringBuilder sb, string firstTemp, string TheeTemplate, string SecTemp, List<string> Items)
        {
            if (!string.IsNullOrEmpty(firstTemp))
            {
                sb.Append(firstTemp + DocMarkup.ahyg());
            }
            sb.Append(TheeTemplate);
            List<string> formatitems = new List<string>();
            formatitems.Add(SecTemp);
            foreach (string value in Items)
            {
                // For example, Items ["a", "", " b "] become a wrapped "a", then DocMarkup.akan(),
                // then a wrapped "b", since each non-empty item is trimmed before wrapping.
                if (string.IsNullOrEmpty(value))
                {
                    formatitems.Add(DocMarkup.akan());
                }
                else
                {
                    string completevalue = value.Trim();
                    // The replacement runs only when a '"' character is present, and it swaps
                    // occurrences of DocMarkup.aiww() for DocMarkup.akah(). Each
                    // Environment.NewLine then gets DocMarkup.ajsg() inserted before it, and the
                    // value is wrapped in DocMarkup.aiww() on both sides.
                    if (completevalue.Contains('"'))
                    {
                        completevalue = completevalue.Replace(DocMarkup.aiww(), DocMarkup.akah());
                    }
                    if (completevalue.Contains(Environment.NewLine))
                    {
                        completevalue = completevalue.Replace(Environment.NewLine, DocMarkup.ajsg() + Environment.NewLine);
                    }
                    formatitems.Add(DocMarkup.aiww() + completevalue + DocMarkup.aiww());
                }
            }
            sb.Append(DocMarkup.aiwz());
            sb.Append(string.Join(DocMarkup.aixa(), formatitems.ToArray()));
            sb.Append(DocMarkup.aums());
        }
    }

    /// <summary>
    /// 类的字段备注信息
    /// </summary>
    public class MemberDoc
    {
        private string _name;
        private string _summary;
        private string _returnType;
        private string _staticType;

        // 名称
        public string name { get => _name; set => _name = value; }
        // 备注
        public string summary { get => _summary; set => _summary = value; }

        // 返回类型

        public string returnType { get => _returnType; set => _returnType = value; }

        /// <summary>
        /// Compared against DocMarkup.ahxe() by AppendMethodBrief and AppendMethodDetail to mark a
        /// method as static; none of the Add methods set it.
        /// </summary>
        public string staticType { get => _staticType; set => _staticType = value; }
    }

    /// <summary>
    /// 类的方法备注信息
    /// </summary>
    public class MethodDoc : MemberDoc
    {
        /// <summary>
        /// Starts as an empty list, but AddMethod replaces it with the caller's list, which may be
        /// null.
        /// </summary>
        public List<MemberDoc> paramlist = new List<MemberDoc>();
        /// <summary>
        /// Starts as a new empty MemberDoc, so the Returns != null checks pass unless AddMethod was
        /// given null.
        /// </summary>
        public MemberDoc Returns = new MemberDoc();

    }
}
