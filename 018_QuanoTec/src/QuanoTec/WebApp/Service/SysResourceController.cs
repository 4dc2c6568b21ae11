/*
 * Manages folders and files under a fixed set of static-resource roots inside the project's static
 * store, and returns their trees, listings and details as JSON. Each action resolves a path by
 * combining the store parent path, the root name, and a relative id or folder name sent by the
 * client. isInsidePath then confirms the result stays under that root before anything is read,
 * written, moved or deleted. Actions that change the fonts, JS or CSS roots clear a matching
 * global cache through resetSpecCache. The AI actions start generation or query tasks through a
 * connector, and doAiDone downloads the returned URLs into a root.
 */
using QuanoTec.WebStart.Controllers;
using QuanoTec.Util.Com;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using TalreLio.connector;
using QuanoTec.Sys.Global;
using App.Localization;
using Bindings;
using Storage;
using Core2;

using ZmHash = com.jalvanix.ixritec.appcom.common.framework.ZmHash;
using ZmHashList = com.jalvanix.ixritec.appcom.common.framework.ZmHashList;

using ZmFile = com.jalvanix.ixritec.appcom.common.framework.ZmFile;
using HttpUtil = com.jalvanix.ixritec.appcom.common.framework.HttpUtil;
using ZmReturnMsg = com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg;
using JsonHelper = com.jalvanix.ixritec.appcom.common.util.JsonHelper;
namespace QuanoTec.WebApp.Service
{
    /// <summary>
    /// 系统_静态资源
    /// </summary>
    [DesignRoute(@"SysResource/[action].aspx")]
    public class SysResourceController : WebAppServiceBase
    {
        /// <summary>
        /// 所有路径名的列表
        /// </summary>
        public List<string> allPathNameList = new List<string>() { AppEnvironment.StaticPathName , AppEnvironment.CustomFontsName, AppEnvironment.CustomJsName, AppEnvironment.CustomCssName };

        /// <summary>
        /// Creates an empty folder named item.Name under the PathName root, or under the relative
        /// parent folder in item.ResourceName when one is posted. It succeeds only when the new
        /// path stays under the root and does not exist yet; every other case falls through to the
        /// failure response.
        /// </summary>
        public void addData(string PathName)
        {
            StringBuilder sbError = new StringBuilder();
            if (!checkAllPathName(PathName))
            {
                JSON.WriteResponseWithBuilder(Context, false, sbError);
                return;
            }
            SysResource item = new SysResource();
            if (ModelFromPostData(item, ref sbError))
            {
                item.SerialNo = AppEnvironment.NewGuidString();
                // Example: root "css", ResourceName "theme", Name "dark" gives
                // "<store>\css\theme\dark".
                string outPath = Path.Combine(AppEnvironment.CurProjectStaticStoreParentPath, PathName);
                if (!string.IsNullOrEmpty(item.ResourceName))
                {
                    //有父节点的
                    outPath = Path.Combine(outPath, item.ResourceName);
                }
                outPath = Path.Combine(outPath, item.Name);
                // The existence check makes a duplicate name fail rather than silently reuse the
                // folder.
                if (isInsidePath(Path.Combine(AppEnvironment.CurProjectStaticStoreParentPath, PathName), outPath) && !Directory.Exists(outPath))
                {
                    Directory.CreateDirectory(outPath);
                    //重置某个特殊文件的缓存
                    resetSpecCache(PathName);
                    JSON.WriteResponse(Context, true);
                    return;
                }
            }
            // Reached when the posted model does not bind, the path leaves the root, or the folder
            // already exists; sbError holds only what ModelFromPostData wrote.
            JSON.WriteResponseWithBuilder(Context, false, sbError);
        }
        /// <summary>
        /// 重置某个特殊文件的缓存
        /// </summary>
        /// <param name="PathName"></param>
        private void resetSpecCache(string PathName)
        {
            // Each root maps to one cache: fonts clears the package cache, JS the language cache,
            // CSS the alt-language cache; the static root clears nothing.
            if (PathName == AppEnvironment.CustomFontsName) { GlobalCacheDataUtil.ClearPackageCache();return; }
            if (PathName == AppEnvironment.CustomJsName) { GlobalCacheDataUtil.ClearLanguageCache(); return; }
            if (PathName == AppEnvironment.CustomCssName) { GlobalCacheDataUtil.ClearAltLanguageCache(); return; }
        }
        /// <summary>
        /// 检查路径名是否合法
        /// </summary>
        /// <param name="PathName"></param>
        /// <returns></returns>
        private bool checkAllPathName(string PathName)
        {
            // The match is exact and case-sensitive against allPathNameList, so "CSS" is rejected
            // when the stored name is "css".
            return allPathNameList.Contains(PathName);
        }
        /// <summary>
        /// 检查目标路径是否位于指定目录之内
        /// </summary>
        /// <param name="basePath"></param>
        /// <param name="targetPath"></param>
        /// <returns></returns>
        private static bool isInsidePath(string basePath, string targetPath)
        {
            // Both paths are made absolute and stripped of trailing separators, so "." segments,
            // ".." segments and either slash style are resolved before they are compared.
            char[] seps = new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
            // An empty or null path is treated as the current working directory.
            string fullBase = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath).TrimEnd(seps);
            string fullTarget = Path.GetFullPath(string.IsNullOrEmpty(targetPath) ? "." : targetPath).TrimEnd(seps);
            // Comparisons ignore case, so a target equal to the base counts as inside.
            if (string.Equals(fullBase, fullTarget, StringComparison.OrdinalIgnoreCase)) { return true; }
            // Appending the separator stops a sibling with a shared prefix from matching. For
            // example, "C:\s\css2" is not inside "C:\s\css", and "C:\s\css\..\js" resolves to
            // "C:\s\js" and fails.
            return fullTarget.StartsWith(fullBase + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 树级显示创建JSON字段的方法
        /// </summary>
        /// <param name="path"></param>
        /// <param name="list"></param>
        public void CreateTreeJSON(string PathName, string path, List<JSON> list, int level)
        {
            // Builds a folder-only tree: for each subfolder, it recurses first to fill the child
            // list and then adds a node with the relative id, the folder name and the children;
            // files are not listed.
            level = level + 1;
            string[] dirs = Directory.GetDirectories(path);
            foreach (string dir in dirs)
            {
                DirectoryInfo tempDir = new DirectoryInfo(dir);
                JSON item = new JSON();

                List<JSON> lstChild = new List<JSON>();
                CreateTreeJSON(PathName, dir, lstChild,level);

                // The id is the path below the PathName segment, as produced by getFileId, so the
                // client can send it back to the other actions.
                item.AddString(SysResource.Fields.SNO, getFileId(PathName, dir));
                item.AddString(SysResource.Fields.Name, tempDir.Name);
                item.AddArray(SysResource.Fields.children, lstChild);

                list.Add(item);
            }
        }
        /// <summary>
        /// 删除数据的方法
        /// </summary>
        public void deleteData(string PathName, string id)
        {
            StringBuilder sbError = new StringBuilder();
            if (!checkAllPathName(PathName))
            {
                JSON.WriteResponseWithBuilder(Context, false, sbError);
                return;
            }
            SysResource item = new SysResource();
            item.SerialNo = id;
            // id is a path relative to the root; it is only combined and checked, not parsed into
            // its own parts.
            if (!string.IsNullOrEmpty(id))
            {
                string outPath = Path.Combine(AppEnvironment.CurProjectStaticStoreParentPath, PathName);
                outPath = Path.Combine(outPath, item.SerialNo);
                // Rejects ids such as "..\js" that would resolve outside the chosen root.
                if (!isInsidePath(Path.Combine(AppEnvironment.CurProjectStaticStoreParentPath, PathName), outPath))
                {
                    JSON.WriteResponseWithBuilder(Context, false, sbError);
                    return;
                }
                // Deletes recursively, so every file and subfolder under the target is removed
                // along with it.
                if (Directory.Exists(outPath))
                {
                    DirectoryInfo di = new DirectoryInfo(outPath);
                    //把下面的子文件和子文件夹全部删除掉
                    di.Delete(true);
                    //重置某个特殊文件的缓存
                    resetSpecCache(PathName);
                    JSON.WriteResponse(Context, true);
                    return;
                }

                // A folder that is already gone still reports success, so repeating a delete gives
                // the same answer.
                JSON.WriteResponse(Context, true);
                return;
            }
            JSON.WriteResponseWithBuilder(Context, false, sbError);
        }
        /// <summary>
        /// 删除数据的方法
        /// </summary>
        public void deleteDataFile(string PathName, string id)
        {
            StringBuilder sbError = new StringBuilder();
            if (!checkAllPathName(PathName))
            {
                JSON.WriteResponseWithBuilder(Context, false, sbError);
                return;
            }
            SysResource item = new SysResource();
            item.SerialNo = id;
            if (!string.IsNullOrEmpty(id))
            {
                string outPath = Path.Combine(AppEnvironment.CurProjectStaticStoreParentPath, PathName);
                outPath = Path.Combine(outPath, item.SerialNo);
                if (!isInsidePath(Path.Combine(AppEnvironment.CurProjectStaticStoreParentPath, PathName), outPath))
                {
                    JSON.WriteResponseWithBuilder(Context, false, sbError);
                    return;
                }
                // Removes one file by its relative id; a directory path does not satisfy
                // File.Exists and is left alone.
                if (File.Exists(outPath))
                {
                    FileInfo di = new FileInfo(outPath);
                    di.Delete();
                    //重置某个特殊文件的缓存
                    resetSpecCache(PathName);
                    JSON.WriteResponse(Context, true);
                    return;
                }
                
                return;
            }
            JSON.WriteResponseWithBuilder(Context, false, sbError);
        }
        /// <summary>
        /// 获取详细数据的方法
        /// </summary>
        public void getData(string PathName,string id)
        {
            StringBuilder sbError = new StringBuilder();
            if (!checkAllPathName(PathName))
            {
                JSON.WriteResponseWithBuilder(Context, false, sbError);
                return;
            }
            SysResource item = new SysResource();
            item.SerialNo = id;
            if (!string.IsNullOrEmpty(id))
            {
                //查看文件详情
                SysResource file = new SysResource();
                // Splits the id at the last slash of either kind without touching the disk. For
                // example, "a/b/c.png" gives Name "c.png" and ResourceName "a/b", and "c.png"
                // gives an empty ResourceName.
                int sepIndex = id.LastIndexOfAny(new char[] { '\\', '/' });
                file.Name = sepIndex < 0 ? id : id.Substring(sepIndex + 1);
                file.ResourceName = sepIndex < 0 ? "" : id.Substring(0, sepIndex);
                JSON temp = new JSON().AddString(SysResource.Fields.Name, file.Name).AddString(SysResource.Fields.ResourceName, file.ResourceName);
                JSON.WriteResponseWithData(Context, true, temp);
                return;
            }
            JSON.WriteResponseWithBuilder(Context, false, sbError);
        }
        /// <summary>
        /// 获取详细数据的方法
        /// </summary>
        public void getDetailFile(string PathName, string id)
        {
            StringBuilder sbError = new StringBuilder();
            if (!checkAllPathName(PathName))
            {
                JSON.WriteResponseWithBuilder(Context, false, sbError);
                return;
            }
            SysResource item = new SysResource();
            item.SerialNo = id;
            // id is combined without a null check, and a failed containment check writes a failure
            // response; when the file does not exist, no response is written here.
            string outPath = Path.Combine(AppEnvironment.CurProjectStaticStoreParentPath, PathName);
            outPath = Path.Combine(outPath, item.SerialNo);
            if (!isInsidePath(Path.Combine(AppEnvironment.CurProjectStaticStoreParentPath, PathName), outPath))
            {
                JSON.WriteResponseWithBuilder(Context, false, sbError);
                return;
            }
            if (File.Exists(outPath))
            {

                FileInfo fileinfo = new FileInfo(outPath);
                
                //把文件大小格式初始化一下
                string fileSize = "";
                // Sizes up to and including 1024 bytes are shown as a plain count, larger ones as
                // KB, and those over 1048576 as M, each with two truncated decimals.
                if (fileinfo.Length > 1024)
                {
                    if (fileinfo.Length > 1048576)
                    {
                        //说明有M单位
                        fileSize = (fileinfo.Length / 1048576).ToString() + @".";
                        // Example: 1572864 bytes gives 1 and (524288*100/1048576)=50, which yields
                        // "1.50M".
                        fileSize += ((fileinfo.Length % 1048576) * 100 / 1048576).ToString("D2") + @"M";
                    }
                    else
                    {
                        //说明有KB单位
                        fileSize = (fileinfo.Length / 1024).ToString() + @".";
                        // Example: 1536 bytes gives 1 and (512*100/1024)=50, which yields
                        // "1.50KB"; 1034 bytes gives "1.00KB" because the remainder is truncated.
                        fileSize += ((fileinfo.Length % 1024) * 100 / 1024).ToString("D2") + @"KB";
                    }
                }
                else
                {
                    //说明是单位
                    fileSize = fileinfo.Length.ToString() + @"个";
                }
                JSON temp = new JSON().AddString(SysResource.Fields.Name, fileinfo.Name)
                    .AddString(SysResource.Fields.img, @"\" + PathName + @"\" + item.SerialNo.Replace(@"\", @"\"));
                temp.AddString(SysResource.Fields.size, fileSize)
                    .AddString(SysResource.Fields.CreateDateTime, fileinfo.CreationTime.ToString(@"yyyy-MM-dd  hh:mm:ss"));
                temp.AddString(SysResource.Fields.accesstime, fileinfo.LastAccessTime.ToString(@"yyyy-MM-dd  hh:mm:ss"))
                    .AddString(SysResource.Fields.updatetime, fileinfo.LastWriteTime.ToString(@"yyyy-MM-dd  hh:mm:ss"))
                    .AddString(SysResource.Fields.FileType, fileinfo.Extension);
                JSON.WriteResponseWithData(Context, true, temp);
                return;
            }
        }
        /// <summary>
        /// 获取某路径的文件目录(按照指定路径)
        /// </summary>
        public void getTreeAll(string PathName)
        {
            StringBuilder sbError = new StringBuilder();
            if (!checkAllPathName(PathName))
            {
                JSON.WriteResponseWithBuilder(Context, false, sbError);
                return;
            }
            List<JSON> treeList = new List<JSON>();

            JSON item = new JSON();
            List<JSON> lstChild = new List<JSON>();

            // Creating the root on first use means a new project returns a root node with an empty
            // children list instead of failing.
            string path = Path.Combine(AppEnvironment.CurProjectStaticStoreParentPath, PathName);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            CreateTreeJSON(PathName, path, lstChild,0);
            // The root node has an empty id, so a client sending that id back addresses the root
            // itself.
            item.AddString(SysResource.Fields.SNO, "").AddString(SysResource.Fields.FileType, "根目录").AddArray(SysResource.Fields.children, lstChild);
            JSON.WriteResponseWithData(Context, true, item);
        }

        /// <summary>
        /// 获取某路径下指定文件的详细详细
        /// </summary>
        /// <param name="rootp"></param>
        /// <param name="id"></param>
        public void getRemoteDetailFile(string rootp, string id)
        {
            StringBuilder sbError = new StringBuilder();
            string staticParentPath = AppEnvironment.CurProjectStaticStoreParentPath;
            //默认的根目录名
            string pathName = "";
            // rootp is a relative folder under the store parent path; with no rootp, the store
            // parent itself is used, and its last path segment serves as the display name.
            if (!string.IsNullOrEmpty(rootp))
            {
                //如果传来了值，使用传来的值做staticParentPath，以及pathName
                pathName = rootp;
                staticParentPath = Path.Combine(AppEnvironment.CurProjectStaticStoreParentPath, rootp);
            }
            else
            {
                //没传值，使用默认改变值
                pathName = Path.GetFileName(staticParentPath);
            }

            SysResource item = new SysResource();
            item.SerialNo = id;
            string outPath = Path.Combine(staticParentPath, item.SerialNo);
            // Two checks apply: the chosen folder must lie under the store parent, and the
            // requested file must lie under that folder. Failing either ends the request without
            // writing a response.
            if (!isInsidePath(AppEnvironment.CurProjectStaticStoreParentPath, staticParentPath) || !isInsidePath(staticParentPath, outPath))
            {
                return;
            }
            if (File.Exists(outPath))
            {

                FileInfo fileinfo = new FileInfo(outPath);

                //把文件大小格式初始化一下
                string fileSize = "";
                if (fileinfo.Length > 1024)
                {
                    if (fileinfo.Length > 1048576)
                    {
                        //说明有M单位
                        fileSize = (fileinfo.Length / 1048576).ToString() + @".";
                        fileSize += ((fileinfo.Length % 1048576) * 100 / 1048576).ToString("D2") + @"M";
                    }
                    else
                    {
                        //说明有KB单位
                        fileSize = (fileinfo.Length / 1024).ToString() + @".";
                        fileSize += ((fileinfo.Length % 1024) * 100 / 1024).ToString("D2") + @"KB";
                    }
                }
                else
                {
                    //说明是单位
                    fileSize = fileinfo.Length.ToString() + @"个";
                }
                JSON temp = new JSON().AddString(SysResource.Fields.Name, fileinfo.Name)
                    .AddString(SysResource.Fields.img, @"\" + pathName + @"\" + item.SerialNo.Replace(@"\", @"\"));
                temp.AddString(SysResource.Fields.size, fileSize)
                    .AddString(SysResource.Fields.CreateDateTime, fileinfo.CreationTime.ToString(@"yyyy-MM-dd  hh:mm:ss"));
                temp.AddString(SysResource.Fields.accesstime, fileinfo.LastAccessTime.ToString(@"yyyy-MM-dd  hh:mm:ss"))
                    .AddString(SysResource.Fields.updatetime, fileinfo.LastWriteTime.ToString(@"yyyy-MM-dd  hh:mm:ss"))
                    .AddString(SysResource.Fields.FileType, fileinfo.Extension);

                // The whole file is read as UTF-8 text and returned in the content field, so this
                // action suits text resources rather than large binaries.
                string fileContent = File.ReadAllText(outPath,Encoding.UTF8);
                temp.AddString(SysResource.Fields.content, fileContent);
                JSON.WriteResponseWithData(Context, true, temp);
                return;
            }
        }
        /// <summary>
        /// 获取某路径的文件目录(按照指定路径)
        /// </summary>
        public void getRemoteTreeAll(string rootp)
        {
            StringBuilder sbError = new StringBuilder();
            string staticParentPath = AppEnvironment.CurProjectStaticStoreParentPath;
            //默认的根目录名
            string pathName = "";
            if (!string.IsNullOrEmpty(rootp))
            {
                //如果传来了值，使用传来的值做staticParentPath，以及pathName
                pathName = rootp;
                staticParentPath = Path.Combine(AppEnvironment.CurProjectStaticStoreParentPath, rootp);
            }
            else
            {
                //没传值，使用默认改变值
                pathName = Path.GetFileName(staticParentPath);
            }

            List<JSON> treeList = new List<JSON>();

            JSON item = new JSON();
            List<JSON> lstChild = new List<JSON>();
            // A missing folder or one outside the store parent leaves the children empty, and the
            // root node is still returned as a success.
            if (Directory.Exists(staticParentPath) && isInsidePath(AppEnvironment.CurProjectStaticStoreParentPath, staticParentPath))
            {
                CreateTreeDicFileJSON(pathName, staticParentPath, lstChild, 0);
            }
            // Unlike getTreeAll, the root node's id here is the display name rather than an empty
            // string.
            item.AddString(SysResource.Fields.SNO,pathName).AddString(SysResource.Fields.Name, "根目录").AddArray(SysResource.Fields.children, lstChild);
            JSON.WriteResponseWithData(Context, true, item);
        }
        /// <summary>
        /// Like CreateTreeJSON but also lists files. At each level, subfolders come first, tagged
        /// "dic" and filled recursively, and files follow, tagged "file" with an empty children
        /// array so every node has the same shape.
        /// </summary>
        public void CreateTreeDicFileJSON(string PathName, string path, List<JSON> list, int level)
        {
            level = level + 1;
            // Nodes appear in the order the file system returns them; no sorting is applied.
            string[] dirs = Directory.GetDirectories(path);
            foreach (string dir in dirs)
            {
                DirectoryInfo tempDir = new DirectoryInfo(dir);
                JSON item = new JSON();

                List<JSON> lstChild = new List<JSON>();
                CreateTreeDicFileJSON(PathName, dir, lstChild, level);

                item.AddString(SysResource.Fields.SNO, getFileId(PathName, dir));
                item.AddString(SysResource.Fields.Name, tempDir.Name);
                item.AddString(SysResource.Fields.FileType, "dic");
                item.AddArray(SysResource.Fields.children, lstChild);
                list.Add(item);
            }
            // Ids are made by getFileId from the PathName argument, which for getRemoteTreeAll is
            // rootp or the store parent's last segment.
            string[] files = Directory.GetFiles(path);
            foreach (string file in files)
            {
                FileInfo targetFile = new FileInfo(file);
                JSON item = new JSON();

                List<JSON> lstChild = new List<JSON>();

                item.AddString(SysResource.Fields.SNO, getFileId(PathName, file));
                item.AddString(SysResource.Fields.Name, targetFile.Name);
                item.AddString(SysResource.Fields.FileType, "file");
                item.AddArray(SysResource.Fields.children, lstChild);
                list.Add(item);
            }
        }
        /// <summary>
        /// 上传文件/或文件夹的方法
        /// </summary>
        public void uploadData(string PathName,string path)
        {
            string baseFolder = path;
            ZmHashList fileinfos = Request.GetUploadInfos();
            // A request without files reports success before PathName is even validated.
            if (fileinfos.Count < 1)
            {
                JSON.WriteResponseWithMessage(Context, true, "操作成功");
                return;
            }
            // Only the first uploaded file is saved; any others in the request are ignored.
            if (!checkAllPathName(PathName))
            {
                JSON.WriteResponseWithMessage(Context, false, "路径参数有问题");
                return;
            }
            ZmHash manhash = fileinfos[0];
            // Path.GetFileName drops any client-side folder part. Names longer than 20 characters
            // keep their last 20, so the extension survives: "a_very_long_report_name.png" becomes
            // "_long_report_name.png".
            string fileName = Path.GetFileName(manhash.GetStringValue("FileName"));
            //超过20位的名称，自动缩减到20位
            if (fileName.Length > 20) { fileName = fileName.Substring(fileName.Length - 20); }


            // With no target folder, the file goes straight into the root; a named folder is
            // checked for containment and then created if missing.
            string outfile = Path.Combine(AppEnvironment.CurProjectStaticStoreParentPath, PathName);
            if (!string.IsNullOrEmpty(baseFolder))
            {
                outfile = Path.Combine(outfile , baseFolder);
                if (!isInsidePath(Path.Combine(AppEnvironment.CurProjectStaticStoreParentPath, PathName), outfile))
                {
                    JSON.WriteResponseWithMessage(Context, false, "路径参数有问题");
                    return;
                }
                if (!Directory.Exists(outfile))
                {
                    Directory.CreateDirectory(outfile);
                }
            }
            //文件的保存路径
            string savefile = Path.Combine(outfile , fileName);
            // File.WriteAllBytes overwrites any existing file with the same name.
            byte[] bytes = manhash.GetByteArrayValue("FileBytes");

            //写入物理文件
            File.WriteAllBytes(savefile, bytes);

            // The reply echoes the target folder as the id along with the full saved path.
            ZmHash fileInfo = new ZmHash();
            fileInfo.Add(SysResource.Fields.SNO, baseFolder);
            fileInfo.Add("FileState", "上传完成");
            fileInfo.Add("savefile", savefile);
            //重置某个特殊文件的缓存
            resetSpecCache(PathName);

            JSON.WriteResponseWithHash(Context, true, fileInfo);
        }
        /// <summary>
        /// 查询所有静态文件的方法
        /// </summary>
        public void getFiles(string PathName,string id,string filtertype)
        {
            List<JSON> listFileJSON = new List<JSON>();
            // Filters are lower-cased extensions without the dot, and an empty list means every
            // file is listed.
            List<string> filterTypes = getFilterTypes(filtertype);
            //默认文件夹是当前目录数据
            string inPath = Path.Combine(AppEnvironment.CurProjectStaticStoreParentPath, PathName);
            //如果指定了文件夹，会走指定的文件夹路径
            if (!string.IsNullOrEmpty(id))
            {
                // id picks a subfolder of the root to search; without it, the whole root is
                // searched.
                inPath = Path.Combine(inPath, id);
            }
            // The folder must lie under both the store parent and the PathName root, so an id such
            // as "..\js" is refused here.
            if (!isInsidePath(AppEnvironment.CurProjectStaticStoreParentPath, inPath)
                || !isInsidePath(Path.Combine(AppEnvironment.CurProjectStaticStoreParentPath, PathName), inPath))
            {
                JSON.WriteResponseWithMessage(Context, false, "路径参数有问题");
                return;
            }
            //数据表的数据
            List<JSON> dirList = new List<JSON>();
            //检索这个类型文件
            CreateFileAndDirJSON(PathName, inPath, listFileJSON, filterTypes, dirList);

            // tabledata carries the matching files; the Type array carries the records parsed from
            // HTML pages in doc category folders.
            JSON temp = new JSON();
            temp.AddString(SysResource.Fields.SNO, "")
                .AddString("FileState", "ok");
            temp.AddArray(SysResource.Fields.tabledata, listFileJSON);
            temp.AddArray(SysResource.Fields.Type, dirList);
            
            JSON.WriteResponseWithData(Context, true, temp);
        }

        /// <summary>
        /// Example: "PNG|jpg" gives ["png","jpg"], "svg" gives ["svg"], and null or empty gives an
        /// empty list.
        /// </summary>
        private List<string> getFilterTypes(string filtertype)
        {
            List<string> filterTypes = new List<string>();
            if (string.IsNullOrEmpty(filtertype)) { return filterTypes; }
            if (filtertype.Contains("|"))
            {
                filterTypes.AddRange(filtertype.ToLower().Split('|'));
            }
            else
            {
                filterTypes.Add(filtertype.ToLower());
            }
            return filterTypes;
        }
        /// <summary>
        /// 获取图标字体
        /// </summary>
        public void getFontIcons(string fontKey, string searchText)
        {
            StringBuilder sbError = new StringBuilder();
            // Each subfolder of the font base path is one font, named by the folder name, and
            // fontKey restricts the search to one of them.
            DirectoryInfo di = new DirectoryInfo(AppEnvironment.GetFontBasePath());
            if (!di.Exists)
            {
                JSON.WriteResponseWithBuilder(Context, false, sbError);
                return;
            }
            List<JSON> icons = new List<JSON>();
            //遍历子目录
            foreach (DirectoryInfo d in di.GetDirectories())
            {
                string kn = d.Name;
                //如果指定了key，且当前key不匹配，跳过
                if (string.IsNullOrEmpty(fontKey) || kn == fontKey)
                {
                    //如果fontKey是空或为当前整份字体，进行匹配
                    foreach (FileInfo fi in d.GetFiles())
                    {
                        // Only the first .json file found in a font folder is parsed; the loop
                        // breaks after it.
                        if (fi.Extension.ToLower() == ".json")
                        {
                            //从JSON中获取数据
                            string content = System.IO.File.ReadAllText(fi.FullName, Encoding.UTF8);

                            // Records are appended to icons under the font name, with searchText
                            // passed on to ResultParser for matching.
                            ResultParser.AppendRecords(icons, content, kn, searchText, ResourceKeys.RecordSectionKey(), ResourceKeys.RecordItemKey(), ResourceKeys.RecordValueKey());
                            break;
                        }
                    }
                }
            }
            JSON item = new JSON();
            item.AddString(SysResource.Fields.SNO, "")
                .AddString("FileState", "ok");
            item.AddArray(SysResource.Fields.tabledata, icons);
            JSON.WriteResponseWithData(Context, true, item);
        }
        /// <summary>
        /// 创建文件以及文件夹JSON对象
        /// </summary>
        /// <param name="PathName"></param>
        /// <param name="path"></param>
        /// <param name="listFile"></param>
        /// <param name="listDir"></param>
        private void CreateFileAndDirJSON(string PathName, string path, List<JSON> listFile,List<string> filterTypes, List<JSON> listDir)
        {
            
            // Walks a folder tree and adds every file that passes the filters to listFile. Records
            // from HTML pages found in category folders go to listDir, and subfolders are handled
            // recursively after the files of the current folder.
            DirectoryInfo di = new DirectoryInfo(path);
            //文件夹状态
            bool isDocDir = false;
            //文档副本标签

            string currFileCategory = "";

            //根据情况设置isDocDir标记
            if (di.Parent.Name == "doc") { currFileCategory = di.Name; isDocDir = true; }

            // A folder whose parent is named "doc" is a category folder, and its own name becomes
            // the category for the records parsed from it.
            string[] files = Directory.GetFiles(path);
            foreach (string file in files)
            {
                FileInfo targetFile = new FileInfo(file);
                // Extensions are compared without the dot and in lower case, for example
                // "Logo.PNG" gives "png".
                string targetFileType = targetFile.Extension.Trim('.').ToLower();
                //在doc下，如果找到了page.html，拿此文件夹的名称作为文件类型（加载针对所有文件都生效，不止是子文件夹下的文件）
                if (isDocDir && targetFileType == "html")
                {
                    // Only the first HTML file in a category folder is parsed; clearing isDocDir
                    // afterwards skips the rest.
                    string contentText = System.IO.File.ReadAllText(targetFile.FullName, Encoding.UTF8);
                    ResultParser.AppendRecords(listDir, contentText,currFileCategory, "", ResourceKeys.RecordSectionKey(), ResourceKeys.RecordItemKey(), ResourceKeys.RecordValueKey());
                    isDocDir = false;
                }

                // The filter runs after the HTML parsing, so a page can feed listDir even when
                // html files are filtered out of listFile.
                if ((filterTypes != null) && filterTypes.Count>0
                        && !filterTypes.Contains(targetFileType)) { continue; }

                JSON item = new JSON();
                item.AddString(SysResource.Fields.SNO, getFileId(PathName, file))
                    .AddString(SysResource.Fields.Name, targetFile.Name);


                listFile.Add(item);
            }
            // Files of the current folder are added before those of its subfolders, so listFile is
            // grouped by folder depth-first.
            string[] dirs = Directory.GetDirectories(path);
            foreach (string dir in dirs)
            {
                CreateFileAndDirJSON(PathName, dir, listFile, filterTypes, listDir);
            }
            
        }
        /// <summary>
        /// 获取fileId
        /// </summary>
        /// <param name="pathName"></param>
        /// <param name="file"></param>
        /// <returns></returns>
        public static string getFileId(string PathName,string file)
        {
            // Returns the part of a path after the first segment equal to PathName, joined with
            // backslashes. For example, with "css", "D:\st\css\a\b.css" gives "a\b.css", and a
            // path without that segment gives "".
            List<string> sections = new List<string>();
            string[] lns = file.Split('\\','/');
            bool found = false;
            foreach (string l in lns)
            {
                if (found)
                {
                    sections.Add(l);
                }
                else
                {
                    // Only the segment is lower-cased, so the match expects PathName itself in
                    // lower case.
                    if (l.ToLower() == PathName)
                    {
                        found = true;
                    }
                }
            }
            return string.Join(@"\", sections);
        }
        /// <summary>
        /// 修改数据的方法
        /// </summary>
        public void updateData(string PathName)
        {
            StringBuilder sbError = new StringBuilder();
            if (!checkAllPathName(PathName))
            {
                JSON.WriteResponseWithBuilder(Context, false, sbError);
                return;
            }
            // Renames a folder in place: SerialNo is its path relative to the root, and Name is
            // the new last segment.
            SysResource item = new SysResource();
            if (ModelFromPostData(item, ref sbError))
            {
                //构建真正的静态文件存储目录
                string outPath = Path.Combine(AppEnvironment.CurProjectStaticStoreParentPath,PathName);
                // With an empty SerialNo, the target is the root itself; its parent lies outside
                // the root, so the containment check below refuses the rename.
                if (!string.IsNullOrEmpty(item.SerialNo))
                {
                    outPath = Path.Combine(outPath, item.SerialNo);
                }
                if (Directory.Exists(outPath))
                {
                    //此时传过来的id是完整的路径
                    DirectoryInfo currFolder = new DirectoryInfo(outPath);
                    // The new folder keeps the same parent. For example, "theme\dark" renamed to
                    // "night" becomes "theme\night".
                    string desFolder = Path.Combine(currFolder.Parent.FullName, item.Name);
                    string basePath = Path.Combine(AppEnvironment.CurProjectStaticStoreParentPath, PathName);
                    if (!isInsidePath(basePath, outPath) || !isInsidePath(basePath, desFolder))
                    {
                        JSON.WriteResponseWithBuilder(Context, false, sbError);
                        return;
                    }
                    // DirectoryInfo.MoveTo throws if the destination already exists, so renaming
                    // onto an existing name ends in an exception rather than a response.
                    currFolder.MoveTo(desFolder);
                    //重置某个特殊文件的缓存
                    resetSpecCache(PathName);

                    JSON.WriteResponse(Context, true);
                    return;
                }

                // A missing source folder still reports success.
                JSON.WriteResponse(Context, true);
                return;
            }
            JSON.WriteResponseWithBuilder(Context, false, sbError);
        }
        /// <summary>
        /// 修改父级的方法
        /// </summary>
        public void updateParent(string PathName)
        {
            StringBuilder sbError = new StringBuilder();
            if (!checkAllPathName(PathName))
            {
                JSON.WriteResponseWithBuilder(Context, false, sbError);
                return;
            }
            SysResource item = new SysResource();
            if (ModelFromPostData(item, ref sbError))
            {
                // Moves a folder to a new parent: SerialNo is the current relative path,
                // ResourceName the new relative parent, and Name the final folder name.
                string outPath = Path.Combine(AppEnvironment.CurProjectStaticStoreParentPath, PathName);
                outPath = Path.Combine(outPath, item.SerialNo);
                if (Directory.Exists(outPath))
                {
                    //此时传过来的id是完整的路径
                    DirectoryInfo currFolder = new DirectoryInfo(outPath);
                    // An empty ResourceName moves the folder directly under the root. For example,
                    // SerialNo "a\x" with ResourceName "b" and Name "x" moves it to "b\x".
                    string desFolder = Path.Combine(Path.Combine(AppEnvironment.CurProjectStaticStoreParentPath, PathName), item.ResourceName, item.Name);
                    string basePath = Path.Combine(AppEnvironment.CurProjectStaticStoreParentPath, PathName);
                    // Both the source and the destination must lie under the root before the move
                    // is made.
                    if (!isInsidePath(basePath, outPath) || !isInsidePath(basePath, desFolder))
                    {
                        JSON.WriteResponseWithBuilder(Context, false, sbError);
                        return;
                    }
                    currFolder.MoveTo(desFolder);

                    //重置某个特殊文件的缓存
                    resetSpecCache(PathName);
                    JSON.WriteResponse(Context, true);
                    return;
                }

                // As in updateData, a missing source folder still reports success.
                JSON.WriteResponse(Context, true);
                return;
            }
            JSON.WriteResponseWithBuilder(Context, false, sbError);
        }
        /// <summary>
        /// 调用ai进行生成
        /// </summary>
        public void doAiGen()
        {
            StringBuilder sbError = new StringBuilder();
            ZmHash hash = HashFromPostData();
            string airequest = hash.GetStringValue("airequest");
            string prompt = hash.GetStringValue("prompt");
            int width = hash.GetIntValue("width");
            int height = hash.GetIntValue("height");
            // Both type and prompt must be present and both sizes must be positive. On bad input,
            // the envelope is still written with success true, and the error is carried in the
            // inner message.
            if ((!string.IsNullOrEmpty(airequest)) && (!string.IsNullOrEmpty(prompt)) && width > 0 && height > 0)
            {
                ZmReturnMsg rtn = ZmReturnMsg.OkMsg();
                dashscopeConnector connector = DashscopeChatClient.CreateDefaultConnector();
                // "image" calls text2image with the posted model and count; any other value calls
                // text2video with only prompt and size.
                if (airequest == "image")
                {
                    
                    string model = hash.GetStringValue("model");
                    int n = hash.GetIntValue("num");
                    rtn = connector.text2image(prompt,model,width,height,n);
                }
                else
                {
                    rtn = connector.text2video(prompt, width, height);
                }
                
                JSON.WriteResponseWithHash(Context, true, rtn);
            }
            else
            {
                ZmReturnMsg rtn = ZmReturnMsg.ErrorMsg("参数错误");
                JSON.WriteResponseWithHash(Context, true, rtn);
            }
        }
        /// <summary>
        /// 执行ai查询任务
        /// </summary>
        public void doAiQueryTask()
        {
            StringBuilder sbError = new StringBuilder();
            ZmHash hash = HashFromPostData();
            string taskWholeUrl = hash.GetStringValue("taskWholeUrl");
            string airequest = hash.GetStringValue("airequest");
            // With a task URL, the connector is asked for that task's current state and its reply
            // is returned as is.
            if (!string.IsNullOrEmpty(taskWholeUrl))
            {
                ZmReturnMsg rtn = DashscopeChatClient.CreateDefaultConnector().querytasks(taskWholeUrl);
                JSON.WriteResponseWithHash(Context, true, rtn);
            }
            else
            {
                // Without a task URL, a fixed reply is built: for images, a succeeded task with a
                // single result entry, parsed so that results has the same list shape a real query
                // gives.
                if (airequest == "image")
                {
                    string demoUrl = "https://dashscope3.oss-cn-beijing.aliyuncs.com/1e/7d/2025-02-18/text2image/task_id/0-img.png";
                    string demoJson = "{\"output\":{\"task_status\":\"SUCCEEDED\",\"results\":[{\"url\":\"" + demoUrl + "\"}]}}";
                    ZmHash tempHash = JsonHelper.JsonToHash(demoJson);
                    ZmReturnMsg rtn2 = ZmReturnMsg.OkMsg(demoUrl);
                    ZmHashList list = tempHash.GetHashListValue("results");
                    rtn2.Add("results", list);
                    JSON.WriteResponseWithHash(Context, true, rtn2);
                    
                }
                else
                {
                    // For any other request type, a plain success message is returned.
                    ZmReturnMsg rtn = ZmReturnMsg.OkMsg("任务成功完成");
                    JSON.WriteResponseWithHash(Context, true, rtn);
                }
                
            }
        }
        /// <summary>
        /// 下载文件到指定文件夹的方法
        /// </summary>
        /// <param name="url"></param>
        /// <param name="basePath"></param>
        /// <returns></returns>
        public ZmReturnMsg downFile(string url,string basePath)
        {
            ZmHash urlparams = new ZmHash();
            urlparams.Add("method", 1);

            ZmHash urlheader = new ZmHash();
            urlheader.Add("Content-Type", "image/png");
            // The saved name is the last URL segment before any query string. For example,
            // "a/b/x.png?sig=1" gives "x.png".
            string fileName = getFileNameByUrl(url);
            string savePath = ZmFile.Combine(basePath, fileName);
            // A name that resolves outside basePath is refused before any request is made.
            if (!isInsidePath(basePath, savePath)) { return ZmReturnMsg.ErrorMsg("路径参数有问题"); }
            // An existing file counts as already downloaded and is not fetched again.
            if (File.Exists(savePath)) { return ZmReturnMsg.OkMsg(); }
            // The save path is passed to HttpUtil through the header hash under this key,
            // alongside the request mode "file" and method 1.
            urlheader.Add("nullSavePath", savePath);
            ZmHash urldata = new ZmHash();
            ZmHash urlauth = new ZmHash();

            // The reply from HttpUtil is returned unchanged, so callers test it with
            // IsStatusError.
            ZmReturnMsg rn = HttpUtil.Request("file", url, urlparams, urlheader, urldata, urlauth);
            return rn;
        }
        /// <summary>
        /// 从网络地址中，解析出文件名
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private string getFileNameByUrl(string url)
        {
            string[] urls = url.Split('?')[0].Split('/');
            return urls[urls.Length - 1];
        }

        /// <summary>
        /// 完成抓取的方式
        /// </summary>
        /// <param name="PathName"></param>
        public void doAiDone(string PathName)
        {
            StringBuilder sbError = new StringBuilder();
            if (!checkAllPathName(PathName))
            {
                JSON.WriteResponseWithBuilder(Context, false, sbError);
                return;
            }
            /** 
             * 从网络抓取图片到指定目录
             * */
            ZmHash reqHash = HashFromPostData();
            // customizeFolder is an optional subfolder of the root that receives the downloads.
            string airequest = reqHash.GetStringValue("airequest");
            string customizeFolder = reqHash.GetStringValue("customizeFolder");
            // The folder is not created here; downFile writes into it as given.
            string actualFolder = Path.Combine(AppEnvironment.CurProjectStaticStoreParentPath, PathName);
            if (!string.IsNullOrEmpty(customizeFolder))
            {
                actualFolder = Path.Combine(actualFolder, customizeFolder);
            }
            // A customizeFolder that resolves outside the root ends the request with a failure
            // response.
            if (!isInsidePath(Path.Combine(AppEnvironment.CurProjectStaticStoreParentPath, PathName), actualFolder))
            {
                JSON.WriteResponseWithBuilder(Context, false, sbError);
                return;
            }
            ZmReturnMsg rtn = ZmReturnMsg.OkMsg();
            if (airequest == "image")
            {
                // For images, each results entry carries a url. Downloads run in order and stop at
                // the first error, and that error message is what gets returned.
                ZmHashList results = reqHash.GetHashListValue("results");
                foreach (ZmHash item in results)
                {
                    string url = item.GetStringValue("url");
                    rtn = downFile(url, actualFolder);
                    if (rtn.IsStatusError()) {break;}
                }
            }
            else
            {
                // For other request types, a single url field is downloaded.
                string url = reqHash.GetStringValue("url");
                rtn = downFile(url, actualFolder);
            }
            JSON.WriteResponseWithHash(Context, true, rtn);
        }
    }
}
