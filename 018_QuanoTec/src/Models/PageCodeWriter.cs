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
	/// Writes the app start-up script for the current script language, then the matching route
	/// file. The state built along the way feeds the later steps.
	/// </summary>
	internal class PageCodeWriter:OutputPathWriter
	{
		private DataTable pagesTable;
		private JObject configJson;
		private ZmHash homePage;
		private JObject appJson;
		private List<string> importLines;
		private ZmHash extraHash;
		private string outputPath;
		private string appConfigText;

		/// <summary>
		/// Order matters: WriteConfig fills pagesTable through WritePages, and ParseConfig sets the
		/// home page and app JSON. BuildRouteList and BuildAppJson read those fields, so moving
		/// either earlier leaves them reading unset state.
		/// </summary>
		override internal void InitializeWriter()
		{
			base.InitializeWriter();
			WriteConfig();
			ParseConfig();
			BuildRouteList();
			BuildAppJson(Writer());
		}
		private void ParseConfig()
		{
			// Parses the same config text that WriteConfig just wrote verbatim. A top-level value
			// that is not an object yields null here, and the loop below then fails.
			JObject obj = JsonConvert.DeserializeObject(this.ProjectContext().GetGlobalSettings().ListPageConfigsJson) as JObject;
			SetConfigJson(obj);
			// Properties other than the app JSON and home page are ignored.
			foreach (var c in ConfigJson().Properties())
			{
				if (c.Name == ResourceKeys.bpkn())
				{
					SetAppJson(c.Value as JObject);
				}
				else if (c.Name == ResourceKeys.bpko())
				{
					SetHomePage(ParsePageHash(c.Value));
				}
			}
		}
		private ZmHash ParsePageHash(JToken c)
		{
			ZmHash e = new ZmHash();
			// A token that is not an object gives an empty hash. Only the four page-key properties
			// are copied.
			JObject item = c as JObject;
			if (item != null)
			{
				foreach (var c1 in item.Properties())
				{
					if (c1.Name == ResourceKeys.apfn()) e.Add(ResourceKeys.apfn(), TokenText(c1.Value));
					else if (c1.Name == ResourceKeys.apfp()) e.Add(ResourceKeys.apfp(), TokenText(c1.Value));
					else if (c1.Name == ResourceKeys.apfm()) e.Add(ResourceKeys.apfm(), TokenText(c1.Value));
					else if (c1.Name == ResourceKeys.apfo()) e.Add(ResourceKeys.apfo(), TokenText(c1.Value));
				}
			}
			return e;
		}
		private void BuildAppJson(UiTransWriter c)
		{
			JObject jobj = AppJson();
			ZmHash e = new ZmHash();
			// AppJson stays null when the config lacks the bpkn property, and this loop then
			// fails.
			foreach (var f in jobj.Properties())
			{
				string name = f.Name;
				// Each pair of accepted property names is stored under one canonical key, so
				// either spelling in the config gives the same output.
				if (name == ResourceKeys.aqza() || name == ResourceKeys.bpkp())
				{
					AddValue(e, ResourceKeys.aqza(), f.Value);
				}
				else if (name == ResourceKeys.awcf() || name == ResourceKeys.bpkq())
				{
					AddValue(e, ResourceKeys.awcf(), f.Value);
				}
				else if (name == ResourceKeys.bpkr() || name == ResourceKeys.bpks())
				{
					AddValue(e, ResourceKeys.bpkr(), f.Value);
				}
				else if (name == ResourceKeys.aknq() || name == ResourceKeys.aqed())
				{
					var ja = new ZmHashList();
					ReadHashList(ja, f.Value);
					e.Add(ResourceKeys.aknq(), ja);
				}
			}
			SetExtraHash(e);
			// The indented JSON of the normalized hash is kept in outputPath. The route-file
			// builders splice it in, so it must be set before SaveOutput runs.
			var str = JsonConvert.SerializeObject(e, Formatting.Indented);
			SetOutputPath(str);
		}
		private void ReadHashList(com.jalvanix.ixritec.appcom.common.framework.ZmHashList c, JToken e)
		{
			// A value that is not an array leaves the list empty. Each array element adds a hash
			// even if it is not an object, in which case the hash stays empty.
			JArray arr = e as JArray;
			if (arr != null)
			{
				foreach (var a in arr)
				{
					ZmHash aha = new ZmHash();
					ReadPageItem(aha, a);
					c.Add(aha);
				}
			}

		}
		private void ReadPageItem(ZmHash c, JToken e)
		{
			JObject jobj = e as JObject;
			if (jobj != null)
			{
				string str_Group = null, str_Code = null, str_SitePath = null, str_TransTag = null;
				foreach (var j in jobj.Properties())
				{
					string name = j.Name;
					if (name == ResourceKeys.ajwu() || name == ResourceKeys.ajtx())
					{
						AddValue(c, ResourceKeys.ajtx(), j.Value);
						// Weex and React Native items also get a copy of the value under bpkw and
						// a fixed ahxn flag under bpkx.
						if (this.UsesWeexRuntime())
						{
							AddValue(c, ResourceKeys.bpkw(), j.Value);
							c.Add(ResourceKeys.bpkx(), ResourceKeys.ahxn());
						}
					}
					else if (name == ResourceKeys.apxj() || name == ResourceKeys.bpkt())
					{
						AddConvertedValue(c, ResourceKeys.bpkt(), j.Value);
					}
					else if (name == ResourceKeys.bpku() || name == ResourceKeys.bpkv())
					{
						AddConvertedValue(c, ResourceKeys.bpku(), j.Value);
					}
					else if (name == ResourceKeys.apfn()) str_Group = TokenText(j.Value);
					else if (name == ResourceKeys.apfp()) str_TransTag = TokenText(j.Value);
					else if (name == ResourceKeys.apfm()) str_Code = TokenText(j.Value);
					else if (name == ResourceKeys.apfo()) str_SitePath = TokenText(j.Value);
				}
				// Built after the loop so property order in the JSON does not matter. The path
				// entry is added even when none of the four parts were present.
				string l = BuildPagePath(str_Group, str_Code, str_TransTag, str_SitePath);
				c.Add(ResourceKeys.avcv(), l);
			}

		}
		private string BuildPagePath(string c, string e, string i, string l)
		{
			// With no trans tag given, it is taken from the stored page found by site path. If no
			// page is found it stays empty.
			if (string.IsNullOrEmpty(i))
			{
				var pdr = LoadGenData.GetSinglePage(l, null, false, ResourceKeys.ajsh());
				if (pdr != null)
				{
					i = pdr[ResourceKeys.apvr()].ToString();
				}
			}
			// Joins group, code, trans tag and site path in the same order as JoinPageHash, so
			// page paths and the home page key are built alike.
			string n = ZmNameSpace.JoinNotEmpty(ResourceKeys.ajsh(), new string[] { c, e, i, l });
			string o = ResourceKeys.bpky() + n;
			if (this.UsesWeexRuntime())
			{
				o += ResourceKeys.ajnl();
			}
			return o;
		}
		private string TokenText(JToken c)
		{
			// A JValue gives its raw text without JSON quotes. A nested object or array gives
			// indented JSON text.
			return c.ToString();
		}

		private void AddConvertedValue(ZmHash c, string e, JToken i)
		{
			var str = TokenText(i);
			str = AdjustPathText(str);
			c.Add(e, str);
		}
		private string AdjustPathText(string c)
		{
			if (this.UsesWeexRuntime())
			{
				return c.Replace(ResourceKeys.bpkz(), ResourceKeys.bpla());
			}
			else if (this.ScriptLanguage() == DallaRen.LanguageType.UniAppScript)
			{
				return c.Replace(ResourceKeys.bpkz(), ResourceKeys.bpkz());
			}
			return c;
		}
		private void AddValue(ZmHash c, string e, JToken i)
		{
			c.Add(e, TokenText(i));
		}

		internal void BuildRouteList()
		{
			DataTable a = this.pagesTable;
			List<string> list = new List<string>();
			// Rebuilt on every call, so entries from an earlier run do not carry over.
			this.routeMap = new Dictionary<string, string>();
			foreach (DataRow dataRow in a.Rows)
			{
				// Parsed case-insensitively. A value that names no MenuTargetType member throws
				// and aborts the whole route list.
				MenuTargetType menuTargetType = (MenuTargetType)Enum.Parse(typeof(MenuTargetType), dataRow[ResourceKeys.asii()].ToString(), true);
				if (dataRow[ResourceKeys.asik()].ToString() != ResourceKeys.aizx())
				{
					string rowStringValue = DbUtil.GetRowStringValue(dataRow, ResourceKeys.apvp(), this.ProjectContext().GetGlobalSettings().DefaultAppCodeName);
					string rowStringValue2 = DbUtil.GetRowStringValue(dataRow, ResourceKeys.apvq(), this.ProjectContext().GetGlobalSettings().DefaultCategoryCodeName);
					string str = dataRow[ResourceKeys.apvr()].ToString();
					string text = dataRow[ResourceKeys.apwi()].ToString();
					string text2 = dataRow[ResourceKeys.ajwu()].ToString();
					int rowIntValue = DbUtil.GetRowIntValue(dataRow, ResourceKeys.asiw());
					int rowIntValue2 = DbUtil.GetRowIntValue(dataRow, ResourceKeys.asix());
					if (dataRow[ResourceKeys.asim()].ToString() == ResourceKeys.akfx())
					{
						string text3 = this.BuildRouteName(rowIntValue, rowStringValue, rowIntValue2, rowStringValue2, 0, str, text);
						// Dictionary.Add throws ArgumentException on a repeated page name. The
						// same map later takes controller and default routes, so those keys must
						// not clash with page names either.
						routeMap.Add(text, text3);
					}
					else
					{
						int rowIntValue3 = DbUtil.GetRowIntValue(dataRow, ResourceKeys.asiq());
						string text3 = this.BuildRouteName(rowIntValue, rowStringValue, rowIntValue2, rowStringValue2, rowIntValue3, str, text);
						bool flag = this.IsHomePage(text3);
						// The home check above uses the real asiq value, where 3 drops the o
						// segment. The route that is actually emitted is rebuilt with 0, so it
						// always keeps that segment.
						rowIntValue3 = 0;
						text3 = this.BuildRouteName(rowIntValue, rowStringValue, rowIntValue2, rowStringValue2, rowIntValue3, str, text);
						string text4 = ResourceKeys.bpky() + text3;
						// Weex and React Native lines get this wrapper first. They then take the
						// non-UniApp wrapper below as well, because neither is UniApp.
						if (this.UsesWeexRuntime())
						{
							text4 = ResourceKeys.bplb() + text4 + ResourceKeys.bena();
						}
						if (this.ScriptLanguage() == DallaRen.LanguageType.UniAppScript)
						{
							text4 = ResourceKeys.bplc() + text4 + ResourceKeys.bpld() + text2 + ResourceKeys.bple();
						}
						else
						{
							text4 = ResourceKeys.aiww() + text4 + ResourceKeys.aiww();
						}
						if (flag)
						{
							// The home route goes to the front of the import list. If several rows
							// match, the last one matched ends up first.
							list.Insert(0, text4);
						}
						else
						{
							list.Add(text4);
						}
					}
				}
			}
			this.SetImportLines(list);
		}
		private string BuildRouteName(int c, string e, int i, string l, int n, string o, string p)
		{
			// Each of the first two segments is kept only when its flag is zero or negative; the
			// third is dropped only when n is exactly 3. For example, c=0, i=1, n=0 gives e plus
			// separator, then the ahpr text, then o plus separator, then p.
			return ((c <= 0) ? (e + ResourceKeys.ajsh()) : ResourceKeys.ahpr()) + ((i <= 0) ? (l + ResourceKeys.ajsh()) : ResourceKeys.ahpr()) + ((n == 3) ? ResourceKeys.ahpr() : (o + ResourceKeys.ajsh())) + p;
		}
		private bool IsHomePage(string c)
		{
			// Compared case-insensitively and ignoring surrounding whitespace. HomePage must
			// already be set by ParseConfig.
			return this.JoinPageHash(this.HomePage()).ToLower().Trim() == c.ToLower().Trim();
		}
		private string JoinPageHash(com.jalvanix.ixritec.appcom.common.framework.ZmHash c)
		{
			return ZmNameSpace.JoinNotEmpty(ResourceKeys.ajsh(), new string[]
			{
				c.GetStringValue(ResourceKeys.apfn()),
				c.GetStringValue(ResourceKeys.apfm()),
				c.GetStringValue(ResourceKeys.apfp()),
				c.GetStringValue(ResourceKeys.apfo())
			});
		}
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
			bool isFirst = true;
			foreach (SysSetting sysSetting in this.ProjectContext().SettingList)
			{
				// The separator is written before every setting except the first.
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

			this.WritePages();

			this.WritePickLists();

			// 包应用
			this.WritePackages();


			var indexCode = SheetCodeGenerator.StripClassScript(this.ProjectContext().GetGlobalSettings().capl);
			bool isMulti = false;
			// isMulti records whether indexCode already holds an entry containing aiyi. The aixa
			// separator is placed only between such entries.
			if (!string.IsNullOrEmpty(indexCode) && indexCode.Contains(ResourceKeys.aiyi()))
			{
				isMulti = true;
			}
			if (this.ProjectContext().GetGlobalSettings().FunsBySubType != null && this.ProjectContext().GetGlobalSettings().FunsBySubType.ContainsKey(PackageSubFunType.ClientJsMethods))
			{
				var subFuns = this.ProjectContext().GetGlobalSettings().FunsBySubType[PackageSubFunType.ClientJsMethods];
				if (subFuns != null && subFuns.Count > 0)
				{
					foreach (var key in subFuns.Keys)
					{
						SysPackageFun subFunItem = subFuns[key];
						if (string.IsNullOrEmpty(subFunItem.Route) == false)
						{
							string subCode = SheetCodeGenerator.StripClassScript(subFunItem.Route);
							if (string.IsNullOrEmpty(subCode) == false && subCode.Contains(ResourceKeys.aiyi()))
							{
								string joinTag = isMulti ? ResourceKeys.aixa() : ResourceKeys.ahpr();
								// When the base index code had no such entry, the first
								// sub-package code is added with the ahpr tag instead of a
								// separator.
								indexCode = indexCode + Environment.NewLine + joinTag + subCode;
								isMulti = true;
							}
						}
					}
				}
			}

			indexCode = ResourceKeys.bplx() + indexCode + ResourceKeys.bply();
			indexCode = ResourceKeys.bplz() + indexCode;

			// Runs after the wrappers are added, so the wrapper text is preprocessed for the
			// device as well.
			indexCode = PreCompiler.PreprocessForDevice(indexCode, this.ScriptLanguage());

			this.Writer().WriteLine();
			this.Writer().WriteString(indexCode);

			string runUrl = ResourceKeys.ahpr();
			// Web Vue and React builds get the ahpr text; every other language gets the current
			// project run URL.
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
			this.Writer().WriteString(ResourceKeys.bpmd() + (AppEnvironment.IsGlobalCacheEnabled() ? ResourceKeys.ahxn() : ResourceKeys.ahvp()) + ResourceKeys.bpme());

			this.Writer().WriteLine();
			StringBuilder curopen1 = new StringBuilder();
			curopen1.AppendLine(ResourceKeys.bpmf() + this.ProjectContext().GetGlobalSettings().GetOpenFirst().ToString() + ResourceKeys.apgm());
			curopen1.AppendLine(ResourceKeys.bpmg() + this.ProjectContext().GetGlobalSettings().GetOpenSecond().ToString() + ResourceKeys.apgm());
			// An empty GetOpenThird value falls back to aizx.
			curopen1.AppendLine(ResourceKeys.bpmh() + (string.IsNullOrEmpty(this.ProjectContext().GetGlobalSettings().GetOpenThird()) ? ResourceKeys.aizz() : this.ProjectContext().GetGlobalSettings().GetOpenThird()));
			this.Writer().WriteString(ResourceKeys.bpmi() + curopen1.ToString() + ResourceKeys.bpmj());

			this.Writer().WriteLine();
			this.Writer().WriteString(ResourceKeys.bpmk() + this.ProjectContext().GetCurrentTheme().Name + ResourceKeys.bpml() + this.ProjectContext().GetCurrentTheme().ThemeDefault + ResourceKeys.bpmm());

			// Written only when the template flag and request monitoring are both on.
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
			Dictionary<string, Tuple<string, bool>> PageSubPackages2 = new Dictionary<string, Tuple<string, bool>>();
			// Fills the map with sub-packages for the current language. Only the keys are used:
			// the file-name part names the module and the full key is its path.
			LoadGenData.MergeLanguageCache(PageSubPackages2, this.ScriptLanguage());
			if (PageSubPackages2.Count > 0)
			{
				foreach (var key in PageSubPackages2.Keys)
				{
					string modName = Path.GetFileName(key);
					this.WriteSubPackage(modName, key);
				}
			}
			this.Writer().WriteLine();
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
		private void WritePackages()
		{
			this.Writer().WriteLine();
			this.Writer().WriteString(ResourceKeys.bpmy());
			bool isFirst = true;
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
		private void WriteSubPackage(string c, string e)
		{
			this.Writer().WriteLine();
			// Only the web, mobile and desktop Vue, React and mini-program languages write
			// anything. Other languages skip each sub-package.
			if (this.ScriptLanguage() == DallaRen.LanguageType.WebVueScript || this.ScriptLanguage() == DallaRen.LanguageType.WebReactScript || this.ScriptLanguage() == DallaRen.LanguageType.MobiVueScript || this.ScriptLanguage() == DallaRen.LanguageType.WinVueScript)
			{
				this.Writer().WriteString(ResourceKeys.bpnb() + c + ResourceKeys.bpnc() + c + ResourceKeys.bpnd());
				this.Writer().WriteLine();
				this.Writer().WriteString(ResourceKeys.bpne() + c + ResourceKeys.bpnf());
				this.Writer().WriteLine();
				this.Writer().WriteString(ResourceKeys.ahoy());
				this.Writer().WriteLine();
			}
			else if (this.ScriptLanguage() == DallaRen.LanguageType.UniAppScript || this.ScriptLanguage() == DallaRen.LanguageType.WeiXinScript)
			{
				if (this.ScriptLanguage() == DallaRen.LanguageType.WeiXinScript)
				{
					this.Writer().WriteString(ResourceKeys.awyl() + c + ResourceKeys.bpng() + e + ResourceKeys.bpnh());
				}
				else
				{
					this.Writer().WriteString(ResourceKeys.aufj() + c + ResourceKeys.bpni() + e + ResourceKeys.bpnj());
				}
				this.Writer().WriteLine();
				this.Writer().WriteString(ResourceKeys.bpne() + c + ResourceKeys.bpnf());
			}
		}
		private void WritePickLists()
		{
			this.Writer().WriteLine();
			this.Writer().WriteString(ResourceKeys.bpnk());
			bool isFirst = true;
			foreach (var key1 in this.ProjectContext().GetContextInfo().nodes.Keys)
			{
				PickListNode lANTextTableLocation = this.ProjectContext().GetContextInfo().nodes[key1];
				// Root nodes are skipped. isFirst changes only for nodes that are written, so
				// separators fall only between written entries.
				if (!lANTextTableLocation.IsRoot)
				{
					if (isFirst)
					{
						isFirst = false;
					}
					else
					{
						this.Writer().WriteString(ResourceKeys.aixa());
					}
					string appCodeName = lANTextTableLocation.Category;
					string catCodeName = lANTextTableLocation.SqlText;
					string tableName = lANTextTableLocation.DisplayField;
					// A selected row replaces all three name sources together.
					if (lANTextTableLocation.HasSelectedRow)
					{
						appCodeName = lANTextTableLocation.SelectedValue;
						catCodeName = lANTextTableLocation.SelectedTitle;
						tableName = lANTextTableLocation.SelectedIcon;
					}
					// A missing setting or category leaves its segment as the ahpr text. The path
					// starts with a separator followed by the joined parts.
					string key4 = ResourceKeys.ahpr();
					SysSetting sysSetting = this.ProjectContext().FindSettingBySno(appCodeName);
					if (sysSetting != null)
					{
						key4 = sysSetting.GetEffectiveName();
					}
					string key5 = ResourceKeys.ahpr();
					SysCategory sysCategory = this.ProjectContext().FindCategory(catCodeName);
					if (sysCategory != null)
					{
						key5 = sysCategory.ResolvedName;
					}
					string text = ResourceKeys.ajsh() + ZmNameSpace.JoinNotEmpty(ResourceKeys.ajsh(), new string[] { key4, key5, tableName, lANTextTableLocation.Name });
					this.Writer().WriteLine();
					this.Writer().WriteString(lANTextTableLocation.Name);
					this.Writer().WriteString(ResourceKeys.aiyi());
					this.Writer().WriteString(ResourceKeys.aiyn());
					this.Writer().WriteString(ResourceKeys.bpnl() + CaseConverter.LowerFirstLetter(lANTextTableLocation.Remark) + ResourceKeys.aiyr());
					this.Writer().WriteString(ResourceKeys.bpnm() + CaseConverter.LowerFirstLetter(lANTextTableLocation.ExtraInfo) + ResourceKeys.aiyr());
					if (lANTextTableLocation.ExtTextColumnType == PickListExtTextColumnType.one || lANTextTableLocation.ExtTextColumnType == PickListExtTextColumnType.two)
					{
						string show_prefix = ResourceKeys.ahpr();
						string show_suffix = ResourceKeys.ahpr();
						bool show_squarebrackets = false;
						PickListExtTextColumnSplitType text_split = lANTextTableLocation.ExtTextSplitType;
						// Only the square-bracket split sets a suffix. Other split types set just
						// the prefix from the split text, and the suffix stays ahpr.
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
						this.Writer().WriteString(ResourceKeys.bpnn() + ((int)lANTextTableLocation.ExtTextColumnType).ToString());
						this.Writer().WriteString(ResourceKeys.bpno() + show_squarebrackets.ToString().ToLower());
						this.Writer().WriteString(ResourceKeys.bpnp() + show_prefix + ResourceKeys.aiyr());
						this.Writer().WriteString(ResourceKeys.bpnq() + show_suffix + ResourceKeys.aiyr());
						this.Writer().WriteString(ResourceKeys.bpnr() + CaseConverter.LowerFirstLetter(lANTextTableLocation.Prefix) + ResourceKeys.aiyr());
						// The second-column suffix is written only for two-column types.
						if (lANTextTableLocation.ExtTextColumnType == PickListExtTextColumnType.two)
						{
							this.Writer().WriteString(ResourceKeys.bpns() + CaseConverter.LowerFirstLetter(lANTextTableLocation.Suffix) + ResourceKeys.aiyr());
						}
					}
					PickListViewType vil = lANTextTableLocation.ViewType;
					this.Writer().WriteString(ResourceKeys.bpnt() + vil.ToString() + ResourceKeys.aiyr());
					if (lANTextTableLocation.IsTreeView)
					{
						string text2 = ResourceKeys.ahpr();
						// The parent name stays ahpr when no node matches the label text.
						PickListNode labelNode = this.ProjectContext().GetContextInfo().FindNode(lANTextTableLocation.LabelText);
						if (labelNode != null)
						{
							text2 = labelNode.Name;
						}
						this.Writer().WriteString(ResourceKeys.bpnu() + text2 + ResourceKeys.aiyr());
						this.Writer().WriteString(ResourceKeys.bpnv() + CaseConverter.LowerFirstLetter(DbUtil.GetRowStringValue(lANTextTableLocation.CurrentRow, ResourceKeys.aqyv())) + ResourceKeys.aiyr());
						string sqlDotByDataType = ColumnFieldModel.GetSqlDotByDataType((DbCommonDataType)DbUtil.GetRowIntValue(lANTextTableLocation.CurrentRow, ResourceKeys.atpy()));
						this.Writer().WriteString(ResourceKeys.bpnw() + sqlDotByDataType + ResourceKeys.aiww());
					}
					// atpg equal to 1 turns on a default value. CHAR and VARCHAR defaults are
					// quoted, empty INT and BIGINT defaults become aizx, and other types are
					// written raw, possibly empty.
					if (DbUtil.GetRowIntValue(lANTextTableLocation.CurrentRow, ResourceKeys.atpg()) == 1)
					{
						this.Writer().WriteString(ResourceKeys.bpnx());
						DbCommonDataType rowIntValue = (DbCommonDataType)DbUtil.GetRowIntValue(lANTextTableLocation.CurrentRow, ResourceKeys.atpq());
						string rowStringValue = DbUtil.GetRowStringValue(lANTextTableLocation.CurrentRow, ResourceKeys.bpny());
						if (rowIntValue == DbCommonDataType.CHAR || rowIntValue == DbCommonDataType.VARCHAR)
						{
							rowStringValue = ResourceKeys.aiyr() + rowStringValue + ResourceKeys.aiyr();
						}
						else if (rowIntValue == DbCommonDataType.INT || rowIntValue == DbCommonDataType.BIGINT)
						{
							if (string.IsNullOrEmpty(rowStringValue))
							{
								rowStringValue = ResourceKeys.aizx();
							}
						}
						this.Writer().WriteString(ResourceKeys.bpnz() + rowStringValue);
						this.Writer().WriteString(ResourceKeys.bpoa() + CaseConverter.LowerFirstLetter(DbUtil.GetRowStringValue(lANTextTableLocation.CurrentRow, ResourceKeys.atpp())) + ResourceKeys.aiyr());
					}
					this.Writer().WriteString(ResourceKeys.bpnm() + CaseConverter.LowerFirstLetter(lANTextTableLocation.ExtraInfo) + ResourceKeys.aiyr());
					this.Writer().WriteString(ResourceKeys.bpob() + text + ResourceKeys.aiyr());
					this.Writer().WriteString(ResourceKeys.ahoy());
				}
			}
			this.Writer().WriteString(ResourceKeys.akry());
		}
		private void WritePages()
		{
			// pagesTable is set here, and BuildRouteList reads it later.
			this.pagesTable = LoadGenData.GetAllPages();
			this.Writer().WriteLine();
			this.Writer().WriteString(ResourceKeys.bpoc());
			bool isFirst = true;
			foreach (DataRow dataRow in this.pagesTable.Rows)
			{
				ScriptPattern fieldsInfo = new ScriptPattern(dataRow);
				fieldsInfo.Language = ScriptLanguage();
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
				this.Writer().WriteString(ResourceKeys.bpok() + ((fieldsInfo.Status == 1) ? ResourceKeys.ahxn() : ResourceKeys.ahvp()));
				
				this.Writer().WriteString(ResourceKeys.bpol() + fieldsInfo.Order.ToString());
				this.Writer().WriteString(ResourceKeys.bpom() + ((string.IsNullOrEmpty(fieldsInfo.Body) ? ResourceKeys.ahvp() : ResourceKeys.ahxn())));
				// The JSON and rendered page are written only for pages with a body, matching the
				// flag written above.
				if(string.IsNullOrEmpty(fieldsInfo.Body) == false)
				{
					string spring = fieldsInfo.ToJson();
					this.Writer().WriteString(ResourceKeys.bpon() + spring);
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
		internal void SetConfigJson(JObject c)
		{
			this.configJson = c;
		}
		internal ZmHash HomePage()
		{
			return this.homePage;
		}
		internal void SetHomePage(ZmHash c)
		{
			this.homePage = c;
		}
		internal JObject AppJson()
		{
			return this.appJson;
		}
		internal void SetAppJson(JObject c)
		{
			this.appJson = c;
		}
		override internal void WriteFile(string c)
		{
			// The incoming argument is ignored and always replaced by the template output folder.
			c = base.GetTemplateOutputFolder();
			if (this.ScriptLanguage() == DallaRen.LanguageType.UniAppScript)
			{
				// UniApp writes one combined file: the generated script, then the fixed sections
				// and the app config text in between.
				string path = System.IO.Path.Combine(c, ResourceKeys.auyl());
				string indexStr = this.Writer().ToString();
				StringBuilder builder_null = new StringBuilder();
				builder_null.AppendLine(ResourceKeys.axir());
				builder_null.AppendLine();
				builder_null.AppendLine(indexStr);
				builder_null.AppendLine();
				builder_null.AppendLine(ResourceKeys.axiq());
				builder_null.AppendLine();
				builder_null.AppendLine(ResourceKeys.axis());
				builder_null.AppendLine();
				builder_null.AppendLine(this.AppConfigText());
				builder_null.AppendLine();
				builder_null.AppendLine(ResourceKeys.axit());
				this.WriteTextFile(path, builder_null.ToString(), this.Writer().IsDynamicLanguage());
			}
			else if (this.ScriptLanguage() == DallaRen.LanguageType.WeiXinScript) // 微信小程序
			{
				base.WriteFile(c);
			}
			else if (UsesWeexRuntime())
			{
				c = System.IO.Path.Combine(c, ResourceKeys.aute());
				base.WriteFile(c);
			}
			else
			{
				c = System.IO.Path.Combine(c, ResourceKeys.aqyh());
				base.WriteFile(c);
			}
			// Route files are written only for WeiXin and UniApp. WeiXin goes through the default
			// branch of WriteRouteFile.
			if (this.ScriptLanguage() == DallaRen.LanguageType.WeiXinScript || this.ScriptLanguage() == DallaRen.LanguageType.UniAppScript)
			{
				this.WriteRouteFile();
			}
		}
		private void WriteImportFile()
		{
			var path = Path.Combine(this.LanguageSet().CodeName, ResourceKeys.bpop());
			StringBuilder builder = new StringBuilder();
			builder.Append(ResourceKeys.bpoq() + string.Join(ResourceKeys.apis(), this.ImportLines()) + ResourceKeys.bpor());
			var fileCont = builder.ToString();
			this.WriteTextFile(path, fileCont, false);
		}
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
		private int CompareByLength(string c, string e)
		{
			// Negative when c is longer, which gives a longest-first order.
			return e.Length - c.Length;
		}
		private string BuildUniAppRoutes()
		{
			StringBuilder stringBuilder = new StringBuilder();
			// These calls add to the routeMap field itself. A second call would hit keys already
			// present, and Dictionary.Add would throw.
			this.AddControllerRoutes(this.routeMap);
			this.AddDefaultRoutes(this.routeMap);
			List<string> list = this.routeMap.Keys.ToList<string>();
			Comparison<string> comparison = new Comparison<string>(this.CompareByLength);
			// Sorts keys longest first, so lengths 12, 5 and 9 come out as 12, 9, 5. List.Sort is
			// unstable, so keys of equal length have no fixed order.
			list.Sort(comparison);
			List<string> list2 = new List<string>();
			foreach (string text in list)
			{
				list2.Add(ResourceKeys.bpou() + text + ResourceKeys.bpov() + this.routeMap[text] + ResourceKeys.bpow());
			}
			stringBuilder.Append(ResourceKeys.bpox());
			stringBuilder.Append(string.Join(ResourceKeys.apis(), this.ImportLines()));
			stringBuilder.Append(ResourceKeys.bpoy() + this.OutputPath() + ResourceKeys.bpoz() + string.Join(ResourceKeys.apis(), list2) + ResourceKeys.bppa());
			return stringBuilder.ToString();
		}
		private void AddControllerRoutes(Dictionary<string, string> c)
		{
			StringBuilder sb_null = new StringBuilder();
			{
				foreach (SysMaster sysMaster in this.ProjectContext().MasterList)
				{
					// Only online-designed masters with a non-empty version produce routes. Both
					// the app setting and the category must resolve, or the master is skipped.
					if (sysMaster.GetDesignType() == DesignTypeEnum.OnLine && sysMaster.GetVersion() != null)
					{
						string tno = sysMaster.GetVersion();
						if (!string.IsNullOrEmpty(tno))
						{
							SysFreeController ctrModel = new SysFreeController
							{
								SerialNo = tno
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
										// An IgnoreName flag maps to 1, which makes BuildRouteName
										// leave that segment out of the route.
										string value = this.BuildRouteName(sysSetting.IgnoreName ? 1 : 0, sysSetting.GetDisplayName(), sysCategory.IgnoreName ? 1 : 0, sysCategory.Name, 0, sysFreeController.Name, sysMaster.GetOwner());
										c.Add(sysMaster.GetOwner(), value);
									}
									if (!string.IsNullOrEmpty(sysMaster.GetAuthor()))
									{
										string value = this.BuildRouteName(sysSetting.IgnoreName ? 1 : 0, sysSetting.GetDisplayName(), sysCategory.IgnoreName ? 1 : 0, sysCategory.Name, 0, sysFreeController.Name, sysMaster.GetAuthor());
										c.Add(sysMaster.GetAuthor(), value);
									}
								}
							}
						}
					}
				}
			}
		}
		private void AddDefaultRoutes(Dictionary<string, string> c)
		{
			// Only avdw is checked. If it is absent but any other key in this set already came
			// from a page or controller, Add throws.
			if (!c.ContainsKey(ResourceKeys.avdw()))
			{
				c.Add(ResourceKeys.avdw(), ResourceKeys.bppb());
				c.Add(ResourceKeys.amiu(), ResourceKeys.bppc());
				c.Add(ResourceKeys.amit(), ResourceKeys.bppd());
				c.Add(ResourceKeys.avdr(), ResourceKeys.bppe());
				c.Add(ResourceKeys.avdb(), ResourceKeys.bppf());
				c.Add(ResourceKeys.avdv(), ResourceKeys.bppg());
				c.Add(ResourceKeys.avdj(), ResourceKeys.bpph());
				c.Add(ResourceKeys.avcz(), ResourceKeys.bppi());
				c.Add(ResourceKeys.avdl(), ResourceKeys.bppj());
				c.Add(ResourceKeys.avdp(), ResourceKeys.bppk());
				c.Add(ResourceKeys.amiy(), ResourceKeys.bppl());
				c.Add(ResourceKeys.avde(), ResourceKeys.blvq());
				c.Add(ResourceKeys.avdg(), ResourceKeys.bppm());
				c.Add(ResourceKeys.avdt(), ResourceKeys.bppn());
				c.Add(ResourceKeys.avdn(), ResourceKeys.bppo());
				c.Add(ResourceKeys.avea(), ResourceKeys.bppp());
				c.Add(ResourceKeys.avdy(), ResourceKeys.bppq());
			}
		}

		private string BuildWeexRoutes()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(ResourceKeys.bppr() + this.ProjectContext().GetGlobalSettings().GetWeexRoot() + ResourceKeys.bpps() + this.JoinPageHash(this.HomePage()) + ResourceKeys.bppt() + this.OutputPath() + ResourceKeys.bppu());
			return stringBuilder.ToString();
		}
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
		internal void SetImportLines(List<string> c)
		{
			this.importLines = c;
		}
		internal ZmHash ExtraHash()
		{
			return this.extraHash;
		}
		internal void SetExtraHash(ZmHash c)
		{
			this.extraHash = c;
		}
		internal string OutputPath()
		{
			return this.outputPath;
		}
		internal void SetOutputPath(string c)
		{
			this.outputPath = c;
		}
		internal string AppConfigText()
		{
			return this.appConfigText;
		}
		internal void SetAppConfigText(string c)
		{
			this.appConfigText = c;
		}
		public bool UsesWeexRuntime()
		{
			// Weex and React Native share this one runtime path wherever the check is used.
			return this.ScriptLanguage() == DallaRen.LanguageType.WeexScript || this.ScriptLanguage() == DallaRen.LanguageType.ReactNativeScript;
		}

		internal Dictionary<string, string> routeMap = new Dictionary<string, string>();
	}
}
