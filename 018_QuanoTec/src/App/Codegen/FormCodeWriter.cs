/*
 * Emits, through the shared code writer, the source of several methods for one page definition: a
 * list method, a save method, a save method for each child page and each grandchild, a detail
 * method and a delete method. WriteController fixes that order. Each writer method opens its
 * method with WriteMethodEnd and builds statements from resource-key pieces, page metadata and
 * variable names fetched with GetVariable, then closes it with WriteStatementTerminator. Child
 * pages are walked two levels deep: each child helper hands its own conditions, row variable or
 * parent table to a nested helper for grandchildren, and the nested helpers go no further. Save
 * code for columns and conditions passes through WriteParameter, which picks a call name from the
 * data type and key type.
 */
using System;
using System.Collections.Generic;
using Core;
using Core2;
using DataAccess2;
using Storage;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;

namespace App.Codegen
{
    /// <summary>
    /// Everything is appended to Writer() in call order, and every method reads the same page
    /// through PageDefinition(), GetLeftColumns() and GetSelectedColumn(), so reordering calls
    /// reorders the generated output.
    /// </summary>
    internal class FormCodeWriter : SheetCodeGenerator
    {
        /// <summary>
        /// The order of these calls is the order of the generated methods: list, save, child saves,
        /// detail, delete. Because the method is virtual, a subclass can replace that set or order.
        /// </summary>
        protected virtual void WriteController()
        {
            WriteListMethod();
            Writer().WriteLine();
            WriteSaveMethod();
            Writer().WriteLine();
            // Child save methods are written only when HasFieldList() is true. The detail and
            // delete methods apply the same gate to their child code, so the three stay in step.
            if (HasFieldList())
            {
                foreach (PageViewModel child in PageDefinition().children)
                {
                    Writer().WriteLine();
                    WriteChildSaveMethod(child);
                }
            }
            WriteDetailMethod();
            Writer().WriteLine();
            WriteDeleteMethod();
            Writer().WriteLine();
        }

        private void WriteListMethod()
        {
            // The three FunctionDef pairs declare the generated method's parameters in this order.
            // The two closing calls pass the matching variables in the same order.
            Writer().WriteMethodEnd(ResourceKeys.azmh(), new FunctionDef[] { new FunctionDef(ResourceKeys.bkor(), ResourceKeys.bank()), new FunctionDef(ResourceKeys.bkpp(), ResourceKeys.bann()), new FunctionDef(ResourceKeys.bepk(), ResourceKeys.banq()) }, ResourceKeys.ajaw(), ResourceKeys.bkpq(), LanguageModifiers.None, false, null, null);
            Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.ajaw()));
            ZmNameSpace nameSpace = CreateAppNamespace(ResourceKeys.bann());
            Writer().RegisterNameSpace(nameSpace);
            Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.bano()));
            Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.banp()));
            // resultVar carries the whole list method. It is declared with the page title, gets
            // one call per left column, and is the first argument of both closing calls.
            string resultVar = Writer().GetVariable(ResourceKeys.bkpr());
            Writer().GetVariable(ResourceKeys.ahxj());
            Writer().WriteLine();
            // The page title is passed twice as flagged text, and the statement is typed with bano
            // inside the bann namespace registered just above.
            Writer().WriteTypedStatement(resultVar, ResourceKeys.bano(), new ParamInfo[] { new ParamInfo(GetPageTitle(), true), new ParamInfo(GetPageTitle(), true) }, nameSpace);
            string columnsVar = Writer().GetVariable(ResourceKeys.bkps());
            Writer().WriteLine();
            Writer().WriteTypedStatement(columnsVar, ResourceKeys.banp(), new ParamInfo[0], nameSpace);
            // Each left-side column adds one call, passing its column name as text. With no left
            // columns the result variable is created and nothing is added to it.
            foreach (FormColumnField field in GetLeftColumns())
            {
                string columnName = field.ColumnName;
                Writer().WriteLine();
                Writer().WriteQualifiedCall(ResourceKeys.bkpt(), new ParamInfo[] { new ParamInfo(columnName, true) }, resultVar, true);
            }
            Writer().WriteLine();
            // The variables are looked up in the order bkor, bepk, bkpp. Below they are passed as
            // first, second, third so they match the bkor, bkpp, bepk order of the declared
            // parameter list.
            string firstArgVar = Writer().GetVariable(ResourceKeys.bkor());
            string thirdArgVar = Writer().GetVariable(ResourceKeys.bepk());
            string secondArgVar = Writer().GetVariable(ResourceKeys.bkpp());
            Writer().WriteLine();
            // The two calls take the same five arguments. The second is preceded by the bkmn text,
            // so the two differ only in call name and that leading text.
            Writer().WriteCallWithPrefix(ResourceKeys.bkpu(), new ParamInfo[] { new ParamInfo(resultVar), new ParamInfo(columnsVar), new ParamInfo(firstArgVar), new ParamInfo(secondArgVar), new ParamInfo(thirdArgVar) }, true);
            Writer().WriteLine();
            Writer().WriteString(ResourceKeys.bkmn());
            Writer().WriteCallWithPrefix(ResourceKeys.bkpv(), new ParamInfo[] { new ParamInfo(resultVar), new ParamInfo(columnsVar), new ParamInfo(firstArgVar), new ParamInfo(secondArgVar), new ParamInfo(thirdArgVar) }, true);
            Writer().WriteLine();
            Writer().WriteStatementTerminator();
        }

        private void WriteDeleteMethod()
        {
            // The key parameter is typed with the writer's spelling of VARCHAR, whatever data type
            // the selected column has.
            Writer().WriteMethodEnd(ResourceKeys.azmq(), new FunctionDef[] { new FunctionDef(ResourceKeys.akms(), Writer().GetDbTypeSpelling(DbCommonDataType.VARCHAR, false)), new FunctionDef(ResourceKeys.anik(), ResourceKeys.aqon()) }, ResourceKeys.ahxr(), ResourceKeys.bkpw(), LanguageModifiers.None, false, null, null);
            string keyVar = Writer().GetVariable(ResourceKeys.akms());
            Writer().WriteLine();
            // Child statements are emitted before the page's own call, and WriteChildDelete emits
            // grandchildren before the child. The generated statements therefore run from the
            // deepest level up to the page table.
            if (HasFieldList())
            {
                foreach (PageViewModel child in PageDefinition().children)
                {
                    WriteChildDelete(child, keyVar, PageDefinition());
                }
            }
            Writer().GetVariable(ResourceKeys.ahxj());
            string separator = Writer().GetNamespaceSeparator();
            Writer().GetVariable(ResourceKeys.ajua());
            string columnName = GetSelectedColumn().Name;
            // The single argument is one text built from resource pieces, the page title, the
            // selected column's name and its GetSqlDot() value. The key variable is wrapped in the
            // namespace separator on both sides.
            Writer().WriteCallWithPrefix(ResourceKeys.bkpx(), new ParamInfo[] { new ParamInfo(ResourceKeys.bkpy() + GetPageTitle() + ResourceKeys.aknd() + columnName + ResourceKeys.ahyg() + GetSelectedColumn().GetSqlDot() + ResourceKeys.aiww() + separator + keyVar + separator + ResourceKeys.aiww() + GetSelectedColumn().GetSqlDot() + ResourceKeys.aiww()) }, true);
            Writer().WriteLine();
            ZmNameSpace nameSpace = CreateAppNamespace(ResourceKeys.ajbc());
            Writer().RegisterNameSpace(nameSpace);
            Writer().WriteLine();
            Writer().WriteLine();
            Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Writes the statement for one direct child of the page. Each relation adds one condition
        /// comparing the child's sub column to the page key variable, and the conditions are joined
        /// with the akgz text. Two relations give two conditions joined once; none gives an empty
        /// join.
        /// </summary>
        private void WriteChildDelete(PageViewModel child, string keyVar, PageViewModel mainPage)
        {
            string separator = Writer().GetNamespaceSeparator();
            child.FormVariableName();
            Writer().WriteLine();
            List<string> conditions = new List<string>();
            foreach (SysSetFormRelation relation in child.FormRelations())
            {
                conditions.Add(ResourceKeys.aiym() + relation.SubCol.Name + ResourceKeys.bkpz() + separator + keyVar + separator + ResourceKeys.bkqa());
            }
            // children is checked for null and emptiness, so a leaf child writes only its own
            // statement. The child's conditions are handed down so each grandchild condition can
            // embed them.
            if (child.children != null && child.children.Count > 0)
            {
                foreach (PageViewModel grandChild in child.children)
                {
                    WriteNestedChildDelete(grandChild, conditions, child, ResourceKeys.ahpr());
                }
            }
            Writer().WriteLine();
            Writer().WriteCallWithPrefix(ResourceKeys.bkpx(), new ParamInfo[] { new ParamInfo(ResourceKeys.bkpy() + child.TableName() + ResourceKeys.aknd() + string.Join(ResourceKeys.akgz(), conditions) + ResourceKeys.aiym()) }, true);
            Writer().WriteLine();
        }

        /// <summary>
        /// This does not call itself or any deeper helper, so pages below the grandchild level get
        /// no delete code.
        /// </summary>
        private void WriteNestedChildDelete(PageViewModel child, List<string> parentConditions, PageViewModel parent, string parentTable)
        {
            Writer().GetNamespaceSeparator();
            child.FormVariableName();
            Writer().WriteLine();
            List<string> conditions = new List<string>();
            foreach (SysSetFormRelation relation in child.FormRelations())
            {
                // Each condition matches the grandchild's sub column against the parent's main
                // column, with the parent's table name and all of the parent's joined conditions
                // embedded. The parent's conditions are therefore repeated once per grandchild
                // relation.
                conditions.Add(ResourceKeys.aiym() + relation.SubCol.Name + ResourceKeys.bkqb() + relation.MainCol.Name + ResourceKeys.aknc() + parent.TableName() + ResourceKeys.aknd() + string.Join(ResourceKeys.akgz(), parentConditions) + ResourceKeys.bkqc());
            }
            Writer().WriteCallWithPrefix(ResourceKeys.bkpx(), new ParamInfo[] { new ParamInfo(ResourceKeys.bkqd() + child.TableName() + ResourceKeys.aknd() + string.Join(ResourceKeys.akgz(), conditions) + ResourceKeys.apuv()) }, true);
            Writer().WriteLine();
        }

        /// <summary>
        /// Declares resultVar from one call whose text embeds the key, then adds a call per data
        /// field, special-control calls and child data. It finishes by writing bkmn, resultVar and
        /// aiyq.
        /// </summary>
        private void WriteDetailMethod()
        {
            Writer().WriteMethodEnd(ResourceKeys.bkqe(), new FunctionDef[] { new FunctionDef(ResourceKeys.awsx(), ResourceKeys.aizj()), new FunctionDef(ResourceKeys.akms(), ResourceKeys.aizl()) }, ResourceKeys.ajbc(), ResourceKeys.bkqf(), LanguageModifiers.None, false, null, null);
            string keyVar = Writer().GetVariable(ResourceKeys.akms());
            string contextVar = Writer().GetVariable(ResourceKeys.awsx());
            // CustomSettingOne, when non-empty, is copied verbatim ahead of the rest of the body.
            // The same pattern places CustomSettingTwo just before the closing text.
            if (!string.IsNullOrEmpty(PageDefinition().CustomSettingOne()))
            {
                Writer().WriteLine();
                Writer().WriteString(PageDefinition().CustomSettingOne());
            }
            Writer().WriteLine();
            string resultVar = Writer().GetVariable(ResourceKeys.ajay());
            Writer().WriteTypedDeclaration(resultVar, ResourceKeys.ajbc());
            Writer().GetVariable(ResourceKeys.ahxj());
            string separator = Writer().GetNamespaceSeparator();
            Writer().WriteAssignmentOperator();
            Writer().GetVariable(ResourceKeys.ajua());
            string columnName = GetSelectedColumn().Name;
            Writer().WriteCallWithPrefix(ResourceKeys.bkqg(), new ParamInfo[] { new ParamInfo(ResourceKeys.bkqh() + GetPageTitle() + ResourceKeys.aknd() + columnName + ResourceKeys.ahyg() + GetSelectedColumn().GetSqlDot() + ResourceKeys.aiww() + separator + keyVar + separator + ResourceKeys.aiww() + GetSelectedColumn().GetSqlDot() + ResourceKeys.aiww()) }, true);
            // If a data field's Html carries a non-blank bkqi attribute, the trimmed value is
            // written verbatim in place of the generated call. Only fields without it get the
            // default bkqj call.
            foreach (SysSetFormField formField in PageDefinition().DataFormFields())
            {
                Writer().WriteLine();
                string script = TextHelper.TrimOrNull(HtmlAttributes.Parse(formField.Html)[ResourceKeys.bkqi()]);
                if (!string.IsNullOrEmpty(script))
                {
                    Writer().WriteString(script);
                }
                else
                {
                    // PickListSNO is parsed as a DbCommonDataType. Enum.Parse throws if the text
                    // is not a member name or number, which aborts generation of this method.
                    DbCommonDataType dataType = (DbCommonDataType)Enum.Parse(typeof(DbCommonDataType), formField.PickListSNO);
                    ParamInfo defaultValue = new ParamInfo();
                    // INT fields get the aizx default with IsRequired off. Every other type,
                    // numerics and dates included, gets the ahpr default with IsRequired on.
                    if (dataType == DbCommonDataType.INT)
                    {
                        defaultValue.IsRequired = false;
                        defaultValue.Name = ResourceKeys.aizx();
                    }
                    else
                    {
                        defaultValue.IsRequired = true;
                        defaultValue.Name = ResourceKeys.ahpr();
                    }
                    Writer().WriteQualifiedCall(ResourceKeys.bkqj(), new ParamInfo[] { new ParamInfo(formField.Name, true), defaultValue }, resultVar, true);
                }
            }
            // Description text is written between an axdq/axdr wrapper built around the context
            // variable and a closing ahoy text, so it sits inside that wrapper in the output.
            if (!string.IsNullOrEmpty(PageDefinition().DescriptionText()))
            {
                Writer().WriteLine();
                Writer().WriteString(ResourceKeys.axdq() + contextVar + ResourceKeys.axdr());
                Writer().WriteString(PageDefinition().DescriptionText());
                Writer().WriteLine();
                Writer().WriteString(ResourceKeys.ahoy());
            }
            Writer().WriteLine();
            // Only special-control columns emit a call. The checks run file, then text area, then
            // picklist, so a column flagged as more than one takes the first match. A special
            // column that is none of them keeps the ampf type and auzs prefix.
            foreach (FormColumnField field in GetLeftColumns())
            {
                if (field.IsSpecialControl)
                {
                    string controlType = ResourceKeys.ampf();
                    string prefix = ResourceKeys.auzs();
                    if (field.IsFile)
                    {
                        controlType = ResourceKeys.ampg();
                    }
                    else if (field.IsEditableTextArea)
                    {
                        controlType = ResourceKeys.akjm();
                    }
                    else if (field.IsPicklist)
                    {
                        // For picklists, the control type is the title looked up in the project
                        // context, and the prefix depends on whether that picklist node is hidden.
                        controlType = ProjectContext().GetContextInfo().GetTitle(field.FormField.PickListSNO);
                        if (ProjectContext().GetContextInfo().IsNodeHidden(field.FormField.PickListSNO))
                        {
                            prefix = ResourceKeys.bkqk();
                        }
                        else
                        {
                            prefix = ResourceKeys.bkql();
                        }
                    }
                    Writer().WriteLine();
                    // The call name is prefix, then the column's HTML mode suffix, then bkqm. The
                    // label argument is the property name with SheetCodeGenerator.LeadingText
                    // appended. Child levels use bkqo in place of bkqm.
                    Writer().WriteCallWithPrefix(prefix + field.HtmlModeSuffix + ResourceKeys.bkqm(), new ParamInfo[] { new ParamInfo(resultVar), new ParamInfo(field.PropertyName, true), new ParamInfo(field.PropertyName + SheetCodeGenerator.LeadingText, true), new ParamInfo(controlType, true) }, true);
                }
            }
            ZmNameSpace nameSpace = CreateAppNamespace(ResourceKeys.ajbc());
            Writer().RegisterNameSpace(nameSpace);
            // Child data is added after the page's own fields, and each child attaches its
            // variable to resultVar.
            if (HasFieldList())
            {
                foreach (PageViewModel child in PageDefinition().children)
                {
                    WriteChildDetail(child, keyVar, PageDefinition(), resultVar);
                }
            }
            Writer().WriteLine();
            if (!string.IsNullOrEmpty(PageDefinition().CustomSettingTwo()))
            {
                Writer().WriteLine();
                Writer().WriteString(PageDefinition().CustomSettingTwo());
            }
            Writer().WriteLine();
            // The closing text names resultVar directly, so that variable must stay the one
            // declared above.
            Writer().WriteString(ResourceKeys.bkmn());
            Writer().WriteString(resultVar);
            Writer().WriteString(ResourceKeys.aiyq());
            Writer().WriteLine();
            Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Declares one row variable per child, named from bjuh plus the child's form variable
        /// name, and fills it from a bkqn call whose text embeds the child table and the key
        /// conditions. It then adds grandchild data to it and attaches it to resultVar under the
        /// child's display name.
        /// </summary>
        private void WriteChildDetail(PageViewModel child, string keyVar, PageViewModel mainPage, string resultVar)
        {
            string separator = Writer().GetNamespaceSeparator();
            child.FormVariableName();
            Writer().WriteLine();
            List<string> conditions = new List<string>();
            foreach (SysSetFormRelation relation in child.FormRelations())
            {
                conditions.Add(ResourceKeys.aiym() + relation.SubCol.Name + ResourceKeys.bkpz() + separator + keyVar + separator + ResourceKeys.bkqa());
            }
            string childVar = Writer().GetVariable(ResourceKeys.bjuh() + child.FormVariableName());
            Writer().WriteTypedDeclaration(childVar, ResourceKeys.ajaw());
            Writer().WriteAssignmentOperator();
            Writer().WriteCallWithPrefix(ResourceKeys.bkqn(), new ParamInfo[] { new ParamInfo(ResourceKeys.bkqh() + child.TableName() + ResourceKeys.aknd() + string.Join(ResourceKeys.akgz(), conditions) + ResourceKeys.aiym()) }, true);
            Writer().WriteLine();
            // Grandchildren are written before the child's own picklist calls and before the child
            // is attached. They receive childVar, so their data attaches to the child's variable
            // rather than the page's.
            if (child.children != null && child.children.Count > 0)
            {
                foreach (PageViewModel grandChild in child.children)
                {
                    WriteNestedChildDetail(grandChild, conditions, child, childVar);
                }
            }
            foreach (FormColumnField field in child.Items())
            {
                if (field.IsSpecialControl)
                {
                    string controlType = ResourceKeys.ampf();
                    string prefix = ResourceKeys.auzs();
                    if (field.IsFile)
                    {
                        controlType = ResourceKeys.ampg();
                    }
                    else if (field.IsEditableTextArea)
                    {
                        controlType = ResourceKeys.akjm();
                    }
                    else if (field.IsPicklist)
                    {
                        // At this level a call is written only inside the picklist branch. The
                        // prefix starts as bkql and becomes bkqk for a hidden node, the same
                        // choice the page-level loop makes.
                        controlType = ProjectContext().GetContextInfo().GetTitle(field.FormField.PickListSNO);
                        prefix = ResourceKeys.bkql();
                        if (ProjectContext().GetContextInfo().IsNodeHidden(field.FormField.PickListSNO))
                        {
                            prefix = ResourceKeys.bkqk();
                        }
                        Writer().WriteLine();
                        Writer().WriteCallWithPrefix(prefix + field.HtmlModeSuffix + ResourceKeys.bkqo(), new ParamInfo[] { new ParamInfo(childVar), new ParamInfo(field.PropertyName, true), new ParamInfo(field.PropertyName + SheetCodeGenerator.LeadingText, true), new ParamInfo(controlType, true) }, true);
                    }
                }
            }
            // ajbf attaches the finished child variable to the page result under the child's
            // display name. WriteSaveMethod uses the same ajbf name to add fields to its lists.
            Writer().WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(child.TargetDisplayName(), true), new ParamInfo(childVar) }, resultVar, true);
            Writer().WriteLine();
        }

        /// <summary>
        /// Same shape as WriteChildDetail one level deeper. The condition text embeds the parent's
        /// table and conditions, and the row variable is attached to the parent's variable through
        /// bkqp together with the relation columns.
        /// </summary>
        private void WriteNestedChildDetail(PageViewModel child, List<string> parentConditions, PageViewModel parent, string parentVar)
        {
            Writer().GetNamespaceSeparator();
            child.FormVariableName();
            Writer().WriteLine();
            List<string> conditions = new List<string>();
            string mainColumn = string.Empty;
            string subColumn = string.Empty;
            // mainColumn and subColumn keep only the last relation's names. With relations A→a
            // then B→b, bkqp receives B and b; with no relations, both stay string.Empty.
            foreach (SysSetFormRelation relation in child.FormRelations())
            {
                conditions.Add(ResourceKeys.aiym() + relation.SubCol.Name + ResourceKeys.bkqb() + relation.MainCol.Name + ResourceKeys.aknc() + parent.TableName() + ResourceKeys.aknd() + string.Join(ResourceKeys.akgz(), parentConditions) + ResourceKeys.bkqc());
                subColumn = relation.SubCol.Name;
                mainColumn = relation.MainCol.Name;
            }
            string childVar = Writer().GetVariable(ResourceKeys.bjuh() + child.FormVariableName());
            Writer().WriteTypedDeclaration(childVar, ResourceKeys.ajaw());
            Writer().WriteAssignmentOperator();
            Writer().WriteCallWithPrefix(ResourceKeys.bkqn(), new ParamInfo[] { new ParamInfo(ResourceKeys.bkqh() + child.TableName() + ResourceKeys.aknd() + string.Join(ResourceKeys.akgz(), conditions) + ResourceKeys.apuv()) }, true);
            Writer().WriteLine();
            foreach (FormColumnField field in child.Items())
            {
                if (field.IsSpecialControl)
                {
                    string controlType = ResourceKeys.ampf();
                    string prefix = ResourceKeys.auzs();
                    if (field.IsFile)
                    {
                        controlType = ResourceKeys.ampg();
                    }
                    else if (field.IsEditableTextArea)
                    {
                        controlType = ResourceKeys.akjm();
                    }
                    else if (field.IsPicklist)
                    {
                        controlType = ProjectContext().GetContextInfo().GetTitle(field.FormField.PickListSNO);
                        prefix = ResourceKeys.bkql();
                        if (ProjectContext().GetContextInfo().IsNodeHidden(field.FormField.PickListSNO))
                        {
                            prefix = ResourceKeys.bkqk();
                        }
                        Writer().WriteLine();
                        Writer().WriteCallWithPrefix(prefix + field.HtmlModeSuffix + ResourceKeys.bkqo(), new ParamInfo[] { new ParamInfo(childVar), new ParamInfo(field.PropertyName, true), new ParamInfo(field.PropertyName + SheetCodeGenerator.LeadingText, true), new ParamInfo(controlType, true) }, true);
                    }
                }
            }
            Writer().WriteQualifiedCall(ResourceKeys.bkqp(), new ParamInfo[] { new ParamInfo(child.TargetDisplayName(), true), new ParamInfo(childVar), new ParamInfo(mainColumn, true), new ParamInfo(subColumn, true) }, parentVar, true);
            Writer().WriteLine();
        }

        /// <summary>
        /// Collects names and parameter values for regular and key columns into four lists and adds
        /// the active conditions. It then emits two calls that take all four lists, may read back a
        /// generated key, calls each child's save method and ends with bkrb.
        /// </summary>
        private void WriteSaveMethod()
        {
            Writer().WriteMethodEnd(ResourceKeys.bkqq(), new FunctionDef[] { new FunctionDef(ResourceKeys.awsx(), ResourceKeys.aizj()), new FunctionDef(ResourceKeys.ajay(), ResourceKeys.ajbc()) }, ResourceKeys.ahxr(), ResourceKeys.bkqf(), LanguageModifiers.None, false, null, null);
            string contextVar = Writer().GetVariable(ResourceKeys.awsx());
            string modelVar = Writer().GetVariable(ResourceKeys.ajay());
            Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.banr()));
            Writer().RegisterNameSpace(CreateCategoryNamespace(ResourceKeys.bane()));
            Writer().GetVariable(ResourceKeys.bkqr());
            string fieldsVar = Writer().GetVariable(ResourceKeys.bkqs());
            string paramsVar = Writer().GetVariable(ResourceKeys.anfw());
            string keyFieldsVar = Writer().GetVariable(ResourceKeys.bkqt());
            string keyParamsVar = Writer().GetVariable(ResourceKeys.bkqu());
            // Text-area columns get a bkqv call on the model, with HTML mode and the akjm type,
            // before any list is built.
            foreach (FormColumnField field in PageDefinition().Items())
            {
                if (field.IsEditableTextArea)
                {
                    Writer().WriteLine();
                    Writer().WriteCallWithPrefix(ResourceKeys.bkqv(), new ParamInfo[] { new ParamInfo(modelVar), new ParamInfo(field.PropertyName, true), new ParamInfo(field.PropertyName + SheetCodeGenerator.LeadingText, true), new ParamInfo(field.HtmlMode, true), new ParamInfo(ResourceKeys.akjm(), true) }, true);
                }
            }
            Writer().WriteLine();
            // The four list variables are created as fields, params, key fields, key params. The
            // bkqx and bkqy calls take them in that same order.
            Writer().WriteTypedStatement(fieldsVar, ResourceKeys.banr(), null, null);
            Writer().WriteLine();
            Writer().WriteTypedStatement(paramsVar, ResourceKeys.bane(), null, null);
            Writer().WriteLine();
            Writer().WriteTypedStatement(keyFieldsVar, ResourceKeys.banr(), null, null);
            Writer().WriteLine();
            Writer().WriteTypedStatement(keyParamsVar, ResourceKeys.bane(), null, null);
            Writer().WriteLine();
            // writtenNames records every column and condition name already added. A condition
            // sharing a column's name is skipped, and a repeated condition name is added once.
            List<string> writtenNames = new List<string>();
            foreach (FormColumnField field in GetLeftColumns())
            {
                // A column counts only if it is a key or has a form field. Keys go to the key
                // lists and the rest to the regular lists, so no column lands in both.
                if (field.IsKey || field.FormField != null)
                {
                    string targetFields = fieldsVar;
                    string targetParams = paramsVar;
                    if (field.IsKey)
                    {
                        targetFields = keyFieldsVar;
                        targetParams = keyParamsVar;
                    }
                    Writer().WriteLine();
                    Writer().WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(field.PropertyName, true), new ParamInfo(field.PropertyName, true) }, targetFields, true);
                    Writer().WriteLine();
                    writtenNames.Add(field.PropertyName);
                    // Each value variable is named property name plus bkqw and is assigned from a
                    // model call named by the language type mapped from the column's data type.
                    // WriteParameter then passes that variable to the chosen params list.
                    string valueVar = Writer().GetVariable(field.PropertyName + ResourceKeys.bkqw());
                    Writer().WriteTypedDeclaration(valueVar, Writer().GetObjectTypeName());
                    Writer().WriteAssignmentOperator();
                    string readMethod = Writer().MapToLanguageType(field.DataType.ToString());
                    Writer().WriteQualifiedCall(readMethod, new ParamInfo[] { new ParamInfo(field.PropertyName, true) }, modelVar, true);
                    WriteParameter(field.Column.DataType, field.Column.L, field.Column.P, field.Column.S, field.PropertyName, field.Column.KeyType, targetParams, valueVar, true);
                }
            }
            Writer().WriteLine();
            Writer().WriteString(ResourceKeys.axdq() + contextVar + ResourceKeys.axdr());
            // Example: with columns Id and Name and conditions Name, Owner, Owner, a single Owner
            // entry is added. Conditions always go to the regular lists, are read through benf,
            // and pass their max length with precision and scale of zero.
            foreach (SysSetCondition condition in PageDefinition().activeConditions)
            {
                if (writtenNames.Contains(condition.Name))
                {
                    continue;
                }
                writtenNames.Add(condition.Name);
                string targetFields = fieldsVar;
                string targetParams = paramsVar;
                Writer().WriteLine();
                Writer().WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(condition.Name, true), new ParamInfo(condition.Name, true) }, targetFields, true);
                Writer().WriteLine();
                string valueVar = Writer().GetVariable(condition.Name + ResourceKeys.bkqw());
                Writer().WriteTypedDeclaration(valueVar, Writer().GetObjectTypeName());
                Writer().WriteAssignmentOperator();
                Writer().WriteQualifiedCall(ResourceKeys.benf(), new ParamInfo[] { new ParamInfo(condition.Name, true) }, modelVar, true);
                WriteParameter(condition.GetDataType(), condition.GetMaxLength(), 0, 0, condition.Name, condition.GetKeyType(), targetParams, valueVar, true);
            }
            Writer().WriteLine();
            // Custom settings are spliced in verbatim at fixed points: Three and Five before the
            // two list calls, Four after the key read-back, Eight before the child calls. Each is
            // skipped when empty.
            if (!string.IsNullOrEmpty(PageDefinition().CustomSettingThree()))
            {
                Writer().WriteString(PageDefinition().CustomSettingThree());
            }
            Writer().WriteLine();
            Writer().WriteString(ResourceKeys.ahoy());
            Writer().WriteString(ResourceKeys.bkkm());
            Writer().WriteLine();
            if (!string.IsNullOrEmpty(PageDefinition().CustomSettingFive()))
            {
                Writer().WriteString(PageDefinition().CustomSettingFive());
            }
            Writer().WriteLine();
            Writer().WriteString(ResourceKeys.ahoy());
            Writer().WriteLine();
            Writer().WriteCallWithPrefix(ResourceKeys.bkqx(), new ParamInfo[] { new ParamInfo(contextVar), new ParamInfo(modelVar), new ParamInfo(GetPageTitle(), true), new ParamInfo(fieldsVar), new ParamInfo(paramsVar), new ParamInfo(keyFieldsVar), new ParamInfo(keyParamsVar) }, true);
            Writer().WriteLine();
            Writer().WriteCallWithPrefix(ResourceKeys.bkqy(), new ParamInfo[] { new ParamInfo(contextVar), new ParamInfo(GetPageTitle(), true), new ParamInfo(fieldsVar), new ParamInfo(paramsVar), new ParamInfo(keyFieldsVar), new ParamInfo(keyParamsVar) }, true);
            Writer().WriteLine();
            Writer().WriteString(ResourceKeys.axdq() + contextVar + ResourceKeys.axdr());
            Writer().WriteLine();
            // Only a selected column with key type 1 gets the read-back: bkra on the key fields
            // list fills a new variable, and bkqj writes it into the model under the column name.
            // WriteParameter also gives key type 1 its own suffix.
            if (GetSelectedColumn().KeyType == 1)
            {
                string newKeyVar = Writer().GetVariable(ResourceKeys.bkqz());
                Writer().WriteTypedDeclaration(newKeyVar, ResourceKeys.ahwb());
                Writer().WriteTypeSeparator();
                Writer().WriteQualifiedCall(ResourceKeys.bkra(), new ParamInfo[] { new ParamInfo(GetSelectedColumn().Name, true) }, keyFieldsVar, true);
                Writer().WriteLine();
                Writer().WriteQualifiedCall(ResourceKeys.bkqj(), new ParamInfo[] { new ParamInfo(GetSelectedColumn().Name, true), new ParamInfo(newKeyVar) }, modelVar, true);
            }
            if (!string.IsNullOrEmpty(PageDefinition().CustomSettingFour()))
            {
                Writer().WriteLine();
                Writer().WriteString(PageDefinition().CustomSettingFour());
            }
            Writer().WriteLine();
            Writer().WriteString(ResourceKeys.ahoy());
            Writer().WriteString(ResourceKeys.bkkm());
            Writer().WriteLine();
            if (!string.IsNullOrEmpty(PageDefinition().CustomSettingEight()))
            {
                Writer().WriteString(PageDefinition().CustomSettingEight());
            }
            Writer().WriteLine();
            Writer().WriteString(ResourceKeys.ahoy());
            string targetVar = Writer().GetVariable(ResourceKeys.ahxj());
            // Each child call name is alub plus the child's TargetName, the same name
            // WriteChildSaveMethod declares. Changing the naming on one side needs the same change
            // on the other.
            if (HasFieldList())
            {
                foreach (PageViewModel child in PageDefinition().children)
                {
                    Writer().WriteLine();
                    Writer().WriteQualifiedCall(ResourceKeys.alub() + child.TargetName(), new ParamInfo[] { new ParamInfo(contextVar), new ParamInfo(modelVar) }, targetVar, true);
                    Writer().WriteLine();
                }
            }
            Writer().WriteLine();
            // bkrb is the last call, after all child saves, and takes context, model and page
            // title.
            Writer().WriteCallWithPrefix(ResourceKeys.bkrb(), new ParamInfo[] { new ParamInfo(contextVar), new ParamInfo(modelVar), new ParamInfo(GetPageTitle(), true) }, true);
            Writer().WriteLine();
            Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Writes one params call whose name is ajbf, a type part, a key suffix and bjen, in that
        /// order. Arguments are the name, then valueVar (or the ahpr text when isVariable is
        /// false), then any size arguments the type needs.
        /// </summary>
        private void WriteParameter(DbCommonDataType dataType, int length, int precision, int scale, string name, int keyType, string targetParams, string valueVar, bool isVariable)
        {
            Writer().WriteLine();
            List<ParamInfo> arguments = new List<ParamInfo>();
            arguments.Add(new ParamInfo(name, true));
            if (isVariable)
            {
                arguments.Add(new ParamInfo(valueVar));
            }
            else
            {
                arguments.Add(new ParamInfo(ResourceKeys.ahpr(), true));
            }
            // Key suffix: keyType 0 or below gives ahpr, exactly 1 gives bkrc, and 2 or above
            // gives amds.
            string keySuffix = ResourceKeys.ahpr();
            if (keyType > 0)
            {
                keySuffix = ResourceKeys.amds();
                if (keyType == 1)
                {
                    keySuffix = ResourceKeys.bkrc();
                }
            }
            string typeName = ResourceKeys.ahpr();
            // Text types and any unlisted type use aipx with the length; INT and the date types
            // add no size; NUMERIC adds precision then scale. Example: NUMERIC with precision 10,
            // scale 2 and keyType 0 gives ajbf+ajbs+ahpr+bjen with arguments name, value, 10, 2.
            if (dataType == DbCommonDataType.NA || dataType == DbCommonDataType.VARCHAR || dataType == DbCommonDataType.TEXT || dataType == DbCommonDataType.CHAR)
            {
                typeName = ResourceKeys.aipx();
                arguments.Add(new ParamInfo(length.ToString()));
            }
            else if (dataType == DbCommonDataType.INT)
            {
                typeName = ResourceKeys.ajad();
            }
            else if (dataType == DbCommonDataType.NUMERIC)
            {
                typeName = ResourceKeys.ajbs();
                arguments.Add(new ParamInfo(precision.ToString()));
                arguments.Add(new ParamInfo(scale.ToString()));
            }
            else if (dataType == DbCommonDataType.DATE || dataType == DbCommonDataType.DATETIME)
            {
                typeName = ResourceKeys.ajbp();
            }
            else
            {
                typeName = ResourceKeys.aipx();
                arguments.Add(new ParamInfo(length.ToString()));
            }
            string methodName = ResourceKeys.ajbf() + typeName + keySuffix + ResourceKeys.bjen();
            Writer().WriteQualifiedCall(methodName, arguments.ToArray(), targetParams, true);
        }

        /// <summary>
        /// Writes the save method for one direct child, with the flag and model as parameters. Each
        /// relation's main column is read from the model and used both as a fixed field value and
        /// as a row condition. It then writes params for the related items and emits calls to the
        /// grandchild save methods.
        /// </summary>
        private void WriteChildSaveMethod(PageViewModel child)
        {
            string targetName = child.TargetName();
            Writer().WriteMethodEnd(ResourceKeys.alub() + targetName, new FunctionDef[] { new FunctionDef(ResourceKeys.bkrd(), Writer().GetDbTypeSpelling(DbCommonDataType.BOOL, false)), new FunctionDef(ResourceKeys.bkre(), ResourceKeys.ajbc()) }, ResourceKeys.ahxr(), ResourceKeys.bkrf(), LanguageModifiers.None, false, null, null);
            Writer().WriteLine();
            string modelVar = Writer().GetVariable(ResourceKeys.bkre());
            string flagVar = Writer().GetVariable(ResourceKeys.bkrd());
            string keyParamsVar = Writer().GetVariable(ResourceKeys.azms());
            string paramsVar = Writer().GetVariable(ResourceKeys.anfw());
            Writer().WriteLine();
            Writer().WriteTypedStatement(keyParamsVar, ResourceKeys.bane(), null, null);
            Writer().WriteLine();
            Writer().WriteTypedStatement(paramsVar, ResourceKeys.bane(), null, null);
            Writer().WriteLine();
            string fieldsVar = Writer().GetVariable(ResourceKeys.bkor() + child.TargetName());
            Writer().WriteLine();
            Writer().WriteTypedStatement(fieldsVar, ResourceKeys.bank(), null, null);
            Writer().WriteLine();
            // betz is called on the new fields list, with no arguments, before any relation field
            // is added.
            Writer().WriteQualifiedCall(ResourceKeys.betz(), new ParamInfo[0], fieldsVar, true);
            string rowsVar = Writer().GetVariable(ResourceKeys.bkrg() + child.TargetName());
            Writer().WriteLine();
            Writer().WriteTypedDeclaration(rowsVar, ResourceKeys.ajaw());
            Writer().WriteTypeSeparator();
            Writer().WriteQualifiedCall(ResourceKeys.ajax(), new ParamInfo[] { new ParamInfo(child.TargetName(), true) }, modelVar, true);
            string separator = Writer().GetNamespaceSeparator();
            List<string> conditions = new List<string>();
            // For each relation: declare a variable named after the main column with its DB type
            // spelling and fill it from the model through ajbi + type name + ajbj. Then record a
            // condition comparing the sub column to that variable, add the sub column, the ahyg
            // text and the variable to the fields list, and apply bkri to the rows with the same
            // pair.
            foreach (SysSetFormRelation relation in child.FormRelations())
            {
                Writer().WriteLine();
                Writer().WriteTypedDeclaration(Writer().GetVariable(relation.MainCol.Name), Writer().GetDbTypeSpelling(relation.MainCol.DataType, false));
                Writer().WriteTypeSeparator();
                Writer().WriteQualifiedCall(ResourceKeys.ajbi() + Writer().GetDbTypeName(relation.MainCol.DataType) + ResourceKeys.ajbj(), new ParamInfo[] { new ParamInfo(relation.MainCol.Name, true) }, modelVar, true);
                conditions.Add(ResourceKeys.aiym() + relation.SubCol.Name + ResourceKeys.bkpz() + separator + Writer().GetVariable(relation.MainCol.Name) + separator + ResourceKeys.bkrh());
                Writer().WriteLine();
                Writer().WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(relation.SubCol.Name, true), new ParamInfo(ResourceKeys.ahyg(), true), new ParamInfo(Writer().GetVariable(relation.MainCol.Name)) }, fieldsVar, true);
                Writer().WriteLine();
                Writer().WriteQualifiedCall(ResourceKeys.bkri(), new ParamInfo[] { new ParamInfo(relation.SubCol.Name, true), new ParamInfo(Writer().GetVariable(relation.MainCol.Name)) }, rowsVar, true);
            }
            // Columns among the child's key items go to the key params list and all others to the
            // regular list. Values are passed as the ahpr text, because isVariable is false.
            foreach (FormColumnField field in child.RelatedItems())
            {
                string targetParams = paramsVar;
                if (child.HasColumnSno(field.Column.SerialNo, child.KeyItems()))
                {
                    targetParams = keyParamsVar;
                }
                WriteParameter(field.Column.DataType, field.Column.L, field.Column.P, field.Column.S, field.PropertyName, field.Column.KeyType, targetParams, ResourceKeys.ahpr(), false);
            }
            Writer().WriteLine();
            // bkrj and bkrk are both called on the writer variable with the same rows, flag, table
            // and lists. Only bkrj also receives the model.
            Writer().WriteQualifiedCall(ResourceKeys.bkrj(), new ParamInfo[] { new ParamInfo(rowsVar), new ParamInfo(modelVar), new ParamInfo(flagVar), new ParamInfo(child.TableName(), true), new ParamInfo(fieldsVar), new ParamInfo(keyParamsVar), new ParamInfo(paramsVar) }, GetWriterVariable(), true);
            Writer().WriteLine();
            Writer().WriteQualifiedCall(ResourceKeys.bkrk(), new ParamInfo[] { new ParamInfo(rowsVar), new ParamInfo(flagVar), new ParamInfo(child.TableName(), true), new ParamInfo(fieldsVar), new ParamInfo(keyParamsVar), new ParamInfo(paramsVar) }, GetWriterVariable(), true);
            Writer().WriteLine();
            if (HasFieldList())
            {
                Writer().WriteLine();
                foreach (PageViewModel grandChild in child.children)
                {
                    Writer().WriteLine();
                    // Arguments follow the grandchild method's declared parameter order: flag,
                    // model, rows, then this child's conditions joined with aiym as one text.
                    Writer().WriteQualifiedCall(ResourceKeys.alub() + grandChild.TargetName(), new ParamInfo[] { new ParamInfo(flagVar), new ParamInfo(modelVar), new ParamInfo(rowsVar), new ParamInfo(string.Join(ResourceKeys.aiym(), conditions), true) }, GetWriterVariable(), true);
                }
            }
            // The child method is terminated before the grandchild methods are written, so each
            // grandchild method follows as a separate method rather than inside this one.
            Writer().WriteStatementTerminator();
            if (HasFieldList())
            {
                Writer().WriteLine();
                foreach (PageViewModel grandChild in child.children)
                {
                    Writer().WriteLine();
                    WriteNestedChildSaveMethod(grandChild, child);
                }
            }
        }

        /// <summary>
        /// Writes a grandchild save method with two extra parameters: the parent's rows and the
        /// parent's condition text. Relation field values are built as text from the parent table
        /// and that condition parameter rather than read from the model. Rows come from the
        /// parent's rows rather than the model.
        /// </summary>
        private void WriteNestedChildSaveMethod(PageViewModel child, PageViewModel parent)
        {
            string separator = Writer().GetNamespaceSeparator();
            string targetName = child.TargetName();
            Writer().WriteMethodEnd(ResourceKeys.alub() + targetName, new FunctionDef[] { new FunctionDef(ResourceKeys.bkrd(), Writer().GetDbTypeSpelling(DbCommonDataType.BOOL, false)), new FunctionDef(ResourceKeys.bkre(), ResourceKeys.ajbc()), new FunctionDef(ResourceKeys.bkrl(), ResourceKeys.ajaw()), new FunctionDef(ResourceKeys.bkrm(), ResourceKeys.aipx()) }, ResourceKeys.ahxr(), ResourceKeys.bkrf(), LanguageModifiers.None, false, null, null);
            Writer().WriteLine();
            string modelVar = Writer().GetVariable(ResourceKeys.bkre());
            string flagVar = Writer().GetVariable(ResourceKeys.bkrd());
            string parentRowsVar = Writer().GetVariable(ResourceKeys.bkrl());
            string parentConditionVar = Writer().GetVariable(ResourceKeys.bkrm());
            string keyParamsVar = Writer().GetVariable(ResourceKeys.azms());
            string paramsVar = Writer().GetVariable(ResourceKeys.anfw());
            Writer().WriteLine();
            Writer().WriteTypedStatement(keyParamsVar, ResourceKeys.bane(), null, null);
            Writer().WriteLine();
            Writer().WriteTypedStatement(paramsVar, ResourceKeys.bane(), null, null);
            Writer().WriteLine();
            string fieldsVar = Writer().GetVariable(ResourceKeys.bkor() + child.TargetName());
            Writer().WriteLine();
            Writer().WriteTypedStatement(fieldsVar, ResourceKeys.bank(), null, null);
            Writer().WriteLine();
            Writer().WriteQualifiedCall(ResourceKeys.betz(), new ParamInfo[0], fieldsVar, true);
            // With no relations, both columns keep the ahpr value for the bkrq call below; with
            // several, the last relation's names are used.
            string mainColumn = ResourceKeys.ahpr();
            string subColumn = ResourceKeys.ahpr();
            foreach (SysSetFormRelation relation in child.FormRelations())
            {
                mainColumn = relation.MainCol.Name;
                subColumn = relation.SubCol.Name;
                Writer().WriteLine();
                // The field value is a flagged text that embeds the parent's table name and the
                // condition parameter between separators. It is followed by the ahvp argument.
                Writer().WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(relation.SubCol.Name, true), new ParamInfo(ResourceKeys.ahqq(), true), new ParamInfo(ResourceKeys.bkrn() + relation.MainCol.Name + ResourceKeys.aknc() + parent.TableName() + ResourceKeys.bkro() + separator + parentConditionVar + separator + ResourceKeys.bkrp(), true), new ParamInfo(ResourceKeys.ahvp()) }, fieldsVar, true);
            }
            string rowsVar = Writer().GetVariable(ResourceKeys.bkrg() + child.TargetName());
            Writer().WriteLine();
            Writer().WriteTypedDeclaration(rowsVar, ResourceKeys.ajaw());
            Writer().WriteTypeSeparator();
            // bkrq is called on the parent's rows variable with the child's target name and the
            // main and sub column names chosen above.
            Writer().WriteQualifiedCall(ResourceKeys.bkrq(), new ParamInfo[] { new ParamInfo(child.TargetName(), true), new ParamInfo(mainColumn, true), new ParamInfo(subColumn, true) }, parentRowsVar, true);
            foreach (FormColumnField field in child.RelatedItems())
            {
                string targetParams = paramsVar;
                if (child.HasColumnSno(field.Column.SerialNo, child.KeyItems()))
                {
                    targetParams = keyParamsVar;
                }
                WriteParameter(field.Column.DataType, field.Column.L, field.Column.P, field.Column.S, field.PropertyName, field.Column.KeyType, targetParams, ResourceKeys.ahpr(), false);
            }
            Writer().WriteLine();
            // Ends with the same bkrj and bkrk pair used at child level; no deeper save methods
            // are emitted from here.
            Writer().WriteQualifiedCall(ResourceKeys.bkrj(), new ParamInfo[] { new ParamInfo(rowsVar), new ParamInfo(modelVar), new ParamInfo(flagVar), new ParamInfo(child.TableName(), true), new ParamInfo(fieldsVar), new ParamInfo(keyParamsVar), new ParamInfo(paramsVar) }, GetWriterVariable(), true);
            Writer().WriteLine();
            Writer().WriteQualifiedCall(ResourceKeys.bkrk(), new ParamInfo[] { new ParamInfo(rowsVar), new ParamInfo(flagVar), new ParamInfo(child.TableName(), true), new ParamInfo(fieldsVar), new ParamInfo(keyParamsVar), new ParamInfo(paramsVar) }, GetWriterVariable(), true);
            Writer().WriteLine();
            Writer().WriteStatementTerminator();
        }
    }
}
