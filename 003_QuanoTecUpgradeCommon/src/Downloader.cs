/*
 * Downloads files over FTP with fixed credentials in active mode, either to a local file with
 * retries or into memory as bytes or text. Each download builds a fresh FtpWebRequest in the
 * ftpReq field, and CopyFtpStream then pulls the response in 2 KB chunks. Because of that shared
 * field, one instance must not run two downloads at once. Text downloads drop a leading UTF-8
 * byte-order mark.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

#nullable disable

namespace QuanoTec.UpgradeCommon
{
    /// <summary>
    /// 从Ftp下载
    /// </summary>
    class Downloader
    {
        private readonly string rootPath;
        private readonly string username;
        private readonly string password;
        /// <summary>
        /// Replaced by every call to CreateNewRequest or GetFileSize. The download that follows
        /// reads it.
        /// </summary>
        private FtpWebRequest ftpReq;

        public Downloader(string user, string pwd, string root)
        {
            rootPath = root;
            username = user;
            password = pwd;
        }

        private void CreateNewRequest(string path)
        {
            ftpReq = (FtpWebRequest)WebRequest.Create(new Uri(path));
            ftpReq.UseBinary = true;
            ftpReq.Credentials = new NetworkCredential(username, password);
            ftpReq.Proxy = null;
            ftpReq.KeepAlive = true;
            // With UsePassive false, the transfer uses active mode, where the server opens the
            // data connection back to this machine.
            ftpReq.UsePassive = false;
            ftpReq.Method = "RETR";
        }

        public long GetFileSize(string path)
        {
            long bytes = 0;

            ftpReq = (FtpWebRequest)WebRequest.Create(new Uri(path));
            ftpReq.UseBinary = true;
            ftpReq.Credentials = new NetworkCredential(username, password);
            ftpReq.Proxy = null;
            ftpReq.KeepAlive = true;
            ftpReq.UsePassive = false;
            // SIZE returns the remote size in ContentLength without transferring the file.
            ftpReq.Method = "SIZE";

            using (FtpWebResponse response = (FtpWebResponse)ftpReq.GetResponse())
            {
                bytes = response.ContentLength;
            }
            return bytes;
        }

        /// <summary>
        /// Tries the download once and then retries after each failure with a 2-second pause. i
        /// counts failures, and the method returns false once i passes 5, which makes six attempts
        /// in all. FileMode.Create truncates destPath on every attempt, so each try starts from an
        /// empty file.
        /// </summary>
        public bool DownloadWithRetry(string path, string destPath)
        {

            int i = 0;// 重试计数
            while (true)
            {
                if (i > 0)
                {
                    LogHelper.Write(string.Format("第 {0} 次重新下载文件 {1}", i.ToString(), path));
                }
                LogHelper.Write("下载 " + path);
                try
                {
                    CreateNewRequest(path);
                    using (FileStream fileStream = new FileStream(destPath, FileMode.Create))
                    {
                        CopyFtpStream(ftpReq, fileStream);
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Write(string.Format("下载异常：path:{0}\r\n{1}", path, ex.Message));
                    Thread.Sleep(2000);
                    if (!(++i <= 5))
                    {
                        return false;
                    }

                }
            }

        }

        /// <summary>
        /// 有BOM的UTF8转为string
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public static string GetUTF8String(byte[] buffer)
        {
            if (buffer == null)
                return null;
            if (buffer.Length <= 3)
            {
                return System.Text.Encoding.UTF8.GetString(buffer);
            }
            byte[] bomBuffer = new byte[] { 0xef, 0xbb, 0xbf };

            //带BOM
            if (buffer[0] == bomBuffer[0]
                && buffer[1] == bomBuffer[1]
                && buffer[2] == bomBuffer[2])
            {
                // Decoding starts at index 3 so that the byte-order mark does not become a leading
                // U+FEFF character.
                return (new UTF8Encoding(false).GetString(buffer, 3, buffer.Length - 3));
            }
            else//不带BOM
            {
                return System.Text.Encoding.UTF8.GetString(buffer);
            }
        }
        public string DownloadToText(string path)
        {
            return GetUTF8String(DownloadToBites(path));
        }

        public byte[] DownloadToBites(string path)
        {
            LogHelper.Write("下载 " + path);

            CreateNewRequest(path);
            using (Stream stream = new MemoryStream())
            {
                CopyFtpStream(ftpReq, stream);
                return ((MemoryStream)stream).ToArray();
            }
        }

        private void CopyFtpStream(FtpWebRequest ftpReq, Stream stream)
        {
            using (WebResponse webResponse = ftpReq.GetResponse())
            {
                using (Stream responseStream = webResponse.GetResponseStream())
                {
                    int readSize = 2048;//每次读2K
                    byte[] buffer = new byte[readSize];
                    // Read returns 0 only at the end of the stream, which ends the loop. A shorter
                    // read is written with its actual length.
                    int contentLength = responseStream.Read(buffer, 0, readSize);
                    while (contentLength > 0)
                    {
                        stream.Write(buffer, 0, contentLength);
                        contentLength = responseStream.Read(buffer, 0, readSize);
                    }
                }
            }
        }
    }
}
