/*
 * Generates source text for several target languages. Each call appends language-specific
 * fragments to a body buffer, or to a header buffer for imports, and picks every keyword and
 * separator from the writer's Language value. Higher-level writers, such as method bodies,
 * property blocks and multiline string builders, call the small Write helpers in a fixed order, so
 * the tokens come out in that order. Namespaces met while writing are collected in NameSpaceMap,
 * keyed by their joined name, and later become import lines through WriteNamespaceImports or
 * BuildUsingBlock. Autowired field requests are parsed from a pipe-separated config into two
 * dictionaries and appended by WriteAutowiredFields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuanoTec.Sys;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using DallaRen;
using DallaRen.Expressions;
using Utilities;
using DataAccess2;
using App.Localization;
using ResourceKeys = Core2.ResourceKeys;

namespace QuanoTec.Sys.GenCode
{
    /// <summary>
    /// Language is set once through the constructor and then decides the output of nearly every
    /// method below.
    /// </summary>
    public class LanguageWriter : OutPutWriter
    {
        /// <summary>
        /// Keyed by the segments joined with aige. AddNameSpace and MergeNameSpaces insert only
        /// absent keys, so the first ZmNameSpace registered under a name is kept.
        /// </summary>
        internal Dictionary<string, ZmNameSpace> NameSpaceMap = new Dictionary<string, ZmNameSpace>();
        /// <summary>
        /// Filled by AddRawNamespaceComment. WriteNamespaceImports writes each entry verbatim on
        /// its own header line, before any generated import lines, for every language.
        /// </summary>
        public List<string> RawNameSpacesCommentList = new List<string>();
        /// <summary>
        /// Maps field name to class type for config items whose kind equals bdfa.
        /// WriteAutowiredFields writes these under the bdfa attribute.
        /// </summary>
        public Dictionary<string, string> IServiceAutowiredFields = new Dictionary<string, string>();
        /// <summary>
        /// Maps field name to class type for config items of any other kind. WriteAutowiredFields
        /// writes these under the bdfa attribute.
        /// </summary>
        public Dictionary<string, string> AutowiredFields = new Dictionary<string, string>();

        /// <summary>
        /// Leaves Language at its default value, so the type-switching methods take whatever branch
        /// that value selects.
        /// </summary>
        internal LanguageWriter()
        {

        }

        /// <summary>
        /// The only place in this class where Language is assigned. GetJavaDbType relies on it to
        /// get a temporary WinJava writer.
        /// </summary>
        internal LanguageWriter(LanguageType type)
        {
            this.Language = type;
        }

        /// <summary>
        /// Has no body, so NameSpaceMap, RawNameSpacesCommentList and both autowired dictionaries
        /// keep their contents after a call.
        /// </summary>
        internal void Reset()
        {

        }

        /// <summary>
        /// Every language gets a line break, then the ahwc keyword and the name separated by
        /// whitespace. The ahwu access word goes in front only for WinJava, WinCSharp and ZmScript.
        /// </summary>
        internal void BeginStatement(string name)
        {
            this.body.AppendLine(ResourceKeys.ahpr());
            if (this.Language == LanguageType.WinJava || this.Language == LanguageType.WinCSharp
                || this.Language == LanguageType.ZmScript)
            {
                this.body.Append(ResourceKeys.ahwu());
            }
            this.WriteWhiteSpace();
            this.body.Append(ResourceKeys.ahwc());
            this.WriteWhiteSpace();
            this.body.Append(name);
        }

        /// <summary>
        /// The header is written in this order: access word, an optional partial marker, the ahva
        /// keyword and the class name, the base type, then the interfaces. Example for WinJava with
        /// super B and interfaces I1, I2: the name, then ahvo with spaces around it, then B, then
        /// ahvy with spaces around it, then I1 and I2 joined by aixa.
        /// </summary>
        internal void WriteTypeDeclaration(string classname, ModifyFlags m, string super, params string[] interfaces)
        {
            this.body.AppendLine(ResourceKeys.ahpr());
            if (this.Language == LanguageType.WinJava || this.Language == LanguageType.ZmScript 
                || this.Language == LanguageType.WinCSharp || this.Language == LanguageType.ZmScript)
            {
                this.body.Append(ResourceKeys.ahwu());
                // The partial marker is written only when WinCSharp and the Partial flag are both
                // present. Other languages ignore the flag.
                if (this.Language == LanguageType.WinCSharp && m.HasFlag(ModifyFlags.Partial))
                {
                    this.body.Append(ResourceKeys.bjgp());
                }
            }

            // JavaScript writes only bjgq and returns. The class name, super and interfaces are
            // never written for it.
            if (this.Language == LanguageType.JavaScript)
            {
                this.body.Append(ResourceKeys.bjgq());
                return;
            }

            this.WriteWhiteSpace();
            this.body.Append(ResourceKeys.ahva());
            this.WriteWhiteSpace();
            this.body.Append(classname);
            // Java, ZmScript and PHP name the base type after the ahvo keyword with spaces around
            // it. C# appends aiyi directly, with no spacing.
            if (!string.IsNullOrEmpty(super))
            {
                if (this.Language == LanguageType.WinJava || this.Language == LanguageType.ZmScript
                    || this.Language == LanguageType.WinPHP || this.Language == LanguageType.ZmScript)
                {
                    this.WriteWhiteSpace();
                    this.body.Append(ResourceKeys.ahvo());
                    this.WriteWhiteSpace();
                }
                else
                {
                    this.body.Append(ResourceKeys.aiyi());
                }
                this.body.Append(super);
            }
            // A null or empty interfaces array writes nothing more. The header then ends after the
            // base type, or after the name if there is no base type.
            if (interfaces != null && interfaces.Count() > 0)
            {
                // C# continues the base list with aixa, or opens it with aiyi when there is no base
                // type. The other languages open a separate interface clause with spaces around ahvy.
                if (this.Language == LanguageType.WinCSharp)
                {
                    this.body.Append(string.IsNullOrEmpty(super) ? ResourceKeys.aiyi() : ResourceKeys.aixa());
                }
                else
                {
                    this.WriteWhiteSpace();
                    this.body.Append(ResourceKeys.ahvy());
                    this.WriteWhiteSpace();
                }
                // A single interface is written without any aixa separator.
                this.body.Append(string.Join(ResourceKeys.aixa(), interfaces));
            }
        }

        /// <summary>
        /// Always passes ModifyFlags.None, so this path never emits the C# partial marker.
        /// </summary>
        internal void WriteTypeHeader(string classname, string super, params string[] interfaces)
        {
            this.WriteTypeDeclaration(classname, ModifyFlags.None, super, interfaces);
        }

        /// <summary>
        /// PHP puts ajsg in front and also uses it between segments. Every other language joins
        /// with aige and adds no leading token. Example: segments A and B give ajsg A ajsg B under
        /// PHP.
        /// </summary>
        internal string GetNameSpaceReference(ZmNameSpace ns)
        {
            if (this.Language == LanguageType.WinPHP)
            {
                return ResourceKeys.ajsg() + ns.JoinAll(ResourceKeys.ajsg());
            }
            return ns.JoinAll(ResourceKeys.aige());
        }

        /// <summary>
        /// The prefix depends only on whether Language is WinPHP: bjgr for PHP, apzi otherwise.
        /// </summary>
        internal string QualifyName(string name)
        {
            if (this.Language == LanguageType.WinPHP)
            {
                return ResourceKeys.bjgr() + name;
            }
            return ResourceKeys.apzi() + name;
        }

        /// <summary>
        /// BuildQualifiedCall uses this for static calls. Instance calls use GetAlternateSeparator
        /// instead.
        /// </summary>
        internal string GetNameSeparator()
        {
            if (this.Language == LanguageType.WinPHP)
            {
                return ResourceKeys.ahqi();
            }
            return ResourceKeys.aige();
        }

        /// <summary>
        /// The result is ahpr for every language except WinPHP, which gets bjgs.
        /// </summary>
        internal string GetLineTerminator()
        {
            if (this.Language == LanguageType.WinPHP)
            {
                return ResourceKeys.bjgs();
            }
            return ResourceKeys.ahpr();
        }

        /// <summary>
        /// Only PHP prefixes the name with bjgt. Other languages get the input back unchanged,
        /// including null.
        /// </summary>
        internal string GetVariablePrefix(string buildString)
        {
            if (this.Language == LanguageType.WinPHP)
            {
                return ResourceKeys.bjgt() + buildString;
            }
            return buildString;
        }

        /// <summary>
        /// BuildQualifiedCall and WriteCallWithSuffix write this value before the call when a null
        /// callback placeholder is wanted.
        /// </summary>
        internal string GetEmptyValue()
        {
            if (this.Language == LanguageType.WinPHP)
            {
                return ResourceKeys.aiyu();
            }
            return ResourceKeys.ahxj();
        }

        internal void WriteStringLine(string content)
        {
            this.WriteString(content);
            this.WriteLine();
        }

        /// <summary>
        /// The builder is turned into text once, so later changes to it do not reach this writer.
        /// </summary>
        internal void WriteBuilder(StringBuilder str)
        {
            this.WriteString(str.ToString());
        }

        /// <summary>
        /// Copies only the other writer's text. Its NameSpaceMap is not merged; MergeNameSpaces
        /// must be called for that.
        /// </summary>
        internal void AppendWriter(LanguageWriter str)
        {
            this.WriteString(str.ToString());
        }

        internal void WriteKeyValue(string leftValue, string rightValue)
        {
            this.WriteString(leftValue);
            this.WriteAlternateSeparator();
            this.WriteString(rightValue);
        }

        /// <summary>
        /// The string form of WriteKeyValue. It returns the joined text and writes nothing.
        /// </summary>
        internal string JoinKeyValue(string leftValue, string rightValue)
        {
            return leftValue + this.GetAlternateSeparator() + rightValue;
        }

        /// <summary>
        /// Writes assignment, the alternate separator, name, the type separator, the content and a
        /// semicolon. aiww is added on both sides of content only when forced; the content itself
        /// is not escaped.
        /// </summary>
        internal void WriteQuotedAssignment(string assignment, string name, string content, bool forceWrapQuoteSymbal = false)
        {
            this.WriteString(assignment);
            this.WriteAlternateSeparator();
            this.WriteString(name);
            this.WriteTypeSeparator();
            if (forceWrapQuoteSymbal)
            {
                this.WriteString(ResourceKeys.aiww());
            }
            this.WriteString(content);
            if (forceWrapQuoteSymbal)
            {
                this.WriteString(ResourceKeys.aiww());
            }
            this.WriteSemicolon();
        }

        /// <summary>
        /// Ignores Language. NA, VARCHAR, TEXT, CHAR and any value not listed all map to aipx, and
        /// DATE and DATETIME share ajbp. Every branch assigns a value, so the starting value is
        /// never returned.
        /// </summary>
        internal static string MapDbTypeName(DbCommonDataType common)
        {
            string returnstr = ResourceKeys.ahpr();
            switch (common)
            {
                case DbCommonDataType.NA:
                case DbCommonDataType.VARCHAR:
                case DbCommonDataType.TEXT:
                case DbCommonDataType.CHAR:
                    returnstr = ResourceKeys.aipx();
                    break;
                case DbCommonDataType.INT:
                    returnstr = ResourceKeys.ajad();
                    break;
                case DbCommonDataType.BIGINT:
                    returnstr = ResourceKeys.ajbt();
                    break;
                case DbCommonDataType.NUMERIC:
                    returnstr = ResourceKeys.ajbq();
                    break;
                case DbCommonDataType.DECIMAL:
                    returnstr = ResourceKeys.ajbr();
                    break;
                case DbCommonDataType.BOOL:
                    returnstr = ResourceKeys.ajbu();
                    break;
                case DbCommonDataType.LOB:
                    returnstr = ResourceKeys.ajbn();
                    break;
                case DbCommonDataType.DATE:
                case DbCommonDataType.DATETIME:
                    returnstr = ResourceKeys.ajbp();
                    break;
                default:
                    returnstr = ResourceKeys.aipx();
                    break;
            }
            return returnstr;
        }

        /// <summary>
        /// Delegates to the static mapping, so unlike GetDbTypeSpelling the result does not change
        /// with Language or nullability.
        /// </summary>
        internal string GetDbTypeName(DbCommonDataType common)
        {
            return MapDbTypeName(common);
        }

        /// <summary>
        /// Maps a type name to the non-nullable spelling for the current language through
        /// GetDbTypeSpelling. ajbc, ajaw and unrecognised names come back unchanged. Example: aizl
        /// maps through VARCHAR to aipx under WinJava and to aizl under the other languages.
        /// </summary>
        internal string NormalizeTypeName(string typename)
        {
            string returnstr = ResourceKeys.ahpr();
            if (typename == ResourceKeys.ajbc() || typename == ResourceKeys.ajaw())
            {
                returnstr = typename;
            }
            else if (typename == ResourceKeys.aipx() || typename == ResourceKeys.aizl() || typename == ResourceKeys.avqi())
            {
                returnstr = this.GetDbTypeSpelling(DbCommonDataType.VARCHAR, false);
            }
            else if (typename == ResourceKeys.aizk() || typename == ResourceKeys.ajad() || typename == ResourceKeys.ahwb()
                || typename == ResourceKeys.apwg() || typename == ResourceKeys.ajbt() || typename == ResourceKeys.ahwg())
            {
                returnstr = this.GetDbTypeSpelling(DbCommonDataType.INT, false);
            }
            else if (typename == ResourceKeys.bjgu() || typename == ResourceKeys.aiib() || typename == ResourceKeys.ajbp()
                || typename == ResourceKeys.aizm())
            {
                returnstr = this.GetDbTypeSpelling(DbCommonDataType.DATETIME, false);
            }
            else if (typename == ResourceKeys.ahvj() || typename == ResourceKeys.ajbq() || typename == ResourceKeys.akrq()
                || typename == ResourceKeys.ajbl() || typename == ResourceKeys.ahvs() || typename == ResourceKeys.ajbs())
            {
                returnstr = this.GetDbTypeSpelling(DbCommonDataType.NUMERIC, false);
            }
            else if (typename == ResourceKeys.aksv() || typename == ResourceKeys.avps() || typename == ResourceKeys.aizj()
                || typename == ResourceKeys.akrw())
            {
                returnstr = this.GetDbTypeSpelling(DbCommonDataType.BOOL, false);
            }
            else
            {
                returnstr = typename;
            }
            return returnstr;
        }

        /// <summary>
        /// Maps type names to a fixed set of keys that does not depend on Language, and sends
        /// unmatched names to benf. It accepts more input spellings than NormalizeTypeName, such as
        /// aipu, aipm, aibu, akrs and aino.
        /// </summary>
        internal string MapToLanguageType(string typename)
        {
            string returnstr = ResourceKeys.ahpr();
            if (typename == ResourceKeys.ajaw())
            {
                returnstr = ResourceKeys.ajax();
            }
            else if (typename == ResourceKeys.ajbc())
            {
                returnstr = ResourceKeys.ajbh();
            }
            else if (typename == ResourceKeys.aipx() || typename == ResourceKeys.aizl() || typename == ResourceKeys.avqi()
                || typename == ResourceKeys.aipu() || typename == ResourceKeys.aipm())
            {
                returnstr = ResourceKeys.aqib();
            }
            else if (typename == ResourceKeys.aizk() || typename == ResourceKeys.ajbt() || typename == ResourceKeys.ahwg()
                || typename == ResourceKeys.ajad() || typename == ResourceKeys.aibu() || typename == ResourceKeys.ahwb()
                || typename == ResourceKeys.apwg())
            {
                returnstr = ResourceKeys.beng();
            }
            else if (typename == ResourceKeys.bjgu() || typename == ResourceKeys.akrs() || typename == ResourceKeys.aiib()
                || typename == ResourceKeys.ajbp() || typename == ResourceKeys.aino() || typename == ResourceKeys.aizm())
            {
                returnstr = ResourceKeys.bjgv();
            }
            else if (typename == ResourceKeys.ahvj() || typename == ResourceKeys.ajbq() || typename == ResourceKeys.akrq()
                || typename == ResourceKeys.ajbl() || typename == ResourceKeys.ahvs() || typename == ResourceKeys.ajbs())
            {
                returnstr = ResourceKeys.bjgw();
            }
            else if (typename == ResourceKeys.aksv() || typename == ResourceKeys.aizj() || typename == ResourceKeys.akrw()
                || typename == ResourceKeys.avps())
            {
                returnstr = ResourceKeys.benh();
            }
            else
            {
                returnstr = ResourceKeys.benf();
            }
            return returnstr;
        }

        /// <summary>
        /// Builds a short-lived WinJava writer so that the Java branches of GetDbTypeSpelling are
        /// taken. No state is shared with any other writer.
        /// </summary>
        internal static string GetJavaDbType(DbCommonDataType common, bool isnullable = false)
        {
            LanguageWriter data = new LanguageWriter(LanguageType.WinJava);
            return data.GetDbTypeSpelling(common, isnullable);
        }

        /// <summary>
        /// isnullable picks a separate key for INT, BIGINT, BOOL, NUMERIC, DECIMAL and the date
        /// kinds; string and LOB kinds ignore it. Language matters only for the string, BOOL, date
        /// and default cases. Example: nullable BOOL gives bjgx in every language; non-nullable
        /// BOOL gives aksv for WinJava and aizj otherwise.
        /// </summary>
        internal string GetDbTypeSpelling(DbCommonDataType common, bool isnullable = false)
        {
            string returnstr = ResourceKeys.ahpr();
            switch (common)
            {
                case DbCommonDataType.NA:
                case DbCommonDataType.VARCHAR:
                case DbCommonDataType.TEXT:
                case DbCommonDataType.CHAR:
                    {
                        if (this.Language == LanguageType.WinJava)
                        {
                            returnstr = (ResourceKeys.aipx());
                        }
                        else
                        {
                            returnstr = (ResourceKeys.aizl());
                        }
                    }
                    break;
                case DbCommonDataType.INT:
                    {
                        if (isnullable)
                        {
                            returnstr = (ResourceKeys.ajcl());
                        }
                        else
                        {
                            returnstr = (ResourceKeys.ahwb());
                        }
                    }
                    break;
                case DbCommonDataType.BIGINT:
                    {
                        returnstr = (isnullable ? ResourceKeys.ajcn() : ResourceKeys.ahwg());
                    }
                    break;
                case DbCommonDataType.BOOL:
                    {
                        if (this.Language == LanguageType.WinJava)
                        {
                            returnstr = isnullable ? ResourceKeys.bjgx() : ResourceKeys.aksv();
                        }
                        else
                        {
                            returnstr = isnullable ? ResourceKeys.bjgx() : ResourceKeys.aizj();
                        }
                    }
                    break;
                case DbCommonDataType.NUMERIC:
                    {
                        returnstr = (isnullable ? ResourceKeys.ajcf() : ResourceKeys.ahvj());
                    }
                    break;
                case DbCommonDataType.DECIMAL:
                    {
                        returnstr = (isnullable ? ResourceKeys.ajcr() : ResourceKeys.ajbm());
                    }
                    break;
                case DbCommonDataType.LOB:
                    {
                        returnstr = ResourceKeys.ajbn();
                    }
                    break;
                case DbCommonDataType.DATE:
                case DbCommonDataType.DATETIME:
                    {
                        if (this.Language == LanguageType.WinJava)
                        {
                            returnstr = (isnullable ? ResourceKeys.bjgy() : ResourceKeys.bjgu());
                        }
                        else
                        {
                            returnstr = (isnullable ? ResourceKeys.bjgy() : ResourceKeys.ajbp());
                        }
                    }
                    break;
                default:
                    {
                        if (this.Language == LanguageType.WinJava)
                        {
                            returnstr = (ResourceKeys.aipx());
                        }
                        else
                        {
                            returnstr = (ResourceKeys.aizl());
                        }
                    }
                    break;
            }
            return returnstr;
        }

        /// <summary>
        /// WinJava, WinCSharp and WinPHP get ahws followed by a space. JavaScript and ZmScript get
        /// nothing.
        /// </summary>
        internal void WritePublicModifier()
        {
            if (this.Language == LanguageType.WinJava || this.Language == LanguageType.WinCSharp
                || this.Language == LanguageType.WinPHP)
            {
                this.body.Append(ResourceKeys.ahws());
                this.WriteWhiteSpace();
            }
        }

        /// <summary>
        /// Writes exactly the same output as WritePublicModifier for every language.
        /// </summary>
        internal void WriteAccessModifier()
        {
            if (this.Language == LanguageType.WinJava || this.Language == LanguageType.WinCSharp
                || this.Language == LanguageType.WinPHP)
            {
                this.body.Append(ResourceKeys.ahws());
                this.WriteWhiteSpace();
            }
        }

        /// <summary>
        /// Uses ahws as the access word. WriteInternalDeclaration differs only by passing ahwu.
        /// </summary>
        internal void WriteFieldDeclaration(string fieldName, string datatype, string comment, bool withReadOnly = false, LanguageModifiers m = LanguageModifiers.None)
        {
            this.WriteMemberDeclaration(fieldName, datatype, ResourceKeys.ahws(), comment, withReadOnly, m);
        }

        internal void WriteInternalDeclaration(string fieldName, string datatype, string comment, bool withReadOnly = false, LanguageModifiers m = LanguageModifiers.None)
        {
            this.WriteMemberDeclaration(fieldName, datatype, ResourceKeys.ahwu(), comment, withReadOnly, m);
        }

        /// <summary>
        /// Writes in order: the doc comment (skipped when comment is empty), a line break, the
        /// access word, an optional bjgz, the override modifier, the type for typed languages, and
        /// the variable name. It ends with a semicolon for statement languages and a comma for the
        /// rest.
        /// </summary>
        internal void WriteMemberDeclaration(string fieldName, string datatype, string accessword, string comment, bool withReadOnly = false, LanguageModifiers m = LanguageModifiers.None)
        {
            this.WriteDocComment(comment, null, Array.Empty<string>());
            this.WriteLine();
            if (this.Language == LanguageType.WinJava || this.Language == LanguageType.WinCSharp 
                || this.Language == LanguageType.ZmScript || this.Language == LanguageType.WinPHP)
            {
                this.body.Append(accessword);
                this.WriteWhiteSpace();
            }
            if (withReadOnly)
            {
                // bjgz is appended with no whitespace added after it here.
                this.body.Append(ResourceKeys.bjgz());
            }
            this.WriteModifier(m);
            // Only WinJava, WinCSharp and ZmScript write the datatype. PHP and JavaScript
            // declarations carry the name alone.
            if (this.Language == LanguageType.WinJava || this.Language == LanguageType.WinCSharp || this.Language == LanguageType.ZmScript)
            {
                this.body.Append(datatype);
                this.WriteWhiteSpace();
            }
            string variable = this.GetVariable(fieldName);
            this.WriteString(variable);

            // The four listed languages end the member with a semicolon and return. Any other
            // language, such as JavaScript, ends it with a comma.
            if (this.Language == LanguageType.WinJava || this.Language == LanguageType.WinCSharp ||
                this.Language == LanguageType.WinPHP || this.Language == LanguageType.ZmScript)
            {
                this.WriteSemicolon();
                return;
            }
            this.WriteComma();
        }

        /// <summary>
        /// Writes nothing when the value is null or empty. Otherwise the text is placed between
        /// ahrd and ahre.
        /// </summary>
        internal void WriteBracketedValue(string comment)
        {
            if (!string.IsNullOrEmpty(comment))
            {
                this.WriteString(ResourceKeys.ahrd());
                this.WriteString(comment);
                this.WriteString(ResourceKeys.ahre());
            }
        }

        /// <summary>
        /// Unlike WriteMemberDeclaration, this ignores Language: every language gets ahwu, the
        /// type, the name and the bjha terminator.
        /// </summary>
        internal void WriteAnnotationEntry(string memberName, string datatype)
        {
            this.WriteLine();
            this.body.Append(ResourceKeys.ahwu());
            this.WriteWhiteSpace();
            this.body.Append(datatype);
            this.WriteWhiteSpace();
            this.WriteString(memberName);
            this.WriteString(ResourceKeys.bjha());
        }

        /// <summary>
        /// keyvaluesAnnotation must hold an even number of strings, or WriteAttributeList throws
        /// before anything is written.
        /// </summary>
        internal void WriteAnnotatedMember(string memberName, string datatype, string annotation, bool wrapQuote, params string[] keyvaluesAnnotation)
        {
            this.WriteAttributeList(annotation, wrapQuote, keyvaluesAnnotation);
            this.WriteAnnotationEntry(memberName, datatype);
        }

        internal void WriteAnnotatedProperty(string memberName, string datatype, string comment, string annotation, bool wrapQuote, params string[] keyvaluesAnnotation)
        {
            this.WriteDocComment(comment, null, Array.Empty<string>());
            this.WriteLine();
            this.WriteAnnotatedMember(memberName, datatype, annotation, wrapQuote, keyvaluesAnnotation);
        }

        /// <summary>
        /// Writes two methods. The first, named ahym plus memberName, has an empty parameter list
        /// and writes fieldName in its body. The second, named ahyn plus memberName, takes one
        /// parameter and assigns it to fieldName with ahyg. Access word, ahvu keyword and types
        /// vary by language as in the other method writers.
        /// </summary>
        internal void WritePropertyBlock(string memberName, string fieldName, string datatype, string comment)
        {
            this.WriteDocComment(comment, null, Array.Empty<string>());
            this.WriteLine();
            if (this.Language == LanguageType.WinJava || this.Language == LanguageType.WinCSharp 
                || this.Language == LanguageType.ZmScript || this.Language == LanguageType.WinPHP)
            {
                this.body.Append(ResourceKeys.ahwu());
                this.WriteWhiteSpace();
            }
            if (this.Language == LanguageType.JavaScript || this.Language == LanguageType.WinPHP)
            {
                this.body.Append(ResourceKeys.ahvu());
                this.WriteWhiteSpace();
            }
            if (this.Language == LanguageType.WinJava || this.Language == LanguageType.WinCSharp || this.Language == LanguageType.ZmScript)
            {
                this.body.Append(datatype);
                this.WriteWhiteSpace();
            }
            this.WriteString(ResourceKeys.ahym() + memberName);
            this.WriteExtendsStart();
            this.WriteExtendsEnd();
            this.WriteClosingToken();
            this.WriteLine();
            this.WritePublicMethodHead();
            this.WriteWhiteSpace();
            this.WriteBlockTerminators();
            this.WriteString(fieldName);
            this.WriteSemicolon();
            this.WriteLine();
            this.WriteEndToken();
            // A comma follows each generated method only for languages outside the four statement
            // languages.
            if (this.Language != LanguageType.WinJava && this.Language != LanguageType.ZmScript
                && this.Language != LanguageType.WinCSharp && this.Language != LanguageType.WinPHP)
            {
                this.WriteComma();
            }
            this.WriteLine();
            // The comment is written again here between ahrd and ahre, between the two generated
            // methods.
            this.WriteBracketedValue(comment);
            this.WriteLine();
            if (this.Language == LanguageType.WinJava || this.Language == LanguageType.ZmScript
                || this.Language == LanguageType.WinCSharp || this.Language == LanguageType.WinPHP)
            {
                this.body.Append(ResourceKeys.ahwu());
                this.WriteWhiteSpace();
            }
            if (this.Language == LanguageType.JavaScript || this.Language == LanguageType.WinPHP)
            {
                this.body.Append(ResourceKeys.ahvu());
                this.WriteWhiteSpace();
            }
            if (this.Language == LanguageType.WinJava || this.Language == LanguageType.ZmScript || this.Language == LanguageType.WinCSharp)
            {
                this.body.Append(ResourceKeys.ahxr());
                this.WriteWhiteSpace();
            }
            // The parameter name is built from ajvg plus memberName and is used both in the
            // parameter list and on the right of the assignment.
            string variable = this.GetVariable(ResourceKeys.ajvg() + memberName);
            this.WriteString(ResourceKeys.ahyn() + memberName);
            this.WriteExtendsStart();
            if (this.Language == LanguageType.WinJava || this.Language == LanguageType.ZmScript || this.Language == LanguageType.WinCSharp)
            {
                this.WriteString(datatype);
                this.WriteWhiteSpace();
            }
            this.WriteString(variable);
            this.WriteExtendsEnd();
            this.WriteClosingToken();
            this.WriteLine();
            this.WriteWhiteSpace();
            this.WriteBlockTerminators();
            this.WriteString(fieldName);
            this.WriteString(ResourceKeys.ahyg());
            this.WriteString(variable);
            this.WriteSemicolon();
            this.WriteLine();
            this.WriteEndToken();
            if (this.Language != LanguageType.WinJava && this.Language != LanguageType.ZmScript
                && this.Language != LanguageType.WinCSharp && this.Language != LanguageType.WinPHP)
            {
                this.WriteComma();
            }
        }

        /// <summary>
        /// Writes ahwv for every language. WritePropertyBlock uses it after the first method's
        /// header.
        /// </summary>
        private void WritePublicMethodHead()
        {
            this.WriteString(ResourceKeys.ahwv());
        }

        /// <summary>
        /// Writes ahwu for the four statement languages, ahvu for JavaScript and PHP, and bjhb for
        /// PHP. The method name is written only for WinJava, WinCSharp and ZmScript.
        /// </summary>
        internal void WriteMethodPrefix(string methodName, string returnType)
        {
            if (this.Language == LanguageType.WinJava || this.Language == LanguageType.WinCSharp
                || this.Language == LanguageType.WinPHP || this.Language == LanguageType.ZmScript)
            {
                this.body.Append(ResourceKeys.ahwu());
                this.WriteWhiteSpace();
            }
            if (this.Language == LanguageType.JavaScript || this.Language == LanguageType.WinPHP)
            {
                this.body.Append(ResourceKeys.ahvu());
                this.WriteWhiteSpace();
            }
            if (this.Language == LanguageType.WinPHP)
            {
                this.body.Append(ResourceKeys.bjhb());
                this.WriteWhiteSpace();
            }
            if (this.Language == LanguageType.WinJava || this.Language == LanguageType.WinCSharp || this.Language == LanguageType.ZmScript)
            {
                this.WriteString(methodName);
            }
        }

        /// <summary>
        /// The base-argument call goes in different places by language. For C# it is appended to
        /// the signature line after aiyi and the var keyword. For Java and PHP it is written as its
        /// own statement after the closing token and a line break. JavaScript and ZmScript get no
        /// base call.
        /// </summary>
        internal void WriteMethodSignature(string methodName, string returnType, ParamInfo[] arguments, ParamInfo[] baseArguments)
        {
            this.WriteMethodPrefix(methodName, returnType);
            this.WriteArgumentList(arguments);
            string keyword = this.GetVarKeyword();
            if (this.Language == LanguageType.WinCSharp)
            {
                this.body.Append(ResourceKeys.aiyi());
                this.body.Append(keyword);
                this.WriteArgumentList(baseArguments);
                this.WriteWhiteSpace();
            }
            this.WriteClosingToken();
            this.WriteLine();
            if (this.Language == LanguageType.WinJava || this.Language == LanguageType.WinPHP)
            {
                this.body.Append(keyword);
                if (this.Language == LanguageType.WinPHP)
                {
                    // PHP separates the keyword from bjhb with the statement separator before the
                    // base arguments.
                    this.WriteStatementSeparator();
                    this.body.Append(ResourceKeys.bjhb());
                }
                this.WriteArgumentList(baseArguments);
                this.WriteSemicolon();
                this.WriteLine();
            }
        }

        /// <summary>
        /// Writes a declaration that ends in a semicolon and has no body. The ahwu access word is
        /// written for Java, PHP and ZmScript but not for C#.
        /// </summary>
        internal void WriteMethodWithParameters(string methodname, FunctionDef[] aParams, string eType, string comment, LanguageModifiers m = LanguageModifiers.None)
        {
            this.WriteDocComment(comment, null, Array.Empty<string>());
            this.WriteLine();
            if (this.Language == LanguageType.WinJava || this.Language == LanguageType.WinPHP || this.Language == LanguageType.ZmScript)
            {
                this.body.Append(ResourceKeys.ahwu());
                this.WriteWhiteSpace();
            }
            this.WriteModifier(m);
            if (this.Language == LanguageType.WinJava || this.Language == LanguageType.WinCSharp || this.Language == LanguageType.ZmScript)
            {
                this.body.Append(eType);
                this.WriteWhiteSpace();
            }
            if (this.Language == LanguageType.JavaScript || this.Language == LanguageType.WinPHP)
            {
                this.body.Append(ResourceKeys.ahvu());
                this.WriteWhiteSpace();
            }
            this.WriteString(methodname);
            this.WritePublicMethodParameterTypes(aParams);
            this.WriteSemicolon();
        }

        /// <summary>
        /// Uses ahwu as the access word. WriteInterfaceMethod uses ahwt and WriteStaticMethod uses
        /// ahws; otherwise all three behave the same.
        /// </summary>
        internal void WriteFullMethod(string methodname, FunctionDef[] aParams, string eType, string comment, LanguageModifiers m = LanguageModifiers.None, bool func = false, List<string> typeParams = null, string returnComment = null)
        {
            this.WriteMethodBody(ResourceKeys.ahwu(), methodname, aParams, eType, comment, m, func, typeParams, returnComment);
        }

        internal void WriteInterfaceMethod(string methodname, FunctionDef[] aParams, string eType, string comment, LanguageModifiers m = LanguageModifiers.None, bool func = false, List<string> typeParams = null, string returnComment = null)
        {
            this.WriteMethodBody(ResourceKeys.ahwt(), methodname, aParams, eType, comment, m, func, typeParams, returnComment);
        }

        internal void WriteStaticMethod(string methodname, FunctionDef[] aParams, string eType, string comment, LanguageModifiers m = LanguageModifiers.None, bool func = false, List<string> typeParams = null, string returnComment = null)
        {
            this.WriteMethodBody(ResourceKeys.ahws(), methodname, aParams, eType, comment, m, func, typeParams, returnComment);
        }

        /// <summary>
        /// Writes in order: a line break, the parameter doc comment, a line break, Java's override
        /// annotation, the access word, the modifier, an optional bjgz, the return type,
        /// JavaScript/PHP's ahvu, the type parameters, the name and the parameter list. It does not
        /// close the method; WriteMethodEnd and WriteMethodWithBase add the closing token.
        /// </summary>
        internal void WriteMethodBody(string accessword, string methodname, FunctionDef[] aParams, string eType, string comment, LanguageModifiers m = LanguageModifiers.None, bool func = false, List<string> typeParams = null, string returnComment = null)
        {
            this.WriteLine();
            this.WriteParameterList(comment, returnComment, aParams);
            this.WriteLine();
            this.WriteOverrideAnnotation(m);
            if (this.Language == LanguageType.WinJava || this.Language == LanguageType.WinCSharp 
                || this.Language == LanguageType.WinPHP || this.Language == LanguageType.ZmScript)
            {
                this.body.Append(accessword);
                this.WriteWhiteSpace();
            }
            this.WriteModifier(m);
            if (func)
            {
                this.body.Append(ResourceKeys.bjgz());
            }
            if (this.Language == LanguageType.WinJava || this.Language == LanguageType.WinCSharp || this.Language == LanguageType.ZmScript)
            {
                this.body.Append(eType);
                this.WriteWhiteSpace();
            }

            if (this.Language == LanguageType.JavaScript || this.Language == LanguageType.WinPHP)
            {
                this.body.Append(ResourceKeys.ahvu());
                this.WriteWhiteSpace();
            }

            // Java places the type parameter list before the method name. C# and ZmScript place it
            // after the name, below.
            if (typeParams != null && typeParams.Count > 0 && this.Language == LanguageType.WinJava)
            {
                this.WriteNameList(typeParams);
            }

            this.WriteString(methodname);

            if (typeParams != null && typeParams.Count > 0)
            {
                if (this.Language == LanguageType.WinCSharp || this.Language == LanguageType.ZmScript)
                {
                    this.WriteNameList(typeParams);
                }
            }

            this.WritePublicMethodParameterTypes(aParams);
        }

        /// <summary>
        /// Flattens the parameters into name/DefaultValue pairs, and DefaultValue becomes the
        /// description in the doc comment. Example: two parameters produce four strings. A null or
        /// empty array writes a comment with no parameter lines.
        /// </summary>
        internal void WriteParameterList(string comment, string returnComment, FunctionDef[] aParams)
        {
            List<string> paramStrings = new List<string>();
            if (aParams != null && aParams.Length != 0)
            {
                foreach (FunctionDef param in aParams)
                {
                    paramStrings.Add(param.Name);
                    paramStrings.Add(param.DefaultValue);
                }
            }
            this.WriteDocComment(comment, returnComment, paramStrings.ToArray());
        }

        /// <summary>
        /// Writes nothing at all when comment is null or empty, even if parameters or a return
        /// comment are given. Entries are taken in pairs, and the loop bound drops a trailing odd
        /// entry. Example: with five entries, i takes 0 and 2, and entry 4 is ignored.
        /// </summary>
        internal void WriteDocComment(string comment, string returnComment, params string[] funParamStringList)
        {
            if (string.IsNullOrEmpty(comment))
            {
                return;
            }
            this.WriteLine();
            this.WriteString(ResourceKeys.aukw());
            this.WriteLine();
            this.WriteString(ResourceKeys.ajsi());
            this.WriteString(comment);
            this.WriteLine();
            if (funParamStringList != null && funParamStringList.Length != 0)
            {
                for (int i = 0; i < funParamStringList.Length - 1; i += 2)
                {
                    string name = funParamStringList[i];
                    string description = funParamStringList[i + 1];
                    // A blank or whitespace description is replaced by aiym, so every parameter
                    // line pair is still written.
                    if (string.IsNullOrWhiteSpace(description))
                    {
                        description = ResourceKeys.aiym();
                    }
                    this.WriteString(ResourceKeys.bjhc());
                    this.WriteString(name);
                    this.WriteLine();
                    this.WriteString(ResourceKeys.bjhd());
                    this.WriteString(description);
                    this.WriteLine();
                }
            }
            // The return section appears only when returnComment has non-whitespace text.
            if (!string.IsNullOrWhiteSpace(returnComment))
            {
                this.WriteString(ResourceKeys.bjhe());
                this.WriteString(returnComment);
                this.WriteLine();
            }
            this.WriteString(ResourceKeys.ahre());
        }

        /// <summary>
        /// Passes ahpr as the return comment and no parameter pairs, so only the summary section
        /// depends on the input.
        /// </summary>
        internal void WriteDocSummary(string comment)
        {
            this.WriteDocComment(comment, ResourceKeys.ahpr(), Array.Empty<string>());
        }

        /// <summary>
        /// Adds the closing token right after the parameter list, with nothing written in between.
        /// </summary>
        internal void WriteMethodEnd(string methodname, FunctionDef[] aParams, string eType, string comment, LanguageModifiers m = LanguageModifiers.None, bool func = false, List<string> typeParams = null, string returnComment = null)
        {
            this.WriteFullMethod(methodname, aParams, eType, comment, m, func, typeParams, returnComment);
            this.WriteClosingToken();
        }

        /// <summary>
        /// Places the exception clause from WriteNewExceptionDefine between the parameter list and
        /// the closing token. exceptionClass defaults to BaseException.
        /// </summary>
        internal void WriteMethodWithBase(string methodname, FunctionDef[] aParams, string eType, string comment, LanguageModifiers m = LanguageModifiers.None, bool func = false, List<string> typeParams = null, string returnComment = null, string exceptionClass = "BaseException")
        {
            this.WriteFullMethod(methodname, aParams, eType, comment, m, func, typeParams, returnComment);
            this.WriteNewExceptionDefine(exceptionClass);
            this.WriteClosingToken();
        }

        /// <summary>
        /// Writes bjhf, then the exception class name, then aiym. No language check is made.
        /// </summary>
        private void WriteNewExceptionDefine(string exceptionClass = "BaseException")
        {
            this.WriteString(ResourceKeys.bjhf());
            this.WriteString(exceptionClass);
            this.WriteString(ResourceKeys.aiym());
        }

        /// <summary>
        /// Only an Override modifier under WinJava produces the aizc line above the method. C# and
        /// ZmScript get their override keyword from WriteModifier instead.
        /// </summary>
        private void WriteOverrideAnnotation(LanguageModifiers m)
        {
            if (m == LanguageModifiers.Override && this.Language == LanguageType.WinJava)
            {
                this.WriteString(ResourceKeys.aizc());
                this.WriteLine();
            }
        }

        /// <summary>
        /// Passes true, so each value is wrapped in aiww. WriteAttribute passes false and leaves
        /// values as given.
        /// </summary>
        internal void WriteSimpleAttribute(string annotationstr, params string[] keyvalues)
        {
            this.WriteAttributeList(annotationstr, true, keyvalues);
        }

        internal void WriteAttribute(string annotationstr, params string[] keyvalues)
        {
            this.WriteAttributeList(annotationstr, false, keyvalues);
        }

        /// <summary>
        /// An odd number of keyvalues throws with the bjhg message before anything is written. Each
        /// pair becomes one NamedParamInfo with the wrap flag applied.
        /// </summary>
        internal void WriteAttributeList(string annotationstr, bool isWrapQuote, params string[] keyvalues)
        {
            List<NamedParamInfo> nvs = new List<NamedParamInfo>();
            if (keyvalues != null && keyvalues.Length != 0)
            {
                if (keyvalues.Length % 2 != 0)
                {
                    throw (new Exception(ResourceKeys.bjhg()));
                }
                for (int i = 0; i < keyvalues.Length; i += 2)
                {
                    nvs.Add(new NamedParamInfo(keyvalues[i], keyvalues[i + 1], isWrapQuote));
                }
            }
            this.WriteAttributeItems(annotationstr, nvs.ToArray());
        }

        /// <summary>
        /// Only WinJava, WinCSharp and ZmScript write anything, and only when the annotation name
        /// is non-empty. C# writes ajzs, the name, positional values in aiwz/aixb and apxo. Java
        /// and ZmScript write apnz, the name, label-ahyg-value pairs and a trailing space. A null
        /// or empty array writes no parentheses.
        /// </summary>
        internal void WriteAttributeItems(string annotationstr, params NamedParamInfo[] aParams)
        {
            if (string.IsNullOrEmpty(annotationstr))
            {
                return;
            }
            if (this.Language == LanguageType.WinJava || this.Language == LanguageType.WinCSharp || this.Language == LanguageType.ZmScript)
            {
                List<string> TrueArgumentList = new List<string>();
                List<string> LiteralArgumentList = new List<string>();

                bool hasArgs = false;
                if (aParams != null)
                {
                    foreach (var el in aParams)
                    {
                        hasArgs = true;
                        string realvalue = el.Name;
                        // Values flagged IsRequired are wrapped in aiww without escaping. Callers
                        // must escape embedded aiww text beforehand.
                        if (el.IsRequired)
                        {
                            realvalue = ResourceKeys.aiww() + el.Name + ResourceKeys.aiww();
                        }
                        TrueArgumentList.Add(realvalue);
                        LiteralArgumentList.Add(el.Label + ResourceKeys.ahyg() + realvalue);
                    }
                }

                if (this.Language == LanguageType.WinCSharp)
                {
                    this.WriteString(ResourceKeys.ajzs());
                    this.WriteString(annotationstr);
                    if (hasArgs)
                    {
                        this.WriteString(ResourceKeys.aiwz() + string.Join(ResourceKeys.aixa(), TrueArgumentList) + ResourceKeys.aixb());
                    }
                    this.WriteString(ResourceKeys.apxo());
                    return;
                }
                this.WriteString(ResourceKeys.apnz());
                this.WriteString(annotationstr);
                if (hasArgs)
                {
                    this.WriteString(ResourceKeys.aiwz() + string.Join(ResourceKeys.aixa(), LiteralArgumentList) + ResourceKeys.aixb());
                }
                this.WriteWhiteSpace();
            }
        }

        /// <summary>
        /// Only Override has an effect: WinJava writes ahpr, because its annotation comes from
        /// WriteOverrideAnnotation, while C# and ZmScript write aifw and a space. Other modifiers
        /// write nothing.
        /// </summary>
        private void WriteModifier(LanguageModifiers m)
        {
            if (m == LanguageModifiers.Override)
            {
                if (this.Language == LanguageType.WinJava)
                {
                    this.WriteString(ResourceKeys.ahpr());
                    return;
                }
                if (this.Language == LanguageType.WinCSharp || this.Language == LanguageType.ZmScript)
                {
                    this.WriteString(ResourceKeys.aifw());
                    this.WriteWhiteSpace();
                }
            }
        }

        /// <summary>
        /// Writes the end token, plus a trailing comma for languages other than the four statement
        /// languages, the same rule WritePropertyBlock uses.
        /// </summary>
        internal void WriteStatementTerminator()
        {
            this.WriteEndToken();
            if (this.Language != LanguageType.WinJava && this.Language != LanguageType.WinCSharp && this.Language != LanguageType.WinPHP && this.Language != LanguageType.ZmScript)
            {
                this.WriteComma();
            }
        }

        /// <summary>
        /// The generic open and close tokens are written even when the list is null or empty,
        /// giving an empty pair. A comma goes between items but never before the first.
        /// </summary>
        internal void WriteNameList(List<string> typeParams)
        {
            this.WriteGenericOpen();
            if (typeParams != null)
            {
                bool first = true;
                foreach (string arg in typeParams)
                {
                    if (first)
                    {
                        first = false;
                    }
                    else
                    {
                        this.WriteComma();
                    }
                    this.WriteString(arg);
                }
            }
            this.WriteGenericClose();
        }

        /// <summary>
        /// Typed languages write each parameter's attribute groups, then param.Comment, aiym and
        /// the variable name. PHP and JavaScript write only the variable name. A null array yields
        /// an empty parameter list between the extends tokens.
        /// </summary>
        private void WritePublicMethodParameterTypes(FunctionDef[] aParams)
        {
            this.WriteExtendsStart();
            if (aParams != null)
            {
                bool first = true;
                foreach (var param in aParams)
                {
                    string var = this.GetVariable(param.Name);
                    if (first)
                    {
                        first = false;
                    }
                    else
                    {
                        this.WriteComma();
                    }

                    if (this.Language == LanguageType.WinJava || this.Language == LanguageType.WinCSharp 
                        || this.Language == LanguageType.ZmScript)
                    {
                        if (param.ParamGroups != null && param.ParamGroups.Count > 0)
                        {
                            foreach (string annotationkey in param.ParamGroups.Keys)
                            {
                                List<NamedParamInfo> nvs = param.ParamGroups[annotationkey];
                                this.WriteAttributeItems(annotationkey, nvs.ToArray());
                            }
                        }
                        this.WriteString(param.Comment + ResourceKeys.aiym() + var);
                    }
                    else
                    {
                        this.WriteString(var);
                    }
                }
            }
            this.WriteExtendsEnd();
        }

        /// <summary>
        /// Sets appendNullCallBack, so the call text is prefixed with GetEmptyValue and the
        /// statement separator.
        /// </summary>
        internal string BuildCallExpression(string methodName, ParamInfo[] aParams)
        {
            return this.BuildQualifiedCall(methodName, aParams, ResourceKeys.ahpr(), false, false, true);
        }

        /// <summary>
        /// Sets isAsync, so the call text is prefixed with GetVarKeyword and the statement
        /// separator.
        /// </summary>
        internal string BuildInvocation(string methodName, ParamInfo[] aParams)
        {
            return this.BuildQualifiedCall(methodName, aParams, ResourceKeys.ahpr(), false, true, false);
        }

        /// <summary>
        /// Builds the call as text without writing it. appendNullCallBack takes precedence over
        /// isAsync for the prefix. A non-empty target t is followed by the name separator when
        /// isStatic and by the alternate separator otherwise. Example: PHP, t Foo, static,
        /// arguments a (required) and b give Foo, ahqi, the method, then aiwz aiww a aiww aixa b
        /// aixb.
        /// </summary>
        internal string BuildQualifiedCall(string methodName, ParamInfo[] aParams, string t, bool isStatic = false, bool isAsync = false, bool appendNullCallBack = false)
        {
            string builder = ResourceKeys.ahpr();
            if (appendNullCallBack)
            {
                builder = builder + this.GetEmptyValue() + this.GetStatementSeparator();
            }
            else if (isAsync)
            {
                builder = builder + this.GetVarKeyword() + this.GetStatementSeparator();
            }
            if (!string.IsNullOrEmpty(t))
            {
                if (isStatic)
                {
                    builder = builder + t + this.GetNameSeparator();
                }
                else
                {
                    builder = builder + t + this.GetAlternateSeparator();
                }
            }
            builder += methodName;
            string paraList = ResourceKeys.ahpr();
            if (aParams != null)
            {
                List<string> ps = new List<string>();
                foreach (var p in aParams)
                {
                    ps.Add(this.FormatArgument(p));
                }
                if (ps.Count > 0)
                {
                    paraList = string.Join(ResourceKeys.aixa(), ps.ToArray());
                }
            }
            builder = builder + ResourceKeys.aiwz() + paraList + ResourceKeys.aixb();
            return builder;
        }

        /// <summary>
        /// The target is joined with the alternate separator. WriteQualifiedAccess differs only by
        /// joining with the end separator.
        /// </summary>
        internal void WriteQualifiedCall(string methodName, ParamInfo[] aParams, string t, bool appendEnd = true)
        {
            if (!string.IsNullOrEmpty(t))
            {
                this.WriteString(t);
                this.WriteAlternateSeparator();
            }
            this.WriteCallArguments(methodName, aParams, appendEnd);
        }

        internal void WriteQualifiedAccess(string methodName, ParamInfo[] aParams, string t, bool appendEnd = true)
        {
            if (!string.IsNullOrEmpty(t))
            {
                this.WriteString(t);
                this.WriteEndSeparator();
            }
            this.WriteCallArguments(methodName, aParams, appendEnd);
        }

        /// <summary>
        /// The semicolon is written only when appendEnd is true, so callers can embed the call
        /// inside a larger expression.
        /// </summary>
        internal void WriteCallArguments(string methodName, ParamInfo[] aParams, bool appendEnd = true)
        {
            this.WriteString(methodName);
            this.WriteArgumentList(aParams);
            if (appendEnd)
            {
                this.WriteSemicolon();
            }
        }

        /// <summary>
        /// Puts GetVarKeyword and the statement separator before the call. WriteCallWithSuffix uses
        /// GetEmptyValue in the same place.
        /// </summary>
        internal void WriteCallWithPrefix(string methodName, ParamInfo[] aParams, bool appendEnd = true)
        {
            string prefix = this.GetVarKeyword();
            this.WriteString(prefix);
            this.WriteStatementSeparator();
            this.WriteCallArguments(methodName, aParams, appendEnd);
        }

        internal void WriteCallWithSuffix(string methodName, ParamInfo[] aParams, bool appendEnd = true)
        {
            string prefix = this.GetEmptyValue();
            this.WriteString(prefix);
            this.WriteStatementSeparator();
            this.WriteCallArguments(methodName, aParams, appendEnd);
        }

        /// <summary>
        /// A null array, or one that yields no arguments, still writes the extends start and end
        /// tokens with nothing between them.
        /// </summary>
        internal void WriteArgumentList(ParamInfo[] aParams)
        {
            this.WriteExtendsStart();
            if (aParams != null)
            {
                List<string> args = new List<string>();
                foreach (ParamInfo param in aParams)
                {
                    this.AddArgument(args, param);
                }
                if (args.Count > 0)
                {
                    this.WriteString(string.Join(ResourceKeys.aixa(), args.ToArray()));
                }
            }
            this.WriteExtendsEnd();
        }

        /// <summary>
        /// Applies the same quoting rule as FormatArgument: required names are wrapped in aiww,
        /// other names pass through.
        /// </summary>
        internal void AddArgument(List<string> args, ParamInfo param)
        {
            if (param.IsRequired)
            {
                args.Add(ResourceKeys.aiww() + param.Name + ResourceKeys.aiww());
                return;
            }
            args.Add(param.Name);
        }

        internal string FormatArgument(ParamInfo param)
        {
            if (param.IsRequired)
            {
                return ResourceKeys.aiww() + param.Name + ResourceKeys.aiww();
            }
            return param.Name;
        }

        /// <summary>
        /// Typed languages write the type and then the name. PHP writes the name alone. JavaScript
        /// and any other language write the ahxq keyword before the name.
        /// </summary>
        internal void WriteTypedDeclaration(string name, string datatype)
        {
            if (this.Language == LanguageType.WinJava || this.Language == LanguageType.WinCSharp || this.Language == LanguageType.ZmScript)
            {
                this.WriteString(datatype);
                this.WriteWhiteSpace();
                this.WriteString(name);
                return;
            }
            if (this.Language == LanguageType.WinPHP)
            {
                this.WriteString(name);
                return;
            }
            this.WriteString(ResourceKeys.ahxq());
            this.WriteWhiteSpace();
            this.WriteString(name);
        }

        internal void WriteAssignmentOperator()
        {
            this.WriteString(ResourceKeys.ahyg());
        }

        /// <summary>
        /// datatype is used twice: as the declared type and as the name of the constructed call.
        /// The statement reads: type name, ahyg, ahwn, datatype(args). A null ns registers nothing.
        /// </summary>
        internal void WriteTypedStatement(string name, string datatype, ParamInfo[] aParams, ZmNameSpace ns)
        {
            this.WriteTypedDeclaration(name, datatype);
            this.WriteAssignmentOperator();
            this.WriteReturnExpression(datatype, aParams, ns);
        }

        /// <summary>
        /// The namespace is registered after the call is written. AddNameSpace ignores null, so
        /// callers may pass no namespace.
        /// </summary>
        internal void WriteReturnExpression(string methodName, ParamInfo[] aParams, ZmNameSpace ns)
        {
            this.WriteString(ResourceKeys.ahwn());
            this.WriteWhiteSpace();
            this.WriteQualifiedCall(methodName, aParams, null, true);
            this.AddNameSpace(ns);
        }

        /// <summary>
        /// Checks the languages in sequence. ReactNativeHtml shares aqyh with the script languages,
        /// and any language not listed also falls back to aqyh.
        /// </summary>
        internal string GetLanguageFileExtension()
        {
            if (this.Language == LanguageType.WinJava)
            {
                return ResourceKeys.alvf();
            }
            if (this.Language == LanguageType.WinCSharp)
            {
                return ResourceKeys.auqm();
            }
            if (this.Language == LanguageType.WinPHP)
            {
                return ResourceKeys.alvg();
            }
            if (this.Language == LanguageType.WeiXinCss)
            {
                return ResourceKeys.bjhh();
            }
            if (this.Language == LanguageType.WeiXinHtml)
            {
                return ResourceKeys.bjhi();
            }
            if (this.Language == LanguageType.WeiXinJson)
            {
                return ResourceKeys.akfr();
            }
            if (this.Language == LanguageType.WeiXinScript || this.Language == LanguageType.WebVueScript || this.Language == LanguageType.WebReactScript ||
                    this.Language == LanguageType.MobiVueScript || this.Language == LanguageType.WinVueScript || this.Language == LanguageType.UniAppScript)
            {
                return ResourceKeys.aqyh();
            }
            if (this.Language == LanguageType.WinWPF)
            {
                return ResourceKeys.bjhj();
            }
            if (this.Language == LanguageType.WeexHtml || this.Language == LanguageType.UniAppHtml)
            {
                return ResourceKeys.bjhk();
            }
            if (this.Language == LanguageType.ReactNativeHtml)
            {
                return ResourceKeys.aqyh();
            }
            if (this.Language == LanguageType.FitHtml || this.Language == LanguageType.WebVueHtml || this.Language == LanguageType.WebReactHtml ||
                    this.Language == LanguageType.MobiVueHtml || this.Language == LanguageType.WinVueHtml)
            {
                return ResourceKeys.bjhl();
            }
            if (this.Language == LanguageType.FitCss || this.Language == LanguageType.WebVueCss || this.Language == LanguageType.WebReactCss ||
                    this.Language == LanguageType.MobiVueCss || this.Language == LanguageType.WinVueCss || this.Language == LanguageType.UniAppCss ||
                        this.Language == LanguageType.WeexCss || this.Language == LanguageType.ReactNativeCss)
            {
                return ResourceKeys.apwy();
            }
            return ResourceKeys.aqyh();
        }

        /// <summary>
        /// C# writes into the body and follows the line with the closing token. Java and ZmScript
        /// write into the header, joined with aige and ended by aiyq. PHP does the same joined with
        /// ajsg. JavaScript writes nothing.
        /// </summary>
        internal void WriteUsingDirectives(ZmNameSpace ns)
        {
            if (this.Language == LanguageType.WinCSharp)
            {
                this.WriteString(ResourceKeys.bjhm() + string.Join(ResourceKeys.aige(), ns.segments));
                this.WriteLine();
                this.WriteClosingToken();
                return;
            }
            if (this.Language == LanguageType.WinJava || this.Language == LanguageType.ZmScript)
            {
                this.header.AppendLine(ResourceKeys.bjhn() + string.Join(ResourceKeys.aige(), ns.segments) + ResourceKeys.aiyq());
                return;
            }
            if (this.Language == LanguageType.WinPHP)
            {
                this.header.AppendLine(ResourceKeys.bjhm() + string.Join(ResourceKeys.ajsg(), ns.segments) + ResourceKeys.aiyq());
            }
        }

        /// <summary>
        /// Only C# writes an end token first. Imports are then added to the header for every
        /// language.
        /// </summary>
        internal void WriteNamespaceHeader(ZmNameSpace ns)
        {
            if (this.Language == LanguageType.WinCSharp)
            {
                this.WriteEndToken();
            }
            this.WriteNamespaceImports(ns);
        }

        /// <summary>
        /// dic collects every registered key. K collects each key cut at its last '.', leaving out
        /// cuts equal to the current namespace. C# imports from K, while Java, ZmScript and PHP
        /// import every full key. A key whose prefix matches the current namespace is therefore
        /// skipped by C# but still imported by the others.
        /// </summary>
        internal void WriteNamespaceImports(ZmNameSpace ns)
        {
            List<string> K = new List<string>();
            string nsStr = string.Join(ResourceKeys.aige(), ns.segments);
            List<string> dic = new List<string>();
            foreach (string key in this.NameSpaceMap.Keys)
            {
                if (!dic.Contains(key))
                {
                    dic.Add(key);
                }
                string truename = key;
                // Keys without the aige separator go into K whole and are never compared with the
                // current namespace.
                if (key.Contains(ResourceKeys.aige()))
                {
                    truename = key.Substring(0, key.LastIndexOf('.'));
                    if (truename == nsStr)
                    {
                        continue;
                    }
                }
                if (!K.Contains(truename))
                {
                    K.Add(truename);
                }
            }
            // Raw comment lines are written before the generated imports for every language, each
            // starting on a new header line.
            foreach (string rawcomment in this.RawNameSpacesCommentList)
            {
                this.header.AppendLine(ResourceKeys.ahpr());
                this.header.Append(rawcomment);
            }
            if (this.Language == LanguageType.WinCSharp)
            {
                foreach (string key in K)
                {
                    this.header.AppendLine(ResourceKeys.ahpr());
                    this.header.Append(ResourceKeys.bjho() + key + ResourceKeys.aiyq());
                }
            }
            if (this.Language == LanguageType.WinJava || this.Language == LanguageType.ZmScript)
            {
                foreach (var key in dic)
                {
                    this.header.AppendLine(ResourceKeys.ahpr());
                    this.header.Append(ResourceKeys.aufj() + key + ResourceKeys.aiyq());
                }
            }
            if (this.Language == LanguageType.WinPHP)
            {
                foreach (var key in dic)
                {
                    this.header.AppendLine(ResourceKeys.ahpr());
                    // PHP turns every '.' in the key into a backslash before writing the import.
                    this.header.Append(ResourceKeys.bjhp() + key.Replace('.', '\\') + ResourceKeys.aiyq());
                }
            }
        }

        internal void AddRawNamespaceComment(string comment)
        {
            this.RawNameSpacesCommentList.Add(comment);
        }

        /// <summary>
        /// Applies the same handling as every other registration path: null is ignored, duplicates
        /// are skipped, and the segment rewrite in AddNameSpace is applied.
        /// </summary>
        internal void RegisterNameSpace(ZmNameSpace ns)
        {
            this.AddNameSpace(ns);
        }

        /// <summary>
        /// Keys already present in this writer keep their own ZmNameSpace, and the other writer is
        /// left unchanged.
        /// </summary>
        internal void MergeNameSpaces(LanguageWriter other)
        {
            foreach (string key in other.NameSpaceMap.Keys)
            {
                if (!this.NameSpaceMap.ContainsKey(key))
                {
                    this.NameSpaceMap.Add(key, other.NameSpaceMap[key]);
                }
            }
        }

        /// <summary>
        /// Splits the text on ';' and trims each item. Items starting with ahqh lose their first 6
        /// characters and items starting with aify lose their first 5. The rest is registered as a
        /// namespace, and items with neither prefix are ignored.
        /// </summary>
        internal void ParseImports(string comment)
        {
            if (!string.IsNullOrEmpty(comment))
            {
                string[] astrs = comment.Split(';');
                foreach (string astr in astrs)
                {
                    string itemstr = astr.Trim();
                    if (itemstr.StartsWith(ResourceKeys.ahqh()))
                    {
                        this.RegisterNameSpaceFromText(itemstr.Substring(6).Trim());
                    }
                    else if (itemstr.StartsWith(ResourceKeys.aify()))
                    {
                        this.RegisterNameSpaceFromText(itemstr.Substring(5).Trim());
                    }
                }
            }
        }

        /// <summary>
        /// Takes a snapshot of the body once, before appending, and uses
        /// ScriptHelpers.SplitSections to find names already present under each attribute key. Each
        /// missing name gets a line break, the attribute with no arguments, and a field declaration
        /// with the ahpr comment.
        /// </summary>
        internal void WriteAutowiredFields()
        {
            if (this.IServiceAutowiredFields.Count > 0 || this.AutowiredFields.Count > 0)
            {
                string content = this.body.ToString();
                if (this.AutowiredFields.Count > 0)
                {
                    Dictionary<string, string> existing = ScriptHelpers.SplitSections(content, ResourceKeys.bdfb());
                    foreach (string name in this.AutowiredFields.Keys)
                    {
                        if (!existing.ContainsKey(name))
                        {
                            this.WriteLine();
                            this.WriteSimpleAttribute(ResourceKeys.bdfb(), Array.Empty<string>());
                            this.WriteFieldDeclaration(name, this.AutowiredFields[name], ResourceKeys.ahpr(), false, LanguageModifiers.None);
                        }
                    }
                }
                if (this.IServiceAutowiredFields.Count > 0)
                {
                    Dictionary<string, string> existing = ScriptHelpers.SplitSections(content, ResourceKeys.bdfa());
                    foreach (string name in this.IServiceAutowiredFields.Keys)
                    {
                        if (!existing.ContainsKey(name))
                        {
                            this.WriteLine();
                            this.WriteSimpleAttribute(ResourceKeys.bdfa(), Array.Empty<string>());
                            this.WriteFieldDeclaration(name, this.IServiceAutowiredFields[name], ResourceKeys.ahpr(), false, LanguageModifiers.None);
                        }
                    }
                }
            }
        }

        public bool IsTypedLanguage
        {
            get
            {
                return !this.IsUnTypedLanguage;
            }
        }

        /// <summary>
        /// Only JavaScript and WinPHP count as untyped. Every other language, including the markup
        /// and style kinds, reports as typed.
        /// </summary>
        public bool IsUnTypedLanguage
        {
            get
            {
                return this.Language == LanguageType.JavaScript ||
                    this.Language == LanguageType.WinPHP;
            }
        }

        /// <summary>
        /// Items are separated by '|'. An item containing aixa is split on ',' into kind, name and
        /// class type, and an item with fewer than three parts makes the indexing throw. Kind bdfa
        /// fills IServiceAutowiredFields and any other kind fills AutowiredFields. The first entry
        /// for a name is kept.
        /// </summary>
        internal void ParseAutowiredConfig(string comment)
        {
            if (!string.IsNullOrEmpty(comment))
            {
                string[] itemarray = comment.Split('|');
                foreach (string itemstr in itemarray)
                {
                    string itemstriped = itemstr.Trim();
                    if (itemstriped.Contains(ResourceKeys.aixa()))
                    {
                        string[] keyvaluearray = itemstriped.Split(',');
                        string otype = keyvaluearray[0];
                        string name = keyvaluearray[1];
                        string ClassType = keyvaluearray[2];
                        if (otype == ResourceKeys.bdfa())
                        {
                            if (!this.IServiceAutowiredFields.ContainsKey(name))
                            {
                                this.IServiceAutowiredFields.Add(name, ClassType);
                            }
                        }
                        else if (!this.AutowiredFields.ContainsKey(name))
                        {
                            this.AutowiredFields.Add(name, ClassType);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Always uses the aufj prefix whatever the Language. It writes one line per registered
        /// namespace, in dictionary enumeration order, from the stored segments, which AddNameSpace
        /// may already have rewritten.
        /// </summary>
        internal string BuildUsingBlock()
        {
            StringBuilder builder = new StringBuilder();
            foreach (string key in this.NameSpaceMap.Keys)
            {
                builder.AppendLine(ResourceKeys.aufj() + string.Join(ResourceKeys.aige(), this.NameSpaceMap[key].segments) + ResourceKeys.aiyq());
            }
            return builder.ToString();
        }

        internal void RegisterNameSpaces(List<string> exps)
        {
            foreach (string exp in exps)
            {
                this.RegisterNameSpaceFromText(exp);
            }
        }

        /// <summary>
        /// Whatever ParseNameSegments returns goes through AddNameSpace, which also accepts null.
        /// </summary>
        internal void RegisterNameSpaceFromText(string exp)
        {
            this.AddNameSpace(ZmNameSpace.ParseNameSegments(exp));
        }

        /// <summary>
        /// Null is ignored and duplicate joined names are skipped. When the joined name ends with
        /// bjhq, there are exactly 7 segments and index 5 equals asil, segment 5 is changed to auff
        /// in the passed object itself and the key's bjhq text becomes bjhr.
        /// </summary>
        private void AddNameSpace(ZmNameSpace cn)
        {
            if (cn == null)
            {
                return;
            }
            string name = string.Join(ResourceKeys.aige(), cn.segments);
            if (name.EndsWith(ResourceKeys.bjhq()) && cn.segments.Count == 7 && cn.segments[5] == ResourceKeys.asil())
            {
                cn.segments[5] = ResourceKeys.auff();
                name = name.Replace(ResourceKeys.bjhq(), ResourceKeys.bjhr());
            }
            if (!this.NameSpaceMap.ContainsKey(name))
            {
                this.NameSpaceMap.Add(name, cn);
            }
        }

        /// <summary>
        /// The result matches the non-nullable BOOL spelling for C#. Every other language, WinJava
        /// included, gets aksv.
        /// </summary>
        internal string GetBoolTypeName()
        {
            if (this.Language == LanguageType.WinCSharp)
            {
                return ResourceKeys.aizj();
            }
            return ResourceKeys.aksv();
        }

        /// <summary>
        /// WinCSharp and the fallback both return ajca. WinJava gets ahxg and WinPHP gets bjhs.
        /// WriteMethodSignature uses this as the base-call keyword, and BuildQualifiedCall uses it
        /// as the async prefix.
        /// </summary>
        internal string GetVarKeyword()
        {
            if (this.Language == LanguageType.WinCSharp)
            {
                return ResourceKeys.ajca();
            }
            if (this.Language == LanguageType.WinJava)
            {
                return ResourceKeys.ahxg();
            }
            if (this.Language == LanguageType.WinPHP)
            {
                return ResourceKeys.bjhs();
            }
            return ResourceKeys.ajca();
        }

        internal string GetObjectTypeName()
        {
            if (this.Language == LanguageType.WinCSharp)
            {
                return ResourceKeys.akno();
            }
            return ResourceKeys.ajaf();
        }

        /// <summary>
        /// Matches GetDbTypeSpelling's string spelling: aipx for WinJava, aizl for every other
        /// language.
        /// </summary>
        internal string GetStringTypeName()
        {
            if (this.Language == LanguageType.WinJava)
            {
                return ResourceKeys.aipx();
            }
            return ResourceKeys.aizl();
        }

        /// <summary>
        /// Writes bjht, then the declaration, init, condition and step separated by aiyq and closed
        /// by aixb, then a line break and the closing token. No language check is made.
        /// </summary>
        internal void WriteAttributeAssignment(string datatype, string name, string init, string condition, string step)
        {
            this.WriteString(ResourceKeys.bjht());
            this.WriteString(datatype);
            this.WriteWhiteSpace();
            this.WriteString(name);
            this.WriteString(ResourceKeys.ahyg());
            this.WriteString(init);
            this.WriteString(ResourceKeys.aiyq());
            this.WriteString(condition);
            this.WriteString(ResourceKeys.aiyq());
            this.WriteString(step);
            this.WriteString(ResourceKeys.aixb());
            this.WriteLine();
            this.WriteClosingToken();
        }

        internal void WriteBlockEnd()
        {
            this.WriteEndToken();
        }

        /// <summary>
        /// Produces the same output as WriteBlockEnd.
        /// </summary>
        internal void WriteClosingBrace()
        {
            this.WriteEndToken();
        }

        /// <summary>
        /// PHP writes collection, aiht and item name, and does not write itemType. Other languages
        /// write itemType, item name, ahqq and collection. Both forms end with aixb, a line break
        /// and the closing token.
        /// </summary>
        internal void WriteTypeCheck(string itemType, string itemName, string collection)
        {
            if (this.Language == LanguageType.WinPHP)
            {
                this.WriteString(ResourceKeys.bjhu());
                this.WriteString(collection);
                this.WriteWhiteSpace();
                this.WriteString(ResourceKeys.aiht());
                this.WriteWhiteSpace();
                this.WriteString(itemName);
                this.WriteString(ResourceKeys.aixb());
                this.WriteLine();
                this.WriteClosingToken();
                return;
            }
            this.WriteString(ResourceKeys.bjhu());
            this.WriteString(itemType);
            this.WriteWhiteSpace();
            this.WriteString(itemName);
            this.WriteWhiteSpace();
            this.WriteString(ResourceKeys.ahqq());
            this.WriteWhiteSpace();
            this.WriteString(collection);
            this.WriteString(ResourceKeys.aixb());
            this.WriteLine();
            this.WriteClosingToken();
        }

        /// <summary>
        /// C# writes name, aknl, type and aiyq. PHP drops the type. Every other language writes the
        /// type between aiwz and aixb before the name.
        /// </summary>
        internal void WriteParameterEntry(string name, string datatype)
        {
            if (this.Language == LanguageType.WinCSharp)
            {
                this.WriteString(name + ResourceKeys.aknl() + datatype + ResourceKeys.aiyq());
                return;
            }
            if (this.Language == LanguageType.WinPHP)
            {
                this.WriteString(name + ResourceKeys.aiyq());
                return;
            }
            this.WriteString(ResourceKeys.aiwz() + datatype + ResourceKeys.aixb() + name + ResourceKeys.aiyq());
        }

        /// <summary>
        /// The content is written between quotes as is; no escaping is applied, unlike
        /// WriteEscapedText.
        /// </summary>
        internal void WriteQuotedLine(string content)
        {
            this.WriteQuote();
            this.WriteString(content);
            this.WriteQuote();
        }

        /// <summary>
        /// aizp, ahyc and ahyd are each replaced by aiym, in that order, before quoting. Null
        /// content throws from Replace.
        /// </summary>
        internal void WriteEscapedText(string content)
        {
            this.WriteQuote();
            this.WriteString(content.Replace(ResourceKeys.aizp(), ResourceKeys.aiym()).Replace(ResourceKeys.ahyc(), ResourceKeys.aiym()).Replace(ResourceKeys.ahyd(), ResourceKeys.aiym()));
            this.WriteQuote();
        }

        internal void WriteSeparatorToken2()
        {
            this.WriteString(ResourceKeys.ahvm());
        }

        /// <summary>
        /// Java writes name, the name separator, bjhv, the value and a closing aixb. Other
        /// languages put ahvm between name and value. wrapQuote quotes the value without escaping
        /// it.
        /// </summary>
        internal void WriteValueAssignment(string name, string value, bool wrapQuote)
        {
            this.WriteString(name);
            if (this.Language == LanguageType.WinJava)
            {
                this.WriteNameSeparator();
                this.WriteString(ResourceKeys.bjhv());
            }
            else
            {
                this.WriteSeparatorToken2();
            }
            if (wrapQuote)
            {
                this.WriteQuotedLine(value);
            }
            else
            {
                this.WriteString(value);
            }
            if (this.Language == LanguageType.WinJava)
            {
                this.WriteString(ResourceKeys.aixb());
            }
        }

        internal void WriteEndOfBlock()
        {
            this.WriteLine();
            this.WriteString(ResourceKeys.ahxo());
            this.WriteString(ResourceKeys.aiyn());
        }

        /// <summary>
        /// Writes a new line with ahoy, then bjhw, the exception class, aiym, the message and aixb,
        /// then aiyn. exceptionClass defaults to BaseException.
        /// </summary>
        internal void WriteThrowStatement(string message, string exceptionClass = "BaseException")
        {
            this.WriteLine();
            this.WriteString(ResourceKeys.ahoy());
            this.WriteLine();
            this.WriteString(ResourceKeys.bjhw() + exceptionClass + ResourceKeys.aiym() + message + ResourceKeys.aixb());
            this.WriteString(ResourceKeys.aiyn());
        }

        /// <summary>
        /// Produces the same output as WriteOpenBlock, WriteLineStart and WriteReturnLine: a line
        /// break followed by ahoy.
        /// </summary>
        internal void WriteStartBlock()
        {
            this.WriteLine();
            this.WriteString(ResourceKeys.ahoy());
        }

        /// <summary>
        /// Writes a line break and ahoy, then on the next line ahvr followed by aiyn.
        /// </summary>
        internal void WriteCatchBlock()
        {
            this.WriteLine();
            this.WriteString(ResourceKeys.ahoy());
            this.WriteLine();
            this.WriteString(ResourceKeys.ahvr());
            this.WriteString(ResourceKeys.aiyn());
        }

        internal void WriteOpenBlock()
        {
            this.WriteLine();
            this.WriteString(ResourceKeys.ahoy());
        }

        internal void WriteCommentLine()
        {
            this.WriteLine();
            this.WriteString(ResourceKeys.axdq());
        }

        internal void WriteNewLineEnd()
        {
            this.WriteLine();
            this.WriteString(ResourceKeys.aiyn());
        }

        /// <summary>
        /// Writes aixb, then a line break and aiyn through WriteNewLineEnd.
        /// </summary>
        internal void WriteSemicolonBreak()
        {
            this.WriteString(ResourceKeys.aixb());
            this.WriteNewLineEnd();
        }

        /// <summary>
        /// Writes a line break and ahoy, another line break, then bjhx.
        /// </summary>
        internal void WriteTryOpen()
        {
            this.WriteLineStart();
            this.WriteLine();
            this.WriteTryClose();
        }

        internal void WriteTryClose()
        {
            this.WriteString(ResourceKeys.bjhx());
        }

        /// <summary>
        /// Writes ahvk with no line break. WriteFinallyOpen writes the same keyword after a line
        /// break, ahoy and another line break.
        /// </summary>
        internal void WriteCloseKeyword()
        {
            this.WriteString(ResourceKeys.ahvk());
        }

        internal void WriteFinallyOpen()
        {
            this.WriteLineStart();
            this.WriteLine();
            this.WriteString(ResourceKeys.ahvk());
        }

        internal void WriteLineStart()
        {
            this.WriteLine();
            this.WriteString(ResourceKeys.ahoy());
        }

        /// <summary>
        /// The content is written between bjhy and aixb, followed by a line break and aiyn.
        /// </summary>
        internal void WriteTryCatchSuffix(string content)
        {
            this.WriteLine();
            this.WriteString(ResourceKeys.bjhy());
            this.WriteString(content);
            this.WriteString(ResourceKeys.aixb());
            this.WriteLine();
            this.WriteString(ResourceKeys.aiyn());
        }

        internal void WriteBreakStatement()
        {
            this.WriteLine();
            this.WriteString(ResourceKeys.basl());
        }

        internal void WriteContinueStatement()
        {
            this.WriteLine();
            this.WriteString(ResourceKeys.bjhz());
        }

        internal void WriteReturnLine()
        {
            this.WriteLine();
            this.WriteString(ResourceKeys.ahoy());
        }

        /// <summary>
        /// Quotes the name only when wrapQuote is set, then finishes with an open brace.
        /// </summary>
        internal void WriteRegion(string name, bool wrapQuote)
        {
            this.WriteLine();
            this.WriteString(ResourceKeys.bjia());
            if (wrapQuote)
            {
                this.WriteQuote();
            }
            this.WriteString(name);
            if (wrapQuote)
            {
                this.WriteQuote();
            }
            this.WriteOpenBrace();
        }

        /// <summary>
        /// Returns either a required literal, when the value has no ahyd, or a variable name after
        /// writing the code that builds it.
        /// </summary>
        internal ParamInfo ResolveOperand(string value, string variableName, bool escapeQuotes, bool assignOnly = false)
        {
            return ResolveMultilineOperand(this, value, variableName, escapeQuotes, assignOnly);
        }

        /// <summary>
        /// The single-line path of ResolveMultilineOperand returns a literal marked required. That
        /// literal is written into a new aipx variable, or assigned to an existing one when
        /// assignOnly, and the variable name is returned. So callers always get a name, never a raw
        /// literal.
        /// </summary>
        internal ParamInfo ResolveAssignedOperand(string value, string variableName, bool escapeQuotes, bool assignOnly = false)
        {
            ParamInfo operand = ResolveMultilineOperand(this, value, variableName, escapeQuotes, assignOnly);
            if (operand.IsRequired)
            {
                string variable = this.GetVariable(variableName);
                this.WriteLine();
                if (assignOnly)
                {
                    this.WriteString(variable);
                }
                else
                {
                    this.WriteTypedDeclaration(variable, ResourceKeys.aipx());
                }
                this.WriteTypeSeparator();
                this.WriteQuote();
                // operand.Name is already escaped when escapeQuotes was set, so it is written
                // between quotes without further change.
                this.WriteString(operand.Name);
                this.WriteQuote();
                this.WriteSemicolon();
                return new ParamInfo(variable);
            }
            return operand;
        }

        /// <summary>
        /// A null value is treated as ahpr. A value containing ahyd is split into parts, and each
        /// part is escaped on request. The method then writes: an aqhd builder created through
        /// WriteTypedStatement, one ajbf call per part with the part quoted, a separator variable
        /// read through bjid on auzn, and the result variable set from the builder's aqhq call.
        /// Example: x, ahyd, y gives two ajbf calls, x then y.
        /// </summary>
        internal static ParamInfo ResolveMultilineOperand(LanguageWriter writer, string value, string variableName, bool escapeQuotes, bool assignOnly = false)
        {
            List<string> lines = new List<string>();
            if (value == null)
            {
                value = ResourceKeys.ahpr();
            }
            if (value.Contains(ResourceKeys.ahyd()))
            {
                foreach (string part in value.Split(ResourceKeys.ahyd(), StringSplitOptions.None))
                {
                    string line = escapeQuotes ? EscapeQuotes(part) : part;
                    // Parts ending with ahyc are trimmed of '\r' at both ends. Empty parts are
                    // kept, so a trailing ahyd adds an empty ajbf call.
                    if (line.EndsWith(ResourceKeys.ahyc()))
                    {
                        line = line.Trim('\r');
                    }
                    lines.Add(line);
                }
            }
            if (lines.Count > 0)
            {
                string variable = writer.GetVariable(variableName);
                // The builder and separator names are made by appending bjib and bjic to
                // variableName before GetVariable, so each result variable has its own helpers.
                string builderVariable = writer.GetVariable(variableName + ResourceKeys.bjib());
                writer.WriteLine();
                writer.WriteTypedStatement(builderVariable, ResourceKeys.aqhd(), null, null);
                foreach (string line in lines)
                {
                    writer.WriteLine();
                    writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(line, true) }, builderVariable, true);
                }
                string separatorVariable = writer.GetVariable(variableName + ResourceKeys.bjic());
                writer.WriteLine();
                writer.WriteTypedDeclaration(separatorVariable, ResourceKeys.aipx());
                writer.WriteTypeSeparator();
                writer.WriteQualifiedAccess(ResourceKeys.bjid(), new ParamInfo[0], ResourceKeys.auzn(), true);
                writer.WriteLine();
                if (assignOnly)
                {
                    writer.WriteString(variable);
                }
                else
                {
                    writer.WriteTypedDeclaration(variable, ResourceKeys.aipx());
                }
                writer.WriteTypeSeparator();
                writer.WriteQualifiedCall(ResourceKeys.aqhq(), new ParamInfo[] { new ParamInfo(separatorVariable) }, builderVariable, true);
                return new ParamInfo(variable);
            }
            // The single-line path writes nothing and returns the value flagged as required, so
            // later argument formatting wraps it in aiww.
            return new ParamInfo(escapeQuotes ? EscapeQuotes(value) : value, true);
        }

        /// <summary>
        /// Replaces every aiww with bjie. Null content throws from Replace.
        /// </summary>
        internal static string EscapeQuotes(string content)
        {
            return content.Replace(ResourceKeys.aiww(), ResourceKeys.bjie());
        }
    }
}
