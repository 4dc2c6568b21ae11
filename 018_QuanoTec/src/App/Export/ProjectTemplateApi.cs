/*
 * Routes ProjectTemplate operations through ApiServiceBase, with FlowKeys.asuo() as the remote
 * controller segment.
 */
using Core;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;
using Core2;

namespace App.Export
{
	/// <summary>
	/// 任务项目模板
	/// </summary>
	internal class ProjectTemplateApi : ApiServiceBase<ProjectTemplate, ProjectTemplateService>
	{
		protected override string ControllerName
		{
			get
			{
				return FlowKeys.asuo();
			}
		}
	}
}
