/*
 * PrintTaskIndex is the summary record of one print job. PrintTaskIndexConfig keeps a list of
 * these records and merges updates into it by taskId. PrintTask adds the payload strings and two
 * runtime-only fields, the request data and the WebSocket, which JsonIgnore keeps out of JSON.
 * initDataByType stamps the creation time and builds the task id.
 */
using System;
using QuanoTec.CloudPrint.Print;
using com.jalvanix.ixritec.appcom.winapp.browser;
using System.Collections.Generic;
using System.Net.WebSockets;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace QuanoTec.CloudPrint
{
    public class PrintTaskIndex {
        public string taskId {
            get; set;
        }
        public DateTime dateTime {
            get; set;
        }
        public PrintTaskType printType {
            get; set;
        }
        public String printerName {
            get; set;
        }
        public String userTitle {
            get; set;
        }        
        public PrintTaskStatus printStatus { 
            get;set;
        }
        public string printMessage {
            get;set;
        }
        public string fileName {
            get; set;
        }
        /// <summary>
        /// Copies every field except fileName.
        /// </summary>
        public void CopyFrom(PrintTaskIndex src)
        {
            taskId = src.taskId;
            dateTime = src.dateTime;
            printType = src.printType;
            printerName = src.printerName;
            userTitle = src.userTitle;
            printStatus = src.printStatus;
            printMessage = src.printMessage;
        }

        internal string GetTaskFileName()
        {
            return this.fileName;
        }
    }
    public class PrintTaskIndexConfig
    {
        public Boolean isFile { get; set; }
        public List<PrintTaskIndex> IndexList { get; set; }

        /// <summary>
        /// Returns true when an entry was added or any of status, message, printer or fileName
        /// changed, so a caller can skip saving when nothing changed. The first entry with a
        /// matching taskId is updated. IndexList must be non-null, or the foreach throws.
        /// </summary>
        internal bool addOrModifyTask(PrintTask task)
        {
            Boolean foundTask = false;
            foreach (PrintTaskIndex ptIndex in this.IndexList)
            {
                if (ptIndex.taskId == task.taskId)
                {
                    foundTask = true;
                    bool didModify = false;

                    if (ptIndex.printStatus != task.printStatus)
                    {
                        ptIndex.printStatus = task.printStatus;
                        didModify = true;
                    }
                    if (ptIndex.printMessage != task.printMessage)
                    {
                        ptIndex.printMessage = task.printMessage;
                        didModify = true;
                    }
                    if(ptIndex.printerName != task.printerName)
                    {
                        ptIndex.printerName = task.printerName;
                        didModify = true;
                    }
                    if (ptIndex.fileName != task.fileName)
                    {
                        ptIndex.fileName = task.fileName;
                        didModify = true;
                    }
                    return didModify;
                }
            }
            if (!foundTask)
            {
                PrintTaskIndex newIndex = new PrintTaskIndex();
                newIndex.CopyFrom(task);
                this.IndexList.Add(newIndex);
                return true;
            }
            return false;
        }
    }

    public class PrintTask : PrintTaskIndex
    {

        public String printData { get; set; }
        public String printConfig { get; set; }
        public String printParams { get; set; }

        /// <summary>
        /// The id is the enum name padded with '0' to 15 characters, then a 17-digit timestamp,
        /// then ZmCefApp.Instance.GenId(). For example, PrintPdfFile (12 characters) becomes
        /// "PrintPdfFile000" followed by yyyyMMddHHmmssfff. Every named PrintTaskType has at most
        /// 15 characters, so the prefix is always exactly 15 characters for named values.
        /// </summary>
        public void initDataByType()
        {
            dateTime = System.DateTime.Now;
            String strTime = dateTime.ToString("yyyyMMddHHmmssfff");

            String strType =printType.ToString();
            //固定长度
            for(; strType.Length < 15; )
            {
                strType += "0";
            }

            taskId = strType + strTime + ZmCefApp.Instance.GenId();
        }

        [JsonIgnore]
        public PrintRequestMessageData requestMessageData { get; set; }
        [JsonIgnore]
        public WebSocket webSocket { get; set; }
    }
}
