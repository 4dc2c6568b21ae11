/*
 * Builds a script source from a SysSetting and a SysGlobal, runs it, and turns each method it
 * declares into a property on this class's prototype. BuildScript fills two text buffers side by
 * side: the script code, and reference code that LoadScripts passes to SetDetails. The code starts
 * with the leading remarks and then gets the server-script method paths and the cut-in script
 * blocks. AppendGeneratedCode then parses that code and adds default bodies for a fixed set of
 * method names that the code does not already declare. The constructor stores both settings before
 * LoadScripts reads them, so the whole build-and-run happens once, at construction.
 */
using Core2;
using App.Localization;
using Binding;
using DataAccess;
using DataAccess2;
using System;
using System.Collections.Generic;
using System.Text;
using Utilities;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Model;
using DallaRen.Expressions;
using DallaRen.Native;

namespace Annotations
{
    //
    // Summary:
    //     自定义类
    internal partial class HashScriptClass : SnippetClassConstructor, global::App.Localization.IClassConstructor, global::DataAccess2.IClassConstructor
    {
        /// <summary>
        /// Holds the AppLogPrototype that the constructor creates with this instance as its
        /// argument. It is reached through GetScope and SetScope.
        /// </summary>
        private AppLogPrototype scope;

        /// <summary>
        /// Inputs that LoadScripts reads through the getters. Both can be null because the
        /// constructor parameters default to null, and then the builders fall back to their default
        /// results.
        /// </summary>
        private SysSetting setting;

        private SysGlobal globalSetting;

        //
        // Summary:
        //     类备注
        internal override ClassNote GetClassNote()
        {
            // ClassKey is used for both Name and Type, so the note carries no name apart from the
            // class key.
            ClassNote classNote = new ClassNote
            {
                Name = ClassKey,
                Type = ClassKey
            };
            classNote.SetTypePackageFramework();
            classNote.Note = ResourceKeys.cade();
            return classNote;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        internal AppLogPrototype GetScope()
        {
            return scope;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        internal void SetScope(AppLogPrototype value)
        {
            scope = value;
        }

        /// <summary>
        /// Returns ResourceKeys.ahpr() when either argument is null. Otherwise it starts from that
        /// same value and adds, each after a newline, the StripClassScript result of
        /// global.Description, global.TemplateName, setting.Scope and setting.GetAlias(), in that
        /// order. Empty results are skipped: if only Description gives "A" and Scope gives "B", the
        /// result is seed + NL + "A" + NL + "B".
        /// </summary>
        private static string BuildLeadingRemarks(SysSetting setting, SysGlobal global)
        {
            if (setting == null)
            {
                return ResourceKeys.ahpr();
            }

            if (global == null)
            {
                return ResourceKeys.ahpr();
            }

            string text = ResourceKeys.ahpr();
            string item = SheetCodeGenerator.StripClassScript(global.Description);
            if (!string.IsNullOrEmpty(item))
            {
                text = text + Environment.NewLine + item;
            }

            string item2 = SheetCodeGenerator.StripClassScript(global.TemplateName);
            if (!string.IsNullOrEmpty(item2))
            {
                text = text + Environment.NewLine + item2;
            }

            string item3 = SheetCodeGenerator.StripClassScript(setting.Scope);
            if (!string.IsNullOrEmpty(item3))
            {
                text = text + Environment.NewLine + item3;
            }

            string item4 = SheetCodeGenerator.StripClassScript(setting.GetAlias());
            if (!string.IsNullOrEmpty(item4))
            {
                text = text + Environment.NewLine + item4;
            }

            if (string.IsNullOrEmpty(text))
            {
                return ResourceKeys.ahpr();
            }

            return text;
        }

        /// <summary>
        /// Produces the starting reference code. It expands global.ServicePath and then
        /// setting.Memo with ExpandJsonItems, both using global.NamePackageDot. The emptiness test
        /// looks at the raw field, not the expanded text, so a field that expands to nothing still
        /// adds a newline.
        /// </summary>
        private static string BuildPackageNames(SysSetting setting, SysGlobal global)
        {
            if (setting == null)
            {
                return ResourceKeys.ahpr();
            }

            if (global == null)
            {
                return ResourceKeys.ahpr();
            }

            string text = ResourceKeys.ahpr();
            if (!string.IsNullOrEmpty(global.ServicePath))
            {
                text = text + Environment.NewLine + SheetCodeGenerator.ExpandJsonItems(global.ServicePath, global.NamePackageDot);
            }

            if (!string.IsNullOrEmpty(setting.Memo))
            {
                text = text + Environment.NewLine + SheetCodeGenerator.ExpandJsonItems(setting.Memo, global.NamePackageDot);
            }

            if (string.IsNullOrEmpty(text))
            {
                return ResourceKeys.ahpr();
            }

            return text;
        }

        /// <summary>
        /// Does nothing unless both arguments are non-null. The order of the three calls fixes the
        /// order of text in both buffers: the global's server-script methods, then the setting's,
        /// then the cut-in script blocks.
        /// </summary>
        private static void AppendRemarks(SysSetting setting, SysGlobal gl, ref string code, ref string refCode)
        {
            if (setting == null)
            {
                return;
            }

            if (gl != null)
            {
                // The SysGlobal is passed as the method owner too, so its own ServerScriptMethods
                // entries come before those of the setting.
                AppendServerMethodRemarks(gl, gl, ref code, ref refCode);
                AppendServerMethodRemarks(gl, setting, ref code, ref refCode);
                AppendScriptBlocks(gl, setting, ref code, ref refCode);
            }
        }

        /// <summary>
        /// Start and end scripts come only from the setting's FunsBySubType, while the middle
        /// section merges global and setting cut-in scripts. The three parts are wrapped with the
        /// cadf, axcr and cadg resource strings and added to code after a newline. Each helper may
        /// also extend refCode.
        /// </summary>
        private static void AppendScriptBlocks(SysGlobal glb, SysSetting sts, ref string code, ref string refCode)
        {
            string item = CollectSubFunScripts(glb, sts.FunsBySubType, PackageSubFunType.ServerCutInStartScript, ref refCode);
            string item2 = CollectScriptLines(glb, sts.FunsBySubType, ref refCode);
            string item3 = CollectSubFunScripts(glb, sts.FunsBySubType, PackageSubFunType.ServerCutInEndScript, ref refCode);
            string text = ResourceKeys.cadf() + item + ResourceKeys.axcr() + item2 + ResourceKeys.axcr() + item3 + ResourceKeys.cadg();
            code = code + Environment.NewLine + text;
        }

        /// <summary>
        /// For each entry under the given type, the Title goes through StripMethodScript into the
        /// returned text, and the detail goes through ExpandJsonItems into refCode. Both are added
        /// only when non-empty. A missing type, or a null or empty inner dictionary, returns the
        /// seed value and leaves refCode untouched. Entries are taken in the dictionary's key
        /// enumeration order.
        /// </summary>
        private static string CollectSubFunScripts(SysGlobal glb, Dictionary<PackageSubFunType, Dictionary<string, SysPackageFun>> dictFuns, PackageSubFunType type, ref string refCode)
        {
            string text = ResourceKeys.ahpr();
            if (dictFuns != null && dictFuns.ContainsKey(type))
            {
                Dictionary<string, SysPackageFun> dictionary = dictFuns[type];
                if (dictionary != null && dictionary.Count > 0)
                {
                    foreach (string key in dictionary.Keys)
                    {
                        SysPackageFun sysPackageFun = dictionary[key];
                        if (!string.IsNullOrEmpty(sysPackageFun.Title))
                        {
                            string item = SheetCodeGenerator.StripMethodScript(sysPackageFun.Title);
                            if (!string.IsNullOrEmpty(item))
                            {
                                text = text + Environment.NewLine + item;
                            }
                        }

                        if (!string.IsNullOrEmpty(sysPackageFun.GetDetail()))
                        {
                            string item2 = SheetCodeGenerator.ExpandJsonItems(sysPackageFun.GetDetail(), glb.NamePackageDot);
                            if (!string.IsNullOrEmpty(item2))
                            {
                                refCode = refCode + Environment.NewLine + item2;
                            }
                        }
                    }
                }
            }

            return text;
        }

        /// <summary>
        /// Feeds the global's ServerCutInScript entries first and then the setting's into the same
        /// macroSpace2code map and lists. The setting's sections therefore accumulate after the
        /// global's. The joined map becomes the returned script, and each non-empty entry of list
        /// is expanded and appended to refCode. glb is known to be non-null here because
        /// AppendRemarks checks it before calling.
        /// </summary>
        private static string CollectScriptLines(SysGlobal glb, Dictionary<PackageSubFunType, Dictionary<string, SysPackageFun>> dictFuns, ref string refCode)
        {
            string result = ResourceKeys.ahpr();
            List<string> list = new List<string>();
            List<string> list2 = new List<string>();
            Dictionary<string, StringBuilder> macroSpace2code = new Dictionary<string, StringBuilder>();
            if (glb.FunsBySubType != null && glb.FunsBySubType.ContainsKey(PackageSubFunType.ServerCutInScript))
            {
                SystemDataCache.CollectScriptSections(glb.FunsBySubType[PackageSubFunType.ServerCutInScript], PackageSubFunType.ServerCutInScript, macroSpace2code, list, list2);
            }

            if (dictFuns != null && dictFuns.ContainsKey(PackageSubFunType.ServerCutInScript))
            {
                SystemDataCache.CollectScriptSections(dictFuns[PackageSubFunType.ServerCutInScript], PackageSubFunType.ServerCutInScript, macroSpace2code, list, list2);
            }

            // The seed value assigned above is replaced here, so the result is exactly what
            // JoinScriptSections builds from the merged map.
            result = SystemDataCache.JoinScriptSections(PackageSubFunType.ServerCutInScript, macroSpace2code);
            foreach (string item2 in list)
            {
                if (!string.IsNullOrEmpty(item2))
                {
                    string item = SheetCodeGenerator.ExpandJsonItems(item2, glb.NamePackageDot);
                    if (!string.IsNullOrEmpty(item))
                    {
                        refCode = refCode + Environment.NewLine + item;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// For each ServerScriptMethods entry of pack, the Path goes through StripClassScript into
        /// code, and the detail goes through ExpandJsonItems into refCode. Expansion always uses
        /// glb.NamePackageDot, even when pack is the setting. Empty inputs and empty results are
        /// skipped.
        /// </summary>
        private static void AppendServerMethodRemarks(SysGlobal glb, PackageFunRemarkModelBase pack, ref string code, ref string refCode)
        {
            if (pack.FunsBySubType != null && pack.FunsBySubType.ContainsKey(PackageSubFunType.ServerScriptMethods))
            {
                Dictionary<string, SysPackageFun> dictionary = pack.FunsBySubType[PackageSubFunType.ServerScriptMethods];
                if (dictionary != null && dictionary.Count > 0)
                {
                    foreach (string key in dictionary.Keys)
                    {
                        SysPackageFun sysPackageFun = dictionary[key];
                        if (!string.IsNullOrEmpty(sysPackageFun.Path))
                        {
                            string item = SheetCodeGenerator.StripClassScript(sysPackageFun.Path);
                            if (!string.IsNullOrEmpty(item))
                            {
                                code = code + Environment.NewLine + item;
                            }
                        }

                        if (!string.IsNullOrEmpty(sysPackageFun.GetDetail()))
                        {
                            string item2 = SheetCodeGenerator.ExpandJsonItems(sysPackageFun.GetDetail(), glb.NamePackageDot);
                            if (!string.IsNullOrEmpty(item2))
                            {
                                refCode = refCode + Environment.NewLine + item2;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The order matters. BuildPackageNames overwrites referenceCode, so whatever the caller
        /// passed in is discarded. AppendRemarks then extends both buffers. AppendGeneratedCode
        /// must run last because it parses the accumulated code to decide which default methods are
        /// still missing. With a null setting or global, the result is just PassThrough of the
        /// default remarks.
        /// </summary>
        internal static string BuildScript(SysSetting setting, SysGlobal global, ref string referenceCode)
        {
            string result = ScriptHelpers.PassThrough(BuildLeadingRemarks(setting, global));
            referenceCode = BuildPackageNames(setting, global);
            AppendRemarks(setting, global, ref result, ref referenceCode);
            result = AppendGeneratedCode(setting, global, result, ref referenceCode);
            return result;
        }

        /// <summary>
        /// SetDetails receives the reference code even when the script text is empty. Only a
        /// non-empty script reaches RunScript.
        /// </summary>
        private void LoadScripts()
        {
            string referenceCode = ResourceKeys.ahpr();
            string text = BuildScript(GetSetting(), GetGlobalSetting(), ref referenceCode);
            SetDetails(referenceCode);
            if (!string.IsNullOrEmpty(text))
            {
                RunScript(text);
            }
        }

        /// <summary>
        /// Returns code unchanged when either input is null or when ScriptHelpers.ParseSource
        /// fails. Otherwise each fixed method name that the parsed MemberTable lacks gets a default
        /// body appended. The table is filled once, before any additions, so methods added here are
        /// not seen by later checks. Reference entries are added only for the first five names,
        /// from bqbf to bqby.
        /// </summary>
        private static string AppendGeneratedCode(SysSetting setting, SysGlobal global, string code, ref string refCode)
        {
            if (setting == null)
            {
                return code;
            }

            if (global == null)
            {
                return code;
            }

            int jsonIndex = 0;
            StringBuilder exception = new StringBuilder();
            MemberTable members = new MemberTable();
            if (!ScriptHelpers.ParseSource(code, members, jsonIndex, exception))
            {
                return code;
            }

            // Joins CompanyCode, ProductCode and Name using ResourceKeys.aige(). The result
            // prefixes every reference entry added below.
            string text = ZmNameSpace.JoinNotEmpty(ResourceKeys.aige(), new string[] { global.CompanyCode, global.ProductCode, global.Name });
            if (!members.Methods.ContainsKey(ResourceKeys.bqbf()))
            {
                string text2 = ResourceKeys.cadh();
                code += text2;
                refCode = refCode + ResourceKeys.cadi() + ZmNameSpace.JoinNotEmpty(ResourceKeys.aige(), new string[] { text, ResourceKeys.cadj() }) + ResourceKeys.cadk() + ZmNameSpace.JoinNotEmpty(ResourceKeys.aige(), new string[] { text, ResourceKeys.cadl() }) + ResourceKeys.cadm();
            }

            string text3 = ResourceKeys.bnfm();
            // The cert is split into a method body and extra reference code. An empty body falls
            // back to ResourceKeys.cadn(), and in that case any extra reference code is not used.
            // Otherwise non-empty reference code is added to refCode, wrapped in cado on both
            // sides.
            string cert = global.GetCert();
            if (!members.Methods.ContainsKey(text3))
            {
                string referenceCode = ResourceKeys.ahpr();
                string text4 = SheetCodeGenerator.SplitClassSignature(cert, ref referenceCode);
                if (string.IsNullOrEmpty(text4))
                {
                    text4 = ResourceKeys.cadn();
                }
                else if (!string.IsNullOrEmpty(referenceCode))
                {
                    refCode = refCode + ResourceKeys.cado() + referenceCode + ResourceKeys.cado();
                }

                string text5 = ResourceKeys.cadp() + text3 + ResourceKeys.cadq() + text4 + ResourceKeys.cadr();
                code += text5;
                refCode = refCode + ResourceKeys.cads() + ZmNameSpace.JoinNotEmpty(ResourceKeys.aige(), new string[] { text, ResourceKeys.cadt() }) + ResourceKeys.cadm();
            }

            string text6 = ResourceKeys.blpe();
            // The generated body always includes a line built from setting.Name. It gets the two
            // AppKey lines only when HasAppId is true and AppKey is non-empty.
            if (!members.Methods.ContainsKey(text6))
            {
                string text7 = ResourceKeys.cadu() + text6 + ResourceKeys.cadv();
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendLine(text7);
                stringBuilder.AppendLine(ResourceKeys.cadw() + setting.Name + ResourceKeys.awkn());
                if (setting.HasAppId && !string.IsNullOrEmpty(setting.AppKey))
                {
                    stringBuilder.AppendLine(ResourceKeys.cadx());
                    stringBuilder.AppendLine(ResourceKeys.cady() + setting.AppKey + ResourceKeys.cadz());
                }

                stringBuilder.AppendLine(ResourceKeys.caea());
                stringBuilder.AppendLine(ResourceKeys.cadr());
                code += stringBuilder.ToString();
                refCode = refCode + ResourceKeys.cads() + ZmNameSpace.JoinNotEmpty(ResourceKeys.aige(), new string[] { text, ResourceKeys.caeb() }) + ResourceKeys.cadm();
            }

            // The reference entries for this method and the next reuse the caeb suffix from the
            // previous block, so the same entry can be appended up to three times.
            string text8 = ResourceKeys.bqco();
            if (!members.Methods.ContainsKey(text8))
            {
                code = code + ResourceKeys.caec() + text8 + ResourceKeys.caed();
                refCode = refCode + ResourceKeys.cads() + ZmNameSpace.JoinNotEmpty(ResourceKeys.aige(), new string[] { text, ResourceKeys.caeb() }) + ResourceKeys.cadm();
            }

            string text9 = ResourceKeys.bqby();
            if (!members.Methods.ContainsKey(text9))
            {
                code = code + ResourceKeys.caee() + text9 + ResourceKeys.caef();
                refCode = refCode + ResourceKeys.cads() + ZmNameSpace.JoinNotEmpty(ResourceKeys.aige(), new string[] { text, ResourceKeys.caeb() }) + ResourceKeys.cadm();
            }

            // Uses the same AppKey condition as the earlier block but inserts setting.AppKey
            // twice. From here on, missing methods add code only and leave refCode unchanged.
            string text10 = ResourceKeys.caeg();
            if (!members.Methods.ContainsKey(text10))
            {
                StringBuilder stringBuilder2 = new StringBuilder();
                stringBuilder2.AppendLine(ResourceKeys.caeh() + text10 + ResourceKeys.caei());
                if (setting.HasAppId && !string.IsNullOrEmpty(setting.AppKey))
                {
                    stringBuilder2.AppendLine(ResourceKeys.cadx());
                    stringBuilder2.AppendLine(ResourceKeys.caej() + setting.AppKey + ResourceKeys.caek() + setting.AppKey + ResourceKeys.cael());
                }

                stringBuilder2.AppendLine(ResourceKeys.cadr());
                code += stringBuilder2.ToString();
            }

            // The single generated line embeds setting.Name between the caeo and caep parts and is
            // closed by cadr.
            string text12 = ResourceKeys.caem();
            if (!members.Methods.ContainsKey(text12))
            {
                StringBuilder stringBuilder3 = new StringBuilder();
                stringBuilder3.AppendLine(ResourceKeys.caen() + text12 + ResourceKeys.caeo() + setting.Name + ResourceKeys.caep());
                stringBuilder3.AppendLine(ResourceKeys.cadr());
                code += stringBuilder3.ToString();
            }

            // This block and the six after it share one pattern: a prefix key, the method name and
            // a suffix key form one line, appended only when that name is absent from the parsed
            // source.
            string text13 = ResourceKeys.caeq();
            if (!members.Methods.ContainsKey(text13))
            {
                StringBuilder stringBuilder4 = new StringBuilder();
                stringBuilder4.AppendLine(ResourceKeys.caer() + text13 + ResourceKeys.caes());
                code += stringBuilder4.ToString();
            }

            string text14 = ResourceKeys.caet();
            if (!members.Methods.ContainsKey(text14))
            {
                StringBuilder stringBuilder5 = new StringBuilder();
                stringBuilder5.AppendLine(ResourceKeys.caeu() + text14 + ResourceKeys.caev());
                code += stringBuilder5.ToString();
            }

            string text15 = ResourceKeys.bnko();
            if (!members.Methods.ContainsKey(text15))
            {
                StringBuilder stringBuilder6 = new StringBuilder();
                stringBuilder6.AppendLine(ResourceKeys.caew() + text15 + ResourceKeys.caex());
                code += stringBuilder6.ToString();
            }

            string text16 = ResourceKeys.bzbj();
            if (!members.Methods.ContainsKey(text16))
            {
                StringBuilder stringBuilder7 = new StringBuilder();
                stringBuilder7.AppendLine(ResourceKeys.caey() + text16 + ResourceKeys.caez());
                code += stringBuilder7.ToString();
            }

            string text17 = ResourceKeys.bzbl();
            if (!members.Methods.ContainsKey(text17))
            {
                StringBuilder stringBuilder8 = new StringBuilder();
                stringBuilder8.AppendLine(ResourceKeys.cafa() + text17 + ResourceKeys.cafb());
                code += stringBuilder8.ToString();
            }

            string text18 = ResourceKeys.aqjo();
            if (!members.Methods.ContainsKey(text18))
            {
                StringBuilder stringBuilder9 = new StringBuilder();
                stringBuilder9.AppendLine(ResourceKeys.cafc() + text18 + ResourceKeys.cafd());
                code += stringBuilder9.ToString();
            }

            string text19 = ResourceKeys.cafe();
            if (!members.Methods.ContainsKey(text19))
            {
                StringBuilder stringBuilder10 = new StringBuilder();
                stringBuilder10.AppendLine(ResourceKeys.caff() + text19 + ResourceKeys.cafg());
                code += stringBuilder10.ToString();
            }

            return code;
        }

        /// <summary>
        /// Null or whitespace-only source is ignored. The source is passed through PrepareSource
        /// before parsing. Only class-body statements whose context carries a Method become
        /// functions. Each is built with BuildFunction and defined on the prototype under its
        /// declared name with DontEnum, and all other statements are skipped.
        /// </summary>
        internal virtual void RunScript(string source)
        {
            if (string.IsNullOrWhiteSpace(source))
            {
                return;
            }

            // Only the statements under the first entry of TypeDeclarations are walked.
            StatementList statements = ScriptParser.Parse(PrepareSource(source), ResourceKeys.ahpr(), false).TypeDeclarations[0].StructPart.ClassBody;
            _ = Global.Visitor;
            foreach (ScopedStatement item2 in statements.Items)
            {
                if (item2.GetContext().Method != null)
                {
                    FunctionDeclarationStatement functionDeclarationStatement = item2.GetContext().Method.GetFunction();
                    JsFunction jsFunction = BuildFunction(functionDeclarationStatement);
                    GetPrototype().DefineNamedProperty(functionDeclarationStatement.Name, jsFunction, PropertyAttributes.DontEnum);
                }
            }
        }

        /// <summary>
        /// Settings are stored before LoadScripts because it reads them through the getters. The
        /// prototype property (ReadOnly, DontEnum, DontDelete) and the scope are also set up before
        /// the scripts are built and run. If both settings are left null, no server remarks or
        /// default methods are generated.
        /// </summary>
        internal HashScriptClass(IGlobal global, SysSetting setting = null, SysGlobal gl = null)
            : base(global)
        {
            SetFunctionName(ClassKey);
            SetSetting(setting);
            SetGlobalSetting(gl);
            DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
            SetScope(new AppLogPrototype(this));
            LoadScripts();
        }

        /// <summary>
        /// Setting a new value later does not rebuild or rerun the scripts; only the constructor
        /// triggers LoadScripts.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal SysSetting GetSetting()
        {
            return setting;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        internal void SetSetting(SysSetting value)
        {
            setting = value;
        }

        /// <summary>
        /// Like the setting, this is read only when LoadScripts runs from the constructor, so later
        /// changes have no effect on the prototype's methods.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal SysGlobal GetGlobalSetting()
        {
            return globalSetting;
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        internal void SetGlobalSetting(SysGlobal value)
        {
            globalSetting = value;
        }
    }
}
