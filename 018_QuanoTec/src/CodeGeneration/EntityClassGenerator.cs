/*
 * Generates the source text of one entity class for a configured table by driving the writer
 * returned from Writer(). InitializeWriter clears per-run state, names the output after the DTO
 * name and writes the file headers. WriteClassBody then emits attributes, the type header, cache
 * fields, table-supplied script fragments and a fixed sequence of generated methods. Every
 * generated method is skipped when the table's custom script already defines a function of that
 * name, so the custom-name list must be set before any of them runs. Transactional variants appear
 * only for a SQL provider, and the plain Save, List and Delete then delegate to them through
 * WriteInTransaction.
 */
using a = Core2;
namespace CodeGeneration
{
    /// <summary>
    /// Holds per-run state in three places: usingNames (set once per run inside WriteClassBody),
    /// baseTypeName (read only by WriteTypeHeader) and GeneratedNames (cleared by
    /// InitializeWriter). A run is one InitializeWriter call, after which ToString returns the
    /// writer's text.
    /// </summary>
    internal class EntityClassGenerator : DataAccess2.SheetCodeGenerator
    {
        /// <summary>
        /// Null until SetUsingNames is first called. WriteClassBody replaces it on every run with
        /// either the function names parsed from the custom script or a new empty list, and
        /// HasCustomFunction treats null and empty the same way.
        /// </summary>
        private System.Collections.Generic.List<string> usingNames;
        /// <summary>
        /// Read only through GetBaseTypeName by WriteTypeHeader and stays null until
        /// SetBaseTypeName is called; nothing else in this class assigns it.
        /// </summary>
        private string baseTypeName;

        /// <summary>
        /// The order of these calls matters. GeneratedNames is cleared before the body is written
        /// so that cache fields from an earlier run on the same instance do not suppress this run's
        /// fields. The file base name is set before WriteClassBody, which reads FileBaseName() for
        /// one of its attributes.
        /// </summary>
        internal override void InitializeWriter()
        {
            base.InitializeWriter();
            // WriteReferenceCacheFields uses this dictionary to write each cache field once.
            // Without the clear, a second run would find the keys already present and emit no
            // cache fields at all.
            this.GeneratedNames.Clear();
            // Must precede WriteClassBody: the class attribute written there is built from
            // FileBaseName() with its first letter lowered.
            this.SetFileBaseName(this.GetDtoName());
            this.Writer().WriteWinPhpHeader();
            this.Writer().WriteLine();
            // The using directives and the namespace header below are both keyed by the same
            // GetRootSubNamespace() value.
            this.Writer().WriteUsingDirectives(this.GetRootSubNamespace());

            // The whole class body, including all RegisterNameSpace calls made while generating
            // it, is written between the using directives and the namespace header call.
            this.WriteClassBody();

            // Runs after WriteClassBody, so every namespace registered during body generation has
            // already been registered by the time this call is made.
            this.Writer().WriteNamespaceHeader(this.GetRootSubNamespace());
            // This is the last writer call of a run; ToString reads the writer afterwards.
            this.Writer().Reset();
        }

        internal System.Collections.Generic.List<string> GetUsingNames()
        {
            return usingNames;
        }

        /// <summary>
        /// Stores the list reference as given. WriteClassBody calls this once per run before any
        /// method generator runs.
        /// </summary>
        internal void SetUsingNames(System.Collections.Generic.List<string> jNames)
        {
            usingNames = jNames;
        }

        /// <summary>
        /// Returns false for a null or empty list. Otherwise it uses List.Contains, which compares
        /// strings with case-sensitive ordinal equality. For example, with custom names ["Save",
        /// "Get"], a generated name "save" does not match and that method is still generated. Each
        /// caller passes the final method name, including any transactional prefix added in
        /// WriteActionMethod.
        /// </summary>
        private bool HasCustomFunction(string jName)
        {
            if (this.GetUsingNames() == null || this.GetUsingNames().Count == 0)
            {
                return false;
            }
            return this.GetUsingNames().Contains(jName);
        }

        /// <summary>
        /// Writes everything inside the class in a fixed order: doc comment and attributes,
        /// namespace registrations, type header, cache fields, joined files, the custom script, the
        /// page-header script, then the generated methods, autowired fields and the end token. The
        /// custom names must be stored before the first method generator runs, because each
        /// generator consults HasCustomFunction.
        /// </summary>
        private void WriteClassBody()
        {
            var jNameSpace = this.CreateAppNamespace(a.ResourceKeys.auzv());
            this.Writer().WriteLine();
            // The doc comment text is the table alias followed by bkwb(); there are no parameter
            // entries.
            this.Writer().WriteDocComment(this.GetSetTable().Alias + a.ResourceKeys.bkwb(), null, []);
            this.Writer().WriteLine();
            // The attribute value is the file base name set in InitializeWriter with its first
            // letter lowered. For example, a base name "OrderDto" gives "orderDto".
            this.Writer().WriteSimpleAttribute(a.ResourceKeys.akkc(), [a.ResourceKeys.aizf(), Utilities.CaseConverter.LowerFirstLetter(this.FileBaseName())]);
            this.Writer().WriteLine();
            // The list namespace's parts are joined with aige() into one attribute value.
            this.Writer().WriteSimpleAttribute(a.ResourceKeys.auzw(), [a.ResourceKeys.aizf(), this.GetListNamespace().JoinAll(a.ResourceKeys.aige())]);
            this.Writer().WriteLine();
            this.Writer().RegisterNameSpace(jNameSpace);
            this.Writer().RegisterNameSpace(this.GetExportNamespace());
            this.Writer().RegisterNameSpace(this.GetDetailNamespace());
            this.Writer().RegisterNameSpace(this.GetListNamespace());
            // The type header receives the DTO name, a base-type string made of auzx(), the
            // interface name, aixa(), the page type name and aihj(), and the prefixed DTO name as
            // its single extra entry.
            this.Writer().WriteTypeHeader(this.GetDtoName(), a.ResourceKeys.auzx() + this.GetInterfaceName() + a.ResourceKeys.aixa() + this.GetPageTypeName() + a.ResourceKeys.aihj(), [this.GetPrefixedDtoName()]);
            this.Writer().WriteClosingToken();
            this.Writer().WriteLine();

            // Cache fields are written ahead of every method. The load, save, list and delete
            // generators refer to these fields by the same lowered name, derived from anvf() +
            // table name + akkc() with the first character dropped.
            this.WriteReferenceCacheFields();
            this.Writer().WriteLine();

            // Three table-supplied files are joined in this order: SourceSchema, the insert
            // script, then SourceRegion.
            this.WriteJoinedFile(this.GetSetTable().SourceSchema);
            this.WriteJoinedFile(this.GetSetTable().GetInsertScript());
            this.WriteJoinedFile(this.GetSetTable().SourceRegion);
            // StripClassScript is applied to SourceKind. A null or empty result takes the else
            // branch and leaves no custom names.
            var cbCusSrc = DataAccess2.SheetCodeGenerator.StripClassScript(this.GetSetTable().SourceKind);
            if (!string.IsNullOrEmpty(cbCusSrc))
            {
                //自定义静态变量语法检查
                var jCuNds = Utilities.ScriptHelpers.LoadScript(cbCusSrc);
                // The function names found in the parsed custom script become the list
                // HasCustomFunction checks. Any generated method whose name is in this list is not
                // written, because the script text written next already supplies it.
                this.SetUsingNames(Utilities.ScriptHelpers.GetFunctionNames(jCuNds));

                this.Writer().WriteLine();
                // The custom script is written verbatim into the class body, ahead of every
                // generated method.
                this.Writer().WriteString(cbCusSrc);
                this.Writer().WriteLine();
            }
            else
            {
                // A new empty list replaces any names kept from an earlier run on the same
                // instance. Otherwise, a table without custom script could wrongly suppress
                // generated methods.
                this.SetUsingNames(new System.Collections.Generic.List<string>());
            }

            this.WriteScriptBody(this.GetSetTable().GetPageHeader());

            // Each generator below may write nothing when its name is a custom function. The blank
            // line after it is written either way.
            this.WriteNewEntityMethod();
            this.Writer().WriteLine();
            this.WriteLoadReferencesMethod();
            this.Writer().WriteLine();
            this.WriteLoadCollectionsMethod();
            this.Writer().WriteLine();
            this.WriteFillMethod();
            this.Writer().WriteLine();
            this.WriteFillListMethod();
            this.Writer().WriteLine();
            this.WriteGetMethod();
            this.Writer().WriteLine();
            // For a SQL provider the transactional List is written before the plain List, which
            // then calls it by name through WriteInTransaction. Save and Delete follow the same
            // pattern below.
            if (this.IsSqlProvider)
            {
                this.WriteListWithTransactionMethod();
                this.Writer().WriteLine();
            }
            this.WriteListMethod();
            this.Writer().WriteLine();
            if (this.IsSqlProvider)
            {
                this.WriteSaveWithTransactionMethod();
                this.Writer().WriteLine();
            }
            this.WriteSaveMethod();
            this.Writer().WriteLine();
            if (this.IsSqlProvider)
            {
                this.WriteDeleteWithTransactionMethod();
                this.Writer().WriteLine();
            }
            this.WriteDeleteMethod();
            this.Writer().WriteLine();
            // Three action/description key pairs each produce a plain action method and, for a SQL
            // provider, a transactional one.
            this.WriteActionMethods(a.ResourceKeys.akmi(), a.ResourceKeys.bhlc());
            this.Writer().WriteLine();
            this.WriteActionMethods(a.ResourceKeys.amkl(), a.ResourceKeys.amkn());
            this.Writer().WriteLine();
            this.WriteActionMethods(a.ResourceKeys.ahvg(), a.ResourceKeys.alwq());
            this.Writer().WriteLine();
            // Written after Save and Delete. The collection branch of these methods calls the same
            // batch-delete names (bkya, bkyd) that WriteSaveBody uses for child rows.
            this.WriteDeleteByFieldMethods();
            this.Writer().WriteLine();
            this.WriteFindByFieldMethod();
            this.Writer().WriteLine();
            // Autowired fields are written by the writer itself after all methods, just before the
            // end token.
            this.Writer().WriteAutowiredFields();
            this.Writer().WriteLine();
            this.Writer().WriteEndToken();
        }

        /// <summary>
        /// Reads the table's flag on every access, so the flag's value at each check decides
        /// whether that transactional variant is generated.
        /// </summary>
        private bool IsSqlProvider
        {
            get { return this.GetSetTable().IsSqlProvider; }
        }

        /// <summary>
        /// Always writes the plain variant. The transactional variant, with the transaction
        /// parameter, is added only for a SQL provider.
        /// </summary>
        private void WriteActionMethods(string jAction, string jDescription)
        {
            this.WriteActionMethod(jAction, jDescription, false);
            if (this.IsSqlProvider)
            {
                this.WriteActionMethod(jAction, jDescription, true);
            }
        }

        /// <summary>
        /// Emits one action method over a list of page-type items. It picks between a per-item loop
        /// and a single base call, then returns the result variable. The action key selects the
        /// per-item call name and, for ahvg(), whether the item or its primary key is passed.
        /// </summary>
        private void WriteActionMethod(string jAction, string jDescription, bool jWithTrans)
        {
            // The name is jAction + besr(). For the transactional form it becomes bkwc() followed
            // by that name with its first letter raised. For example, with an action value
            // "insert", the name becomes bkwc() + "Insert" + besr().
            string jMethodName = jAction + a.ResourceKeys.besr();
            if (jWithTrans)
            {
                jMethodName = a.ResourceKeys.bkwc() + Utilities.CaseConverter.UpperFirstLetter(jMethodName);
            }
            // The check uses the final name, so a custom function can replace the transactional
            // variant alone and leave the plain one generated.
            if (this.HasCustomFunction(jMethodName))
            {
                return;
            }
            // Fetched for both variants but used only when jWithTrans is true.
            string jTransVar = this.Writer().GetVariable(a.ResourceKeys.bkwd());
            // The list parameter type is apza() + page type name + aihj(); the same shape is used
            // by Fill and FindByField.
            string jListType = a.ResourceKeys.apza() + this.GetPageTypeName() + a.ResourceKeys.aihj();
            if (jWithTrans)
            {
                this.Writer().WriteMethodWithBase(jMethodName, [new DataAccess2.FunctionDef(jAction + a.ResourceKeys.ajaz(), jListType, a.ResourceKeys.bkwe()), new DataAccess2.FunctionDef(a.ResourceKeys.bkwd(), a.ResourceKeys.aslr(), a.ResourceKeys.bkwf()), new DataAccess2.FunctionDef(a.ResourceKeys.awuc(), a.ResourceKeys.aqon(), a.ResourceKeys.bkwg())], a.ResourceKeys.aizj(), a.ResourceKeys.bkwh() + jDescription + a.ResourceKeys.bddg(), QuanoTec.Sys.GenCode.LanguageModifiers.Override, false, null, a.ResourceKeys.bkwi(), a.ResourceKeys.bcvd());
            }
            else
            {
                this.Writer().WriteMethodEnd(jMethodName, [new DataAccess2.FunctionDef(jAction + a.ResourceKeys.ajaz(), jListType, a.ResourceKeys.bkwe()), new DataAccess2.FunctionDef(a.ResourceKeys.awuc(), a.ResourceKeys.aqon(), a.ResourceKeys.bkwg())], a.ResourceKeys.aizj(), a.ResourceKeys.bkwj() + jDescription + a.ResourceKeys.bddg(), QuanoTec.Sys.GenCode.LanguageModifiers.Override, false, null, a.ResourceKeys.bkwi());
            }
            this.Writer().WriteLine();
            string jListVar = this.Writer().GetVariable(jAction + a.ResourceKeys.ajaz());
            string jContextVar = this.Writer().GetVariable(a.ResourceKeys.awuc());
            // Registered here because the context parameter's type aqon() is used in the body.
            this.Writer().RegisterNameSpace(this.CreateAppNamespace(a.ResourceKeys.aqon()));
            this.Writer().WriteLine();
            string jResultVar = this.Writer().GetVariable(a.ResourceKeys.angr());
            // Declares the result variable of type aizj(). The separator leaves it to be completed
            // by whatever the chosen branch writes next.
            this.Writer().WriteTypedDeclaration(jResultVar, a.ResourceKeys.aizj());
            this.Writer().WriteTypeSeparator();
            // In C#, && binds tighter than ||. A table with any collection column therefore takes
            // the per-item branch for every action. Without one, only a custom view whose action
            // is akmi() and whose table CanInsert() does. For example, with no collection column,
            // a custom view and action ahvg(), the else branches run.
            if (this.HasCollectionColumn() || this.IsCustomView() && jAction == a.ResourceKeys.akmi() && this.GetSetTable().CanInsert())
            {
                // The per-item branch writes bkwk(), checks the list with the item variable, and
                // calls the single-item method once per element.
                this.Writer().WriteString(a.ResourceKeys.bkwk());
                this.Writer().WriteLine();
                string jItemVar = this.Writer().GetVariable(a.ResourceKeys.bjwn());
                this.Writer().WriteLine();
                this.Writer().WriteTypeCheck(this.GetPageTypeName(), jItemVar, jListVar);
                this.Writer().WriteCommentLine();
                this.Writer().WriteString(a.ResourceKeys.ajva());
                // Only for the ahvg() action does the argument become the item variable joined by
                // aige() to the page table's primary-key column name. Other actions pass the item
                // variable itself.
                if (jAction == a.ResourceKeys.ahvg())
                {
                    jItemVar = jItemVar + a.ResourceKeys.aige() + this.PageDefinition().Table().PrimaryKeyColumn.Name;
                }
                // The per-item call name is jAction + apvu(), prefixed with bkwc() and with the
                // action's first letter raised when jWithTrans is true. It mirrors how the
                // method's own name was built.
                if (jWithTrans)
                {
                    this.Writer().WriteQualifiedCall(a.ResourceKeys.bkwc() + Utilities.CaseConverter.UpperFirstLetter(jAction) + a.ResourceKeys.apvu(), [new DataAccess2.ParamInfo(jItemVar), new DataAccess2.ParamInfo(jTransVar), new DataAccess2.ParamInfo(jContextVar)], this.Writer().GetEmptyValue(), false);
                }
                else
                {
                    this.Writer().WriteQualifiedCall(jAction + a.ResourceKeys.apvu(), [new DataAccess2.ParamInfo(jItemVar), new DataAccess2.ParamInfo(jContextVar)], this.Writer().GetEmptyValue(), false);
                }
                this.Writer().WriteSemicolonBreak();
                this.Writer().WriteLine();
                // Writes axei() after the per-item call, then closes the loop brace opened by
                // WriteTypeCheck.
                this.Writer().WriteString(a.ResourceKeys.axei());
                this.Writer().WriteLineStart();
                this.Writer().WriteClosingBrace();
            }
            else if (jWithTrans)
            {
                // Without per-item handling, the generated method passes the whole list straight
                // to the base method of the same name.
                this.Writer().WriteCallWithPrefix(jMethodName, [new DataAccess2.ParamInfo(jListVar), new DataAccess2.ParamInfo(jTransVar), new DataAccess2.ParamInfo(jContextVar)], true);
            }
            else
            {
                this.Writer().WriteCallWithPrefix(jMethodName, [new DataAccess2.ParamInfo(jListVar), new DataAccess2.ParamInfo(jContextVar)], true);
            }
            this.Writer().WriteLine();
            // The return statement wraps the result variable between bkmn() and aiyq(); every
            // generated method returning a value uses this form.
            this.Writer().WriteString(a.ResourceKeys.bkmn() + jResultVar + a.ResourceKeys.aiyq());
            this.Writer().WriteLine();
            this.Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Stops at the first column whose PropType is Collection; an empty column set returns
        /// false.
        /// </summary>
        private bool HasCollectionColumn()
        {
            foreach (var jCol in this.GetSetColumns())
            {
                if (jCol.PropType == QuanoTec.Sys.Model.EntityPropType.Collection)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True only when the set table's EntityType equals CustomView; WriteActionMethod and
        /// WriteListBody combine it with CanInsert().
        /// </summary>
        private bool IsCustomView()
        {
            return this.GetSetTable().EntityType == QuanoTec.Sys.Model.EntityTableType.CustomView;
        }

        /// <summary>
        /// Writes the parameterless bkwl() method returning the page type. Its body is bkwo()
        /// followed by a return expression for the page type qualified by the export namespace.
        /// </summary>
        private void WriteNewEntityMethod()
        {
            if (this.HasCustomFunction(a.ResourceKeys.bkwl()))
            {
                return;
            }
            this.Writer().WriteMethodEnd(a.ResourceKeys.bkwl(), [], this.GetPageTypeName(), a.ResourceKeys.bkwm(), QuanoTec.Sys.GenCode.LanguageModifiers.Override, false, null, a.ResourceKeys.bkwn());
            this.Writer().WriteLine();
            this.Writer().WriteString(a.ResourceKeys.bkwo());
            this.Writer().WriteReturnExpression(this.GetPageTypeName(), null, this.GetExportNamespace());
            this.Writer().WriteSemicolon();
            this.Writer().WriteLine();
            this.Writer().WriteStatementTerminator();
        }

        protected string GetBaseTypeName()
        {
            return baseTypeName;
        }

        protected void SetBaseTypeName(string jName)
        {
            baseTypeName = jName;
        }

        /// <summary>
        /// Writes one attribute-marked cache field per distinct related table. The field is the
        /// object that the load, save, list and delete code later calls on for that table.
        /// Reference and RefNameValues columns get a field only when the target is another table
        /// and its pick list is not CusHash or PyTable. Collection and VirtualObject columns get
        /// one whenever they name a table. Columns without a table are sent to AddUnresolvedColumn.
        /// </summary>
        protected virtual void WriteReferenceCacheFields()
        {
            foreach (var jCol in this.GetSetColumns())
            {
                //属性为实体表类型
                if (jCol.PropType == QuanoTec.Sys.Model.EntityPropType.Reference || jCol.PropType == QuanoTec.Sys.Model.EntityPropType.RefNameValues)
                {
                    //引用了实体
                    if (jCol.Table != null)
                    {
                        // The root namespace is created with the aufc() flavour. A null result
                        // throws an exception whose message is bkwp() followed by the target table
                        // name. WriteLoadReferencesMethod repeats this check with apys().
                        var jSql2 = QuanoTec.Sys.Core.LoadGenData.CreateRootNameSpace(jCol.Table, a.ResourceKeys.aufc(), this.ProjectContext());
                        if (jSql2 == null)
                        {
                            throw new System.Exception(a.ResourceKeys.bkwp() + jCol.Table.Name);
                        }
                        // A column that refers to the page's own type gets no cache field.
                        // WriteLoadReferencesMethod calls such a reference on the empty-value
                        // qualifier instead.
                        if (!(jCol.Table.Name == this.GetPageTypeName()))
                        {
                            var jPickList = jCol.PickList;
                            // The same CusHash/PyTable exclusion guards the cache local in the
                            // RefNameValues branch of WriteLoadReferencesMethod. That local is
                            // therefore declared only when this field exists.
                            if (jPickList.GetDynamicType() != QuanoTec.Sys.Model.PickListDynamicType.CusHash && jPickList.GetDynamicType() != QuanoTec.Sys.Model.PickListDynamicType.PyTable)
                            {
                                // This key string is both the cache field's type and the
                                // GeneratedNames key. Two columns pointing at one table produce
                                // the same key.
                                var jKeyStr = a.ResourceKeys.anvf() + jCol.Table.Name + a.ResourceKeys.akkc();
                                // Registered before the duplicate check, so the namespace is
                                // registered once per qualifying column, not once per field.
                                this.Writer().RegisterNameSpace(jSql2);

                                //生成缓存属性
                                if (!this.GeneratedNames.ContainsKey(jKeyStr))
                                {
                                    // The field name drops the key's first character and lowers
                                    // the new first character. The other generators derive
                                    // cacheName the same way, so the names agree.
                                    var jCacheVar = Utilities.CaseConverter.LowerFirstLetter(jKeyStr.Substring(1));
                                    this.Writer().WriteLine();
                                    this.Writer().WriteAttributeItems(a.ResourceKeys.bdfa(), []);
                                    this.Writer().WriteLine();
                                    // Declares the field with jKeyStr as its type and ahpr() as
                                    // the last text argument, with no modifiers.
                                    this.Writer().WriteFieldDeclaration(jCacheVar, jKeyStr, a.ResourceKeys.ahpr(), false, QuanoTec.Sys.GenCode.LanguageModifiers.None);
                                    this.GeneratedNames.Add(jKeyStr, jCacheVar);
                                }
                            }
                        }
                    }
                    else
                    {
                        //没有明确引用实体，一次性全部准备
                        this.AddUnresolvedColumn(jCol, a.ResourceKeys.ampe(), a.ResourceKeys.bkwq());
                    }
                }
                else if (jCol.PropType == QuanoTec.Sys.Model.EntityPropType.Collection || jCol.PropType == QuanoTec.Sys.Model.EntityPropType.VirtualObject)
                {
                    //集合对象
                    if (jCol.Table != null)
                    {
                        // Unlike the reference branch, there is no null check on the created
                        // namespace and no self-type or pick-list exclusion. Every collection or
                        // virtual-object column that names a table gets a field.
                        var jST = jCol.Table;

                        var jKeyStr = a.ResourceKeys.anvf() + jST.Name + a.ResourceKeys.akkc();
                        var jSql50 = QuanoTec.Sys.Core.LoadGenData.CreateRootNameSpace(jCol.Table, a.ResourceKeys.aufc(), this.ProjectContext());
                        this.Writer().RegisterNameSpace(jSql50);

                        if (!this.GeneratedNames.ContainsKey(jKeyStr))
                        {
                            var jCacheVar = Utilities.CaseConverter.LowerFirstLetter(jKeyStr.Substring(1));
                            this.Writer().WriteLine();
                            this.Writer().WriteLine();
                            this.Writer().WriteAttributeItems(a.ResourceKeys.bdfa(), []);
                            this.Writer().WriteLine();
                            this.Writer().WriteFieldDeclaration(jCacheVar, jKeyStr, a.ResourceKeys.ahpr(), false, QuanoTec.Sys.GenCode.LanguageModifiers.None);

                            this.GeneratedNames.Add(jKeyStr, jCacheVar);
                        }
                    }
                    else
                    {
                        //没有明确引用实体，一次性全部准备
                        this.AddUnresolvedColumn(jCol, a.ResourceKeys.ameq(), a.ResourceKeys.bkwr());
                    }
                }
            }
        }

        /// <summary>
        /// Writes the base type name, an assignment operator and a return expression of
        /// GetQualifiedTypeName(). Because it is virtual, subclasses can replace this output.
        /// </summary>
        protected virtual void WriteTypeHeader()
        {
            this.Writer().WriteString(this.GetBaseTypeName());
            this.Writer().WriteAssignmentOperator();
            this.Writer().WriteReturnExpression(this.GetQualifiedTypeName(), null, null);
        }

        /// <summary>
        /// Generates bkws(list, loadRefs, loadCols). The method calls the base version, then checks
        /// the list and walks every item, applying the reference loader bkwy and the collection
        /// loader bkwz. It ends with the table's HelpText code. FillList and FindByField both call
        /// this method after fetching their lists.
        /// </summary>
        private void WriteFillMethod()
        {
            if (this.HasCustomFunction(a.ResourceKeys.bkws()))
            {
                return;
            }
            // The three parameters are the list (apza() + page type + aihj()) and two flags of
            // type aizj(). The method returns ahxr().
            this.Writer().WriteMethodEnd(a.ResourceKeys.bkws(), [new DataAccess2.FunctionDef(a.ResourceKeys.bkwt(), a.ResourceKeys.apza() + this.GetPageTypeName() + a.ResourceKeys.aihj(), a.ResourceKeys.bkwu()), new DataAccess2.FunctionDef(a.ResourceKeys.awuu(), a.ResourceKeys.aizj(), a.ResourceKeys.bkwv()), new DataAccess2.FunctionDef(a.ResourceKeys.awuw(), a.ResourceKeys.aizj(), a.ResourceKeys.bkww())], a.ResourceKeys.ahxr(), a.ResourceKeys.bkwx(), QuanoTec.Sys.GenCode.LanguageModifiers.Override, false, null, null);
            string jListVar = this.Writer().GetVariable(a.ResourceKeys.bkwt());
            string jLoadRefsVar = this.Writer().GetVariable(a.ResourceKeys.awuu());
            string jLoadColsVar = this.Writer().GetVariable(a.ResourceKeys.awuw());
            this.Writer().WriteLine();
            // The base call comes first, so the loops below work on the list after the base class
            // has filled it.
            this.Writer().WriteCallWithPrefix(a.ResourceKeys.bkws(), [new DataAccess2.ParamInfo(jListVar), new DataAccess2.ParamInfo(jLoadRefsVar), new DataAccess2.ParamInfo(jLoadColsVar)], true);
            this.Writer().WriteLine();
            this.Writer().RegisterNameSpace(this.CreateFormNamespace(a.ResourceKeys.ajbb()));
            this.Writer().WriteCommentLine();
            // The list is passed to ajbw() on ajbb(), after a comment line and before the item
            // loop. The same call precedes every per-value step in this file.
            this.Writer().WriteQualifiedCall(a.ResourceKeys.ajbw(), [new DataAccess2.ParamInfo(jListVar)], a.ResourceKeys.ajbb(), false);
            this.Writer().WriteSemicolonBreak();
            string jItemVar = this.Writer().GetVariable(a.ResourceKeys.bjwn());
            this.Writer().WriteLine();
            this.Writer().WriteTypeCheck(this.GetPageTypeName(), jItemVar, jListVar);
            this.Writer().WriteCommentLine();
            this.Writer().WriteString(jLoadRefsVar);
            this.Writer().WriteSemicolonBreak();
            // Writes the first flag variable, then a call of bkwy (the method
            // WriteLoadReferencesMethod generates) on the item, using the empty-value qualifier as
            // this class's other calls to its own methods do.
            this.Writer().WriteQualifiedCall(a.ResourceKeys.bkwy(), [new DataAccess2.ParamInfo(jItemVar)], this.Writer().GetEmptyValue(), true);
            this.Writer().WriteLineStart();
            this.Writer().WriteCommentLine();
            this.Writer().WriteString(jLoadColsVar);
            this.Writer().WriteSemicolonBreak();
            // Same pattern with the second flag and bkwz, the method WriteLoadCollectionsMethod
            // generates.
            this.Writer().WriteQualifiedCall(a.ResourceKeys.bkwz(), [new DataAccess2.ParamInfo(jItemVar)], this.Writer().GetEmptyValue(), true);
            this.Writer().WriteLineStart();
            this.Writer().WriteClosingBrace();
            this.Writer().WriteLineStart();
            // The table's HelpText is spliced in after the loop and before the statement
            // terminator.
            this.WriteBodyCode(this.GetSetTable().HelpText);
            this.Writer().WriteLine();
            this.Writer().WriteStatementTerminator();
        }

        //属性NameValue数据
        private void WriteLoadReferencesMethod()
        {
            // Generates bkwy(entity). After the base call it has one block per column: plain
            // value/text loads for NameValues and ValueText, object or pick-list lookups for
            // Reference and RefNameValues, and only namespace registration for Collection. A
            // second pass writes the calculated columns and the table's DetailHint code follows.
            if (this.HasCustomFunction(a.ResourceKeys.bkwy()))
            {
                return;
            }
            // One parameter of the page type, named by ajua(); the method returns ahxr().
            this.Writer().WriteMethodEnd(a.ResourceKeys.bkwy(), [new DataAccess2.FunctionDef(a.ResourceKeys.ajua(), this.GetPageTypeName(), a.ResourceKeys.bkxa())], a.ResourceKeys.ahxr(), a.ResourceKeys.bkxb(), QuanoTec.Sys.GenCode.LanguageModifiers.Override, false, null, null);
            var jVar = this.Writer().GetVariable(a.ResourceKeys.ajua());
            this.Writer().WriteLine();
            // The base loader runs before any column-specific assignment.
            this.Writer().WriteCallWithPrefix(a.ResourceKeys.bkwy(), [new DataAccess2.ParamInfo(jVar)], true);
            this.Writer().WriteLine();

            foreach (var jCol in this.GetSetColumns())
            {
                //属性为实体表类型
                if (jCol.PropType == QuanoTec.Sys.Model.EntityPropType.NameValues)
                {
                    //定义变量
                    var jVar2 = this.Writer().GetVariable(a.ResourceKeys.beds() + jCol.RawName);
                    this.Writer().WriteLine();
                    var jDataType = this.Writer().GetDbTypeSpelling(jCol.DataType, jCol.SupportNull);

                    //构造变量
                    this.Writer().WriteTypedDeclaration(jVar2, jDataType);

                    //赋值
                    this.Writer().WriteAssignmentOperator();
                    // The local takes the entity member named by the column's RawName.
                    this.Writer().WriteKeyValue(jVar, jCol.RawName);
                    this.Writer().WriteSemicolon();

                    //加载值
                    if (jCol.PickList != null)
                    {
                        this.Writer().WriteLine();
                        // The display text goes to the member named RawName + LeadingText. The
                        // Reference branch stores the loaded object under RawName + TrailingText.
                        this.Writer().WriteKeyValue(jVar, jCol.RawName + DataAccess2.SheetCodeGenerator.LeadingText);
                        this.Writer().WriteAssignmentOperator();

                        // bjaa() receives the pick list's name and the local value.
                        this.Writer().WriteCallWithPrefix(a.ResourceKeys.bjaa(), [new DataAccess2.ParamInfo(jCol.PickList.Name, true), new DataAccess2.ParamInfo(jVar2)], true);
                    }
                    else
                    {
                        // A NameValues column without a pick list produces no load code and is
                        // recorded for later resolution.
                        this.AddUnresolvedColumn(jCol, a.ResourceKeys.ampe(), a.ResourceKeys.bkwq());
                    }
                }
                else if (jCol.PropType == QuanoTec.Sys.Model.EntityPropType.Reference || jCol.PropType == QuanoTec.Sys.Model.EntityPropType.RefNameValues)
                {
                    //引用了实体
                    if (jCol.Table != null)
                    {
                        //编译引用实体类型
                        var jSql = QuanoTec.Sys.Core.LoadGenData.CreateRootNameSpace(jCol.Table, a.ResourceKeys.apys(), this.ProjectContext());
                        // Uses the apys() flavour, unlike the aufc() flavour in
                        // WriteReferenceCacheFields. A null namespace aborts generation with
                        // bkwp() plus the table name.
                        if (jSql == null)
                        {
                            //实体不存在错误
                            throw new System.Exception(a.ResourceKeys.bkwp() + jCol.Table.Name);
                        }

                        this.Writer().RegisterNameSpace(jSql);
                        var jKeyStr = a.ResourceKeys.anvf() + jCol.Table.Name + a.ResourceKeys.akkc();

                        // The cache-local name combines beds(), the target table name, akkc() and
                        // the column name. Two columns pointing at one table therefore get
                        // distinct locals.
                        var jVar2 = this.Writer().GetVariable(a.ResourceKeys.beds() + jCol.Table.Name + a.ResourceKeys.akkc() + jCol.Name);
                        var jCacheName = Utilities.CaseConverter.LowerFirstLetter(jKeyStr.Substring(1));
                        // True when the column refers to the page's own type. In that case there
                        // is no cache field, and the local is never declared.
                        var jIsMainCacheST = jCol.Table.Name == this.GetPageTypeName();

                        if (jIsMainCacheST)
                        {
                            jVar2 = this.Writer().GetEmptyValue();//主要实体类型，不缓存数据
                        }

                        //引用表
                        if (jCol.PropType == QuanoTec.Sys.Model.EntityPropType.Reference)
                        {
                            // Reference columns load the whole related object. The object is read
                            // from RawName + TrailingText, its key member is taken out, and the
                            // object is replaced by a fresh lookup through the cache or through
                            // this class.
                            var jVar3 = this.Writer().GetVariable(a.ResourceKeys.beds() + jCol.Table.Name);
                            this.Writer().WriteLine();
                            this.Writer().WriteTypedDeclaration(jVar3, jCol.Table.Name);
                            this.Writer().WriteAssignmentOperator();
                            this.Writer().WriteKeyValue(jVar, jCol.RawName + DataAccess2.SheetCodeGenerator.TrailingText);
                            this.Writer().WriteSemicolon();

                            this.Writer().RegisterNameSpace(this.CreateFormNamespace(a.ResourceKeys.ajbb()));
                            this.Writer().WriteCommentLine();
                            // The related object passes through ajbw() before its key column is
                            // read.
                            this.Writer().WriteQualifiedCall(a.ResourceKeys.ajbw(), [new DataAccess2.ParamInfo(jVar3)], a.ResourceKeys.ajbb(), false);
                            this.Writer().WriteSemicolonBreak();

                            //定义键
                            var jKeyVar = this.Writer().GetVariable(a.ResourceKeys.ajwg());
                            this.Writer().WriteLine();
                            // The key local has type awut(), the same type the Get, Delete and
                            // DeleteByField parameters use for key values.
                            this.Writer().WriteTypedDeclaration(jKeyVar, a.ResourceKeys.awut());
                            this.Writer().WriteAssignmentOperator();
                            this.Writer().WriteKeyValue(jVar3, jCol.KeyColumn.Name);
                            this.Writer().WriteSemicolon();

                            // Declares the cache local, assigned from the cache field, only for a
                            // foreign table. For a self reference, jVar2 is already the empty
                            // value.
                            if (!jIsMainCacheST)
                            {
                                this.Writer().WriteLine();
                                this.Writer().WriteTypedDeclaration(jVar2, jKeyStr);
                                this.Writer().WriteAssignmentOperator();
                                this.Writer().WriteBlockTerminators();
                                this.Writer().WriteString(jCacheName);
                                this.Writer().WriteSemicolon();
                            }

                            this.Writer().WriteLine();
                            this.Writer().WriteKeyValue(jVar, jCol.RawName + DataAccess2.SheetCodeGenerator.TrailingText);
                            this.Writer().WriteAssignmentOperator();
                            // awus is the name WriteGetMethod gives its generated method. The
                            // loaded member is reassigned from that Get on the cache (or on this
                            // class), passing the key and ahxn() for both load flags.
                            this.Writer().WriteQualifiedCall(a.ResourceKeys.awus(), [new DataAccess2.ParamInfo(jKeyVar), new DataAccess2.ParamInfo(a.ResourceKeys.ahxn()), new DataAccess2.ParamInfo(a.ResourceKeys.ahxn())], jVar2, true);
                            this.Writer().WriteLineStart();
                        }
                        else
                        {
                            //引用实体的枚举类型，加载枚举值
                            var jPickList = jCol.PickList;
                            // RefNameValues columns resolve a display text through the pick list.
                            // The cache local is declared under the same three conditions that
                            // decide whether WriteReferenceCacheFields wrote the field.
                            if (!jIsMainCacheST && jPickList.GetDynamicType() != QuanoTec.Sys.Model.PickListDynamicType.CusHash && jPickList.GetDynamicType() != QuanoTec.Sys.Model.PickListDynamicType.PyTable)
                            {
                                this.Writer().WriteLine();
                                this.Writer().WriteTypedDeclaration(jVar2, jKeyStr);
                                this.Writer().WriteAssignmentOperator();
                                this.Writer().WriteBlockTerminators();
                                this.Writer().WriteString(jCacheName);
                                this.Writer().WriteSemicolon();
                            }

                            // Unlike the Reference branch, the key here is read straight from the
                            // entity member RawName, not from a nested object.
                            var jKeyVar = this.Writer().GetVariable(jCol.Table.Name + jCol.KeyColumn.Name + jCol.Name);
                            this.Writer().WriteLine();
                            this.Writer().WriteTypedDeclaration(jKeyVar, a.ResourceKeys.awut());
                            this.Writer().WriteAssignmentOperator();
                            this.Writer().WriteKeyValue(jVar, jCol.RawName);
                            this.Writer().WriteSemicolon();

                            // The lookup result, the query and the database locals all get names
                            // suffixed with TrailingText and the column name. Several pick-list
                            // columns in one method therefore do not clash.
                            var jRefVar = this.Writer().GetVariable(jCol.RawName + DataAccess2.SheetCodeGenerator.TrailingText + jCol.Name);
                            var jQueryVar = this.Writer().GetVariable(a.ResourceKeys.bkxc() + jCol.RawName + DataAccess2.SheetCodeGenerator.TrailingText + jCol.Name);
                            var jDbVar = this.Writer().GetVariable(a.ResourceKeys.akrg() + jCol.RawName + DataAccess2.SheetCodeGenerator.TrailingText + jCol.Name);
                            // Defaults to the target table name. The hash and PyTable branches
                            // switch it to ajbc(), which later selects call-based text access.
                            var jRefType = jCol.Table.Name;
                            // Custom pick lists (CusEntity, CusHash, CusEntityHash) build a query
                            // object of type pickListName + ampe(). Its namespace is built from
                            // the table's display names plus alho() and that type name.
                            if (jPickList.GetDynamicType() == QuanoTec.Sys.Model.PickListDynamicType.CusEntity || jPickList.GetDynamicType() == QuanoTec.Sys.Model.PickListDynamicType.CusHash || jPickList.GetDynamicType() == QuanoTec.Sys.Model.PickListDynamicType.CusEntityHash)
                            {
                                var jQueryType = jPickList.Name + a.ResourceKeys.ampe();
                                var jNameParts = this.ProjectContext().GetDisplayNames(jCol.Table.SourceCode, jCol.Table.SourceName);
                                jNameParts.Add(a.ResourceKeys.alho());
                                jNameParts.Add(jQueryType);
                                this.Writer().RegisterNameSpace(this.ProjectContext().GetNamespaceRule().NewSelfNameSpace(jNameParts.ToArray()));
                                this.Writer().WriteLine();
                                this.Writer().WriteTypedStatement(jQueryVar, jQueryType, null, null);
                                // Of the three custom types, only CusEntity hands the cache local
                                // to the query through bkvb. For CusHash no cache local was
                                // declared at all.
                                if (jPickList.GetDynamicType() != QuanoTec.Sys.Model.PickListDynamicType.CusHash && jPickList.GetDynamicType() != QuanoTec.Sys.Model.PickListDynamicType.CusEntityHash)
                                {
                                    this.Writer().WriteLine();
                                    this.Writer().WriteKeyValue(jQueryVar, a.ResourceKeys.bkvb());
                                    this.Writer().WriteTypeSeparator();
                                    this.Writer().WriteString(jVar2);
                                    this.Writer().WriteSemicolon();
                                }
                                // CusHash and CusEntityHash results are typed ajbc(). For this
                                // reason the ajbc() namespace is registered and jRefType changed
                                // before the result declaration.
                                if (jPickList.GetDynamicType() == QuanoTec.Sys.Model.PickListDynamicType.CusHash || jPickList.GetDynamicType() == QuanoTec.Sys.Model.PickListDynamicType.CusEntityHash)
                                {
                                    jRefType = a.ResourceKeys.ajbc();
                                    this.Writer().RegisterNameSpace(this.CreateAppNamespace(a.ResourceKeys.ajbc()));
                                }
                                this.Writer().WriteLine();
                                this.Writer().WriteTypedDeclaration(jRefVar, jRefType);
                                this.Writer().WriteAssignmentOperator();
                                // The lookup result comes from bkvn(key) on the query object for
                                // all three custom types.
                                this.Writer().WriteQualifiedCall(a.ResourceKeys.bkvn(), [new DataAccess2.ParamInfo(jKeyVar)], jQueryVar, true);
                            }
                            else if (jPickList.GetDynamicType() == QuanoTec.Sys.Model.PickListDynamicType.PyTable)
                            {
                                // PyTable pick lists query a database object of type aslr(). The
                                // main database uses bkxd(); any other database comes from
                                // bkxe(pyKeyName) on bkpo().
                                jRefType = a.ResourceKeys.ajbc();
                                this.Writer().RegisterNameSpace(this.CreateAppNamespace(a.ResourceKeys.ajbc()));
                                this.Writer().RegisterNameSpace(this.CreateCategoryNamespace(a.ResourceKeys.aslr()));
                                this.Writer().WriteLine();
                                this.Writer().WriteTypedDeclaration(jDbVar, a.ResourceKeys.aslr());
                                this.Writer().WriteTypeSeparator();
                                if (jPickList.IsMainDb)
                                {
                                    this.Writer().WriteString(a.ResourceKeys.bkxd());
                                    this.Writer().WriteSemicolon();
                                }
                                else
                                {
                                    this.Writer().RegisterNameSpace(this.CreateAppNamespace(a.ResourceKeys.bkpo()));
                                    this.Writer().WriteQualifiedCall(a.ResourceKeys.bkxe(), [new DataAccess2.ParamInfo(jPickList.GetPyKeyName(), true)], a.ResourceKeys.bkpo(), true);
                                }
                                this.Writer().WriteLine();
                                this.Writer().WriteTypedDeclaration(jRefVar, jRefType);
                                this.Writer().WriteAssignmentOperator();
                                // bkxf() receives the pick list's table name, the key local
                                // qualified by the pick list, ahpr() and ajsi(), and is called on
                                // the database local.
                                this.Writer().WriteQualifiedCall(a.ResourceKeys.bkxf(), [new DataAccess2.ParamInfo(jPickList.PyTableName, true), new DataAccess2.ParamInfo(jPickList.QualifyName(jKeyVar), true), new DataAccess2.ParamInfo(a.ResourceKeys.ahpr(), true), new DataAccess2.ParamInfo(a.ResourceKeys.ajsi(), true)], jDbVar, true);
                            }
                            else
                            {
                                this.Writer().WriteLine();
                                this.Writer().WriteTypedDeclaration(jRefVar, jRefType);
                                this.Writer().WriteAssignmentOperator();
                                // The default case looks the key up with bkxg() on the cache
                                // local. For a self reference that local is the empty value, so
                                // the call targets this class.
                                this.Writer().WriteQualifiedCall(a.ResourceKeys.bkxg(), [new DataAccess2.ParamInfo(jKeyVar)], jVar2, true);
                            }

                            this.Writer().RegisterNameSpace(this.CreateFormNamespace(a.ResourceKeys.ajbb()));
                            this.Writer().WriteCommentLine();
                            this.Writer().WriteQualifiedCall(a.ResourceKeys.ajbw(), [new DataAccess2.ParamInfo(jRefVar)], a.ResourceKeys.ajbb(), false);
                            this.Writer().WriteSemicolonBreak();

                            //找到对应的一般显示字符
                            this.Writer().WriteLine();
                            // Whatever the lookup type, its display text is assigned to the member
                            // RawName + LeadingText.
                            this.Writer().WriteKeyValue(jVar, jCol.RawName + DataAccess2.SheetCodeGenerator.LeadingText);
                            this.Writer().WriteAssignmentOperator();
                            if (jRefType == a.ResourceKeys.ajbc())
                            {
                                this.Writer().RegisterNameSpace(this.CreateAppNamespace(a.ResourceKeys.ajbc()));
                                string jTextType = a.ResourceKeys.aipx();
                                string jTextField;
                                if (jPickList.GetDynamicType() == QuanoTec.Sys.Model.PickListDynamicType.PyTable)
                                {
                                    // PyTable lists take the text field from the pick list's sort
                                    // field. The others lower the first letter of the column's
                                    // TextColumn name.
                                    jTextField = jPickList.GetSortField();
                                }
                                else
                                {
                                    jTextField = Utilities.CaseConverter.LowerFirstLetter(jCol.TextColumn.Name);
                                }
                                // Extension types one and two add extra text parts. With square
                                // brackets the call is bkvp(text, open, close, ext…), otherwise
                                // bkvq(text, split, ext…). For example, type two with brackets
                                // gives 5 arguments (text, open, close, code, label), and type one
                                // without brackets gives 3 (text, split, code).
                                if (jPickList.GetExtTextColumnType() == QuanoTec.Sys.Model.PickListExtTextColumnType.one || jPickList.GetExtTextColumnType() == QuanoTec.Sys.Model.PickListExtTextColumnType.two)
                                {
                                    this.Writer().RegisterNameSpace(this.CreateFormNamespace(a.ResourceKeys.auzn()));
                                    var jExtArgs = new System.Collections.Generic.List<DataAccess2.ParamInfo>();
                                    // The first extra part uses the pick list's ExtEndText for
                                    // PyTable and the lowered CodeColumn name otherwise.
                                    jExtArgs.Add(new DataAccess2.ParamInfo(this.Writer().BuildQualifiedCall(a.ResourceKeys.benf(), [new DataAccess2.ParamInfo(jPickList.GetDynamicType() == QuanoTec.Sys.Model.PickListDynamicType.PyTable ? jPickList.GetExtEndText() : Utilities.CaseConverter.LowerFirstLetter(jCol.CodeColumn.Name), true)], jRefVar, false, false, false)));
                                    if (jPickList.GetExtTextColumnType() == QuanoTec.Sys.Model.PickListExtTextColumnType.two)
                                    {
                                        // Only type two adds the second part, from ExtSuffix for
                                        // PyTable or the lowered LabelColumn name otherwise.
                                        jExtArgs.Add(new DataAccess2.ParamInfo(this.Writer().BuildQualifiedCall(a.ResourceKeys.benf(), [new DataAccess2.ParamInfo(jPickList.GetDynamicType() == QuanoTec.Sys.Model.PickListDynamicType.PyTable ? jPickList.GetExtSuffix() : Utilities.CaseConverter.LowerFirstLetter(jCol.LabelColumn.Name), true)], jRefVar, false, false, false)));
                                    }
                                    if (jPickList.UsesSquareBrackets())
                                    {
                                        var jArgs = new System.Collections.Generic.List<DataAccess2.ParamInfo>();
                                        jArgs.Add(new DataAccess2.ParamInfo(this.Writer().BuildQualifiedCall(a.ResourceKeys.benf(), [new DataAccess2.ParamInfo(jTextField, true)], jRefVar, false, false, false)));
                                        jArgs.Add(new DataAccess2.ParamInfo(jPickList.OpenBracket(), true));
                                        jArgs.Add(new DataAccess2.ParamInfo(jPickList.CloseBracket(), true));
                                        jArgs.AddRange(jExtArgs);
                                        this.Writer().WriteQualifiedAccess(a.ResourceKeys.bkvp(), jArgs.ToArray(), a.ResourceKeys.auzn(), false);
                                    }
                                    else
                                    {
                                        var jArgs = new System.Collections.Generic.List<DataAccess2.ParamInfo>();
                                        jArgs.Add(new DataAccess2.ParamInfo(this.Writer().BuildQualifiedCall(a.ResourceKeys.benf(), [new DataAccess2.ParamInfo(jTextField, true)], jRefVar, false, false, false)));
                                        jArgs.Add(new DataAccess2.ParamInfo(jPickList.GetSplitText(), true));
                                        jArgs.AddRange(jExtArgs);
                                        this.Writer().WriteQualifiedAccess(a.ResourceKeys.bkvq(), jArgs.ToArray(), a.ResourceKeys.auzn(), false);
                                    }
                                }
                                else
                                {
                                    // Without extension text, the result's text is read by a call
                                    // named ajbi() + aipx() + ajbj() with the text field.
                                    this.Writer().WriteQualifiedCall(a.ResourceKeys.ajbi() + jTextType + a.ResourceKeys.ajbj(), [new DataAccess2.ParamInfo(jTextField, true)], jRefVar, true);
                                }
                            }
                            else if (jPickList.GetExtTextColumnType() == QuanoTec.Sys.Model.PickListExtTextColumnType.one || jPickList.GetExtTextColumnType() == QuanoTec.Sys.Model.PickListExtTextColumnType.two)
                            {
                                this.Writer().RegisterNameSpace(this.CreateFormNamespace(a.ResourceKeys.auzn()));
                                // Same argument layout as the ajbc() case. Here the parts are
                                // members of the typed result, reached with JoinKeyValue on
                                // CodeColumn, LabelColumn and TextColumn.
                                var jExtArgs = new System.Collections.Generic.List<DataAccess2.ParamInfo>() { new DataAccess2.ParamInfo(this.Writer().JoinKeyValue(jRefVar, jCol.CodeColumn.Name)) };
                                if (jPickList.GetExtTextColumnType() == QuanoTec.Sys.Model.PickListExtTextColumnType.two)
                                {
                                    jExtArgs.Add(new DataAccess2.ParamInfo(this.Writer().JoinKeyValue(jRefVar, jCol.LabelColumn.Name)));
                                }
                                if (jPickList.UsesSquareBrackets())
                                {
                                    var jArgs = new System.Collections.Generic.List<DataAccess2.ParamInfo>() { new DataAccess2.ParamInfo(this.Writer().JoinKeyValue(jRefVar, jCol.TextColumn.Name)), new DataAccess2.ParamInfo(jPickList.OpenBracket(), true), new DataAccess2.ParamInfo(jPickList.CloseBracket(), true) };
                                    jArgs.AddRange(jExtArgs);
                                    this.Writer().WriteQualifiedAccess(a.ResourceKeys.bkvp(), jArgs.ToArray(), a.ResourceKeys.auzn(), false);
                                }
                                else
                                {
                                    var jArgs = new System.Collections.Generic.List<DataAccess2.ParamInfo>() { new DataAccess2.ParamInfo(this.Writer().JoinKeyValue(jRefVar, jCol.TextColumn.Name)), new DataAccess2.ParamInfo(jPickList.GetSplitText(), true) };
                                    jArgs.AddRange(jExtArgs);
                                    this.Writer().WriteQualifiedAccess(a.ResourceKeys.bkvq(), jArgs.ToArray(), a.ResourceKeys.auzn(), false);
                                }
                            }
                            else
                            {
                                // No extension and a typed result: the display text is just the
                                // result's TextColumn member.
                                this.Writer().WriteKeyValue(jRefVar, jCol.TextColumn.Name);
                            }
                            // A single semicolon ends whichever assignment one of the three
                            // branches above wrote.
                            this.Writer().WriteSemicolon();

                            //自定义的属性值与字符值的映射关系，代码赋值
                            if (jCol.PickListSetValueDataList != null && jCol.PickListSetValueDataList.Count > 0)
                            {
                                // Each mapping copies a member of the looked-up result (ChildCol)
                                // into the entity (ParentCol). WriteListBody copies the other way,
                                // from parent to child.
                                foreach (var jMap in jCol.PickListSetValueDataList)
                                {
                                    this.Writer().WriteLine();
                                    this.Writer().WriteKeyValue(jVar, jMap.ParentCol.Name);
                                    this.Writer().WriteAssignmentOperator();
                                    this.Writer().WriteKeyValue(jRefVar, jMap.ChildCol.Name);
                                    this.Writer().WriteSemicolon();
                                }
                            }
                            this.Writer().WriteLineStart();
                        }
                    }
                    else
                    {
                        this.AddUnresolvedColumn(jCol, a.ResourceKeys.ampe(), a.ResourceKeys.bkwq());
                    }
                }
                else if (jCol.PropType == QuanoTec.Sys.Model.EntityPropType.Collection)
                {
                    //集合对象
                    var jST = jCol.Table;
                    // Collection columns only register their namespace here; the actual loading is
                    // written by WriteLoadCollectionsMethod.
                    if (jST != null)
                    {
                        var jSql50 = QuanoTec.Sys.Core.LoadGenData.CreateRootNameSpace(jST, a.ResourceKeys.apys(), this.ProjectContext());
                        this.Writer().RegisterNameSpace(jSql50);
                    }
                    else
                    {
                        this.AddUnresolvedColumn(jCol, a.ResourceKeys.ameq(), a.ResourceKeys.bkwr());
                    }
                }
                else if (jCol.PropType == QuanoTec.Sys.Model.EntityPropType.ValueText)
                {
                    //字符类型引用表
                    //定义变量
                    var jVar2 = this.Writer().GetVariable(a.ResourceKeys.beds() + jCol.RawName);
                    this.Writer().WriteLine();
                    // The nullability flag is fixed at false for ValueText, whatever the column's
                    // SupportNull says.
                    var jDataType = this.Writer().GetDbTypeSpelling(jCol.DataType, false);

                    //构造变量
                    this.Writer().WriteTypedDeclaration(jVar2, jDataType);

                    //赋值
                    this.Writer().WriteAssignmentOperator();
                    this.Writer().WriteKeyValue(jVar, jCol.RawName);
                    this.Writer().WriteSemicolon();

                    //加载值
                    this.Writer().WriteLine();
                    this.Writer().WriteKeyValue(jVar, jCol.RawName + DataAccess2.SheetCodeGenerator.LeadingText);
                    this.Writer().WriteAssignmentOperator();

                    // The loaded value passes through bjal() and the result is stored in RawName +
                    // LeadingText.
                    this.Writer().WriteCallWithPrefix(a.ResourceKeys.bjal(), [new DataAccess2.ParamInfo(jVar2)], true);
                }
            }

            //进行计算汇总的属性值计算
            foreach (var jCol in this.GetSetColumns())
            {
                // Runs as a separate pass after every column's lookup code. The computed
                // assignments therefore appear after all text and reference members have been set
                // in the generated method.
                if (jCol.CustomType == QuanoTec.Sys.Model.ColumnCustomType.VirtualNumCalc || jCol.CustomType == QuanoTec.Sys.Model.ColumnCustomType.VirtualStringCalc)
                {
                    // The value models are built from the full column set, so the expression may
                    // name any column. The entity variable is passed in to qualify those names.
                    var jValueTypes = jCol.BuildCalcValueModels(this.GetSetColumns());
                    var ccCalStr = jCol.BuildCalcExpression(jValueTypes, jCol.CustomType, jVar, false);

                    this.Writer().WriteKeyValue(jVar, jCol.Name);
                    this.Writer().WriteTypeSeparator();
                    this.Writer().WriteString(ccCalStr);
                    this.Writer().WriteSemicolon();
                }
            }

            // The table's DetailHint code is spliced in after the calculated columns.
            this.WriteBodyCode(this.GetSetTable().DetailHint);
            this.Writer().WriteLine();
            this.Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Records a column whose target table is not set. The entry pairs table name, column name
        /// and the given namespace key (joined by ajsf()) with a key made from bddg(), table alias
        /// and name, bkxh(), column alias and name, and the given flag. Reference-like columns pass
        /// ampe()/bkwq(), collections ameq()/bkwr().
        /// </summary>
        private void AddUnresolvedColumn(QuanoTec.Sys.Model.SysSetColumn jCol, string jCsEntityNameSpaceStr, string jSqlFlag)
        {
            string jOrginCacheDbSql0 = this.GetSetTable().Name + a.ResourceKeys.ajsf() + jCol.Name + a.ResourceKeys.ajsf() + jCsEntityNameSpaceStr;

            string jKeyStr = a.ResourceKeys.bddg() + this.GetSetTable().Alias + this.GetSetTable().Name + a.ResourceKeys.bkxh() + jCol.Alias + jCol.Name + jSqlFlag;

            // A collection column without a table reaches this point from up to five generators
            // with identical arguments, so the same pair is handed to AddTemplateEntry each time.
            this.AddTemplateEntry(jOrginCacheDbSql0, jKeyStr);
        }

        /// <summary>
        /// Generates bkwz(entity). After the base call, each collection column with a table gets:
        /// an order object, sort clauses from the child table's update script, the cache local, and
        /// the parent's primary key. The collection member is then filled by calling bkxm, the
        /// method WriteFindByFieldMethod generates, on the child's cache.
        /// </summary>
        private void WriteLoadCollectionsMethod()
        {
            if (this.HasCustomFunction(a.ResourceKeys.bkwz()))
            {
                return;
            }
            this.Writer().WriteMethodEnd(a.ResourceKeys.bkwz(), [new DataAccess2.FunctionDef(a.ResourceKeys.ajua(), this.GetPageTypeName(), a.ResourceKeys.bkxa())], a.ResourceKeys.ahxr(), a.ResourceKeys.bkxi(), QuanoTec.Sys.GenCode.LanguageModifiers.Override, false, null, null);
            var jVar = this.Writer().GetVariable(a.ResourceKeys.ajua());
            this.Writer().WriteLine();
            this.Writer().WriteCallWithPrefix(a.ResourceKeys.bkwz(), [new DataAccess2.ParamInfo(jVar)], true);
            this.Writer().WriteLine();
            foreach (var jCol in this.GetSetColumns())
            {
                if (jCol.PropType == QuanoTec.Sys.Model.EntityPropType.Collection)
                {
                    //集合对象
                    if (jCol.Table != null)
                    {
                        var jKeyStr = a.ResourceKeys.anvf() + jCol.Table.Name + a.ResourceKeys.akkc();
                        this.Writer().WriteLine();
                        var jCacheName = Utilities.CaseConverter.LowerFirstLetter(jKeyStr.Substring(1));
                        // Registered here because the order object declared below has type banq().
                        this.Writer().RegisterNameSpace(this.CreateAppNamespace(a.ResourceKeys.banq()));
                        var jOrderVar = this.Writer().GetVariable(a.ResourceKeys.bkxj() + jCol.Table.Name + jCol.Name);
                        this.Writer().WriteLine();
                        // The order local is declared even when no sort clauses follow. A null or
                        // empty sort list leaves it without any ordering call.
                        this.Writer().WriteTypedStatement(jOrderVar, a.ResourceKeys.banq(), null, null);
                        var jSorts = App.Localization.SortField.ParseSortList(jCol.Table.GetUpdateScript());
                        if (jSorts != null && jSorts.Count > 0)
                        {
                            foreach (var jSort in jSorts)
                            {
                                // The method name is ajbf() plus bkxl() for DESC or bkxk()
                                // otherwise. For example, sorts "Name DESC, Id" produce two calls,
                                // ajbf()+bkxl() with "Name" then ajbf()+bkxk() with "Id", in list
                                // order.
                                string jSortMethod = a.ResourceKeys.ajbf() + (jSort.Direction == QuanoTec.Sys.Model.SortType.DESC ? a.ResourceKeys.bkxl() : a.ResourceKeys.bkxk());
                                this.Writer().WriteLine();
                                this.Writer().WriteQualifiedCall(jSortMethod, [new DataAccess2.ParamInfo(jSort.FieldName, true)], jOrderVar, true);
                            }
                        }
                        // The cache local takes its type from the key string and its value from
                        // the cache field written by WriteReferenceCacheFields for this table.
                        var jCacheVar = this.Writer().GetVariable(a.ResourceKeys.beds() + jKeyStr.Substring(1));
                        this.Writer().WriteLine();
                        this.Writer().WriteTypedDeclaration(jCacheVar, jKeyStr);
                        this.Writer().WriteAssignmentOperator();
                        this.Writer().WriteBlockTerminators();
                        this.Writer().WriteString(jCacheName);
                        this.Writer().WriteSemicolon();
                        var jPkCol = this.PageDefinition().Table().PrimaryKeyColumn;
                        var jPkVar = this.Writer().GetVariable(a.ResourceKeys.beds() + jCol.Table.Name + jPkCol.Name);
                        this.Writer().WriteLine();
                        this.Writer().WriteTypedDeclaration(jPkVar, a.ResourceKeys.awut());
                        this.Writer().WriteAssignmentOperator();
                        this.Writer().WriteKeyValue(jVar, jPkCol.Name);
                        this.Writer().WriteSemicolon();
                        this.Writer().WriteLine();
                        this.Writer().WriteKeyValue(jVar, jCol.NameText);
                        this.Writer().WriteAssignmentOperator();
                        // The child's key column name, the parent key, the order, and ahxn() for
                        // both load flags make up the five arguments of the generated FindByField.
                        this.Writer().WriteQualifiedCall(a.ResourceKeys.bkxm(), [new DataAccess2.ParamInfo(jCol.KeyColumn.Name, true), new DataAccess2.ParamInfo(jPkVar), new DataAccess2.ParamInfo(jOrderVar), new DataAccess2.ParamInfo(a.ResourceKeys.ahxn()), new DataAccess2.ParamInfo(a.ResourceKeys.ahxn())], jCacheVar, true);
                    }
                    else
                    {
                        //没有明确引用实体，一次性全部准备
                        this.AddUnresolvedColumn(jCol, a.ResourceKeys.ameq(), a.ResourceKeys.bkwr());
                    }
                }
            }
            this.Writer().WriteLine();
            this.Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Generates the transactional Save (bkxn) with entity, transaction and context parameters.
        /// It declares the result initialised to ahvp(), lets WriteSaveBody write the work in its
        /// transactional form, and returns the result.
        /// </summary>
        private void WriteSaveWithTransactionMethod()
        {
            if (this.HasCustomFunction(a.ResourceKeys.bkxn()))
            {
                return;
            }
            // Unlike WriteMethodEnd, this writer call also takes bcvd(), which WriteInTransaction
            // passes to the throw statement too.
            this.Writer().WriteMethodWithBase(a.ResourceKeys.bkxn(), [new DataAccess2.FunctionDef(a.ResourceKeys.ajua(), this.GetPageTypeName(), a.ResourceKeys.bkxa()), new DataAccess2.FunctionDef(a.ResourceKeys.bkwd(), a.ResourceKeys.aslr(), a.ResourceKeys.bkwf()), new DataAccess2.FunctionDef(a.ResourceKeys.awuc(), a.ResourceKeys.aqon(), a.ResourceKeys.bkwg())], a.ResourceKeys.aizj(), a.ResourceKeys.bkxo(), QuanoTec.Sys.GenCode.LanguageModifiers.Override, false, null, a.ResourceKeys.bkxp(), a.ResourceKeys.bcvd());
            string jResultVar = this.Writer().GetVariable(a.ResourceKeys.angr());
            this.Writer().WriteLine();
            this.Writer().WriteTypedDeclaration(jResultVar, a.ResourceKeys.aizj());
            this.Writer().WriteTypeSeparator();
            this.Writer().WriteString(a.ResourceKeys.ahvp());
            this.Writer().WriteSemicolon();
            // The body is written with jWithTrans true, so the base and child calls carry the
            // transaction variable.
            this.WriteSaveBody(jResultVar, true);
            this.Writer().WriteLine();
            this.Writer().WriteString(a.ResourceKeys.bkmn() + jResultVar + a.ResourceKeys.aiyq());
            this.Writer().WriteLine();
            this.Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Generates the plain Save (bkxq). For a SQL provider it only wraps a call of the
        /// transactional bkxn in WriteInTransaction, so the collection handling exists once, inside
        /// bkxn. Otherwise it writes the body inline.
        /// </summary>
        private void WriteSaveMethod()
        {
            if (this.HasCustomFunction(a.ResourceKeys.bkxq()))
            {
                return;
            }
            this.Writer().WriteMethodEnd(a.ResourceKeys.bkxq(), [new DataAccess2.FunctionDef(a.ResourceKeys.ajua(), this.GetPageTypeName(), a.ResourceKeys.bkxa()), new DataAccess2.FunctionDef(a.ResourceKeys.awuc(), a.ResourceKeys.aqon(), a.ResourceKeys.bkwg())], a.ResourceKeys.aizj(), a.ResourceKeys.bkxr(), QuanoTec.Sys.GenCode.LanguageModifiers.Override, false, null, a.ResourceKeys.bkxp());
            string jResultVar = this.Writer().GetVariable(a.ResourceKeys.angr());
            string jVar = this.Writer().GetVariable(a.ResourceKeys.ajua());
            string jContextVar = this.Writer().GetVariable(a.ResourceKeys.awuc());
            this.Writer().WriteLine();
            this.Writer().WriteTypedDeclaration(jResultVar, a.ResourceKeys.aizj());
            this.Writer().WriteTypeSeparator();
            this.Writer().WriteString(a.ResourceKeys.ahvp());
            this.Writer().WriteSemicolon();
            if (this.IsSqlProvider)
            {
                string jTransVar = this.Writer().GetVariable(a.ResourceKeys.bkwd());
                this.WriteInTransaction(jContextVar, jResultVar, jTransVar, a.ResourceKeys.bkxn(), [new DataAccess2.ParamInfo(jVar), new DataAccess2.ParamInfo(jTransVar), new DataAccess2.ParamInfo(jContextVar)]);
            }
            else
            {
                this.WriteSaveBody(jResultVar, false);
            }
            this.Writer().WriteLine();
            this.Writer().WriteString(a.ResourceKeys.bkmn() + jResultVar + a.ResourceKeys.aiyq());
            this.Writer().WriteLine();
            this.Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Saves the parent through the base method first. Then, for each collection column with a
        /// table, it loads the old child list from the cache, splits the current list into add,
        /// update and delete lists with bkxx, and applies the three lists. FormTitle code comes
        /// before all this and FormHint code after.
        /// </summary>
        private void WriteSaveBody(string jResultVar, bool jWithTrans)
        {
            string jVar = this.Writer().GetVariable(a.ResourceKeys.ajua());
            string jContextVar = this.Writer().GetVariable(a.ResourceKeys.awuc());
            string jTransVar = this.Writer().GetVariable(a.ResourceKeys.bkwd());
            this.Writer().RegisterNameSpace(this.CreateAppNamespace(a.ResourceKeys.aqon()));
            // FormTitle code is spliced in before the base save call.
            this.WriteBodyCode(this.GetSetTable().FormTitle);
            this.Writer().WriteLine();
            this.Writer().WriteString(jResultVar);
            this.Writer().WriteTypeSeparator();
            // The result takes the base save's return value before any child work. The parent is
            // therefore saved ahead of its children in the generated method.
            if (jWithTrans)
            {
                this.Writer().WriteCallWithPrefix(a.ResourceKeys.bkxn(), [new DataAccess2.ParamInfo(jVar), new DataAccess2.ParamInfo(jTransVar), new DataAccess2.ParamInfo(jContextVar)], true);
            }
            else
            {
                this.Writer().WriteCallWithPrefix(a.ResourceKeys.bkxq(), [new DataAccess2.ParamInfo(jVar), new DataAccess2.ParamInfo(jContextVar)], true);
            }
            foreach (var jCol in this.GetSetColumns())
            {
                if (jCol.PropType == QuanoTec.Sys.Model.EntityPropType.Collection)
                {
                    //集合对象
                    if (jCol.Table != null)
                    {
                        var jKeyStr = a.ResourceKeys.anvf() + jCol.Table.Name + a.ResourceKeys.akkc();
                        this.Writer().WriteLine();
                        var jCacheName = Utilities.CaseConverter.LowerFirstLetter(jKeyStr.Substring(1));
                        // The old-list local is named bkxs() + the column's NameText and typed as
                        // bkui() over the child table.
                        var jOldVar = this.Writer().GetVariable(a.ResourceKeys.bkxs() + jCol.NameText);
                        this.Writer().WriteLine();
                        this.Writer().WriteTypedDeclaration(jOldVar, this.Writer().FormatWithGenerics(a.ResourceKeys.bkui(), [jCol.Table.Name]));
                        this.Writer().WriteAssignmentOperator();
                        // The old children are fetched with bkxt() on the cache field by the
                        // child's key column name and the parent's primary key. DeleteByField uses
                        // bkxt() the same way to fetch rows by field and value.
                        this.Writer().WriteQualifiedCall(a.ResourceKeys.bkxt(), [new DataAccess2.ParamInfo(jCol.KeyColumn.Name, true), new DataAccess2.ParamInfo(jVar + a.ResourceKeys.aige() + this.PageDefinition().Table().PrimaryKeyColumn.Name)], this.Writer().QualifyName(jCacheName), true);
                        var jAddVar = this.Writer().GetVariable(a.ResourceKeys.bkxu() + jCol.NameText);
                        this.Writer().WriteLine();
                        this.Writer().WriteTypedDeclaration(jAddVar, this.Writer().FormatWithGenerics(a.ResourceKeys.bkui(), [jCol.Table.Name]));
                        this.Writer().WriteAssignmentOperator();
                        // The add, update and delete lists each start as a fresh
                        // awvd()+childTable+aihj() from ajbb(). bkxx fills them in the next
                        // statement.
                        this.Writer().WriteQualifiedCall(a.ResourceKeys.awvd() + jCol.Table.Name + a.ResourceKeys.aihj(), [], a.ResourceKeys.ajbb(), true);
                        var jUpdateVar = this.Writer().GetVariable(a.ResourceKeys.bkxv() + jCol.NameText);
                        this.Writer().WriteLine();
                        this.Writer().WriteTypedDeclaration(jUpdateVar, this.Writer().FormatWithGenerics(a.ResourceKeys.bkui(), [jCol.Table.Name]));
                        this.Writer().WriteAssignmentOperator();
                        this.Writer().WriteQualifiedCall(a.ResourceKeys.awvd() + jCol.Table.Name + a.ResourceKeys.aihj(), [], a.ResourceKeys.ajbb(), true);
                        var jDeleteVar = this.Writer().GetVariable(a.ResourceKeys.bkxw() + jCol.NameText);
                        this.Writer().WriteLine();
                        this.Writer().WriteTypedDeclaration(jDeleteVar, this.Writer().FormatWithGenerics(a.ResourceKeys.bkui(), [jCol.Table.Name]));
                        this.Writer().WriteAssignmentOperator();
                        this.Writer().WriteQualifiedCall(a.ResourceKeys.awvd() + jCol.Table.Name + a.ResourceKeys.aihj(), [], a.ResourceKeys.ajbb(), true);
                        this.Writer().WriteLine();
                        // bkxx receives the entity's current collection, the old list and the
                        // three empty lists, and is called on the cache field.
                        this.Writer().WriteQualifiedCall(a.ResourceKeys.bkxx(), [new DataAccess2.ParamInfo(jVar + a.ResourceKeys.aige() + jCol.NameText), new DataAccess2.ParamInfo(jOldVar), new DataAccess2.ParamInfo(jAddVar), new DataAccess2.ParamInfo(jUpdateVar), new DataAccess2.ParamInfo(jDeleteVar)], this.Writer().QualifyName(jCacheName), true);
                        // The transactional form applies the lists with bkxy, bkxz and bkya,
                        // passing the transaction. The plain form uses bkyb, bkyc and bkyd. Both
                        // apply add, then update, then delete.
                        if (jWithTrans)
                        {
                            this.Writer().WriteLine();
                            this.Writer().WriteQualifiedCall(a.ResourceKeys.bkxy(), [new DataAccess2.ParamInfo(jAddVar), new DataAccess2.ParamInfo(jTransVar), new DataAccess2.ParamInfo(jContextVar)], this.Writer().QualifyName(jCacheName), true);
                            this.Writer().WriteLine();
                            this.Writer().WriteQualifiedCall(a.ResourceKeys.bkxz(), [new DataAccess2.ParamInfo(jUpdateVar), new DataAccess2.ParamInfo(jTransVar), new DataAccess2.ParamInfo(jContextVar)], this.Writer().QualifyName(jCacheName), true);
                            this.Writer().WriteLine();
                            this.Writer().WriteQualifiedCall(a.ResourceKeys.bkya(), [new DataAccess2.ParamInfo(jDeleteVar), new DataAccess2.ParamInfo(jTransVar), new DataAccess2.ParamInfo(jContextVar)], this.Writer().QualifyName(jCacheName), true);
                        }
                        else
                        {
                            this.Writer().WriteLine();
                            this.Writer().WriteQualifiedCall(a.ResourceKeys.bkyb(), [new DataAccess2.ParamInfo(jAddVar), new DataAccess2.ParamInfo(jContextVar)], this.Writer().QualifyName(jCacheName), true);
                            this.Writer().WriteLine();
                            this.Writer().WriteQualifiedCall(a.ResourceKeys.bkyc(), [new DataAccess2.ParamInfo(jUpdateVar), new DataAccess2.ParamInfo(jContextVar)], this.Writer().QualifyName(jCacheName), true);
                            this.Writer().WriteLine();
                            this.Writer().WriteQualifiedCall(a.ResourceKeys.bkyd(), [new DataAccess2.ParamInfo(jDeleteVar), new DataAccess2.ParamInfo(jContextVar)], this.Writer().QualifyName(jCacheName), true);
                        }
                    }
                    else
                    {
                        this.AddUnresolvedColumn(jCol, a.ResourceKeys.ameq(), a.ResourceKeys.bkwr());
                    }
                }
            }
            // FormHint code is spliced in after all collection handling.
            this.WriteBodyCode(this.GetSetTable().FormHint);
        }

        /// <summary>
        /// Writes one parameter-adding call on jParamsVar. The method name is ajbf() + type name +
        /// key suffix + bjen(), and the arguments are the column name, the value and type-specific
        /// sizes. keyType 1 selects bkrc(), any other positive value amds(), and zero or below
        /// ahpr().
        /// </summary>
        private void WriteAddParameter(QuanoTec.Sys.Model.DbCommonDataType jDataType, int jLength, int jPrecision, int jScale, string jColumnName, int jKeyType, DataAccess2.ParamInfo jValue, string jParamsVar)
        {
            this.Writer().WriteLine();
            var jArgs = new System.Collections.Generic.List<DataAccess2.ParamInfo>();
            jArgs.Add(new DataAccess2.ParamInfo(jColumnName, true));
            jArgs.Add(jValue);
            string jKeySuffix = a.ResourceKeys.ahpr();
            if (jKeyType > 0)
            {
                jKeySuffix = a.ResourceKeys.amds();
                if (jKeyType == 1)
                {
                    jKeySuffix = a.ResourceKeys.bkrc();
                }
            }
            string jTypeName;
            // Text-like types (NA, VARCHAR, TEXT, CHAR) and any unlisted type add the length.
            // NUMERIC adds precision then scale. INT and the date types add nothing. For example,
            // NUMERIC(10,2) as a key column (keyType 2) gives ajbf()+ajbs()+amds()+bjen() with
            // arguments column, value, "10", "2".
            switch (jDataType)
            {
                case QuanoTec.Sys.Model.DbCommonDataType.NA:
                case QuanoTec.Sys.Model.DbCommonDataType.VARCHAR:
                case QuanoTec.Sys.Model.DbCommonDataType.TEXT:
                case QuanoTec.Sys.Model.DbCommonDataType.CHAR:
                    jTypeName = a.ResourceKeys.aipx();
                    jArgs.Add(new DataAccess2.ParamInfo(jLength.ToString()));
                    break;
                case QuanoTec.Sys.Model.DbCommonDataType.INT:
                    jTypeName = a.ResourceKeys.ajad();
                    break;
                case QuanoTec.Sys.Model.DbCommonDataType.NUMERIC:
                    jTypeName = a.ResourceKeys.ajbs();
                    jArgs.Add(new DataAccess2.ParamInfo(jPrecision.ToString()));
                    jArgs.Add(new DataAccess2.ParamInfo(jScale.ToString()));
                    break;
                case QuanoTec.Sys.Model.DbCommonDataType.DATE:
                case QuanoTec.Sys.Model.DbCommonDataType.DATETIME:
                    jTypeName = a.ResourceKeys.ajbp();
                    break;
                default:
                    jTypeName = a.ResourceKeys.aipx();
                    jArgs.Add(new DataAccess2.ParamInfo(jLength.ToString()));
                    break;
            }
            string jMethod = a.ResourceKeys.ajbf() + jTypeName + jKeySuffix + a.ResourceKeys.bjen();
            this.Writer().WriteQualifiedCall(jMethod, jArgs.ToArray(), jParamsVar, true);
        }

        /// <summary>
        /// Generates the transactional List (bkyj) with entity, transaction and context parameters.
        /// The result starts at ahvp() and the work is done by WriteListBody in its transactional
        /// form.
        /// </summary>
        private void WriteListWithTransactionMethod()
        {
            if (this.HasCustomFunction(a.ResourceKeys.bkyj()))
            {
                return;
            }
            this.Writer().WriteMethodWithBase(a.ResourceKeys.bkyj(), [new DataAccess2.FunctionDef(a.ResourceKeys.ajua(), this.GetPageTypeName(), a.ResourceKeys.bkxa()), new DataAccess2.FunctionDef(a.ResourceKeys.bkwd(), a.ResourceKeys.aslr(), a.ResourceKeys.bkwf()), new DataAccess2.FunctionDef(a.ResourceKeys.awuc(), a.ResourceKeys.aqon(), a.ResourceKeys.bkwg())], a.ResourceKeys.aizj(), a.ResourceKeys.bkyk(), QuanoTec.Sys.GenCode.LanguageModifiers.Override, false, null, a.ResourceKeys.bkyl(), a.ResourceKeys.bcvd());
            this.Writer().GetVariable(a.ResourceKeys.ajua());
            this.Writer().GetVariable(a.ResourceKeys.aqcm());
            this.Writer().GetVariable(a.ResourceKeys.awuc());
            string jResultVar = this.Writer().GetVariable(a.ResourceKeys.angr());
            this.Writer().WriteLine();
            this.Writer().WriteTypedDeclaration(jResultVar, a.ResourceKeys.aizj());
            this.Writer().WriteTypeSeparator();
            this.Writer().WriteString(a.ResourceKeys.ahvp());
            this.Writer().WriteSemicolon();
            this.WriteListBody(jResultVar, true);
            this.Writer().WriteLine();
            this.Writer().WriteString(a.ResourceKeys.bkmn() + jResultVar + a.ResourceKeys.aiyq());
            this.Writer().WriteLine();
            this.Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Generates the plain List (bkym). For a SQL provider it delegates to bkyj inside
        /// WriteInTransaction; otherwise WriteListBody writes the work inline.
        /// </summary>
        private void WriteListMethod()
        {
            if (this.HasCustomFunction(a.ResourceKeys.bkym()))
            {
                return;
            }
            this.Writer().WriteMethodEnd(a.ResourceKeys.bkym(), [new DataAccess2.FunctionDef(a.ResourceKeys.ajua(), this.GetPageTypeName(), a.ResourceKeys.bkxa()), new DataAccess2.FunctionDef(a.ResourceKeys.awuc(), a.ResourceKeys.aqon(), a.ResourceKeys.bkwg())], a.ResourceKeys.aizj(), a.ResourceKeys.bkyn(), QuanoTec.Sys.GenCode.LanguageModifiers.Override, false, null, a.ResourceKeys.bkyl());
            string jVar = this.Writer().GetVariable(a.ResourceKeys.ajua());
            string jResultVar = this.Writer().GetVariable(a.ResourceKeys.angr());
            this.Writer().GetVariable(a.ResourceKeys.aqcm());
            string jContextVar = this.Writer().GetVariable(a.ResourceKeys.awuc());
            this.Writer().WriteLine();
            this.Writer().WriteTypedDeclaration(jResultVar, a.ResourceKeys.aizj());
            this.Writer().WriteTypeSeparator();
            this.Writer().WriteString(a.ResourceKeys.ahvp());
            this.Writer().WriteSemicolon();
            if (this.IsSqlProvider)
            {
                string jTransVar = this.Writer().GetVariable(a.ResourceKeys.bkwd());
                this.WriteInTransaction(jContextVar, jResultVar, jTransVar, a.ResourceKeys.bkyj(), [new DataAccess2.ParamInfo(jVar), new DataAccess2.ParamInfo(jTransVar), new DataAccess2.ParamInfo(jContextVar)]);
            }
            else
            {
                this.WriteListBody(jResultVar, false);
            }
            this.Writer().WriteLine();
            this.Writer().WriteString(a.ResourceKeys.bkmn() + jResultVar + a.ResourceKeys.aiyq());
            this.Writer().WriteLine();
            this.Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Produces the result either from a view query (insertable custom view) or from the base
        /// list call. Then, for each collection column with a table, it links every child to the
        /// parent and lists the child through the child's cache. ListLabel code comes before and
        /// ListTitle code after.
        /// </summary>
        private void WriteListBody(string jResultVar, bool jWithTrans)
        {
            string jVar = this.Writer().GetVariable(a.ResourceKeys.ajua());
            string jChildVar = this.Writer().GetVariable(a.ResourceKeys.aqcm());
            string jContextVar = this.Writer().GetVariable(a.ResourceKeys.awuc());
            string jTransVar = this.Writer().GetVariable(a.ResourceKeys.bkwd());
            this.Writer().RegisterNameSpace(this.CreateAppNamespace(a.ResourceKeys.aqon()));
            this.WriteBodyCode(this.GetSetTable().ListLabel);
            this.Writer().WriteLine();
            this.Writer().WriteString(jResultVar);
            this.Writer().WriteTypeSeparator();
            // Only an insertable custom view builds an explicit view query. Its result is set to
            // ahxn() rather than to a base call's return value.
            if (this.IsCustomView() && this.GetSetTable().CanInsert())
            {
                this.Writer().WriteString(a.ResourceKeys.ahxn());
                this.Writer().WriteSemicolon();
                this.Writer().RegisterNameSpace(this.CreateAppNamespace(a.ResourceKeys.banr()));
                this.Writer().RegisterNameSpace(this.CreateCategoryNamespace(a.ResourceKeys.aslr()));
                this.Writer().RegisterNameSpace(this.CreateCategoryNamespace(a.ResourceKeys.bane()));
                this.Writer().RegisterNameSpace(this.CreateCategoryNamespace(a.ResourceKeys.banf()));
                // The columns, parameters and database locals use the banr(), bane() and aslr()
                // types whose namespaces were just registered.
                string jColumnsVar = this.Writer().GetVariable(a.ResourceKeys.bkqs());
                string jParamsVar = this.Writer().GetVariable(a.ResourceKeys.anfw());
                string jDbVar = this.Writer().GetVariable(a.ResourceKeys.avqa());
                this.Writer().WriteLine();
                this.Writer().WriteTypedStatement(jColumnsVar, a.ResourceKeys.banr(), null, null);
                this.Writer().WriteLine();
                this.Writer().WriteTypedStatement(jParamsVar, a.ResourceKeys.bane(), null, null);
                this.Writer().WriteLine();
                this.Writer().WriteTypedDeclaration(jDbVar, a.ResourceKeys.aslr());
                this.Writer().WriteTypeSeparator();
                // The database object comes from the parameterless base call aslq(), the same call
                // WriteInTransaction uses for its transaction variable.
                this.Writer().WriteCallWithPrefix(a.ResourceKeys.aslq(), null, true);
                foreach (var jCol in this.GetSetColumns())
                {
                    // Only Key and Common columns with a non-empty Category take part. The
                    // Category value is both the mapped column name (passed twice to ajbf()) and
                    // the parameter name.
                    if (jCol.CustomType == QuanoTec.Sys.Model.ColumnCustomType.Key || jCol.CustomType == QuanoTec.Sys.Model.ColumnCustomType.Common)
                    {
                        string jColumnName = jCol.Category;
                        if (!string.IsNullOrEmpty(jColumnName))
                        {
                            this.Writer().WriteLine();
                            this.Writer().WriteQualifiedCall(a.ResourceKeys.ajbf(), [new DataAccess2.ParamInfo(jColumnName, true), new DataAccess2.ParamInfo(jColumnName, true)], jColumnsVar, true);
                            // Key columns pass keyType 2, so WriteAddParameter picks the amds()
                            // suffix. Common columns pass 0 and get ahpr().
                            this.WriteAddParameter(jCol.DataType, jCol.Length, jCol.Precision, jCol.Scale, jColumnName, jCol.CustomType == QuanoTec.Sys.Model.ColumnCustomType.Key ? 2 : 0, new DataAccess2.ParamInfo(jVar + a.ResourceKeys.aige() + jCol.Name), jParamsVar);
                        }
                    }
                }
                // bkyo() runs against the view named by the table's ViewName, with the collected
                // columns and parameters.
                this.Writer().WriteQualifiedCall(a.ResourceKeys.bkyo(), [new DataAccess2.ParamInfo(this.GetSetTable().ViewName, true), new DataAccess2.ParamInfo(jColumnsVar), new DataAccess2.ParamInfo(jParamsVar)], jDbVar, true);

                //进行计算汇总的属性值计算
                foreach (var jCol in this.GetSetColumns())
                {
                    // Calc columns are set to aizw() followed by each linked column, separated by
                    // aiww()+split+aiww() and joined with '+'. For example, linked columns A, B, C
                    // give 6 parts and 5 plus signs: aizw(), v.A, sep, v.B, sep, v.C. With no
                    // linked columns only aizw() is assigned.
                    if (jCol.CustomType == QuanoTec.Sys.Model.ColumnCustomType.Calc)
                    {
                        var jLinkedCols = jCol.GetLinkedColumns(this.GetSetColumns());
                        string jSplit = jCol.CustomColCalcSplit;
                        this.Writer().WriteKeyValue(jVar, jCol.Name);
                        this.Writer().WriteTypeSeparator();
                        var jParts = new System.Collections.Generic.List<string>();
                        jParts.Add(a.ResourceKeys.aizw());
                        bool jIsFirst = true;
                        foreach (var jLinkedCol in jLinkedCols)
                        {
                            if (jIsFirst)
                            {
                                jIsFirst = false;
                            }
                            else
                            {
                                // The separator is added before every linked column except the
                                // first, so there are n−1 separators for n columns.
                                jParts.Add(a.ResourceKeys.aiww() + jSplit + a.ResourceKeys.aiww());
                            }
                            jParts.Add(jVar + a.ResourceKeys.aige() + jLinkedCol.Name);
                        }
                        this.Writer().WriteString(string.Join('+', jParts.ToArray()));
                        this.Writer().WriteSemicolon();
                    }
                }
            }
            else
            {
                var jArgs = new System.Collections.Generic.List<DataAccess2.ParamInfo>();
                jArgs.Add(new DataAccess2.ParamInfo(jVar));
                if (jWithTrans)
                {
                    jArgs.Add(new DataAccess2.ParamInfo(jTransVar));
                }
                jArgs.Add(new DataAccess2.ParamInfo(jContextVar));
                // Outside the view case, the result is the base List's return value. Its arguments
                // are entity, then the transaction (transactional form only), then context.
                this.Writer().WriteCallWithPrefix(jWithTrans ? a.ResourceKeys.bkyj() : a.ResourceKeys.bkym(), jArgs.ToArray(), true);
            }
            // This loop runs after either branch, so child lists are processed for views and
            // ordinary tables alike.
            foreach (var jCol in this.GetSetColumns())
            {
                if (jCol.PropType == QuanoTec.Sys.Model.EntityPropType.Collection)
                {
                    //集合对象
                    if (jCol.Table != null)
                    {
                        var jKeyStr = a.ResourceKeys.anvf() + jCol.Table.Name + a.ResourceKeys.akkc();
                        this.Writer().WriteLine();
                        var jCacheName = Utilities.CaseConverter.LowerFirstLetter(jKeyStr.Substring(1));
                        // The items local takes its name from the column's NameText with a lowered
                        // first letter and is read from the entity member of that name.
                        var jItemsVar = this.Writer().GetVariable(Utilities.CaseConverter.LowerFirstLetter(jCol.NameText));
                        this.Writer().WriteLine();
                        this.Writer().WriteTypedDeclaration(jItemsVar, this.Writer().FormatWithGenerics(a.ResourceKeys.bkui(), [jCol.Table.Name]));
                        this.Writer().WriteAssignmentOperator();
                        this.Writer().WriteKeyValue(jVar, jCol.NameText);
                        this.Writer().WriteSemicolon();
                        this.Writer().RegisterNameSpace(this.CreateFormNamespace(a.ResourceKeys.ajbb()));
                        this.Writer().WriteCommentLine();
                        this.Writer().WriteQualifiedCall(a.ResourceKeys.ajbw(), [new DataAccess2.ParamInfo(jItemsVar)], a.ResourceKeys.ajbb(), false);
                        this.Writer().WriteSemicolonBreak();
                        this.Writer().WriteTypeCheck(jCol.Table.Name, jChildVar, jItemsVar);
                        this.Writer().WriteLine();
                        // Each child's key column is set to the parent's primary key before
                        // listing, which ties the child query to this parent.
                        this.Writer().WriteKeyValue(jChildVar, jCol.KeyColumn.Name);
                        this.Writer().WriteAssignmentOperator();
                        this.Writer().WriteKeyValue(jVar, this.PageDefinition().Table().PrimaryKeyColumn.Name);
                        this.Writer().WriteSemicolon();

                        //自定义的属性值与字符值的映射关系，代码赋值
                        if (jCol.SetValueDataList != null && jCol.SetValueDataList.Count > 0)
                        {
                            // SetValueDataList copies parent members into each child. This is the
                            // reverse direction of PickListSetValueDataList in
                            // WriteLoadReferencesMethod.
                            foreach (var jMap in jCol.SetValueDataList)
                            {
                                this.Writer().WriteLine();
                                this.Writer().WriteKeyValue(jChildVar, jMap.ChildCol.Name);
                                this.Writer().WriteAssignmentOperator();
                                this.Writer().WriteKeyValue(jVar, jMap.ParentCol.Name);
                                this.Writer().WriteSemicolon();
                            }
                        }
                        var jChildArgs = new System.Collections.Generic.List<DataAccess2.ParamInfo>();
                        jChildArgs.Add(new DataAccess2.ParamInfo(jChildVar));
                        if (jWithTrans)
                        {
                            jChildArgs.Add(new DataAccess2.ParamInfo(jTransVar));
                        }
                        jChildArgs.Add(new DataAccess2.ParamInfo(jContextVar));
                        // The child is listed by calling the same List name (bkyj or bkym) on the
                        // child's cache field, so the child class's List runs once for each child.
                        this.Writer().WriteQualifiedCall(jWithTrans ? a.ResourceKeys.bkyj() : a.ResourceKeys.bkym(), jChildArgs.ToArray(), this.Writer().QualifyName(jCacheName), true);
                        this.Writer().WriteClosingBrace();
                        this.Writer().WriteLineStart();
                        this.Writer().WriteLine();
                    }
                    else
                    {
                        this.AddUnresolvedColumn(jCol, a.ResourceKeys.ameq(), a.ResourceKeys.bkwr());
                    }
                }
            }
            // ListTitle code is spliced in after all child processing.
            this.WriteBodyCode(this.GetSetTable().ListTitle);
        }

        /// <summary>
        /// Generates the transactional Delete (bkyp) taking a key, transaction and context. The
        /// result starts at ahvp(), WriteDeleteBody writes the work in its transactional form, and
        /// the method returns the result.
        /// </summary>
        private void WriteDeleteWithTransactionMethod()
        {
            if (this.HasCustomFunction(a.ResourceKeys.bkyp()))
            {
                return;
            }
            this.Writer().WriteMethodWithBase(a.ResourceKeys.bkyp(), [new DataAccess2.FunctionDef(a.ResourceKeys.ajwg(), a.ResourceKeys.awut(), a.ResourceKeys.aljg()), new DataAccess2.FunctionDef(a.ResourceKeys.bkwd(), a.ResourceKeys.aslr(), a.ResourceKeys.bkwf()), new DataAccess2.FunctionDef(a.ResourceKeys.awuc(), a.ResourceKeys.aqon(), a.ResourceKeys.bkwg())], a.ResourceKeys.aizj(), a.ResourceKeys.bkyq(), QuanoTec.Sys.GenCode.LanguageModifiers.Override, false, null, a.ResourceKeys.bkyr(), a.ResourceKeys.bcvd());
            string jResultVar = this.Writer().GetVariable(a.ResourceKeys.angr());
            this.Writer().WriteLine();
            this.Writer().WriteTypedDeclaration(jResultVar, a.ResourceKeys.aizj());
            this.Writer().WriteTypeSeparator();
            this.Writer().WriteString(a.ResourceKeys.ahvp());
            this.Writer().WriteSemicolon();
            this.WriteDeleteBody(jResultVar, true);
            this.Writer().WriteLine();
            this.Writer().WriteString(a.ResourceKeys.bkmn() + jResultVar + a.ResourceKeys.aiyq());
            this.Writer().WriteLine();
            this.Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Deletes the children first and the parent afterwards. For each collection column with a
        /// table it calls the child's delete-by-field (bkys or bkyt) on its cache, with the child
        /// key column name and the parent key. The base delete follows. DetailLabel code comes
        /// before and DetailTitle code after.
        /// </summary>
        private void WriteDeleteBody(string jResultVar, bool jWithTrans)
        {
            string jContextVar = this.Writer().GetVariable(a.ResourceKeys.awuc());
            string jKeyVar = this.Writer().GetVariable(a.ResourceKeys.ajwg());
            string jTransVar = this.Writer().GetVariable(a.ResourceKeys.bkwd());
            var jNameSpace = this.GetExportNamespace();
            this.Writer().RegisterNameSpace(jNameSpace);
            this.Writer().RegisterNameSpace(this.CreateAppNamespace(a.ResourceKeys.aqon()));
            this.WriteBodyCode(this.GetSetTable().DetailLabel);
            foreach (var jCol in this.GetSetColumns())
            {
                if (jCol.PropType == QuanoTec.Sys.Model.EntityPropType.Collection)
                {
                    //集合对象
                    if (jCol.Table != null)
                    {
                        var jKeyStr = a.ResourceKeys.anvf() + jCol.Table.Name + a.ResourceKeys.akkc();
                        this.Writer().WriteLine();
                        var jCacheName = Utilities.CaseConverter.LowerFirstLetter(jKeyStr.Substring(1));
                        // bkys and bkyt are the names WriteDeleteByFieldMethod gives its
                        // transactional and plain methods, so each child class deletes its rows
                        // matching this parent's key.
                        if (jWithTrans)
                        {
                            this.Writer().WriteQualifiedCall(a.ResourceKeys.bkys(), [new DataAccess2.ParamInfo(jCol.KeyColumn.Name, true), new DataAccess2.ParamInfo(jKeyVar), new DataAccess2.ParamInfo(jTransVar), new DataAccess2.ParamInfo(jContextVar)], this.Writer().QualifyName(jCacheName), true);
                        }
                        else
                        {
                            this.Writer().WriteQualifiedCall(a.ResourceKeys.bkyt(), [new DataAccess2.ParamInfo(jCol.KeyColumn.Name, true), new DataAccess2.ParamInfo(jKeyVar), new DataAccess2.ParamInfo(jContextVar)], this.Writer().QualifyName(jCacheName), true);
                        }
                    }
                    else
                    {
                        this.AddUnresolvedColumn(jCol, a.ResourceKeys.ameq(), a.ResourceKeys.bkwr());
                    }
                }
            }
            // The base delete result is assigned only after every child delete has been written,
            // which is the reverse of Save, where the parent comes first.
            this.Writer().WriteLine();
            this.Writer().WriteString(jResultVar);
            this.Writer().WriteTypeSeparator();
            if (jWithTrans)
            {
                // The transactional form calls the base bkyp. The plain form calls the base bkyu,
                // the name used by WriteDeleteMethod.
                this.Writer().WriteCallWithPrefix(a.ResourceKeys.bkyp(), [new DataAccess2.ParamInfo(jKeyVar), new DataAccess2.ParamInfo(jTransVar), new DataAccess2.ParamInfo(jContextVar)], true);
            }
            else
            {
                this.Writer().WriteCallWithPrefix(a.ResourceKeys.bkyu(), [new DataAccess2.ParamInfo(jKeyVar), new DataAccess2.ParamInfo(jContextVar)], true);
            }
            this.WriteBodyCode(this.GetSetTable().DetailTitle);
        }

        /// <summary>
        /// Generates the plain Delete (bkyu). For a SQL provider it delegates to bkyp through
        /// WriteInTransaction; otherwise WriteDeleteBody writes the work inline.
        /// </summary>
        private void WriteDeleteMethod()
        {
            if (this.HasCustomFunction(a.ResourceKeys.bkyu()))
            {
                return;
            }
            this.Writer().WriteMethodEnd(a.ResourceKeys.bkyu(), [new DataAccess2.FunctionDef(a.ResourceKeys.ajwg(), a.ResourceKeys.awut(), a.ResourceKeys.aljg()), new DataAccess2.FunctionDef(a.ResourceKeys.awuc(), a.ResourceKeys.aqon(), a.ResourceKeys.bkwg())], a.ResourceKeys.aizj(), a.ResourceKeys.bkpw(), QuanoTec.Sys.GenCode.LanguageModifiers.Override, false, null, a.ResourceKeys.bkyr());
            string jContextVar = this.Writer().GetVariable(a.ResourceKeys.awuc());
            string jResultVar = this.Writer().GetVariable(a.ResourceKeys.angr());
            string jKeyVar = this.Writer().GetVariable(a.ResourceKeys.ajwg());
            this.Writer().WriteLine();
            this.Writer().WriteTypedDeclaration(jResultVar, a.ResourceKeys.aizj());
            this.Writer().WriteTypeSeparator();
            this.Writer().WriteString(a.ResourceKeys.ahvp());
            this.Writer().WriteSemicolon();
            if (this.IsSqlProvider)
            {
                string jTransVar = this.Writer().GetVariable(a.ResourceKeys.bkwd());
                this.WriteInTransaction(jContextVar, jResultVar, jTransVar, a.ResourceKeys.bkyp(), [new DataAccess2.ParamInfo(jKeyVar), new DataAccess2.ParamInfo(jTransVar), new DataAccess2.ParamInfo(jContextVar)]);
            }
            else
            {
                this.WriteDeleteBody(jResultVar, false);
            }
            this.Writer().WriteLine();
            this.Writer().WriteString(a.ResourceKeys.bkmn() + jResultVar + a.ResourceKeys.aiyq());
            this.Writer().WriteLine();
            this.Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Writes the transaction frame that the plain Save, List and Delete use. In order, it
        /// writes: the transaction variable from aslq(), bkyv() on it, the result assigned from a
        /// call of the transactional method, a throw statement with an ahqt() variable, bkyw() on
        /// the context with that variable, the catch block, bcvm() on the transaction, and the
        /// block opening.
        /// </summary>
        private void WriteInTransaction(string jContextVar, string jResultVar, string jTransVar, string jMethodName, DataAccess2.ParamInfo[] jArgs)
        {
            this.Writer().WriteLine();
            this.Writer().WriteTypedDeclaration(jTransVar, a.ResourceKeys.aslr());
            this.Writer().WriteTypeSeparator();
            this.Writer().WriteCallWithPrefix(a.ResourceKeys.aslq(), null, true);
            // The aslr() category namespace is registered here because the transaction variable is
            // declared with that type.
            this.Writer().RegisterNameSpace(this.CreateCategoryNamespace(a.ResourceKeys.aslr()));
            this.Writer().WriteEndOfBlock();
            this.Writer().WriteLine();
            this.Writer().WriteQualifiedCall(a.ResourceKeys.bkyv(), null, jTransVar, true);
            this.Writer().WriteLine();
            this.Writer().WriteString(jResultVar);
            this.Writer().WriteTypeSeparator();
            // The delegated call is written with WriteCallWithSuffix, unlike the prefixed base
            // calls in the body generators. The caller's argument array is passed through
            // unchanged.
            this.Writer().WriteCallWithSuffix(jMethodName, jArgs, true);
            string jExceptionVar = this.Writer().GetVariable(a.ResourceKeys.ahqt());
            this.Writer().WriteThrowStatement(jExceptionVar, a.ResourceKeys.bcvd());
            this.Writer().WriteLine();
            // The exception variable created just above is handed to bkyw() on the context
            // variable.
            this.Writer().WriteQualifiedCall(a.ResourceKeys.bkyw(), [new DataAccess2.ParamInfo(jExceptionVar)], jContextVar, true);
            this.Writer().WriteCatchBlock();
            this.Writer().WriteLine();
            this.Writer().WriteQualifiedCall(a.ResourceKeys.bcvm(), null, jTransVar, true);
            this.Writer().WriteOpenBlock();
        }

        /// <summary>
        /// Each method splices a different table text field at fixed points through this helper.
        /// Fill uses HelpText, LoadReferences DetailHint, Save FormTitle/FormHint, List
        /// ListLabel/ListTitle, Delete DetailLabel/DetailTitle, and Get ListHint, ExtraCode and
        /// FormLabel.
        /// </summary>
        private void WriteBodyCode(string jCode)
        {
            this.WriteBodyCodeLegacy(this.Writer(), jCode);
        }

        /// <summary>
        /// Generates bkyx with page, query, filter, order and hash parameters. After the base call,
        /// it takes the list from the page object via bkzf() and passes it to the generated Fill
        /// (bkws) with ahxn() and ahvp() as the two load flags.
        /// </summary>
        private void WriteFillListMethod()
        {
            if (this.HasCustomFunction(a.ResourceKeys.bkyx()))
            {
                return;
            }
            this.Writer().WriteMethodEnd(a.ResourceKeys.bkyx(), [new DataAccess2.FunctionDef(a.ResourceKeys.bbnl(), a.ResourceKeys.bkvw() + this.GetPageTypeName() + a.ResourceKeys.aihj(), a.ResourceKeys.bkyy()), new DataAccess2.FunctionDef(a.ResourceKeys.bkor(), a.ResourceKeys.bank(), a.ResourceKeys.bkyz()), new DataAccess2.FunctionDef(a.ResourceKeys.bkpp(), a.ResourceKeys.bann(), a.ResourceKeys.bkza()), new DataAccess2.FunctionDef(a.ResourceKeys.bepk(), a.ResourceKeys.banq(), a.ResourceKeys.bkzb()), new DataAccess2.FunctionDef(a.ResourceKeys.bkzc(), a.ResourceKeys.ajbc(), a.ResourceKeys.bkzd())], a.ResourceKeys.ahxr(), a.ResourceKeys.bkpq(), QuanoTec.Sys.GenCode.LanguageModifiers.Override, false, null, null);
            string jFilterVar = this.Writer().GetVariable(a.ResourceKeys.bkpp());
            var jFilterNameSpace = this.CreateAppNamespace(a.ResourceKeys.bann());
            this.Writer().RegisterNameSpace(jFilterNameSpace);
            string jQueryVar = this.Writer().GetVariable(a.ResourceKeys.bkor());
            var jQueryNameSpace = this.CreateAppNamespace(a.ResourceKeys.bank());
            this.Writer().RegisterNameSpace(jQueryNameSpace);
            string jOrderVar = this.Writer().GetVariable(a.ResourceKeys.bepk());
            var jOrderNameSpace = this.CreateAppNamespace(a.ResourceKeys.banm());
            this.Writer().RegisterNameSpace(jOrderNameSpace);
            this.Writer().RegisterNameSpace(this.CreateAppNamespace(a.ResourceKeys.banq()));
            string jPageVar = this.Writer().GetVariable(a.ResourceKeys.bbnl());
            var jPageNameSpace = this.CreateAppNamespace(a.ResourceKeys.bkuv());
            this.Writer().RegisterNameSpace(jPageNameSpace);
            string jHashVar = this.Writer().GetVariable(a.ResourceKeys.bkzc());
            this.Writer().RegisterNameSpace(this.CreateAppNamespace(a.ResourceKeys.ajbc()));
            var jExportNameSpace = this.GetExportNamespace();
            this.Writer().RegisterNameSpace(jExportNameSpace);
            this.Writer().WriteLine();
            this.Writer().WriteCallWithPrefix(a.ResourceKeys.bkyx(), [new DataAccess2.ParamInfo(jPageVar), new DataAccess2.ParamInfo(jQueryVar), new DataAccess2.ParamInfo(jFilterVar), new DataAccess2.ParamInfo(jOrderVar), new DataAccess2.ParamInfo(jHashVar)], true);
            string jListVar = this.Writer().GetVariable(a.ResourceKeys.bkze());
            this.Writer().WriteLine();
            this.Writer().WriteTypedDeclaration(jListVar, a.ResourceKeys.apza() + this.GetPageTypeName() + a.ResourceKeys.aihj());
            this.Writer().WriteTypeSeparator();
            this.Writer().WriteQualifiedCall(a.ResourceKeys.bkzf(), [], jPageVar, true);
            this.Writer().WriteLine();
            // Fill is called on the empty-value qualifier, the same qualifier used for the class's
            // own loaders inside Fill.
            this.Writer().WriteQualifiedCall(a.ResourceKeys.bkws(), [new DataAccess2.ParamInfo(jListVar), new DataAccess2.ParamInfo(a.ResourceKeys.ahxn()), new DataAccess2.ParamInfo(a.ResourceKeys.ahvp())], this.Writer().GetEmptyValue(), true);
            this.Writer().WriteLine();
            this.Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Always writes the plain delete-by-field method. The transactional one is added only for
        /// a SQL provider.
        /// </summary>
        private void WriteDeleteByFieldMethods()
        {
            this.WriteDeleteByFieldMethod(false);
            if (this.IsSqlProvider)
            {
                this.WriteDeleteByFieldMethod(true);
            }
        }

        /// <summary>
        /// Generates bkyt (plain) or bkys (transactional), taking a field name of type aipx(), a
        /// value of type awut(), an optional transaction and a context. With collection columns it
        /// fetches the matching rows and batch-deletes them. Without collection columns it calls
        /// the base method of the same name.
        /// </summary>
        private void WriteDeleteByFieldMethod(bool jWithTrans)
        {
            string jMethodName = a.ResourceKeys.bkyt();
            if (jWithTrans)
            {
                jMethodName = a.ResourceKeys.bkys();
            }
            if (this.HasCustomFunction(jMethodName))
            {
                return;
            }
            string jTransVar = this.Writer().GetVariable(a.ResourceKeys.bkwd());
            if (jWithTrans)
            {
                this.Writer().WriteMethodWithBase(jMethodName, [new DataAccess2.FunctionDef(a.ResourceKeys.bkzg(), a.ResourceKeys.aipx(), a.ResourceKeys.bkzh()), new DataAccess2.FunctionDef(a.ResourceKeys.akni(), a.ResourceKeys.awut(), a.ResourceKeys.bkzi()), new DataAccess2.FunctionDef(a.ResourceKeys.bkwd(), a.ResourceKeys.aslr(), a.ResourceKeys.bkwf()), new DataAccess2.FunctionDef(a.ResourceKeys.awuc(), a.ResourceKeys.aqon(), a.ResourceKeys.bkwg())], a.ResourceKeys.ahxr(), a.ResourceKeys.bkzj(), QuanoTec.Sys.GenCode.LanguageModifiers.Override, false, null, null, a.ResourceKeys.bcvd());
            }
            else
            {
                this.Writer().WriteMethodEnd(jMethodName, [new DataAccess2.FunctionDef(a.ResourceKeys.bkzg(), a.ResourceKeys.aipx(), a.ResourceKeys.bkzh()), new DataAccess2.FunctionDef(a.ResourceKeys.akni(), a.ResourceKeys.awut(), a.ResourceKeys.bkzi()), new DataAccess2.FunctionDef(a.ResourceKeys.awuc(), a.ResourceKeys.aqon(), a.ResourceKeys.bkwg())], a.ResourceKeys.ahxr(), a.ResourceKeys.bkzk(), QuanoTec.Sys.GenCode.LanguageModifiers.Override, false, null, null);
            }
            string jFieldVar = this.Writer().GetVariable(a.ResourceKeys.bkzg());
            string jValueVar = this.Writer().GetVariable(a.ResourceKeys.akni());
            string jContextVar = this.Writer().GetVariable(a.ResourceKeys.awuc());
            var jNameSpace = this.GetExportNamespace();
            this.Writer().RegisterNameSpace(jNameSpace);
            this.Writer().WriteLine();
            // For a table with collection columns, no base call is written. The matching rows are
            // fetched (bkzl with the transaction, bkxt without) and then passed to the batch
            // delete (bkya or bkyd), the same delete-list names WriteSaveBody uses.
            if (this.HasCollectionColumn())
            {
                string jItemsVar = this.Writer().GetVariable(a.ResourceKeys.aknq());
                this.Writer().WriteLine();
                // The items type is bkui() over the set table's Name, while other list types in
                // this file use the page type name.
                this.Writer().WriteTypedDeclaration(jItemsVar, this.Writer().FormatWithGenerics(a.ResourceKeys.bkui(), [this.GetSetTable().Name]));
                this.Writer().WriteAssignmentOperator();
                if (jWithTrans)
                {
                    this.Writer().WriteQualifiedCall(a.ResourceKeys.bkzl(), [new DataAccess2.ParamInfo(jFieldVar), new DataAccess2.ParamInfo(jValueVar), new DataAccess2.ParamInfo(jTransVar)], this.Writer().GetEmptyValue(), true);
                    this.Writer().WriteLine();
                    this.Writer().WriteQualifiedCall(a.ResourceKeys.bkya(), [new DataAccess2.ParamInfo(jItemsVar), new DataAccess2.ParamInfo(jTransVar), new DataAccess2.ParamInfo(jContextVar)], this.Writer().GetEmptyValue(), true);
                }
                else
                {
                    this.Writer().WriteQualifiedCall(a.ResourceKeys.bkxt(), [new DataAccess2.ParamInfo(jFieldVar), new DataAccess2.ParamInfo(jValueVar)], this.Writer().GetEmptyValue(), true);
                    this.Writer().WriteLine();
                    this.Writer().WriteQualifiedCall(a.ResourceKeys.bkyd(), [new DataAccess2.ParamInfo(jItemsVar), new DataAccess2.ParamInfo(jContextVar)], this.Writer().GetEmptyValue(), true);
                }
            }
            else if (jWithTrans)
            {
                // Without collection columns, the arguments are field, value, the transaction
                // (transactional form only) and context.
                this.Writer().WriteCallWithPrefix(jMethodName, [new DataAccess2.ParamInfo(jFieldVar), new DataAccess2.ParamInfo(jValueVar), new DataAccess2.ParamInfo(jTransVar), new DataAccess2.ParamInfo(jContextVar)], true);
            }
            else
            {
                this.Writer().WriteCallWithPrefix(jMethodName, [new DataAccess2.ParamInfo(jFieldVar), new DataAccess2.ParamInfo(jValueVar), new DataAccess2.ParamInfo(jContextVar)], true);
            }
            this.Writer().WriteLine();
            this.Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Generates bkxm(field, value, order, loadRefs, loadCols) returning the page list type. It
        /// gets the list from the base method of the same name, passes it through Fill with both
        /// flags, and returns it. WriteLoadCollectionsMethod calls this method on child caches.
        /// </summary>
        private void WriteFindByFieldMethod()
        {
            string jListType = a.ResourceKeys.apza() + this.GetPageTypeName() + a.ResourceKeys.aihj();
            // This registration happens before the custom-function check, so the banq() namespace
            // is registered even when the method itself is skipped.
            this.Writer().RegisterNameSpace(this.CreateAppNamespace(a.ResourceKeys.banq()));
            if (this.HasCustomFunction(a.ResourceKeys.bkxm()))
            {
                return;
            }
            this.Writer().WriteMethodEnd(a.ResourceKeys.bkxm(), [new DataAccess2.FunctionDef(a.ResourceKeys.bkzg(), a.ResourceKeys.aipx(), a.ResourceKeys.bkzm()), new DataAccess2.FunctionDef(a.ResourceKeys.akni(), a.ResourceKeys.awut(), a.ResourceKeys.bkzi()), new DataAccess2.FunctionDef(a.ResourceKeys.bkxj(), a.ResourceKeys.banq(), a.ResourceKeys.bkzb()), new DataAccess2.FunctionDef(a.ResourceKeys.awuu(), a.ResourceKeys.aizj(), a.ResourceKeys.bkzn()), new DataAccess2.FunctionDef(a.ResourceKeys.awuw(), a.ResourceKeys.aizj(), a.ResourceKeys.bkzo())], jListType, a.ResourceKeys.bkzp(), QuanoTec.Sys.GenCode.LanguageModifiers.Override, false, null, a.ResourceKeys.bkwu());
            string jFieldVar = this.Writer().GetVariable(a.ResourceKeys.bkzg());
            string jValueVar = this.Writer().GetVariable(a.ResourceKeys.akni());
            string jOrderVar = this.Writer().GetVariable(a.ResourceKeys.bkxj());
            string jLoadRefsVar = this.Writer().GetVariable(a.ResourceKeys.awuu());
            string jLoadColsVar = this.Writer().GetVariable(a.ResourceKeys.awuw());
            var jNameSpace = this.GetExportNamespace();
            this.Writer().RegisterNameSpace(jNameSpace);
            this.Writer().WriteLine();
            string jListVar = this.Writer().GetVariable(a.ResourceKeys.bcyf());
            this.Writer().WriteTypedDeclaration(jListVar, jListType);
            this.Writer().WriteTypeSeparator();
            this.Writer().WriteCallWithPrefix(a.ResourceKeys.bkxm(), [new DataAccess2.ParamInfo(jFieldVar), new DataAccess2.ParamInfo(jValueVar), new DataAccess2.ParamInfo(jOrderVar), new DataAccess2.ParamInfo(jLoadRefsVar), new DataAccess2.ParamInfo(jLoadColsVar)], true);
            this.Writer().WriteLine();
            // The list is passed to the generated Fill with the caller's flags, so references and
            // collections load the same way as in the base list.
            this.Writer().WriteQualifiedCall(a.ResourceKeys.bkws(), [new DataAccess2.ParamInfo(jListVar), new DataAccess2.ParamInfo(jLoadRefsVar), new DataAccess2.ParamInfo(jLoadColsVar)], this.Writer().GetEmptyValue(), true);
            this.Writer().WriteLine();
            this.Writer().WriteString(a.ResourceKeys.bkmn() + jListVar + a.ResourceKeys.aiyq());
            this.Writer().WriteLine();
            this.Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Generates awus(key, loadRefs, loadCols) returning the page type. It fetches the entity
        /// through the base method, checks it with ajbw(), and applies the reference and collection
        /// loaders. It splices ListHint before, and ExtraCode and FormLabel after, then returns the
        /// entity. WriteLoadReferencesMethod calls this name on caches to resolve references.
        /// </summary>
        private void WriteGetMethod()
        {
            if (this.HasCustomFunction(a.ResourceKeys.awus()))
            {
                return;
            }
            this.Writer().WriteMethodEnd(a.ResourceKeys.awus(), [new DataAccess2.FunctionDef(a.ResourceKeys.ajwg(), a.ResourceKeys.awut(), a.ResourceKeys.aljg()), new DataAccess2.FunctionDef(a.ResourceKeys.awuu(), a.ResourceKeys.aizj(), a.ResourceKeys.bkzq()), new DataAccess2.FunctionDef(a.ResourceKeys.awuw(), a.ResourceKeys.aizj(), a.ResourceKeys.bkzr())], this.GetPageTypeName(), a.ResourceKeys.bkzs(), QuanoTec.Sys.GenCode.LanguageModifiers.Override, false, null, a.ResourceKeys.bkzt());
            this.Writer().WriteLine();
            // ListHint code is written before the entity variable is declared, so it cannot refer
            // to that variable.
            this.WriteBodyCode(this.GetSetTable().ListHint);
            string jKeyVar = this.Writer().GetVariable(a.ResourceKeys.ajwg());
            string jLoadRefsVar = this.Writer().GetVariable(a.ResourceKeys.awuu());
            string jLoadColsVar = this.Writer().GetVariable(a.ResourceKeys.awuw());
            var jNameSpace = this.GetExportNamespace();
            this.Writer().RegisterNameSpace(jNameSpace);
            string jVar = this.Writer().GetVariable(a.ResourceKeys.ajua());
            this.Writer().WriteTypedDeclaration(jVar, this.GetPageTypeName());
            this.Writer().WriteAssignmentOperator();
            // The base Get receives the key and both flags unchanged, before the flags are used
            // here.
            this.Writer().WriteCallWithPrefix(a.ResourceKeys.awus(), [new DataAccess2.ParamInfo(jKeyVar), new DataAccess2.ParamInfo(jLoadRefsVar), new DataAccess2.ParamInfo(jLoadColsVar)], true);
            this.Writer().WriteLine();
            this.Writer().RegisterNameSpace(this.CreateFormNamespace(a.ResourceKeys.ajbb()));
            this.Writer().WriteCommentLine();
            this.Writer().WriteQualifiedCall(a.ResourceKeys.ajbw(), [new DataAccess2.ParamInfo(jVar)], a.ResourceKeys.ajbb(), false);
            this.Writer().WriteSemicolonBreak();
            this.Writer().WriteCommentLine();
            this.Writer().WriteString(jLoadRefsVar);
            this.Writer().WriteSemicolonBreak();
            // As in Fill, the first flag precedes the bkwy call and the second precedes bkwz, both
            // called on the empty-value qualifier with the loaded entity.
            this.Writer().WriteQualifiedCall(a.ResourceKeys.bkwy(), [new DataAccess2.ParamInfo(jVar)], this.Writer().GetEmptyValue(), true);
            this.Writer().WriteLineStart();
            this.Writer().WriteCommentLine();
            this.Writer().WriteString(jLoadColsVar);
            this.Writer().WriteSemicolonBreak();
            this.Writer().WriteQualifiedCall(a.ResourceKeys.bkwz(), [new DataAccess2.ParamInfo(jVar)], this.Writer().GetEmptyValue(), true);
            this.Writer().WriteLineStart();
            this.Writer().WriteLineStart();
            // ExtraCode is spliced before FormLabel, and both come after the loaders and before
            // the return.
            this.WriteBodyCode(this.GetSetTable().ExtraCode);
            this.WriteBodyCode(this.GetSetTable().FormLabel);
            this.Writer().WriteLine();
            this.Writer().WriteString(a.ResourceKeys.bkmn() + jVar + a.ResourceKeys.aiyq());
            this.Writer().WriteLine();
            this.Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Returns the writer's accumulated text, which holds the generated class after
        /// InitializeWriter has run.
        /// </summary>
        public override string ToString()
        {
            return this.Writer().ToString();
        }

        /// <summary>
        /// Maps each cache type name to its field name and is filled only by
        /// WriteReferenceCacheFields. InitializeWriter clears it at the start of each run, so
        /// entries last for one run.
        /// </summary>
        internal System.Collections.Generic.Dictionary<string, string> GeneratedNames = new System.Collections.Generic.Dictionary<string, string>();
    }
}
