/*
 * Runs the "task" verb through TaskTool. It lists tasks, filtered by status for Query, or executes
 * all tasks or a single task by number. Execution progress is echoed through FromLogWriter and
 * lists are printed by PrintList.
 */
using System;
using System.Text;
using QuanoTec.AppTools;
using QuanoTec.Util.Com;
using com.jalvanix.ixritec.appcom.common.framework;

namespace torranex
{
    class TaskProcess
    {
        /// <summary>
        /// 任务执行
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        internal int Process(TaskOptions o)
        {
            string shMsg = "任务操作命令:" + o.GenType.ToString();
            // TType is always printed, shown as 0 when -t was omitted.
            shMsg += " 执行的内容:" + o.TType.ToString();
            System.Console.WriteLine(shMsg);

            TaskTool TTaskTool = new TaskTool();
            StringBuilder sbMsg = new StringBuilder();
            switch (o.GenType)
            {
                case TaskOptionType.QueryAll:
                    // Passes 1000, which GetALLTask takes as no state filter, so tasks in every
                    // state are listed.
                    ZmHashList list = TTaskTool.GetALLTask(1000);
                    PrintList(list);
                    break;
                case TaskOptionType.Query:
                    // o.TType is passed as the status filter; with -t omitted this is 0.
                    ZmHashList list1 = TTaskTool.GetALLTask(o.TType);
                    PrintList(list1);
                    break;

                //执行
                case TaskOptionType.ExecAll:
                    TTaskTool.ExecAll(sbMsg, FromLogWriter);
                    // Only this branch prints sbMsg; in Exec, the messages ExecOne collects stay
                    // in the builder.
                    System.Console.WriteLine(sbMsg.ToString());
                    break;

                case TaskOptionType.Exec:
                    TTaskTool.ExecOne(o.TType, sbMsg, FromLogWriter);
                    break;
            }

            System.Console.WriteLine("完成");
            return 1;
        }

        /// <summary>
        /// Console-only progress writer with no platform logging; log type and percent are ignored.
        /// </summary>
        private void FromLogWriter(LogType logType, string Msg, int percent)
        {
            System.Console.WriteLine(Msg);
            System.Threading.Thread.Sleep(1);
        }

        /// <summary>
        /// The header is printed even for an empty list; each item is read by its TaskId and Name
        /// keys.
        /// </summary>
        private void PrintList(ZmHashList list)
        {
            System.Console.WriteLine("任务编号--任务名称");
            foreach (ZmHash item in list)
            {
                System.Console.WriteLine(item.GetStringValue("TaskId") + "--" + item.GetStringValue("Name"));
            }
        }


    }
}
