/*
 * Holds the state of a file download, including its URLs, target directory, temporary file name
 * and per-task details.
 */
using System.Collections.Generic;
using Core2;

namespace QuanoTec.Util
{
    public class DownloadInfo
    {
        /// <summary>
        /// Defaults to one task; with isNewTask defaulting to true, a freshly created instance
        /// describes a new single-task download.
        /// </summary>
        public int taskCount { get; set; } = 1;
        public string tempFileName { get; set; }
        public bool isNewTask { get; set; } = true;
        public bool isReStart { get; set; }
        public long count { get; set; }
        public string saveDir { get; set; }
        public string method { get; set; } = ResourceKeys.DownloadMethod;
        public string fileName { get; set; }
        public List<string> downloadUrlList { get; set; }
        public bool IsSupportMultiThreading { get; set; }
        public List<TaskInfo> TaskInfoList { get; set; }
    }
}
