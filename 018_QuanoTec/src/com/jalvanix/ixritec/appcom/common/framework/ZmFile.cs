/*
 * Wraps System.IO for the framework. Instances hold one open reader or writer, chosen by the Open
 * factory methods. Static helpers read, write, size, move and delete files and directories, or
 * build paths. An instance must be used with the read or write method that matches how it was
 * opened, then released with Close. Most static helpers let System.IO exceptions reach the caller
 * and return true or an OK message only when nothing threw.
 */
using com.jalvanix.ixritec.appcom.common.util;
using System;
using System.IO;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.Global;

namespace com.jalvanix.ixritec.appcom.common.framework {
    public class ZmFile {

        private bool _isWrite;//true:写入 ,false:读

        private bool _isText;//true:文本,false:二进制

        /// <summary>
        /// Holds a StreamReader, BinaryReader, StreamWriter or BinaryWriter. Each instance method
        /// casts it to the type it needs, so a call that does not match the open mode throws
        /// InvalidCastException.
        /// </summary>
        private object _fileHandle;

        public ZmFile() {
        }

        public ZmFile(object hander, bool write, bool text) {
            _fileHandle = hander;
            _isWrite = write;
            _isText = text;
        }

        /// <summary>
        /// Opens with StreamReader defaults and throws FileNotFoundException when the file does not
        /// exist.
        /// </summary>
        public static ZmFile OpenTextRead(string fileName) {
            StreamReader sr = new StreamReader(fileName);
            ZmFile file = new ZmFile(sr, false, true);
            return file;
        }

        /// <summary>
        /// FileMode.Open throws FileNotFoundException when the file is missing. The BinaryReader
        /// owns the stream, and Close disposes both.
        /// </summary>
        public static ZmFile OpenBytesRead(string fileName) {
            FileStream filestream = new FileStream(fileName, FileMode.Open);
            BinaryReader sr = new BinaryReader(filestream);
            ZmFile file = new ZmFile(sr, false, false);
            return file;
        }

        /// <summary>
        /// A StreamWriter built from a path overwrites an existing file and creates a missing one.
        /// </summary>
        public static ZmFile OpenTextWrite(string fileName) {
            StreamWriter writer = new StreamWriter(fileName);
            ZmFile file = new ZmFile(writer, true, true);
            return file;
        }

        public static ZmFile OpenBytesWrite(string fileName) {
            // FileMode.Create empties an existing file, so only what is written
            // stays in the file.
            BinaryWriter writer = new BinaryWriter(new FileStream(fileName, FileMode.Create));
            ZmFile file = new ZmFile(writer, true, false);
            return file;
        }

        /// <summary>
        /// Reads up to len bytes from a file opened by OpenBytesRead; fewer at the end of the file.
        /// </summary>
        public byte[] ReadBytes(int len) {
            return ((BinaryReader)_fileHandle).ReadBytes(len);
        }

        /// <summary>
        /// Writes the bytes to a file opened by OpenBytesWrite.
        /// </summary>
        public void WriteBytes(byte[] bytes) {
            ((BinaryWriter)_fileHandle).Write(bytes);
        }

        /// <summary>
        /// Reads the next line of a file opened by OpenTextRead; null at the end of the file.
        /// </summary>
        public string ReadLine() {
            return ((StreamReader)_fileHandle).ReadLine();
        }

        /// <summary>
        /// Writes the text and a line break to a file opened by OpenTextWrite.
        /// </summary>
        public void WriteLine(string text) {
            ((StreamWriter)_fileHandle).WriteLine(text);
        }

        /// <summary>
        /// Closes the file (written data is flushed).
        /// </summary>
        public void Close() {
            ((IDisposable)_fileHandle).Dispose();
        }

        public static string GetSeparator() {
            return Path.DirectorySeparatorChar.ToString();
        }

        public static string GetDirName(string filePath) {
            FileInfo fi = new FileInfo(filePath);
            return fi.DirectoryName;
        }

        public static bool FileExists(String filePath) {
            return File.Exists(filePath);
        }

        public static bool DirExists(String filePath) {
            return Directory.Exists(filePath);
        }

        public static void CreateDir(String dir) {
            Directory.CreateDirectory(dir);
        }

        /// <summary>
        /// Deletes recursively, contents included. A failure throws rather than returning false.
        /// </summary>
        public static bool DeleteDir(string dir) {
            Directory.Delete(dir, true);
            return true;
        }

        public static bool DeleteFile(string filePath) {
            File.Delete(filePath);
            return true;
        }

        public static void WriteAllBytes(String filePath, byte[] buffer) {
            WriteAllBytes(filePath, buffer, false);
        }

        /// <summary>
        /// Append mode creates the file if it is missing and writes at its end. Otherwise the whole
        /// file is replaced by the buffer.
        /// </summary>
        public static void WriteAllBytes(String filePath, byte[] buffer, bool isAppend) {
            if (isAppend) {
                using (FileStream fs = new FileStream(filePath, FileMode.Append)) {
                    fs.Write(buffer, 0, buffer.Length);
                }
            } else {
                File.WriteAllBytes(filePath, buffer);
            }
        }

        public static long GetFileSize(String filePath) {
            FileInfo fi = new FileInfo(filePath);
            return fi.Length;
        }

        public static byte[] ReadAllBytes(String filePath) {
            return File.ReadAllBytes(filePath);
        }

        /// <summary>
        /// Reads the raw bytes and decodes them through StringUtil using the given charset name.
        /// </summary>
        public static string ReadAllTexts(String filePath, string charset) {
            byte[] allByte = ReadAllBytes(filePath);
            return StringUtil.ByteArrayToString(allByte, charset);
        }

        public static void WriteAllTexts(String filePath, string content, string charset, bool isAppend) {
            byte[] allByte = StringUtil.StringToByteArray(content, charset);
            WriteAllBytes(filePath, allByte, isAppend);
        }

        public static void WriteAllTexts(String filePath, string content, string charset) {
            WriteAllTexts(filePath, content, charset, false);
        }

        public static string GetFileExtension(string filename) {
            return Path.GetExtension(filename);
        }

        public static string Combine(params string[] fields) {
            return Path.Combine(fields);
        }

        public static string GetFileName(string filename) {
            return Path.GetFileName(filename);
        }

        /// <summary>
        /// Below int.MaxValue, the file is created or truncated, then sized. At or above that
        /// value, an existing file is opened in place and resized, so its content up to len is
        /// kept.
        /// </summary>
        public static bool CreateFileWithLength(String filePath, long len) {
            if (len < int.MaxValue) {
                using (FileStream fs = File.Create(filePath)) {
                    fs.SetLength(len);
                }
            } else {
                using (FileStream fs = File.Open(filePath, FileMode.OpenOrCreate)) {
                    fs.SetLength(len);
                    fs.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// Opens the file, seeks to position and reads into a buffer of exactly size bytes.
        /// </summary>
        public static byte[] ReadBytesFromFile(String filePath, long position, long size) {
            byte[] bytes = new byte[size];
            using (FileStream fs = File.Open(filePath, FileMode.Open)) {
                fs.Seek(position, SeekOrigin.Begin);
                fs.Read(bytes, 0, bytes.Length);
                fs.Close();
            }
            return bytes;
        }

        /// <summary>
        /// Returns an error message when the file is missing, so the caller must create it first,
        /// for example with CreateFileWithLength. A write that runs past the current end lengthens
        /// the file.
        /// </summary>
        public static ZmReturnMsg WriteBytesToFile(String filePath, long position, byte[] bytes) {
            if (!File.Exists(filePath)) {
                return ZmReturnMsg.ErrorMsg("不存在，要先创建文件才可写入指定位置");
            } else {
                //预分配了空间
                using (FileStream fs = File.Open(filePath, FileMode.Open)) {
                    fs.Seek(position, SeekOrigin.Begin);
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }
            }
            return ZmReturnMsg.OkMsg();
        }

        /// <summary>
        /// 重命名文件
        /// </summary>
        public static Boolean ReNameFile(string sourceFileName, string destFileName) {
            return Move(sourceFileName, destFileName);
        }

        /// <summary>
        /// The true argument to File.Move lets an existing destination file be overwritten.
        /// </summary>
        public static Boolean Move(string sourceFileName, string destFileName) {
            File.Move(sourceFileName, destFileName, true);
            return true;
        }

        /// <summary>
        /// Plain concatenation with no separator added. A root of C:\site with \img\a.png gives
        /// C:\site\img\a.png, while img\a.png would give C:\siteimg\a.png.
        /// </summary>
        public static string GetLocalFullPathByWebPath(string webRootRelativePath) {
            string webPath = GetWebRootPath();
            return webPath + webRootRelativePath;
        }

        public static string GetWebRootPath() {
            return AppEnvironment.CurProjectStaticStoreParentPath;
        }

        public static string GetAppRootPath() {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// Falls back to the application base directory when no plugin assembly is registered under
        /// the name.
        /// </summary>
        public static string GetPluginOrAppRootPath(string pluginName) {
            var assembly = FrameRegister.FindPluginAssembly(pluginName);
            if (assembly != null)
                return assembly.RunDirectory;
            else
                return AppDomain.CurrentDomain.BaseDirectory;
        }
    }
}
