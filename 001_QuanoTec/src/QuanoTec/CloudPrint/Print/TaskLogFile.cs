/*
 * Stores print tasks as JSON under cloudPrintDatas/datas beside the executable, in year/month/day
 * folders. Each task goes in {taskId}.json, and each day has a printIndex.json index. Day indexes
 * are cached in taskIndexDic after their first load. WriteTaskToFile updates the cached index
 * through addOrModifyTask and rewrites only the days it reports as changed.
 */
using System;

namespace QuanoTec.CloudPrint.Print
{
    class TaskLogFile
    {
        internal const string DataFolder = "cloudPrintDatas";
        /// <summary>
        /// Serializes reads, writes and folder creation across all methods of this class.
        /// </summary>
        static object lockObject = new object();

        internal static void WriteTaskToFile(List<PrintTask> taskList)
        {
            // A null or empty list writes nothing.
            if (taskList == null || taskList.Count <= 0)
            {
                return;
            }
            // Removes duplicates by taskId, with later entries replacing earlier ones; given two
            // entries with the same id, only the second is saved. A null taskId makes the
            // dictionary throw.
            Dictionary<string, PrintTask> tempTasks = new Dictionary<string, PrintTask>();
            foreach (var task in taskList)
            {
                if (tempTasks.ContainsKey(task.taskId))
                {
                    tempTasks[task.taskId] = task;
                }
                else
                {
                    tempTasks.Add(task.taskId, task);
                }
            }
            List<string> dayStrList = new List<string>();
            foreach (var tempNoRepeatTask in tempTasks.Keys)
            {
                var eachTask = tempTasks[tempNoRepeatTask];

                // The day comes from the task's own dateTime, so the task is filed under that day
                // rather than the day it is saved.
                var taskDayStr = eachTask.dateTime.ToString("yyyyMMdd");
                var indexConfig = LoadPrintTaskIndexConfig(taskDayStr);
                // The bool from addOrModifyTask decides whether that day's index is rewritten,
                // while the task file is written either way. The same day can be added more than
                // once, which rewrites its index again.
                if (indexConfig.addOrModifyTask(eachTask))
                {
                    dayStrList.Add(taskDayStr);
                }
                SaveTask(eachTask, taskDayStr);
            }
            foreach (var eachDayStr in dayStrList)
            {
                // The index is read from the cache, which LoadPrintTaskIndexConfig filled during
                // the loop above.
                SaveTaskIndex(taskIndexDic[eachDayStr], eachDayStr);
            }
        }
        /// <summary>
        /// Cache keyed by the yyyyMMdd day string; entries stay for the life of the process.
        /// </summary>
        static Dictionary<string, PrintTaskIndexConfig> taskIndexDic = new Dictionary<string, PrintTaskIndexConfig>();
        private static void SaveTaskIndex(PrintTaskIndexConfig printIndexTask, string dayStr)
        {
            var dayFolder = GetDayPath(dayStr);
            var taskConfigFilePath = Path.Combine(dayFolder, $"printIndex.json");
            // Set before serializing, so a saved index reads back marked as on disk; new in-memory
            // indexes start as false.
            printIndexTask.isFile = true;
            string taskConfigJson = JsonHelper.ObjectToJson<PrintTaskIndexConfig>(printIndexTask);

            lock (lockObject)
            {
                // The folder is created inside the lock so that creating it and writing the file
                // happen as one step.
                if (!Directory.Exists(dayFolder))
                {
                    Directory.CreateDirectory(dayFolder);
                }
                File.WriteAllText(taskConfigFilePath, taskConfigJson, System.Text.Encoding.UTF8);
            }
        }
        private static void SaveTask(PrintTask task, string dayStr)
        {
            var dayFolder = GetDayPath(dayStr);
            var taskFilePath = Path.Combine(dayFolder, $"{task.taskId}.json");
            string taskJsonStr = JsonHelper.ObjectToJson<PrintTask>(task);
            lock (lockObject)
            {
                if (!Directory.Exists(dayFolder))
                {
                    Directory.CreateDirectory(dayFolder);
                }
                File.WriteAllText(taskFilePath, taskJsonStr, System.Text.Encoding.UTF8);
            }
        }

        internal static PrintTask LoadTaskFile(string dayStr, String taskId)
        {

            var taskFilePath = Path.Combine(GetDayPath(dayStr), $"{taskId}.json");
            // A missing file yields an empty PrintTask rather than null.
            var retTask = new PrintTask();
            lock (lockObject)
            {
                if (File.Exists(taskFilePath))
                {
                    string taskJsonStr = File.ReadAllText(taskFilePath, System.Text.Encoding.UTF8);
                    retTask = JsonHelper.JsonToObject<PrintTask>(taskJsonStr);
                }
            }
            return retTask;
        }
        internal static PrintTask LoadTaskFileById(string taskId)
        {
            // Takes the day from characters 15 to 22 of the id, so ids must carry yyyyMMdd at that
            // offset; shorter ids throw ArgumentOutOfRangeException.
            var dayStr = taskId.Substring(15, 8);
            return LoadTaskFile(dayStr, taskId);
        }
        private static PrintTaskIndexConfig LoadPrintTaskIndexConfig(string dayStr)
        {
            // A cached index is returned without reading the file, so later changes to the file on
            // disk are not seen.
            if (taskIndexDic.ContainsKey(dayStr))
            {
                return taskIndexDic[dayStr];
            }
            var taskConfigPath = Path.Combine(GetDayPath(dayStr), $"printIndex.json");
            if (File.Exists(taskConfigPath))
            {
                lock (lockObject)
                {
                    string taskConfigJsonStr = File.ReadAllText(taskConfigPath, System.Text.Encoding.UTF8);
                    var indexTasks = JsonHelper.JsonToObject<PrintTaskIndexConfig>(taskConfigJsonStr);
                    taskIndexDic.Add(dayStr, indexTasks);
                    return indexTasks;
                }
            }
            // With no file, an empty index is cached, so later writes for that day add to it.
            var retIndexConfig = new PrintTaskIndexConfig() { isFile = false, IndexList = new List<PrintTaskIndex>() };
            taskIndexDic.Add(dayStr, retIndexConfig);
            return retIndexConfig;
        }


        public static string PrintLogPath
        {
            get
            {
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DataFolder, "datas");
            }
        }

        public static string GetDayPath(string dayStr)
        {
            return GetDayDirPath(PrintLogPath, dayStr);
        }
        public static string GetDayDirPath(string basePath, string dayStr)
        {
            // Splits "yyyyMMdd" into the first four characters, the next two, and everything after
            // the sixth, one folder level each; a string shorter than six characters throws.
            var dayDir = Path.Combine(basePath, dayStr.Substring(0, 4), dayStr.Substring(4, 2), dayStr.Substring(6));
            return dayDir;
        }
        internal static PrintTaskIndexConfig LoadIndexFile(string dayStr)
        {
            // Goes through the cache, so callers get the same instance that WriteTaskToFile
            // modifies.
            return LoadPrintTaskIndexConfig(dayStr);
        }
    }
}
