using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace com.jalvanix.ixritec.cpfcef
{
    /// <summary>
    /// 打印机：列出打印机、取默认打印机、把文件或数据直接送入打印队列。
    /// Windows goes through the spooler (winspool.drv); other systems through CUPS (lpstat, lp).
    /// A machine with no printer (or no print system) gives an empty list, an empty default name,
    /// and false for every send.
    /// </summary>
    public static class PrinterHelper
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        class DOCINFO
        {
            public string pDocName;
            public string pOutputFile;
            public string pDataType;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct PRINTER_INFO_4
        {
            public string pPrinterName;
            public string pServerName;
            public int Attributes;
        }

        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool EnumPrinters(int flags, string name, int level, IntPtr pPrinterEnum, int cbBuf, out int pcbNeeded, out int pcReturned);
        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool GetDefaultPrinter(char[] pszBuffer, ref int size);
        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool OpenPrinter(string szPrinter, out IntPtr hPrinter, IntPtr pd);
        [DllImport("winspool.drv", SetLastError = true)]
        static extern bool ClosePrinter(IntPtr hPrinter);
        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool StartDocPrinter(IntPtr hPrinter, int level, [In] DOCINFO di);
        [DllImport("winspool.drv", SetLastError = true)]
        static extern bool EndDocPrinter(IntPtr hPrinter);
        [DllImport("winspool.drv", SetLastError = true)]
        static extern bool StartPagePrinter(IntPtr hPrinter);
        [DllImport("winspool.drv", SetLastError = true)]
        static extern bool EndPagePrinter(IntPtr hPrinter);
        [DllImport("winspool.drv", SetLastError = true)]
        static extern bool WritePrinter(IntPtr hPrinter, IntPtr pBytes, int dwCount, out int dwWritten);

        const int PRINTER_ENUM_LOCAL = 2, PRINTER_ENUM_CONNECTIONS = 4;

        /// <summary>
        /// 本机的打印机名称
        /// </summary>
        public static List<string> GetPrinterNames()
        {
            var names = new List<string>();
            if (OperatingSystem.IsWindows())
            {
                int flags = PRINTER_ENUM_LOCAL | PRINTER_ENUM_CONNECTIONS;
                EnumPrinters(flags, null, 4, IntPtr.Zero, 0, out int needed, out _);
                if (needed <= 0) return names;
                IntPtr buf = Marshal.AllocHGlobal(needed);
                try
                {
                    if (EnumPrinters(flags, null, 4, buf, needed, out needed, out int count))
                    {
                        int size = Marshal.SizeOf<PRINTER_INFO_4>();
                        for (int i = 0; i < count; i++)
                            names.Add(Marshal.PtrToStructure<PRINTER_INFO_4>(buf + i * size).pPrinterName);
                    }
                }
                finally { Marshal.FreeHGlobal(buf); }
                return names;
            }
            // "lpstat -e" prints one destination a line
            foreach (var line in RunCups("lpstat", "-e").Split('\n'))
            {
                if (line.Trim() != "") names.Add(line.Trim());
            }
            return names;
        }

        /// <summary>
        /// 默认打印机名称，没有时为空串
        /// </summary>
        public static string GetDeaultPrinterName()
        {
            if (OperatingSystem.IsWindows())
            {
                int size = 0;
                GetDefaultPrinter(null, ref size);
                if (size <= 0) return "";
                var buf = new char[size];
                return GetDefaultPrinter(buf, ref size) ? new string(buf, 0, size - 1) : "";
            }
            // "system default destination: NAME"
            var text = RunCups("lpstat", "-d").Trim();
            int pos = text.IndexOf(':');
            return pos >= 0 ? text.Substring(pos + 1).Trim() : "";
        }

        /// <summary>
        /// 把文件直接送入打印机队列，taskId 为队列中的文档名（不给时用文件名）
        /// </summary>
        public static bool SendFileToPrinter(string printerName, string filePath, string taskId = null)
        {
            if (string.IsNullOrEmpty(printerName) || !File.Exists(filePath)) return false;
            string docName = string.IsNullOrEmpty(taskId) ? Path.GetFileName(filePath) : taskId;
            if (!OperatingSystem.IsWindows())
            {
                return RunCups("lp", "-d", printerName, "-t", docName, filePath) != "";
            }
            byte[] bytes = File.ReadAllBytes(filePath);
            IntPtr p = Marshal.AllocCoTaskMem(bytes.Length);
            try
            {
                Marshal.Copy(bytes, 0, p, bytes.Length);
                return SendBytesToPrinter(printerName, p, bytes.Length, docName);
            }
            finally { Marshal.FreeCoTaskMem(p); }
        }

        /// <summary>
        /// 把文本（ANSI）送入打印机队列
        /// </summary>
        public static bool SendStringToPrinter(string printerName, string text)
        {
            IntPtr p = Marshal.StringToCoTaskMemAnsi(text);
            try
            {
                return SendBytesToPrinter(printerName, p, text.Length);
            }
            finally { Marshal.FreeCoTaskMem(p); }
        }

        /// <summary>
        /// 把内存中的数据原样（RAW）送入打印机队列
        /// </summary>
        public static bool SendBytesToPrinter(string printerName, IntPtr pBytes, int count, string docName = "Document")
        {
            if (string.IsNullOrEmpty(printerName)) return false;
            if (!OperatingSystem.IsWindows())
            {
                var data = new byte[count];
                Marshal.Copy(pBytes, data, 0, count);
                var tmp = Path.GetTempFileName();
                try
                {
                    File.WriteAllBytes(tmp, data);
                    return RunCups("lp", "-d", printerName, "-o", "raw", "-t", docName, tmp) != "";
                }
                finally { File.Delete(tmp); }
            }
            bool ok = false;
            if (OpenPrinter(printerName.Normalize(), out IntPtr hPrinter, IntPtr.Zero))
            {
                if (StartDocPrinter(hPrinter, 1, new DOCINFO { pDocName = docName, pDataType = "RAW" }))
                {
                    if (StartPagePrinter(hPrinter))
                    {
                        ok = WritePrinter(hPrinter, pBytes, count, out int written) && written == count;
                        EndPagePrinter(hPrinter);
                    }
                    EndDocPrinter(hPrinter);
                }
                ClosePrinter(hPrinter);
            }
            if (!ok) WriteLog("打印失败: " + printerName + " " + Marshal.GetLastWin32Error());
            return ok;
        }

        /// <summary>
        /// 打印日志
        /// </summary>
        public static void WriteLog(string msg)
        {
            Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + msg);
        }

        /// <summary>
        /// Runs a CUPS command and returns what it printed; "" where it fails or is not installed.
        /// </summary>
        static string RunCups(string file, params string[] args)
        {
            try
            {
                var psi = new ProcessStartInfo(file) { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
                foreach (var a in args) psi.ArgumentList.Add(a);
                using var proc = Process.Start(psi);
                string output = proc.StandardOutput.ReadToEnd();
                proc.StandardError.ReadToEnd();
                proc.WaitForExit();
                return proc.ExitCode == 0 ? output : "";
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                WriteLog(file + ": " + ex.Message);
                return "";
            }
        }
    }
}
