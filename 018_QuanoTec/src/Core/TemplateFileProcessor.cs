/*
 * Copies a directory tree while rewriting paths and, for chosen file types, the file contents.
 * Process clears the error log and walks recursively from TargetRoot. Every directory path, file
 * path and content line passes through generDirectContent, which swaps TargetRoot for SourceRoot,
 * applies the Replacements tokens and then the optional PathMapper. For each file, a true
 * ContentFilter callback or an ignored directory forces a plain copy, a listed extension sends the
 * file through ReplaceInFile for line-by-line rewriting, and anything else is copied. An error on
 * a single file is appended to log4debugstr and the walk goes on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using QuanoTec.Util.Com;
using ResourceKeys = Core2.ResourceKeys;

namespace Core
{
    internal class TemplateFileProcessor
    {
        #region 属性

        /// <summary>
        /// 需要替换的内容
        /// </summary>
        internal Dictionary<string, string> Replacements
        {
            get; set;
        }

        internal string SourceRoot
        {
            get; set;
        }

        internal string TargetRoot
        {
            get; set;
        }

        /// <summary>
        /// Called with this processor and a directory path; true marks the directory as ignored, so
        /// its files are copied without content rewriting.
        /// </summary>
        internal PathMatcher FileFilter
        {
            get; set;
        }

        /// <summary>
        /// Called for each file before the extension check; true forces a plain copy even for
        /// extensions that would otherwise be rewritten.
        /// </summary>
        internal ValidationCheck ContentFilter
        {
            get; set;
        }

        /// <summary>
        /// The last step of generDirectContent, applied to paths and content lines alike; when null
        /// it is skipped.
        /// </summary>
        internal StringTransform PathMapper
        {
            get; set;
        }

        /// <summary>
        /// 一旦发生异常将错误信息放入log4debugstr
        /// </summary>
        StringBuilder log4debugstr = new StringBuilder();

        #endregion

        internal TemplateFileProcessor()
        {

        }

        /// <summary>
        /// 开始
        /// </summary>
        internal void Process()
        {
            // A new builder per run drops messages from earlier runs; each failed file later adds
            // its path followed directly by the exception message, with no separator.
            log4debugstr = new StringBuilder();

            copyDir(TargetRoot);
        }

        /// <summary>
        /// 字符替换
        /// </summary>
        /// <param name="str"></param>
        /// <param name="replaceDictionary"></param>
        /// <returns></returns>
        internal static string ReplaceTokens(string str, Dictionary<string, string> replaceDictionary)
        {
            // Null or empty input is returned unchanged. Otherwise keys are replaced in dictionary
            // enumeration order, so later keys also see text produced by earlier ones: with A→B
            // and then B→C, "A" ends as "C". string.Replace throws ArgumentException for an empty
            // key.
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }
            if (replaceDictionary != null && replaceDictionary.Count > 0)
            {
                foreach (string key in replaceDictionary.Keys)
                {
                    str = str.Replace(key, replaceDictionary[key]);
                }
            }
            return str;
        }

        /// <summary>
        /// 字符替换
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string generDirectContent(string str)
        {
            // Used for directory paths, file paths and every rewritten line, so token replacement
            // and PathMapper act on content as well as on names.
            string orgStr = str;
            orgStr = orgStr.Replace(TargetRoot, SourceRoot);
            orgStr = ReplaceTokens(orgStr, Replacements);

            if (PathMapper != null)
            {
                orgStr = PathMapper(orgStr);
            }

            return orgStr;
        }

        /// <summary>
        /// 复制 sourcePath 路径下的文件
        /// </summary>
        /// <param name="sourcePath">被复制的文件夹路径</param>
        private void copyDir(string sourcePath)
        {
            // Computed once per directory and applied to all of its files; each subdirectory
            // computes its own flag.
            bool ignorePath = checkIgnorePath(sourcePath);

            // Errors here and in CreateDirectory fall outside the per-file try, so they stop the
            // whole walk.
            string[] files = Directory.GetFiles(sourcePath);

            string targetPath = generDirectContent(sourcePath);

            if (!Directory.Exists(targetPath))
            {
                Directory.CreateDirectory(targetPath);
            }

            foreach (string f in files)
            {
                try
                {
                    FileInfo fileInfo = new FileInfo(f);
                    // FileInfo.Extension includes the leading dot, and it is lowercased before
                    // being compared with the ResourceKeys values below.
                    string fileExt = fileInfo.Extension.ToLower();

                    var billFix = onCopyFileBeforeNoneEmpty(sourcePath, ignorePath, f, fileInfo.Name, fileExt);
                    if (billFix)
                    {
                        DoCopy(f);
                    }
                    else if (ignorePath)
                    {
                        DoCopy(f);
                    }
                    else if (fileExt == ResourceKeys.auns() || fileExt == ResourceKeys.avmy()
                            || fileExt == ResourceKeys.avmz() || fileExt == ResourceKeys.auov()
                            || fileExt == ResourceKeys.avna() || fileExt == ResourceKeys.avnb()
                            || fileExt == ResourceKeys.avnc() || fileExt == ResourceKeys.apxg()
                            || fileExt == ResourceKeys.aqxo() || fileExt == ResourceKeys.avnd()
                            || fileExt == ResourceKeys.avne()
                            || fileExt == ResourceKeys.ajmz()
                            || fileExt == ResourceKeys.ajna()
                            || fileExt == ResourceKeys.ajnl()
                            || fileExt == ResourceKeys.ajma()
                            || fileExt == ResourceKeys.avnf()
                            || fileExt == ResourceKeys.avng()
                            || fileExt == ResourceKeys.avnh()
                            || fileExt == ResourceKeys.avni()
                            || fileExt == ResourceKeys.avnj()
                            || fileExt == ResourceKeys.avnk()
                            || fileExt == ResourceKeys.avnl()
                            || fileExt == ResourceKeys.avnm()
                            || fileExt == ResourceKeys.avnn()
                            || fileExt == ResourceKeys.ajrc()
                            || fileExt == ResourceKeys.avno()
                            || fileExt == ResourceKeys.avnp()
                            || fileExt == ResourceKeys.avnq()
                            || fileExt == ResourceKeys.avnr()
                            || fileExt == ResourceKeys.avns()
                            || fileExt == ResourceKeys.allz()
                            || fileExt == ResourceKeys.aurj())
                    {
                        // Only extensions in the list above get their contents rewritten.
                        ReplaceInFile(f);
                        continue;
                    }
                    else if (fileExt == ResourceKeys.ajme()
                             || fileExt == ResourceKeys.avnt()
                             || fileExt == ResourceKeys.avnu()
                             || fileExt == ResourceKeys.ajmn()
                             || fileExt == ResourceKeys.aprs()
                             || fileExt == ResourceKeys.avnv()
                             || fileExt == ResourceKeys.avnw()
                             || fileExt == ResourceKeys.avnx()
                             || fileExt == ResourceKeys.avny()
                    )
                    {
                        DoCopy(f);
                    }
                    else
                    {
                        DoCopy(f);
                    }
                }
                catch (Exception e)
                {
                    // Per-file failures are recorded and the loop moves on to the next file.
                    log4debugstr.Append(f);
                    log4debugstr.Append(e.Message);
                }
            }
            // Subdirectories are handled after the files of the current directory, depth first.
            foreach (string p in Directory.GetDirectories(sourcePath))
            {
                copyDir(p);
            }
        }

        /// <summary>
        /// 复制动作之前某些文件不复制内容
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <param name="igorePath"></param>
        /// <param name="fullFileName"></param>
        /// <param name="fileName"></param>
        /// <param name="fileExt"></param>
        /// <returns></returns>
        private bool onCopyFileBeforeNoneEmpty(string sourcePath, bool igorePath, string fullFileName, string fileName, string fileExt)
        {
            if (ContentFilter != null && ContentFilter(this, sourcePath, igorePath, fullFileName, fileName, fileExt))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 判断路径是否需要变更
        /// </summary>
        /// <param name="checkCurrentPath"></param>
        /// <returns></returns>
        private bool checkIgnorePath(string checkCurrentPath)
        {
            // Three fixed substrings, matched anywhere in the full path, mark a directory as
            // ignored before FileFilter is consulted; because a subdirectory's path contains its
            // parent's, such a match also covers every directory beneath it.
            string ignorePath = ResourceKeys.avnz();

            if (checkCurrentPath.Contains(ignorePath))
            {
                return true;
            }

            ignorePath = ResourceKeys.avoa();
            if (checkCurrentPath.Contains(ignorePath))
            {
                return true;
            }

            ignorePath = ResourceKeys.avob();
            if (checkCurrentPath.Contains(ignorePath))
            {
                return true;
            }

            if (FileFilter != null && FileFilter(this, checkCurrentPath))
            {
                return true;
            }

            return false;
        }

        private void DoCopy(string sourceFileName)
        {
            string targetFile = generDirectContent(sourceFileName);
            // When mapping leaves the path unchanged nothing is copied, which avoids copying a
            // file onto itself; otherwise an existing target is overwritten.
            if (targetFile != sourceFileName)
            {
                File.Copy(sourceFileName, targetFile, true);
            }
        }

        /// <summary>
        /// 处理字符串内容
        /// </summary>
        /// <param name="sourceFileName"></param>
        public void ReplaceInFile(string sourceFileName)
        {
            // Creates the target directory itself, unlike DoCopy, which relies on copyDir having
            // created it.
            string targetFile = generDirectContent(sourceFileName);
            FileInfo targerFile = new FileInfo(targetFile);
            if (!targerFile.Directory.Exists)
            {
                targerFile.Directory.Create();
            }
            // BOM-sensitive files are read and written as UTF-8 without a BOM; StreamReader still
            // detects and skips a leading BOM when reading, so rewriting drops it.
            if (supportBomTypes(sourceFileName))
            {
                UTF8Encoding utf8WithoutBom = new UTF8Encoding(false);
                using (StreamReader strReader = new StreamReader(sourceFileName, utf8WithoutBom))
                {
                    using (StreamWriter strWriter = new StreamWriter(targetFile, false, utf8WithoutBom))
                    {
                        while (!strReader.EndOfStream)
                        {
                            string strLine = strReader.ReadLine();
                            // ReadLine strips the original line ending and ResourceKeys.aizp() is
                            // written after every line, the last included, so all output line
                            // endings become that string.
                            strWriter.Write(generDirectContent(strLine) + ResourceKeys.aizp());
                        }
                        strWriter.Close();
                    }
                    strReader.Close();
                }
            }
            else if (sourceFileName.IndexOf(ResourceKeys.avmy()) > 0
                    || sourceFileName.IndexOf(ResourceKeys.avnj()) > 0)
            {
                // Paths containing avmy or avnj past index 0 are read and written through
                // Encoding.UTF8, whose StreamWriter writes a BOM; a match at index 0 does not
                // count.
                using (StreamReader strReader = new StreamReader(sourceFileName, Encoding.UTF8))
                {
                    using (StreamWriter strWriter = new StreamWriter(targetFile, false, Encoding.UTF8))
                    {
                        while (!strReader.EndOfStream)
                        {
                            string strLine = strReader.ReadLine();
                            strWriter.Write(generDirectContent(strLine) + ResourceKeys.aizp());
                        }
                        strWriter.Close();
                    }
                    strReader.Close();
                }
            }
            else if (sourceFileName.IndexOf(ResourceKeys.avni()) > 0
                    || sourceFileName.IndexOf(ResourceKeys.auov()) > 0)
            {
                // Same UTF-8 handling as the branch above, for paths containing avni or auov past
                // index 0.
                using (StreamReader strReader = new StreamReader(sourceFileName, Encoding.UTF8))
                {
                    using (StreamWriter strWriter = new StreamWriter(targetFile, false, Encoding.UTF8))
                    {
                        while (!strReader.EndOfStream)
                        {
                            string strLine = strReader.ReadLine();
                            strWriter.Write(generDirectContent(strLine) + ResourceKeys.aizp());
                        }
                        strWriter.Close();
                    }
                    strReader.Close();
                }
            }
            else
            {
                // All other files are decoded with Encoding.Default and re-encoded as UTF-8, so
                // the output encoding can differ from the input.
                using (StreamReader strReader = new StreamReader(sourceFileName, Encoding.Default))
                {
                    using (StreamWriter strWriter = new StreamWriter(targetFile, false, Encoding.UTF8))
                    {
                        while (!strReader.EndOfStream)
                        {
                            string strLine = strReader.ReadLine();
                            strWriter.Write(generDirectContent(strLine) + ResourceKeys.aizp());
                        }
                        strWriter.Close();
                    }
                    strReader.Close();
                }
            }
        }

        /// <summary>
        /// 是否需要处理BOM类型
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        private bool supportBomTypes(string f)
        {
            // Substring checks run over the whole path in order: any of five keys gives true
            // first, then either of two keys gives false, and only after that is the answer the
            // negation of Utility.isBomHeader for the file.
            if (f.IndexOf(ResourceKeys.avno()) > 0
                || f.IndexOf(ResourceKeys.aurj()) > 0
                || f.IndexOf(ResourceKeys.avnq()) > 0
                || f.IndexOf(ResourceKeys.avnp()) > 0
                || f.IndexOf(ResourceKeys.avoc()) > 0)
                return true;

            if (f.IndexOf(ResourceKeys.avna()) > 0
                || f.IndexOf(ResourceKeys.avnk()) > 0)
            {
                return false;
            }

            return !Utility.isBomHeader(f);
        }
    }
}
