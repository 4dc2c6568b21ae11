/*
 * Builds page script text in six UiTransWriter buffers that derived generators fill and later
 * join. WriteBaseScripts opens the init, list, edit and detail sections under PageName.
 * WritePageScript writes the long fixed body sequence, inserting event scripts converted for
 * Language through WriteResolvedBlock and calling the virtual hooks for fields, optional lines,
 * save and delete. WriteDeclarations appends to the sections and merges declareWriter into
 * initWriter, so it has to follow WritePageScript, which fills declareWriter.
 * WriteBindingDefinitions emits bindingMap, and this class never clears the buffers or maps.
 */
using System;
using System.Collections.Generic;
using Core2;
using Utilities;
using DataAccess2;
using QuanoTec.Sys.GenCode;
using DallaRen;

namespace Core
{
	internal class PageGeneratorBase
	{
		private readonly string mPageName;
		private readonly LanguageType mLanguage;

		/// <summary>
		/// Receives the page body from WritePageScript and from the save and delete hooks that
		/// derived classes override.
		/// </summary>
		protected UiTransWriter bodyWriter = new UiTransWriter();
		protected UiTransWriter detailWriter = new UiTransWriter();
		protected UiTransWriter initWriter = new UiTransWriter();
		/// <summary>
		/// Filled inside WritePageScript, and emitted only when WriteDeclarations merges it into
		/// initWriter.
		/// </summary>
		protected UiTransWriter declareWriter = new UiTransWriter();
		protected UiTransWriter listWriter = new UiTransWriter();
		protected UiTransWriter editWriter = new UiTransWriter();
		/// <summary>
		/// WriteBindingDefinitions writes each entry as one line, key then value, in the
		/// dictionary's enumeration order.
		/// </summary>
		protected Dictionary<string, string> bindingMap = new Dictionary<string, string>();
		protected Dictionary<string, string> keyMap = new Dictionary<string, string>();
		protected List<UiTransWriter> writers = new List<UiTransWriter>();

		/// <summary>
		/// Virtual so that a derived generator can supply the name; ResolvedName, the section
		/// headers and the binding header all read through this property.
		/// </summary>
		internal virtual string PageName
		{
			get { return mPageName; }
		}

		/// <summary>
		/// Recomputed on every read by passing PageName through CaseConverter.LowerFirstLetter, so
		/// it follows any override of PageName.
		/// </summary>
		internal string ResolvedName
		{
			get { return CaseConverter.LowerFirstLetter(PageName); }
		}

		internal virtual LanguageType Language
		{
			get { return mLanguage; }
		}

		/// <summary>
		/// Each of the four section writers gets the same three-line shape: a shared opening line,
		/// PageName joined to a section-specific suffix, and a shared third line. WriteDeclarations
		/// later appends further lines to the same four writers.
		/// </summary>
		internal void WriteBaseScripts()
		{
			initWriter.WriteStringLine(ResourceKeys.aixa());
			initWriter.WriteStringLine(string.Concat(PageName, ResourceKeys.auhu()));
			initWriter.WriteStringLine(ResourceKeys.auhv());
			listWriter.WriteStringLine(ResourceKeys.aixa());
			listWriter.WriteStringLine(string.Concat(PageName, ResourceKeys.auhw()));
			listWriter.WriteStringLine(ResourceKeys.auhv());
			editWriter.WriteStringLine(ResourceKeys.aixa());
			editWriter.WriteStringLine(string.Concat(PageName, ResourceKeys.auhx()));
			editWriter.WriteStringLine(ResourceKeys.auhv());
			detailWriter.WriteStringLine(ResourceKeys.aixa());
			detailWriter.WriteStringLine(string.Concat(PageName, ResourceKeys.auhy()));
			detailWriter.WriteStringLine(ResourceKeys.auhv());
		}

		/// <summary>
		/// Emits one line made of a fixed prefix, the target, a separator, the argument and a
		/// closing resource string, in that order.
		/// </summary>
		protected void WriteFunctionCall(UiTransWriter writer, string target, string argument)
		{
			writer.WriteStringLine(ResourceKeys.auhz() + target + ResourceKeys.aiyi() + argument + ResourceKeys.auia());
		}

		/// <summary>
		/// Appends the whole page body to bodyWriter in a fixed order, so reordering these lines
		/// changes the generated script. pageName and datasetName name the generated members, and
		/// tableName and skin are passed into calls. firstField is written once into a later block,
		/// and childNames and actionNames add one line per entry. scopeFilter is invoked at fixed
		/// points around the changed-rows block, but its result is read only to decide whether the
		/// row loop is written. hasRowNumber and rowNumberField reach the field hook and the
		/// default-data block.
		/// </summary>
		protected void WritePageScript(string datasetName, string pageName, string firstField, string tableName, Dictionary<string, string> childNames, Dictionary<string, string> actionNames, string style, string skin, IPageEventNames events, Func<ScopeKind, bool> scopeFilter, bool hasRowNumber, string rowNumberField)
		{
			bodyWriter.WriteStringLine(ResourceKeys.aixa());
			bodyWriter.WriteStringLine(string.Concat(pageName, ResourceKeys.auib()));
			// Each event block writes nothing when its converted script is empty, so unset events
			// leave no trace in the output.
			WriteResolvedBlock(bodyWriter, events.OnPageSaveOkOrCancel);
			WriteFunctionCall(bodyWriter, style, ResourceKeys.ahvp());
			bodyWriter.WriteStringLine(ResourceKeys.auic());
			bodyWriter.WriteStringLine(string.Concat(pageName, ResourceKeys.auid()));
			WriteResolvedBlock(bodyWriter, events.PageAfterLoadData);
			WriteFunctionCall(bodyWriter, style, ResourceKeys.ahxn());
			WriteResolvedBlock(bodyWriter, events.PageFinishLoadData);
			bodyWriter.WriteStringLine(ResourceKeys.auic());
			bodyWriter.WriteStringLine(string.Concat(pageName, ResourceKeys.auie(), pageName, ResourceKeys.auif()));
			WriteFunctionCall(bodyWriter, skin, ResourceKeys.auig());
			bodyWriter.WriteStringLine(ResourceKeys.auic());
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.auih(), pageName, ResourceKeys.auii()));
			// Virtual hook; the default writes the table lines plus an optional row-number line.
			WriteFieldBlock(bodyWriter, pageName, tableName, hasRowNumber, rowNumberField);
			bodyWriter.WriteStringLine(ResourceKeys.auij());
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.auik(), pageName, ResourceKeys.auil()));
			// Empty by default, so nothing is written here unless a derived class overrides it.
			WriteOptionalBlock(bodyWriter, pageName, hasRowNumber, rowNumberField);
			bodyWriter.WriteStringLine(ResourceKeys.auim());
			bodyWriter.WriteStringLine(string.Concat(pageName, ResourceKeys.auin()));
			bodyWriter.WriteStringLine(ResourceKeys.auio());
			bodyWriter.WriteStringLine(ResourceKeys.auip());
			WriteResolvedBlock(bodyWriter, events.OnPageBeforeSave);
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.apzj(), datasetName, ResourceKeys.auiq()));
			bodyWriter.WriteStringLine(ResourceKeys.auir());
			WriteResolvedBlock(bodyWriter, events.OnPageSaveCheckData);
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.auis(), tableName, ResourceKeys.auit()));
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.auiu(), skin, ResourceKeys.auit()));
			bodyWriter.WriteStringLine(ResourceKeys.auiv());
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.apzj(), datasetName, ResourceKeys.auiw()));
			bodyWriter.WriteStringLine(ResourceKeys.auix());
			WriteResolvedBlock(bodyWriter, events.OnPageSaveBeforePostData);
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.apzj(), datasetName, ResourceKeys.auiy()));
			// Assigned only further down, before the first block that uses it, and reused by the
			// multi-delete block.
			string rowName;
			// childNames must be non-null, since Count is read here. An empty dictionary, as in a
			// memory-table list page, skips the wrapper lines entirely. Otherwise each entry
			// writes one line, with the label before the key.
			if (childNames.Count > 0)
			{
				bodyWriter.WriteStringLine(ResourceKeys.auiz());
				foreach (string key in childNames.Keys)
				{
					bodyWriter.WriteStringLine(string.Concat(ResourceKeys.auja(), childNames[key], ResourceKeys.aujb(), key, ResourceKeys.auit()));
				}
				bodyWriter.WriteStringLine(ResourceKeys.aujc());
			}
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.apzj(), datasetName, ResourceKeys.aujd()));
			bodyWriter.WriteStringLine(ResourceKeys.auje());
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.apzj(), datasetName, ResourceKeys.aujf()));
			bodyWriter.WriteStringLine(ResourceKeys.aujg());
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.aujh(), pageName, ResourceKeys.auji()));
			WriteFunctionCall(bodyWriter, tableName, ResourceKeys.aujj());
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.aujk(), datasetName, ResourceKeys.aujl()));
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.apzj(), pageName, ResourceKeys.aujm()));
			bodyWriter.WriteStringLine(ResourceKeys.aujn());
			bodyWriter.WriteStringLine(ResourceKeys.aujo());
			bodyWriter.WriteStringLine(ResourceKeys.aujp());
			WriteFunctionCall(bodyWriter, skin, ResourceKeys.auig());
			bodyWriter.WriteStringLine(ResourceKeys.aujn());
			WriteDeclarationBlock(bodyWriter, pageName, ResourceKeys.aujq(), ResourceKeys.aujr());
			WriteResolvedBlock(bodyWriter, events.OnPageAfterSave);
			bodyWriter.WriteStringLine(ResourceKeys.aujn());
			bodyWriter.WriteStringLine(ResourceKeys.aujs());
			bodyWriter.WriteStringLine(ResourceKeys.aujt());
			bodyWriter.WriteStringLine(ResourceKeys.auju());
			bodyWriter.WriteStringLine(ResourceKeys.aujv());
			bodyWriter.WriteStringLine(ResourceKeys.aujw());
			bodyWriter.WriteStringLine(string.Concat(datasetName, ResourceKeys.aujx()));
			bodyWriter.WriteStringLine(ResourceKeys.aujy());
			// A derived hook writes the save branch into bodyWriter at this point; the base
			// version writes nothing.
			WriteSaveAction(datasetName, pageName, tableName, skin, events);
			bodyWriter.WriteStringLine(ResourceKeys.aujw());
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.amcn(), pageName, ResourceKeys.aujz()));
			bodyWriter.WriteStringLine(ResourceKeys.auka());
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.aukb(), datasetName, ResourceKeys.aukc()));
			bodyWriter.WriteStringLine(ResourceKeys.aukd());
			WriteFunctionCall(bodyWriter, skin, ResourceKeys.auke());
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.aujk(), datasetName, ResourceKeys.aujl()));
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.apzj(), pageName, ResourceKeys.aukf()));
			bodyWriter.WriteStringLine(ResourceKeys.aujn());
			bodyWriter.WriteStringLine(ResourceKeys.aukg());
			bodyWriter.WriteStringLine(ResourceKeys.auic());
			bodyWriter.WriteStringLine(string.Concat(pageName, ResourceKeys.aukh()));
			bodyWriter.WriteStringLine(ResourceKeys.auki());
			WriteResolvedBlock(bodyWriter, events.ListPageEditStart);
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.auis(), tableName, ResourceKeys.auit()));
			bodyWriter.WriteStringLine(ResourceKeys.aukj());
			WriteResolvedBlock(bodyWriter, events.ListPageEdit);
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.aukk(), pageName, ResourceKeys.aukl()));
			bodyWriter.WriteStringLine(ResourceKeys.auic());
			// rowName is a fixed prefix followed by pageName; each of the next two blocks writes
			// it twice within one line.
			rowName = string.Concat(ResourceKeys.aukm(), pageName);
			bodyWriter.WriteStringLine(string.Concat(pageName, ResourceKeys.aukn()));
			bodyWriter.WriteStringLine(ResourceKeys.auko());
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.aukp(), rowName, ResourceKeys.aukq(), rowName, ResourceKeys.aukr()));
			bodyWriter.WriteStringLine(ResourceKeys.auks());
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.auis(), tableName, ResourceKeys.auit()));
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.aukk(), pageName, ResourceKeys.aukl()));
			bodyWriter.WriteStringLine(ResourceKeys.aukt());
			bodyWriter.WriteStringLine(ResourceKeys.auic());
			// These lines go to declareWriter rather than bodyWriter. They appear in the output
			// only after WriteDeclarations merges declareWriter into initWriter.
			declareWriter.WriteStringLine(ResourceKeys.ahpr());
			declareWriter.WriteStringLine(string.Concat(ResourceKeys.auku(), pageName, ResourceKeys.aukv()));
			declareWriter.WriteStringLine(ResourceKeys.ahpr());
			bodyWriter.WriteStringLine(ResourceKeys.aukw());
			bodyWriter.WriteStringLine(ResourceKeys.aukx());
			bodyWriter.WriteStringLine(ResourceKeys.auky());
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.aiix(), pageName, ResourceKeys.aukz()));
			bodyWriter.WriteStringLine(ResourceKeys.aula());
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.aulb(), tableName, ResourceKeys.auit()));
			// The results of the BeforeChange, RowStart, RowEnd and AfterChange calls are
			// discarded, and RowStart and RowEnd are called only when the loop is written. The
			// loop opens when ListPageChangedRow is non-empty or the filter approves RowLoop.
			// Because || short-circuits, the RowLoop call is skipped when that event text is
			// present. With a filter that returns false, as in ListPageGenerator, an empty
			// ListPageChangedRow means no loop is written.
			scopeFilter(ScopeKind.BeforeChange);
			WriteResolvedBlock(bodyWriter, events.ListPageChangedBegin);
			if (!string.IsNullOrEmpty(events.ListPageChangedRow) || scopeFilter(ScopeKind.RowLoop))
			{
				bodyWriter.WriteStringLine(ResourceKeys.aulc());
				scopeFilter(ScopeKind.RowStart);
				WriteResolvedBlock(bodyWriter, events.ListPageChangedRow);
				bodyWriter.WriteStringLine(ResourceKeys.auld());
				scopeFilter(ScopeKind.RowEnd);
				bodyWriter.WriteStringLine(ResourceKeys.aule());
			}
			scopeFilter(ScopeKind.AfterChange);
			WriteResolvedBlock(bodyWriter, events.ListPageChangedEnd);
			bodyWriter.WriteStringLine(ResourceKeys.ahpr());
			bodyWriter.WriteStringLine(ResourceKeys.aujn());
			bodyWriter.WriteStringLine(ResourceKeys.aixa());
			bodyWriter.WriteStringLine(string.Concat(pageName, ResourceKeys.aulf()));
			bodyWriter.WriteStringLine(ResourceKeys.auko());
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.aukp(), rowName, ResourceKeys.aukq(), rowName, ResourceKeys.aukr()));
			bodyWriter.WriteStringLine(ResourceKeys.aulg());
			WriteResolvedBlock(bodyWriter, events.ListPageMutiDeleteStart);
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.auis(), tableName, ResourceKeys.auit()));
			bodyWriter.WriteStringLine(ResourceKeys.aulh());
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.auli(), pageName, ResourceKeys.aulj()));
			bodyWriter.WriteStringLine(ResourceKeys.aulk());
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.aull(), tableName, ResourceKeys.aulm()));
			WriteDeclarationBlock(bodyWriter, pageName, ResourceKeys.auln(), ResourceKeys.aulo());
			WriteResolvedBlock(bodyWriter, events.ListPageMutiDeleteEnd);
			bodyWriter.WriteStringLine(ResourceKeys.aukt());
			bodyWriter.WriteStringLine(ResourceKeys.auic());
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.ahym(), pageName, ResourceKeys.aulp()));
			bodyWriter.WriteStringLine(ResourceKeys.auko());
			bodyWriter.WriteStringLine(ResourceKeys.aulq());
			// firstField is used only here in the body.
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.aulr(), firstField, ResourceKeys.auls()));
			bodyWriter.WriteStringLine(ResourceKeys.ault());
			bodyWriter.WriteStringLine(ResourceKeys.aukt());
			bodyWriter.WriteStringLine(ResourceKeys.auic());
			bodyWriter.WriteStringLine(string.Concat(pageName, ResourceKeys.aulu()));
			bodyWriter.WriteStringLine(ResourceKeys.aulv());
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.auis(), tableName, ResourceKeys.auit()));
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.auli(), pageName, ResourceKeys.aulw()));
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.aull(), tableName, ResourceKeys.aulm()));
			WriteDeclarationBlock(bodyWriter, pageName, ResourceKeys.ahvg(), ResourceKeys.aulx());
			bodyWriter.WriteStringLine(ResourceKeys.aukt());
			bodyWriter.WriteStringLine(ResourceKeys.auic());
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.ahvg(), pageName, ResourceKeys.auly()));
			bodyWriter.WriteStringLine(ResourceKeys.aulz());
			WriteResolvedBlock(bodyWriter, events.ListPageDeleteStart);
			// The delete hook sits between the delete-start and delete-end event blocks; the base
			// version writes nothing.
			WriteDeleteAction(datasetName, pageName, tableName, skin, events);
			WriteResolvedBlock(bodyWriter, events.ListPageDeleteEnd);
			bodyWriter.WriteStringLine(ResourceKeys.auic());
			bodyWriter.WriteStringLine(string.Concat(pageName, ResourceKeys.auma()));
			WriteResolvedBlock(bodyWriter, events.PageLoadStart);
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.aukb(), datasetName, ResourceKeys.aumb()));
			WriteResolvedBlock(bodyWriter, events.PageLoadEnd);
			bodyWriter.WriteStringLine(ResourceKeys.aumc());
			bodyWriter.WriteStringLine(ResourceKeys.auic());
			bodyWriter.WriteStringLine(string.Concat(pageName, ResourceKeys.aumd()));
			bodyWriter.WriteStringLine(ResourceKeys.aume());
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.aukb(), datasetName, ResourceKeys.auiw()));
			bodyWriter.WriteStringLine(ResourceKeys.aumf());
			// Unlike the earlier child block, this loop has no Count check and no wrapper lines,
			// so an empty dictionary writes nothing. actionNames, by contrast, may be null here.
			foreach (string key in childNames.Keys)
			{
				bodyWriter.WriteStringLine(string.Concat(ResourceKeys.auja(), childNames[key], ResourceKeys.aujb(), key, ResourceKeys.auit()));
			}
			if (actionNames != null && actionNames.Count > 0)
			{
				foreach (string key in actionNames.Keys)
				{
					bodyWriter.WriteStringLine(string.Concat(ResourceKeys.auja(), actionNames[key], ResourceKeys.aujb(), key, ResourceKeys.auit()));
				}
			}
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.auis(), tableName, ResourceKeys.auit()));
			// Same condition as in WriteFieldBlock: the row-number line needs both the flag and a
			// non-empty field name. For example, hasRowNumber true with an empty field writes
			// nothing.
			if (hasRowNumber && !string.IsNullOrEmpty(rowNumberField))
			{
				bodyWriter.WriteStringLine(string.Concat(ResourceKeys.aumg(), rowNumberField, ResourceKeys.aumh()));
			}
			WriteResolvedBlock(bodyWriter, events.OnPageSubSetDefaultData);
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.aukb(), datasetName, ResourceKeys.aumi()));
			bodyWriter.WriteStringLine(ResourceKeys.aukd());
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.aumj(), datasetName, ResourceKeys.aujl()));
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.aujh(), pageName, ResourceKeys.aumk()));
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.auml(), tableName, ResourceKeys.aulm()));
			WriteFunctionCall(bodyWriter, skin, ResourceKeys.aumm());
			WriteDeclarationBlock(bodyWriter, pageName, ResourceKeys.akmi(), ResourceKeys.aumn());
			bodyWriter.WriteStringLine(ResourceKeys.aujn());
			bodyWriter.WriteStringLine(ResourceKeys.aumo());
			WriteFunctionCall(bodyWriter, skin, ResourceKeys.auig());
			bodyWriter.WriteStringLine(string.Concat(ResourceKeys.apzj(), pageName, ResourceKeys.aump()));
			bodyWriter.WriteStringLine(ResourceKeys.aujn());
			bodyWriter.WriteStringLine(ResourceKeys.aukg());
			bodyWriter.WriteStringLine(ResourceKeys.aumq());
		}

		/// <summary>
		/// Writes one declaration line naming name with the first and second parts, framed by the
		/// same resource line above and below. WritePageScript uses it for four such pairs.
		/// </summary>
		private void WriteDeclarationBlock(UiTransWriter writer, string name, string first, string second)
		{
			writer.WriteStringLine(ResourceKeys.ahpr());
			writer.WriteStringLine(ResourceKeys.auku() + name + ResourceKeys.aumr() + first + ResourceKeys.apgm() + second + ResourceKeys.aums());
			writer.WriteStringLine(ResourceKeys.ahpr());
		}

		/// <summary>
		/// Default field hook: a table line, a fixed line, the optional row-number line, then a
		/// closing table line.
		/// </summary>
		protected virtual void WriteFieldBlock(UiTransWriter writer, string pageName, string tableName, bool hasRowNumber, string rowNumberField)
		{
			writer.WriteStringLine(ResourceKeys.auis() + tableName + ResourceKeys.auit());
			writer.WriteStringLine(ResourceKeys.aumt());
			if (hasRowNumber && !string.IsNullOrEmpty(rowNumberField))
			{
				writer.WriteStringLine(ResourceKeys.aumu() + rowNumberField + ResourceKeys.aumv());
			}
			writer.WriteStringLine(ResourceKeys.aumw() + tableName + ResourceKeys.aulm());
		}

		protected virtual void WriteOptionalBlock(UiTransWriter writer, string pageName, bool hasRowNumber, string rowNumberField)
		{
		}

		protected virtual void WriteSaveAction(string datasetName, string pageName, string tableName, string skin, IPageEventNames events)
		{
		}

		protected virtual void WriteDeleteAction(string datasetName, string pageName, string tableName, string skin, IPageEventNames events)
		{
		}

		/// <summary>
		/// Converts the event source with SheetCodeGenerator.ConvertMethodScript for the current
		/// Language, which derived classes may override. Only a non-empty result is written,
		/// preceded by a fixed resource line; an empty result writes nothing.
		/// </summary>
		protected void WriteResolvedBlock(UiTransWriter writer, string source)
		{
			string script = SheetCodeGenerator.ConvertMethodScript(source, Language);
			if (!string.IsNullOrEmpty(script))
			{
				writer.WriteStringLine(ResourceKeys.ahpr());
				writer.WriteStringLine(script);
			}
		}

		/// <summary>
		/// Appends a second part to each of the four section writers, built from ResolvedName.
		/// initWriter receives declareWriter's contents between two fixed lines, and detailWriter
		/// receives extra fixed lines. Each call appends again, so it should run once, after
		/// WritePageScript.
		/// </summary>
		protected virtual void WriteDeclarations()
		{
			initWriter.WriteStringLine(ResourceKeys.aumx() + ResolvedName + ResourceKeys.aumy());
			initWriter.WriteStringLine(ResourceKeys.apzj() + ResolvedName + ResourceKeys.aumz());
			initWriter.WriteStringLine(ResourceKeys.ahoy());
			initWriter.AppendWriter(declareWriter);
			initWriter.WriteStringLine(ResourceKeys.ahoy());
			listWriter.WriteStringLine(ResourceKeys.aumx() + ResolvedName + ResourceKeys.auna());
			listWriter.WriteStringLine(ResourceKeys.apzj() + ResolvedName + ResourceKeys.aunb());
			listWriter.WriteStringLine(ResourceKeys.ahoy());
			listWriter.WriteStringLine(ResourceKeys.ahoy());
			editWriter.WriteStringLine(ResourceKeys.aumx() + ResolvedName + ResourceKeys.aunc());
			editWriter.WriteStringLine(ResourceKeys.apzj() + ResolvedName + ResourceKeys.aund());
			editWriter.WriteStringLine(ResourceKeys.ahoy());
			editWriter.WriteStringLine(ResourceKeys.ahoy());
			detailWriter.WriteStringLine(ResourceKeys.aumx() + ResolvedName + ResourceKeys.aune());
			detailWriter.WriteStringLine(ResourceKeys.aunf() + ResolvedName + ResourceKeys.aung());
			detailWriter.WriteStringLine(ResourceKeys.ahoy());
			detailWriter.WriteStringLine(ResourceKeys.ahvk());
			detailWriter.WriteStringLine(ResourceKeys.aiyn());
			detailWriter.WriteStringLine(ResourceKeys.aunh());
			detailWriter.WriteStringLine(ResourceKeys.ahoy());
			detailWriter.WriteStringLine(ResourceKeys.auni());
			detailWriter.WriteStringLine(ResourceKeys.ahoy());
		}

		/// <summary>
		/// Writes a header with PageName, then one line per bindingMap entry, then a closing block
		/// with PageName; an empty map yields only the header and closing block. In
		/// ListPageGenerator, each entry maps the dataset name to a value built from the page name.
		/// </summary>
		protected void WriteBindingDefinitions(UiTransWriter writer)
		{
			writer.WriteStringLine(string.Concat(PageName, ResourceKeys.aunj()));
			writer.WriteStringLine(ResourceKeys.auhv());
			writer.WriteStringLine(string.Concat(ResourceKeys.aumx(), ResolvedName, ResourceKeys.aunk()));
			writer.WriteStringLine(string.Concat(ResourceKeys.apzj(), ResolvedName, ResourceKeys.aunl()));
			writer.WriteStringLine(ResourceKeys.ahoy());
			foreach (string key in bindingMap.Keys)
			{
				writer.WriteStringLine(string.Concat(ResourceKeys.aunm(), key, ResourceKeys.ahyg(), bindingMap[key], ResourceKeys.aiyq()));
			}
			writer.WriteStringLine(ResourceKeys.ahpr());
			writer.WriteStringLine(ResourceKeys.ahoy());
			writer.WriteStringLine(ResourceKeys.aixa());
			writer.WriteStringLine(string.Concat(PageName, ResourceKeys.aunn()));
			writer.WriteStringLine(ResourceKeys.auno());
			writer.WriteStringLine(string.Concat(ResourceKeys.apzj(), PageName, ResourceKeys.aunp()));
			writer.WriteStringLine(ResourceKeys.aumq());
			writer.WriteStringLine(ResourceKeys.ahoy());
		}
	}
}
