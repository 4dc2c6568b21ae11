/*
 * Serves design-tool endpoints: each reads request values, hands the work to utility classes, and
 * writes a JSON reply through the Context. Uploads and init scripts are written to disk under
 * fixed roots. Paths built from request values are first checked with IsUnderFolder, before any
 * directory is created or file written. Import endpoints pass the posted body or uploaded files to
 * Excel, text, JSON or AI helpers, and the listing endpoints regroup registry and query results
 * for the client. Generation, document export and zip endpoints queue work through TaskTool;
 * genData and saveCfg first persist the chosen indexes through saveProjectTaskConfig.
 */
using com.jalvanix.ixritec;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using Core;
using Core2;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using QuanoTec.AppTools;
using QuanoTec.Design;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util;
using QuanoTec.Util.Com;
using QuanoTec.WebStart.Controllers;
using DallaRen;
using HttpUtility = System.Web.HttpUtility;


namespace QuanoTec.WebApp.Service
{
    /// <summary>
    /// 其他工具任务
    /// </summary>
    [DesignRoute("CodeTask/[action].aspx")]
    public class CodeTaskController : WebAppServiceBase
    {
        #region 代码ai
        /// <summary>
        /// 组装并保存初始化脚本
        /// </summary>
        public void saveInitScript(string name, string ctype)
        {
            // When saving is switched off, nothing is written, but the reply below still reports
            // success with the given name as ckey.
            if (AppEnvironment.IsSaveInitConfig == true)
            {
                StringBuilder sb = new StringBuilder();
                string initData = GetPostRawString();
                string baseDir = Path.Combine(AppEnvironment.WwwrootPath, "designcode");
                string rootPath = Path.Combine(baseDir, ctype);
                // The file name joins name, an underscore, ctype and today's date with no
                // separator, so name a and ctype js give a_js followed by the yyyy_MM_dd date and
                // .txt inside designcode/js; a second save on the same day replaces the first,
                // since WriteAllText overwrites.
                string filePath = Path.Combine(rootPath, name + "_" + ctype + DateTime.Now.ToString("yyyy_MM_dd") + ".txt");
                // Both checks are needed: a ctype such as ../x leaves baseDir, while a name
                // holding ../ can stay inside designcode yet leave the ctype folder; either case
                // answers with a format error and writes nothing.
                if (!IsUnderFolder(baseDir, filePath) || !IsUnderFolder(rootPath, filePath))
                {
                    JSON.WriteResponseWithMessage(Context, false, ZmLangRes.MSG_FormatError);
                    return;
                }
                if (!Directory.Exists(rootPath))
                {
                    Directory.CreateDirectory(rootPath);
                }
                File.WriteAllText(filePath, initData, Encoding.UTF8);
            }

            JSON.WriteResponseWithData(Context, true, new JSON().AddString("ckey", name));
        }

        /// <summary>
        /// Resolves both paths to absolute form, which folds any .. segments, then tests whether
        /// the target starts with the base plus a trailing separator; the separator keeps a sibling
        /// such as designcode2 from matching designcode. The comparison is ordinal, so letter case
        /// must match.
        /// </summary>
        internal static bool IsUnderFolder(string baseDir, string target)
        {
            string root = Path.GetFullPath(baseDir);
            if (!root.EndsWith(Path.DirectorySeparatorChar))
            {
                root += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(target).StartsWith(root, StringComparison.Ordinal);
        }

        #endregion


        #region upload
        /// <summary>
        /// 上传文件
        /// </summary>
        public ZmHashList GetUploadInfos()
        {
            return Request.GetUploadInfos();
        }

        public void uploadimg()
        {
            string uploadDir = "designcode";

            // Images go to a fixed designcode folder beneath the image uploads root, created on
            // first use.
            string path = Path.Combine(AppEnvironment.RootPath, SysConst.imgfiles, SysConst.imguploads, uploadDir);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            bool sc = false;
            // Only the first uploaded entry is stored, because the break ends the loop after it;
            // sc stays false when the request carries no file.
            foreach (ZmHash dicfile in GetUploadInfos())
            {
                // GetFileName drops any directory part the client sent, so the file lands directly
                // in the upload folder; an existing file of the same name is replaced.
                string upname = Path.GetFileName(dicfile.GetStringValue("Filename"));
                string filepath = Path.Combine(path, upname);//上传的文件名
                byte[] upfiles = dicfile.GetByteArrayValue("Data");
                System.IO.File.WriteAllBytes(filepath, upfiles);
                // The part of the name before the first dot is passed on, so logo.v2.png gives
                // logo, together with the request's query string and the same bytes.
                RequestMonitor.SaveFile(upname.Split('.')[0], RequestMonitor.BuildQueryString(Request), upfiles);
                sc = true;
                break;
            }

            ZmHash hash1 = new ZmHash();
            hash1.Add(SysConst.status, sc);
            JSON.WriteResponseWithHash(Context, sc, hash1);
        }



        public void uploaddocs(string mkey, string name)
        {

            //文件目录
            string baseDir = Path.Combine(AppEnvironment.RootPath, SysConst.imgfiles, SysConst.imguploads);
            string path = Path.Combine(baseDir, mkey);
            string htmlPath = Path.Combine(path, name + ".html");
            string txtPath = Path.Combine(path, name + ".txt");
            // The text path is checked against both the uploads root and the mkey folder, and the
            // html path against the mkey folder, so an mkey or name holding .. is refused before
            // anything is created.
            if (!IsUnderFolder(baseDir, txtPath) || !IsUnderFolder(path, txtPath) || !IsUnderFolder(path, htmlPath))
            {
                JSON.WriteResponseWithMessage(Context, false, ZmLangRes.MSG_FormatError);
                return;
            }
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            ZmHashList fileds = GetUploadInfos();

            // Every entry is written to the one html path, so when several files arrive the file
            // holds the bytes of the final one.
            foreach (ZmHash dicfile in fileds)
            {
                string filepath = htmlPath;//上传的文件名
                byte[] upfiles = dicfile.GetByteArrayValue("Data");
                System.IO.File.WriteAllBytes(filepath, upfiles);
            }

            // The doccontent form value goes to the .txt file beside the html, and the reply
            // echoes the upload list.
            string content = Request.QueryFormString("doccontent");
            File.WriteAllText(txtPath, content, Encoding.UTF8);
            JSON.WriteResponseWithList(Context, true, fileds);
        }
        #endregion

        #region importExcel

        public void importExcel(string id = "", string edtype = "", string stype = "", string exceltype = "excelData")
        {
            StringBuilder sb = new StringBuilder();

            // The workbook is parsed from the request before the type is checked; only designApp
            // goes on to import its tables, and every other type gets a format error.
            ZmReturnMsg rs = ExcelUtil.ImportFromExcelRequest(Request);

            if (exceltype == "designApp")
            {
                ExcelImportExportUtil.ImportTablesFromMessage(rs, exceltype);
                JSON.WriteResponseWithHash(Context, true, rs);
                return;
            }

            sb.Append(ZmLangRes.MSG_FormatError);
            JSON.WriteResponseWithBuilder(Context, false, sb);
        }

        public void importAiImg(string id = "", string edtype = "", string stype = "", string alias = "")
        {
            StringBuilder sb = new StringBuilder();

            ZmHashList data = Request.GetUploadInfos();

            // With no uploaded file the reply carries the required-file message.
            if (data.Count < 1)
            {
                JSON.WriteResponseWithMessage(Context, true, ZmLangRes.File_Is_Required);
                return;
            }
            var hashItem = data[0];
            string filename = System.IO.Path.GetFileName(hashItem.GetStringValue(SysConst.Filename));
            // Only the last 20 characters are kept, so the extension survives:
            // my_long_diagram_photo.png (25 characters) becomes ng_diagram_photo.png.
            if (filename.Length > 20)
            {
                filename = filename.Substring(filename.Length - 20);
            }
            var bytedArr = hashItem.GetByteArrayValue(SysConst.Data);
            // Only the first upload's bytes go to the AI helper; id, edtype, the shortened name
            // and the byte count are added to its result so the client can match the reply to its
            // request.
            ZmReturnMsg lastRs = AiUtil.ChatBytes(bytedArr);


            lastRs.Add("id", id);
            lastRs.Add("edtype", edtype);
            lastRs.Add("filename", filename);
            lastRs.Add("size", bytedArr.Length);



            JSON.WriteResponseWithHash(Context, true, lastRs);
        }

        public void importAiMsg(string id = "", string edtype = "", string stype = "", string alias = "")
        {
            StringBuilder sb = new StringBuilder();

            string pdata = GetPostRawString();


            // The raw post body is sent unchanged and also copied back under x; the helper's
            // result is returned only when its status is ok, otherwise a format error is sent.
            ZmReturnMsg lastRs = AiUtil.SingleCreateTableFields(pdata);

            lastRs.Add("x", pdata);

            if (lastRs.IsStatusOk())
            {
                JSON.WriteResponseWithHash(Context, true, lastRs);
                return;
            }

            sb.Append(ZmLangRes.MSG_FormatError);
            JSON.WriteResponseWithBuilder(Context, false, sb);
        }
        public void importTxt(string id = "", string edtype = "", string stype = "", string alias = "")
        {
            StringBuilder sb = new StringBuilder();

            string pdata = GetPostRawString();

            //生成表
            ZmReturnMsg lastRs = TextImportExportUtil.ImportTableText(pdata, "designSingle");

            lastRs.Add("x", pdata);
            if (lastRs.IsStatusOk())
            {
                JSON.WriteResponseWithHash(Context, true, lastRs);
                return;
            }

            sb.Append(ZmLangRes.MSG_FormatError);
            JSON.WriteResponseWithBuilder(Context, false, sb);
        }

        public void importJson(string jsontype = "jsonData")
        {
            StringBuilder sb = new StringBuilder();
            string pdata = GetPostRawString();

            ZmReturnMsg rs = ZmReturnMsg.OkMsg();


            // The body is parsed only for designApp, and the helper's result is sent as success
            // whatever its own status; other types get a format error.
            if (jsontype == "designApp")
            {
                rs = JsonImportExportUtil.ImportJson(pdata, jsontype);
                JSON.WriteResponseWithHash(Context, true, rs);
                return;
            }

            sb.Append(ZmLangRes.MSG_FormatError);
            JSON.WriteResponseWithBuilder(Context, false, sb);
        }



        #endregion


        #region aijs ai

        public void getAllClassFuns()
        {

            StringBuilder sb = new StringBuilder();


            ZmHashList dist = FrameRegister.GetAllClassMethodList();


            JSON.WriteResponseWithList(Context, true, dist);
        }
        public void getAllNamePackage()
        {

            StringBuilder sb = new StringBuilder();


            ZmHashList dist = FrameRegister.GetAllClassMethodList();

            ZmHash distd = new ZmHash();

            // Only project and builtin entries with a non-empty naming package are kept; their
            // alert_info and sample_html fields are removed before they are grouped under their
            // package.
            foreach (ZmHash item in dist)
            {
                string npack = item.GetStringValue("naming_package");
                string atype = item.GetStringValue("auto_type");
                if (atype == "project" || atype == "builtin")
                {
                    if (!string.IsNullOrEmpty(npack))
                    {

                        if (item.ContainsKey("alert_info"))
                        {
                            item.Remove("alert_info");
                        }
                        if (item.ContainsKey("sample_html"))
                        {
                            item.Remove("sample_html");
                        }
                        add_nextNP(distd, npack, item);


                    }
                }
            }


            // Rows from the coders query are added to the same grouping, shaped like the registry
            // entries.
            DataTable dtx = LoadGenData.QueryOptionalFilter("coders");

            foreach (DataRow dr in dtx.Rows)
            {
                string ckey = DbUtil.GetRowStringValue(dr, "func_key");
                string memod = DbUtil.GetRowStringValue(dr, "format_tip");

                string naming_type = DbUtil.GetRowStringValue(dr, "naming_type");


                ZmHash hmd = new ZmHash();
                // func_key is split at its last dot, so a.b.Fmt gives auto_key Fmt and package
                // a.b; a key with no dot gets an empty package and is left out of the grouping.
                string[] ki = ckey.Split('.');
                hmd.Add("auto_key", ki[ki.Length - 1]);
                hmd.Add("auto_type", naming_type);
                hmd.Add("sample_html", memod);
                int lastDot = ckey.LastIndexOf('.');
                string npx = lastDot >= 0 ? ckey.Substring(0, lastDot) : string.Empty;
                hmd.Add("naming_package", npx);
                if (!string.IsNullOrEmpty(npx))
                {
                    add_nextNP(distd, npx, hmd);
                }
            }




            // dpnp maps each package to its list of entries, and mainnp carries the current global
            // dotted name package.
            ZmHash dataa = new ZmHash();
            dataa.Add("dpnp", distd);
            dataa.Add("mainnp", AppEnvironment.CurGlobal.NamePackageDot);
            JSON.WriteResponseWithHash(Context, true, dataa);
        }

        /// <summary>
        /// Appends hm to the list kept under npack and creates that list on first use, so entries
        /// keep their arrival order within a package.
        /// </summary>
        private static void add_nextNP(ZmHash distd, string npack, ZmHash hm)
        {
            if (distd.ContainsKey(npack))
            {
                distd.GetHashListValue(npack).Add(hm);
            }
            else
            {
                ZmHashList valcs = new ZmHashList();
                valcs.Add(hm);
                distd.Add(npack, valcs);
            }
        }

        public void getAllClassByType(string ctype)
        {
            StringBuilder sb = new StringBuilder();


            ZmHashList dist = new ZmHashList();

            ZmHash dataa = new ZmHash();

            // Null becomes empty and each single quote is doubled, the SQL form of a quote inside
            // a string literal, before ctype is placed between the two filter fragments.
            string safeType = (ctype ?? string.Empty).Replace("'", "''");
            DataTable dtx = LoadGenData.QueryOptionalFilter(ResourceKeys.breo() + safeType + ResourceKeys.akhb());

            foreach (DataRow dr in dtx.Rows)
            {
                string gid = DbUtil.GetRowStringValue(dr, "auto_gid");
                string cname = DbUtil.GetRowStringValue(dr, "func_key");
                string ckey = DbUtil.GetRowStringValue(dr, "short_key");
                string memod = DbUtil.GetRowStringValue(dr, "format_tip");

                ZmHash hm = new ZmHash();
                hm.Add("format_tip", memod);
                hm.Add("auto_gid", gid);
                hm.Add("short_key", ckey);
                hm.Add("cname", cname);
                hm.Add("key", memod);
                // text joins short_key and auto_gid with nothing between them, and key repeats
                // format_tip.
                hm.Add("text", ckey + gid);
                dist.Add(hm);
            }


            dataa.Add("dlist", dist);
            dataa.Add("isNamePackage", true);

            JSON.WriteResponseWithHash(Context, true, dataa);
        }

        public void getAllModelFuns()
        {

            StringBuilder sb = new StringBuilder();


            ZmHashList dist = HtmlModelParser.BuildHashList();


            JSON.WriteResponseWithList(Context, true, dist);
        }

        #endregion

        #region genDocData


        /// <summary>
        /// 生成文档
        /// </summary>
        public void genDocData(int pid, string fileType, string exportType, string languageType)
        {
            StringBuilder sb = new StringBuilder();

            TaskTool tk = new TaskTool();
            // Enum.Parse throws for a name that is not a member, so all three strings must match
            // enum names exactly.
            DocExportType et = Enum.Parse<DocExportType>(exportType);
            ExportFileType fp = Enum.Parse<ExportFileType>(fileType);

            LanguageType pf = Enum.Parse<LanguageType>(languageType);

            // On failure, the messages the task tool collected in sb are returned.
            if (tk.AddExportTask(et, fp, pf, pid, sb))
            {
                JSON jasonObj = new JSON().AddString(SysConst.status, SysConst.success).AddString(SysConst.info, SysConst.success);

                JSON.WriteResponseWithData(Context, true, jasonObj);
            }
            else
            {
                JSON.WriteResponseWithBuilder(Context, false, sb);
            }
        }

        public void genData(int pid, int genType, int MasterIndex, int AppIndex,
                                    int FunKeyIndex, int TablesIndex, string gtype, string funkey, int iszip)
        {
            StringBuilder sb = new StringBuilder();
            // The indexes are saved before the task is queued, so they persist even if queuing
            // fails.
            this.saveProjectTaskConfig(pid, genType, MasterIndex, AppIndex, FunKeyIndex, TablesIndex);

            TaskTool tk = new TaskTool();
            LoadGenDataType lg = Enum.Parse<LoadGenDataType>(gtype);


            if (tk.AddGenTask(lg, funkey, true, pid, sb))
            {
                // Only a full generation with iszip 1 also queues a database backup and then a zip
                // of everything; the results of these two calls are not checked, and the reply
                // depends only on the first task.
                if (iszip == 1)
                {
                    if (lg == LoadGenDataType.IsGenAll)
                    {
                        tk.AddGenTask(LoadGenDataType.DbBackUp, funkey, true, pid, sb);
                        tk.AddZipDownTaskAll(pid, sb);
                    }
                }
                

                JSON jasonObj = new JSON().AddString(SysConst.status, SysConst.success).AddString(SysConst.info, SysConst.success);

                JSON.WriteResponseWithData(Context, true, jasonObj);
            }
            else
            {
                JSON.WriteResponseWithBuilder(Context, false, sb);
            }
        }

        /// <summary>
        /// Reads the stored project config, updates each of the five indexes that differs from the
        /// request, and writes the file once, only if at least one changed; when every value
        /// matches what is stored, nothing is written.
        /// </summary>
        private void saveProjectTaskConfig(int pid, int genType, int MasterIndex, int AppIndex,
                                    int FunKeyIndex, int TablesIndex)
        {
            ProjectConfig hm = new ProjectConfig();
            ZmHash cfg = hm.readconfigfileHash();
            bool hasdid = false;
            string key = SysConst.gentypeindex;
            if (genType != cfg.GetIntValue(key))
            {
                cfg.Set(key, genType);
                hasdid = true;
            }
            if (MasterIndex != cfg.GetIntValue(SysConst.masterindex))
            {
                cfg.Set(SysConst.masterindex, MasterIndex);
                hasdid = true;
            }
            if (FunKeyIndex != cfg.GetIntValue(SysConst.funkeyindex))
            {
                cfg.Set(SysConst.funkeyindex, FunKeyIndex);
                hasdid = true;
            }
            if (AppIndex != cfg.GetIntValue(SysConst.appindex))
            {
                cfg.Set(SysConst.appindex, AppIndex);
                hasdid = true;
            }
            if (TablesIndex != cfg.GetIntValue(ResourceKeys.breu()))
            {
                cfg.Set(ResourceKeys.breu(), TablesIndex);
                hasdid = true;
            }
            if (hasdid == true)
            {
                hm.writeconfigfile(cfg);
            }
        }

        public void saveCfg(int pid, int genType, int MasterIndex, int AppIndex, int FunKeyIndex, int TablesIndex)
        {
            StringBuilder sb = new StringBuilder();
            // Saves the same indexes as genData without queuing any task, and always answers
            // success.
            this.saveProjectTaskConfig(pid, genType, MasterIndex, AppIndex, FunKeyIndex, TablesIndex);

            JSON jasonObj = new JSON().AddString(SysConst.status, SysConst.success).AddString(SysConst.info, SysConst.success);

            JSON.WriteResponseWithData(Context, true, jasonObj);
        }
        #endregion

        #region Zip



        public void zipCode(int pid, int ztype)
        {
            StringBuilder sb = new StringBuilder();
            // ztype is cast straight to LanguagePathType, so its number must equal the wanted
            // member's value.
            LanguagePathType x = (LanguagePathType)ztype;

            TaskTool tk = new TaskTool();

            if (tk.AddZipDownTaskSingleLanguage(x, pid, sb))
            {
                JSON jasonObj = new JSON().AddString(SysConst.status, SysConst.success)
                                            .AddString(SysConst.info, SysConst.success);

                JSON.WriteResponseWithData(Context, true, jasonObj);
            }
            else
            {
                JSON.WriteResponseWithBuilder(Context, false, sb);
            }

        }

        #endregion

        #region aichat


        public void aiChatData(string chatType)
        {
            StringBuilder sb = new StringBuilder();

            // A body that yields no entries gets a failure reply with an empty message.
            ZmHash hm = HashFromPostData();

            if (hm.Count > 0)
            {


                ZmHashList onecodes = hm.GetHashListValue("codes");
                string codemod = hm.GetStringValue("model_name_package");
                ZmReturnMsg rs = ZmReturnMsg.OkMsg();
                // codeStyles sends the code list together with the whole posted hash; any other
                // type sends the list with the fixed key code_msg. Both pass the
                // model_name_package value.
                if (chatType == "codeStyles")
                {
                    rs = AiUtil.chatCssStyles(onecodes, hm, codemod);
                }
                else
                {
                    string memod = "code_msg";

                    rs = AiUtil.chatmsgData(onecodes, memod, codemod);
                }


                // The helper's result is sent as success regardless of its own status.
                JSON.WriteResponseWithHash(Context, true, rs);
            }
            else
            {
                JSON.WriteResponseWithBuilder(Context, false, sb);
            }

        }
        #endregion


    }
}
