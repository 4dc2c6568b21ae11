/*
 * Collects the generated text for one output scope in three StringBuilders: header, body and
 * footer. The token methods here append to body, except the PHP header, which goes to header.
 * ToString joins the three parts in that order. Many methods choose their text by the Language
 * field, which neither constructor sets. Writers form a chain through parentWriter, and
 * FindScopeWriter searches that chain for an OutScopeType. The indent level is a counter that
 * takes effect only when an indent method writes it out. The class also keeps a define map and an
 * import list for callers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DallaRen.Expressions;

namespace DallaRen
{
    public class OutPutWriter
    {
        /// <summary>
        /// Selects the per-language texts in GetVariable, GetNewType, GetSemic, the separator
        /// methods and FormatWithGenerics. Until it is assigned it holds the enum default.
        /// </summary>
        internal LanguageType Language;
        /// <summary>
        /// Matched against the requested type by FindScopeWriter.
        /// </summary>
        internal OutScopeType Scope;
        /// <summary>
        /// Count of indent units, starting at 0. It is read only by WriteAutoCodeIndent and the Add
        /// methods.
        /// </summary>
        private int indentLevel;
        private OutPutWriter parentWriter;
        private string packageName;
        #region bind utility
        /// <summary>
        /// Keyed by full name. AddDefine keeps the first value for a key, and RenameDefine and
        /// RemoveDefine match keys by how they end.
        /// </summary>
        internal System.Collections.Generic.Dictionary<string, string> defines = new System.Collections.Generic.Dictionary<string, string>();
        /// <summary>
        /// Filled in call order by AddImports, with duplicates kept.
        /// </summary>
        internal System.Collections.Generic.List<string> imports = new System.Collections.Generic.List<string>();
        internal const string IfdefKeyword = "ifdef";
        internal const string IfndefKeyword = "ifndef";
        internal const string EndifKeyword = "endif";
        internal const char DirectiveChar = '#';
        internal const string HtmlCommentStart = "<!--";
        internal const string HtmlCommentEnd = "-->";
        internal const string BlockCommentEnd = "*/";
        internal const string BlockCommentStart = "/*";
        #endregion
        /// <summary>
        /// ToString and AppendWriter always join these three in the order header, body, footer.
        /// </summary>
        internal System.Text.StringBuilder header = new StringBuilder();
        internal System.Text.StringBuilder body = new StringBuilder();
        internal System.Text.StringBuilder footer = new StringBuilder();
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="outScopeType"></param>
        internal OutPutWriter(OutScopeType outScopeType)
        {
            Scope = outScopeType;
        }

        /// <summary>
        /// Leaves Scope at the enum default.
        /// </summary>
        internal OutPutWriter()
        {

        }

        #region Indent
        /// <summary>
        /// indent level
        /// </summary>
        internal int GetIndentLevel()
        {
            return indentLevel;
        }

        internal void SetIndentLevel(int value)
        {
            indentLevel = value;
        }

        /// <summary>
        /// Appends one IndentText to body; the level itself is not changed.
        /// </summary>
        public void WriteOneCodeIndent()
        {
            body.Append(Core2.ResourceKeys.IndentText());
        }


        /// <summary>
        /// A level of 2 writes IndentText twice; zero or a negative level writes nothing.
        /// </summary>
        public void WriteCodeIndent(int level)
        {
            for (int i = 0; i < level; i++)
            {
                WriteOneCodeIndent();
            }
        }

        public void WriteAutoCodeIndent()
        {
            WriteCodeIndent(GetIndentLevel());
        }
        /// <summary>
        /// Returns old indentation level
        /// </summary>
        public int AddCodeIndentBegin()
        {
            // Nesting example: at level 1, Begin returns 1 and sets 2; an inner Begin returns 2
            // and sets 3. Then End(2) and End(1) unwind the levels in that order.
            int cindent = GetIndentLevel();
            SetIndentLevel(cindent + 1);
            return cindent;
        }

        /// <summary>
        /// Restores the saved value rather than subtracting one, so each End must receive what its
        /// own Begin returned.
        /// </summary>
        public void AddCodeIndentEnd(int oldLevel)
        {
            SetIndentLevel(oldLevel);
        }
        #endregion
        /// <summary>
        /// Write out an indent-generating string in the lowest level
        /// </summary>
        public void WriteStringWithCodeIndent(string str)
        {
            WriteAutoCodeIndent();
            body.Append(str);
        }

        public void WriteString(string str)
        {
            body.Append(str);
        }

        /// <summary>
        /// str is placed between two QuoteText tokens without any escaping.
        /// </summary>
        public void WriteDoubleQuotesString(string str)
        {
            WriteQuote();
            body.Append(str);
            WriteQuote();
        }

        public void WriteWhiteSpace()
        {
            body.Append(Core2.ResourceKeys.SpaceText());
        }

        internal void WriteFirstToken()
        {
            WriteString(Core2.ResourceKeys.FirstToken());
        }

        internal void WriteSeparatorToken()
        {
            WriteString(Core2.ResourceKeys.SeparatorToken());
        }

        internal void WriteClosingToken()
        {
            WriteString(Core2.ResourceKeys.ClosingToken());
        }

        internal void WriteEndToken()
        {
            WriteString(Core2.ResourceKeys.EndToken());
        }

        internal void WriteModifiers(Modifiers modify)
        {
            WriteString(modify.ToString());
        }

        internal void WriteNewLine()
        {
            // Same effect as WriteLine: both append a line end to body.
            body.AppendLine();
        }

        /// <summary>
        /// Same as WriteString.
        /// </summary>
        internal void WriteRaw2(string value)
        {
            WriteString(value);
        }

        internal void OutCallStart()
        {
            WriteString(Core2.ResourceKeys.OpenParen());
        }

        internal void OutCallEnd()
        {
            WriteString(Core2.ResourceKeys.CloseParen());
        }

        /// <summary>
        /// The dot after a caller already written, before the member name.
        /// </summary>
        internal void OutCallerDot()
        {
            WriteString(Core2.ResourceKeys.DotText());
        }

        internal void WriteOpenBrace()
        {
            WriteString(Core2.ResourceKeys.OpenBraceText());
        }

        internal void WriteExtendsStart()
        {
            WriteString(Core2.ResourceKeys.ExtendsStartText());
        }

        internal void WriteExtendsEnd()
        {
            WriteString(Core2.ResourceKeys.ExtendsEndText());
        }
        /// <summary>
        /// get variable
        /// </summary>
        /// <param name="vName"></param>
        /// <returns></returns>
        public string GetVariable(string vName)
        {
            // Only WinPHP adds VariablePrefix, so "x" becomes VariablePrefix + "x". Every other
            // language returns the name unchanged.
            if (Language == LanguageType.WinPHP)
            {
                return Core2.ResourceKeys.VariablePrefix() + vName;
            }
            return vName;
        }

        /// <summary>
        /// get new type
        /// </summary>
        /// <param name="typeName"></param>
        /// <returns></returns>
        public string GetNewType(string typeName)
        {
            // Python gets the bare type name; every other language gets NewKeyword in front of it.
            if (Language == LanguageType.Python)
            {
                return typeName;
            }
            return Core2.ResourceKeys.NewKeyword() + typeName;
        }

        public string GetSemic()
        {
            // Python gets EmptyText and every other language gets SemicolonText.
            if (Language == LanguageType.Python)
            {
                return Core2.ResourceKeys.EmptyText();
            }
            return Core2.ResourceKeys.SemicolonText();
        }

        internal void WriteSemicolon()
        {
            WriteString(Core2.ResourceKeys.SemicolonText());
        }

        internal void WriteTypeSeparator()
        {
            WriteString(Core2.ResourceKeys.TypeSeparatorText());
        }

        public void WriteComma()
        {
            WriteString(Core2.ResourceKeys.CommaText());
        }

        internal void WriteCommaIfNotEmpty()
        {
            // Tests the whole text from ToString, trimmed, so content in header or footer also
            // counts. A writer that is empty or holds only whitespace gets no comma.
            if (!string.IsNullOrEmpty(ToString().Trim()))
            {
                WriteString(Core2.ResourceKeys.CommaText());
            }
        }

        public void WriteLine()
        {
            body.AppendLine();
        }

        /// <summary>
        /// Flattens the other writer's header, body and footer, in that order, into this writer's
        /// body.
        /// </summary>
        internal void AppendWriter(OutPutWriter writer)
        {
            body.Append(writer.header);
            body.Append(writer.body);
            body.Append(writer.footer);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(header);
            sb.Append(body);
            sb.Append(footer);
            return sb.ToString();
        }

        internal void WriteBoolLiteral(bool v)
        {
            if (v)
            {
                WriteString(Core2.ResourceKeys.TrueText());
            }
            else
            {
                WriteString(Core2.ResourceKeys.FalseText());
            }
        }

        internal OutPutWriter GetParentWriter()
        {
            return parentWriter;
        }

        internal void SetParentWriter(OutPutWriter value)
        {
            parentWriter = value;
        }

        /// <summary>
        /// Checks this writer first, then each parent in turn, and returns the first writer whose
        /// Scope matches. When none matches, the loop ends on a null parent and null is returned.
        /// </summary>
        internal OutPutWriter FindScopeWriter(OutScopeType type)
        {
            OutPutWriter curWriter = this;
            do
            {
                if (type == curWriter.Scope)
                {
                    return curWriter;
                }
                curWriter = curWriter.GetParentWriter();
            }
            while (curWriter != null);
            return curWriter;
        }

        internal void AddDefine(string k, string v)
        {
            // A duplicate key is ignored, so the first value stays.
            if (!defines.ContainsKey(k))
            {
                defines.Add(k, v);
            }
        }

        internal void AddImports(List<string> l)
        {
            // A null or empty list adds nothing.
            if (l != null && l.Count > 0)
            {
                imports.AddRange(l);
            }
        }

        /// <summary>
        /// Finds the first key ending in DotText plus oldv, removes it, and adds it back with every
        /// occurrence of oldv replaced in both key and value. For example, "a.b.Foo" renamed from
        /// Foo to Bar becomes "a.b.Bar", and "Foo.Foo" becomes "Bar.Bar".
        /// </summary>
        internal void RenameDefine(string oldv, string newv)
        {
            string k = Core2.ResourceKeys.EmptyText();
            string v = Core2.ResourceKeys.EmptyText();
            foreach (string item in defines.Keys)
            {
                if (item.EndsWith(Core2.ResourceKeys.DotText() + oldv))
                {
                    k = item;
                    v = defines[item];
                    defines.Remove(item);
                    // The break stops the loop at the first match, so at most one entry is
                    // renamed.
                    break;
                }
            }
            // With no match, k is still empty and nothing is added.
            if (!string.IsNullOrEmpty(k))
            {
                string nk = k.Replace(oldv, newv);
                string nv = v.Replace(oldv, newv);
                AddDefine(nk, nv);
            }
        }

        internal void RemoveDefine(string str)
        {
            // Only the first key ending in DotText plus str is removed.
            foreach (string item in defines.Keys)
            {
                if (item.EndsWith(Core2.ResourceKeys.DotText() + str))
                {
                    defines.Remove(item);
                    break;
                }
            }
        }

        internal void AppendBuilder(StringBuilder str)
        {
            body.Append(str);
        }

        internal void InsertAtStart(string value)
        {
            // Inserts at the start of body; the text still comes after header in ToString.
            body.Insert(0, value);
        }

        internal string GetPackageName()
        {
            return packageName;
        }

        internal void SetPackageName(string value)
        {
            packageName = value;
        }

        internal void WriteNameSeparator()
        {
            WriteString(Core2.ResourceKeys.DotText());
        }

        internal void WriteLeadingSpace()
        {
            WriteString(Core2.ResourceKeys.LeadingSpaceText());
        }

        internal void WriteQuote()
        {
            WriteString(Core2.ResourceKeys.QuoteText());
        }

        internal void WriteGenericOpen()
        {
            WriteString(Core2.ResourceKeys.GenericOpenText());
        }

        internal void WriteGenericClose()
        {
            WriteString(Core2.ResourceKeys.GenericCloseText());
        }

        internal void WriteWinPhpHeader()
        {
            // Only WinPHP writes PhpHeaderText and a line end into header. Every call appends them
            // again.
            if (Language == LanguageType.WinPHP)
            {
                header.Append(Core2.ResourceKeys.PhpHeaderText());
                header.AppendLine(Core2.ResourceKeys.EmptyText());
            }
        }

        /// <summary>
        /// Every language not listed here counts as dynamic, including Python and DallaRen.
        /// </summary>
        internal bool IsDynamicLanguage()
        {
            if (Language == LanguageType.WinPHP|| Language == LanguageType.WeiXinJson || Language == LanguageType.WeiXinCss || Language == LanguageType.WeiXinHtml ||
                Language == LanguageType.WeiXinScript || Language == LanguageType.WinWPF || Language == LanguageType.WinCSharp || Language == LanguageType.WinJava
                 || Language == LanguageType.WebVueScript || Language == LanguageType.WebReactScript)
            {
                return false;
            }
            return true;
        }

        internal string GetNamespaceSeparator()
        {
            // WinPHP gets DotText; every other language gets NamespaceSeparatorText.
            if (Language == LanguageType.WinPHP)
            {
                return Core2.ResourceKeys.DotText();
            }
            return Core2.ResourceKeys.NamespaceSeparatorText();
        }

        internal void WriteBlockTerminators()
        {
            // The close terminator comes first, then the alternate separator.
            WriteCloseTerminator();
            WriteAlternateSeparator();
        }

        internal void WriteStatementSeparator()
        {
            // WinPHP writes PhpStatementSeparator and every other language writes DotText.
            // WriteEndSeparator below produces the same output.
            if (Language == LanguageType.WinPHP)
            {
                WriteString(Core2.ResourceKeys.PhpStatementSeparator());
                return;
            }
            WriteString(Core2.ResourceKeys.DotText());
        }

        internal string GetStatementSeparator()
        {
            if (Language == LanguageType.WinPHP)
            {
                return Core2.ResourceKeys.PhpStatementSeparator();
            }
            return Core2.ResourceKeys.DotText();
        }

        internal void WriteEndSeparator()
        {
            if (Language == LanguageType.WinPHP)
            {
                WriteString(Core2.ResourceKeys.PhpStatementSeparator());
                return;
            }
            WriteString(Core2.ResourceKeys.DotText());
        }

        internal void WriteAlternateSeparator()
        {
            // WinPHP uses PhpAlternateSeparator; every other language uses DotText.
            if (Language == LanguageType.WinPHP)
            {
                WriteString(Core2.ResourceKeys.PhpAlternateSeparator());
                return;
            }
            WriteString(Core2.ResourceKeys.DotText());
        }

        internal string GetAlternateSeparator()
        {
            if (Language == LanguageType.WinPHP)
            {
                return Core2.ResourceKeys.PhpAlternateSeparator();
            }
            return Core2.ResourceKeys.DotText();
        }

        private void WriteCloseTerminator()
        {
            // WinPHP writes PhpBlockTerminator; every other language writes SelfKeyword.
            if (Language == LanguageType.WinPHP)
            {
                WriteString(Core2.ResourceKeys.PhpBlockTerminator());
                return;
            }
            WriteString(Core2.ResourceKeys.SelfKeyword());
        }

        /// <summary>
        /// Generic arguments are appended only for DallaRen, WinJava and WinCSharp. Other languages
        /// get the bare type. For example, "List" with "T" and "U" becomes List, GenericOpen, "T",
        /// Comma, "U", GenericClose.
        /// </summary>
        internal string FormatWithGenerics(string strType, params string[] genlist)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(strType);
            if (Language == LanguageType.DallaRen || Language == LanguageType.WinJava || Language == LanguageType.WinCSharp)
            {
                // A null or empty genlist returns strType unchanged, even for the three listed
                // languages.
                if (genlist != null && genlist.Length > 0)
                {
                    sb.Append(Core2.ResourceKeys.GenericOpenText());
                    sb.Append(string.Join(Core2.ResourceKeys.CommaText(), genlist));
                    sb.Append(Core2.ResourceKeys.GenericCloseText());
                }
            }
            return sb.ToString();
        }

        internal void WriteCSharpKeyword()
        {
            // WinCSharp writes OpenBraceText; every other language writes KeywordText.
            if (Language == LanguageType.WinCSharp)
            {
                WriteString(Core2.ResourceKeys.OpenBraceText());
            }
            else
            {
                WriteString(Core2.ResourceKeys.KeywordText());
            }
        }

        /// <summary>
        /// The wrappers differ only in their arguments. The Declaration and Variant forms use
        /// IfdefDirective, the Attribute forms use IfndefDirective, and the two Empty forms use
        /// EmptyDirective with no devices.
        /// </summary>
        internal virtual void WriteDeclaration(params string[] devices)
        {
            WriteDeclarationCore(Core2.ResourceKeys.IfdefDirective(), Core2.ResourceKeys.DeclarationStart(),
                   Core2.ResourceKeys.DeclarationEnd(), devices);
        }

        internal virtual void WriteAttributeDeclaration(params string[] devices)
        {
            WriteDeclarationCore(Core2.ResourceKeys.IfndefDirective(), Core2.ResourceKeys.DeclarationStart(),
                  Core2.ResourceKeys.DeclarationEnd(), devices);
        }

        internal virtual void WriteEmptyDeclaration()
        {
            WriteDeclarationCore(Core2.ResourceKeys.EmptyDirective(), Core2.ResourceKeys.DeclarationStart(),
                  Core2.ResourceKeys.DeclarationEnd());
        }

        internal virtual void WriteVariantDeclaration(params string[] devices)
        {
            WriteDeclarationCore(Core2.ResourceKeys.IfdefDirective(), Core2.ResourceKeys.VariantStart(),
                 Core2.ResourceKeys.VariantEnd(), devices);
        }

        internal virtual void WriteVariantAttribute(params string[] devices)
        {
            WriteDeclarationCore(Core2.ResourceKeys.IfndefDirective(), Core2.ResourceKeys.VariantStart(),
                   Core2.ResourceKeys.VariantEnd(), devices);
        }

        internal virtual void WriteEmptyVariantDeclaration()
        {
            WriteDeclarationCore(Core2.ResourceKeys.EmptyDirective(), Core2.ResourceKeys.VariantStart(),
                    Core2.ResourceKeys.VariantEnd());
        }

        /// <summary>
        /// Layout: newline, the start text, a space, DirectivePrefix + exportKey, then the optional
        /// device list, a space, the end text and a newline. For example, devices "d1" and "d2" put
        /// "d1" + DeviceSeparator + "d2" after the directive.
        /// </summary>
        internal virtual void WriteDeclarationCore(string exportKey, string exportSingle, string exportMulti, params string[] devices)
        {
            WriteLine();
            WriteString(exportSingle);
            WriteWhiteSpace();
            WriteString(Core2.ResourceKeys.DirectivePrefix() + exportKey);
            // Null or empty devices leave out the list and the space before it. The space before
            // the end text is written in every case.
            if (devices != null && devices.Length > 0)
            {
                string strList = string.Join(Core2.ResourceKeys.DeviceSeparator(), devices);
                WriteWhiteSpace();
                WriteString(strList);
            }
            WriteWhiteSpace();
            WriteString(exportMulti);
            WriteLine();
        }
    }
}
