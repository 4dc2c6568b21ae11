/*
 * Copies or moves directory trees file by file and answers small questions about strings, objects,
 * types and files. CopyDirectory and MoveDirectory both delegate to CopyOrMoveDirectory, which
 * handles the files of one folder and then recurses into each subfolder with the same options. A
 * caller-owned StringBuilder collects messages across the recursion. When a source folder is
 * missing, a message is appended there and nothing is thrown. isBomHeader reads the first three
 * bytes of a file and checks them against the UTF-8 byte order mark.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace QuanoTec.Util.Com
{
    public class Utility
    {

        /// <summary>
        /// Compares upper-cased forms, so list ["abc"] with val "ABC" gives "ABC" == "ABC" and
        /// returns true; a null list throws.
        /// </summary>
        public static bool ContainStringNoCase(List<string> list, string val)
        {
            string upperVal = val?.ToUpper();
            foreach (string li in list)
            {
                // Null or empty entries are compared without case folding, so a null val matches
                // only a null entry and "" matches only "".
                bool isNullLi = string.IsNullOrEmpty(li);
                if (isNullLi)
                {
                    if (upperVal == li)
                    {
                        return true;
                    }
                }
                else if (li.ToUpper() == upperVal)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsNotNull(object? data)
        {
            return data != null;
        }

        /// <summary>
        /// Searches only the assembly that contains Utility, returns null when no type has that
        /// full name, and returns only properties declared on the type itself, not inherited ones.
        /// </summary>
        public static IEnumerable<PropertyInfo>? GetThisTypeProperties(string fullName)
        {
            Type modeType = typeof(Utility).Assembly.GetType(fullName);
            if (modeType == null) return null;
            return modeType.GetTypeInfo().DeclaredProperties;
        }

        public static bool IsNull(object? data)
        {
            return data == null;
        }
        /// <summary>
        /// EF BB BF is the UTF-8 byte order mark; arrays shorter than three bytes return false.
        /// </summary>
        public static bool isBomHeader(byte[] bs)
        {
            if (bs.Length >= 3 && bs[0] == 0xEF && bs[1] == 0xBB && bs[2] == 0xBF)
            {
                return true;
            }
            return false;
        }
        public static bool isBomHeader(string file)
        {
            using (var fs = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                var src = new byte[3];
                // A file shorter than three bytes returns false; a missing file makes the
                // FileStream constructor throw.
                if (fs.Read(src, 0, 3) < 3) return false;
                return isBomHeader(src);
            }
        }

        /// <summary>
        /// Moves only ".cs" files without overwriting existing targets, skipping any file whose
        /// destination folder path contains "\config\".
        /// </summary>
        public static void TestMoveCsFiles()
        {
            string sourceDirPath = @"F:\h2mig\Temp\github版本\GitHubAllRep\jsondb\realJson\QuanoTec.Toolkit-\MyDbData\JsonDbClassic\Zf7Json - 副本";//是要复制或剪切的文件目录
            string saveDirPath = @"F:\h2mig\Temp\github版本\GitHubAllRep\jsondb\realJson\QuanoTec.Toolkit-\MyDbData\JsonDbClassic\Zf7Json";//目标位置
            StringBuilder sbr = new StringBuilder();
            Func<string, string, string> delGetDstPath = null;
            // The first argument is the destination folder, not the source folder; returning true
            // excludes the file.
            MoveDirectory(sourceDirPath, saveDirPath, sbr, false, delGetDstPath, (p1, p2) =>
            {
                if (p1.Contains(@"\config\"))
                {
                    return true;
                }

                if (!p2.EndsWith(".cs"))
                {
                    return true;
                }
                return false;
            });
        }

        /// <summary>
        /// 复制文件夹及文件
        /// </summary>
        /// <param name="sourceDirPath">源文件夹路径</param>
        /// <param name="saveDirPath">复制到的新路径</param>
        /// <param name="isFocusCopy">文件存在的时候是否强制复制</param>
        /// <param name="delExcludeFiles">排除文件，需要排除的返回true</param>
        /// <param name="exts">"ex1", "ex2", ...,小写不带点</param>
        public static void CopyDirectory(string sourceDirPath, String saveDirPath, StringBuilder sbrMsg, bool isFocusCopy = false, Func<string, string, string>? delGetDstPath = null, Func<string, string, bool>? delExcludeFiles = null, params string[]? exts)
        {
            // Passes null for the folder filter, so this path never excludes subfolders.
            CopyOrMoveDirectory(sourceDirPath, saveDirPath, sbrMsg, false, isFocusCopy, delGetDstPath, delExcludeFiles, null, exts);
        }
        /// <summary>
        /// 剪切文件夹及文件
        /// </summary>
        /// <param name="sourceDirPath">源文件夹路径</param>
        /// <param name="saveDirPath">复制到的新路径</param>
        /// <param name="isFocusCopy">文件存在的时候是否强制剪切</param>
        /// <param name="delExcludeFiles">排除文件，需要排除的返回true</param>
        /// <param name="exts">"ex1", "ex2", ...,小写不带点</param>
        public static void MoveDirectory(string sourceDirPath, String saveDirPath, StringBuilder sbrMsg, bool isFocusCopy = false, Func<string, string, string>? delGetDstPath = null, Func<string, string, bool>? delExcludeFiles = null, params string[]? exts)
        {
            CopyOrMoveDirectory(sourceDirPath, saveDirPath, sbrMsg, true, isFocusCopy, delGetDstPath, delExcludeFiles, null, exts);
        }

        /// <summary>
        /// 复制或剪切文件夹及文件
        /// </summary>
        /// <param name="sourceDirPath">源文件夹路径</param>
        /// <param name="saveDirPath">复制到的新路径</param>
        /// <param name="isMove">是剪切还是复制</param>
        /// <param name="isFocusCopy">复制的时候文件存在的时候是否强制复制</param>
        /// <param name="delExcludeFiles">排除文件，需要排除的返回true</param>
        /// <param name="delExcludeDirs">排除文件夹，需要排除的返回true</param>
        /// <param name="exts">"ex1", "ex2", ...,小写不带点</param>
        public static void CopyOrMoveDirectory(string sourceDirPath, String saveDirPath, StringBuilder sbrMsg, bool isMove, bool isFocusCopy = false, Func<string, string, string>? delGetDstPath = null, Func<string, string, bool>? delExcludeFiles = null, Func<string, string, bool>? delExcludeDirs = null, params string[]? exts)
        {
            // A missing source is reported through sbrMsg and the call returns without creating
            // anything.
            if (!Directory.Exists(sourceDirPath))
            {
                sbrMsg.AppendLine(Yuyan.Instance.sys_dir_notexist + sourceDirPath);
                return;
            }
            if (!Directory.Exists(saveDirPath))
            {
                Directory.CreateDirectory(saveDirPath);
            }
            foreach (string itemFile in Directory.GetFiles(sourceDirPath))
            {
                FileInfo idiFileInfo = new FileInfo(itemFile);
                if (exts != null && exts.Length > 0)
                {
                    // Both sides are lower-cased and stripped of dots, so "Foo.CS" gives "cs" and
                    // matches an entry ".cs" or "CS"; a file with no extension gives "".
                    var idiExt = idiFileInfo.Extension.ToLower().Trim().Trim('.');
                    bool isHeadCopy = false;
                    foreach (string hasext in exts)
                    {
                        var hasExtName = hasext.ToLower().Trim().Trim('.');
                        if (idiExt == hasExtName)
                        {
                            isHeadCopy = true;
                            break;
                        }
                    }
                    if (!isHeadCopy)
                    {
                        continue;
                    }
                }
                // The default target keeps the file name under saveDirPath.
                string dstFileName = saveDirPath + Path.DirectorySeparatorChar + Path.GetFileName(itemFile);
                // The exclusion check runs after the extension filter, so it sees only files that
                // passed it.
                if (delExcludeFiles != null && delExcludeFiles(saveDirPath, Path.GetFileName(itemFile))) continue;
                if (delGetDstPath != null)
                {
                    // The returned path replaces the default target entirely, with the same
                    // arguments the exclusion callback gets.
                    dstFileName = delGetDstPath(saveDirPath, Path.GetFileName(itemFile));
                }
                
                // An existing target is skipped unless isFocusCopy is set, in which case the
                // overwrite flag lets it be replaced.
                if (!File.Exists(dstFileName) || isFocusCopy)
                {
                    if (isMove)
                    {
                        idiFileInfo.MoveTo(dstFileName, true);
                    }
                    else
                    {
                        idiFileInfo.CopyTo(dstFileName, true);
                    }
                }
            }
            // Only files are moved, so in move mode the source folders remain, emptied of the
            // moved files.
            foreach (string itemDir in Directory.GetDirectories(sourceDirPath))
            {
                var dirName = Path.GetFileName(itemDir);
                // The folder filter gets the full source subfolder path and its bare name.
                if (delExcludeDirs != null && delExcludeDirs(itemDir, dirName)) continue;
                CopyOrMoveDirectory(itemDir, saveDirPath + Path.DirectorySeparatorChar + dirName, sbrMsg, isMove, isFocusCopy, delGetDstPath, delExcludeFiles, delExcludeDirs, exts);//递归
            }
        }
    }
}
