/*
 * Two generators turn project metadata into source text through a shared writer.
 * PickServiceGenerator needs PickList and SetTable assigned before InitializeWriter runs.
 * InitializeWriter resolves the namespace parts and class name, then writes a header, using
 * directives, a class body and a namespace header. The class body holds a key method, an extra
 * method and a load-items method, and the load-items method calls the key method. GetWriterContent
 * later swaps per-setting placeholders for menu lines. ScriptBlockGenerator switches the language
 * set to ZmScript while it writes a script type for ScriptKind, then restores the language
 * captured at the start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;

using QuanoTec.Sys.Core;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.GenCode;
using DallaRen;
namespace CodeGeneration
{
    /// <summary>
    /// Builds one service type for a single pick list. The entity class named by SetTable.Name
    /// backs that type, and the dynamic type of the pick list decides whether generated code reads
    /// fields by name or by column.
    /// </summary>
    internal class PickServiceGenerator : DataAccess2.SheetCodeGenerator
    {
        internal const string ServiceName = "PickService";
        /// <summary>
        /// Null until assigned from outside. InitializeWriter, WriteClassBody and every method
        /// writer dereference PickList without a check, so it must be set before InitializeWriter
        /// runs.
        /// </summary>
        private QuanoTec.Sys.Model.SysPickList? pickList;
        /// <summary>
        /// Provides the class name, the source code and name used to resolve namespaces, and the
        /// ColumnList that column serial numbers are looked up in. Like pickList, it has to be
        /// assigned before InitializeWriter runs.
        /// </summary>
        private QuanoTec.Sys.Model.SysSetTable? setTable;
        /// <summary>
        /// Filled by InitializeWriter from GetDisplayNamesWithRefs. WriteEntityImports copies it
        /// into two fresh lists before appending to them, so the stored list itself is never
        /// extended.
        /// </summary>
        private List<string>? namespaceParts;
        /// <summary>
        /// Set by WriteEntityImports to the writer-qualified annotation name. It stays null when
        /// the pick list's dynamic type is CusHash, because that method returns before the
        /// assignment.
        /// </summary>
        private string? outputVariable;
        /// <summary>
        /// Taken from SetTable.Name in InitializeWriter. It serves as the entity type in generated
        /// signatures when the pick list is not a dynamic hash, and as the last part of the model
        /// namespace.
        /// </summary>
        private string? className;

        internal QuanoTec.Sys.Model.SysPickList PickList
        {
            get
            {
                return pickList;
            }
            set
            {
                pickList = value;
            }
        }

        /// <summary>
        /// Readable by anyone, but only assignable inside the assembly.
        /// </summary>
        public QuanoTec.Sys.Model.SysSetTable SetTable
        {
            get
            {
                return setTable;
            }
            internal set
            {
                setTable = value;
            }
        }

        internal List<string> NamespaceParts
        {
            get
            {
                return namespaceParts;
            }
            set
            {
                namespaceParts = value;
            }
        }

        /// <summary>
        /// The order of these steps matters. NamespaceParts, ClassName and the file base name are
        /// all set before WriteClassBody runs, because that method's helpers read them. The class
        /// body is written after the using directives and before the namespace header.
        /// </summary>
        internal override void InitializeWriter()
        {
            QuanoTec.Sys.Model.SysSetting setting;

            // Only the returned display-name list is kept. The setting and category out values are
            // not used after this call.
            NamespaceParts = ProjectContext().GetDisplayNamesWithRefs(SetTable.SourceCode, SetTable.SourceName, out setting, out QuanoTec.Sys.Model.SysCategory category);
            ClassName = SetTable.Name;
            base.InitializeWriter();
            // The base name is built from the pick list name plus a fixed resource suffix. It must
            // exist before WriteClassBody, which passes FileBaseName() to WriteTypeHeader.
            SetFileBaseName(PickList.Name + Core2.ResourceKeys.ampe());
            Writer().WriteWinPhpHeader();
            Writer().WriteLine();
            Writer().WriteUsingDirectives(GetRootSubNamespace());
            WriteClassBody();
            Writer().WriteNamespaceHeader(GetRootSubNamespace());
            Writer().WriteLine();
            Writer().Reset();
        }

        /// <summary>
        /// Adds nothing to the base result. Both WriteUsingDirectives and WriteNamespaceHeader in
        /// InitializeWriter take their namespace from here.
        /// </summary>
        internal override QuanoTec.Sys.GenCode.ZmNameSpace GetRootSubNamespace()
            {
                return base.GetRootSubNamespace();
            }

        /// <summary>
        /// Registers twenty namespaces: fifteen app, four form and one category. It then emits the
        /// remark, the doc comment, the attribute and the type header. The members follow in a
        /// fixed order: entity imports, key method, extra method, load-items method, text-field
        /// body and aux-text script body.
        /// </summary>
        private void WriteClassBody()
        {
            Writer().RegisterNameSpace(CreateFormNamespace(Core2.ResourceKeys.ajbb()));
            Writer().RegisterNameSpace(CreateFormNamespace(Core2.ResourceKeys.bkpn()));
            Writer().RegisterNameSpace(CreateAppNamespace(Core2.ResourceKeys.ajbc()));
            Writer().RegisterNameSpace(CreateAppNamespace(Core2.ResourceKeys.bamy()));
            Writer().RegisterNameSpace(CreateAppNamespace(Core2.ResourceKeys.ajaw()));
            Writer().RegisterNameSpace(CreateFormNamespace(Core2.ResourceKeys.auzn()));
            Writer().RegisterNameSpace(CreateAppNamespace(Core2.ResourceKeys.aqhd()));
            Writer().RegisterNameSpace(CreateAppNamespace(Core2.ResourceKeys.aqon()));
            Writer().RegisterNameSpace(CreateAppNamespace(Core2.ResourceKeys.aqge()));
            Writer().RegisterNameSpace(CreateAppNamespace(Core2.ResourceKeys.bkuu()));
            Writer().RegisterNameSpace(CreateAppNamespace(Core2.ResourceKeys.bamz()));
            Writer().RegisterNameSpace(CreateFormNamespace(Core2.ResourceKeys.bkpm()));
            Writer().RegisterNameSpace(CreateAppNamespace(Core2.ResourceKeys.bann()));
            Writer().RegisterNameSpace(CreateAppNamespace(Core2.ResourceKeys.banm()));
            Writer().RegisterNameSpace(CreateAppNamespace(Core2.ResourceKeys.banq()));
            Writer().RegisterNameSpace(CreateAppNamespace(Core2.ResourceKeys.bkui()));
            Writer().RegisterNameSpace(CreateAppNamespace(Core2.ResourceKeys.bank()));
            Writer().RegisterNameSpace(CreateAppNamespace(Core2.ResourceKeys.bkuv()));
            Writer().RegisterNameSpace(CreateCategoryNamespace(Core2.ResourceKeys.aslr()));
            Writer().RegisterNameSpace(CreateAppNamespace(Core2.ResourceKeys.banl()));
            WriteJoinedFile(PickList.GetRemark());
            Writer().WriteLine();
            Writer().WriteDocComment(PickList.Alias + Core2.ResourceKeys.bkuw(), null);
            Writer().WriteLine();
            Writer().WriteSimpleAttribute(Core2.ResourceKeys.amfu());
            Writer().WriteLine();
            // The base-type key is the same resource key registered as an app namespace among the
            // registrations above.
            Writer().WriteTypeHeader(FileBaseName(), Core2.ResourceKeys.bkuu());
            Writer().WriteClosingToken();
            Writer().WriteLine();
            Writer().WriteLine();
            WriteEntityImports(Writer());
            Writer().WriteLine();
            WriteKeyMethod(Writer());
            Writer().WriteLine();
            WriteExtraMethod(Writer());
            Writer().WriteLine();
            WriteLoadItemsMethod(Writer());
            Writer().WriteLine();
            // The text field goes through WriteBodyCode, while the key and extra fields go through
            // WriteBodyCodeLegacy in their own method writers.
            WriteBodyCode(Writer(), PickList.GetTextField());
            WriteScriptBody(PickList.GetAuxText());
            Writer().WriteLine();
            Writer().WriteEndToken();
        }

        /// <summary>
        /// Post-processes the finished text once per project setting. For each setting it builds
        /// two placeholders: a distinct prefix plus the setting name plus a shared suffix. A block
        /// is built and replaced only when its placeholder occurs, so settings absent from the text
        /// never trigger ForEachMenuTarget. string.Replace substitutes every occurrence.
        /// </summary>
        internal override string GetWriterContent()
        {
            string content = base.GetWriterContent();
            foreach (QuanoTec.Sys.Model.SysSetting setting in ProjectContext().SettingList)
            {
                // The shared suffix means a setting's menu and JSON placeholders differ only in
                // their prefix.
                string menuPlaceholder = Core2.ResourceKeys.bkux() + setting.Name + Core2.ResourceKeys.bkuy();
                if (content.Contains(menuPlaceholder))
                {
                    StringBuilder menuScript = new StringBuilder();
                    // The block opens with a fixed header line even when no target matches. For
                    // example, with two kind-7 targets and one kind-3 target, the block is the
                    // header plus two lines.
                    menuScript.AppendLine(Core2.ResourceKeys.bkuz());
                    LoadGenData.ForEachMenuTarget(setting.SerialNo, delegate(string menuCode, string menuText, int menuKind, string menuConfig, MenuTargetType targetType, System.Data.DataRow row)
                    {
                        // Kinds 7 and 5 produce lines of the same shape that differ only in the
                        // closing key. Every other menu kind adds nothing.
                        if (menuKind == 7)
                        {
                            menuScript.AppendLine(Core2.ResourceKeys.bpql() + menuCode + Core2.ResourceKeys.ahty() + menuText + Core2.ResourceKeys.bpqm());
                        }
                        else if (menuKind == 5)
                        {
                            menuScript.AppendLine(Core2.ResourceKeys.bpql() + menuCode + Core2.ResourceKeys.ahty() + menuText + Core2.ResourceKeys.bpqn());
                        }
                    }
                    );
                    string menuText2 = menuScript.ToString();
                    content = content.Replace(menuPlaceholder, menuText2);
                }
                string jsonPlaceholder = Core2.ResourceKeys.bkva() + setting.Name + Core2.ResourceKeys.bkuy();
                if (content.Contains(jsonPlaceholder))
                {
                    StringBuilder jsonScript = new StringBuilder();
                    // Unlike the menu block, this block has no header line. It is built only from
                    // kind-7 targets whose config yields at least one item, so it can end up
                    // empty.
                    LoadGenData.ForEachMenuTarget(setting.SerialNo, delegate(string menuCode, string menuText, int menuKind, string menuConfig, MenuTargetType targetType, System.Data.DataRow row)
                    {
                        if (menuKind == 7)
                        {
                            // A null or empty config is skipped before any parsing is tried.
                            if (string.IsNullOrEmpty(menuConfig))
                            {
                                return;
                            }
                            // JSON text with no ']' cannot contain an array, so such configs are
                            // skipped without calling JsonToHash.
                            if (!menuConfig.Contains(']'))
                            {
                                return;
                            }
                            ZmHash config = JsonHelper.JsonToHash(menuConfig);
                            ZmHashList items = config.GetHashListValue(Core2.ResourceKeys.bcmu());
                            if (items.Count > 0)
                            {
                                foreach (com.jalvanix.ixritec.appcom.common.framework.ZmHash item in items)
                                {
                                    // The item code joins the owning menu code and the item's own
                                    // value with a fixed separator. Menu code "M1" with item value
                                    // "a" gives "M1", the separator, then "a", which keeps item
                                    // codes under different menus distinct.
                                    string itemCode = menuCode + Core2.ResourceKeys.akgy() + item.GetStringValue(Core2.ResourceKeys.ajsv());
                                    string itemText = item.GetStringValue(Core2.ResourceKeys.apls());
                                    // Each line holds the item code, the item text and the parent
                                    // menu code. The same separator key that sits between code and
                                    // text in the menu lines is used here.
                                    jsonScript.AppendLine(Core2.ResourceKeys.bpqo() + itemCode + Core2.ResourceKeys.ahty() + itemText + Core2.ResourceKeys.ahty() + menuCode + Core2.ResourceKeys.auit());
                                }
                            }
                        }
                    }
                    );
                    string jsonText = jsonScript.ToString();
                    content = content.Replace(jsonPlaceholder, jsonText);
                }
            }
            return content;
        }

        protected string OutputVariable
        {
            get
            {
                return outputVariable;
            }
            set
            {
                outputVariable = value;
            }
        }

        /// <summary>
        /// A CusHash pick list returns at once and gets no entity imports. CusEntityHash counts as
        /// a dynamic hash elsewhere but still passes through here.
        /// </summary>
        private void WriteEntityImports(QuanoTec.Sys.GenCode.UiTransWriter c)
        {
            if (PickList.GetDynamicType() == QuanoTec.Sys.Model.PickListDynamicType.CusHash)
            {
                return;
            }
            string annotationName = Core2.ResourceKeys.bkvb();
            OutputVariable = Writer().QualifyName(annotationName);
            Writer().WriteLine();
            List<string> entityParts = new List<string>();
            // Both lists start as copies of NamespaceParts, so appending the entity and model
            // parts leaves the shared list unchanged for the second list.
            entityParts.AddRange(NamespaceParts);
            entityParts.Add(Core2.ResourceKeys.aufc());
            // The entity namespace ends in the qualified name, while the model namespace below
            // ends in the bare ClassName.
            entityParts.Add(GetQualifiedName());
            Writer().RegisterNameSpace(ProjectContext().GetNamespaceRule().NewSelfNameSpace(entityParts.ToArray()));
            List<string> modelParts = new List<string>();
            modelParts.AddRange(NamespaceParts);
            modelParts.Add(Core2.ResourceKeys.apys());
            modelParts.Add(ClassName);
            Writer().RegisterNameSpace(ProjectContext().GetNamespaceRule().NewSelfNameSpace(modelParts.ToArray()));
            Writer().WriteLine();
            Writer().WriteAnnotationEntry(annotationName, GetQualifiedName());
        }

        public string ClassName
        {
            get
            {
                return className;
            }
            set
            {
                className = value;
            }
        }

        /// <summary>
        /// Wraps ClassName between two fixed resource keys. ClassName "Order" yields the first key,
        /// then "Order", then the second key.
        /// </summary>
        public string GetQualifiedName()
        {
            return Core2.ResourceKeys.anvf() + ClassName + Core2.ResourceKeys.akkc();
        }

        /// <summary>
        /// True for either CusHash or CusEntityHash. When true, generated code uses a hash type
        /// instead of ClassName and reads text through named field access instead of set-table
        /// columns.
        /// </summary>
        public bool IsDynamicHash()
        {
            return PickList.GetDynamicType() == QuanoTec.Sys.Model.PickListDynamicType.CusHash || PickList.GetDynamicType() == QuanoTec.Sys.Model.PickListDynamicType.CusEntityHash;
        }

        /// <summary>
        /// Emits a method with four parameters: source, key, text and script. The method checks the
        /// source into an item variable and reads an id from it with the key parameter. It then
        /// fetches the entity by calling the method that WriteKeyMethod generates, builds a display
        /// text and writes it back onto the item twice.
        /// </summary>
        private void WriteLoadItemsMethod(QuanoTec.Sys.GenCode.UiTransWriter c)
        {
            string methodName = Core2.ResourceKeys.bkvc();
            string sourceParam = Writer().GetVariable(Core2.ResourceKeys.aknq());
            string keyParam = Writer().GetVariable(Core2.ResourceKeys.bkvd());
            string textParam = Writer().GetVariable(Core2.ResourceKeys.bkve());
            string scriptParam = Writer().GetVariable(Core2.ResourceKeys.bkvf());
            // Parameter order here fixes the generated signature. Key and text share one type, and
            // the script parameter has its own type.
            Writer().WriteMethodEnd(methodName, new DataAccess2.FunctionDef[] { new DataAccess2.FunctionDef(sourceParam, Core2.ResourceKeys.bkvg(), Core2.ResourceKeys.bkvh()), new DataAccess2.FunctionDef(keyParam, Core2.ResourceKeys.aipx(), Core2.ResourceKeys.bkvi()), new DataAccess2.FunctionDef(textParam, Core2.ResourceKeys.aipx(), Core2.ResourceKeys.bkvj()), new DataAccess2.FunctionDef(scriptParam, Core2.ResourceKeys.aksv(), Core2.ResourceKeys.bkvk()) }, Core2.ResourceKeys.ahxr(), Core2.ResourceKeys.bkvl(), QuanoTec.Sys.GenCode.LanguageModifiers.None, false, null, Core2.ResourceKeys.ahpr());
            string itemVar = Writer().GetVariable(Core2.ResourceKeys.ajay());
            string idVar = Writer().GetVariable(Core2.ResourceKeys.aknj());
            string entityVar = Writer().GetVariable(Core2.ResourceKeys.anil());
            c.WriteLine();
            c.WriteTypeCheck(Core2.ResourceKeys.ajbc(), itemVar, sourceParam);
            c.WriteLine();
            c.WriteTypedDeclaration(idVar, Core2.ResourceKeys.awut());
            c.WriteTypeSeparator();
            c.WriteQualifiedCall(Core2.ResourceKeys.bkvm(), new DataAccess2.ParamInfo[] { new DataAccess2.ParamInfo(keyParam) }, itemVar, true);
            c.WriteLine();
            // Must match the return type chosen in WriteKeyMethod, because the entity variable
            // receives that method's result.
            string entityType = IsDynamicHash() ? Core2.ResourceKeys.ajbc() : ClassName;
            c.WriteTypedDeclaration(entityVar, entityType);
            c.WriteTypeSeparator();
            // bkvn is the same name WriteKeyMethod gives its generated method. The call has no
            // receiver object, and idVar, declared just above, is its only argument.
            c.WriteQualifiedCall(Core2.ResourceKeys.bkvn(), new DataAccess2.ParamInfo[] { new DataAccess2.ParamInfo(idVar) }, c.GetEmptyValue(), true);
            string textVar = c.GetVariable(Core2.ResourceKeys.bkvo());
            c.WriteLine();
            c.WriteTypedDeclaration(textVar, Core2.ResourceKeys.aipx());
            c.WriteAssignmentOperator();
            // Dynamic hashes read the text through benf calls on the entity, using the field name
            // with its first letter lowered. Other pick lists read it through JoinKeyValue, using
            // column names resolved from SetTable by serial number.
            if (IsDynamicHash())
            {
                // Extended type one adds one extra argument and type two adds a second one. Any
                // other value falls through to a single plain text read.
                if (PickList.GetExtTextColumnType() == QuanoTec.Sys.Model.PickListExtTextColumnType.one || PickList.GetExtTextColumnType() == QuanoTec.Sys.Model.PickListExtTextColumnType.two)
                {
                    Writer().RegisterNameSpace(CreateFormNamespace(Core2.ResourceKeys.auzn()));
                    List<DataAccess2.ParamInfo> extArgs = new List<DataAccess2.ParamInfo>()
                            {new DataAccess2.ParamInfo(Writer().BuildQualifiedCall(Core2.ResourceKeys.benf(), new DataAccess2.ParamInfo[] { new DataAccess2.ParamInfo(Utilities.CaseConverter.LowerFirstLetter(PickList.GetExtEndText()), true) }, entityVar, false, false, false))};
                    if (PickList.GetExtTextColumnType() == QuanoTec.Sys.Model.PickListExtTextColumnType.two)
                    {
                        extArgs.Add(new DataAccess2.ParamInfo(Writer().BuildQualifiedCall(Core2.ResourceKeys.benf(), new DataAccess2.ParamInfo[] { new DataAccess2.ParamInfo(Utilities.CaseConverter.LowerFirstLetter(PickList.GetExtSuffix()), true) }, entityVar, false, false, false)));
                    }
                    // The bracket form passes the main text, the opening bracket, the closing
                    // bracket and then the extra arguments. The split form passes the main text,
                    // the split text and then the extra arguments. Type two with brackets
                    // therefore gives five arguments, and type one with the split form gives
                    // three.
                    if (PickList.UsesSquareBrackets())
                    {
                        List<DataAccess2.ParamInfo> bracketArgs = new List<DataAccess2.ParamInfo>()
                                {new DataAccess2.ParamInfo(Writer().BuildQualifiedCall(Core2.ResourceKeys.benf(), new DataAccess2.ParamInfo[] { new DataAccess2.ParamInfo(Utilities.CaseConverter.LowerFirstLetter(PickList.GetSortField()), true) }, entityVar, false, false, false)), new DataAccess2.ParamInfo(PickList.OpenBracket(), true), new DataAccess2.ParamInfo(PickList.CloseBracket(), true)};
                        bracketArgs.AddRange(extArgs);
                        Writer().WriteQualifiedAccess(Core2.ResourceKeys.bkvp(), bracketArgs.ToArray(), Core2.ResourceKeys.auzn(), false);
                    }
                    else
                    {
                        List<DataAccess2.ParamInfo> splitArgs = new List<DataAccess2.ParamInfo>()
                                {new DataAccess2.ParamInfo(Writer().BuildQualifiedCall(Core2.ResourceKeys.benf(), new DataAccess2.ParamInfo[] { new DataAccess2.ParamInfo(Utilities.CaseConverter.LowerFirstLetter(PickList.GetSortField()), true) }, entityVar, false, false, false)), new DataAccess2.ParamInfo(PickList.GetSplitText(), true)};
                        splitArgs.AddRange(extArgs);
                        Writer().WriteQualifiedAccess(Core2.ResourceKeys.bkvq(), splitArgs.ToArray(), Core2.ResourceKeys.auzn(), false);
                    }
                    c.WriteSemicolon();
                }
                else
                {
                    // Without extended columns, the text is a single benf-style call on the entity
                    // using the sort field.
                    c.WriteQualifiedCall(Core2.ResourceKeys.aqib(), new DataAccess2.ParamInfo[] { new DataAccess2.ParamInfo(Utilities.CaseConverter.LowerFirstLetter(PickList.GetSortField()), true) }, entityVar, true);
                }
            }
            else
            {
                // The main text column is found by matching PickList.TargetTable against column
                // serial numbers. Only its Name is used.
                QuanoTec.Sys.Model.SysSetColumn textColumn = QuanoTec.Sys.Model.SysSetColumn.FindColumnBySNO(SetTable.ColumnList, PickList.TargetTable);
                if (PickList.GetExtTextColumnType() == QuanoTec.Sys.Model.PickListExtTextColumnType.one || PickList.GetExtTextColumnType() == QuanoTec.Sys.Model.PickListExtTextColumnType.two)
                {
                    Writer().RegisterNameSpace(CreateFormNamespace(Core2.ResourceKeys.auzn()));
                    // This branch takes its extra columns from GetExtStartText and GetExtPrefix,
                    // while the dynamic branch uses GetExtEndText and GetExtSuffix.
                    QuanoTec.Sys.Model.SysSetColumn startColumn = QuanoTec.Sys.Model.SysSetColumn.FindColumnBySNO(SetTable.ColumnList, PickList.GetExtStartText());
                    List<DataAccess2.ParamInfo> extArgs = new List<DataAccess2.ParamInfo>()
                            {new DataAccess2.ParamInfo(Writer().JoinKeyValue(entityVar, startColumn.Name))};
                    if (PickList.GetExtTextColumnType() == QuanoTec.Sys.Model.PickListExtTextColumnType.two)
                    {
                        QuanoTec.Sys.Model.SysSetColumn prefixColumn = QuanoTec.Sys.Model.SysSetColumn.FindColumnBySNO(SetTable.ColumnList, PickList.GetExtPrefix());
                        extArgs.Add(new DataAccess2.ParamInfo(Writer().JoinKeyValue(entityVar, prefixColumn.Name)));
                    }
                    if (PickList.UsesSquareBrackets())
                    {
                        List<DataAccess2.ParamInfo> bracketArgs = new List<DataAccess2.ParamInfo>()
                                {new DataAccess2.ParamInfo(Writer().JoinKeyValue(entityVar, textColumn.Name)), new DataAccess2.ParamInfo(PickList.OpenBracket(), true), new DataAccess2.ParamInfo(PickList.CloseBracket(), true)};
                        bracketArgs.AddRange(extArgs);
                        Writer().WriteQualifiedAccess(Core2.ResourceKeys.bkvp(), bracketArgs.ToArray(), Core2.ResourceKeys.auzn(), false);
                    }
                    else
                    {
                        List<DataAccess2.ParamInfo> splitArgs = new List<DataAccess2.ParamInfo>()
                                {new DataAccess2.ParamInfo(Writer().JoinKeyValue(entityVar, textColumn.Name)), new DataAccess2.ParamInfo(PickList.GetSplitText(), true)};
                        splitArgs.AddRange(extArgs);
                        Writer().WriteQualifiedAccess(Core2.ResourceKeys.bkvq(), splitArgs.ToArray(), Core2.ResourceKeys.auzn(), false);
                    }
                }
                else
                {
                    c.WriteKeyValue(entityVar, textColumn.Name);
                }
                // In the column-based branch, one semicolon closes whichever text expression was
                // written above.
                c.WriteSemicolon();
            }
            // The script parameter is emitted after a comment line and followed by a semicolon
            // break.
            c.WriteCommentLine();
            c.WriteString(scriptParam);
            c.WriteSemicolonBreak();
            c.WriteLine();
            // The built text is set onto the item twice: first under the key parameter, then under
            // the text parameter after the WriteFinallyOpen call.
            c.WriteQualifiedCall(Core2.ResourceKeys.bkqj(), new DataAccess2.ParamInfo[] { new DataAccess2.ParamInfo(keyParam), new DataAccess2.ParamInfo(textVar) }, itemVar, true);
            c.WriteFinallyOpen();
            c.WriteNewLineEnd();
            c.WriteLine();
            c.WriteQualifiedCall(Core2.ResourceKeys.bkqj(), new DataAccess2.ParamInfo[] { new DataAccess2.ParamInfo(textParam), new DataAccess2.ParamInfo(textVar) }, itemVar, true);
            c.WriteLineStart();
            c.WriteClosingBrace();
            c.WriteLine();
            c.WriteStatementTerminator();
        }

        /// <summary>
        /// Emits the lookup method that the load-items method calls. It takes one id parameter, of
        /// the same type as the id variable declared there. Its return type is the hash type or
        /// ClassName, and that type is also spliced into its doc text. The method body comes from
        /// the key field.
        /// </summary>
        private void WriteKeyMethod(QuanoTec.Sys.GenCode.UiTransWriter c)
        {
            string methodName = Core2.ResourceKeys.bkvn();
            string idParam = Writer().GetVariable(Core2.ResourceKeys.aknj());
            string returnType = IsDynamicHash() ? Core2.ResourceKeys.ajbc() : ClassName;
            Writer().WriteMethodEnd(methodName, new DataAccess2.FunctionDef[] { new DataAccess2.FunctionDef(idParam, Core2.ResourceKeys.awut(), Core2.ResourceKeys.bkvr()) }, returnType, Core2.ResourceKeys.bkvs(), QuanoTec.Sys.GenCode.LanguageModifiers.None, false, null, Core2.ResourceKeys.bhyw() + returnType + Core2.ResourceKeys.bkvt());
            WriteBodyCodeLegacy(c, PickList.GetKeyField());
            c.WriteLine();
            c.WriteStatementTerminator();
        }

        /// <summary>
        /// Emits a five-parameter method. The first parameter is a collection type wrapping the
        /// entity type. The next three are typed with keys that WriteClassBody registers as app
        /// namespaces, and the last is a hash. The body comes from the pick list's extra field.
        /// </summary>
        private void WriteExtraMethod(QuanoTec.Sys.GenCode.UiTransWriter c)
        {
            string methodName = Core2.ResourceKeys.bkvu();
            string listParam = Writer().GetVariable(Core2.ResourceKeys.awuc());
            string firstParam = Writer().GetVariable(Core2.ResourceKeys.bkor());
            string secondParam = Writer().GetVariable(Core2.ResourceKeys.bkpp());
            string thirdParam = Writer().GetVariable(Core2.ResourceKeys.bepk());
            string hashParam = Writer().GetVariable(Core2.ResourceKeys.bkvv());
            string entityType = IsDynamicHash() ? Core2.ResourceKeys.ajbc() : ClassName;
            // If the choice between the hash type and ClassName ever changes, it must stay in step
            // with WriteKeyMethod and WriteLoadItemsMethod.
            Writer().WriteMethodEnd(methodName, new DataAccess2.FunctionDef[] { new DataAccess2.FunctionDef(listParam, Core2.ResourceKeys.bkvw() + entityType + Core2.ResourceKeys.aihj(), Core2.ResourceKeys.bkvx()), new DataAccess2.FunctionDef(firstParam, Core2.ResourceKeys.bank()), new DataAccess2.FunctionDef(secondParam, Core2.ResourceKeys.bann()), new DataAccess2.FunctionDef(thirdParam, Core2.ResourceKeys.banq()), new DataAccess2.FunctionDef(hashParam, Core2.ResourceKeys.ajbc(), Core2.ResourceKeys.bkvy()) }, Core2.ResourceKeys.ahxr(), Core2.ResourceKeys.bkvz(), QuanoTec.Sys.GenCode.LanguageModifiers.None, false, null, Core2.ResourceKeys.ahpr());
            c.WriteLine();
            WriteBodyCodeLegacy(c, PickList.GetExtraField());
            c.WriteLine();
            c.WriteStatementTerminator();
        }
    }

    /// <summary>
    /// Writes a script type named ScriptKind plus a fixed suffix. It has one entry method named
    /// after the file and a changed-script body chosen by ScriptKind, and it is written while the
    /// language set is switched to ZmScript.
    /// </summary>
    internal class ScriptBlockGenerator : DataAccess2.SheetCodeGenerator
    {
        /// <summary>
        /// Holds the ScriptLanguage() value captured at the start of InitializeWriter. The last
        /// step of that method writes it back into LanguageSet().Language.
        /// </summary>
        private DallaRen.LanguageType languageType;
        private string? scriptKind;

        private string? footer;

        internal DallaRen.LanguageType LanguageType
        {
            get
            {
                return languageType;
            }
            set
            {
                languageType = value;
            }
        }

        internal string ScriptKind
        {
            get
            {
                return scriptKind;
            }
            set
            {
                scriptKind = value;
            }
        }

        /// <summary>
        /// Unlike PickServiceGenerator, this sets the file base name before base.InitializeWriter.
        /// Both WriteTypeHeader and WriteEntryMethod read FileBaseName().
        /// </summary>
        internal override void InitializeWriter()
        {
            LanguageType = ScriptLanguage();
            // ZmScript stays active for the header, class body and namespace header, then is
            // replaced by the captured language at the end.
            LanguageSet().Language = DallaRen.LanguageType.ZmScript;
            SetFileBaseName(ScriptKind + Core2.ResourceKeys.aufg());
            base.InitializeWriter();
            Writer().WriteLine();
            Writer().WriteWinPhpHeader();
            Writer().WriteUsingDirectives(GetRootSubNamespace());
            WriteClassBody();
            Writer().WriteNamespaceHeader(GetRootSubNamespace());
            Writer().Reset();
            // WriteFile reads LanguageSet().Language afterwards, so it sees the restored language,
            // not ZmScript.
            LanguageSet().Language = LanguageType;
        }

        private void WriteClassBody()
        {
            QuanoTec.Sys.GenCode.ZmNameSpace appNamespace = CreateAppNamespace(Core2.ResourceKeys.bbil());
            Writer().WriteLine();
            Writer().RegisterNameSpace(appNamespace);
            QuanoTec.Sys.GenCode.ZmNameSpace categoryNamespace = CreateCategoryNamespace(Core2.ResourceKeys.bane());
            Writer().RegisterNameSpace(categoryNamespace);
            Writer().RegisterNameSpace(CreateFormNamespace(Core2.ResourceKeys.bkwa()));
            Writer().WriteTypeHeader(FileBaseName(), Core2.ResourceKeys.bbil());
            Writer().WriteClosingToken();
            Writer().WriteLine();
            WriteEntryMethod();
            Writer().WriteLine();
            WriteChangedScript();
            Writer().WriteLine();
            Writer().WriteEndToken();
        }

        /// <summary>
        /// Only two script kinds produce content. Any other ScriptKind writes just the two
        /// surrounding blank lines.
        /// </summary>
        private void WriteChangedScript()
        {
            Writer().WriteLine();
            if (ScriptKind == Core2.ResourceKeys.asmg())
            {
                // The global settings caption overrides the built-in menu-changed script. A null
                // or empty caption falls back to the SysInitData default.
                string menuScript = ProjectContext().GetGlobalSettings().GetCaption();
                if (string.IsNullOrEmpty(menuScript))
                {
                    menuScript = QuanoTec.Sys.Global.SysInitData.OnSysMenuChangedScript;
                }
                Writer().WriteString(menuScript);
            }
            else if (ScriptKind == Core2.ResourceKeys.asmh())
            {
                // The subtitle plays the same role for the function-changed script, with the same
                // fallback when it is null or empty.
                string functionScript = ProjectContext().GetGlobalSettings().GetSubtitle();
                if (string.IsNullOrEmpty(functionScript))
                {
                    functionScript = QuanoTec.Sys.Global.SysInitData.OnSysFunctionChangedScript;
                }
                Writer().WriteString(functionScript);
            }
            Writer().WriteLine();
        }

        private void WriteEntryMethod()
        {
            // The entry method takes its name from FileBaseName(), which is ScriptKind plus the
            // suffix. It uses the same key as the base type in the type header.
            Writer().WriteMethodSignature(FileBaseName(), Core2.ResourceKeys.bbil(), null, null);
            Writer().GetVariable(Core2.ResourceKeys.ahxj());
            Writer().WriteLine();
            Writer().WriteEndToken();
        }

        /// <summary>
        /// Returns the writer's accumulated text, not a description of the generator.
        /// </summary>
        public override string ToString()
        {
            return Writer().ToString();
        }

        /// <summary>
        /// Saves to the project first and only then writes the language file. The file uses the
        /// language set's current language and the project's label texts, and c is passed through
        /// unchanged.
        /// </summary>
        internal override void WriteFile(string c)
        {
            SaveToProject();
            WriteLanguageFile(LanguageSet().Language, c, ProjectContext().LabelTexts);
        }


        internal string Footer
        {
            get
            {
                return footer;
            }
            set
            {
                footer = value;
            }
        }
    }
}
