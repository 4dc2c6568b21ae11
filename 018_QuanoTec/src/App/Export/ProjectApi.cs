/*
 * Exposes project operations that either call a new SysProjectService in-process or send GET
 * requests under controller FlowKeys.asvw(), chosen on each call by the inherited IsLocal. Each
 * remote method builds a fresh parameter dictionary, because the base request builder adds its own
 * entry to it. Most remote replies are unwrapped at their apxr field. CreateProject and GetAll
 * have no local branch and always go over HTTP, returning the whole reply hash.
 */
using System.Collections.Generic;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using Core;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;
using Core2;

namespace App.Export
{
	/// <summary>
	/// 项目
	/// </summary>
	internal class ProjectApi : ApiServiceBase<SysProject, SysProjectService>
	{
		protected override string ControllerName
		{
			get
			{
				return FlowKeys.asvw();
			}
		}

		/// <summary>
		/// The remote reply's apxr field is read as a list, whereas GetById and GetProjectInfo read
		/// it as a single hash; the id is sent under asuk.
		/// </summary>
		public ZmHashList ModelToJson(int id)
		{
			if (IsLocal)
			{
				SysProjectService sysProjectService = new SysProjectService();
				return sysProjectService.FindProjects(id);
			}
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			dictionary.Add(FlowKeys.asuk(), id.ToString());
			return GetRequest(FlowKeys.azmw(), dictionary).GetHashListValue(FlowKeys.apxr());
		}

		/// <summary>
		/// The five values are sent as query entries azmx through aznb in argument order to action
		/// aznc.
		/// </summary>
		public ZmHash CreateProject(string value1, string value2, string value3, string value4, string value5)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			dictionary.Add(FlowKeys.azmx(), value1);
			dictionary.Add(FlowKeys.azmy(), value2);
			dictionary.Add(FlowKeys.azmz(), value3);
			dictionary.Add(FlowKeys.azna(), value4);
			dictionary.Add(FlowKeys.aznb(), value5);
			return GetRequest(FlowKeys.aznc(), dictionary);
		}

		/// <summary>
		/// The only query entry is the one BuildUrl adds.
		/// </summary>
		public ZmHash GetAll()
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			return GetRequest(FlowKeys.aznd(), dictionary);
		}

		public ZmHash GetById(int id)
		{
			if (IsLocal)
			{
				SysProjectService sysProjectService = new SysProjectService();
				return sysProjectService.GetProjectConfig(id);
			}
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			dictionary.Add(FlowKeys.asuk(), id.ToString());
			return GetRequest(FlowKeys.azne(), dictionary).GetHashValue(FlowKeys.apxr());
		}

		/// <summary>
		/// Sends projectId under asrg, while GetById sends its id under asuk.
		/// </summary>
		public ZmHash GetProjectInfo(int projectId)
		{
			if (IsLocal)
			{
				SysProjectService sysProjectService = new SysProjectService();
				return sysProjectService.GetProjectDetail(projectId);
			}
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			dictionary.Add(FlowKeys.asrg(), projectId.ToString());
			return GetRequest(FlowKeys.aznf(), dictionary).GetHashValue(FlowKeys.apxr());
		}

		/// <summary>
		/// The local path passes value unchanged; the remote path sends it under azng together with
		/// projectId under asrg.
		/// </summary>
		public ZmHash UpdateProject(int projectId, string value)
		{
			if (IsLocal)
			{
				SysProjectService sysProjectService = new SysProjectService();
				return sysProjectService.SetProjectValue(projectId, value);
			}
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			dictionary.Add(FlowKeys.asrg(), projectId.ToString());
			dictionary.Add(FlowKeys.azng(), value.ToString());
			return GetRequest(FlowKeys.aznh(), dictionary).GetHashValue(FlowKeys.apxr());
		}

		public ZmHash GetCurrent()
		{
			if (IsLocal)
			{
				SysProjectService sysProjectService = new SysProjectService();
				return sysProjectService.GetDefaultConfig();
			}
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			return GetRequest(FlowKeys.azni(), dictionary).GetHashValue(FlowKeys.apxr());
		}

		/// <summary>
		/// This has the same signature as the base's URL-override setter and hides it. Through a
		/// ProjectApi reference, ModelToJson(string) runs this query; through an ApiServiceBase
		/// reference, it sets the URL.
		/// </summary>
		public ZmHash ModelToJson(string value)
		{
			if (IsLocal)
			{
				SysProjectService sysProjectService = new SysProjectService();
				return sysProjectService.QueryHash(value);
			}
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			dictionary.Add(FlowKeys.azng(), value.ToString());
			return GetRequest(FlowKeys.aznj(), dictionary);
		}
	}
}
