/*
 * Serves the theme-configuration endpoints: create, copy, reset-to-preset, delete, fetch one, list
 * and update theme records. Each action collects error text in a StringBuilder, binds or builds a
 * SysSetTheme, and hands it to the shared ThemeService instance with the current session context.
 * Posted CSS goes through CssParserHelper before any add or update is attempted. Preset themes are
 * recognised by their keys in SysInitData.SysSetThemeDic. Every action ends with either a success
 * JSON response or a failure response carrying the accumulated messages.
 */
using System.Text;
using System.Collections.Generic;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using QuanoTec.WebStart.Controllers;
using Newtonsoft.Json;
using com.jalvanix.ixritec.appcom.common;
using Storage;
using Services;
using QuanoTec.Sys.Util;

namespace QuanoTec.WebApp.Service
{
	#region SysSetTheme Controller

	/// <summary>
	/// 系统皮肤样式配置
	/// </summary>
	[DesignRoute("SysSetTheme/[action].aspx")]
	public class SysSetThemeController : WebAppServiceBase
	{
		/// <summary>
		/// Creates a theme from posted fields under a freshly generated serial number, so a posted
		/// SerialNo does not choose the key; the reply echoes only the summary fields.
		/// </summary>
		public void addData()
		{
			var sbDebugInfo = new StringBuilder();
			var model = new SysSetTheme();
			if (this.ModelFromPostData(model, ref sbDebugInfo))
			{
				//数据处理
				model.SerialNo = AppEnvironment.NewGuidString();
				var validate = true;
				// The CSS check replaces the initial true; when it fails, && skips AddRecord and
				// only the parser's messages in sbDebugInfo are returned.
				validate = CssParserHelper.TryProcessCss(model.ThemeStyle, sbDebugInfo);
				if (validate && BasicInstance<ThemeService>.Instance.AddRecord(CurrentSession.GetSessionContext(), model, ref sbDebugInfo))
				{
					var kit = new JSON()
						.AddString(SysSetThemeCSW.SNO, model.SerialNo)
						.AddString(SysSetThemeCSW.Name, model.Name)
						.AddString(SysSetThemeCSW.Alias, model.Alias)
						.AddEnum(SysSetThemeCSW.IsSystem, model.ThemeType)
						.AddString(SysSetThemeCSW.Remark, model.Remark);
					JSON.WriteResponseWithData(Context, true, kit);
					return;
				}
			}

			// Shared failure exit for binding, CSS or service errors; the client gets a false flag
			// plus whatever text was appended to sbDebugInfo.
			JSON.WriteResponseWithBuilder(Context, false, sbDebugInfo);
		}
		/// <summary>
		/// Stores the posted theme as a new record: a new serial is assigned and IsSystem is
		/// cleared, so the source record is left as it was.
		/// </summary>
		public void detailData()
		{
			var sbDebugInfo = new StringBuilder();
			var model = new SysSetTheme();
			if (this.ModelFromPostData(model, ref sbDebugInfo))
			{
				//用户不能修改系统类型的数据
				model.IsSystem = false;
				model.SerialNo = AppEnvironment.NewGuidString();
				var validate = CssParserHelper.TryProcessCss(model.ThemeStyle, sbDebugInfo);
				if (validate && BasicInstance<ThemeService>.Instance.AddRecord(CurrentSession.GetSessionContext(), model, ref sbDebugInfo))
				{
					var kit = new JSON()
						.AddString(SysSetThemeCSW.SNO, model.SerialNo)
						.AddString(SysSetThemeCSW.Name, model.Name)
						.AddString(SysSetThemeCSW.Alias, model.Alias)
						.AddEnum(SysSetThemeCSW.IsSystem, model.ThemeType)
						.AddString(SysSetThemeCSW.Remark, model.Remark);
					JSON.WriteResponseWithData(Context, true, kit);
					return;
				}
			}

			JSON.WriteResponseWithBuilder(Context, false, sbDebugInfo);
		}

		/// <summary>
		/// Resets a stored theme to its preset: only ids present in SysInitData.SysSetThemeDic are
		/// accepted, and the preset's content is written through UpdateRecord with IsSystem
		/// cleared. A null, empty or unknown id yields a false response with an empty message.
		/// </summary>
		public void doNewest(string id)
		{
			StringBuilder sbDebugInfo = new StringBuilder();
			if (!string.IsNullOrEmpty(id) && SysInitData.SysSetThemeDic.ContainsKey(id))
			{
				var model = SysInitData.GetThemeCopy(id);
				model.IsSystem = false;
				if (BasicInstance<ThemeService>.Instance.UpdateRecord(CurrentSession.GetSessionContext(), model, ref sbDebugInfo))
				{
					JSON.WriteResponse(Context, true);
					return;
				}
			}

			JSON.WriteResponseWithBuilder(Context, false, sbDebugInfo);
		}

		public void deleteData(string id)
		{
			var sbDebugInfo = new StringBuilder();
			var model = new SysSetTheme()
			{
				SerialNo = id
			};
			if (!string.IsNullOrEmpty(id))
			{
				// Loads the global settings so that the theme currently selected as AppStyle can
				// be protected from removal.
				var sysGlobal = GlobalCacheDataUtil.GetGlobalSettings(CurrentSession.GetSessionContext(), sbDebugInfo);
				if (sysGlobal.AppStyle == id)
				{
					// Deleting the active theme is refused; the explanatory message is appended
					// and the failure exit sends it.
					sbDebugInfo.Append(ConfValue.VVS_ThemeUsing());
				}
				else
				{
					if (BasicInstance<ThemeService>.Instance.RemoveRecord(CurrentSession.GetSessionContext(), model, ref sbDebugInfo))
					{
						JSON.WriteResponse(Context, true);
						return;
					}
				}
			}

			JSON.WriteResponseWithBuilder(Context, false, sbDebugInfo);
		}

		public void getData(string id)
		{
			var sbDebugInfo = new StringBuilder();
			var model = new SysSetTheme()
			{
				SerialNo = id
			};
			if (!string.IsNullOrEmpty(id))
			{
				// GetTheme reports success through its return value and fills dataModel with the
				// stored record.
				var dt = BasicInstance<ThemeService>.Instance.GetTheme(CurrentSession.GetSessionContext(), model, out SysSetTheme dataModel, ref sbDebugInfo);
				if (dt == true)
				{
					var hash = new ZmHash();
					dataModel.WriteData(hash);
					// IsPreset is added only for serials that are preset keys, letting the client
					// treat built-in themes differently; other records carry no such field.
					if (SysInitData.SysSetThemeDic.ContainsKey(dataModel.SerialNo))
					{
						hash.Set(SysSetThemeCSW.IsPreset, true);
					}

					JSON.WriteResponseWithHash(Context, true, hash);
					return;
				}
			}

			JSON.WriteResponseWithBuilder(Context, false, sbDebugInfo);
		}

		public void getDataList()
		{
			var sbDebugInfo = new StringBuilder();
			// Every loaded theme is returned in full, including style, default, template and
			// script text, under the DataGrid array.
			var dt = BasicInstance<ThemeService>.Instance.LoadThemes(CurrentSession.GetSessionContext(), out List<SysSetTheme> vdt, ref sbDebugInfo);
			if (dt == true)
			{
				var array = new List<JSON>();
				foreach (var model in vdt)
				{
					array.Add(new JSON()
						.AddString(SysSetThemeCSW.SNO, model.SerialNo)
						.AddString(SysSetThemeCSW.Name, model.Name)
						.AddString(SysSetThemeCSW.Alias, model.Alias)
						.AddEnum(SysSetThemeCSW.IsSystem, model.ThemeType)
						.AddNullableDate(SysSetThemeCSW.IDT, model.CreatedTime)
						.AddNullableDate(SysSetThemeCSW.EDT, model.EditTime)
						.AddString(SysSetThemeCSW.Remark, model.Remark)
						.AddString(SysSetThemeCSW.ThemeStyle, model.ThemeStyle)
						.AddString(SysSetThemeCSW.ThemeDefault, model.ThemeDefault)
						.AddString(SysSetThemeCSW.ThemeDisable, model.ThemeTemplate)
						.AddString(SysSetThemeCSW.ThemeScript, model.ThemeScript)
					);
				}
				JSON.WriteResponseWithData(Context, true, new JSON().AddArray(SysSetThemeCSW.DataGrid, array));
				return;
			}

			JSON.WriteResponseWithBuilder(Context, false, sbDebugInfo);
		}

		/// <summary>
		/// Updates in place: unlike addData no serial is generated, so the posted SerialNo selects
		/// the record, and the CSS must still pass the parser before UpdateRecord runs.
		/// </summary>
		public void updateData()
		{
			var sbDebugInfo = new StringBuilder();
			var model = new SysSetTheme();
			if (this.ModelFromPostData(model, ref sbDebugInfo))
			{
				//数据处理
				var validate = CssParserHelper.TryProcessCss(model.ThemeStyle, sbDebugInfo);
				if (validate && BasicInstance<ThemeService>.Instance.UpdateRecord(CurrentSession.GetSessionContext(), model, ref sbDebugInfo))
				{
					JSON.WriteResponse(Context, true);
					return;
				}
			}

			JSON.WriteResponseWithBuilder(Context, false, sbDebugInfo);
		}
	}
	#endregion
}
