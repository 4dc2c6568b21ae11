/*
 * Simulates a long job of up to 100 one-second steps, each logging its step number and a percent
 * from 1 to 100, stopping early once IsCancel is set.
 */
using CPF.Controls;
using CPF.Drawing;
using QuanoTec.UpgradeCommon;

namespace QuanoTec.UpgradeWin
{
    internal class JobTool
    {
        public bool IsCancel { get;  internal set; }

        internal void ExecJobs(DelLogWriter logWriter)
        {
            for (int i = 0; i < 100; i++)
            {
                if (IsCancel)
                {
                    break;
                }
                System.Threading.Thread.Sleep(1000);
                logWriter(LogType.SystemInformation, $"我的进度{i}",i+1);
            }
        }
    }
}
