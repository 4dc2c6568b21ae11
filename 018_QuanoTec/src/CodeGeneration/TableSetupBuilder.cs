/*
 * Generates one complete system setup from a GenerateModel: a table, its form, two table pick
 * lists, a form design with a five-tab control, several generated scripts, two flow sets and a
 * search condition. Generate creates the table and form and hands them to BuildSetup. BuildSetup
 * creates the columns and form fields in a fixed order with one running order counter, and records
 * their values in EntityBuilder. It remembers PrimaryColumn and SecondaryColumn, which the script
 * builders later read to compose form bindings, so those builders only run after both columns are
 * set. Results are written back onto the model as side effects.
 */
using System.Collections.Generic;
using System.Text;
using QuanoTec.Sys.Model;
using QuanoTec.Design;
using QuanoTec.AppTools;
using QuanoTec.Flow;
using Core;
using Core2;
using App.Export;
using Nodes;
using ActionModels;
using PageGeneration;
using AndroidWriting;
using CodeGen.Pages;
using Containers;
using Utilities;
using CompositeNode = AndroidWriting.CompositeNode;
using NodeBase = CodeGen.Pages.NodeBase;
using FlowExporter = CodeGen.Pages.FlowExporter;

namespace CodeGeneration
{
	/// <summary>
	/// Most of the real work is done by helpers inherited from SysSetupBuilder. The only instance
	/// state is the two remembered columns and EntityBuilder, so a second Generate call on the same
	/// instance overwrites the remembered columns.
	/// </summary>
	internal class TableSetupBuilder : SysSetupBuilder
	{
		
		//系统默认码表CodeKey
		internal const string DefaultCodeKey = "Sys__Default__CodeKey";
		/// <summary>
		/// Backing field for PrimaryColumn, the virtual BOOL column created late in BuildSetup. It
		/// stays null until then, and BuildDataScript and BuildJavaScriptFlow dereference it, so
		/// they must not run earlier.
		/// </summary>
		private SysSetColumn primaryColumn;
		/// <summary>
		/// Backing field for SecondaryColumn. BuildSetup sets it from the column created right
		/// after the lookup field, and only the lookup branch of BuildDataScript reads it.
		/// </summary>
		private SysSetColumn secondaryColumn;
		/// <summary>
		/// Steps run in a set order. The table is bound to EntityBuilder before any field is
		/// created, so every later SetValue refers to it. BuildFormHtml runs last, after BuildSetup
		/// has filled the form with fields, design and scripts.
		/// </summary>
		internal void Generate(GenerateModel model, StringBuilder log)
		{
			// The table name is the model's title-case alias plus a fixed resource suffix, and the
			// alias is qualified through the model.
			SysSetTable table = CreateTable(model, model.TitleCaseAlias + ResourceKeys.bmwj(), log);
			table.Alias = model.QualifyName(ResourceKeys.bmwk());
			model.RelatedTable = table;
			this.EntityBuilder.SetTable(table);
			// The model keeps a reference to this same builder, so values set later in BuildSetup
			// are visible through model.RelatedItems.
			model.RelatedItems = this.EntityBuilder;
			SysSetForm form = CreateForm(model, table, log);
			// The form's search filter is the table's serial number.
			form.SearchFilter = table.SerialNo;
			model.ExportForm = form;
			BuildSetup(model, table, form, log);
			BuildFormHtml(form);
		}
		/// <summary>
		/// The order counter starts at 0 and is consumed by every field call, including the filler
		/// null fields, and is passed by ref into AddTabFields. Worked through: fields before the
		/// tabs take 0 to 4, each tab takes 14 numbers (tab 1 gets 5–18, tab 5 gets 61–74), and the
		/// last four calls take 75 to 78.
		/// </summary>
		private void BuildSetup(GenerateModel model, SysSetTable table, SysSetForm form, StringBuilder log)
		{
			// attr collects the data-process attributes of the fields. GetLastDataProcessAttr
			// reads from it right after particular field calls, so moving field calls changes
			// which attribute those reads return.
			datalistAttr attr = new datalistAttr();
			FitLayoutDesignModel layout = CreateDesignDocument();
			// Top-level design parts are collected in display order: the first layout, the tab
			// control, then the closing layout. The list is passed as an array to
			// CreateFormDesign.
			List<BaseDesignModel> designs = new List<BaseDesignModel>();
			designs.Add(layout);
			SysSetColumn idColumn = CreateIdColumn(table, this.EntityBuilder, ResourceKeys.ajyg());
			// The run key is built from the SBS run kind and the model alias. It is stored as the
			// id column's value and also through the single-argument SetValue.
			string runKey = KeyMigrator.BuildRunKey(RunSnoKey.SBS, new string[] { model.Alias });
			this.EntityBuilder.SetValue(idColumn.Name, runKey);
			this.EntityBuilder.SetValue(runKey);
			model.ExportColumn = idColumn;
			int order = 0;
			// The first field is an empty filler that takes order 0.
			CreateEmptyFormField(model, table, form, order++, log);
			PickListBuilder pickListBuilder = new PickListBuilder();
			// The init config is set before either pick list is created. The first list becomes
			// ImportPickList and the second ImportLookup. Both are built over the same table with
			// different name suffixes.
			pickListBuilder.SetInitConfig(GetInitConfig());
			model.ImportPickList = pickListBuilder.CreateTablePickList(model, table, model.LowerAlias + ResourceKeys.bmwl(), model.QualifyName(ResourceKeys.bmwm()), ResourceKeys.ajsv(), ResourceKeys.apls(), log);
			model.ImportLookup = pickListBuilder.CreateTablePickList(model, table, model.LowerAlias + ResourceKeys.bmwn(), model.QualifyName(ResourceKeys.bmwo()), ResourceKeys.ajsv(), ResourceKeys.apls(), log);
			// The lookup column is 100 wide and takes its options from ImportPickList's serial
			// number. The returned column is kept for the search condition built at the end.
			SysSetColumn lookupColumn = CreateSizedColumnWithFormField(model, form, table, this.EntityBuilder, ResourceKeys.bmwp(), ResourceKeys.bmwq(), model.ImportPickList.SerialNo, 100, true, false, true, order++, layout, true, attr, log);
			FitCellDesignModel cell = base.GetDesignContext(layout);
			base.GetFormDesignFromContext(cell);
			this.EntityBuilder.SetValue(ResourceKeys.bmwp(), ResourceKeys.bmwr());
			CreateNullFormField(model, table, form, order++, log);
			// The attribute captured here is the one whose afterSetDataScript is filled in later,
			// once PrimaryColumn exists.
			dataProcessAttr lookupProcess = GetLastDataProcessAttr(attr);
			// SecondaryColumn must be assigned here, because BuildDataScript's lookup branch later
			// composes a form binding from its name.
			SecondaryColumn = CreateColumnWithFormField(model, form, table, this.EntityBuilder, ResourceKeys.bmws(), ResourceKeys.almg(), ResourceKeys.bbgt(), true, false, true, order++, layout, false, attr, log, true);
			CreateNullFormField(model, table, form, order++, log);
			this.EntityBuilder.SetValue(ResourceKeys.bmws(), 1);
			FitCellDesignModel secondCell = base.GetDesignContext(layout);
			// Clears the bindings on the current cell's form design layout.
			base.GetFormDesignFromContext(secondCell).Layout.bindings.Clear();
			_ = base.GetLastDataProcessAttr(attr).pathValue;
			TabControlDesigner tabControl = TabControlDesigner.FindInstance();
			tabControl.Order = NextSequence();
			// Runs for tabIndex 1 to 5, making five tabs. Each tab gets a fresh layout; the loop
			// variable layout is then replaced again after the loop for the closing section.
			for (int tabIndex = 1; tabIndex < 6; tabIndex++)
			{
				TabItemDesigner tabItem = TabItemDesigner.FindInstance();
				layout = CreateDesignDocument();
				tabItem.Order = NextSequence();
				// The key uses the loop index, but the title uses the sequence number drawn just
				// before, so the key and title numbers can differ.
				tabItem.Key = ResourceKeys.bmwt() + tabIndex.ToString();
				tabItem.Title = ResourceKeys.avsw() + tabItem.Order.ToString();
				// The index goes in as a string; AddTabFields compares it with resource keys to
				// choose that tab's preset values and appends it to every column name.
				AddTabFields(tabIndex.ToString(), model, form, table, this.EntityBuilder, ref order, layout, attr, log);
				tabItem.Children.Add(layout);
				tabControl.Children.Add(tabItem);
			}
			designs.Add(tabControl);
			layout = CreateDesignDocument();
			designs.Add(layout);
			// PrimaryColumn is a virtual BOOL column with SupportNullCode 0. It is created after
			// the tabs but before every script builder below that reads its name.
			PrimaryColumn = AddColumn(table, ResourceKeys.bmwu());
			PrimaryColumn.Alias = ResourceKeys.bmwv();
			PrimaryColumn.DataType = DbCommonDataType.BOOL;
			PrimaryColumn.SupportNullCode = 0;
			PrimaryColumn.PropType = EntityPropType.Virtual;
			// A select field 1024 wide goes into the closing layout, and its value is set to the
			// same resource text right after.
			AddFormSelectField(model, form, table, this.EntityBuilder, ResourceKeys.amtg(), ResourceKeys.avjv(), 1024, true, false, false, order++, layout, attr, log);
			this.EntityBuilder.SetValue(ResourceKeys.amtg(), ResourceKeys.avjv());
			dataProcessAttr selectProcess = base.GetLastDataProcessAttr(attr);
			// This script is built only now because BuildDataScript's lookup branch needs both
			// PrimaryColumn and SecondaryColumn. The select field's process goes through the other
			// branch, using its own pathValue.
			lookupProcess.afterSetDataScript = BuildDataScript(lookupProcess, ResourceKeys.bmwp(), model, table, form, log);
			selectProcess.listScriptType = ResourceKeys.almi();
			selectProcess.loadScript = BuildDataScript(selectProcess, ResourceKeys.amtg(), model, table, form, log);
			CreateNullFormField(model, table, form, order++, log);
			// The key column and the id column field are added after the select field, then a null
			// sub-form field closes the field sequence.
			AddFormKeyColumn(model, table, this.EntityBuilder, form, log);
			AddFormColumnOnly(model, form, table, this.EntityBuilder, idColumn, order++, layout, attr, log);
			CreateNullSubFormField(model, table, form, order++, log);
			// Both generated texts bind to PrimaryColumn's name: the detail hint through a
			// reference node, the form's extra query through a composed binding.
			table.DetailHint = BuildDetailHintScript(model, table, form, log);
			form.ExtraQueryTwo = BuildJavaScriptText(model, table, form, log);
			// Builds the form design from the three collected parts, in list order.
			CreateFormDesign(form, attr, log, designs.ToArray());
			// The two flow builders differ. FlowScriptBuilder works on ImportPickList and is
			// finished with ApplyFlows; FlowExporter works on ImportLookup and is finished with
			// PublishFlows.
			CodeGen.Pages.FlowScriptBuilder flowBuilder = new CodeGen.Pages.FlowScriptBuilder();
			flowBuilder.Assign(model.ImportPickList, GetInitConfig(), model, table, form, log);
			flowBuilder.ApplyFlows();
			FlowExporter flowExporter = new FlowExporter();
			flowExporter.Assign(model.ImportLookup, GetInitConfig(), model, table, form, log);
			flowExporter.PublishFlows();
			// The condition ties ImportLookup's serial number to the lookup column's name and
			// alias, and is stored on the model.
			SysSetCondition condition = CreateCondition(model, model.ImportLookup.SerialNo, table, lookupColumn, lookupColumn.Name, lookupColumn.Alias, log);
			model.Condition = condition;
		}
		/// <summary>
		/// Builds the table's detail hint as a DallaRen script. It is one table node whose key is a
		/// value element over a declared variable, and whose item references the same name
		/// PrimaryColumn is created with.
		/// </summary>
		private string BuildDetailHintScript(GenerateModel model, SysSetTable table, SysSetForm form, StringBuilder log)
		{
			// A fresh registry is bound to the catalog's field sets, so types added below are
			// declared in that catalog. Only base imports are added here, whereas the data scripts
			// use search imports.
			TypeRegistry registry = new TypeRegistry();
			ItemCatalog catalog = new ItemCatalog();
			registry.SetItems(catalog.FieldSets);
			registry.AddBaseImports();
			// AddType returns the registered name. The names held in valueName and tableName are
			// what the nodes below refer to.
			string valueName = registry.AddType(ResourceKeys.bmww(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
			string tableName = registry.AddType(ResourceKeys.ajua(), table.Name, ResourceKeys.ahpr(), ResourceKeys.ahpr());
			// Shapes are obtained by key and cast with as, so a key that yields another shape type
			// gives null, and the next call on it would throw.
			TableNode tableNode = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), registry) as TableNode;
			// The table node is given count 0 and disabled, the same setup used for every table
			// node in this file.
			tableNode.Count(0);
			tableNode.IsEnabled(false);
			ValueElement valueElement = FlowModelRegister._CreateShape(ResourceKeys.awru(), registry) as ValueElement;
			valueElement.Label2(ResourceKeys.ajbw());
			valueElement.Value2(ResourceKeys.ajbb());
			valueElement.Indent2(1);
			valueElement.Footer2(ResourceKeys.ajbb());
			NamedValueNode valueNode = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
			valueNode.SetValue(valueName);
			valueElement.Children().Add(valueNode);
			// The value element, holding a named value for valueName, becomes the table node's
			// key.
			tableNode.KeyNode(valueElement);
			ReferenceNode2 referenceNode = FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ReferenceNode2;
			referenceNode.Name2 = ResourceKeys.bmwu();
			referenceNode.Alias = tableName;
			LinkElement linkElement = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
			linkElement.Label2(ResourceKeys.benh());
			// The link points at valueName, so the item side refers to the same declared variable
			// as the key side.
			linkElement.LinkTarget2(valueName);
			linkElement.Indent2(1);
			linkElement.Footer2(ResourceKeys.bmww());
			linkElement.Children().Add(ScriptHelper.CreateNamedNode(registry, ResourceKeys.bmwx()));
			referenceNode.Target = linkElement;
			tableNode.ItemNode(referenceNode);
			// Only the table node is added to the catalog; the other nodes are reached through its
			// key and item links.
			catalog.Entries.Add(tableNode);
			return ColumnFlowFactory.GenerateScriptForLanguage(catalog, GetInitConfig().GetSysGlobal(), DallaRen.LanguageType.DallaRen);
		}
		/// <summary>
		/// Builds a generated script for one field. fieldName chooses the shape. For the lookup
		/// field, the chain runs from the PrimaryColumn binding through a keyed lookup and a table
		/// node to the SecondaryColumn binding. For any other field, it is a single target on the
		/// process path. Either chain ends in the same call element.
		/// </summary>
		private string BuildDataScript(dataProcessAttr process, string fieldName, GenerateModel model, SysSetTable table, SysSetForm form, StringBuilder log)
		{
			TypeRegistry registry = new TypeRegistry();
			ItemCatalog catalog = new ItemCatalog();
			registry.SetItems(catalog.FieldSets);
			registry.AddSearchImports();
			// resultName is registered under the same key that the closing call uses as its
			// footer.
			string resultName = registry.AddType(ResourceKeys.bdbs(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
			IndexedValue target = FlowModelRegister._CreateShape(ResourceKeys.awra(), registry) as IndexedValue;
			// The second target is created in both cases but is only wired in when fieldName is
			// the lookup field.
			IndexedValue secondTarget = FlowModelRegister._CreateShape(ResourceKeys.awra(), registry) as IndexedValue;
			ReferenceElement call;
			if (fieldName == ResourceKeys.bmwp())
			{
				// The binding is composed from the form name and PrimaryColumn's name, so
				// PrimaryColumn must already be set.
				string binding = NameHelpers.ComposeBinding(form.Name, PrimaryColumn.Name);
				target.SetName(binding);
				TextFieldSet field = registry.AddItem(ResourceKeys.akni(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
				field.SetTarget(ResourceKeys.aija());
				ChildFlagNode flagNode = FlowModelRegister._CreateShape(ResourceKeys.awro(), registry) as ChildFlagNode;
				flagNode.SetValue(field.GetName());
				flagNode.SetChild(ScriptHelper.CreateNamedNode(registry, ResourceKeys.bmwx()));
				target.SetChild(flagNode);
				KeyedLookupNode lookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
				lookup.SetKey(ResourceKeys.akhk());
				lookup.SetLabel(ResourceKeys.ahpr());
				// lookupName is declared once and then reused as the value of the table item and
				// of the second target, tying them to the same variable.
				string lookupName = registry.AddType(ResourceKeys.akhk(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
				lookup.SetReference(lookupName);
				lookup.SetExpression(ScriptHelper.CreateValueNode(registry, ResourceKeys.aizx()));
				target.Child = lookup;
				TableNode tableNode = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), registry) as TableNode;
				tableNode.Count(0);
				tableNode.IsEnabled(false);
				// The dictionary key is a flag node over the text field; its value is a named
				// node.
				DictionaryTypeSpec dictionary = FlowModelRegister._CreateShape(ResourceKeys.aqgp(), registry) as DictionaryTypeSpec;
				dictionary.Label = ResourceKeys.aiav();
				ChildFlagNode keyFlag = FlowModelRegister._CreateShape(ResourceKeys.awro(), registry) as ChildFlagNode;
				keyFlag.SetValue(field.GetName());
				keyFlag.SetChild(ScriptHelper.CreateNamedNode(registry, ResourceKeys.aknj()));
				dictionary.KeyType = keyFlag;
				dictionary.ValueType = ScriptHelper.CreateNamedNode(registry, ResourceKeys.bmwr());
				tableNode.KeyNode(dictionary);
				ChildWithValueNode valueNode = FlowModelRegister._CreateShape(ResourceKeys.aqgr(), registry) as ChildWithValueNode;
				valueNode.SetValue(lookupName);
				valueNode.SetChild(ScriptHelper.CreateValueNode(registry, ResourceKeys.akfx()));
				tableNode.ItemNode(valueNode);
				lookup.Child = tableNode;
				// The second target binds to SecondaryColumn and gets the lookup variable as its
				// child, then hangs off the table node.
				string secondBinding = NameHelpers.ComposeBinding(form.Name, SecondaryColumn.Name);
				secondTarget.SetName(secondBinding);
				secondTarget.SetChild(NamedValueNode.Create(registry, lookupName));
				tableNode.Child = secondTarget;
			}
			else
			{
				// For non-lookup fields, the target is the process attribute's path rather than a
				// composed form binding.
				target.SetName(process.pathValue);
				TextFieldSet field = registry.AddItem(ResourceKeys.anil(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
				field.SetTarget(ResourceKeys.aija());
				ChildFlagNode flagNode = FlowModelRegister._CreateShape(ResourceKeys.awro(), registry) as ChildFlagNode;
				flagNode.SetValue(field.GetName());
				// The flag's child is the field name with its first letter lowered.
				flagNode.SetChild(ScriptHelper.CreateNamedNode(registry, CaseConverter.LowerFirstLetter(fieldName)));
				target.SetChild(flagNode);
			}
			// The call is built once and attached to the last node of whichever chain was built
			// above, so the same test on fieldName is repeated.
			call = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
			call.Label2(ResourceKeys.bmwy());
			call.ReferenceName2(resultName);
			call.Indent2(0);
			call.Footer2(ResourceKeys.bdbs());
			if (fieldName == ResourceKeys.bmwp())
			{
				secondTarget.Child = call;
			}
			else
			{
				target.Child = call;
			}
			// Only the head target goes into the catalog. The script is produced with
			// GenerateScript, without the explicit language argument used for the detail hint.
			catalog.Entries.Add(target);
			return ColumnFlowFactory.GenerateScript(catalog, GetInitConfig().GetSysGlobal());
		}

		public SysSetColumn PrimaryColumn
		{
			get { return this.primaryColumn; }
			set { this.primaryColumn = value; }
		}

		public SysSetColumn SecondaryColumn
		{
			get { return this.secondaryColumn; }
			set { this.secondaryColumn = value; }
		}

		/// <summary>
		/// Adds the fields of one tab. tabKey is the tab index as text, and it is appended to every
		/// column name so the five tabs get distinct columns. Each value field is followed by a
		/// null filler field, so the call uses 14 order numbers in all.
		/// </summary>
		private void AddTabFields(string tabKey, GenerateModel model, SysSetForm form, SysSetTable table, InsertSqlBuilder builder, ref int order, FitLayoutDesignModel layout, datalistAttr attr, StringBuilder log)
		{
			// Preset values start at zero with the default text. A tabKey that matches none of the
			// three keys below keeps all the defaults.
			int kindValue = 0;
			int minValue = 0;
			int sizeValue = 0;
			int extraValue = 0;
			string textValue = ResourceKeys.ahpr();
			if (tabKey == ResourceKeys.akfx())
			{
				// In this case the kind column gets 2 and the size column 3, while the min,
				// bmxi-prefixed and extra columns stay 0.
				kindValue = 2;
				sizeValue = 3;
			}
			else
			{
				if (tabKey == ResourceKeys.akfy())
				{
					kindValue = 6;
					minValue = 0;
					textValue = ResourceKeys.ahpr();
				}
				else
				{
					// In this case the kind is 8 and the extra column gets 6, while the min value
					// stays 0.
					if (tabKey == ResourceKeys.akgb())
					{
						kindValue = 8;
						minValue = 0;
						extraValue = 6;
					}
				}
			}
			CreateColumnWithFormField(model, form, table, builder, ResourceKeys.bmwz() + tabKey, ResourceKeys.bmxa(), ResourceKeys.bmxb(), false, false, false, order++, layout, false, attr, log, true);
			CreateNullFormField(model, table, form, order++, log);
			builder.SetValue(ResourceKeys.bmwz() + tabKey, kindValue);
			// The first field's process path is captured once here. Every later cell in this tab
			// binds to it, each with a different key.
			string path = base.GetLastDataProcessAttr(attr).pathValue;
			CreateColumnWithFormField(model, form, table, builder, ResourceKeys.bmxc() + tabKey, ResourceKeys.bmxd(), ResourceKeys.bmxe(), true, false, true, order++, layout, false, attr, log, true);
			FitCellDesignModel cell = base.GetDesignContext(layout);
			// The size field's cell binds to the kind field's path.
			cell.Binding.SetBinding(path, ResourceKeys.akfy());
			builder.SetValue(ResourceKeys.bmxc() + tabKey, sizeValue);
			CreateNullFormField(model, table, form, order++, log);
			CreateColumnWithFormField(model, form, table, builder, ResourceKeys.bmxf() + tabKey, ResourceKeys.bmxg(), ResourceKeys.bmxh(), true, false, true, order++, layout, false, attr, log, true);
			cell = base.GetDesignContext(layout);
			cell.Binding.SetBinding(path, ResourceKeys.akgx());
			builder.SetValue(ResourceKeys.bmxf() + tabKey, minValue);
			CreateNullFormField(model, table, form, order++, log);
			CreateColumnWithFormField(model, form, table, builder, ResourceKeys.bmxi() + tabKey, ResourceKeys.bmxj(), ResourceKeys.bmxk(), true, false, true, order++, layout, false, attr, log, true);
			cell = base.GetDesignContext(layout);
			cell.Binding.SetBinding(path, ResourceKeys.akgw());
			// This column also takes minValue, so it always holds the same number as the min
			// column.
			builder.SetValue(ResourceKeys.bmxi() + tabKey, minValue);
			CreateNullFormField(model, table, form, order++, log);
			// The sized column takes its options from ImportLookup, which BuildSetup creates
			// before the tab loop runs.
			CreateSizedColumnWithFormField(model, form, table, builder, ResourceKeys.bmxl() + tabKey, ResourceKeys.bmxm(), model.ImportLookup.SerialNo, 100, true, false, true, order++, layout, true, attr, log);
			cell = base.GetDesignContext(layout);
			cell.Binding.SetBinding(path, ResourceKeys.akgv());
			// The extra attributes place the form name between two fixed resource strings.
			base.GetFormDesignFromContext(cell).ExtraAttributes = ResourceKeys.bmxn() + form.Name + ResourceKeys.bmxo();
			builder.SetValue(ResourceKeys.bmxl() + tabKey, ResourceKeys.ahpr());
			CreateNullFormField(model, table, form, order++, log);
			CreateColumnWithFormField(model, form, table, builder, ResourceKeys.bmxp() + tabKey, ResourceKeys.bmxq(), ResourceKeys.bmxr(), true, false, true, order++, layout, false, attr, log, true);
			cell = base.GetDesignContext(layout);
			cell.Binding.SetBinding(path, ResourceKeys.akgw());
			builder.SetValue(ResourceKeys.bmxp() + tabKey, extraValue);
			CreateNullFormField(model, table, form, order++, log);
			// The last field is 50 wide and goes through AddFormFieldNoDisplay. Its value is the
			// text chosen from tabKey.
			AddFormFieldNoDisplay(model, form, table, builder, ResourceKeys.bmxs() + tabKey, ResourceKeys.bmxt(), 50, true, false, false, order++, layout, attr, log);
			cell = base.GetDesignContext(layout);
			cell.Binding.SetBinding(path, ResourceKeys.akga());
			builder.SetValue(ResourceKeys.bmxs() + tabKey, textValue);
			CreateNullFormField(model, table, form, order++, log);
		}
		/// <summary>
		/// Each call uses a fresh, reset ScriptBuilder. BuildJavaScriptFlow adds one method to its
		/// class definition, and the result is rendered as JavaScript text.
		/// </summary>
		internal string BuildJavaScriptText(GenerateModel model, SysSetTable table, SysSetForm form, StringBuilder log)
		{
			ScriptBuilder scriptBuilder = new ScriptBuilder();
			scriptBuilder.Reset();
			ClassDef classDef = scriptBuilder.ClassDef;
			SysGlobal global = GetInitConfig().GetSysGlobal();
			BuildJavaScriptFlow(classDef, model, table, form, global);
			return scriptBuilder.BuildScript(DallaRen.LanguageType.JavaScript);
		}
		/// <summary>
		/// Builds one method body as a chain of keyed lookups. The root holds the search support
		/// value, the next holds the PrimaryColumn binding, then the target identifier, then a
		/// value. A composite node follows, with a bound item name, three child parts and a
		/// fallback lookup, and a condition table with two branches hangs off it.
		/// </summary>
		private void BuildJavaScriptFlow(ClassDef classDef, GenerateModel model, SysSetTable table, SysSetForm form, SysGlobal global)
		{
			ItemCatalog catalog = new ItemCatalog();
			TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
			// The method takes the same name as the call label used in BuildDataScript.
			MethodDef method = classDef.CreateMethod(ResourceKeys.bmwy(), ResourceKeys.ahxr(), ResourceKeys.bcse());
			registry.AddSearchImports();
			KeyedLookupNode rootLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
			rootLookup.SetKey(ResourceKeys.bdbs());
			rootLookup.SetLabel(ResourceKeys.ahpr());
			string rootName = registry.AddType(ResourceKeys.bdbs(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
			rootLookup.SetReference(rootName);
			NamedValueNode tempNode = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
			tempNode.SetValue(registry.GetSearchSupport());
			rootLookup.SetExpression(tempNode);
			// PrimaryColumn must be set before this runs, since its name is part of the binding.
			string primaryBinding = NameHelpers.ComposeBinding(form.Name, PrimaryColumn.Name);
			string targetName = ResourceKeys.bmxu();
			KeyedLookupNode bindingLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
			bindingLookup.SetKey(ResourceKeys.bmwx());
			bindingLookup.SetLabel(ResourceKeys.ahpr());
			string bindingName = registry.AddType(ResourceKeys.bmwx(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
			bindingLookup.SetReference(bindingName);
			Identifier2 bindingIdentifier = FlowModelRegister._CreateShape(ResourceKeys.awrx(), registry) as Identifier2;
			bindingIdentifier.SetName(primaryBinding);
			bindingLookup.SetExpression(bindingIdentifier);
			rootLookup.Child = bindingLookup;
			KeyedLookupNode targetLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
			targetLookup.SetKey(ResourceKeys.bmxv());
			targetLookup.SetLabel(ResourceKeys.ahpr());
			string targetVariable = registry.AddType(ResourceKeys.bmxv(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
			targetLookup.SetReference(targetVariable);
			Identifier2 targetIdentifier = FlowModelRegister._CreateShape(ResourceKeys.awrx(), registry) as Identifier2;
			targetIdentifier.SetName(targetName);
			targetLookup.SetExpression(targetIdentifier);
			bindingLookup.Child = targetLookup;
			KeyedLookupNode valueLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
			valueLookup.SetKey(ResourceKeys.bmxw());
			valueLookup.SetLabel(ResourceKeys.ahpr());
			string valueName = registry.AddType(ResourceKeys.bmxw(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
			valueLookup.SetReference(valueName);
			valueLookup.SetExpression(ScriptHelper.CreateValueNode(registry, ResourceKeys.auig()));
			targetLookup.Child = valueLookup;
			// This composite node and some later shapes are created without the registry, then
			// receive it through ApplyDefaults before they are configured.
			CompositeNode loopNode = FlowModelRegister._CreateShape(ResourceKeys.bcyc()) as CompositeNode;
			loopNode.ApplyDefaults(registry);
			string itemName = registry.AddType(ResourceKeys.bedr(), ResourceKeys.ahxq(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
			loopNode.BindingName = itemName;
			loopNode.SetPrimaryChild(ScriptHelper.CreateValueNode(registry, ResourceKeys.aizx()));
			PairStringNode rangeNode = FlowModelRegister._CreateShape(ResourceKeys.awre()) as PairStringNode;
			rangeNode.ApplyDefaults(registry);
			rangeNode.FirstValue = ResourceKeys.aiuu();
			// The range pairs a fixed first value with the target variable declared above.
			rangeNode.SecondValue = targetVariable;
			loopNode.SetSecondaryChild(rangeNode);
			LiteralBlock stepBlock = FlowModelRegister._CreateShape(ResourceKeys.aqgn()) as LiteralBlock;
			stepBlock.ApplyDefaults(registry);
			stepBlock.SetValue(ResourceKeys.akfx());
			loopNode.SetTertiaryChild(stepBlock);
			valueLookup.Child = loopNode;
			KeyedLookupNode itemLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
			itemLookup.SetKey(ResourceKeys.ajvy());
			itemLookup.SetLabel(ResourceKeys.ahpr());
			string itemVariable = registry.AddType(ResourceKeys.ajvy(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
			itemLookup.SetReference(itemVariable);
			ChildFlagNode itemFlag = FlowModelRegister._CreateShape(ResourceKeys.awro(), registry) as ChildFlagNode;
			itemFlag.SetValue(targetVariable);
			NamedValueNode itemIndex = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
			itemIndex.SetValue(itemName);
			itemFlag.SetChild(itemIndex);
			itemLookup.SetExpression(itemFlag);
			// The fallback lookup reads the target variable indexed by the composite node's item
			// name.
			loopNode.SetFallbackNode(itemLookup);
			// The table node after the fallback has a key pairing a fixed name with the item
			// variable, and an item that indexes valueName by the item name.
			TableNode assignTable = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), registry) as TableNode;
			assignTable.Count(0);
			assignTable.IsEnabled(false);
			DictionaryTypeSpec assignDictionary = FlowModelRegister._CreateShape(ResourceKeys.aqgp(), registry) as DictionaryTypeSpec;
			assignDictionary.Label = ResourceKeys.aiav();
			PairStringNode assignKey = FlowModelRegister._CreateShape(ResourceKeys.awre()) as PairStringNode;
			assignKey.ApplyDefaults(registry);
			assignKey.FirstValue = ResourceKeys.aknj();
			assignKey.SecondValue = itemVariable;
			assignDictionary.KeyType = assignKey;
			LiteralBlock assignValue = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as LiteralBlock;
			assignValue.SetValue(ResourceKeys.akgv());
			assignDictionary.ValueType = assignValue;
			assignTable.KeyNode(assignDictionary);
			ChildWithValueNode assignItem = FlowModelRegister._CreateShape(ResourceKeys.aqgr(), registry) as ChildWithValueNode;
			assignItem.SetValue(valueName);
			NamedValueNode assignIndex = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
			assignIndex.SetValue(itemName);
			assignItem.SetChild(assignIndex);
			assignTable.ItemNode(assignItem);
			itemLookup.Child = assignTable;
			TableNode conditionTable = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), registry) as TableNode;
			conditionTable.Count(0);
			// Unlike every other table node in this file, the condition table is enabled. Its key
			// is a member spec over the binding variable.
			conditionTable.IsEnabled(true);
			MemberTypeSpec memberSpec = FlowModelRegister._CreateShape(ResourceKeys.aqip(), registry) as MemberTypeSpec;
			NamedValueNode memberValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
			memberValue.SetValue(bindingName);
			memberSpec.MemberType = memberValue;
			conditionTable.KeyNode(memberSpec);
			loopNode.Child = conditionTable;
			// The first branch calls a method on the target variable with valueName and a fixed
			// value, then writes the target variable back to targetName.
			TableNode firstBranch = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), registry) as TableNode;
			firstBranch.Count(0);
			firstBranch.IsEnabled(false);
			DictionaryTypeSpec firstDictionary = FlowModelRegister._CreateShape(ResourceKeys.aqgp(), registry) as DictionaryTypeSpec;
			firstDictionary.Label = ResourceKeys.aibl();
			NamedValueNode firstKey = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
			firstKey.SetValue(valueName);
			firstDictionary.KeyType = firstKey;
			LiteralBlock firstValue = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as LiteralBlock;
			firstValue.SetValue(ResourceKeys.aizx());
			firstDictionary.ValueType = firstValue;
			firstBranch.KeyNode(firstDictionary);
			SingleStringNode firstStatement = FlowModelRegister._CreateShape(ResourceKeys.awtt(), registry) as SingleStringNode;
			firstStatement.SetValue(ResourceKeys.bcsi());
			firstBranch.ItemNode(firstStatement);
			ReferenceElement firstCall = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
			firstCall.Label2(ResourceKeys.bmxx());
			firstCall.ReferenceName2(targetVariable);
			firstCall.Indent2(2);
			firstCall.Footer2(ResourceKeys.bmxv());
			NamedValueNode firstArgument = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
			firstArgument.SetValue(valueName);
			firstCall.Children().Add(firstArgument);
			firstCall.Children().Add(ScriptHelper.CreateValueNode(registry, ResourceKeys.akfx()));
			firstStatement.Child = firstCall;
			IndexedValue firstAssign = FlowModelRegister._CreateShape(ResourceKeys.awra(), registry) as IndexedValue;
			firstAssign.SetName(targetName);
			NamedValueNode firstAssignValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
			firstAssignValue.SetValue(targetVariable);
			firstAssign.SetChild(firstAssignValue);
			firstCall.Child = firstAssign;
			conditionTable.ItemNode(firstBranch);
			// The second branch is attached as the footer, not as an item. It builds a two-entry
			// list, passes the list to a different call on the target variable, and writes the
			// target variable back to targetName in the same way.
			TableNode secondBranch = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), registry) as TableNode;
			secondBranch.Count(0);
			secondBranch.IsEnabled(false);
			DictionaryTypeSpec secondDictionary = FlowModelRegister._CreateShape(ResourceKeys.aqgp(), registry) as DictionaryTypeSpec;
			secondDictionary.Label = ResourceKeys.aicm();
			NamedValueNode secondKey = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
			secondKey.SetValue(valueName);
			secondDictionary.KeyType = secondKey;
			LiteralBlock secondValue = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), registry) as LiteralBlock;
			secondValue.SetValue(ResourceKeys.aizx());
			secondDictionary.ValueType = secondValue;
			secondBranch.KeyNode(secondDictionary);
			SingleStringNode secondStatement = FlowModelRegister._CreateShape(ResourceKeys.awtt(), registry) as SingleStringNode;
			secondStatement.SetValue(ResourceKeys.bmxy());
			secondBranch.ItemNode(secondStatement);
			ReferenceNode listReference = FlowModelRegister._CreateShape(ResourceKeys.aqgi()) as ReferenceNode;
			listReference.ApplyDefaults(registry);
			string listName = registry.AddType(ResourceKeys.bmxz(), ResourceKeys.ajaf(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
			listReference.SetReference(listName);
			secondStatement.Child = listReference;
			ReferenceNode2 firstEntry = FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ReferenceNode2;
			firstEntry.Name2 = ResourceKeys.aknj();
			firstEntry.Alias = listName;
			firstEntry.Target = ScriptHelper.CreateValueNode(registry, ResourceKeys.akgv());
			listReference.Child = firstEntry;
			ReferenceNode2 secondEntry = FlowModelRegister._CreateShape(ResourceKeys.awuz(), registry) as ReferenceNode2;
			secondEntry.Name2 = ResourceKeys.akni();
			secondEntry.Alias = listName;
			secondEntry.Target = ScriptHelper.CreateNamedNode(registry, ResourceKeys.bmxm());
			firstEntry.Child = secondEntry;
			ReferenceElement secondCall = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
			secondCall.Label2(ResourceKeys.bmry());
			secondCall.ReferenceName2(targetVariable);
			secondCall.Indent2(1);
			secondCall.Footer2(ResourceKeys.bmxv());
			NamedValueNode secondArgument = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
			secondArgument.SetValue(listName);
			secondCall.Children().Add(secondArgument);
			secondEntry.Child = secondCall;
			IndexedValue secondAssign = FlowModelRegister._CreateShape(ResourceKeys.awra(), registry) as IndexedValue;
			secondAssign.SetName(targetName);
			NamedValueNode secondAssignValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
			secondAssignValue.SetValue(targetVariable);
			secondAssign.SetChild(secondAssignValue);
			secondCall.Child = secondAssign;
			conditionTable.FooterNode(secondBranch);
			// Only the root lookup is passed to EmitStep; the rest of the chain is reached through
			// its Child links.
			ScriptHelper.EmitStep(method, catalog, rootLookup, registry, global, DallaRen.LanguageType.JavaScript);
		}
		/// <summary>
		/// EntityBuilder is created with the instance. Generate binds it to the new table and
		/// exposes it on the model, and every SetValue in this class writes into it.
		/// </summary>
		internal InsertSqlBuilder EntityBuilder = new InsertSqlBuilder();
	}
}
