/*
 * Binds the generic CusCore helpers to program template records. The constructor creates a
 * ProjectTemplateService2 data-access object, and GetStore returns it.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.Model;
using App.Wrappers;
using DataAccess2;

namespace QuanoTec.Sys.Core
{
    /// <summary>
    /// 程序模板配置业务实现层
    /// </summary>
    public class ProjectTemplateService : CusCore<ProjectTemplate>
    {
        private ProjectTemplateService2 dataAccess;

        /// <summary>
        /// 程序模板配置
        /// </summary>
        public ProjectTemplateService()
        {
            dataAccess = new ProjectTemplateService2();
        }

        internal override ModelServiceBase<ProjectTemplate> GetStore() { return dataAccess; }
    }
    
}
