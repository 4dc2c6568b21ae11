/*
 * Packs and unpacks zip archives with SharpZipLib. The FastZip wrappers handle the plain cases,
 * while the other methods drive ZipInputStream and ZipOutputStream directly to add passwords, a
 * chosen compression level and control over entry names. Directory zipping runs through
 * ZipDirectoryRecursive, which reads each file fully into memory, computes its CRC with a shared
 * Crc32 and writes one entry. CreateZipFromDirectories first gives every source directory a
 * distinct archive root name through SetDictionary. The three stream-based writers set level and
 * optional password before any entry, rethrow errors, and in finally call Finish then Close,
 * returning the number of files written.
 */
using System;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using ICSharpCode.SharpZipLib.Checksum;
using System.Text;
using QuanoTec.Util.Com;
using Path=System.IO.Path;
using Core2;

namespace QuanoTec.Tools.SoftInit
{
    public class File2Zips
    {
        internal const int BufferSize = 2048;
        /// <summary>
        /// Zips the whole directory tree (the recurse argument is true) using ResourceKeys.ahpr()
        /// as the file filter.
        /// </summary>
        internal static void CreateZip2(string zipfile, string dir, StringBuilder sbrMsg)
        {
            var fastZip=new FastZip();
            fastZip.CreateZip( zipfile,dir, true, ResourceKeys.ahpr() );
        }

        /// <summary>
        /// 压缩文件夹
        /// </summary>
        /// <param name="zipfile">压缩文件名</param>
        /// <param name="dir">文件夹路径全名</param>
        /// <returns></returns>
        public void Start(string zipfile, string dir, StringBuilder sbrMsg)
        {
            // Performs the same FastZip call as CreateZip2, exposed as an instance method.
            var fastZip=new FastZip();
            fastZip.CreateZip(zipfile, dir, true, ResourceKeys.ahpr());
        }

        public static void ExtractZip(string zipFileName, string targetDirectory, string fileFilter=null)
        {
            var fastZip=new FastZip();
            fastZip.ExtractZip( zipFileName, targetDirectory,fileFilter);
        }


        /// <summary>
        /// zip解压功能实现
        /// </summary>
        /// <param name="dirpath">解压路径</param>
        /// <param name="zipFilePath">解压文件，zip压缩文件</param>
        /// <param name="password">解压的密码</param>
        /// <returns>解压出来的文件数</returns>
        internal static int ExtractZipWithPassword(string dirpath, string zipFilePath, string password)
        {
            // Streams are declared outside the try so the finally block can close whichever ones
            // were opened before a failure.
            ZipInputStream zipInputStream = null;
            ZipEntry theEntry = null;
            FileStream streamWriter = null;
            int unZipedFileCount = 0;
            try
            {
                zipInputStream = new ZipInputStream(File.OpenRead(zipFilePath));
                // The password is set before the first entry is read, so it applies to every entry
                // in the archive.
                zipInputStream.Password = password;
                // rootPath is the absolute target with exactly one trailing separator. That way
                // the prefix test below cannot match a sibling such as C:\outer when the target is
                // C:\out.
                string rootPath = Path.GetFullPath(dirpath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                while ((theEntry = zipInputStream.GetNextEntry()) != null)
                {
                    string directoryName = Path.GetDirectoryName(theEntry.Name);
                    string name = Path.GetFullPath(Path.Combine(rootPath, directoryName));
                    // Rejects entries whose folder resolves outside the target. For root C:\out\,
                    // an entry ..\x\a.txt resolves to C:\x\, fails the prefix test and aborts the
                    // whole extraction. A top-level a.txt resolves to C:\out, which matches once
                    // the separator is added.
                    if (!(name + Path.DirectorySeparatorChar).StartsWith(rootPath, StringComparison.Ordinal))
                    {
                        throw new InvalidDataException("Invalid entry path: " + theEntry.Name);
                    }
                    if (!Directory.Exists(name))
                    {
                        Directory.CreateDirectory(name);
                    }
                    string str = Path.GetFileName(theEntry.Name);
                    // Entries that name only a directory have an empty file name, so they create
                    // the folder but are not counted as extracted files.
                    if (str.Length > 0)
                    {
                        streamWriter = File.Create(Path.Combine(name, str));
                        int size = 2048;
                        byte[] datas = new byte[2048];
                        int sumSize = 0;
                        // Copies the current entry in 2048-byte chunks until Read returns 0 at the
                        // end of that entry; sumSize totals the bytes copied.
                        while (true)
                        {
                            size = zipInputStream.Read(datas, 0, datas.Length);
                            if (size <= 0)
                            {
                                break;
                            }
                            streamWriter.Write(datas, 0, size);
                            sumSize += size;
                        }
                        streamWriter.Flush();
                        streamWriter.Close();
                        unZipedFileCount++;
                    }
                }
            }
            catch
            { throw; }
            finally
            {
                // Closes the input stream and the last opened output file if an exception left
                // them open.
                if (zipInputStream != null)
                { zipInputStream.Close(); }
                if (streamWriter != null)
                { streamWriter.Close(); }
            }
            return unZipedFileCount;
        }

        /// <summary>
        /// 压缩目录
        /// </summary>
        /// <param name="zipFilePath">压缩文件路径</param>
        /// <param name="pathList">目录列表</param>
        /// <returns></returns>
        internal static int CreateZipFromPaths(string zipFilePath, List<string> pathList)
        {
            // Shortcut for directories with no password and the Store level, so file data is kept
            // uncompressed.
            return CreateZipFromDirectories(zipFilePath, pathList, null, CompressLevel.Store);
        }

        /// <summary>
        /// 压缩目录
        /// </summary>
        /// <param name="zipFilePath">压缩文件路径</param>
        /// <param name="pathList">目录列表</param>
        /// <param name="password">压缩密码，不传为空</param>
        /// <param name="Compress">压缩级别</param>
        /// <returns></returns>
        internal static int CreateZipFromDirectories(string zipFilePath, List<string> pathList, string password, CompressLevel Compress)
        {
            ZipOutputStream zipOutputStream = null;
            FileStream streamReader = null;
            int zipedFileCount = 0;
            try
            {
                Crc32 crc32 = new Crc32();
                zipOutputStream = new ZipOutputStream(File.Create(zipFilePath));
                // The enum's numeric value, 0 to 9, is passed directly as the compression level.
                zipOutputStream.SetLevel(Convert.ToInt32(Compress));

                // A null, empty or whitespace-only password leaves the archive unencrypted.
                if (password != null && password.Trim().Length > 0)
                {
                    zipOutputStream.Password = password;
                }

                Dictionary<string,string> dicPathList = new();
                //生成完整路径
                foreach (string path in pathList)
                {
                    // Paths that are not existing directories are skipped without error and add
                    // nothing to the count.
                    if (Directory.Exists(path))
                    {
                        DirectoryInfo di = new(path);
                        SetDictionary(di, dicPathList, path);
                    }
                }
                // Each key becomes the archive-relative root for its directory, so two source
                // folders with the same name end up under different top-level names.
                foreach (var kItem in dicPathList.Keys)
                {
                    //参考 https://www.coder.work/article/174593 修复Sharpziplib 压缩时只能压缩文件夹名相同的文件夹问题
                    //压缩目标路径
                    string destPath = dicPathList[kItem];
                    zipedFileCount += ZipDirectoryRecursive(destPath, kItem, zipOutputStream, crc32, streamReader);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (streamReader != null)
                {
                    streamReader.Close();
                }
                if (zipOutputStream != null)
                {
                    // Finish completes the archive's trailing directory before Close releases the
                    // underlying file.
                    zipOutputStream.Finish();
                    zipOutputStream.Close();
                }
            }
            return zipedFileCount;

        }

        /// <summary>
        /// 参考 https://www.coder.work/article/174593 修复Sharpziplib 压缩时只能压缩文件夹名相同的文件夹问题
        /// </summary>
        /// <param name="di"></param>
        /// <param name="dicPathList"></param>
        /// <param name="path"></param>
        private static void SetDictionary(DirectoryInfo di, Dictionary<string, string> dicPathList, string path)
        {
            // Picks a key that is not yet in dicPathList. It uses the directory's own name if that
            // is free; otherwise it prefixes more and more parent names joined with
            // ResourceKeys.ajsg(). Example: D:\a\bin then D:\b\bin gives the keys bin and b +
            // ajsg() + bin.
            var dirName = di.Name;
            if (!dicPathList.ContainsKey(di.Name))
            {
                //第一个文件夹，直接加入
                dicPathList.Add(di.Name, path);
                return;
            }
            bool noDup = false;
            // The walk stops before the root directory, so the root's own name never becomes part
            // of a key.
            for (DirectoryInfo parentDir = di.Parent; parentDir.FullName != di.Root.FullName; parentDir = parentDir.Parent)
            {
                dirName = parentDir.Name + ResourceKeys.ajsg() + dirName;
                if (!dicPathList.ContainsKey(dirName))
                {
                    noDup = true;
                    break;
                }
            }
            if (noDup)
            {
                dicPathList.Add(dirName, path);
            }
            else
            {
                // When every parent combination is already taken, the longest combined name is
                // prefixed with SNO.NEW.
                dicPathList.Add(SNO.NEW + dirName, path);
            }
        }

        /// <summary>
        /// Single-directory variant: passing null as the relative path makes the archive root the
        /// directory's own folder name, as derived by GetFolderName.
        /// </summary>
        internal static int CreateZipFromDirectory(string zipFilePath, string path, string password, CompressLevel Compress)
        {
            ZipOutputStream zipOutputStream = null;
            FileStream streamReader = null;
            int zipedFileCount = 0;
            try
            {
                Crc32 crc32 = new Crc32();
                zipOutputStream = new ZipOutputStream(File.Create(zipFilePath));
                zipOutputStream.SetLevel(Convert.ToInt32(Compress));

                if (password != null && password.Trim().Length > 0)
                {
                    zipOutputStream.Password = password;
                }

                zipedFileCount += ZipDirectoryRecursive(path, null, zipOutputStream, crc32, streamReader);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (streamReader != null)
                {
                    streamReader.Close();
                }
                if (zipOutputStream != null)
                {
                    zipOutputStream.Finish();
                    zipOutputStream.Close();
                }
            }
            return zipedFileCount;
        }

        /// <summary>
        /// 压缩文件到指定的压缩包
        /// </summary>
        /// <param name="zipFile">压缩包</param>
        /// <param name="srcDir">压缩包内的目录</param>
        /// <param name="files">压缩文件的相对路径</param>
        /// <param name="password">压缩包密码</param>
        /// <param name="level">压缩等级</param>
        /// <returns>压缩文件成功的个数</returns>
        internal static int CreateZipFromFiles(string zipFile, string[] files, string srcDir, string password, CompressLevel level)
        {
            // Each file is stored directly under srcDir by file name alone, so the source folder
            // structure is dropped. A missing file throws FileNotFoundException, and the finally
            // block still finishes the archive with the files added before it.
            ZipOutputStream zipOutputStream = null;
            FileStream fileStream = null;
            var zipedFileCount = 0;

            try
            {
                Crc32 crc32 = new();
                zipOutputStream = new ZipOutputStream(File.Create(zipFile));
                zipOutputStream.SetLevel(Convert.ToInt32(level));

                if (password != null && password.Trim().Length > 0)
                {
                    zipOutputStream.Password = password;
                }

                foreach (var file in files)
                {
                    if (!File.Exists(file))
                    {
                        throw new FileNotFoundException(file);
                    }
                    fileStream = File.OpenRead(file);
                    // The whole file is read into one buffer, so the entry's size and CRC can be
                    // set from that buffer before it is written.
                    var buffer = new byte[fileStream.Length];
                    fileStream.Read(buffer, 0, buffer.Length);
                    fileStream.Close();

                    crc32.Reset();
                    crc32.Update(buffer);

                    var entry = new ZipEntry(Path.Combine(srcDir, Path.GetFileName(file)))
                    {
                        // The entry timestamp is the moment of zipping, not the file's own
                        // modification time.
                        DateTime = DateTime.Now,
                        Size = buffer.Length,
                        Crc = crc32.Value
                    };

                    zipOutputStream.PutNextEntry(entry);
                    zipOutputStream.Write(buffer, 0, buffer.Length);

                    zipedFileCount++;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                fileStream?.Close();
                if (zipOutputStream != null)
                {
                    zipOutputStream.Finish();
                    zipOutputStream.Close();
                }
            }
            return zipedFileCount;
        }

        /// <summary>
        /// 获取文件夹名称
        /// </summary>
        private static string GetFolderName(string path)
        {
            // Replaces ajsh() with ajsg(), drops a last character equal to ahpr(), then returns
            // the text after the last ajsg() character. When that character is absent,
            // LastIndexOfAny gives -1 and the whole string is returned.
            path = path.Replace(ResourceKeys.ajsh(),ResourceKeys.ajsg());
            if (path[path.Length - 1].ToString() == ResourceKeys.ahpr())
            {
                path = path.Substring(0, path.Length - 1);
            }
            int index = path.LastIndexOfAny(ResourceKeys.ajsg().ToCharArray());
            return path.Substring(index + 1, path.Length - index - 1);
        }

        /// <summary>
        /// 递归压缩子目录及子文件
        /// </summary>
        /// <param name="path">被压缩的文件/文件夹全路径名</param>
        /// <param name="parentRelPath">被压缩文件/文件夹相对于根目录的压缩包相对路径</param>
        /// <param name="zipOutputStream">压缩输出流</param>
        private static int ZipDirectoryRecursive(string path, string parentRelPath, ZipOutputStream zipOutputStream, Crc32 crc32, FileStream streamReader)
        {
            int zipedFileCount = 0;
            string tempPath = null;
            // A null or empty relative path means this call is for the top folder, whose own name
            // becomes the prefix of its entries in the archive.
            if (parentRelPath == null || parentRelPath.Length == 0)
            {
                tempPath = GetFolderName(path);
            }
            else
            {
                tempPath = parentRelPath;
            }

            tempPath = tempPath.Replace(ResourceKeys.ajsh(), ResourceKeys.ajsg());
            // Subfolders are handled before files, so a folder's own files follow its subfolders'
            // entries; a folder that holds no files adds no entry of its own.
            string[] dirs = Directory.GetDirectories(path);    //获取当前目录下的目录集合，进行循环递归调用
            string[] files = Directory.GetFiles(path);  //获取当前目录下的文件集，进行压缩处理
            //递归压缩子目录
            foreach (string dir in dirs)
            {
                // A child's prefix is the parent prefix combined with the child's folder name,
                // e.g. Path.Combine("src", "lib") for folder lib under root src, and the file
                // counts add up through the recursion.
                zipedFileCount += ZipDirectoryRecursive(dir, Path.Combine(tempPath, GetFolderName(dir)), zipOutputStream, crc32, streamReader);
            }

            foreach (string file in files)
            {
                //打开文件流，将文件中的数据读取到字节数组
                streamReader = File.OpenRead(file);
                byte[] buffer = new byte[streamReader.Length];
                streamReader.Read(buffer, 0, buffer.Length);
                streamReader.Close();
                //创建一个压缩Crc值校验和对buffer进行32位CRC检查
                crc32.Reset();
                crc32.Update(buffer);
                ZipEntry entry = new(Path.Combine(tempPath, Path.GetFileName(file)))
                {
                    DateTime = DateTime.Now,
                    Size = buffer.Length,
                    Crc = crc32.Value
                };
                zipOutputStream.PutNextEntry(entry);
                zipOutputStream.Write(buffer, 0, buffer.Length);
                zipedFileCount++;
            }
            return zipedFileCount;
        }
        /// <summary>
        /// Values map one-to-one onto the level passed to SetLevel: Store (0) writes data without
        /// compression and Best (9) asks for the strongest compression.
        /// </summary>
        public enum CompressLevel
        {
            Store = 0,
            Level1 = 1,
            Level2 = 2,
            Level3 = 3,
            Level4 = 4,
            Level5 = 5,
            Level6 = 6,
            Level7 = 7,
            Level8 = 8,
            Best = 9
        }
    }
}
