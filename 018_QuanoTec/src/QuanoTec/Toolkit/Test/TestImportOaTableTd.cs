/*
 * Turns one HTML cell fragment into a field description. ParseTag checks the fragment for the
 * select, textarea, input and label markers in that order, and the first match wins. It keeps the
 * attribute map, the name attribute and any pick-list reference codes, and it logs fragments it
 * cannot classify to the shared context's sbrMsg. GetHtmlTagAttrOk parses attributes and also sets
 * name and TagAttr, so later checks on name rely on it having run first. ApplyColumnType then
 * copies this cell's reference values onto a column, based on the column's own tagType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuanoTec.Sys.Model;

namespace QuanoTec.Toolkit.Test
{
    /// <summary>
    /// td数据单元
    /// </summary>
    public class TestImportOaTableTd
    {
        /// <summary>
        /// td 的文本内容
        /// </summary>
        public string TagText { get; set; }

        /// <summary>
        /// 标签属性
        /// </summary>
        public Dictionary<string, string> TagAttr { get; private set; }
        /// <summary>
        /// 标签类型根据html中的标签和属性得到 <see cref="QuanoTec.Sys.Model.TagType"/>
        /// </summary>
        public TagType tdtype;
        /// <summary>
        /// 标签类 html 标签的名字 比如 input0 text1 ....
        /// </summary>
        public string name { get; private set; }
        /// <summary>
        /// 引用编码的标志名 数据字典 CommonTypeEnum 编码
        /// </summary>
        public string refName { get; private set; }
        /// <summary>
        /// 引用编码的数据类型 picklist checkbox radio
        /// </summary>
        public string pltype { get; private set; }
        /// <summary>
        /// 引用数据差数据字典编码中的 refname text的值作为列备注含义
        /// </summary>
        public string refNameText { get; private set; }
        /// <summary>
        /// 引用表的字典表的 fvalue列的值
        /// </summary>
        public string refFvalue { get; private set; }
        /// <summary>
        /// 标准解析
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e"></param>
        /// <param name="i"></param>
        /// <param name="l"></param>
        /// <exception cref="Exception"></exception>
        internal void ParseTag(TestImportOaContext c, TestImportOaTable e, TestImportOaTableTr i, string l)
        {
            // TagText is stored before any parsing, so it is kept even when a malformed fragment
            // throws further down.
            TagText = l;

            //选择框
            if (l.Contains(DocMarkup.ImportSelectStr()))
            {
                // Only the text before the first select marker is used. Splitting it on the
                // select-open marker must give at least two pieces, otherwise the exception below
                // is thrown.
                string s = l.Split(DocMarkup.ImportSelectStr())[0];
                var sp = s.Split(DocMarkup.ImportSelectSplitSelect());
                if (sp.Length < 2)
                {
                    throw new Exception(DocMarkup.ImportSelectError());
                }
                string v = sp[1];
                // sv is the attribute text up to the first '>', and e1 is the content after it. If
                // there is no '>', IndexOf returns -1 and Substring throws
                // ArgumentOutOfRangeException.
                int n = v.IndexOf('>');
                string sv = v.Substring(0, n);
                string e1 = v.Substring(n + 1);

                Dictionary<string, string> attrDic = GetHtmlTagAttrOk(sv);
                if (attrDic.ContainsKey(DocMarkup.HtmlAttributColumnValueText()))
                {
                    refNameText = attrDic[DocMarkup.HtmlAttributColumnValueText()];
                }
                // Three reference styles are checked in a fixed order and the first match returns.
                // The check style takes the token after its marker, up to the first space
                // character, as refName and leaves pltype unset.
                if (e1.Contains(DocMarkup.ImportSelectCheckSplit()))
                {
                    string refn = e1.Split(DocMarkup.ImportSelectCheckSplit())[1].Split(DocMarkup.ImportSpaceChars())[0];
                    refName = refn;
                    tdtype = TagType.picklist;
                    return;
                }
                if (e1.Contains(DocMarkup.ImportSelectThelRefNameSplit()))
                {
                    var ee = e1.Split(DocMarkup.ImportSelectThelRefNameSplit())[1].Split(DocMarkup.ImportSpaceChars());

                    string eee = ee[0];
                    refName = eee;
                    // refFvalue is the same token cut at the first ')' with commas and spaces
                    // trimmed. For example, the token "abc)," gives refName "abc)," and refFvalue
                    // "abc".
                    var reeee = ee[0].Split(')')[0].Trim().Trim(',').Trim();
                    refFvalue = reeee;
                    pltype = DocMarkup.ImportSelectThelRefType();//复选
                    tdtype = TagType.picklist;
                    return;
                }
                if (e1.Contains(DocMarkup.ImportSelectMuInputSplit()))
                {
                    string eee = e1.Split(DocMarkup.ImportSelectMuInputSplit())[1].Split('}')[0];
                    // Uses GetHtmlTagAttr rather than the Ok variant, so parsing this inner text
                    // does not overwrite name or TagAttr. If the column-name attribute is missing,
                    // the indexer throws KeyNotFoundException. Surrounding '$' are stripped, so
                    // "$code$" becomes "code".
                    var reee = GetHtmlTagAttr(eee);
                    string ee = reee[DocMarkup.HtmlAttributColumnName()].Trim().Trim('$').Trim();

                    refName = ee;
                    pltype = DocMarkup.ImportTagDdlx();
                    tdtype = TagType.picklist;
                    return;
                }

                // A select with none of the three reference markers gets tdtype Select with no
                // refName. ApplyColumnType later turns that into a picklist with NameValues.
                tdtype = TagType.Select;//下拉框 既没有 Tag 又没有#fen#
                return;
            }

            //文本域
            if (l.Contains(DocMarkup.ImporttextareaSplit()))
            {
                string s = l.Split(DocMarkup.ImporttextareaSplit())[0];
                var sp = s.Split(DocMarkup.ImportTextareaSplit1());
                if (sp.Length < 2)
                {
                    throw new Exception(DocMarkup.ImporttextareaError());
                }
                string v = sp[1];
                int n = v.IndexOf('>');
                string sv = v.Substring(0, n);

                // The returned map is discarded. The call is still needed because it sets name and
                // TagAttr.
                _ = GetHtmlTagAttrOk(sv);

                tdtype = TagType.textarea;
                return;
            }
            //文本框
            if (l.Contains(DocMarkup.ImportinputSplit()))
            {
                // s[1] is the text after the first input marker. A third piece, s[2], exists only
                // when the marker appears twice, and the picklist branch reads its name from that
                // piece.
                string[] s = l.Split(DocMarkup.ImportinputSplit());
                string v = s[1];
                int n = v.IndexOf('>');
                string sv = v.Substring(0, n);
                Dictionary<string, string> attrDic = GetHtmlTagAttrOk(sv);
                string iClass = DocMarkup.Empty();
                if (attrDic.ContainsKey(DocMarkup.HtmlAttributColumnClass()))
                {
                    iClass = attrDic[DocMarkup.HtmlAttributColumnClass()];
                }

                string piltType = DocMarkup.Empty();
                if (attrDic.ContainsKey(DocMarkup.HtmlAttributColumnPltype()))
                {
                    piltType = attrDic[DocMarkup.HtmlAttributColumnPltype()];
                }
                if (attrDic.ContainsKey(DocMarkup.HtmlAttributColumnValueText()))
                {
                    refNameText = attrDic[DocMarkup.HtmlAttributColumnValueText()];
                }
                if (attrDic.ContainsKey(DocMarkup.HtmlAttributTagName()))
                {
                    var tname = attrDic[DocMarkup.HtmlAttributTagName()];

                }

                if (attrDic.ContainsKey(DocMarkup.HtmlAttributType()))
                {
                    string htmlType = attrDic[DocMarkup.HtmlAttributType()];
                    // For a file-type input, a matching pltype gives ctrfile. Otherwise the name
                    // attribute, set by GetHtmlTagAttrOk above, must match to give ctrimage. With
                    // neither, tdtype is left unchanged.
                    if (htmlType == DocMarkup.ImporttextareaInput())//input file
                    {
                        if (piltType == DocMarkup.ImporttextareaTdOne())
                        {
                            tdtype = TagType.ctrfile;
                            return;
                        }
                        else
                        {
                            if (name == DocMarkup.ImportInputFileLbName())
                            {
                                tdtype = TagType.ctrimage;
                                return;
                            }
                        }


                    }
                    else if (sv.Contains(DocMarkup.ImportinputPicklistSplit()))
                    {
                        tdtype = TagType.picklist;
                        if (sv.Contains(DocMarkup.ImportinputRefname1()))
                        {
                            // refName is chosen by the first matching marker in the attribute
                            // text. Only the second case reads an attribute value, and it throws
                            // KeyNotFoundException if that attribute is absent.
                            refName = DocMarkup.ImportinputRefValue3();
                        }
                        else if (sv.Contains(DocMarkup.ImportinputRefname2()))
                        {
                            refName = attrDic[DocMarkup.ImportinputRefValue2()];
                        }
                        else if (sv.Contains(DocMarkup.ImportinputRefname3()))
                        {
                            refName = DocMarkup.ImportinputRefValue1();
                        }
                        else
                        {
                            c.sbrMsg.AppendLine(l);//未能处理的html字符串
                        }

                        // When a second input marker follows, name is overwritten with the text
                        // between the refname separator and the name-end separator in that
                        // trailing piece. In both fallback paths the trimmed line is logged
                        // instead and name keeps its attribute value.
                        if (s.Length > 2 && s[2].Contains(DocMarkup.ImporttextareaInput()))
                        {
                            var ns = s[2].Split(DocMarkup.ImportinputRefnameSpite(), StringSplitOptions.None);
                            if (ns.Length > 1)
                            {
                                var niv = ns[1].Split(DocMarkup.ImportinputNameEndSplit());
                                this.name = niv[0];
                            }
                            else
                            {
                                c.sbrMsg.AppendLine(l.Trim(' ', '\t', '\r', '\n'));
                            }


                        }
                        else
                        {
                            c.sbrMsg.AppendLine(l.Trim(' ', '\t', '\r', '\n'));
                        }

                        return;

                    }
                    else if (sv.Contains(DocMarkup.ImportinputRefnameDate()))
                    {
                        tdtype = TagType.ctrdatetime;
                        return;
                    }
                    else if (htmlType == DocMarkup.ImportinputRefnameText())
                    {

                        // A text input becomes inputnumber when its class contains the number
                        // marker, and inputtext otherwise. Any other type value leaves tdtype
                        // unchanged.
                        if (!string.IsNullOrEmpty(iClass) && iClass.Contains(DocMarkup.ImportinputIClass()))
                        {
                            tdtype = TagType.inputnumber;
                            return;
                        }
                        tdtype = TagType.inputtext;
                        return;
                    }

                }
                else if (string.IsNullOrEmpty(piltType))
                {//默认img是没有设置ImportinputLx时为null
                    // This branch runs only when there is no type attribute and no pltype. If
                    // pltype is set but there is no type attribute, nothing is assigned and
                    // nothing is logged.
                    if (!string.IsNullOrEmpty(iClass) && iClass.Contains(DocMarkup.ImportinputIClass()))
                    {
                        tdtype = TagType.inputnumber;
                        return;
                    }
                    // The logged message carries the name, the attribute text and the whole line,
                    // so the unhandled input can be found in sbrMsg.
                    string sb = DocMarkup.ImportinputErrorPrefix() + this.name + DocMarkup.ImportinputError() + sv + DocMarkup.ImportinputErrorPrefix() + l;
                    c.sbrMsg.AppendLine(sb);
                    return;
                }


            }
            else if (l.Contains(DocMarkup.LabelSplit()))
            {//js数据减价
                // The label marker is checked only when the line has no input marker. A line that
                // matches no marker leaves tdtype as it was.
                tdtype = TagType.Label;

            }


        }
        /// <summary>
        /// 标准解析属性
        /// </summary>
        /// <param name="trs"></param>
        /// <returns></returns>
        private Dictionary<string, string> GetHtmlTagAttr(string trs)
        {
            // Splits on single spaces and keeps only tokens containing '='. The key is the text
            // before the first '=' and the value is the text between the first and second '=',
            // with quotes trimmed. For example, `name="a" class='b c'` gives {name: a, class: b},
            // so a value containing spaces is cut at the first space.
            Dictionary<string, string> vke = new Dictionary<string, string>();
            var dists = trs.Split(' ');

            foreach (var vv in dists)
            {
                if (vv.Contains('='))
                {
                    var ks = vv.Split('=');
                    string k = ks[0].Trim();
                    string v = ks[1].Trim();
                    v = v.Trim(' ', '"', '\'');

                    // If a key appears twice, the first value is kept.
                    if (!vke.ContainsKey(k))
                    {
                        vke.Add(k, v);
                    }
                }
            }
            return vke;

        }
        /// <summary>
        /// 标查找属性
        /// </summary>
        /// <param name="trs"></param>
        /// <returns></returns>
        private Dictionary<string, string> GetHtmlTagAttrOk(string trs)
        {
            Dictionary<string, string> vke = new Dictionary<string, string>();
            var dists = trs.Split(' ');

            foreach (var vv in dists)
            {
                if (vv.Contains('='))
                {
                    var ks = vv.Split('=');
                    string k = ks[0].Trim();
                    string v = ks[1].Trim();
                    v = v.Trim(' ', '"', '\'');
                    if (k == DocMarkup.HtmlAttributColumnName())
                    {
                        // This runs for every name attribute, so with duplicates, name ends up
                        // holding the last value while the dictionary keeps the first.
                        name = v;
                    }
                    if (!vke.ContainsKey(k))
                    {
                        vke.Add(k, v);
                    }

                }
            }
            // TagAttr is replaced on each call, so it reflects the most recently parsed attribute
            // text.
            TagAttr = vke;

            return vke;

        }


        /// <summary>
        /// The branch is chosen by the column's existing tagType, not by this cell's tdtype.
        /// Picklist columns get RefNameValues and Select columns become picklist with NameValues,
        /// and both take refName and refNameText from this cell.
        /// </summary>
        internal void ApplyColumnType(SysSetColumn i, TestImportOaContext delfl, SysSetTable delf, bool tmcol)
        {
            if (i.tagType == TagType.picklist)
            {
                i.tagType = TagType.picklist;

                i.RefSno = refName;
                i.Remark = refNameText;
                i.PropType = EntityPropType.RefNameValues;
                return;
            }
            if (i.tagType == TagType.Select)
            {
                i.tagType = TagType.picklist;
                i.RefSno = refName;
                i.Remark = refNameText;
                i.PropType = EntityPropType.NameValues;
                return;
            }
            if (i.tagType == TagType.ctrdatetime)
            {
                i.tagType = TagType.ctrdatetime;
                i.DataType = DbCommonDataType.DATETIME;
                i.PropType = EntityPropType.Single;
                return;
            }
            if (i.tagType == TagType.ctrfile)
            {
                i.tagType = TagType.ctrfile;
                i.PropType = EntityPropType.ValueText;
                return;
            }
            if (i.tagType == TagType.ctrimage)
            {
                i.tagType = TagType.ctrimage;
                i.PropType = EntityPropType.ValueText;
                return;
            }
            if (i.tagType == TagType.inputnumber)
            {
                i.tagType = TagType.inputnumber;
                i.PropType = EntityPropType.Single;
                return;
            }
            if (i.tagType == TagType.textarea)
            {
                i.tagType = TagType.textarea;
                i.PropType = EntityPropType.Single;
                return;
            }
            // Types not handled above become Single, and tagType is then recomputed from the
            // property, key and data types.
            i.PropType = EntityPropType.Single;
            i.tagType = SysSetColumn.GetTagType(i.PropType, i.KeyType, i.DataType);
        }

    }

}
