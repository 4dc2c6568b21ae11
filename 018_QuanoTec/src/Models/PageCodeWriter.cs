/*
 * Generates one configuration script and one route file for a project. The content depends on the
 * target script language. InitializeWriter streams settings, pages, pick lists, packages and index
 * code into the shared Writer(). It then reads the page-config JSON for the home page and app
 * section, builds the ordered import lines and the routeMap from the page table, and serializes
 * the app section into the outputPath field. WriteFile later puts the writer text in a
 * language-specific folder and, for WeiXin and UniApp targets, writes a route file. That route
 * file combines the import lines, routeMap and outputPath. The steps share state through fields,
 * so the call order in InitializeWriter matters.
 */
using CodeGeneration;
using Core;
using Core2;
using Utilities;
using Services;
using DataAccess2;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using com.jalvanix.ixritec.appcom.common.framework;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace Models
{
	/// <summary>
	/// Collects its output through the inherited Writer(), and keeps parse results in fields
	/// between InitializeWriter and WriteFile.
	/// </summary>
	internal class PageCodeWriter:OutputPathWriter
	{
		/// <summary>
		/// Assigned only in WritePages; BuildRouteList enumerates it, so it stays null until
		/// WriteConfig has run.
		/// </summary>
		private DataTable pagesTable;
		private JObject configJson;
		/// <summary>
		/// Page hash taken from the bpko property of the page-config JSON; read by IsHomePage and
		/// BuildWeexRoutes.
		/// </summary>
		private ZmHash homePage;
		private JObject appJson;
		private List<string> importLines;
		/// <summary>
		/// Normalized app section built by BuildAppJson, kept alongside its JSON text in
		/// outputPath.
		/// </summary>
		private ZmHash extraHash;
		/// <summary>
		/// Holds the indented JSON text of the app section rather than a file path; the three route
		/// builders splice it into their output.
		/// </summary>
		private string outputPath;
		private string appConfigText;

		/// <summary>
		/// The order is required. WriteConfig calls WritePages, which loads pagesTable for
		/// BuildRouteList. ParseConfig must also run before BuildRouteList and BuildAppJson,
		/// because they read HomePage() and AppJson().
		/// </summary>
		override internal void InitializeWriter()
		{
			// Base initialization comes first, so Writer() and the project context are ready
			// before anything is written.
			base.InitializeWriter();
			WriteConfig();
			ParseConfig();
			BuildRouteList();
			BuildAppJson(Writer());
		}
		/// <summary>
		/// Only two top-level properties are used: bpkn becomes AppJson and bpko becomes HomePage;
		/// any other property is ignored. A missing property leaves its field unset.
		/// </summary>
		private void ParseConfig()
		{
			// The settings text must parse to a JSON object, because ConfigJson().Properties() is
			// then enumerated without a null check.
			JObject obj = JsonConvert.DeserializeObject(this.ProjectContext().GetGlobalSettings().ListPageConfigsJson) as JObject;
			SetConfigJson(obj);
			foreach (var property in ConfigJson().Properties())
			{
				if (property.Name == ResourceKeys.bpkn())
				{
					SetAppJson(property.Value as JObject);
				}
				else if (property.Name == ResourceKeys.bpko())
				{
					SetHomePage(ParsePageHash(property.Value));
				}
			}
		}
		/// <summary>
		/// Copies only the apfn, apfp, apfm and apfo properties, as text, into a new hash. A token
		/// that is not a JSON object gives an empty hash.
		/// </summary>
		private ZmHash ParsePageHash(JToken token)
		{
			ZmHash hash = new ZmHash();
			JObject item = token as JObject;
			if (item != null)
			{
				foreach (var property in item.Properties())
				{
					if (property.Name == ResourceKeys.apfn()) hash.Add(ResourceKeys.apfn(), TokenText(property.Value));
					else if (property.Name == ResourceKeys.apfp()) hash.Add(ResourceKeys.apfp(), TokenText(property.Value));
					else if (property.Name == ResourceKeys.apfm()) hash.Add(ResourceKeys.apfm(), TokenText(property.Value));
					else if (property.Name == ResourceKeys.apfo()) hash.Add(ResourceKeys.apfo(), TokenText(property.Value));
				}
			}
			return hash;
		}
		/// <summary>
		/// Each branch accepts two alternative property names and stores the value under the first
		/// one, so either spelling gives the same key. For example, a bpkp property is stored under
		/// aqza. Unmatched properties are dropped. AppJson() must be set, because its Properties()
		/// are enumerated directly.
		/// </summary>
		private void BuildAppJson(UiTransWriter writer)
		{
			JObject jobj = AppJson();
			ZmHash hash = new ZmHash();
			foreach (var property in jobj.Properties())
			{
				string name = property.Name;
				if (name == ResourceKeys.aqza() || name == ResourceKeys.bpkp())
				{
					AddValue(hash, ResourceKeys.aqza(), property.Value);
				}
				else if (name == ResourceKeys.awcf() || name == ResourceKeys.bpkq())
				{
					AddValue(hash, ResourceKeys.awcf(), property.Value);
				}
				else if (name == ResourceKeys.bpkr() || name == ResourceKeys.bpks())
				{
					AddValue(hash, ResourceKeys.bpkr(), property.Value);
				}
				else if (name == ResourceKeys.aknq() || name == ResourceKeys.aqed())
				{
					// The aknq or aqed array is turned into a list of page hashes rather than
					// stored as text.
					var pageList = new ZmHashList();
					ReadHashList(pageList, property.Value);
					hash.Add(ResourceKeys.aknq(), pageList);
				}
			}
			SetExtraHash(hash);
			// Indented JSON of the normalized hash; this text is what the route builders later
			// embed through OutputPath().
			var str = JsonConvert.SerializeObject(hash, Formatting.Indented);
			SetOutputPath(str);
		}
		/// <summary>
		/// A token that is not an array leaves the list empty. Every array element adds one hash,
		/// so an element that is not an object still adds an empty hash.
		/// </summary>
		private void ReadHashList(com.jalvanix.ixritec.appcom.common.framework.ZmHashList list, JToken token)
		{
			JArray arr = token as JArray;
			if (arr != null)
			{
				foreach (var element in arr)
				{
					ZmHash pageItem = new ZmHash();
					ReadPageItem(pageItem, element);
					list.Add(pageItem);
				}
			}

		}
		/// <summary>
		/// Simple properties are written as they are met. The four path parts are kept in locals
		/// and joined only after the loop, so the order of properties in the JSON does not affect
		/// the avcv value. Each object item gets an avcv entry, even if all four parts are absent.
		/// </summary>
		private void ReadPageItem(ZmHash hash, JToken token)
		{
			JObject jobj = token as JObject;
			if (jobj != null)
			{
				string str_Group = null, str_Code = null, str_SitePath = null, str_TransTag = null;
				foreach (var property in jobj.Properties())
				{
					string name = property.Name;
					if (name == ResourceKeys.ajwu() || name == ResourceKeys.ajtx())
					{
						AddValue(hash, ResourceKeys.ajtx(), property.Value);
						// Under the Weex or ReactNative runtime, the same value is also stored
						// under bpkw, and bpkx is set to ahxn.
						if (this.UsesWeexRuntime())
						{
							AddValue(hash, ResourceKeys.bpkw(), property.Value);
							hash.Add(ResourceKeys.bpkx(), ResourceKeys.ahxn());
						}
					}
					else if (name == ResourceKeys.apxj() || name == ResourceKeys.bpkt())
					{
						AddConvertedValue(hash, ResourceKeys.bpkt(), property.Value);
					}
					else if (name == ResourceKeys.bpku() || name == ResourceKeys.bpkv())
					{
						AddConvertedValue(hash, ResourceKeys.bpku(), property.Value);
					}
					else if (name == ResourceKeys.apfn()) str_Group = TokenText(property.Value);
					else if (name == ResourceKeys.apfp()) str_TransTag = TokenText(property.Value);
					else if (name == ResourceKeys.apfm()) str_Code = TokenText(property.Value);
					else if (name == ResourceKeys.apfo()) str_SitePath = TokenText(property.Value);
				}
				string pagePath = BuildPagePath(str_Group, str_Code, str_TransTag, str_SitePath);
				hash.Add(ResourceKeys.avcv(), pagePath);
			}

		}
		/// <summary>
		/// Joins group, code, transTag and sitePath with ajsh and prefixes bpky. Under the Weex
		/// runtime it also appends ajnl. With parts g, c, t and s, the result is bpky + the
		/// ajsh-joined g, c, t, s, plus ajnl for Weex.
		/// </summary>
		private string BuildPagePath(string group, string code, string transTag, string sitePath)
		{
			// When the item gives no transTag, the page is looked up by sitePath and its apvr
			// column is used. If no row is found, transTag stays empty.
			if (string.IsNullOrEmpty(transTag))
			{
				var pageRow = LoadGenData.GetSinglePage(sitePath, null, false, ResourceKeys.ajsh());
				if (pageRow != null)
				{
					transTag = pageRow[ResourceKeys.apvr()].ToString();
				}
			}
			string joined = ZmNameSpace.JoinNotEmpty(ResourceKeys.ajsh(), new string[] { group, code, transTag, sitePath });
			string path = ResourceKeys.bpky() + joined;
			if (this.UsesWeexRuntime())
			{
				path += ResourceKeys.ajnl();
			}
			return path;
		}
		/// <summary>
		/// Uses JToken.ToString: a string value comes back without JSON quotes, while an object or
		/// array comes back as indented JSON text.
		/// </summary>
		private string TokenText(JToken token)
		{
			return token.ToString();
		}

		/// <summary>
		/// Same as AddValue except that the text first passes through AdjustPathText.
		/// </summary>
		private void AddConvertedValue(ZmHash hash, string key, JToken token)
		{
			var str = TokenText(token);
			str = AdjustPathText(str);
			hash.Add(key, str);
		}
		/// <summary>
		/// Under the Weex runtime, every bpkz in the text is replaced with bpla.
		/// </summary>
		private string AdjustPathText(string text)
		{
			if (this.UsesWeexRuntime())
			{
				return text.Replace(ResourceKeys.bpkz(), ResourceKeys.bpla());
			}
			else if (this.ScriptLanguage() == DallaRen.LanguageType.UniAppScript)
			{
				return text.Replace(ResourceKeys.bpkz(), ResourceKeys.bpkz());
			}
			return text;
		}
		private void AddValue(ZmHash hash, string key, JToken token)
		{
			hash.Add(key, TokenText(token));
		}

		/// <summary>
		/// Each page row either adds a sitePath-to-route entry to routeMap or adds one import line.
		/// routeMap is replaced at the start, so a second call discards all earlier entries,
		/// including controller and default routes.
		/// </summary>
		internal void BuildRouteList()
		{
			DataTable pages = this.pagesTable;
			List<string> list = new List<string>();
			this.routeMap = new Dictionary<string, string>();
			foreach (DataRow dataRow in pages.Rows)
			{
				// Enum.Parse ignores case here but throws when the asii column holds a name that
				// is not a MenuTargetType member.
				MenuTargetType menuTargetType = (MenuTargetType)Enum.Parse(typeof(MenuTargetType), dataRow[ResourceKeys.asii()].ToString(), true);
				// Rows whose asik column equals aizx produce neither a route nor an import line.
				if (dataRow[ResourceKeys.asik()].ToString() != ResourceKeys.aizx())
				{
					// The global DefaultAppCodeName is passed as the fallback when the row's apvp
					// value is missing; apvq falls back to DefaultCategoryCodeName in the same
					// way.
					string appCodeName = DbUtil.GetRowStringValue(dataRow, ResourceKeys.apvp(), this.ProjectContext().GetGlobalSettings().DefaultAppCodeName);
					string categoryCodeName = DbUtil.GetRowStringValue(dataRow, ResourceKeys.apvq(), this.ProjectContext().GetGlobalSettings().DefaultCategoryCodeName);
					string transTag = dataRow[ResourceKeys.apvr()].ToString();
					string sitePath = dataRow[ResourceKeys.apwi()].ToString();
					string text2 = dataRow[ResourceKeys.ajwu()].ToString();
					int appFlag = DbUtil.GetRowIntValue(dataRow, ResourceKeys.asiw());
					int categoryFlag = DbUtil.GetRowIntValue(dataRow, ResourceKeys.asix());
					// Rows whose asim equals akfx go only into routeMap, keyed by sitePath.
					// Dictionary.Add throws if two such rows share a sitePath.
					if (dataRow[ResourceKeys.asim()].ToString() == ResourceKeys.akfx())
					{
						string routeName = this.BuildRouteName(appFlag, appCodeName, categoryFlag, categoryCodeName, 0, transTag, sitePath);
						routeMap.Add(sitePath, routeName);
					}
					else
					{
						int transTagFlag = DbUtil.GetRowIntValue(dataRow, ResourceKeys.asiq());
						string routeName = this.BuildRouteName(appFlag, appCodeName, categoryFlag, categoryCodeName, transTagFlag, transTag, sitePath);
						bool isHome = this.IsHomePage(routeName);
						// The home check above uses the real asiq value, where 3 drops the transTag
						// segment. The route that is actually emitted is rebuilt with 0, so it
						// always keeps that segment.
						transTagFlag = 0;
						routeName = this.BuildRouteName(appFlag, appCodeName, categoryFlag, categoryCodeName, transTagFlag, transTag, sitePath);
						string importLine = ResourceKeys.bpky() + routeName;
						// Under the Weex runtime the line is first wrapped in bplb and bena. That
						// wrapped text is then wrapped again below, because Weex is never
						// UniAppScript and so takes the aiww branch.
						if (this.UsesWeexRuntime())
						{
							importLine = ResourceKeys.bplb() + importLine + ResourceKeys.bena();
						}
						if (this.ScriptLanguage() == DallaRen.LanguageType.UniAppScript)
						{
							// For UniAppScript the wrapper also carries the row's ajwu column
							// value between bpld and bple.
							importLine = ResourceKeys.bplc() + importLine + ResourceKeys.bpld() + text2 + ResourceKeys.bple();
						}
						else
						{
							importLine = ResourceKeys.aiww() + importLine + ResourceKeys.aiww();
						}
						// The home page line goes to index 0, so it comes first in every joined
						// import list. If several rows match, the last one matched ends up first.
						if (isHome)
						{
							list.Insert(0, importLine);
						}
						else
						{
							list.Add(importLine);
						}
					}
				}
			}
			this.SetImportLines(list);
		}
		private string BuildRouteName(int appFlag, string appCodeName, int categoryFlag, string categoryCodeName, int transTagFlag, string transTag, string sitePath)
		{
			// Each of the first two segments is kept only when its flag is zero or negative; the
			// third is dropped only when transTagFlag is exactly 3. For example, appFlag=0, categoryFlag=1,
			// transTagFlag=0 gives appCodeName plus separator, then the ahpr text, then transTag plus
			// separator, then sitePath.
			return ((appFlag <= 0) ? (appCodeName + ResourceKeys.ajsh()) : ResourceKeys.ahpr()) + ((categoryFlag <= 0) ? (categoryCodeName + ResourceKeys.ajsh()) : ResourceKeys.ahpr()) + ((transTagFlag == 3) ? ResourceKeys.ahpr() : (transTag + ResourceKeys.ajsh())) + sitePath;
		}
		/// <summary>
		/// The comparison ignores case and surrounding whitespace. HomePage() must be set, because
		/// its values are read without a null check.
		/// </summary>
		private bool IsHomePage(string routeName)
		{
			return this.JoinPageHash(this.HomePage()).ToLower().Trim() == routeName.ToLower().Trim();
		}
		/// <summary>
		/// Joins the home hash in the order apfn, apfm, apfp, apfo. ReadPageItem maps these keys to
		/// group, code, transTag and sitePath, so the order matches the part order used in
		/// BuildPagePath.
		/// </summary>
		private string JoinPageHash(com.jalvanix.ixritec.appcom.common.framework.ZmHash pageHash)
		{
			return ZmNameSpace.JoinNotEmpty(ResourceKeys.ajsh(), new string[]
			{
				pageHash.GetStringValue(ResourceKeys.apfn()),
				pageHash.GetStringValue(ResourceKeys.apfm()),
				pageHash.GetStringValue(ResourceKeys.apfp()),
				pageHash.GetStringValue(ResourceKeys.apfo())
			});
		}
		/// <summary>
		/// Writes the whole configuration script in sequence. The parts are the raw page-config
		/// JSON, global settings, settings with their categories, pages, pick lists and packages.
		/// After those come the merged index code, run URL, cache flag, open settings, theme,
		/// optional debug and sub-package blocks, and a language-specific tail. WritePages also
		/// loads pagesTable as a side effect.
		/// </summary>
		private void WriteConfig()
		{
			this.Writer().WriteString(ResourceKeys.bplf());
			this.Writer().WriteString(this.ProjectContext().GetGlobalSettings().ListPageConfigsJson);
			this.Writer().WriteString(ResourceKeys.aiyq());
			this.Writer().WriteLine();

			this.Writer().WriteString(ResourceKeys.bplg());
			this.Writer().WriteString(ResourceKeys.bplh() + this.ProjectContext().GetGlobalSettings().Name + ResourceKeys.aiyr());
			this.Writer().WriteString(ResourceKeys.bpli() + this.ProjectContext().GetGlobalSettings().ModuleCode + ResourceKeys.aiyr());
			this.Writer().WriteString(ResourceKeys.bplj() + this.ProjectContext().GetGlobalSettings().CompanyCode + ResourceKeys.aiyr());
			this.Writer().WriteString(ResourceKeys.bplk() + this.ProjectContext().GetGlobalSettings().ProductCode + ResourceKeys.aiyr());
			this.Writer().WriteString(ResourceKeys.bpll() + this.ProjectContext().GetGlobalSettings().DefaultAppCodeName + ResourceKeys.aiyr());
			this.Writer().WriteString(ResourceKeys.bplm() + this.ProjectContext().GetGlobalSettings().DefaultCategoryCodeName + ResourceKeys.aiyr());
			this.Writer().WriteString(ResourceKeys.bpln() + this.ProjectContext().GetGlobalSettings().capp + ResourceKeys.aiyr());
			this.Writer().WriteString(ResourceKeys.akry());
			this.Writer().WriteLine();

			// 系统参数
			this.Writer().WriteString(ResourceKeys.bplo());
			// isFirst keeps aixa between items only, so there is no leading separator; an empty
			// SettingList writes just bplo followed by bplw.
			bool isFirst = true;
			foreach (SysSetting sysSetting in this.ProjectContext().SettingList)
			{
				if (isFirst)
				{
					isFirst = false;
				}
				else
				{
					this.Writer().WriteString(ResourceKeys.aixa());
				}
				this.Writer().WriteString(ResourceKeys.aiyn());
				this.Writer().WriteString(ResourceKeys.bplp() + sysSetting.GetDisplayName() + ResourceKeys.aiyr());
				this.Writer().WriteString(ResourceKeys.bpli() + sysSetting.Title + ResourceKeys.aiyr());
				this.Writer().WriteString(ResourceKeys.bplq() + (sysSetting.IgnoreName ? 1 : 0).ToString());

				// The categories of each setting are found by its SerialNo and written as one
				// aixa-joined group, inside bplv and apxo.
				var lstSyscats = this.ProjectContext().ListCategoriesByAppNo(sysSetting.SerialNo);
				List<string> lstcade = new List<string>();
				foreach (var syscat in lstSyscats)
				{
					lstcade.Add(ResourceKeys.bplr() + syscat.Name + ResourceKeys.bpls() + syscat.Alias + ResourceKeys.bplt() + (syscat.IgnoreName ? 1 : 0).ToString() + ResourceKeys.bplu());
				}
				this.Writer().WriteString(ResourceKeys.bplv() + string.Join(ResourceKeys.aixa(), lstcade) + ResourceKeys.apxo());

				this.Writer().WriteString(ResourceKeys.ahoy());
			}
			this.Writer().WriteString(ResourceKeys.bplw());

			// It must stay before BuildRouteList runs, since this call is where pagesTable gets
			// loaded.
			this.WritePages();

			this.WritePickLists();

			// 包应用
			this.WritePackages();


			var indexCode = SheetCodeGenerator.StripClassScript(this.ProjectContext().GetGlobalSettings().capl);
			bool isMulti = false;
			// isMulti records whether the index code already holds an aiyi entry, so the next
			// appended block starts with the aixa separator.
			if (!string.IsNullOrEmpty(indexCode) && indexCode.Contains(ResourceKeys.aiyi()))
			{
				isMulti = true;
			}
			if (this.ProjectContext().GetGlobalSettings().FunsBySubType != null && this.ProjectContext().GetGlobalSettings().FunsBySubType.ContainsKey(PackageSubFunType.ClientJsMethods))
			{
				var subFuns = this.ProjectContext().GetGlobalSettings().FunsBySubType[PackageSubFunType.ClientJsMethods];
				if (subFuns != null && subFuns.Count > 0)
				{
					// Only ClientJsMethods routes whose stripped code contains aiyi are appended,
					// each on a new line. For example, if capl has no aiyi and two routes qualify,
					// the first is joined with ahpr and the second with aixa.
					foreach (var key in subFuns.Keys)
					{
						SysPackageFun subFunItem = subFuns[key];
						if (string.IsNullOrEmpty(subFunItem.Route) == false)
						{
							string subCode = SheetCodeGenerator.StripClassScript(subFunItem.Route);
							if (string.IsNullOrEmpty(subCode) == false && subCode.Contains(ResourceKeys.aiyi()))
							{
								string joinTag = isMulti ? ResourceKeys.aixa() : ResourceKeys.ahpr();
								indexCode = indexCode + Environment.NewLine + joinTag + subCode;
								isMulti = true;
							}
						}
					}
				}
			}

			// The merged code is wrapped in bplx and bply, prefixed with bplz, and then passed to
			// PreCompiler for the current language.
			indexCode = ResourceKeys.bplx() + indexCode + ResourceKeys.bply();
			indexCode = ResourceKeys.bplz() + indexCode;

			indexCode = PreCompiler.PreprocessForDevice(indexCode, this.ScriptLanguage());

			this.Writer().WriteLine();
			this.Writer().WriteString(indexCode);

			string runUrl = ResourceKeys.ahpr();
			// Only the two web languages keep ahpr as the run URL; every other language writes
			// AppEnvironment.CurProjectRunUrl().
			if (this.ScriptLanguage() != DallaRen.LanguageType.WebVueScript && this.ScriptLanguage() != DallaRen.LanguageType.WebReactScript)
			{
				runUrl = AppEnvironment.CurProjectRunUrl();
			}
			this.Writer().WriteLine();
			this.Writer().WriteString(ResourceKeys.bpma() + runUrl + ResourceKeys.bpmb());

			// Uni-app情况可以不处理这段逻辑。
			if (this.ScriptLanguage() != DallaRen.LanguageType.UniAppScript)
			{
				this.Writer().WriteLine();
				this.Writer().WriteString(ResourceKeys.bpmc());
			}

			this.Writer().WriteLine();
			// The cache flag is written as ahxn when the global cache is enabled, and as ahvp
			// otherwise.
			this.Writer().WriteString(ResourceKeys.bpmd() + (AppEnvironment.IsGlobalCacheEnabled() ? ResourceKeys.ahxn() : ResourceKeys.ahvp()) + ResourceKeys.bpme());

			this.Writer().WriteLine();
			StringBuilder openLines = new StringBuilder();
			openLines.AppendLine(ResourceKeys.bpmf() + this.ProjectContext().GetGlobalSettings().GetOpenFirst().ToString() + ResourceKeys.apgm());
			openLines.AppendLine(ResourceKeys.bpmg() + this.ProjectContext().GetGlobalSettings().GetOpenSecond().ToString() + ResourceKeys.apgm());
			// An empty GetOpenThird value falls back to aizx.
			openLines.AppendLine(ResourceKeys.bpmh() + (string.IsNullOrEmpty(this.ProjectContext().GetGlobalSettings().GetOpenThird()) ? ResourceKeys.aizz() : this.ProjectContext().GetGlobalSettings().GetOpenThird()));
			this.Writer().WriteString(ResourceKeys.bpmi() + openLines.ToString() + ResourceKeys.bpmj());

			this.Writer().WriteLine();
			this.Writer().WriteString(ResourceKeys.bpmk() + this.ProjectContext().GetCurrentTheme().Name + ResourceKeys.bpml() + this.ProjectContext().GetCurrentTheme().ThemeDefault + ResourceKeys.bpmm());

			// This block is written only when the project is in debug mode and CurRequestMonitor
			// is also set.
			if (this.ProjectContext().IsDebugMode && QuanoTec.Sys.Global.AppEnvironment.CurRequestMonitor)
			{
				this.Writer().WriteLine();
				this.Writer().WriteString(ResourceKeys.bpmn());
			}
			if (this.ScriptLanguage() != DallaRen.LanguageType.UniAppScript)
			{
				this.Writer().WriteLine();
				this.Writer().WriteString(ResourceKeys.bpmo());
			}


			// 输出页面
			this.Writer().WriteLine();
			this.Writer().WriteString(ResourceKeys.bpmp());
			Dictionary<string, Tuple<string, bool>> subPackages = new Dictionary<string, Tuple<string, bool>>();
			// MergeLanguageCache fills the dictionary. Only its keys are used: Path.GetFileName
			// takes the last segment as the module name, so a key a/b/mod gives mod.
			LoadGenData.MergeLanguageCache(subPackages, this.ScriptLanguage());
			if (subPackages.Count > 0)
			{
				foreach (var key in subPackages.Keys)
				{
					string modName = Path.GetFileName(key);
					this.WriteSubPackage(modName, key);
				}
			}
			this.Writer().WriteLine();
			// The tail depends on the language. The four Vue and React web languages get bpmq and
			// bpmr; the Weex runtime gets bpms; WeiXin and UniApp get their own sequences; any
			// other language gets bpmx.
			if (this.ScriptLanguage() == DallaRen.LanguageType.WebVueScript || this.ScriptLanguage() == DallaRen.LanguageType.WebReactScript || this.ScriptLanguage() == DallaRen.LanguageType.MobiVueScript || this.ScriptLanguage() == DallaRen.LanguageType.WinVueScript)
			{
				this.Writer().WriteString(ResourceKeys.bpmq());
				this.Writer().WriteLine();
				this.Writer().WriteString(ResourceKeys.bpmr());
			}
			else if (this.UsesWeexRuntime())
			{
				this.Writer().WriteString(ResourceKeys.bpms());
			}
			else if (this.ScriptLanguage() == DallaRen.LanguageType.UniAppScript || this.ScriptLanguage() == DallaRen.LanguageType.WeiXinScript)
			{
				if (this.ScriptLanguage() == DallaRen.LanguageType.WeiXinScript)
				{
					this.Writer().WriteString(ResourceKeys.bpmt());
				}
				else
				{
					this.Writer().WriteString(ResourceKeys.bpmu());
				}
				this.Writer().WriteLine();
				this.Writer().WriteString(ResourceKeys.bpmq());
				this.Writer().WriteLine();
				if (this.ScriptLanguage() == DallaRen.LanguageType.WeiXinScript)
				{
					this.Writer().WriteString(ResourceKeys.bpmr());
				}
				else
				{
					this.Writer().WriteString(ResourceKeys.bpmv());
					this.Writer().WriteLine();
					this.Writer().WriteString(ResourceKeys.bpmw());
				}
			}
			else
			{
				this.Writer().WriteString(ResourceKeys.bpmx());
			}
		}
		/// <summary>
		/// Writes one entry per app package for the current culture, with aixa separators between
		/// entries, inside bpmy and bplw.
		/// </summary>
		private void WritePackages()
		{
			this.Writer().WriteLine();
			this.Writer().WriteString(ResourceKeys.bpmy());
			bool isFirst = true;
			// The builder is passed only because GetAppPackages takes one; its contents are never
			// read here.
			StringBuilder builder_null = new StringBuilder();
			foreach (var item in GlobalCacheDataUtil.GetAppPackages(QuanoTec.Sys.Global.AppEnvironment.CultureTag, builder_null))
			{
				if (isFirst)
				{
					isFirst = false;
				}
				else
				{
					this.Writer().WriteString(ResourceKeys.aixa());
				}
				this.Writer().WriteString(ResourceKeys.aiyn());
				this.Writer().WriteString(ResourceKeys.bpmz() + item.Name + ResourceKeys.aiyr());
				this.Writer().WriteString(ResourceKeys.bpna() + item.Alias + ResourceKeys.aiyr());
				this.Writer().WriteString(ResourceKeys.ahoy());
			}
			this.Writer().WriteString(ResourceKeys.bplw());
		}
		/// <summary>
		/// Writes the import block for one sub-package. Only the Vue and React languages and the
		/// WeiXin and UniApp languages write anything; any other language gets just the leading
		/// line break.
		/// </summary>
		private void WriteSubPackage(string moduleName, string path)
		{
			this.Writer().WriteLine();
			if (this.ScriptLanguage() == DallaRen.LanguageType.WebVueScript || this.ScriptLanguage() == DallaRen.LanguageType.WebReactScript || this.ScriptLanguage() == DallaRen.LanguageType.MobiVueScript || this.ScriptLanguage() == DallaRen.LanguageType.WinVueScript)
			{
				this.Writer().WriteString(ResourceKeys.bpnb() + moduleName + ResourceKeys.bpnc() + moduleName + ResourceKeys.bpnd());
				this.Writer().WriteLine();
				this.Writer().WriteString(ResourceKeys.bpne() + moduleName + ResourceKeys.bpnf());
				this.Writer().WriteLine();
				this.Writer().WriteString(ResourceKeys.ahoy());
				this.Writer().WriteLine();
			}
			else if (this.ScriptLanguage() == DallaRen.LanguageType.UniAppScript || this.ScriptLanguage() == DallaRen.LanguageType.WeiXinScript)
			{
				if (this.ScriptLanguage() == DallaRen.LanguageType.WeiXinScript)
				{
					// WeiXin and UniApp entries embed the full path key as well as the module
					// name; the Vue and React branch uses only the module name.
					this.Writer().WriteString(ResourceKeys.awyl() + moduleName + ResourceKeys.bpng() + path + ResourceKeys.bpnh());
				}
				else
				{
					this.Writer().WriteString(ResourceKeys.aufj() + moduleName + ResourceKeys.bpni() + path + ResourceKeys.bpnj());
				}
				this.Writer().WriteLine();
				this.Writer().WriteString(ResourceKeys.bpne() + moduleName + ResourceKeys.bpnf());
			}
		}
		/// <summary>
		/// Writes one named entry for each non-root pick-list node, with aixa separators between
		/// entries, inside bpnk and akry.
		/// </summary>
		private void WritePickLists()
		{
			this.Writer().WriteLine();
			this.Writer().WriteString(ResourceKeys.bpnk());
			bool isFirst = true;
			foreach (var nodeKey in this.ProjectContext().GetContextInfo().nodes.Keys)
			{
				PickListNode node = this.ProjectContext().GetContextInfo().nodes[nodeKey];
				if (!node.IsRoot)
				{
					if (isFirst)
					{
						isFirst = false;
					}
					else
					{
						this.Writer().WriteString(ResourceKeys.aixa());
					}
					string appCodeName = node.Category;
					string catCodeName = node.SqlText;
					string tableName = node.DisplayField;
					// A node with a selected row takes its three codes from the selected value,
					// title and icon instead of its own fields.
					if (node.HasSelectedRow)
					{
						appCodeName = node.SelectedValue;
						catCodeName = node.SelectedTitle;
						tableName = node.SelectedIcon;
					}
					string settingName = ResourceKeys.ahpr();
					// If the setting or category cannot be found, its segment stays ahpr.
					SysSetting sysSetting = this.ProjectContext().FindSettingBySno(appCodeName);
					if (sysSetting != null)
					{
						settingName = sysSetting.GetEffectiveName();
					}
					string categoryName = ResourceKeys.ahpr();
					SysCategory sysCategory = this.ProjectContext().FindCategory(catCodeName);
					if (sysCategory != null)
					{
						categoryName = sysCategory.ResolvedName;
					}
					// The path is ajsh plus the ajsh-joined setting name, category name, table
					// name and node name.
					string path = ResourceKeys.ajsh() + ZmNameSpace.JoinNotEmpty(ResourceKeys.ajsh(), new string[] { settingName, categoryName, tableName, node.Name });
					this.Writer().WriteLine();
					this.Writer().WriteString(node.Name);
					this.Writer().WriteString(ResourceKeys.aiyi());
					this.Writer().WriteString(ResourceKeys.aiyn());
					this.Writer().WriteString(ResourceKeys.bpnl() + CaseConverter.LowerFirstLetter(node.Remark) + ResourceKeys.aiyr());
					this.Writer().WriteString(ResourceKeys.bpnm() + CaseConverter.LowerFirstLetter(node.ExtraInfo) + ResourceKeys.aiyr());
					// The extra-text fields are written only for column types one and two. The
					// square-bracket split uses matching open and close brackets. Other split
					// types set only a prefix, so the suffix stays ahpr.
					if (node.ExtTextColumnType == PickListExtTextColumnType.one || node.ExtTextColumnType == PickListExtTextColumnType.two)
					{
						string show_prefix = ResourceKeys.ahpr();
						string show_suffix = ResourceKeys.ahpr();
						bool show_squarebrackets = false;
						PickListExtTextColumnSplitType text_split = node.ExtTextSplitType;
						if (text_split == PickListExtTextColumnSplitType.squareBrackets)
						{
							show_squarebrackets = true;
							show_prefix = SysPickList.GetOpenBracket((int)text_split);
							show_suffix = SysPickList.GetCloseBracket((int)text_split);
						}
						else
						{
							show_squarebrackets = false;
							show_prefix = SysPickList.SplitTextForCode((int)text_split);
						}
						this.Writer().WriteString(ResourceKeys.bpnn() + ((int)node.ExtTextColumnType).ToString());
						this.Writer().WriteString(ResourceKeys.bpno() + show_squarebrackets.ToString().ToLower());
						this.Writer().WriteString(ResourceKeys.bpnp() + show_prefix + ResourceKeys.aiyr());
						this.Writer().WriteString(ResourceKeys.bpnq() + show_suffix + ResourceKeys.aiyr());
						this.Writer().WriteString(ResourceKeys.bpnr() + CaseConverter.LowerFirstLetter(node.Prefix) + ResourceKeys.aiyr());
						// The suffix field is written only for type two.
						if (node.ExtTextColumnType == PickListExtTextColumnType.two)
						{
							this.Writer().WriteString(ResourceKeys.bpns() + CaseConverter.LowerFirstLetter(node.Suffix) + ResourceKeys.aiyr());
						}
					}
					PickListViewType viewType = node.ViewType;
					this.Writer().WriteString(ResourceKeys.bpnt() + viewType.ToString() + ResourceKeys.aiyr());
					// For tree views, the parent is the node named by LabelText, or ahpr when no
					// such node is found. The SQL literal marker comes from the atpy data type.
					if (node.IsTreeView)
					{
						string parentName = ResourceKeys.ahpr();
						PickListNode labelNode = this.ProjectContext().GetContextInfo().FindNode(node.LabelText);
						if (labelNode != null)
						{
							parentName = labelNode.Name;
						}
						this.Writer().WriteString(ResourceKeys.bpnu() + parentName + ResourceKeys.aiyr());
						this.Writer().WriteString(ResourceKeys.bpnv() + CaseConverter.LowerFirstLetter(DbUtil.GetRowStringValue(node.CurrentRow, ResourceKeys.aqyv())) + ResourceKeys.aiyr());
						string sqlDotByDataType = ColumnFieldModel.GetSqlDotByDataType((DbCommonDataType)DbUtil.GetRowIntValue(node.CurrentRow, ResourceKeys.atpy()));
						this.Writer().WriteString(ResourceKeys.bpnw() + sqlDotByDataType + ResourceKeys.aiww());
					}
					// Default values are written only when the atpg column equals 1. CHAR and
					// VARCHAR values are wrapped in aiyr, an empty INT or BIGINT value becomes
					// aizx, and other types are written as stored.
					if (DbUtil.GetRowIntValue(node.CurrentRow, ResourceKeys.atpg()) == 1)
					{
						this.Writer().WriteString(ResourceKeys.bpnx());
						DbCommonDataType dataType = (DbCommonDataType)DbUtil.GetRowIntValue(node.CurrentRow, ResourceKeys.atpq());
						string defaultValue = DbUtil.GetRowStringValue(node.CurrentRow, ResourceKeys.bpny());
						if (dataType == DbCommonDataType.CHAR || dataType == DbCommonDataType.VARCHAR)
						{
							defaultValue = ResourceKeys.aiyr() + defaultValue + ResourceKeys.aiyr();
						}
						else if (dataType == DbCommonDataType.INT || dataType == DbCommonDataType.BIGINT)
						{
							if (string.IsNullOrEmpty(defaultValue))
							{
								defaultValue = ResourceKeys.aizx();
							}
						}
						this.Writer().WriteString(ResourceKeys.bpnz() + defaultValue);
						this.Writer().WriteString(ResourceKeys.bpoa() + CaseConverter.LowerFirstLetter(DbUtil.GetRowStringValue(node.CurrentRow, ResourceKeys.atpp())) + ResourceKeys.aiyr());
					}
					this.Writer().WriteString(ResourceKeys.bpnm() + CaseConverter.LowerFirstLetter(node.ExtraInfo) + ResourceKeys.aiyr());
					this.Writer().WriteString(ResourceKeys.bpob() + path + ResourceKeys.aiyr());
					this.Writer().WriteString(ResourceKeys.ahoy());
				}
			}
			this.Writer().WriteString(ResourceKeys.akry());
		}
		/// <summary>
		/// Loads every page into pagesTable and writes one entry per row, with aixa separators
		/// between entries, inside bpoc and bplw. The pattern JSON and rendered JSON appear only
		/// for rows with a non-empty Body.
		/// </summary>
		private void WritePages()
		{
			this.pagesTable = LoadGenData.GetAllPages();
			this.Writer().WriteLine();
			this.Writer().WriteString(ResourceKeys.bpoc());
			bool isFirst = true;
			foreach (DataRow dataRow in this.pagesTable.Rows)
			{
				ScriptPattern fieldsInfo = new ScriptPattern(dataRow);
				fieldsInfo.Language = ScriptLanguage();
				// In debug mode each pattern is flagged as a template.
				fieldsInfo.IsTemplate = ProjectContext().IsDebugMode;
				if (isFirst)
				{
					isFirst = false;
				}
				else
				{
					this.Writer().WriteString(ResourceKeys.aixa());
				}
				this.Writer().WriteLine();
				this.Writer().WriteString(ResourceKeys.aiyn());
				this.Writer().WriteString(ResourceKeys.bplp() + fieldsInfo.LeadingToken + ResourceKeys.aiyr());
				this.Writer().WriteString(ResourceKeys.bpod() + fieldsInfo.Tag + ResourceKeys.aiyr());
				this.Writer().WriteString(ResourceKeys.bplq() + (fieldsInfo.IsLeadingOptional ? 1 : 0).ToString());
				this.Writer().WriteString(ResourceKeys.bpoe() + (fieldsInfo.IsOptional ? 1 : 0).ToString());
				this.Writer().WriteString(ResourceKeys.bpof() + CaseConverter.LowerFirstLetter(fieldsInfo.Label) + ResourceKeys.aiyr());
				this.Writer().WriteString(ResourceKeys.bpog() + fieldsInfo.Keyword + ResourceKeys.aiyr());
				this.Writer().WriteString(ResourceKeys.bpoh() + fieldsInfo.ValueName + ResourceKeys.aiyr());
				this.Writer().WriteString(ResourceKeys.bpoi() + fieldsInfo.Description + ResourceKeys.aiyr());
				this.Writer().WriteString(ResourceKeys.bpoj() + fieldsInfo.Name + ResourceKeys.aiyr());
				// A Status of exactly 1 writes ahxn; any other status writes ahvp.
				this.Writer().WriteString(ResourceKeys.bpok() + ((fieldsInfo.Status == 1) ? ResourceKeys.ahxn() : ResourceKeys.ahvp()));
				
				this.Writer().WriteString(ResourceKeys.bpol() + fieldsInfo.Order.ToString());
				this.Writer().WriteString(ResourceKeys.bpom() + ((string.IsNullOrEmpty(fieldsInfo.Body) ? ResourceKeys.ahvp() : ResourceKeys.ahxn())));
				if(string.IsNullOrEmpty(fieldsInfo.Body) == false)
				{
					string patternJson = fieldsInfo.ToJson();
					this.Writer().WriteString(ResourceKeys.bpon() + patternJson);
					string pageJsonStr = JsonConvert.SerializeObject(fieldsInfo.Render(ScriptLanguage()));
					this.Writer().WriteString(ResourceKeys.bpoo() + pageJsonStr);
				}

				this.Writer().WriteString(ResourceKeys.bpli() + fieldsInfo.Template + ResourceKeys.aiyr());
				this.Writer().WriteString(ResourceKeys.ahoy());
			}
			this.Writer().WriteString(ResourceKeys.bplw());
		}
		internal JObject ConfigJson()
		{
			return this.configJson;
		}
		internal void SetConfigJson(JObject value)
		{
			this.configJson = value;
		}
		internal ZmHash HomePage()
		{
			return this.homePage;
		}
		internal void SetHomePage(ZmHash value)
		{
			this.homePage = value;
		}
		internal JObject AppJson()
		{
			return this.appJson;
		}
		internal void SetAppJson(JObject value)
		{
			this.appJson = value;
		}
		/// <summary>
		/// The folder argument is replaced by the template output folder. UniAppScript writes a
		/// single combined file at auyl: marker lines, the writer text and AppConfigText(). WeiXin
		/// writes to the folder itself, the Weex runtime to its aute subfolder, and any other
		/// language to aqyh.
		/// </summary>
		override internal void WriteFile(string folder)
		{
			folder = base.GetTemplateOutputFolder();
			if (this.ScriptLanguage() == DallaRen.LanguageType.UniAppScript)
			{
				string path = System.IO.Path.Combine(folder, ResourceKeys.auyl());
				string indexStr = this.Writer().ToString();
				StringBuilder content = new StringBuilder();
				content.AppendLine(ResourceKeys.axir());
				content.AppendLine();
				content.AppendLine(indexStr);
				content.AppendLine();
				content.AppendLine(ResourceKeys.axiq());
				content.AppendLine();
				content.AppendLine(ResourceKeys.axis());
				content.AppendLine();
				content.AppendLine(this.AppConfigText());
				content.AppendLine();
				content.AppendLine(ResourceKeys.axit());
				this.WriteTextFile(path, content.ToString(), this.Writer().IsDynamicLanguage());
			}
			else if (this.ScriptLanguage() == DallaRen.LanguageType.WeiXinScript) // 微信小程序
			{
				base.WriteFile(folder);
			}
			else if (UsesWeexRuntime())
			{
				folder = System.IO.Path.Combine(folder, ResourceKeys.aute());
				base.WriteFile(folder);
			}
			else
			{
				folder = System.IO.Path.Combine(folder, ResourceKeys.aqyh());
				base.WriteFile(folder);
			}
			// Only the WeiXin and UniApp targets also get a route file.
			if (this.ScriptLanguage() == DallaRen.LanguageType.WeiXinScript || this.ScriptLanguage() == DallaRen.LanguageType.UniAppScript)
			{
				this.WriteRouteFile();
			}
		}
		/// <summary>
		/// Joins the import lines with apis inside bpoq and bpor, and writes them under the
		/// language set's code name folder.
		/// </summary>
		private void WriteImportFile()
		{
			var path = Path.Combine(this.LanguageSet().CodeName, ResourceKeys.bpop());
			StringBuilder builder = new StringBuilder();
			builder.Append(ResourceKeys.bpoq() + string.Join(ResourceKeys.apis(), this.ImportLines()) + ResourceKeys.bpor());
			var fileCont = builder.ToString();
			this.WriteTextFile(path, fileCont, false);
		}
		/// <summary>
		/// Picks the route builder and file name from the language. From WriteFile, WeiXin gets
		/// BuildDefaultRoutes at bpot, and UniApp gets BuildUniAppRoutes at auyo.
		/// </summary>
		private void WriteRouteFile()
		{
			var codeName = this.LanguageSet().CodeName;
			string path = ResourceKeys.ahpr();
			string fileCont = ResourceKeys.ahpr();
			if (this.UsesWeexRuntime())
			{
				path = Path.Combine(codeName, ResourceKeys.bpos());
				fileCont = this.BuildWeexRoutes();
			}
			else if (this.ScriptLanguage() == DallaRen.LanguageType.UniAppScript)
			{
				path = Path.Combine(codeName, ResourceKeys.auyo());
				fileCont = this.BuildUniAppRoutes();
			}
			else
			{
				path = Path.Combine(codeName, ResourceKeys.bpot());
				fileCont = this.BuildDefaultRoutes();
			}
			this.WriteTextFile(path, fileCont, false);
		}
		private int CompareByLength(string first, string second)
		{
			// Negative when first is longer, which gives a longest-first order.
			return second.Length - first.Length;
		}
		/// <summary>
		/// Adds controller and default routes to routeMap, sorts the keys longest first, and writes
		/// one bpou/bpov/bpow line per key. Because it changes routeMap, a second call without
		/// BuildRouteList in between would re-add the controller keys and make Dictionary.Add
		/// throw.
		/// </summary>
		private string BuildUniAppRoutes()
		{
			StringBuilder stringBuilder = new StringBuilder();
			this.AddControllerRoutes(this.routeMap);
			this.AddDefaultRoutes(this.routeMap);
			List<string> keys = this.routeMap.Keys.ToList<string>();
			Comparison<string> comparison = new Comparison<string>(this.CompareByLength);
			// List.Sort is not stable, so keys of equal length may come out in any order.
			keys.Sort(comparison);
			List<string> routeLines = new List<string>();
			foreach (string key in keys)
			{
				routeLines.Add(ResourceKeys.bpou() + key + ResourceKeys.bpov() + this.routeMap[key] + ResourceKeys.bpow());
			}
			stringBuilder.Append(ResourceKeys.bpox());
			stringBuilder.Append(string.Join(ResourceKeys.apis(), this.ImportLines()));
			stringBuilder.Append(ResourceKeys.bpoy() + this.OutputPath() + ResourceKeys.bpoz() + string.Join(ResourceKeys.apis(), routeLines) + ResourceKeys.bppa());
			return stringBuilder.ToString();
		}
		/// <summary>
		/// Adds routes only for OnLine masters that have a non-empty version whose controller
		/// record is found. Both the setting and the category must also be found. The owner and the
		/// author each add a route keyed by themselves. A key already present, for example a page
		/// sitePath, makes Add throw.
		/// </summary>
		private void AddControllerRoutes(Dictionary<string, string> routes)
		{
			StringBuilder sb_null = new StringBuilder();
			{
				foreach (SysMaster sysMaster in this.ProjectContext().MasterList)
				{
					if (sysMaster.GetDesignType() == DesignTypeEnum.OnLine && sysMaster.GetVersion() != null)
					{
						string version = sysMaster.GetVersion();
						if (!string.IsNullOrEmpty(version))
						{
							SysFreeController ctrModel = new SysFreeController
							{
								SerialNo = version
							};
							SysFreeController sysFreeController;
							if (BasicInstance<FreeControllerCore>.Instance.FetchRecord(QuanoTec.Sys.Global.AppEnvironment.CultureTag, ctrModel, out sysFreeController, ref sb_null))
							{
								SysSetting sysSetting = this.ProjectContext().FindSettingBySno(sysFreeController.AppNO);
								SysCategory sysCategory = this.ProjectContext().FindCategory(sysFreeController.Category);
								if (sysSetting != null && sysCategory != null)
								{
									if (!string.IsNullOrEmpty(sysMaster.GetOwner()))
									{
										// IgnoreName maps to flag 1, which BuildRouteName turns
										// into ahpr for that segment. With neither name ignored,
										// the route is display name, category name, controller
										// name and owner, joined by ajsh.
										string value = this.BuildRouteName(sysSetting.IgnoreName ? 1 : 0, sysSetting.GetDisplayName(), sysCategory.IgnoreName ? 1 : 0, sysCategory.Name, 0, sysFreeController.Name, sysMaster.GetOwner());
										routes.Add(sysMaster.GetOwner(), value);
									}
									if (!string.IsNullOrEmpty(sysMaster.GetAuthor()))
									{
										string value = this.BuildRouteName(sysSetting.IgnoreName ? 1 : 0, sysSetting.GetDisplayName(), sysCategory.IgnoreName ? 1 : 0, sysCategory.Name, 0, sysFreeController.Name, sysMaster.GetAuthor());
										routes.Add(sysMaster.GetAuthor(), value);
									}
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Adds the seventeen fixed routes only when avdw is not already a key. The other sixteen
		/// keys are not checked, so Add throws if one of them is already in the map.
		/// </summary>
		private void AddDefaultRoutes(Dictionary<string, string> routes)
		{
			if (!routes.ContainsKey(ResourceKeys.avdw()))
			{
				routes.Add(ResourceKeys.avdw(), ResourceKeys.bppb());
				routes.Add(ResourceKeys.amiu(), ResourceKeys.bppc());
				routes.Add(ResourceKeys.amit(), ResourceKeys.bppd());
				routes.Add(ResourceKeys.avdr(), ResourceKeys.bppe());
				routes.Add(ResourceKeys.avdb(), ResourceKeys.bppf());
				routes.Add(ResourceKeys.avdv(), ResourceKeys.bppg());
				routes.Add(ResourceKeys.avdj(), ResourceKeys.bpph());
				routes.Add(ResourceKeys.avcz(), ResourceKeys.bppi());
				routes.Add(ResourceKeys.avdl(), ResourceKeys.bppj());
				routes.Add(ResourceKeys.avdp(), ResourceKeys.bppk());
				routes.Add(ResourceKeys.amiy(), ResourceKeys.bppl());
				routes.Add(ResourceKeys.avde(), ResourceKeys.blvq());
				routes.Add(ResourceKeys.avdg(), ResourceKeys.bppm());
				routes.Add(ResourceKeys.avdt(), ResourceKeys.bppn());
				routes.Add(ResourceKeys.avdn(), ResourceKeys.bppo());
				routes.Add(ResourceKeys.avea(), ResourceKeys.bppp());
				routes.Add(ResourceKeys.avdy(), ResourceKeys.bppq());
			}
		}

		/// <summary>
		/// Combines the Weex root, the joined home page hash and the app JSON from OutputPath()
		/// into one text.
		/// </summary>
		private string BuildWeexRoutes()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(ResourceKeys.bppr() + this.ProjectContext().GetGlobalSettings().GetWeexRoot() + ResourceKeys.bpps() + this.JoinPageHash(this.HomePage()) + ResourceKeys.bppt() + this.OutputPath() + ResourceKeys.bppu());
			return stringBuilder.ToString();
		}
		/// <summary>
		/// Builds the route file from the apis-joined import lines, the module code and the app
		/// JSON in OutputPath().
		/// </summary>
		private string BuildDefaultRoutes()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(ResourceKeys.bppv());
			stringBuilder.Append(string.Join(ResourceKeys.apis(), this.ImportLines()));
			stringBuilder.Append(ResourceKeys.bppw() + this.ProjectContext().GetGlobalSettings().ModuleCode + ResourceKeys.bppx() + this.OutputPath() + ResourceKeys.bppy());
			return stringBuilder.ToString();
		}
		internal List<string> ImportLines()
		{
			return this.importLines;
		}
		internal void SetImportLines(List<string> value)
		{
			this.importLines = value;
		}
		internal ZmHash ExtraHash()
		{
			return this.extraHash;
		}
		internal void SetExtraHash(ZmHash value)
		{
			this.extraHash = value;
		}
		internal string OutputPath()
		{
			return this.outputPath;
		}
		internal void SetOutputPath(string value)
		{
			this.outputPath = value;
		}
		internal string AppConfigText()
		{
			return this.appConfigText;
		}
		internal void SetAppConfigText(string value)
		{
			this.appConfigText = value;
		}
		/// <summary>
		/// True for both WeexScript and ReactNativeScript, so every Weex branch in this class also
		/// covers ReactNative.
		/// </summary>
		public bool UsesWeexRuntime()
		{
			return this.ScriptLanguage() == DallaRen.LanguageType.WeexScript || this.ScriptLanguage() == DallaRen.LanguageType.ReactNativeScript;
		}

		/// <summary>
		/// Maps a site path, owner or author key to its route name. It is filled by BuildRouteList
		/// and then extended by BuildUniAppRoutes.
		/// </summary>
		internal Dictionary<string, string> routeMap = new Dictionary<string, string>();
	}
}
