/*
 * Drives the script engine for tests. A list of script names is precompiled, the last name is
 * registered as the entry, and dependencies are resolved on demand by a callback that looks up
 * precompiled units by qualified name. RunScript and RunListCommon execute the entry and return
 * its result. OutPutList and OutPutPath instead generate source for a target language, either into
 * a name-to-content dictionary after backend preprocessing or into files under a base path. In
 * every path the permission is added before LoadScriptFile, and loading comes before Execute or
 * GenerateCodeFiles reads the context's Program.
 */
using System;
using System.Collections.Generic;
using com.jalvanix.ixritec.appcom.common.framework;
using DallaRen.Expressions;
using System.Linq;
using DallaRen;
using DallaRen.Native;
using System.Security;
using System.Security.Permissions;
using Binding;
using Bindings;
using Core;
using Utilities;

namespace QuanoTec.TestLib
{
    public class QfTestUtil
    {
        public static Object RunListCommon(string[] list)
        {
            // The default binding for plain runs uses path "test", is disabled, and passes no
            // member instances.
            var analyzeOption = new ScriptBinding();
            analyzeOption.Path = "test";
            analyzeOption.IsEnabled = false;
            analyzeOption.Members = new JsInstance[]{};
            return RunScript(list, analyzeOption);
        }
        public static ZmHash RunListReturnHash(string[] list)
        {
            // The as-cast gives null when the script result is not a HashObject, and the
            // null-conditional then makes the method return null instead of throwing.
            var hash = RunListCommon(list) as HashObject;
            return hash?.GetHash();
        }

        internal static object RunScript(string[] list, ScriptBinding option)
        {
            var script = new ScriptParser();
            script.AddPermission(new UIPermission(PermissionState.Unrestricted));
            script.EndConfigure();
            LoadScriptFile(script, list);
            // Execution starts from the Program that LoadScriptFile completed on this parser's
            // context.
            return script.Execute(script.GetContext().Program, true, option);
        }

        private static void LoadScriptFile(VisitorHolder script, string[] list)
        {
            // Every listed file is compiled up front; the callback below only picks units from
            // this list and never compiles anything itself.
            List<CompilationUnit> preCompileds = ScriptParser.PreCompileFiles(list);
            // When the engine asks for a unit by full name, a matching precompiled unit is owned
            // by the requesting item, resolved and added to the task, and the item is marked
            // resolved. Names without a match are left alone. The callback returns false in every
            // case.
            script.GetContext().Callback = (task, main, fullName, fromItem) =>
            {
                var preComplied = FindCompilationUnitByName(preCompileds, fullName);
                if (preComplied != null)
                {
                    main.IsResolved = true;
                    var mainList = new List<ScriptItem>();
                    preComplied.SetOwner(main);
                    task.ResolveUnit(preComplied, mainList);
                    task.AddUnit(preComplied);
                    task.Items.Add(main);

                    // A "@@@_pre.zm" unit brings its companion along: for example "Foo@@@_pre.zm"
                    // also loads "Foo.zm". The companion is skipped if the task already contains
                    // it or if no precompiled unit has that name.
                    if (fullName.Contains("@@@"+"_pre.zm"))
                    {
                        var dealFullName = fullName.Replace("@@@"+"_pre.zm", ".zm");
                        var dealItem = new ScriptItem();
                        dealItem.DataType = fromItem.DataType;
                        dealItem.Name = dealFullName;

                        if (!task.Contains(dealItem))
                        {
                            var dealComplied = FindCompilationUnitByName(preCompileds, dealFullName);
                            if (dealComplied != null)
                            {
                                dealItem.IsResolved = true;
                                var dealList = new List<ScriptItem>();
                                dealComplied.SetOwner(dealItem);
                                task.ResolveUnit(dealComplied, dealList);
                                task.AddUnit(dealComplied);
                                task.Items.Add(dealItem);
                            }
                        }
                    }
                }
                return false;
            };
            var mainItem = new ScriptItem();
            mainItem.DataType = ScriptDataType.CallBack;
            mainItem.IsResolved = true;
            // The entry is always the last element: its path comes from the last file name and its
            // name from the last compiled unit. An empty list throws an index exception here.
            mainItem.FilePath = list[list.Length - 1];
            mainItem.Name = preCompileds[preCompileds.Count - 1].GetQualifiedName();
            ScriptParser.Complete(mainItem, script.GetContext(), true);
        }

        /// <summary>
        /// This is a linear search that returns the first unit whose qualified name equals
        /// fullName, so among duplicates the earliest wins. It returns null when there is no match.
        /// </summary>
        private static CompilationUnit FindCompilationUnitByName(List<CompilationUnit> preCompileds, string fullName)
        {
            foreach (var unit in preCompileds)
            {
                if (unit.GetQualifiedName() == fullName)
                {
                    return unit;
                }
            }
            return null;
        }

        public static Dictionary<string, string> OutPutList(string[] list, LanguageType languageType)
        {
            var script = new CompiledScript(languageType);
            // GenerateNewCode is chained on the result of AddPermission, so the permission is set
            // before the generation mode.
            script.AddPermission(new UIPermission(PermissionState.Unrestricted)).GenerateNewCode();
            var writePathDic = new Dictionary<string, string>();

            LoadScriptFile(script, list);
            // GenerateCodeFiles fills writePathDic, which starts empty, with the generated output
            // under the "MainTest" name.
            script.GenerateCodeFiles(script.GetContext().Program, true, "MainTest", writePathDic);

            return getLangSrcContentDic(writePathDic, languageType);
        }

        /// <summary>
        /// Each generated entry keeps its key and has its content passed through
        /// PreprocessForBackend for the language. Add cannot hit a duplicate because the keys come
        /// from a dictionary.
        /// </summary>
        private static Dictionary<string, string> getLangSrcContentDic(Dictionary<string, string> writePathDic, LanguageType languageType)
        {
            var dic = new Dictionary<string, string>();
            foreach (var key in writePathDic.Keys)
            {
                string content = PreCompiler.PreprocessForBackend(writePathDic[key], languageType);
                dic.Add(key, content);
            }
            return dic;
        }

        public static void OutPutPath(string[] list, LanguageType languageType, string basePath)
        {
            var script = new CompiledScript(languageType);
            script.AddPermission(new UIPermission(PermissionState.Unrestricted)).GenerateNewCode();

            LoadScriptFile(script, list);
            // A null dictionary is passed here, so output goes only to basePath and nothing is
            // collected for preprocessing.
            script.GenerateCodeFiles(script.GetContext().Program, true, basePath, null);
        }
    }
}
