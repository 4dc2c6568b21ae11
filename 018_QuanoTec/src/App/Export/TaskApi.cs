/*
 * Routes SysTask operations through ApiServiceBase, with FlowKeys.aznk() as the remote controller
 * segment.
 */
using Core;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;
using Core2;

namespace App.Export
{
	/// <summary>
	/// 任务配置
	/// </summary>
	internal class TaskApi : ApiServiceBase<SysTask, SysTaskService>
	{
		protected override string ControllerName
		{
			get
			{
				return FlowKeys.aznk();
			}
		}
	}
}
