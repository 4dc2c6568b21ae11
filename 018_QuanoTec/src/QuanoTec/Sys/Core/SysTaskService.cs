/*
 * Binds the CusCore helpers to background task records. The constructor creates a TaskService and
 * GetStore returns it, so every inherited helper runs against that store.
 */
using QuanoTec.Sys.Model;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using static QuanoTec.Sys.Model.SysTask;
using QuanoTec.Sys.Global;
using App.Wrappers;
using DataAccess2;

namespace QuanoTec.Sys.Core
{
    /// <summary>
    /// TAIL表业务实现层
    /// </summary>
    public class SysTaskService : CusCore<SysTask>
    {
        private TaskService dataAccess;
        internal override ModelServiceBase<SysTask> GetStore() { return dataAccess; }
        
        /// <summary>
        /// 后台调度任务表
        /// </summary>
        public SysTaskService()
        {
            dataAccess = new TaskService();
        }
    }
}
