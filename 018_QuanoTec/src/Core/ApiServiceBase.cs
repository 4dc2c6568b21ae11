/*
 * Gives each entity API one set of list, fetch, save, create, update and key-based operations that
 * run either in-process on a new TCore or over HTTP, with IsLocal choosing the branch on every
 * call. Remote calls go through GetRequest or PostRequest. These build the address with BuildUrl
 * from ResolveApiUrl, the subclass's ControllerName, an action and query pairs, then write debug
 * log lines and parse the JSON reply into a ZmHash. The only per-instance state is the URL
 * override.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Model;
using Core2;

namespace Core
{
	internal abstract class ApiServiceBase<TModel, TCore> where TModel : CusModel, new() where TCore : CusCore<TModel>, new()
	{
		/// <summary>
		/// Written by ModelToJson(string) and read by ResolveApiUrl; while null or empty, the
		/// global ProjectApiUrl is used.
		/// </summary>
		private string apiUrlOverride;

		/// <summary>
		/// The global flag is read on each access, so changing ProjectUseApi switches later calls
		/// between TCore and HTTP without building a new object.
		/// </summary>
		public bool IsLocal
		{
			get
			{
				return !QuanoTec.Sys.Global.AppEnvironment.ProjectUseApi;
			}
		}

		/// <summary>
		/// Supplied by each subclass and placed right after the base URL in every address BuildUrl
		/// builds.
		/// </summary>
		protected abstract string ControllerName { get; }

		/// <summary>
		/// Locally, all three arguments go to TCore.SearchHashList. Remotely, sorting and paging
		/// travel in the URL, the conditions are sent as a JSON body to action azmh, and the list
		/// under apxr is returned.
		/// </summary>
		internal virtual ZmHashList QueryList(ZmQueryConditionList conditions, ZmPager pager, ZmSorterList sorters)
		{
			if (IsLocal)
			{
				return new TCore().SearchHashList(conditions, pager, sorters);
			}
			System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
			FillQueryParams(pager, sorters, dictionary);
			string text = QueryListToJson(conditions);
			return PostRequest(ResourceKeys.azmh(), dictionary, text).GetHashListValue(ResourceKeys.apxr());
		}

		public string ResolveApiUrl
		{
			get
			{
				if (!string.IsNullOrEmpty(GetApiUrlOverride()))
				{
					return GetApiUrlOverride();
				}
				return QuanoTec.Sys.Global.AppEnvironment.ProjectApiUrl;
			}
		}

		public string GetApiUrlOverride()
		{
			return apiUrlOverride;
		}

		/// <summary>
		/// Stores apiUrl as the override that ResolveApiUrl prefers; null or empty falls back to
		/// the global URL.
		/// </summary>
		public void ModelToJson(string apiUrl)
		{
			apiUrlOverride = apiUrl;
		}

		/// <summary>
		/// Both debug lines include the built URL, so a logged request can be matched to its logged
		/// reply.
		/// </summary>
		protected ZmHash GetRequest(string action, System.Collections.Generic.Dictionary<string, string> parameters)
		{
			string text = BuildUrl(action, parameters);
			if (QuanoTec.Sys.Global.AppEnvironment.IsDebug)
			{
				QuanoTec.Util.Com.Logger.WriteProjectService(ResourceKeys.azmi() + text + ResourceKeys.aiym());
			}
			string text2 = QuanoTec.Util.HttpRequestUtil.HttpGetString(text);
			if (QuanoTec.Sys.Global.AppEnvironment.IsDebug)
			{
				QuanoTec.Util.Com.Logger.WriteProjectService(ResourceKeys.azmj() + text + ResourceKeys.aiym() + text2);
			}
			return com.jalvanix.ixritec.appcom.common.util.JsonHelper.JsonToHash(text2);
		}

		/// <summary>
		/// Same flow as GetRequest, but the body is posted as JSON and logged alongside the URL.
		/// </summary>
		protected ZmHash PostRequest(string action, System.Collections.Generic.Dictionary<string, string> parameters, string body)
		{
			string text = BuildUrl(action, parameters);
			if (QuanoTec.Sys.Global.AppEnvironment.IsDebug)
			{
				QuanoTec.Util.Com.Logger.WriteProjectService(ResourceKeys.azmk() + text + ResourceKeys.aiym() + body);
			}
			string text2 = QuanoTec.Util.HttpRequestUtil.HttpPostJson(text, body);
			if (QuanoTec.Sys.Global.AppEnvironment.IsDebug)
			{
				QuanoTec.Util.Com.Logger.WriteProjectService(ResourceKeys.azml() + text + ResourceKeys.aiym() + text2);
			}
			return com.jalvanix.ixritec.appcom.common.util.JsonHelper.JsonToHash(text2);
		}

		/// <summary>
		/// Adds azmm with SNO.NEW to the caller's dictionary, so reusing a dictionary throws on the
		/// duplicate key. Each pair becomes key, ahyg and value, and the pairs are joined by aklh
		/// after an ajuf prefix, in the dictionary's enumeration order. Example:
		/// ProjectApi.GetById(5) yields ResolveApiUrl, asvw, ajsh, azne and apxg, followed by ajuf
		/// with asuk and 5, then aklh with azmm and SNO.NEW.
		/// </summary>
		private string BuildUrl(string action, System.Collections.Generic.Dictionary<string, string> parameters)
		{
			parameters.Add(ResourceKeys.azmm(), QuanoTec.Util.Com.SNO.NEW);
			string text = ResourceKeys.ahpr();
			if (parameters != null && parameters.Count > 0)
			{
				System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
				foreach (string key in parameters.Keys)
				{
					list.Add(key + ResourceKeys.ahyg() + parameters[key]);
				}
				text = ResourceKeys.ajuf() + string.Join(ResourceKeys.aklh(), list);
			}
			return ResolveApiUrl + ControllerName + ResourceKeys.ajsh() + action + ResourceKeys.apxg() + text;
		}

		protected void FillQueryParams(ZmPager pager, ZmSorterList sorters, System.Collections.Generic.Dictionary<string, string> parameters)
		{
			if (sorters != null && sorters.Count > 0)
			{
				for (int j = 0; j < sorters.Count; j++)
				{
					ZmSorter zmSorter = sorters[j];
					// The first sorter uses the bare akmk and akml keys; later sorters append
					// their 1-based position, so three sorters give akmk, akmk2 and akmk3.
					if (j > 0)
					{
						parameters.Add(ResourceKeys.akmk() + (j + 1).ToString(), zmSorter.FieldName);
						parameters.Add(ResourceKeys.akml() + (j + 1).ToString(), zmSorter.Direction);
					}
					else
					{
						parameters.Add(ResourceKeys.akmk(), zmSorter.FieldName);
						parameters.Add(ResourceKeys.akml(), zmSorter.Direction);
					}
				}
			}
			// Page 1 and sizes up to 10 add no entries. pager is read without a check and must not
			// be null.
			if (pager.PageNumber > 1)
			{
				parameters.Add(ResourceKeys.azmn(), pager.PageNumber.ToString());
			}
			if (pager.PageSize > 10)
			{
				parameters.Add(ResourceKeys.azmo(), pager.PageSize.ToString());
			}
		}

		/// <summary>
		/// The reply's ajua field holds the model's hash, which fills a fresh TModel through
		/// FormHash.
		/// </summary>
		internal virtual TModel GetModel(string key)
		{
			if (IsLocal)
			{
				return new TCore().FindModel(key);
			}
			System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
			dictionary.Add(ResourceKeys.akms(), key);
			ZmHash zmHash = GetRequest(ResourceKeys.azmp(), dictionary).GetHashValue(ResourceKeys.ajua());
			TModel model = new TModel();
			model.FormHash(zmHash);
			return model;
		}

		/// <summary>
		/// Null or empty conditions give an empty body rather than an empty JSON list. Otherwise,
		/// each condition writes itself into its own ZmHash and the list is serialized.
		/// </summary>
		protected string QueryListToJson(ZmQueryConditionList conditions)
		{
			if (conditions == null || conditions.Count < 1)
			{
				return string.Empty;
			}
			ZmHashList zmHashList = new ZmHashList();
			foreach (ZmQueryCondition item in conditions)
			{
				ZmHash zmHash = new ZmHash();
				item.ToHash(zmHash);
				zmHashList.Add(zmHash);
			}
			return com.jalvanix.ixritec.appcom.common.util.JsonHelper.HashListToJson(zmHashList);
		}

		/// <summary>
		/// Locally, key and msg go to TCore.DeleteByKey. Remotely, key is sent under akms to action
		/// azmq and the reply's azmr string is copied into msg.OtherData.
		/// </summary>
		internal virtual void LoadOtherData(string key, ZmReturnMsg msg)
		{
			if (IsLocal)
			{
				new TCore().DeleteByKey(key, msg);
				return;
			}
			System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
			dictionary.Add(ResourceKeys.akms(), key);
			ZmHash zmHash = GetRequest(ResourceKeys.azmq(), dictionary);
			msg.OtherData = zmHash.GetStringValue(ResourceKeys.azmr());
		}

		/// <summary>
		/// Locally, the integer from ApplyHashes becomes the OkMsg text. Remotely, data and extra
		/// are wrapped under anfw and azms in one JSON body and the reply's akqu string is used.
		/// </summary>
		internal virtual ZmReturnMsg Save(ZmHash data, ZmHash extra)
		{
			if (IsLocal)
			{
				int value = new TCore().ApplyHashes(data, extra);
				return ZmReturnMsg.OkMsg(value.ToString());
			}
			System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
			string text = com.jalvanix.ixritec.appcom.common.util.JsonHelper.HashToJson(new ZmHash
			{
				{
					ResourceKeys.anfw(),
					data
				},
				{
					ResourceKeys.azms(),
					extra
				}
			});
			return ZmReturnMsg.OkMsg(PostRequest(ResourceKeys.azmt(), dictionary, text).GetStringValue(ResourceKeys.akqu()));
		}

		/// <summary>
		/// Locally, TCore.SaveModel reports into msg. Remotely, the model's JSON is posted to
		/// action azmu with only the azmm query entry.
		/// </summary>
		internal virtual void Create(TModel model, ZmReturnMsg msg)
		{
			if (IsLocal)
			{
				new TCore().SaveModel(model, msg);
				return;
			}
			System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
			string text = ModelToJson(model);
			PostRequest(ResourceKeys.azmu(), dictionary, text);
		}

		/// <summary>
		/// Same split as Create, using TCore.UpdateModel locally and action azmv remotely.
		/// </summary>
		internal virtual void Update(TModel model, ZmReturnMsg msg)
		{
			if (IsLocal)
			{
				new TCore().UpdateModel(model, msg);
				return;
			}
			System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
			string text = ModelToJson(model);
			PostRequest(ResourceKeys.azmv(), dictionary, text);
		}

		/// <summary>
		/// Used by Create and Update: the model writes its fields into an empty ZmHash, which is
		/// serialized as the POST body.
		/// </summary>
		protected string ModelToJson(TModel model)
		{
			ZmHash zmHash = new ZmHash();
			model.ToHash(zmHash);
			return com.jalvanix.ixritec.appcom.common.util.JsonHelper.HashToJson(zmHash);
		}
	}
}
