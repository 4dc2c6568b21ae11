/*
 * Generates one list page's script by filling the buffers inherited from PageGeneratorBase and
 * joining them. The setters must run first: PageName reads the group attribute, WriteResolvedBlock
 * reads Language, and the save and delete overrides search GetActions(). BuildPage registers the
 * dataset, writes section and body lines, and passes the shared body sequence to WritePageScript.
 * WritePageScript calls back into the save and delete overrides defined here. WriteOutput comes
 * last, because it closes the sections and joins every buffer into the output.
 */
using System.Collections.Generic;
using System.Text;
using App.Codegen;
using Core;
using Core2;
using Utilities;
using DataAccess2;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using DallaRen;

namespace App.Localization
{
	internal class ListPageGenerator : PageGeneratorBase
	{
		/// <summary>
		/// Backs PageName, so reading PageName throws a NullReferenceException until
		/// SetGroupAttribute has been called.
		/// </summary>
		private dataProcessGroupAttr mAttr;/*页面属性*/

		private ListViewConfig mGDataProcessData;/*页面数据*/

		/// <summary>
		/// Returned by the Language override; WriteResolvedBlock converts every event script with
		/// it.
		/// </summary>
		private LanguageType mPageScriptLanguage;

		private List<PageOptions> _gDataProcessDataList;

		internal dataProcessGroupAttr GetGroupAttribute()
		{
			return mAttr;
		}

		internal void SetGroupAttribute(dataProcessGroupAttr value)
		{
			mAttr = value;
		}

		internal ListViewConfig GetTable()
		{
			return mGDataProcessData;
		}

		internal void SetTable(ListViewConfig value)
		{
			mGDataProcessData = value;
		}

		internal override string PageName
		{
			get { return GetGroupAttribute().name; }
		}

		/// <summary>
		/// For a memory table, only names derived from queryMenu.ListName are used; otherwise menu
		/// supplies the page name, the child and action columns and the table name. attr supplies
		/// the event scripts and the row-number settings.
		/// </summary>
		internal void BuildPage(bool isMemoryTable, ListFieldSpec menu, ListViewConfig queryMenu, dataProcessGroupAttr attr)
		{
			string queryDatasetName = queryMenu.ListName;

			string datesetname = queryDatasetName;
			List<ListFieldSpec> details = queryMenu.GetVisibleFields();

			string pageName = ResourceKeys.ahpr();
			string memoryTableName = ResourceKeys.ahpr();
			var children = new List<ColumnItem>();
			var actions = new List<ColumnItem>();
			string style = queryMenu.Style;
			string skin = queryMenu.Skin;
			// The memory-table branch leaves children and actions empty and writes nothing to
			// bindingMap, keyMap or the init, list and edit writers.
			if (isMemoryTable)
			{
				memoryTableName = queryMenu.ListName + ResourceKeys.ajaz();
				pageName = queryMenu.ListName + ResourceKeys.ajaz();
			}
			else
			{
				pageName = CaseConverter.LowerFirstLetter(menu.Name);
				children = menu.Children;
				actions = menu.Actions;
				memoryTableName = menu.Extra;
				// Dictionary.Add throws on a duplicate key, so two non-memory builds with the same
				// ListName on one instance fail here.
				bindingMap.Add(queryDatasetName, ResourceKeys.axbq() + pageName + ResourceKeys.axcd());
				keyMap.Add(queryDatasetName, queryDatasetName);
				initWriter.WriteStringLine(ResourceKeys.bjih() + queryDatasetName + ResourceKeys.bjii() + pageName + ResourceKeys.bjij());
				initWriter.WriteStringLine(ResourceKeys.apzj() + queryDatasetName + ResourceKeys.bjik() + queryDatasetName + ResourceKeys.aixb());
				WriteFunctionCall(initWriter, memoryTableName, ResourceKeys.anil() + queryDatasetName);
				listWriter.WriteStringLine(ResourceKeys.axbq() + pageName + ResourceKeys.axci() + memoryTableName + ResourceKeys.auit());
				editWriter.WriteStringLine(ResourceKeys.axbq() + pageName + ResourceKeys.bjil());
			}

			writers.Add(new UiTransWriter(memoryTableName + ResourceKeys.bbpt()));
			writers.Add(new UiTransWriter(style + ResourceKeys.bjim()));
			writers.Add(new UiTransWriter(ResourceKeys.awzb() + datesetname + ResourceKeys.bjin()));
			writers.Add(new UiTransWriter(ResourceKeys.bjio() + datesetname + ResourceKeys.bjin()));
			writers.Add(new UiTransWriter(ResourceKeys.avsw() + datesetname + ResourceKeys.bjin()));
			writers.Add(new UiTransWriter(skin + ResourceKeys.bjip()));

			string theme = queryMenu.Theme;
			bodyWriter.WriteStringLine(ResourceKeys.aixa());
			bodyWriter.WriteStringLine(ResourceKeys.bjiq() + queryDatasetName + ResourceKeys.bjir());
			bodyWriter.WriteStringLine(ResourceKeys.bjis());
			// Two theme values select one header line, two others select a second, and any other
			// theme, including null, gets the default line.
			if (theme == ResourceKeys.aqbk() || theme == ResourceKeys.axau())
			{
				bodyWriter.WriteStringLine(ResourceKeys.auni());
			}
			else if (theme == ResourceKeys.axat() || theme == ResourceKeys.axav())
			{
				bodyWriter.WriteStringLine(ResourceKeys.bjit());
			}
			else
			{
				bodyWriter.WriteStringLine(ResourceKeys.axei());
			}
			bodyWriter.WriteStringLine(ResourceKeys.ahoy());

			var childNames = new Dictionary<string, string>();
			var actionNames = new Dictionary<string, string>();
			// A repeated ColumnKey among the actions, or among the children, makes Add throw; each
			// label is turned into an identifier before it is stored.
			foreach (ColumnItem action in actions)
			{
				string key = action.ColumnKey;
				string label = NameHelpers.ToIdentifier(action.ColumnLabel);
				actionNames.Add(key, label);
			}
			foreach (ColumnItem child in children)
			{
				string key = child.ColumnKey;
				string label = NameHelpers.ToIdentifier(child.ColumnLabel);
				childNames.Add(key, label);
			}

			// details[0] needs at least one visible field or this throws. The filter always
			// returns false, so WritePageScript writes its row loop only when attr has a
			// ListPageChangedRow script. attr is also the event source that the save and delete
			// overrides cast back.
			WritePageScript(queryDatasetName, datesetname, details[0].Name, memoryTableName, childNames, actionNames, style, skin, attr, scope => false, attr.hasRowNumber, attr.rowNumberField);
		}

		/// <summary>
		/// WriteDeclarations runs first to close the four sections and merge declareWriter into
		/// initWriter. The parts are then joined as bindings, edit, init, list, detail and body.
		/// Nothing resets the buffers, so a second call appends the declarations again.
		/// </summary>
		internal void WriteOutput(UiTransWriter output)
		{
			WriteDeclarations();
			var script = new UiTransWriter();
			WriteBindingDefinitions(script);
			script.AppendWriter(editWriter);
			script.AppendWriter(initWriter);
			script.AppendWriter(listWriter);
			script.AppendWriter(detailWriter);
			script.AppendWriter(bodyWriter);
			if (!string.IsNullOrEmpty(script.ToString()))
			{
				output.WriteCommaIfNotEmpty();
				output.WriteText(script.ToString());
			}
		}

		/// <summary>
		/// events must be a dataProcessGroupAttr; otherwise the as-cast yields null and reading
		/// saveAction throws. A matching option writes its Suffix line, two fixed lines and
		/// PageBuilder's data-list script, then returns. An empty or unmatched key falls through to
		/// the single fallback line.
		/// </summary>
		protected override void WriteSaveAction(string datasetName, string pageName, string tableName, string skin, IPageEventNames events)
		{
			dataProcessGroupAttr groupAttr = events as dataProcessGroupAttr;
			if (!string.IsNullOrEmpty(groupAttr.saveAction))
			{
				string actionKey = groupAttr.saveAction;
				PageOptions option = PageOptions.FindByKey(GetActions(), actionKey);
				if (option != null)
				{
					bodyWriter.WriteStringLine(string.Concat(ResourceKeys.beks(), option.Suffix, ResourceKeys.bjiu()));
					bodyWriter.WriteStringLine(ResourceKeys.bjiv());
					bodyWriter.WriteStringLine(ResourceKeys.akry());
					var script = new StringBuilder();
					PageBuilder.WriteDataListScript(option, script, false, null);
					bodyWriter.WriteStringLine(script.ToString());
					return;
				}
			}
			bodyWriter.WriteStringLine(ResourceKeys.bjiw());
		}

		/// <summary>
		/// Unlike the save case, the opening line comes before the lookup. An unmatched key
		/// therefore writes that line and then the fallback, and an empty key writes only the
		/// fallback. A match writes the opening line, the Suffix line, four fixed lines and the
		/// data-list script.
		/// </summary>
		protected override void WriteDeleteAction(string datasetName, string pageName, string tableName, string skin, IPageEventNames events)
		{
			dataProcessGroupAttr groupAttr = events as dataProcessGroupAttr;
			if (!string.IsNullOrEmpty(groupAttr.deleteAction))
			{
				bodyWriter.WriteStringLine(ResourceKeys.bjix());
				string actionKey = groupAttr.deleteAction;
				PageOptions option = PageOptions.FindByKey(GetActions(), actionKey);
				if (option != null)
				{
					bodyWriter.WriteStringLine(ResourceKeys.beks() + option.Suffix + ResourceKeys.bjiu());
					bodyWriter.WriteStringLine(ResourceKeys.bjiy());
					bodyWriter.WriteStringLine(ResourceKeys.bjiz());
					bodyWriter.WriteStringLine(ResourceKeys.ahoy());
					bodyWriter.WriteStringLine(ResourceKeys.akry());
					var script = new StringBuilder();
					PageBuilder.WriteDataListScript(option, script, false, null);
					bodyWriter.WriteStringLine(script.ToString());
					return;
				}
			}
			bodyWriter.WriteStringLine(ResourceKeys.bjiz());
		}

		internal override LanguageType Language
		{
			get { return GetLanguage(); }
		}

		/// <summary>
		/// 页面脚本语言
		/// </summary>
		internal LanguageType GetLanguage()
		{
			return mPageScriptLanguage;
		}

		internal void SetLanguage(LanguageType value)
		{
			mPageScriptLanguage = value;
		}

		public List<PageOptions> GetActions()
		{
			return _gDataProcessDataList;
		}

		internal void SetActions(List<PageOptions> value)
		{
			_gDataProcessDataList = value;
		}
	}
}
