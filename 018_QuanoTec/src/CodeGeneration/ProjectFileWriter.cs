/*
 * Generates a single project-level class file whose body registers namespaces, emits fixed
 * resource fragments and builds two virtual methods from project data. Callers load the entity
 * table, rule table, flow definitions, jobs and optional WebSocket setting through the setters.
 * InitializeWriter then drives generation, and CreateNewFunc writes the class and calls
 * CreateNameSpaceFunc and CreateConfigFunc in that order. The type-name helpers combine a row's
 * module and category names from GetSubNameSpaces with a per-helper leaf key and the row's table
 * name under the project's namespace rule. Rule-table rows are routed by their auzm column to
 * whichever method uses the matching leaf key.
 */
namespace CodeGeneration
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data;
    using QuanoTec.Sys.GenCode;
    using QuanoTec.Util.Com;

    using QuanoTec.Sys.Core;
    using QuanoTec.Sys.Model;
    using QuanoTec.Sys.Global;
    using Core2;
    using DataAccess2;

    internal class ProjectFileWriter : SheetCodeGenerator
    {
        private string agPackageName;

        /// <summary>
        /// Entity rows read by both generated methods. It must be set before InitializeWriter,
        /// because both loops read its Rows without a null check.
        /// </summary>
        private DataTable agCustomSettingList;

        /// <summary>
        /// Rule rows; the auzm column of each row decides whether it feeds the namespace method or
        /// the config method. It must also be set before InitializeWriter.
        /// </summary>
        private DataTable agCustomCategoryList;

        /// <summary>
        /// Flow definitions; a null or empty list writes no flow entries.
        /// </summary>
        private List<SysFlowDefine> agCustomFlowList;

        /// <summary>
        /// Jobs; a null or empty list writes no job entries.
        /// </summary>
        private List<SysSetJob> agJobList;

        /// <summary>
        /// When non-null, two extra fragments are written into the class body.
        /// </summary>
        private SysSetWebSocket? agWebSocket;

        internal string GetProjectName(){ return agPackageName; }
        internal void SetProjectName(string c){ agPackageName = c; }

        internal DataTable GetEntityTable(){ return agCustomSettingList; }
        internal void SetEntityTable(DataTable c){ agCustomSettingList = c; }
        /// <summary>
        /// Using directives and the namespace header both take this value, which is the project's
        /// namespace rule.
        /// </summary>
        internal override ZmNameSpace GetRootSubNamespace(){ return ProjectContext().GetNamespaceRule(); }
        internal DataTable GetRuleTable(){ return agCustomCategoryList; }
        internal void SetRuleTable(DataTable c){ agCustomCategoryList = c; }
        public List<SysFlowDefine>? GetFlowDefines(){ return agCustomFlowList; }
        internal void SetFlowDefines(List<SysFlowDefine>? c){ agCustomFlowList = c; }
        public List<SysSetJob>? GetJobs(){ return agJobList; }
        /// <summary>
        /// Overload resolution on the List&lt;SysSetJob&gt; argument type selects this overload,
        /// which fills the job list read by GetJobs rather than the flow list.
        /// </summary>
        internal void SetFlowDefines(List<SysSetJob>? c){ agJobList = c; }
        public SysSetWebSocket? GetWebSocket(){ return agWebSocket; }
        internal void SetWebSocket(SysSetWebSocket? c){ agWebSocket = c; }
        /// <summary>
        /// Runs in a fixed order: base setup, file name, file header, blank line, using directives,
        /// the whole class body via CreateNewFunc, the namespace header, and finally Reset on the
        /// writer.
        /// </summary>
        internal override void InitializeWriter(){ base.InitializeWriter(); SetFileBaseName(ResourceKeys.bkzu()); Writer().WriteWinPhpHeader(); Writer().WriteLine(); Writer().WriteUsingDirectives(this.GetRootSubNamespace()); CreateNewFunc(); Writer().WriteNamespaceHeader(this.GetRootSubNamespace()); Writer().Reset(); }
        /// <summary>
        /// Registers the namespaces the class refers to, then writes the class. That class has a
        /// header named after the file with no base type, fixed fragments, conditional WebSocket
        /// and job entries, the two generated methods, and a closing fragment before the end token.
        /// </summary>
        private void CreateNewFunc()
        {
            Writer().RegisterNameSpace(NamespaceFromPath(ResourceKeys.bkzv()));
            Writer().RegisterNameSpace(NamespaceFromPath(ResourceKeys.bkzw()));
            Writer().RegisterNameSpace(NamespaceFromPath(ResourceKeys.bkzx()));
            Writer().RegisterNameSpace(NamespaceFromPath(ResourceKeys.bkzy()));
            Writer().RegisterNameSpace(NamespaceFromPath(ResourceKeys.bkzz()));
            Writer().RegisterNameSpace(NamespaceFromPath(ResourceKeys.blaa()));
            Writer().RegisterNameSpace(NamespaceFromPath(ResourceKeys.blab()));
            ZmNameSpace activeNameSpace = CreateFormNamespace(ResourceKeys.blac());
            Writer().RegisterNameSpace(activeNameSpace);
            Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.auzr()));
            // Built from two fixed segments under the project's own namespace rule rather than
            // from a path.
            Writer().RegisterNameSpace(ProjectContext().GetNamespaceRule().NewSelfNameSpace(new string[]
            {
                    ResourceKeys.amhy(),
                    ResourceKeys.bksd()
            }));
            Writer().WriteLine();
            Writer().WriteTypeHeader(FileBaseName(), null);
            Writer().WriteClosingToken();
            Writer().WriteLine();
            Writer().WriteString(ResourceKeys.blad());
            Writer().WriteString(ResourceKeys.blae());
            Writer().WriteString(ResourceKeys.blaf());
            // Both WebSocket fragments use the same null test, so either both are written or
            // neither is.
            if (GetWebSocket() != null)
            {
                Writer().WriteString(ResourceKeys.blag());
            }
            Writer().WriteString(ResourceKeys.blah());
            Writer().WriteString(ResourceKeys.blai());
            Writer().WriteString(ResourceKeys.blaj());
            // Null is tested before Count, so a missing job list is skipped rather than throwing.
            if (GetJobs() != null && GetJobs().Count > 0)
            {
                foreach (SysSetJob item in GetJobs())
                {
                    Writer().WriteLine();
                    // Each job's entry path is two fixed segments, then the display names for its
                    // group and name, then its own Name, joined by aige. For example, display
                    // names [Ops, Nightly] and Name Sync give the segments [amhy, avcg, Ops,
                    // Nightly, Sync].
                    List<string> jobNameSpace = new List<string> { ResourceKeys.amhy(), ResourceKeys.avcg() };
                    jobNameSpace.AddRange(ProjectContext().GetDisplayNames(item.JobGroup, item.JobName));
                    jobNameSpace.Add(item.Name);
                    string newNameSpace = string.Join(ResourceKeys.aige(), jobNameSpace);
                    Writer().WriteString(ResourceKeys.blak() + newNameSpace + ResourceKeys.blal());
                }
            }
            Writer().WriteString(ResourceKeys.axmq());
            Writer().WriteString(ResourceKeys.blam());
            Writer().WriteString(ResourceKeys.blan());
            Writer().WriteString(ResourceKeys.blao());
            if (GetWebSocket() != null)
            {
                Writer().WriteString(ResourceKeys.blap());
            }
            Writer().WriteString(ResourceKeys.blaq());
            // The namespace method is written before the config method, and each is followed by a
            // blank line.
            CreateNameSpaceFunc();
            Writer().WriteLine();
            CreateConfigFunc();
            Writer().WriteLine();
            Writer().WriteString(ResourceKeys.blar());
            Writer().WriteEndToken();
        }

        /// <summary>
        /// Writes a virtual method with one parameter, closed by a statement terminator. Its body
        /// lists one entry per included entity, one per rule row whose auzm column equals aufc,
        /// then one per flow definition.
        /// </summary>
        private void CreateNameSpaceFunc()
        {
            Writer().WriteFullMethod(ResourceKeys.blas(), new[]
            {
                        new FunctionDef(ResourceKeys.blat(), ResourceKeys.blau())
                    }, ResourceKeys.ahxr(), ResourceKeys.blav(), LanguageModifiers.Virtual, false, null, null);
            Writer().WriteLine();
            Writer().WriteClosingToken();
            foreach (DataRow row in this.GetEntityTable().Rows)
            {
                // Rows that IsTableIncluded rejects produce no entry here or in CreateConfigFunc,
                // since both loops apply the same test.
                if (LoadGenData.IsTableIncluded(row))
                {
                    Writer().WriteLine();
                    // Pairs the row's DictMapTypeName with its ValueTypeName, separated by anjm
                    // and wrapped in blaw and blal.
                    Writer().WriteString(ResourceKeys.blaw() + DictMapTypeName(row) + ResourceKeys.anjm() + ValueTypeName(row) + ResourceKeys.blal());
                }
            }
            foreach (DataRow customCategoryRow in GetRuleTable().Rows)
            {
                // aufc is also the leaf key DictMapTypeName appends; rows with any other auzm
                // value are skipped here.
                if (DbUtil.GetRowStringValue(customCategoryRow, ResourceKeys.auzm()) == ResourceKeys.aufc())
                {
                    string tableName = DbUtil.GetRowStringValue(customCategoryRow, ResourceKeys.avak());
                    // The key side is the table name with every avae replaced by avai, and both
                    // sides are then joined through the namespace rule.
                    string keyTypeName = tableName.Replace(ResourceKeys.avae(), ResourceKeys.avai());
                    Writer().WriteLine();
                    Writer().WriteString(ResourceKeys.blaw() + ProjectContext().GetNamespaceRule().JoinWithSeparator(tableName) + ResourceKeys.anjm() + ProjectContext().GetNamespaceRule().JoinWithSeparator(keyTypeName) + ResourceKeys.blal());
                }
            }
            // As with jobs, a null or empty flow list writes nothing.
            if (GetFlowDefines() != null && GetFlowDefines().Count > 0)
            {
                foreach (SysFlowDefine item in GetFlowDefines())
                {
                    Writer().WriteLine();
                    // The app and category segments fall back to ahpr when the flow's matching
                    // ignore flag equals 1, and any other flag value keeps the name. The fixed
                    // aqnj segment comes last, then the flow's Name is joined on.
                    string newNameSpace = ProjectContext().GetNamespaceRule().NewSelfNameSpace(new string[]
                    {
                            (item.AppIgnoreName == 1 ? ResourceKeys.ahpr() : item.AppCodeName),
                            (item.CategoryIgnoreName == 1 ? ResourceKeys.ahpr() : item.CategoryName),
                            ResourceKeys.aqnj()
                    }).JoinWithSeparator(item.Name);
                    Writer().WriteString(ResourceKeys.blax() + newNameSpace + ResourceKeys.bcun());
                }
            }
            Writer().WriteLine();
            Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Builds the row's module and category segments plus the apys leaf, joined with the bare
        /// table name. CreateConfigFunc uses the result as the key side of each entity entry.
        /// </summary>
        private string Key2TypeName(DataRow eachDictMap)
        {
            string tableName = DbUtil.GetRowStringValue(eachDictMap, ResourceKeys.aslm());
            List<string> subNameSpaces = GetSubNameSpaces(eachDictMap);
            subNameSpaces.Add(ResourceKeys.apys());
            return ProjectContext().GetNamespaceRule().NewSelfNameSpace(subNameSpaces.ToArray()).JoinWithSeparator(tableName);
        }

        /// <summary>
        /// Uses the same segments with the auez leaf and the table name suffixed with amab.
        /// CreateConfigFunc uses the result as the value side of each entity entry.
        /// </summary>
        private string DictTableTypeName(DataRow eachDictMap)
        {
            string tableName = DbUtil.GetRowStringValue(eachDictMap, ResourceKeys.aslm());
            List<string> subNameSpaces = GetSubNameSpaces(eachDictMap);
            subNameSpaces.Add(ResourceKeys.auez());
            return ProjectContext().GetNamespaceRule().NewSelfNameSpace(subNameSpaces.ToArray()).JoinWithSeparator(tableName + ResourceKeys.amab());
        }

        /// <summary>
        /// Writes the second virtual method, with the same single parameter as the namespace
        /// method. Its body pairs each included entity's Key2TypeName with its DictTableTypeName,
        /// then adds an entry for each rule row whose auzm column equals auez, the leaf key
        /// DictTableTypeName uses.
        /// </summary>
        private void CreateConfigFunc()
        {
            Writer().WriteFullMethod(ResourceKeys.blay(), new[]
            {
                        new FunctionDef(ResourceKeys.blat(), ResourceKeys.blau())
                    }, ResourceKeys.ahxr(), ResourceKeys.blaz(), LanguageModifiers.Virtual, false, null, null);
            Writer().WriteLine();
            Writer().WriteClosingToken();
            foreach (DataRow row in this.GetEntityTable().Rows)
            {
                if (LoadGenData.IsTableIncluded(row))
                {
                    Writer().WriteLine();
                    Writer().WriteString(ResourceKeys.blba() + Key2TypeName(row) + ResourceKeys.blbb() + DictTableTypeName(row) + ResourceKeys.bcun());
                }
            }
            foreach (DataRow customCategoryRow in GetRuleTable().Rows)
            {
                if (DbUtil.GetRowStringValue(customCategoryRow, ResourceKeys.auzm()) == ResourceKeys.auez())
                {
                    string tableName = DbUtil.GetRowStringValue(customCategoryRow, ResourceKeys.avak());
                    // The key side is derived from the table name: each avag becomes avaf, and
                    // each amab, the suffix DictTableTypeName appends, becomes ahpr. The unchanged
                    // table name is the value side.
                    string tableName2 = tableName.Replace(ResourceKeys.avag(), ResourceKeys.avaf()).Replace(ResourceKeys.amab(), ResourceKeys.ahpr());
                    Writer().WriteLine();
                    Writer().WriteString(ResourceKeys.blba() + ProjectContext().GetNamespaceRule().JoinWithSeparator(tableName2) + ResourceKeys.blbb() + ProjectContext().GetNamespaceRule().JoinWithSeparator(tableName) + ResourceKeys.bcun());
                }
            }
            Writer().WriteLine();
            Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Builds the value type name: the aufb leaf, joined with the table name plus the akkc
        /// suffix.
        /// </summary>
        private string ValueTypeName(DataRow eachDictMap)
        {
            string tableName = DbUtil.GetRowStringValue(eachDictMap, ResourceKeys.aslm());
            List<string> subNameSpaces = GetSubNameSpaces(eachDictMap);
            subNameSpaces.Add(ResourceKeys.aufb());
            return ProjectContext().GetNamespaceRule().NewSelfNameSpace(subNameSpaces.ToArray()).JoinWithSeparator(tableName + ResourceKeys.akkc());
        }

        /// <summary>
        /// Builds the map type name: the aufc leaf, joined with the table name wrapped by the anvf
        /// prefix and the akkc suffix.
        /// </summary>
        private string DictMapTypeName(DataRow eachDictMap)
        {
            string tableName = DbUtil.GetRowStringValue(eachDictMap, ResourceKeys.aslm());
            List<string> subNameSpaces = GetSubNameSpaces(eachDictMap);
            subNameSpaces.Add(ResourceKeys.aufc());
            return ProjectContext().GetNamespaceRule().NewSelfNameSpace(subNameSpaces.ToArray()).JoinWithSeparator(ResourceKeys.anvf() + tableName + ResourceKeys.akkc());
        }

        /// <summary>
        /// Reads the module serial from the bjdk column and the category id from betj, looks both
        /// up in the project context, and returns their names in module-then-category order. Any
        /// whose IgnoreName is set is dropped; with both ignored the list is empty and only the
        /// leaf key and table name remain. Both lookups are dereferenced directly, so each row must
        /// reference an existing setting and category.
        /// </summary>
        private List<string> GetSubNameSpaces(DataRow eachDictMap)
        {
            string moduleName = DbUtil.GetRowStringValue(eachDictMap, ResourceKeys.bjdk());
            string categoryId = DbUtil.GetRowStringValue(eachDictMap, ResourceKeys.betj());
            SysSetting module = ProjectContext().FindSettingBySno(moduleName);
            SysCategory category = ProjectContext().FindCategory(categoryId);
            List<string> result = new List<string>();
            if (!module.IgnoreName)
            {
                result.Add(module.Name);
            }
            if (!category.IgnoreName)
            {
                result.Add(category.Name);
            }
            return result;
        }
    }
}
