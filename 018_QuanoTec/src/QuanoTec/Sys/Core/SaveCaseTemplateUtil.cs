/*
 * Writes app records into the ZmApp table of the current business database. GenPluginToDb saves
 * each registered plugin assembly, and GenAppPackagesToDb saves the first App subfolder whose
 * AppInfo.json declares a "Core" package. Both save paths first call SearchAppPackage, which sets
 * isCreate when no row is found. They then fill a TalreViaParamList, adding creation-only defaults
 * through AddCommSqlParam when creating, and finish in SaveParams, which either inserts or updates
 * the row keyed by its FId. Plugin descriptions are built as Markdown by GenPluginJson and
 * converted to HTML with MdToHtml.
 */
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.framework;
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Sys.Formula;
using QuanoTec.Toolkit.Test;
using ResourceKeys = Core2.ResourceKeys;

namespace QuanoTec.Sys.Core
{
    public class SaveCaseTemplateUtil
    {
        /// <summary>
        /// 编译插件
        /// </summary>
        /// <param name="sbMsg"></param>
        /// <returns></returns>
        public static bool GenPluginToDb(StringBuilder sbMsg)
        {
            //生成插件
            BaseProvider provider = Global.AppEnvironment.GetCurBusinessDb();
            // Plugins are saved one by one with no catch, so an exception from one plugin, such as
            // a missing .cs file, stops the loop after earlier plugins have already been written.
            List<ZmPluginAssembly> list = FrameRegister.GetPluginAssemblyList();
            foreach (ZmPluginAssembly p in list)
            {
                SavePluginAssembly(provider, p);
            }
            return true;
        }

        /// <summary>
        /// 生成引用云APP
        /// </summary>
        /// <param name="sbMsg"></param>
        /// <returns></returns>
        public static bool GenAppPackagesToDb(StringBuilder sbMsg)
        {
            BaseProvider provider = Global.AppEnvironment.GetCurBusinessDb();
            // Directory.GetDirectories throws DirectoryNotFoundException if the App folder under
            // the base directory does not exist.
            string appBasePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App");
            string[] appPathArr = Directory.GetDirectories(appBasePath);
            foreach (var appPath in appPathArr)
            {
                string appInfoPath = Path.Combine(appPath, "AppInfo.json");
                // Subfolders without an AppInfo.json are skipped silently.
                if (!File.Exists(appInfoPath))
                {
                    continue;
                }
                string appInfoJson = File.ReadAllText(appInfoPath, Encoding.UTF8);
                ZmHash fullAppInfo = JsonHelper.JsonToHash(appInfoJson);
                ZmHash appInfo = fullAppInfo.GetHashValue("Info");
                ZmHash Package = fullAppInfo.GetHashValue("Package");
                string appType = Package.GetStringValue("AppType");
                // Only packages whose Package.AppType is "Core" are saved, and the break below
                // stops after the first one in the order GetDirectories returns.
                if (appType != "Core") continue;
                SaveAppPackage(provider, appType, appInfo, Package, appInfoJson);
                break;
            }
            return true;
        }

        private static void SaveAppPackage(BaseProvider provider, string appType, ZmHash appInfo, ZmHash package, string appInfoJson) {
            //appName, typeKey,bindOrgid
            string appName = appInfo.GetStringValue("Name");
            string typeKey = appInfo.GetStringValue("Classify");
            string bindOrgId = appInfo.GetStringValue("AppType");
            // Composite key, e.g. Name "Shop", Classify "Tool", Info.AppType "X" and package type
            // "Core" give "Shop_Tool_X_Core"; it becomes FAppKey and the lookup key.
            string useAppTypeKey = appName + "_" + typeKey + "_" + bindOrgId + "_" + appType;
            bool isCreate = false;
            ZmHash appTypeInfo = SearchAppPackage(provider, useAppTypeKey, ref isCreate);

            TalreViaParamList talreViaParams = new TalreViaParamList();
            // Creation-only columns: the shared defaults with FAppType 2, plus FBindIsvOrgIds and
            // FUseName.
            if (isCreate)
            {
                AddCommSqlParam(talreViaParams, 2);
                talreViaParams.AddStringParam("FBindIsvOrgIds", "", 1024);
                talreViaParams.AddStringParam("FUseName", "云应用包_" + appType + ResourceKeys.ajph(), 300);
            }
            string emptyOrgid = "";
            // FContentJson is written as an empty string on both insert and update.
            talreViaParams.AddTextParam("FContentJson", emptyOrgid);
            string packageVersion = package.GetStringValue("Version");
            ConfigCommParams(talreViaParams, useAppTypeKey, packageVersion);
            // The whole AppInfo.json text is stored in FBindingAppIds.
            talreViaParams.AddTextParam("FBindingAppIds", appInfoJson);
            talreViaParams.AddTextParam("FVersion", "");
            talreViaParams.AddStringParam("FDesc", "云应用包_" + useAppTypeKey + ResourceKeys.ajsc(), 300);
            SaveParams(provider, useAppTypeKey, talreViaParams, isCreate, appTypeInfo);

        }

        public static void SavePluginAssembly(BaseProvider provider, ZmPluginAssembly pluginAssembly)
        {
            TalreViaParamList talreViaParams = new TalreViaParamList();
            bool isCreate = false;
            // The assembly name is the lookup key and FAppKey, and its Description becomes
            // FAppName.
            ZmHash appTypeInfo = SearchAppPackage(provider, pluginAssembly.Name, ref isCreate);
            if (isCreate)
            {
                // New plugin rows get the shared defaults with FAppType 6.
                AddCommSqlParam(talreViaParams, 6);
            }
            talreViaParams.AddStringParam("FUseName", "云插件_" + pluginAssembly.Name + ResourceKeys.ajph(), 300);
            ConfigCommParams(
                talreViaParams,
                pluginAssembly.Name,
                pluginAssembly.Description
                );
            string orgId = String.Empty;
            // A "<Name>.webp" file beside the assembly is read as UTF-8 text into FBindIsvOrgIds;
            // when it is absent the value stays empty.
            string logoPath = Path.Combine(pluginAssembly.RunDirectory, $"{pluginAssembly.Name}.webp");
            if (File.Exists(logoPath))
            {
                orgId = File.ReadAllText(logoPath, Encoding.UTF8);
            }
            talreViaParams.AddStringParam("FBindIsvOrgIds", orgId, 1024);//绑定应用商ID 
            string jsonContent = GenPluginJson(pluginAssembly);
            talreViaParams.AddTextParam("FContentJson", jsonContent);
            // Searches only the top level of RunDirectory; with several matches, the first path in
            // the returned array is used.
            string[] dllPathArr = Directory.GetFiles(pluginAssembly.RunDirectory, "*.cs");
            if(dllPathArr == null || dllPathArr.Length < 1){
                throw new Exception("插件格式不正确，检测到没有源代码(.cs)。");   
            }
            string dllBase64 = File.ReadAllText(dllPathArr[0], Encoding.UTF8);
            talreViaParams.AddTextParam("FBindingAppIds", dllBase64);
            talreViaParams.AddTextParam("FVersion", pluginAssembly.Version);
            talreViaParams.AddStringParam("FDesc", "云插件_" + pluginAssembly.Name + ResourceKeys.ajsc(), 300);
            SaveParams(provider, pluginAssembly.Name, talreViaParams, isCreate, appTypeInfo);
        }

        private static string GenPluginJson(ZmPluginAssembly pluginAssembly)
        {
            // Builds Markdown with class notes first, then a support flag and a dependency line
            // for each of the C#, Java and PHP targets.
            StringBuilder sbMd = new StringBuilder();
            AppendClassNote(sbMd, pluginAssembly.ClassList);
            sbMd.AppendLine("### 四端引用情况");
            sbMd.AppendLine("#### CSharp端插件节点" + (pluginAssembly.CsharpGenCode.IsGenCode ? "支持" : "不支持"));
            sbMd.AppendLine("* 需引用的Nuget包：" + getDependencies(pluginAssembly.CsharpGenCode.Dependencies));
            sbMd.AppendLine("#### Java端插件节点" + (pluginAssembly.JavaGenCode.IsGenCode ? "支持" : "不支持"));
            sbMd.AppendLine("* 需引用的Nuget包：" + getDependencies(pluginAssembly.JavaGenCode.Dependencies));
            sbMd.AppendLine("#### Php端插件节点" + (pluginAssembly.PhpGenCode.IsGenCode ? "支持" : "不支持"));
            sbMd.AppendLine("* 需引用的Nuget包：" + getDependencies(pluginAssembly.PhpGenCode.Dependencies));
            // Splitting on Environment.NewLine matches the terminator AppendLine writes, so each
            // Markdown line reaches MdToHtml.Start as one array element.
            string[] lines = sbMd.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            MdToHtml toHtml = new MdToHtml();
            return toHtml.Start(lines);
        }

        private static string getDependencies(List<ZmPluginDependence> list){
			// A null or empty list yields an empty string; otherwise it yields "Name Version"
			// pairs joined by commas, e.g. "A 1.0,B 2.1".
			if(list == null || list.Count == 0){
				return "";
			}
			List<string> retList = new List<string>();
			foreach(var item in list){
				retList.Add(item.Name + " " + item.Version);
			}
			return string.Join<string>(',', retList);
		}
        /// <summary>
        /// Heading levels nest the output: level 4 for each class, level 5 for each member, and
        /// level 6 for each parameter.
        /// </summary>
        private static void AppendClassNote(StringBuilder sbMd, List<ZmPluginClassNote> list)
        {
            sbMd.AppendLine("### 支持引用的类");
            foreach (var item in list)
            {
                sbMd.AppendLine("#### " + GetClassNote(item));
                foreach (var m in item.MemberList)
                {
                    sbMd.AppendLine("##### " + getMemberNote(m));
                    if (m.MemberNoteInfo.Parameters.Count > 0)
                    {
                        foreach (var p in m.MemberNoteInfo.Parameters)
                        {
                            sbMd.AppendLine("###### " + getParameterNote(p));
                        }
                    }
                }
            }
        }
        private static string getParameterNote(DallaRen.Native.ParameterNote note)
        {
            return note.Type + " " + note.Name + " " + note.Note;
        }

        private static string getMemberNote(ZmPluginMemberNote memberNote)
        {
            // Non-static members start with a single space because the empty prefix is still
            // followed by " ".
            return (memberNote.IsStatic ? "静态" : "") + " " + memberNote.MemberNoteInfo.Name + " " + memberNote.MemberNoteInfo.Note + " " + memberNote.MemberNoteInfo.ReturnNote;
        }
        private static string GetClassNote(ZmPluginClassNote classNote)
        {
            return classNote.ClassInfo.Name + "#" + classNote.Qualifier;

        }

        /// <summary>
        /// Defaults written only when a row is created, with FCreateTime taken from local
        /// DateTime.Now and FAppType supplied by the caller.
        /// </summary>
        private static void AddCommSqlParam(TalreViaParamList talreViaParams, int appType)
        {
            talreViaParams.AddStringParam("FUseName", "00000000-0000-0000-0000-000000000000", 300);
            talreViaParams.AddIntParam("FAppUseState", 0);
            talreViaParams.AddIntParam("FAppDelState", 0);
            talreViaParams.AddIntParam("FAppDevState", 0);
            talreViaParams.AddIntParam("FTaxRate", 100);
            talreViaParams.AddIntParam("FSverState", 0);
            talreViaParams.AddIntParam("FAppType", appType);
            talreViaParams.AddIntParam("FGenCaseCount", 0);
            talreViaParams.AddIntParam("FAppSource", 0);
            talreViaParams.AddStringParam("FRespCtrl", "", 1024);
            talreViaParams.AddDateTimeParam("FCreateTime", DateTime.Now);
        }


        /// <summary>
        /// The parameter names do not match their use: the first value goes to FAppKey (up to 50
        /// characters) and the second to FAppName (up to 100).
        /// </summary>
        private static void ConfigCommParams(TalreViaParamList talreViaParams, string OrgId, string FOrgName)
        {
            talreViaParams.AddStringParam("FAppKey", OrgId, 50);
            talreViaParams.AddStringParam("FAppName", FOrgName, 100);
        }


        /// <summary>
        /// 存库
        /// </summary>
        /// <param name="provider"></param>
        /// <param name="key"></param>
        /// <param name="talreViaParams"></param>
        /// <param name="isCreate"></param>
        /// <param name="orgHash"></param>
        public static void SaveParams(BaseProvider provider, string key, TalreViaParamList talreViaParams, bool isCreate, ZmHash orgHash)
        {
            TalreViaParamList paramsKeys = new TalreViaParamList();
            // An insert is used when the lookup found nothing; otherwise the update is keyed by
            // the FId read from the lookup's result hash.
            if (isCreate)
            {
                provider.Insert("MarketCenter.ZmApp", talreViaParams);
            }
            else
            {
                paramsKeys.AddIntKeyParam("FId", orgHash.GetIntValue("FId"));
                provider.UpdateByParamsAndKey("MarketCenter.ZmApp", talreViaParams, paramsKeys);
            }
        }


        private static ZmHash SearchAppPackage(BaseProvider provider, string key, ref bool isCreate)
        {
            // Matches FUseName against a prefix, the key and a "_2" suffix. Single quotes in the
            // key are doubled, and a null key contributes nothing through ?.
            ZmHash retHash = provider.ExecHash("SELECT * FROM MarketCenter.ZmApp where FUseName = '云应用包_" + key?.Replace("'", "''") + "_2'");
            // isCreate is only ever set to true here, never reset, so callers must start it at
            // false.
            if (retHash.GetCount() <= 0)
            {
                isCreate = true;
            }
            return retHash;
        }
    }
}
