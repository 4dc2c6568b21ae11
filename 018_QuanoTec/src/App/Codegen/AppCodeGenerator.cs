/*
 * Generates the source text of one application class by driving a UiTransWriter. InitializeWriter
 * writes the file header and using directives, then WriteClass emits the class header and a fixed
 * sequence of overriding members. Most of those members declare a result variable, fill it from
 * model data held in this generator's fields, and return it. The four plugin members instead emit
 * one branch per enabled plugin class found in the FrameRegister registry. The fields are filled
 * through the Set/Assign methods and are read during WriteClass, so they must be set before
 * InitializeWriter runs; ToString then hands back the writer's accumulated text.
 */
namespace App.Codegen
{
    using QuanoTec.Sys.GenCode;
    using QuanoTec.Sys.Model;
    using DataAccess2;
    using System;
    using System.Collections.Generic;
    using com.jalvanix.ixritec.appcom.common.framework;
    using System.Data;
    using QuanoTec.Util.Com;
    using QuanoTec.Sys.Formula;
    using QuanoTec.Sys.Service;
    using System.Text;
    using Services;
    using Core;
    using Core2;
    using Utilities;

    /// <summary>
    /// Builds on SheetCodeGenerator, which supplies Writer(), ScriptLanguage(), FileBaseName(),
    /// ProjectContext() and the Create*Namespace helpers. Every Write* method appends to the same
    /// writer, so the order of members in the output is exactly the order of the calls in
    /// WriteClass.
    /// </summary>
    internal class AppCodeGenerator : SheetCodeGenerator
    {
        /// <summary>
        /// Connection name passed to PickListConstService.FetchRecord when root pick lists are read
        /// from the database. WriteConstPickList is the only reader.
        /// </summary>
        private string connectionName;
        /// <summary>
        /// Flow definitions, which WriteFlowsMethod groups by AppCodeName. A null or empty list
        /// yields a generated method that returns its result variable with nothing added.
        /// </summary>
        private List<SysFlowDefine> flowDefines;
        /// <summary>
        /// Keyed by group name. Each value is read with GetHashListValue as a list whose elements
        /// are cast to ZmHash.
        /// </summary>
        private ZmHash listGroups;
        /// <summary>
        /// Point apps, which WritePointAppsMethod groups by AppCodeName before writing one block
        /// per app.
        /// </summary>
        private List<SysPointApp> pointApps;
        /// <summary>
        /// Keyed by item key. Only entries whose value is a ZmHash produce output; any other value
        /// is skipped without a trace.
        /// </summary>
        private ZmHash itemTable;
        /// <summary>
        /// Only tested for null in WriteClass. When it is set, the load and save settings members
        /// are added to the class.
        /// </summary>
        private SysSetTable setTable;
        /// <summary>
        /// Keyed by control key and filtered like itemTable: only ZmHash values are written.
        /// </summary>
        private ZmHash controlHash;
        /// <summary>
        /// Packages that WriteAppPackagesMethod writes one block each, in list order.
        /// </summary>
        private List<SysAppPackage> appPackages;
        /// <summary>
        /// Settings that are written only when this is non-null and its Enabled flag is true.
        /// </summary>
        private AppLogConfig systemSettings;

        /// <summary>
        /// The file base name must be set before WriteClass runs, because the type header, the
        /// constructor and the WinJava attribute all read FileBaseName().
        /// </summary>
        internal override void InitializeWriter()
        {
            base.InitializeWriter();
            SetFileBaseName(ResourceKeys.bklw());
            Writer().WriteWinPhpHeader();
            Writer().WriteUsingDirectives(GetRootSubNamespace());
            // WriteClass registers namespaces as it goes, including inside each member writer.
            // WriteNamespaceHeader is called only after all of those registrations have run.
            WriteClass();
            Writer().WriteNamespaceHeader(GetRootSubNamespace());
            Writer().Reset();
        }

        /// <summary>
        /// Emits the class and its members in a fixed order. The order is: constructor, query pick
        /// lists, pick lists, point apps, app packages, flows, list groups, items, controls and
        /// system settings. The optional settings pair follows, then the message queue, provider,
        /// file-db and cache plugin members. Each member is followed by a blank line, and
        /// WriteEndToken closes the class.
        /// </summary>
        private void WriteClass()
        {
            // The aslv namespace is registered after the optional attributes are written, just
            // before the type header that uses the same aslv key.
            var classNameSpace = CreateAppNamespace(ResourceKeys.aslv());

            // Only the WinJava target gets the two attributes in front of the class. The second
            // one carries the file base name after CaseConverter.LowerFirstLetter.
            if (ScriptLanguage() == DallaRen.LanguageType.WinJava)
            {
                Writer().WriteLine();
                Writer().WriteSimpleAttribute(ResourceKeys.amfu());
                Writer().WriteLine();
                Writer().WriteSimpleAttribute(ResourceKeys.bklx(), ResourceKeys.aizf(), CaseConverter.LowerFirstLetter(FileBaseName()));
            }

            Writer().WriteLine();
            Writer().RegisterNameSpace(classNameSpace);

            // The type header is closed with WriteClosingToken at once. The members written below
            // form the body, up to WriteEndToken.
            Writer().WriteTypeHeader(FileBaseName(), ResourceKeys.aslv());
            Writer().WriteClosingToken();
            Writer().WriteLine();
            // These ten registrations are made for every target language; the language-specific
            // ones follow.
            Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.ajbc()));
            Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.ajaw()));
            Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.bkly()));
            Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.bklz()));
            Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.bkma()));
            Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.bbim()));
            Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.bank()));
            Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.aqge()));
            Writer().RegisterNameSpace(CreateFormNamespace(ResourceKeys.auzn()));
            Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.aqhd()));

            // WinJava registers four namespaces from literal text and WinCSharp registers one. Any
            // other ScriptLanguage value adds none.
            if (ScriptLanguage() == DallaRen.LanguageType.WinJava)
            {
                Writer().RegisterNameSpaceFromText(ResourceKeys.bkmb());
                Writer().RegisterNameSpaceFromText(ResourceKeys.bkmc());
                Writer().RegisterNameSpaceFromText(ResourceKeys.bkmd());
                Writer().RegisterNameSpaceFromText(ResourceKeys.bkme());
            }
            else if (ScriptLanguage() == DallaRen.LanguageType.WinCSharp)
            {
                Writer().RegisterNameSpaceFromText(ResourceKeys.bkmf());
            }

            WriteConstructor();
            Writer().WriteLine();
            WriteQueryPickListsMethod();
            Writer().WriteLine();
            WritePickListsMethod();
            Writer().WriteLine();
            WritePointAppsMethod();
            Writer().WriteLine();
            WriteAppPackagesMethod();
            Writer().WriteLine();
            WriteFlowsMethod();
            Writer().WriteLine();
            WriteListGroupsMethod();
            Writer().WriteLine();
            WriteItemsMethod();
            Writer().WriteLine();
            WriteControlsMethod();
            Writer().WriteLine();
            WriteSystemSettingsMethod();
            Writer().WriteLine();

            // Only the presence of a set table is checked here; its content isn't read by this
            // generator.
            if (SetTable() != null)
            {
                WriteLoadSettingsMethod();
                Writer().WriteLine();
                WriteSaveSettingsMethod();
                Writer().WriteLine();
            }

            // The four plugin members share one pattern and differ in the registry map they read
            // and in their signatures.
            WriteMessageQueueMethod();
            Writer().WriteLine();
            WriteProviderMethod();
            Writer().WriteLine();
            WriteFileDbMethod();
            Writer().WriteLine();
            WriteCacheMethod();
            Writer().WriteLine();
            Writer().WriteEndToken();
        }

        /// <summary>
        /// Emits an override whose body tests the first parameter against each enabled file-db
        /// plugin key. A matching branch hands the second parameter to that plugin's class. After
        /// the branches, a call to the member's own name with both parameters is written.
        /// </summary>
        private void WriteFileDbMethod()
        {
            Writer().WriteMethodEnd(ResourceKeys.bkmg()
                , new FunctionDef[] {
                    new FunctionDef(ResourceKeys.bkmh(), ResourceKeys.aipx(), ResourceKeys.bkmi()),
                    new FunctionDef(ResourceKeys.bkmj(), ResourceKeys.ajbc(), ResourceKeys.bkmk())
                }
                , ResourceKeys.bkml()
                , ResourceKeys.bkmm()
                , LanguageModifiers.Override);

            // GetVariable turns the two parameter keys into the names used inside the generated
            // body. Both names are reused in every branch and in the final call.
            var varChannel = Writer().GetVariable(ResourceKeys.bkmh());
            var varZm = Writer().GetVariable(ResourceKeys.bkmj());

            // Registers the namespace for the third WriteMethodEnd key, the same bkml key passed
            // to the signature above.
            Writer().RegisterNameSpace(CreateCategoryNamespace(ResourceKeys.bkml()));
            Writer().WriteLine();
            // Keys of this map are written as quoted literals in each branch test. Each value
            // supplies the plugin name for the enabled check and the class info for the namespace
            // and the call.
            var pluginMap = FrameRegister.GetRegister().FileDbClasses;

            // A null map is treated like an empty one: no branches are written, only the tail.
            if (pluginMap != null && pluginMap.Count > 0)
            {
                // The flag stays true until the first enabled plugin is written. That plugin is
                // preceded by WriteCommentLine, and each later one by a line break and
                // WriteTryClose. Disabled entries don't clear the flag. With entries A (disabled),
                // B and C, B gets WriteCommentLine and C gets the WriteTryClose separator.
                var blank = true;

                foreach (var key in pluginMap.Keys)
                {
                    var pluginNote = pluginMap[key];

                    // A plugin switched off in the global settings produces no output and isn't
                    // counted by the flag.
                    if (IsPluginEnabled(pluginNote.PluginName))
                    {
                        if (blank)
                        {
                            Writer().WriteCommentLine();
                            blank = false;
                        }
                        else
                        {
                            Writer().WriteLine();
                            Writer().WriteTryClose();
                        }
                        // The branch test applies akie to the channel variable and the registry
                        // key on the auzn target. The second ParamInfo argument is the flag
                        // WriteSettingValue calls isString, so the key is written as a quoted
                        // literal and the variable bare.
                        Writer().WriteQualifiedAccess(ResourceKeys.akie(), new ParamInfo[] { new ParamInfo(varChannel), new ParamInfo(key, true) }, ResourceKeys.auzn(), false);
                        Writer().WriteSemicolonBreak();

                        var list = new List<string>();
                        // The plugin class's namespace is its TypePackage split on the aige
                        // separator, plus the class name. A package of parts p1 and p2 with class
                        // N yields the parts p1, p2, N for NewSelfNameSpace.
                        list.AddRange(pluginNote.ClassInfo.TypePackage.Split(ResourceKeys.aige()));
                        list.Add(pluginNote.ClassInfo.Name);
                        Writer().RegisterNameSpace(ProjectContext().GetNamespaceRule().NewSelfNameSpace(list.ToArray()));
                        Writer().WriteLine();
                        Writer().WriteString(ResourceKeys.bkmn());
                        // Inside the branch, the bkmn fragment is followed by bkmo accessed on the
                        // plugin class name, with the second parameter as its only argument.
                        Writer().WriteQualifiedAccess(ResourceKeys.bkmo(), new ParamInfo[] { new ParamInfo(varZm) }, pluginNote.ClassInfo.Name, true);
                        Writer().WriteLineStart();
                    }
                }
            }

            // This tail is written whether or not any branch was. With a null or empty registry,
            // or no enabled plugin, the generated body is only this call, passing the same two
            // parameters to the member's own name through WriteCallWithPrefix.
            Writer().WriteLine();
            Writer().WriteString(ResourceKeys.bkmn());
            Writer().WriteCallWithPrefix(ResourceKeys.bkmg(), new ParamInfo[] { new ParamInfo(varChannel), new ParamInfo(varZm) }, true);
            Writer().WriteLine();
            Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Same pattern as WriteFileDbMethod, but over FrameRegister's CacheClasses, with its own
        /// signature keys. Its bkmt namespace is registered through CreateAppNamespace rather than
        /// CreateCategoryNamespace.
        /// </summary>
        private void WriteCacheMethod()
        {
            Writer().WriteMethodEnd(ResourceKeys.bkmp()
                , new FunctionDef[] {
                    new FunctionDef(ResourceKeys.bkmq(), ResourceKeys.aipx(), ResourceKeys.bkmr()),
                    new FunctionDef(ResourceKeys.bkmj(), ResourceKeys.ajbc(), ResourceKeys.bkms())
                }
                , ResourceKeys.bkmt()
                , ResourceKeys.bkmu()
                , LanguageModifiers.Override);

            var varChannel = Writer().GetVariable(ResourceKeys.bkmq());
            var varZm = Writer().GetVariable(ResourceKeys.bkmj());
            Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.bkmt()));
            Writer().WriteLine();
            // A null or empty cache map skips the loop, leaving only the tail call in the
            // generated body.
            var pluginMap = FrameRegister.GetRegister().CacheClasses;

            if (pluginMap != null && pluginMap.Count > 0)
            {
                // Same flag as in WriteFileDbMethod. The first enabled plugin gets
                // WriteCommentLine; each later one gets WriteLine followed by WriteTryClose.
                var blank = true;

                foreach (var key in pluginMap.Keys)
                {
                    var pluginNote = pluginMap[key];

                    if (IsPluginEnabled(pluginNote.PluginName))
                    {
                        if (blank)
                        {
                            Writer().WriteCommentLine();
                            blank = false;
                        }
                        else
                        {
                            Writer().WriteLine();
                            Writer().WriteTryClose();
                        }
                        Writer().WriteQualifiedAccess(ResourceKeys.akie(), new ParamInfo[] { new ParamInfo(varChannel), new ParamInfo(key, true) }, ResourceKeys.auzn(), false);
                        Writer().WriteSemicolonBreak();

                        var list = new List<string>();
                        list.AddRange(pluginNote.ClassInfo.TypePackage.Split(ResourceKeys.aige()));
                        list.Add(pluginNote.ClassInfo.Name);
                        Writer().RegisterNameSpace(ProjectContext().GetNamespaceRule().NewSelfNameSpace(list.ToArray()));
                        Writer().WriteLine();
                        Writer().WriteString(ResourceKeys.bkmn());
                        // The cache plugin's class receives only the second parameter, as in the
                        // file-db and provider members.
                        Writer().WriteQualifiedAccess(ResourceKeys.bkmo(), new ParamInfo[] { new ParamInfo(varZm) }, pluginNote.ClassInfo.Name, true);
                        Writer().WriteLineStart();
                    }
                }
            }

            // Written unconditionally, so the generated member always ends by calling its own name
            // with both parameters.
            Writer().WriteLine();
            Writer().WriteString(ResourceKeys.bkmn());
            Writer().WriteCallWithPrefix(ResourceKeys.bkmp(), new ParamInfo[] { new ParamInfo(varChannel), new ParamInfo(varZm) }, true);
            Writer().WriteLine();
            Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Same pattern as WriteFileDbMethod over FrameRegister's ProviderClasses. It uses the same
        /// two parameter keys (bkmh, bkmj) with provider-specific type and description keys, and
        /// registers the aslr namespace through CreateCategoryNamespace.
        /// </summary>
        private void WriteProviderMethod()
        {
            Writer().WriteMethodEnd(ResourceKeys.bkmv()
                , new FunctionDef[] {
                    new FunctionDef(ResourceKeys.bkmh(), ResourceKeys.aipx(), ResourceKeys.bkmw()),
                    new FunctionDef(ResourceKeys.bkmj(), ResourceKeys.ajbc(), ResourceKeys.bkmx())
                }
                , ResourceKeys.aslr()
                , ResourceKeys.bkmy()
                , LanguageModifiers.Override);

            var varChannel = Writer().GetVariable(ResourceKeys.bkmh());
            var varZm = Writer().GetVariable(ResourceKeys.bkmj());
            Writer().RegisterNameSpace(CreateCategoryNamespace(ResourceKeys.aslr()));
            Writer().WriteLine();
            // Provider registry entries follow the same layout: the key is the quoted branch test
            // and the value holds plugin name and class info.
            var pluginMap = FrameRegister.GetRegister().ProviderClasses;

            if (pluginMap != null && pluginMap.Count > 0)
            {
                var blank = true;

                foreach (var key in pluginMap.Keys)
                {
                    var pluginNote = pluginMap[key];

                    if (IsPluginEnabled(pluginNote.PluginName))
                    {
                        if (blank)
                        {
                            Writer().WriteCommentLine();
                            blank = false;
                        }
                        else
                        {
                            Writer().WriteLine();
                            Writer().WriteTryClose();
                        }
                        Writer().WriteQualifiedAccess(ResourceKeys.akie(), new ParamInfo[] { new ParamInfo(varChannel), new ParamInfo(key, true) }, ResourceKeys.auzn(), false);
                        Writer().WriteSemicolonBreak();

                        var list = new List<string>();
                        list.AddRange(pluginNote.ClassInfo.TypePackage.Split(ResourceKeys.aige()));
                        list.Add(pluginNote.ClassInfo.Name);
                        Writer().RegisterNameSpace(ProjectContext().GetNamespaceRule().NewSelfNameSpace(list.ToArray()));
                        Writer().WriteLine();
                        Writer().WriteString(ResourceKeys.bkmn());
                        Writer().WriteQualifiedAccess(ResourceKeys.bkmo(), new ParamInfo[] { new ParamInfo(varZm) }, pluginNote.ClassInfo.Name, true);
                        Writer().WriteLineStart();
                    }
                }
            }

            Writer().WriteLine();
            Writer().WriteString(ResourceKeys.bkmn());
            // Tail call with the same two parameters, written even when no provider branch was
            // produced.
            Writer().WriteCallWithPrefix(ResourceKeys.bkmv(), new ParamInfo[] { new ParamInfo(varChannel), new ParamInfo(varZm) }, true);
            Writer().WriteLine();
            Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Message queue variant with five parameters. Two use the aipx type key, two the aksv type
        /// key, and the last the ajbc type key. Only the first one takes part in the branch test;
        /// the other four are forwarded.
        /// </summary>
        private void WriteMessageQueueMethod()
        {
            Writer().WriteMethodEnd(ResourceKeys.bkmz()
                , new FunctionDef[] {
                    new FunctionDef(ResourceKeys.bkna(), ResourceKeys.aipx(), ResourceKeys.bknb()),
                    new FunctionDef(ResourceKeys.bknc(), ResourceKeys.aipx(), ResourceKeys.bknd()),
                    new FunctionDef(ResourceKeys.bkne(), ResourceKeys.aksv(), ResourceKeys.bknf()),
                    new FunctionDef(ResourceKeys.bkng(), ResourceKeys.aksv(), ResourceKeys.bknh()),
                    new FunctionDef(ResourceKeys.akqj(), ResourceKeys.ajbc(), ResourceKeys.bkni())
                }
                , ResourceKeys.bknj()
                , ResourceKeys.bknk()
                , LanguageModifiers.Override);

            // All five parameter names are fetched up front, because each branch and the tail call
            // reuse them.
            var varChannel = Writer().GetVariable(ResourceKeys.bkna());
            var varApp = Writer().GetVariable(ResourceKeys.bknc());
            var varMsgType = Writer().GetVariable(ResourceKeys.bkne());
            var varMsgStatus = Writer().GetVariable(ResourceKeys.bkng());
            var varZm = Writer().GetVariable(ResourceKeys.akqj());

            Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.bknj()));
            Writer().WriteLine();
            // Reads the message queue registry; its entries are filtered and laid out exactly like
            // the other plugin maps.
            var pluginMap = FrameRegister.GetRegister().MessageQueueClasses;

            if (pluginMap != null && pluginMap.Count > 0)
            {
                var blank = true;

                foreach (var key in pluginMap.Keys)
                {
                    var pluginNote = pluginMap[key];

                    if (IsPluginEnabled(pluginNote.PluginName))
                    {
                        if (blank)
                        {
                            Writer().WriteCommentLine();
                            blank = false;
                        }
                        else
                        {
                            Writer().WriteLine();
                            Writer().WriteTryClose();
                        }
                        // The branch test still uses only the channel parameter and the quoted
                        // registry key.
                        Writer().WriteQualifiedAccess(ResourceKeys.akie(), new ParamInfo[] { new ParamInfo(varChannel), new ParamInfo(key, true) }, ResourceKeys.auzn(), false);
                        Writer().WriteSemicolonBreak();

                        var list = new List<string>();
                        list.AddRange(pluginNote.ClassInfo.TypePackage.Split(ResourceKeys.aige()));
                        list.Add(pluginNote.ClassInfo.Name);
                        Writer().RegisterNameSpace(ProjectContext().GetNamespaceRule().NewSelfNameSpace(list.ToArray()));
                        Writer().WriteLine();
                        Writer().WriteString(ResourceKeys.bkmn());
                        // The plugin class receives the second to fifth parameters in declaration
                        // order as the arguments of bknl.
                        Writer().WriteQualifiedAccess(ResourceKeys.bknl()
                            , new ParamInfo[] {
                                new ParamInfo(varApp),
                                new ParamInfo(varMsgType),
                                new ParamInfo(varMsgStatus),
                                new ParamInfo(varZm) }
                            , pluginNote.ClassInfo.Name
                            , true);
                        Writer().WriteLineStart();
                    }
                }
            }

            Writer().WriteLine();
            Writer().WriteString(ResourceKeys.bkmn());
            // The tail forwards all five parameters, channel first, to the member's own name.
            Writer().WriteCallWithPrefix(ResourceKeys.bkmz()
                , new ParamInfo[] {
                    new ParamInfo(varChannel),
                    new ParamInfo(varApp),
                    new ParamInfo(varMsgType),
                    new ParamInfo(varMsgStatus),
                    new ParamInfo(varZm) }, true);
            Writer().WriteLine();
            Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Delegates to the project's global settings. Every plugin member filters its registry
        /// entries through this check before writing anything.
        /// </summary>
        private bool IsPluginEnabled(string pluginName) => ProjectContext().GetGlobalSettings().IsGenPlugin(pluginName);

        /// <summary>
        /// Emits a parameterless override whose result variable uses the ajaw type key, the same
        /// key used for per-group lists elsewhere. Each SysAppPackage is appended by
        /// WriteAppPackage, and a null or empty list still produces a returned, empty variable.
        /// </summary>
        private void WriteAppPackagesMethod()
        {
            Writer().WriteMethodEnd(ResourceKeys.bknm(), new FunctionDef[0], ResourceKeys.ajaw(), ResourceKeys.bknn(), LanguageModifiers.Override);

            var varVar = Writer().GetVariable(ResourceKeys.bkno());
            Writer().WriteLine();
            // Declares the result variable with no initial value arguments; WriteAppPackage
            // appends to it by name.
            Writer().WriteTypedStatement(varVar, ResourceKeys.ajaw(), null, null);

            if (AppPackages() != null && AppPackages().Count > 0)
            {
                foreach (var appPackage in AppPackages())
                {
                    WriteAppPackage(Writer(), appPackage, varVar);
                }
            }

            // The bkmn fragment, the variable name and a semicolon form the last statement before
            // WriteStatementTerminator. Every collection-building member in this class ends this
            // way.
            Writer().WriteLine();
            Writer().WriteString(ResourceKeys.bkmn());
            Writer().WriteString(varVar);
            Writer().WriteSemicolon();
            Writer().WriteLine();
            Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Writes one block per package: a variable named through GetVariable from the package
        /// name, the ajsv and apls entries set to Name and Alias as quoted literals, and a
        /// single-argument ajbf call appending it to varVar.
        /// </summary>
        private void WriteAppPackage(UiTransWriter writer, SysAppPackage appPackage, string varVar)
        {
            var apVar = writer.GetVariable(appPackage.Name);
            // The three line breaks separate each package block from the previous one in the
            // generated text.
            writer.WriteLine();
            writer.WriteLine();
            writer.WriteLine();
            writer.WriteTypedStatement(apVar, ResourceKeys.ajbc(), null, null);
            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.ajsv(), true), new ParamInfo(appPackage.Name, true) }, apVar, true);
            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.apls(), true), new ParamInfo(appPackage.Alias, true) }, apVar, true);
            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(apVar) }, varVar, true);
        }

        /// <summary>
        /// Emits a parameterless override that returns an ajbc-typed result. It is keyed by app
        /// code name, each value being an ajaw-typed group holding the apps that share that code.
        /// </summary>
        private void WritePointAppsMethod()
        {
            Writer().WriteMethodEnd(ResourceKeys.bknp(), new FunctionDef[0], ResourceKeys.ajbc(), ResourceKeys.bknn(), LanguageModifiers.Override);

            var varVar = Writer().GetVariable(ResourceKeys.bknq());
            Writer().WriteLine();
            Writer().WriteTypedStatement(varVar, ResourceKeys.ajbc(), null, null);

            if (PointApps() != null && PointApps().Count > 0)
            {
                // Groups apps by AppCodeName, keeping input order inside each group. X (c1), Y
                // (c2) and Z (c1) give c1 → [X, Z] and c2 → [Y]. A null AppCodeName makes
                // ContainsKey throw ArgumentNullException.
                var appPackages = new Dictionary<string, List<SysPointApp>>();

                foreach (var app in PointApps())
                {
                    if (appPackages.ContainsKey(app.AppCodeName))
                    {
                        appPackages[app.AppCodeName].Add(app);
                    }
                    else
                    {
                        var list = new List<SysPointApp>();
                        list.Add(app);
                        appPackages.Add(app.AppCodeName, list);
                    }
                }

                foreach (var key in appPackages.Keys)
                {
                    var apps = appPackages[key];
                    // The group variable name is the code name followed by the bknr suffix, then
                    // passed through GetVariable. WriteFlowsMethod uses the same suffix for its
                    // groups.
                    var apVarName = key + ResourceKeys.bknr();
                    Writer().WriteLine();
                    var apVar = Writer().GetVariable(apVarName);
                    Writer().WriteLine();
                    // Groups use the ajaw type key, while the outer result and each single app use
                    // ajbc.
                    Writer().WriteTypedStatement(apVar, ResourceKeys.ajaw(), null, null);

                    foreach (var app in apps)
                    {
                        // Each app's block is appended to the group variable, not to the outer
                        // result.
                        WritePointApp(Writer(), app, apVar);
                    }

                    Writer().WriteLine();
                    // The finished group is stored under its code name as a quoted key, with the
                    // group variable as the bare value.
                    Writer().WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(key, true), new ParamInfo(apVar) }, varVar, true);
                }
            }
            Writer().WriteLine();
            Writer().WriteString(ResourceKeys.bkmn());
            Writer().WriteString(varVar);
            Writer().WriteSemicolon();
            Writer().WriteLine();
            Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Writes one variable per app and sets eight entries on it before appending it to varApp.
        /// Name, alias, color code, app code name and remark are quoted. Level, quantity and serial
        /// go through ToString without the literal flag.
        /// </summary>
        private void WritePointApp(UiTransWriter writer, SysPointApp app, string varApp)
        {
            var apVar = writer.GetVariable(app.Name);
            writer.WriteLine();
            writer.WriteLine();
            writer.WriteLine();
            writer.WriteTypedStatement(apVar, ResourceKeys.ajbc(), null, null);
            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.ajsv(), true), new ParamInfo(app.Name, true) }, apVar, true);
            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.apls(), true), new ParamInfo(app.Alias, true) }, apVar, true);
            writer.WriteLine();
            // A level of 2 is written as the bare text 2 rather than a quoted string; quantity and
            // serial follow the same rule.
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.avaz(), true), new ParamInfo(app.GetLevel().ToString()) }, apVar, true);
            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.avba(), true), new ParamInfo(app.GetQuantity().ToString()) }, apVar, true);
            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.avbb(), true), new ParamInfo(app.GetSerial().ToString()) }, apVar, true);
            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.avbc(), true), new ParamInfo(app.GetColorCode(), true) }, apVar, true);
            writer.WriteLine();
            // The app code name is written again on each app, even though the enclosing group is
            // already keyed by it.
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.avbd(), true), new ParamInfo(app.AppCodeName, true) }, apVar, true);
            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.asqy(), true), new ParamInfo(app.Remark, true) }, apVar, true);
            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(apVar) }, varApp, true);
        }

        /// <summary>
        /// Emits a parameterless override returning an ajbc-typed result. When settings are present
        /// and enabled, it holds the thirteen log settings below.
        /// </summary>
        private void WriteSystemSettingsMethod()
        {
            Writer().WriteMethodEnd(ResourceKeys.bkns(), new FunctionDef[0], ResourceKeys.ajbc(), ResourceKeys.bknt(), LanguageModifiers.Override);

            var varVar = Writer().GetVariable(ResourceKeys.bknq());
            Writer().WriteLine();
            Writer().WriteTypedStatement(varVar, ResourceKeys.ajbc(), null, null);

            // With null settings or Enabled false, nothing is added and the generated member
            // returns an empty result. Inside the block Enabled is always true, so the first entry
            // is always the bare lowercase text true.
            if (SystemSettings() != null && SystemSettings().Enabled)
            {
                WriteSettingValue(Writer(), varVar, ResourceKeys.akhn(), SystemSettings().Enabled.ToString().ToLower(), false);
                WriteSettingValue(Writer(), varVar, ResourceKeys.akhr(), SystemSettings().TableName, true);
                // Retention is the only other bare value. The data types are converted with
                // ToString and then quoted like the column names.
                WriteSettingValue(Writer(), varVar, ResourceKeys.akhp(), SystemSettings().Retention.ToString(), false);
                WriteSettingValue(Writer(), varVar, ResourceKeys.akhs(), SystemSettings().KeyColumn, true);
                WriteSettingValue(Writer(), varVar, ResourceKeys.akht(), SystemSettings().KeyDataType.ToString(), true);
                WriteSettingValue(Writer(), varVar, ResourceKeys.akhu(), SystemSettings().NameColumn, true);
                WriteSettingValue(Writer(), varVar, ResourceKeys.akhv(), SystemSettings().NameDataType.ToString(), true);
                WriteSettingValue(Writer(), varVar, ResourceKeys.akhw(), SystemSettings().ExtraColumn, true);
                WriteSettingValue(Writer(), varVar, ResourceKeys.akhx(), SystemSettings().ExtraDataType.ToString(), true);
                WriteSettingValue(Writer(), varVar, ResourceKeys.akhy(), SystemSettings().ParentColumn, true);
                WriteSettingValue(Writer(), varVar, ResourceKeys.akhz(), SystemSettings().SnoColumn, true);
                WriteSettingValue(Writer(), varVar, ResourceKeys.akia(), SystemSettings().StateColumn, true);
                WriteSettingValue(Writer(), varVar, ResourceKeys.akib(), SystemSettings().ValueColumn, true);
            }

            Writer().WriteLine();
            Writer().WriteString(ResourceKeys.bkmn());
            Writer().WriteString(varVar);
            Writer().WriteSemicolon();
            Writer().WriteLine();
            Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Appends one ajbc-style ajbf call storing value under the quoted field key. isString
        /// decides whether value is quoted: a TableName is quoted, the lowercase enabled flag is
        /// not.
        /// </summary>
        private void WriteSettingValue(UiTransWriter writer, string varVar, string field, string value, bool isString)
        {
            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(field, true), new ParamInfo(value, isString) }, varVar, true);
        }

        /// <summary>
        /// Emits a parameterless override whose result maps each control key to a variable filled
        /// by WriteControl. A null or empty control hash yields an empty result.
        /// </summary>
        private void WriteControlsMethod()
        {
            Writer().WriteMethodEnd(ResourceKeys.bknu(), new FunctionDef[0], ResourceKeys.ajbc(), ResourceKeys.bknv(), LanguageModifiers.Override);

            var varVar = Writer().GetVariable(ResourceKeys.bknq());
            Writer().WriteLine();
            Writer().WriteTypedStatement(varVar, ResourceKeys.ajbc(), null, null);

            if (ControlHash() != null && ControlHash().Count > 0)
            {
                foreach (var key in ControlHash().Keys)
                {
                    var value = ControlHash()[key];

                    // Entries whose value isn't a ZmHash are skipped, so they leave no variable
                    // and no entry in the result.
                    if (value is ZmHash)
                    {
                        var appData = (ZmHash)value;
                        // The variable name wraps the key between the ahqd prefix and the apvu
                        // suffix; WriteItemsMethod builds its names the same way.
                        var apVarName = ResourceKeys.ahqd() + key + ResourceKeys.apvu();
                        Writer().WriteLine();
                        var apVar = Writer().GetVariable(apVarName);
                        Writer().WriteLine();
                        Writer().WriteTypedStatement(apVar, ResourceKeys.ajbc(), null, null);

                        WriteControl(Writer(), appData, apVar);

                        Writer().WriteLine();
                        // The control variable is stored under its key as a quoted literal, with
                        // the variable itself bare.
                        Writer().WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(key, true), new ParamInfo(apVar) }, varVar, true);
                    }
                }
            }

            Writer().WriteLine();
            Writer().WriteString(ResourceKeys.bkmn());
            Writer().WriteString(varVar);
            Writer().WriteSemicolon();
            Writer().WriteLine();
            Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Always writes the avbk count as a bare number, and writes the avbl name as a quoted
        /// string only when the count is positive. A count of 0 or below gives one entry; a count
        /// of 3 gives two.
        /// </summary>
        private void WriteControl(UiTransWriter writer, ZmHash data, string varApp)
        {
            var mapCount = data.GetIntValue(ResourceKeys.avbk());
            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.avbk(), true), new ParamInfo(mapCount.ToString()) }, varApp, true);

            if (mapCount > 0)
            {
                var varMapName = data.GetStringValue(ResourceKeys.avbl());
                writer.WriteLine();
                writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.avbl(), true), new ParamInfo(varMapName, true) }, varApp, true);
                writer.WriteLine();
            }
        }

        /// <summary>
        /// Emits a parameterless override whose result maps each item key to a variable filled by
        /// WriteItem. It is built like WriteControlsMethod, including skipping non-ZmHash values.
        /// </summary>
        private void WriteItemsMethod()
        {
            Writer().WriteMethodEnd(ResourceKeys.bknw(), new FunctionDef[0], ResourceKeys.ajbc(), ResourceKeys.bknx(), LanguageModifiers.Override);

            var varVar = Writer().GetVariable(ResourceKeys.bknq());
            Writer().WriteLine();
            Writer().WriteTypedStatement(varVar, ResourceKeys.ajbc(), null, null);

            // A null or empty item table leaves the generated result empty but still returned.
            if (ItemTable() != null && ItemTable().Count > 0)
            {
                foreach (var key in ItemTable().Keys)
                {
                    var value = ItemTable()[key];

                    if (value is ZmHash)
                    {
                        var itemData = (ZmHash)value;
                        var apVarName = ResourceKeys.ahqd() + key + ResourceKeys.apvu();
                        Writer().WriteLine();
                        var apVar = Writer().GetVariable(apVarName);
                        Writer().WriteLine();
                        Writer().WriteTypedStatement(apVar, ResourceKeys.ajbc(), null, null);

                        WriteItem(Writer(), itemData, apVar);

                        Writer().WriteLine();
                        Writer().WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(key, true), new ParamInfo(apVar) }, varVar, true);
                    }
                }
            }

            Writer().WriteLine();
            Writer().WriteString(ResourceKeys.bkmn());
            Writer().WriteString(varVar);
            Writer().WriteSemicolon();
            Writer().WriteLine();
            Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Writes up to six entries, depending on two values read from data. The avbm count is
        /// always written. A positive count adds the akfv type, the akfw path and the akgh flag,
        /// and a true flag adds the akgj and akgi strings. Count 0 gives 1 entry; count 2 with the
        /// flag false gives 4; with it true, 6.
        /// </summary>
        private void WriteItem(UiTransWriter writer, ZmHash data, string varApp)
        {
            var mapCount = data.GetIntValue(ResourceKeys.avbm());
            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.avbm(), true), new ParamInfo(mapCount.ToString()) }, varApp, true);

            if (mapCount > 0)
            {
                var varMapType = data.GetStringValue(ResourceKeys.akfv());
                var varMapPath = data.GetStringValue(ResourceKeys.akfw());
                writer.WriteLine();
                writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.akfv(), true), new ParamInfo(varMapType, true) }, varApp, true);
                writer.WriteLine();
                writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.akfw(), true), new ParamInfo(varMapPath, true) }, varApp, true);

                var isObject = data.GetBoolValue(ResourceKeys.akgh());
                writer.WriteLine();
                // The flag is lowercased and written bare, so it appears as true or false rather
                // than .NET's True or False.
                writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.akgh(), true), new ParamInfo(isObject.ToString().ToLower()) }, varApp, true);

                if (isObject)
                {
                    var varObjType = data.GetStringValue(ResourceKeys.akgj());
                    writer.WriteLine();
                    writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.akgj(), true), new ParamInfo(varObjType, true) }, varApp, true);
                    var varMemType = data.GetStringValue(ResourceKeys.akgi());
                    writer.WriteLine();
                    writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.akgi(), true), new ParamInfo(varMemType, true) }, varApp, true);
                }
            }
        }

        /// <summary>
        /// Emits a parameterless override whose result maps each group key to an ajaw-typed list.
        /// Each element is written by WriteListGroup.
        /// </summary>
        private void WriteListGroupsMethod()
        {
            Writer().WriteMethodEnd(ResourceKeys.bkny(), new FunctionDef[0], ResourceKeys.ajbc(), ResourceKeys.bknz(), LanguageModifiers.Override);

            var varVar = Writer().GetVariable(ResourceKeys.bknq());
            Writer().WriteLine();
            Writer().WriteTypedStatement(varVar, ResourceKeys.ajbc(), null, null);

            if (ListGroups() != null && ListGroups().Count > 0)
            {
                foreach (var key in ListGroups().Keys)
                {
                    // GetHashListValue supplies the list for this key. The group variable name
                    // wraps the key between the ahqd prefix and the bkoa suffix.
                    var apps = ListGroups().GetHashListValue(key);
                    var apVarName = ResourceKeys.ahqd() + key + ResourceKeys.bkoa();
                    Writer().WriteLine();
                    var apVar = Writer().GetVariable(apVarName);
                    Writer().WriteLine();
                    Writer().WriteTypedStatement(apVar, ResourceKeys.ajaw(), null, null);

                    // The foreach casts every element to ZmHash, so a list holding any other type
                    // throws InvalidCastException during generation.
                    foreach (ZmHash app in apps)
                    {
                        WriteListGroup(Writer(), app, apVar);
                    }

                    Writer().WriteLine();
                    Writer().WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(key, true), new ParamInfo(apVar) }, varVar, true);
                }
            }

            Writer().WriteLine();
            Writer().WriteString(ResourceKeys.bkmn());
            Writer().WriteString(varVar);
            Writer().WriteSemicolon();
            Writer().WriteLine();
            Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Reads name, alias, the avbi text and remark from the entry. Name, alias and remark are
        /// quoted, and the finished variable is appended to the group list.
        /// </summary>
        private void WriteListGroup(UiTransWriter writer, ZmHash app, string varApp)
        {
            var name = app.GetStringValue(ResourceKeys.ajsv());
            var alias = app.GetStringValue(ResourceKeys.apls());
            var qjson = app.GetStringValue(ResourceKeys.avbi());
            var remark = app.GetStringValue(ResourceKeys.asqy());
            var apVar = writer.GetVariable(name);
            writer.WriteLine();
            writer.WriteLine();
            writer.WriteLine();
            writer.WriteTypedStatement(apVar, ResourceKeys.ajbc(), null, null);
            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.ajsv(), true), new ParamInfo(name, true) }, apVar, true);
            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.apls(), true), new ParamInfo(alias, true) }, apVar, true);
            // The avbi value isn't emitted as a plain literal. ResolveOperand takes the raw text
            // and a helper variable named after the entry plus the bevb suffix, and its ParamInfo
            // result is passed unchanged as the value.
            var varFmJson = writer.GetVariable(name + ResourceKeys.bevb());
            var fmJson = writer.ResolveOperand(qjson, varFmJson, true, false);
            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.avbi(), true), fmJson }, apVar, true);
            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.asqy(), true), new ParamInfo(remark, true) }, apVar, true);
            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(apVar) }, varApp, true);
        }

        /// <summary>
        /// Emits a parameterless override returning an ajbc-typed result. It is keyed by app code
        /// name, with each value an ajaw-typed group of that code's flows.
        /// </summary>
        private void WriteFlowsMethod()
        {
            Writer().WriteMethodEnd(ResourceKeys.bkob(), new FunctionDef[0], ResourceKeys.ajbc(), ResourceKeys.bkoc(), LanguageModifiers.Override);

            var varVar = Writer().GetVariable(ResourceKeys.bknq());
            Writer().WriteLine();
            Writer().WriteTypedStatement(varVar, ResourceKeys.ajbc(), null, null);

            if (FlowDefines() != null && FlowDefines().Count > 0)
            {
                // Same grouping as WritePointAppsMethod: one list per AppCodeName in input order.
                // A null code name throws ArgumentNullException in ContainsKey.
                var appFlows = new Dictionary<string, List<SysFlowDefine>>();

                foreach (var flow in FlowDefines())
                {
                    if (appFlows.ContainsKey(flow.AppCodeName))
                    {
                        appFlows[flow.AppCodeName].Add(flow);
                    }
                    else
                    {
                        var list = new List<SysFlowDefine>();
                        list.Add(flow);
                        appFlows.Add(flow.AppCodeName, list);
                    }
                }

                foreach (var key in appFlows.Keys)
                {
                    var flows = appFlows[key];
                    var afVarName = key + ResourceKeys.bknr();
                    Writer().WriteLine();
                    var afVar = Writer().GetVariable(afVarName);
                    Writer().WriteLine();
                    Writer().WriteTypedStatement(afVar, ResourceKeys.ajaw(), null, null);

                    foreach (var flow in flows)
                    {
                        WriteFlow(Writer(), flow, afVar);
                    }

                    Writer().WriteLine();
                    // The group is stored in the result under its code name as a quoted key.
                    Writer().WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(key, true), new ParamInfo(afVar) }, varVar, true);
                }
            }

            Writer().WriteLine();
            Writer().WriteString(ResourceKeys.bkmn());
            Writer().WriteString(varVar);
            Writer().WriteSemicolon();
            Writer().WriteLine();
            Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Writes one variable per flow with nine entries, then appends it to the group. SortIndex
        /// and ExitRule are written bare through ToString; the other seven values are quoted.
        /// </summary>
        private void WriteFlow(UiTransWriter writer, SysFlowDefine flow, string varApp)
        {
            var apVar = writer.GetVariable(flow.Name);
            writer.WriteLine();
            writer.WriteLine();
            writer.WriteLine();
            writer.WriteTypedStatement(apVar, ResourceKeys.ajbc(), null, null);
            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.ajsv(), true), new ParamInfo(flow.Name, true) }, apVar, true);
            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.apls(), true), new ParamInfo(flow.Alias, true) }, apVar, true);
            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.avbe(), true), new ParamInfo(flow.Creator, true) }, apVar, true);
            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.avbf(), true), new ParamInfo(flow.SortIndex.ToString()) }, apVar, true);
            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.avbg(), true), new ParamInfo(flow.FlowCode, true) }, apVar, true);
            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.asuw(), true), new ParamInfo(flow.ExitRule.ToString()) }, apVar, true);
            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.avbd(), true), new ParamInfo(flow.AppCodeName, true) }, apVar, true);
            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.asqy(), true), new ParamInfo(flow.Remark, true) }, apVar, true);
            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(ResourceKeys.avbh(), true), new ParamInfo(flow.FormUrl, true) }, apVar, true);
            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(apVar) }, varApp, true);
        }

        /// <summary>
        /// Emits the query pick list override, whose bklz-typed result receives only root nodes,
        /// via WriteConstPickList. Its namespace is registered before the variable is declared.
        /// </summary>
        private void WriteQueryPickListsMethod()
        {
            Writer().WriteMethodEnd(ResourceKeys.bkod(), new FunctionDef[0], ResourceKeys.bklz(), ResourceKeys.bkoe(), LanguageModifiers.Override);

            Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.bklz()));

            var varVar = Writer().GetVariable(ResourceKeys.bknq());
            Writer().WriteLine();
            Writer().WriteTypedStatement(varVar, ResourceKeys.bklz(), null, null);

            Writer().WriteLine();
            // WritePickLists looks the result variable up again by the same bknq key and appends
            // each node to it.
            WritePickLists(true);

            Writer().WriteLine();
            Writer().WriteString(ResourceKeys.bkmn());
            Writer().WriteString(varVar);
            Writer().WriteSemicolon();
            Writer().WriteLine();
            Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Emits the pick list override, whose bkly-typed result receives only non-root nodes, via
        /// WritePickList.
        /// </summary>
        private void WritePickListsMethod()
        {
            Writer().WriteMethodEnd(ResourceKeys.bkof(), new FunctionDef[0], ResourceKeys.bkly(), ResourceKeys.bkog(), LanguageModifiers.Override);

            Writer().RegisterNameSpace(CreateAppNamespace(ResourceKeys.bkly()));

            var varVar = Writer().GetVariable(ResourceKeys.bknq());
            Writer().WriteLine();
            Writer().WriteTypedStatement(varVar, ResourceKeys.bkly(), null, null);

            Writer().WriteLine();
            WritePickLists(false);

            Writer().WriteLine();
            Writer().WriteString(ResourceKeys.bkmn());
            Writer().WriteString(varVar);
            Writer().WriteSemicolon();
            Writer().WriteLine();
            Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Node dictionary from the project context. Both pick list members walk all of it and
        /// split it by IsRoot.
        /// </summary>
        internal Dictionary<string, PickListNode> PickLists() => ProjectContext().GetContextInfo().nodes;

        /// <summary>
        /// Writes one bkma-typed variable per node and one call per data row. The row held in
        /// CurrentRow gets special handling, and the node is appended to the enclosing result at
        /// the end.
        /// </summary>
        private void WritePickList(UiTransWriter writer, PickListNode pickList)
        {
            var varPl = writer.GetVariable(pickList.Name);
            writer.WriteLine();
            writer.WriteTypedStatement(varPl, ResourceKeys.bkma(), null, null);

            // Looked up with the same bknq key that the calling member used for its result
            // variable.
            var varVar = writer.GetVariable(ResourceKeys.bknq());

            // Each row yields four quoted column values. Every row except the current one is
            // appended with a plain ajbf call using those four.
            foreach (DataRow dr in pickList.rows)
            {
                var datas = new ParamInfo[] {
                    new ParamInfo(dr[ResourceKeys.aqlq()].ToString(), true),
                    new ParamInfo(dr[ResourceKeys.aqyt()].ToString(), true),
                    new ParamInfo(dr[ResourceKeys.aqyu()].ToString(), true),
                    new ParamInfo(dr[ResourceKeys.aqyv()].ToString(), true) };

                writer.WriteLine();

                // DataRow is a reference type without an == overload, so this matches only the
                // exact object held in CurrentRow, not a row with equal values.
                if (dr == pickList.CurrentRow)
                {
                    // For PyTable nodes, ParentText replaces the first column and KeyText is added
                    // last, giving five arguments to bkoh. Other dynamic types get bkoi with the
                    // same four values.
                    if (pickList.DynamicType == PickListDynamicType.PyTable)
                    {
                        var openParams = new ParamInfo[] {
                            new ParamInfo(pickList.ParentText, true),
                            new ParamInfo(dr[ResourceKeys.aqyt()].ToString(), true),
                            new ParamInfo(dr[ResourceKeys.aqyu()].ToString(), true),
                            new ParamInfo(dr[ResourceKeys.aqyv()].ToString(), true),
                            new ParamInfo(pickList.KeyText, true)};
                        writer.WriteQualifiedCall(ResourceKeys.bkoh(), openParams, varPl, true);
                    }
                    else
                    {
                        writer.WriteQualifiedCall(ResourceKeys.bkoi(), datas, varPl, true);
                    }

                    // Read with DbUtil.GetRowIntValue. A depth of 0 or below stops here, leaving
                    // only the bkoh or bkoi call for the current row.
                    var depth = DbUtil.GetRowIntValue(dr, ResourceKeys.aqyw());

                    if (depth > 0)
                    {
                        var adFrom = ResourceKeys.bkoj();
                        var adMapPath = ResourceKeys.ahpr();
                        var adJson = ResourceKeys.ahpr();

                        // An aqyx value of 3 builds the call name from bkoj plus bkok, with
                        // SysPickList's open and close bracket strings for the depth. Any other
                        // value uses bkoj plus bkol with the single SplitTextForCode text.
                        if (DbUtil.GetRowIntValue(dr, ResourceKeys.aqyx()) == 3)
                        {
                            adFrom += ResourceKeys.bkok();
                            adMapPath = SysPickList.GetOpenBracket(depth);
                            adJson = SysPickList.GetCloseBracket(depth);
                            writer.WriteLine();
                            writer.WriteQualifiedCall(adFrom, new ParamInfo[] { new ParamInfo(adMapPath, true), new ParamInfo(adJson, true) }, varPl, true);
                        }
                        else
                        {
                            adFrom += ResourceKeys.bkol();
                            adMapPath = SysPickList.SplitTextForCode(depth);
                            writer.WriteLine();
                            writer.WriteQualifiedCall(adFrom, new ParamInfo[] { new ParamInfo(adMapPath, true) }, varPl, true);
                        }

                        // A second call always follows. At depth 1, bkon gets only the aqyy text;
                        // from depth 2, bkom gets the aqyy and aqyz texts. Depth 2 with aqyx 1
                        // emits bkoj+bkol with SplitTextForCode(2), then bkom with both texts.
                        var asList = new List<ParamInfo>();
                        var firstText = DbUtil.GetRowStringValue(dr, ResourceKeys.aqyy());
                        asList.Add(new ParamInfo(firstText, true));

                        if (depth > 1)
                        {
                            adFrom = ResourceKeys.bkom();
                            var secondText = DbUtil.GetRowStringValue(dr, ResourceKeys.aqyz());
                            asList.Add(new ParamInfo(secondText, true));
                        }
                        else
                        {
                            adFrom = ResourceKeys.bkon();
                        }

                        writer.WriteLine();
                        writer.WriteQualifiedCall(adFrom, asList.ToArray(), varPl, true);
                    }
                }
                else
                {
                    writer.WriteQualifiedCall(ResourceKeys.ajbf(), datas, varPl, true);
                }
            }

            writer.WriteLine();
            // The node is stored in the enclosing result under its name as a quoted key.
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(pickList.Name, true), new ParamInfo(varPl) }, varVar, true);
        }

        /// <summary>
        /// Writes a root node from database data rather than from the node's own rows. It fetches a
        /// table through PickListConstService and emits one quoted key/value pair per row into an
        /// ajbc-typed variable.
        /// </summary>
        private void WriteConstPickList(UiTransWriter writer, PickListNode pickList)
        {
            var varVar = writer.GetVariable(ResourceKeys.bknq());
            var varPl = writer.GetVariable(pickList.Name);
            DataTable table = null;
            var sql = new StringBuilder();
            // FetchRecord fills table using ConnectionName() and the node's IconName. The sql
            // builder is passed by reference, and its content isn't written to the output.
            BasicInstance<PickListConstService>.Instance.FetchRecord(ConnectionName(), pickList.IconName, out table, ref sql);
            writer.WriteLine();
            writer.WriteTypedStatement(varPl, ResourceKeys.ajbc(), null, null);

            // Keys come from the avjq column and values from the aslm column, written in table row
            // order.
            foreach (DataRow dr in table.Rows)
            {
                var dataKey = dr[ResourceKeys.avjq()].ToString();
                var dataValue = dr[ResourceKeys.aslm()].ToString();
                writer.WriteLine();
                writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(dataKey, true), new ParamInfo(dataValue, true) }, varPl, true);
            }

            writer.WriteLine();
            writer.WriteQualifiedCall(ResourceKeys.ajbf(), new ParamInfo[] { new ParamInfo(pickList.Name, true), new ParamInfo(varPl) }, varVar, true);
        }

        /// <summary>
        /// With isQuery true only root nodes are written, and with false only non-root ones. Every
        /// node appears in exactly one of the two generated members.
        /// </summary>
        private void WritePickLists(bool isQuery)
        {
            foreach (var key in PickLists().Keys)
            {
                var pickList = PickLists()[key];

                if (pickList.IsRoot)
                {
                    if (isQuery)
                    {
                        WriteConstPickList(Writer(), pickList);
                    }
                }
                else if (!isQuery)
                {
                    WritePickList(Writer(), pickList);
                }
            }
        }

        /// <summary>
        /// Emits the member named after the file base name, the same name given to WriteTypeHeader,
        /// with null parameter lists, and closes it straight away with WriteEndToken.
        /// </summary>
        private void WriteConstructor()
        {
            Writer().WriteMethodSignature(FileBaseName(), ResourceKeys.aslv(), null, null);
            Writer().GetVariable(ResourceKeys.ahxj());
            Writer().WriteLine();
            Writer().WriteEndToken();
        }

        /// <summary>
        /// Returns everything the writer has accumulated, so it is meaningful only after
        /// InitializeWriter has run.
        /// </summary>
        public override string ToString() => Writer().ToString();

        /// <summary>
        /// Emitted only when SetTable() is non-null. The signature declares one akhd parameter, and
        /// the generated body declares an ajbc-typed result variable and returns it.
        /// </summary>
        private void WriteLoadSettingsMethod()
        {
            Writer().WriteMethodEnd(ResourceKeys.bkov()
                , new FunctionDef[] { new FunctionDef(ResourceKeys.akhd(), ResourceKeys.aipx(), ResourceKeys.bkow()) }
                , ResourceKeys.ajbc()
                , ResourceKeys.bkox()
                , LanguageModifiers.Override);

            var varVar = Writer().GetVariable(ResourceKeys.bknq());
            Writer().WriteLine();
            Writer().WriteTypedStatement(varVar, ResourceKeys.ajbc(), null, null);

            Writer().WriteLine();
            Writer().WriteString(ResourceKeys.bkmn());
            Writer().WriteString(varVar);
            Writer().WriteSemicolon();
            Writer().WriteLine();
            Writer().WriteStatementTerminator();
        }

        /// <summary>
        /// Emitted only alongside WriteLoadSettingsMethod. The signature declares one ajua
        /// parameter, and the body declares and returns an ajbc-typed result the same way.
        /// </summary>
        private void WriteSaveSettingsMethod()
        {
            Writer().WriteMethodEnd(ResourceKeys.bkoy(), new FunctionDef[] { new FunctionDef(ResourceKeys.ajua(), ResourceKeys.ajbc(), ResourceKeys.bkoz()) }, ResourceKeys.ajbc(), ResourceKeys.bkpa(), LanguageModifiers.Override);

            var varVar = Writer().GetVariable(ResourceKeys.bknq());
            Writer().WriteLine();
            Writer().WriteTypedStatement(varVar, ResourceKeys.ajbc(), null, null);

            Writer().WriteLine();
            Writer().WriteString(ResourceKeys.bkmn());
            Writer().WriteString(varVar);
            Writer().WriteSemicolon();
            Writer().WriteLine();
            Writer().WriteStatementTerminator();
        }

        internal string ConnectionName() => connectionName;

        /// <summary>
        /// Must be set before InitializeWriter whenever a root pick list exists, because
        /// WriteConstPickList passes it to FetchRecord.
        /// </summary>
        internal void SetConnectionName(string value) => connectionName = value;

        /// <summary>应用流程列表</summary>
        public List<SysFlowDefine> FlowDefines() => flowDefines;

        /// <summary>应用流程列表</summary>
        internal void SetAppPackages(List<SysFlowDefine> value) => flowDefines = value;

        /// <summary>
        /// Read by WriteListGroupsMethod, which treats null and empty alike.
        /// </summary>
        public ZmHash ListGroups() => listGroups;

        /// <summary>
        /// Expects a ZmHash whose values can be read with GetHashListValue.
        /// </summary>
        internal void SetListGroups(ZmHash value) => listGroups = value;

        /// <summary>应用列表</summary>
        public List<SysPointApp> PointApps() => pointApps;

        /// <summary>应用列表</summary>
        internal void SetAppPackages(List<SysPointApp> value) => pointApps = value;

        /// <summary>
        /// Read by WriteItemsMethod; only ZmHash values in it are written.
        /// </summary>
        public ZmHash ItemTable() => itemTable;

        /// <summary>
        /// Replaces the item table used on the next generation.
        /// </summary>
        internal void SetItemTable(ZmHash value) => itemTable = value;

        /// <summary>
        /// Its null check in WriteClass decides whether the settings load and save members exist.
        /// </summary>
        public SysSetTable SetTable() => setTable;

        /// <summary>
        /// Passing null drops the settings load and save members from the generated class.
        /// </summary>
        internal void AssignSetTable(SysSetTable value) => setTable = value;

        /// <summary>
        /// Read by WriteControlsMethod; only ZmHash values in it are written.
        /// </summary>
        public ZmHash ControlHash() => controlHash;

        /// <summary>
        /// Replaces the control table used on the next generation.
        /// </summary>
        internal void SetControlHash(ZmHash value) => controlHash = value;

        /// <summary>
        /// Read by WriteAppPackagesMethod in list order.
        /// </summary>
        public List<SysAppPackage> AppPackages() => appPackages;

        /// <summary>
        /// Three SetAppPackages overloads exist. Overload resolution on the list's element type
        /// decides whether flowDefines, pointApps or appPackages is set.
        /// </summary>
        internal void SetAppPackages(List<SysAppPackage> value) => appPackages = value;

        /// <summary>
        /// Read by WriteSystemSettingsMethod, which writes nothing unless this is non-null and
        /// enabled.
        /// </summary>
        public AppLogConfig SystemSettings() => systemSettings;

        /// <summary>
        /// Replaces the log settings used on the next generation; null yields an empty settings
        /// result.
        /// </summary>
        internal void SetSystemSettings(AppLogConfig value) => systemSettings = value;
    }
}
