/*
 * Loads two table definitions and two form definitions by serial number, then regenerates parts of
 * those forms according to four flags. The flags are handled in a fixed order: main-form scripts,
 * list-form view script, list-form view HTML, then the operate window. All steps work on the same
 * list-form object (form2), so a later step sees the in-memory edits of an earlier one, such as
 * the ViewHtml that addOperate reloads. The Build* methods each start their own ItemCatalog and
 * TypeRegistry and render a flow tree to JavaScript. They read MainForm, ListForm and the three
 * flags that ConfigurePages sets. EditForm and Operate are read but never assigned here, so the
 * caller must set them before using buildMainForm or addOperate.
 */
using Core2;
using Nodes;
using Models;
using CodeGen.Pages;
using PageGeneration;
using ActionModels;
using Containers;
using AndroidWriting;
using App.Scripting;
using App.Export;
using Utilities;
using Services;
using Core;
using QuanoTec.Design;
using QuanoTec.Flow;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;
using DallaRen;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using TypeRegistry = App.Export.TypeRegistry;
using FormBlock = App.Scripting.FormBlock;

namespace App.Layouts
{

	/// <summary>
	/// Holds the tables, forms and flags that ConfigurePages resolves, so the script builders can
	/// read them without parameters.
	/// </summary>
	internal class PageDesignBuilder : ScriptHelper
	{
		/// <summary>
		/// Main table fetched by mainTableNo. Its column list decides IsFieldEnabled.
		/// </summary>
		public SysSetTable MainTable { get; set; }

		/// <summary>
		/// Detail table fetched by detailTableNo. It supplies HasSaveFlow, HasDeleteFlow and the
		/// columns for the generated search table.
		/// </summary>
		public SysSetTable DetailTable { get; private set; }

		/// <summary>
		/// Form fetched by mainFormNo. Its Name and Alias are written into the insert, edit and
		/// list flows.
		/// </summary>
		public SysSetForm MainForm { get; set; }

		public StringBuilder Log { get; set; }

		/// <summary>
		/// True when the main table has the bbbv column. Assigned only when buildMainForm is set;
		/// otherwise it keeps its earlier value. Together with HasSaveFlow it gates the extra
		/// branches of BuildUpdateFlow and BuildEditFlow.
		/// </summary>
		public bool IsFieldEnabled { get; private set; }

		/// <summary>
		/// True when the detail table has the same bbbv column that IsFieldEnabled checks on the
		/// main table.
		/// </summary>
		public bool HasSaveFlow { get; private set; }

		/// <summary>
		/// True when the detail table has the bntn column. BuildInsertFlow uses it to pick aiey or
		/// aibb as its fourth list entry.
		/// </summary>
		public bool HasDeleteFlow { get; private set; }

		/// <summary>
		/// Form fetched by listFormNo; ConfigurePages edits it as form2.
		/// </summary>
		public SysSetForm ListForm { get; private set; }

		/// <summary>
		/// Template form. Its AfterQueryParams is copied into the main form, and its ViewHtml
		/// supplies the window that CreateOperateItem clones.
		/// </summary>
		public SysSetForm EditForm { get; internal set; }

		/// <summary>
		/// Operation record that is deep-copied into a new SysOperate bound to the list form.
		/// </summary>
		public SysOperate Operate { get; internal set; }

		/// <summary>
		/// message is passed by ref to every service call, which can append to it. Any failed
		/// fetch, update or save throws at once. The steps before the failure have already changed
		/// properties and possibly the database, and nothing is rolled back.
		/// </summary>
		internal void ConfigurePages(string dbKey, string listFormNo, string mainFormNo, string reserved1, string detailTableNo, string reserved2, string mainTableNo, string reserved3, DataRow row, StringBuilder message, bool saveToDb, bool buildMainForm, bool buildListScript, bool buildListView, bool addOperate)
		{
			// The table is looked up with a probe SysSetTable carrying only SerialNo. A failed
			// lookup throws before any property is assigned.
			SysSetTable table = null;
			if (!new SetTableService().FetchRecord(dbKey, new SysSetTable
			{
				SerialNo = mainTableNo
			}, out table, ref message))
			{
				throw new Exception(ResourceKeys.bbaq());
			}
			SysSetTable table2 = null;
			if (!new SetTableService().FetchRecord(dbKey, new SysSetTable
			{
				SerialNo = detailTableNo
			}, out table2, ref message))
			{
				throw new Exception(ResourceKeys.bbaq());
			}
			// Both tables are assigned only after both fetches succeed. They are assigned before
			// the form fetches, so a later form failure leaves them set.
			this.MainTable = table;
			this.DetailTable = table2;
			SysSetForm form = null;
			if (!BasicInstance<SetFormService>.Instance.FetchRecord(dbKey, mainFormNo, out form, ref message))
			{
				throw new Exception(ResourceKeys.bbaq());
			}
			this.MainForm = form;
			SysSetForm form2 = null;
			if (!BasicInstance<SetFormService>.Instance.FetchRecord(dbKey, listFormNo, out form2, ref message))
			{
				throw new Exception(ResourceKeys.bbaq());
			}
			this.ListForm = form2;
			// The same global is passed to every script generator below.
			SysGlobal curGlobal = AppEnvironment.CurGlobal;
			if (buildMainForm)
			{
				SysSetColumn sysSetColumn = SysSetColumn.FindColumnByName(table.ColumnList, ResourceKeys.bbbv());
				SysSetColumn sysSetColumn2 = SysSetColumn.FindColumnByName(table2.ColumnList, ResourceKeys.bbbv());
				SysSetColumn sysSetColumn3 = SysSetColumn.FindColumnByName(table2.ColumnList, ResourceKeys.bntn());
				this.IsFieldEnabled = sysSetColumn != null;
				this.HasSaveFlow = sysSetColumn2 != null;
				this.HasDeleteFlow = sysSetColumn3 != null;
				// One ScriptBuilder collects four generated methods into a shared ClassDef. The
				// insert flow's method is created under key bnum and the edit flow's under bnux.
				// Later flows refer to those keys as labels.
				ScriptBuilder scriptBuilder = new ScriptBuilder();
				scriptBuilder.Reset();
				ClassDef classDef = scriptBuilder.ClassDef;
				this.BuildInsertFlow(classDef, curGlobal);
				this.BuildUpdateFlow(classDef, curGlobal);
				this.BuildEditFlow(classDef, curGlobal);
				this.BuildSimpleFlow(classDef, curGlobal);
				// Renders all four methods as one JavaScript text, which is stored in
				// ExtraQueryTwo.
				string sysFunctionCode = scriptBuilder.BuildScript(LanguageType.JavaScript);
				// Reads EditForm, so it must already be assigned when buildMainForm is true.
				form.AfterQueryParams = this.EditForm.AfterQueryParams;
				form.PageFinishLoadData = this.BuildSimpleFlowScript(curGlobal);
				form.OnPageSaveCheckData = this.BuildListFlowScript(curGlobal);
				form.ExtraQueryTwo = sysFunctionCode;
				// Only the main form is updated here. form2 is saved in the later steps, if at
				// all.
				if (!BasicInstance<SetFormService>.Instance.UpdateRecord(dbKey, form, ref message))
				{
					throw new Exception(ResourceKeys.bbaq());
				}
			}
			if (buildListScript)
			{
				string viewScript = form2.ViewScript;
				DataListModel dataList = new DataListModel();
				// ParseAndFindPage fills dataList from the list form's ViewScript and returns the
				// layout root. A null root throws before anything is changed.
				FitLayoutDesignModel main = PageBuilder.ParseAndFindPage(viewScript, dataList);
				if (main == null)
				{
					throw new Exception(ResourceKeys.axfs());
				}
				IList<dataProcessAttr> processAttrs = dataList.DataList.ProcessActions;
				// Keys are each action's pathValue with the prefix built from form2.Name replaced,
				// leaving the bare field code that MoveFieldModels looks up. Dictionary.Add throws
				// if two actions reduce to the same key.
				Dictionary<string, dataProcessAttr> dataProcessAttrs = new Dictionary<string, dataProcessAttr>();

				foreach (dataProcessAttr item in processAttrs)
				{
					string s2 = ResourceKeys.auhj() + form2.Name + ResourceKeys.ajsf();
					string pathValueKey = item.pathValue.Replace(s2, ResourceKeys.ahpr());
					message.AppendLine(pathValueKey);
					dataProcessAttrs.Add(pathValueKey, item);
				}
				// The order of this array becomes the order of the leading panels in the rebuilt
				// layout.
				string[] fieldNames = new string[]
				{
					ResourceKeys.axkd(),
					ResourceKeys.bbfj(),
					ResourceKeys.bbya(),
					ResourceKeys.bnto(),
					ResourceKeys.bbfg(),
					ResourceKeys.bbff(),
					ResourceKeys.bbfh(),
					ResourceKeys.bbfe(),
					ResourceKeys.bntp(),
					ResourceKeys.bntq(),
					ResourceKeys.bbfd(),
					ResourceKeys.bbfi(),
					ResourceKeys.bntn(),
					ResourceKeys.bbbv(),
					ResourceKeys.awvj(),
					ResourceKeys.awvk(),
					ResourceKeys.awvi()
				};
				string[] trailingNames = new string[]
				{
					ResourceKeys.atls()
				};
				List<BaseDesignModel> leadingModels = new List<BaseDesignModel>();
				List<BaseDesignModel> otherModels = new List<BaseDesignModel>();
				List<BaseDesignModel> trailingModels = new List<BaseDesignModel>();
				// MoveFieldModels removes each matched panel from main.Children.
				// CollectRemainingModels therefore sees only unmatched children, and it must run
				// after both moves.
				this.MoveFieldModels(curGlobal, form2, main, leadingModels, fieldNames, dataProcessAttrs, false);
				this.MoveFieldModels(curGlobal, form2, main, trailingModels, trailingNames, dataProcessAttrs, true);
				this.CollectRemainingModels(form2, main, otherModels);
				// Rebuilds the children as leading, remaining, trailing. Example: children
				// [A(non-panel), B(empty FitCell), C(holds the axkd field), D(holds the atls
				// field)] become leading [C] and trailing [D]. Of the remaining A and B, the empty
				// B is dropped, giving [C, A, D].
				main.Children.Clear();
				main.Children.AddRange(leadingModels);
				main.Children.AddRange(otherModels);
				main.Children.AddRange(trailingModels);
				// Serializes dataList, the model ParseAndFindPage filled. This captures the
				// reordered layout and any afterSetDataScript values that MoveFieldModels
				// assigned.
				form2.ViewScript = dataList.ToJsonText();
				// Each call builds a fresh catalog, so the two hooks get separately generated but
				// identical script text.
				form2.OnPageAfterSave = this.BuildSimpleFlowScript(curGlobal);
				form2.ListPageDeleteEnd = this.BuildSimpleFlowScript(curGlobal);
				// Persists with UpdateRecord and then SaveForm(..., true). Without saveToDb, only
				// the ViewScript is written to a UTF-8 file whose path comes from ResourceKeys,
				// and the database is untouched.
				if (saveToDb)
				{
					if (!BasicInstance<SetFormService>.Instance.UpdateRecord(dbKey, form2, ref message))
					{
						throw new Exception(ResourceKeys.bbaq());
					}
					if (!BasicInstance<SetFormService>.Instance.SaveForm(dbKey, form2, true, ref message))
					{
						throw new Exception(ResourceKeys.bbaq());
					}
				}
				else
				{
					File.WriteAllText(ResourceKeys.bntt(), form2.ViewScript, Encoding.UTF8);
				}
			}
			if (buildListView)
			{
				// Fixed at false, so a fresh DetailPage is built only when IsShortOrEmpty accepts
				// the existing ViewHtml.
				bool forceNew = false;
				// These two flags are set on form2 in memory. They persist only through the
				// UpdateRecord call when saveToDb is true.
				form2.UseMutiSelectOperates = true;
				form2.AutoRowCellEdit = true;
				List<SysSetFormField> formFields = null;
				// Loads the list form's field records using a probe that carries only FormSNO.
				// They feed BuildSearchForm below.
				if (!BasicInstance<FormFieldService>.Instance.LoadByForm(dbKey, new SysSetFormField
				{
					FormSNO = form2.SerialNo
				}, out formFields, ref message))
				{
					throw new Exception(ResourceKeys.bntu());
				}
				string viewHtml = form2.ViewHtml;
				DataListModel bodyProcessor = new DataListModel();
				DetailPage bodyGroup = null;
				List<SysSetColumn> columnsToAnalysis;
				if (PageBuilder.IsShortOrEmpty(viewHtml) || forceNew)
				{
					// New tree: a DetailPage routed by form2.Name with state mode 2, holding an
					// AutoListDesignModel whose gridname matches that route. Each takes the next
					// sequence number as its Order.
					bodyGroup = DetailPage.GetShared();
					bodyGroup.Order = PageBuilder.NextSequenceNo();
					bodyGroup.RouteName = form2.Name;
					bodyGroup.Rule.StateField.ModeValue = 2;
					bodyGroup.Rule.StateField.Url = ResourceKeys.aqbo();
					bodyProcessor.centerPart.Children.Add(bodyGroup);
					AutoListDesignModel tableModelAction = AutoListDesignModel.GetInstance();
					tableModelAction.Order = PageBuilder.NextSequenceNo();
					tableModelAction.gridname = bodyGroup.RouteName;
					bodyGroup.Children.Add(tableModelAction);
					// Width is set from the grid's Order value.
					bodyGroup.Width = tableModelAction.Order;
				}
				else
				{
					bodyProcessor.LoadFromJsonText(viewHtml);
					// Walks the loaded tree and captures a node whose type is DetailPage. If the
					// walk finds none, bodyGroup stays null and the next check throws.
					ModelHelper.FindInDesignTree(bodyProcessor.centerPart, new List<BaseDesignModel>(), delegate(BaseDesignModel node, List<BaseDesignModel> parents)
					{
						bool result;
						if (node is DetailPage)
						{
							bodyGroup = (node as DetailPage);
							result = true;
						}
						else
						{
							result = false;
						}
						return result;
					});
					if (bodyGroup == null)
					{
						throw new Exception(ResourceKeys.bntv());
					}
				}
				columnsToAnalysis = table2.ColumnList;
				// Builds a search table from the list form's fields and the detail table's
				// columns. The cells BuildSearchForm produces are then adjusted in the loops
				// below.
				TableDesigner listPage = (ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.tableDesigner) as TableDesigner);
				listPage.AllowInFlow = true;
				listPage.ackz = true;
				listPage.Kind = ResourceKeys.aqbx();
				PageBuilder.BuildSearchForm(listPage, form.Name, form2, formFields, table2, columnsToAnalysis);
				foreach (BaseDesignModel rowModel in listPage.Children)
				{
					TableRowDesigner tableRow = rowModel as TableRowDesigner;
					if (tableRow != null)
					{
						foreach (BaseDesignModel cellModel in tableRow.Children)
						{
							TableCellDesigner cell = cellModel as TableCellDesigner;
							// Cells whose CellType matches are left alone. Of the rest, only the three
							// ColumnName values below are changed.
							if (cell != null && cell.CellType != ResourceKeys.ajwr())
							{
								if (cell.ColumnName == ResourceKeys.bntw() || cell.ColumnName == ResourceKeys.azuk() || cell.ColumnName == ResourceKeys.bntx())
								{
									// For the bntw column, each pick list is hidden through its
									// visible binding and rebound to form2's bbya field. continue
									// skips the caption change that the other two columns get.
									if (cell.ColumnName == ResourceKeys.bntw())
									{
										foreach (BaseDesignModel child in cell.Children)
										{
											PickListDesigner pickList = child as PickListDesigner;
											if (pickList != null)
											{
												pickList.VisibleBinding.SetBoolValue(ResourceKeys.bnty(), false);
												string pathValue = NameHelpers.ComposeBinding(form2.Name, ResourceKeys.bbya());
												BindingEntry binding = new BindingEntry();
												binding.SetBindingName(ResourceKeys.axkk());
												binding.SetPath(pathValue);
												binding.Kind = DatasBindingType.Propery;
												pickList.SetBinding(binding);
												// The pick list's source is also registered under
												// the same axkk name used for the binding.
												pickList.bindings.Add(ResourceKeys.axkk(), pickList.GetSource());
											}
										}
										continue;
									}
									// The other two matched columns get a caption suffix, and
									// their controls have the visible binding cleared.
									cell.Caption += ResourceKeys.bntz();
									foreach (BaseDesignModel columnModel in cell.Children)
									{
										ControlDesignModel control = columnModel as ControlDesignModel;
										if (control != null)
										{
											control.VisibleBinding.SetNoneValue();
										}
									}
								}
							}
						}
					}
				}
				// The first three children are read before the table is attached. If Children is a
				// bounds-checked list, a search table with fewer rows fails here, before bodyGroup
				// is changed.
				_ = listPage.Children[0];
				_ = listPage.Children[1];
				_ = listPage.Children[2];
				// The search table goes under the DetailPage after any existing children, and its
				// Order is stored as the page height.
				bodyGroup.Children.Add(listPage);
				bodyGroup.Height = listPage.Order;
				form2.ViewHtml = bodyProcessor.ToJsonText();
				form2.ViewCode = 9;
				// Saved through SaveForm(..., false), unlike the view-script step, which passes
				// true. Without saveToDb, the ViewHtml is written to a second file path instead.
				if (saveToDb)
				{
					if (!BasicInstance<SetFormService>.Instance.UpdateRecord(dbKey, form2, ref message))
					{
						throw new Exception(ResourceKeys.bbaq());
					}
					if (!BasicInstance<SetFormService>.Instance.SaveForm(dbKey, form2, false, ref message))
					{
						throw new Exception(ResourceKeys.bbaq());
					}
				}
				else
				{
					File.WriteAllText(ResourceKeys.bnua(), form2.ViewHtml, Encoding.UTF8);
				}
			}
			if (addOperate)
			{
				// Reloads form2.ViewHtml. If buildListView ran in the same call, this already
				// includes its search table, even when that was not saved.
				string viewHtml2 = form2.ViewHtml;
				DataListModel bodyProcessor2 = new DataListModel();
				DetailPage bodyGroup2 = null;
				bodyProcessor2.LoadFromJsonText(viewHtml2);
				ModelHelper.FindInDesignTree(bodyProcessor2.centerPart, new List<BaseDesignModel>(), delegate(BaseDesignModel node, List<BaseDesignModel> parents)
				{
					bool result;
					if (node is DetailPage)
					{
						bodyGroup2 = (node as DetailPage);
						result = true;
					}
					else
					{
						result = false;
					}
					return result;
				});
				if (bodyGroup2 == null)
				{
					throw new Exception(ResourceKeys.bntv());
				}
				// Reads EditForm's ViewHtml as the template, so EditForm must be set when
				// addOperate is true.
				BaseDesignModel operateItems = this.CreateOperateItem(this.EditForm, form, form2);
				bodyGroup2.Children.Add(operateItems);
				form2.ViewHtml = bodyProcessor2.ToJsonText();
				// The new record is a deep copy of Operate with a new serial number and a code set
				// to the list form's serial number. Operate itself is left unchanged.
				SysOperate sysOperate = new SysOperate();
				this.Operate.DeepCopy(sysOperate);
				sysOperate.SerialNo = SNO.NEW;
				sysOperate.SetCode(form2.SerialNo);
				// Without saveToDb, neither the operation record nor the updated ViewHtml is
				// written anywhere; they stay only in memory on form2 and the local copy.
				if (saveToDb)
				{
					if (!BasicInstance<OperateService>.Instance.AddRecord(dbKey, sysOperate, ref message))
					{
						throw new Exception(ResourceKeys.bnub());
					}
					if (!BasicInstance<SetFormService>.Instance.SaveForm(dbKey, form2, false, ref message))
					{
						throw new Exception(ResourceKeys.bbaq());
					}
				}
			}
		}

		/// <summary>
		/// Returns a detached copy of one window from the template. The copy is serialized, renamed
		/// by text replacement and reloaded into a new WindowDesigner, so edits to it never touch
		/// templateForm.
		/// </summary>
		private BaseDesignModel CreateOperateItem(SysSetForm templateForm, SysSetForm mainForm, SysSetForm listForm)
		{
			string formDesignTemplate = templateForm.ViewHtml;
			DataListModel designData = new DataListModel();
			WindowDesigner windowModel = null;
			designData.LoadFromJsonText(formDesignTemplate);
			ModelHelper.FindInDesignTree(designData.centerPart, new List<BaseDesignModel>(), delegate(BaseDesignModel node, List<BaseDesignModel> parents)
			{
				bool result;
				// The window is found only by its Order being 16260. A match that is not a
				// WindowDesigner turns into null through as and throws below.
				if (node.Order == 16260)
				{
					windowModel = (node as WindowDesigner);
					result = true;
				}
				else
				{
					result = false;
				}
				return result;
			});
			if (windowModel == null)
			{
				throw new Exception(ResourceKeys.bnuc());
			}
			string operateXml = windowModel.ToJsonText();
			// The three replacements run in sequence on the output of the previous one. A name
			// introduced by an earlier replacement can be rewritten again by a later one.
			operateXml = operateXml.Replace(ResourceKeys.bnud(), ResourceKeys.bnue());
			operateXml = this.ReplaceName(operateXml, ResourceKeys.bnuf(), listForm.Name);
			operateXml = this.ReplaceName(operateXml, ResourceKeys.bbcr(), mainForm.Name);
			WindowDesigner one = WindowDesigner.GetWindowDesigner();
			one.LoadFromJsonText(operateXml);
			return one;
		}

		/// <summary>
		/// Replaces oldName as written, then its lower-first-letter form with newName's. Example:
		/// with "OrderList"→"SalesList", both "OrderList" and "orderList" are rewritten, to
		/// "SalesList" and "salesList".
		/// </summary>
		private string ReplaceName(string text, string oldName, string newName)
		{
			text = text.Replace(oldName, newName);
			string old = CaseConverter.LowerFirstLetter(oldName);
			string newer = CaseConverter.LowerFirstLetter(newName);
			text = text.Replace(old, newer);
			return text;
		}

		/// <summary>
		/// Appends every non-FitCell child, and every FitCell that still has children, to target.
		/// Empty FitCells, often left behind by the moves, are dropped.
		/// </summary>
		private void CollectRemainingModels(SysSetForm form, FitLayoutDesignModel layout, List<BaseDesignModel> target)
		{
			foreach (BaseDesignModel model in layout.Children)
			{
				FitCellDesignModel panel = model as FitCellDesignModel;
				if (panel != null)
				{
					if (panel.Children.Count > 0)
					{
						target.Add(model);
					}
				}
				else
				{
					target.Add(model);
				}
			}
		}

		/// <summary>
		/// For each code in names, in order, finds the FitCell that holds the field bound to
		/// form.Name plus that code. It moves that cell from layout to target and applies display
		/// rules. A code with no matching cell is skipped. The rules apply only when processAttrs
		/// has an entry for the bare code.
		/// </summary>
		private void MoveFieldModels(SysGlobal global, SysSetForm form, FitLayoutDesignModel layout, List<BaseDesignModel> target, string[] names, Dictionary<string, dataProcessAttr> processAttrs, bool isTrailing)
		{
			// Codes whose control is always disabled.
			string[] disabledCodes = new string[]
			{
				ResourceKeys.bnto(),
				ResourceKeys.bbfg(),
				ResourceKeys.bbff(),
				ResourceKeys.bbfh(),
				ResourceKeys.bbbv(),
				ResourceKeys.awvj(),
				ResourceKeys.awvk(),
				ResourceKeys.awvi(),
				ResourceKeys.bntr(),
				ResourceKeys.bnts()
			};
			// Codes whose panel is always hidden.
			string[] hiddenCodes = new string[]
			{
				ResourceKeys.axkd(),
				ResourceKeys.bbfj()
			};
			// Codes whose panel visibility depends on the mapped condition key
			// (FieldShowType.dyn).
			Dictionary<string, string> onlyDisplayCodesForNewBillDataMap = new Dictionary<string, string>
			{
				{
					ResourceKeys.bntq(),
					ResourceKeys.bnug()
				},
				{
					ResourceKeys.bbfg(),
					ResourceKeys.bnuh()
				},
				{
					ResourceKeys.bbff(),
					ResourceKeys.bnui()
				},
				{
					ResourceKeys.bbfh(),
					ResourceKeys.bnuj()
				}
			};
			// Codes whose control's disabled state depends on the mapped condition key.
			Dictionary<string, string> readonlyCodesForNewBillDataMap = new Dictionary<string, string>
			{
				{
					ResourceKeys.bbfe(),
					ResourceKeys.bnuk()
				}
			};
			// Codes whose process action gets a generated after-set-data script.
			string[] scriptCodes = new string[]
			{
				ResourceKeys.bbya(),
				ResourceKeys.bbfe(),
				ResourceKeys.bntp(),
				ResourceKeys.bbfd(),
				ResourceKeys.bbfi()
			};
			List<string> paths = new List<string>();
			foreach (string s in names)
			{
				string pathValue = NameHelpers.ComposeBinding(form.Name, s);
				paths.Add(pathValue);
				BaseDesignModel fieldModel = null;
				FitCellDesignModel panel = layout.FindParentWithChild(pathValue, ref fieldModel);
				if (panel != null)
				{
					layout.Children.Remove(panel);
					target.Add(panel);
					if (processAttrs.ContainsKey(s))
					{
						dataProcessAttr dataProcessAttr = processAttrs[s];
						// The checks are independent, so one code can get several rules. bbfg,
						// bbff and bbfh are fully disabled and also shown conditionally. bbfe is
						// conditionally read-only and also gets a script. Disable rules target the
						// field control, and show rules target the surrounding panel.
						if (disabledCodes.Contains(s))
						{
							ModelHelper.ApplyDisabledType(fieldModel as ControlDesignModel, ResourceKeys.ahpr(), FieldDisabledType.yes);
						}
						if (readonlyCodesForNewBillDataMap.ContainsKey(s))
						{
							ModelHelper.ApplyDisabledType(fieldModel as ControlDesignModel, readonlyCodesForNewBillDataMap[s], FieldDisabledType.dyn);
						}
						if (hiddenCodes.Contains(s))
						{
							ModelHelper.ApplyShowType(panel, ResourceKeys.ahpr(), FieldShowType.no);
						}
						if (onlyDisplayCodesForNewBillDataMap.ContainsKey(s))
						{
							ModelHelper.ApplyShowType(panel, onlyDisplayCodesForNewBillDataMap[s], FieldShowType.dyn);
						}
						if (scriptCodes.Contains(s))
						{
							dataProcessAttr.afterSetDataScript = this.BuildAfterSaveScript(global, s, form);
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds a one-entry catalog: a lookup keyed by the bnul type whose expression links to
		/// the search library under label bnum, the insert method's key. Its child is a reference
		/// call named after the field, with four arguments. The result is returned as JavaScript.
		/// </summary>
		internal string BuildAfterSaveScript(SysGlobal global, string fieldName, SysSetForm form)
		{
			ItemCatalog catalog = new ItemCatalog();
			TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
			registry.AddSearchImports();
			string pathValue = registry.AddType(ResourceKeys.akni(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
			KeyedLookupNode lookupNode = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
			string pathValue2 = registry.AddType(ResourceKeys.bnul(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
			lookupNode.SetReference(pathValue2);
			LinkElement linkElement = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
			linkElement.Label2(ResourceKeys.bnum());
			linkElement.LinkTarget2(registry.GetSearchLibrary());
			linkElement.Indent2(0);
			lookupNode.SetExpression(linkElement);
			string item = fieldName;
			// When the code ends with the axkd key, its last two characters are removed before it
			// is wrapped in the bnun prefix and bnuo suffix. Example: an 8-character code becomes
			// 6 characters before wrapping.
			if (item.EndsWith(ResourceKeys.axkd()))
			{
				item = item.Substring(0, item.Length - 2);
			}
			item = ResourceKeys.bnun() + item + ResourceKeys.bnuo();
			ReferenceElement referenceElement = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
			referenceElement.Label2(item);
			referenceElement.ReferenceName2(registry.GetSearchSupport());
			// The reference is given 4 while three nodes are added through Children, with one
			// AddReference call for form.Name placed between the second and third.
			referenceElement.Indent2(4);
			NamedValueVariant valueNode = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
			valueNode.SetValue(registry.GetSearchLibrary());
			referenceElement.Children().Add(valueNode);
			NamedValueVariant valueNode2 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
			valueNode2.SetValue(pathValue);
			referenceElement.Children().Add(valueNode2);
			referenceElement.AddReference(registry, form.Name);
			NamedValueVariant valueNode3 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
			valueNode3.SetValue(pathValue2);
			referenceElement.Children().Add(valueNode3);
			lookupNode.Child = referenceElement;
			catalog.Entries.Add(lookupNode);
			return ColumnFlowFactory.GenerateScriptForLanguage(catalog, global, LanguageType.JavaScript);
		}

		/// <summary>
		/// Adds the bnum method to classDef. It is a form block over a list block of four named
		/// entries: MainForm.Name, MainForm.Alias, ListForm.Name, and aiey or aibb depending on
		/// HasDeleteFlow. The innermost container step refers to the bnul type.
		/// </summary>
		internal void BuildInsertFlow(ClassDef classDef, SysGlobal global)
		{
			ItemCatalog catalog = new ItemCatalog();
			TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
			MethodDef method = classDef.CreateMethod(ResourceKeys.bnum(), ResourceKeys.ahpr(), ResourceKeys.bnup());
			registry.AddSearchImports();
			FormBlock formBlock = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.awub(), registry) as FormBlock;
			formBlock.SetTitle(ResourceKeys.bnul());
			formBlock.SetValueName(ResourceKeys.akjy());
			formBlock.SetId(ResourceKeys.awuc());
			formBlock.SetKind(ResourceKeys.awsf());
			string pathValue = registry.AddType(ResourceKeys.bnul(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
			ListBlockAlternate listBlock = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.awue(), registry) as ListBlockAlternate;
			listBlock.SetKey(pathValue);
			// Entries, names and values are added in lockstep, four of each, matching this count.
			// Adding a fifth entry means raising the count and adding to all three lists.
			listBlock.SetCount(4);
			TextValueNode2 textNode = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
			textNode.SetText(this.MainForm.Name);
			listBlock.GetEntries().Add(textNode);
			listBlock.GetNames().Add(ResourceKeys.bnuq());
			listBlock.GetValues().Add(ResourceKeys.ahpr());
			TextValueNode2 textNode2 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
			textNode2.SetText(this.MainForm.Alias);
			listBlock.GetEntries().Add(textNode2);
			listBlock.GetNames().Add(ResourceKeys.bnur());
			listBlock.GetValues().Add(ResourceKeys.ahpr());
			TextValueNode2 textNode3 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
			textNode3.SetText(this.ListForm.Name);
			listBlock.GetEntries().Add(textNode3);
			listBlock.GetNames().Add(ResourceKeys.bnus());
			listBlock.GetValues().Add(ResourceKeys.ahpr());
			TextValueNode textValue = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgt(), registry) as TextValueNode;
			textValue.ValueText((this.HasDeleteFlow ? ResourceKeys.aiey() : ResourceKeys.aibb()));
			listBlock.GetEntries().Add(textValue);
			listBlock.GetNames().Add(ResourceKeys.bnut());
			listBlock.GetValues().Add(ResourceKeys.ahpr());
			ContainerStep containerStep = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqii(), registry) as ContainerStep;
			containerStep.SetName(ResourceKeys.akjy());
			NamedValueVariant valueNode = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
			valueNode.SetValue(pathValue);
			containerStep.SetBody(valueNode);
			listBlock.Child = containerStep;
			formBlock.Child = listBlock;
			ScriptHelper.EmitStep(method, catalog, formBlock, registry, global, LanguageType.JavaScript);
		}

		/// <summary>
		/// Adds the bnuu method: a lookup over the bnul type linked to the bnum method. The call to
		/// the search support, with the search library, ListForm.Name and the type path as its
		/// three arguments, is attached only when IsFieldEnabled and HasSaveFlow are both true.
		/// Otherwise the lookup has no child.
		/// </summary>
		internal void BuildUpdateFlow(ClassDef classDef, SysGlobal global)
		{
			ItemCatalog catalog = new ItemCatalog();
			TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
			MethodDef method = classDef.CreateMethod(ResourceKeys.bnuu(), ResourceKeys.ahpr(), ResourceKeys.bnuv());
			registry.AddSearchImports();
			KeyedLookupNode lookupNode = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
			string pathValue = registry.AddType(ResourceKeys.bnul(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
			lookupNode.SetReference(pathValue);
			LinkElement linkElement = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
			linkElement.Label2(ResourceKeys.bnum());
			linkElement.LinkTarget2(registry.GetSearchLibrary());
			linkElement.Indent2(0);
			lookupNode.SetExpression(linkElement);
			if (this.IsFieldEnabled && this.HasSaveFlow)
			{
				ReferenceElement referenceElement = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
				referenceElement.Label2(ResourceKeys.bnuw());
				referenceElement.ReferenceName2(registry.GetSearchSupport());
				referenceElement.Indent2(3);
				NamedValueVariant valueNode = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
				valueNode.SetValue(registry.GetSearchLibrary());
				referenceElement.Children().Add(valueNode);
				TextValueNode2 textNode = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
				textNode.SetText(this.ListForm.Name);
				referenceElement.Children().Add(textNode);
				NamedValueVariant valueNode2 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
				valueNode2.SetValue(pathValue);
				referenceElement.Children().Add(valueNode2);
				lookupNode.Child = referenceElement;
			}
			ScriptHelper.EmitStep(method, catalog, lookupNode, registry, global, LanguageType.JavaScript);
		}

		/// <summary>
		/// Adds the bnux method, whose extra step bnuz from AppendStep becomes the first list
		/// entry. With both flags set, the nesting is lookup(bnul), then a two-entry list block,
		/// then a lookup(azui) over the MainForm.ListForm binding, then a three-argument support
		/// call. Without the flags, only the outer lookup is emitted.
		/// </summary>
		internal void BuildEditFlow(ClassDef classDef, SysGlobal global)
		{
			ItemCatalog catalog = new ItemCatalog();
			TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
			MethodDef method = classDef.CreateMethod(ResourceKeys.bnux(), ResourceKeys.ahpr(), ResourceKeys.bnuy());
			string pathValue = ScriptHelper.AppendStep(registry, method, ResourceKeys.bnuz(), ResourceKeys.ahpr(), ResourceKeys.bnva());
			registry.AddSearchImports();
			KeyedLookupNode lookupNode = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
			string pathValue2 = registry.AddType(ResourceKeys.bnul(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
			lookupNode.SetReference(pathValue2);
			LinkElement linkElement = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
			linkElement.Label2(ResourceKeys.bnum());
			linkElement.LinkTarget2(registry.GetSearchLibrary());
			linkElement.Indent2(0);
			lookupNode.SetExpression(linkElement);
			if (this.IsFieldEnabled && this.HasSaveFlow)
			{
				ListBlockAlternate listBlock = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.awue(), registry) as ListBlockAlternate;
				listBlock.SetKey(pathValue2);
				// Two entries are added below, the bnuz step value and the MainForm bbbv binding,
				// matching this count.
				listBlock.SetCount(2);
				NamedValueVariant valueNode = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
				valueNode.SetValue(pathValue);
				listBlock.GetEntries().Add(valueNode);
				listBlock.GetNames().Add(ResourceKeys.bnuz());
				listBlock.GetValues().Add(ResourceKeys.ahpr());
				TextValueNode2 textNode = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
				textNode.SetText(NameHelpers.ComposeBinding(this.MainForm.Name, ResourceKeys.bbbv()));
				listBlock.GetEntries().Add(textNode);
				listBlock.GetNames().Add(ResourceKeys.bnvb());
				listBlock.GetValues().Add(ResourceKeys.ahpr());
				KeyedLookupNode lookupNode2 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
				string pathValue3 = registry.AddType(ResourceKeys.azui(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
				lookupNode2.SetReference(pathValue3);
				Identifier2 identifier = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.awrx(), registry) as Identifier2;
				identifier.SetName(NameHelpers.ComposeBinding(this.MainForm.Name, this.ListForm.Name));
				lookupNode2.SetExpression(identifier);
				ReferenceElement referenceElement = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
				referenceElement.Label2(ResourceKeys.bnvc());
				referenceElement.ReferenceName2(registry.GetSearchSupport());
				referenceElement.Indent2(3);
				NamedValueVariant valueNode2 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
				valueNode2.SetValue(registry.GetSearchLibrary());
				referenceElement.Children().Add(valueNode2);
				NamedValueVariant valueNode3 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
				valueNode3.SetValue(pathValue3);
				referenceElement.Children().Add(valueNode3);
				NamedValueVariant valueNode4 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
				valueNode4.SetValue(pathValue2);
				referenceElement.Children().Add(valueNode4);
				lookupNode2.Child = referenceElement;
				listBlock.Child = lookupNode2;
				lookupNode.Child = listBlock;
			}
			ScriptHelper.EmitStep(method, catalog, lookupNode, registry, global, LanguageType.JavaScript);
		}

		/// <summary>
		/// Adds the awrq method, a single call labelled bnux, the edit method's key, that passes
		/// aiey. BuildSimpleFlowScript emits the same call with aibb as standalone script.
		/// </summary>
		internal void BuildSimpleFlow(ClassDef classDef, SysGlobal global)
		{
			ItemCatalog catalog = new ItemCatalog();
			TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
			MethodDef method = classDef.CreateMethod(ResourceKeys.awrq(), ResourceKeys.ahpr(), ResourceKeys.bnvd());
			registry.AddSearchImports();
			ReferenceElement referenceElement = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
			referenceElement.Label2(ResourceKeys.bnux());
			referenceElement.ReferenceName2(registry.GetSearchLibrary());
			referenceElement.Indent2(1);
			TextValueNode textValue = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgt(), registry) as TextValueNode;
			textValue.ValueText(ResourceKeys.aiey());
			referenceElement.Children().Add(textValue);
			ScriptHelper.EmitStep(method, catalog, referenceElement, registry, global, LanguageType.JavaScript);
		}

		/// <summary>
		/// Returns standalone JavaScript, stored as the main form's OnPageSaveCheckData. A lookup
		/// over bnul linked to bnum wraps a lookup over azui keyed by the MainForm.ListForm
		/// binding. That wraps a table node whose key is a bnve support call and whose item is the
		/// akjy container.
		/// </summary>
		internal string BuildListFlowScript(SysGlobal global)
		{
			ItemCatalog catalog = new ItemCatalog();
			TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
			registry.AddSearchImports();
			KeyedLookupNode lookupNode = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
			string pathValue = registry.AddType(ResourceKeys.bnul(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
			lookupNode.SetReference(pathValue);
			LinkElement linkElement = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
			linkElement.Label2(ResourceKeys.bnum());
			linkElement.LinkTarget2(registry.GetSearchLibrary());
			linkElement.Indent2(0);
			lookupNode.SetExpression(linkElement);
			KeyedLookupNode lookupNode2 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
			string pathValue2 = registry.AddType(ResourceKeys.azui(), ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
			lookupNode2.SetReference(pathValue2);
			Identifier2 identifier = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.awrx(), registry) as Identifier2;
			identifier.SetName(NameHelpers.ComposeBinding(this.MainForm.Name, this.ListForm.Name));
			lookupNode2.SetExpression(identifier);
			TableNode tableNode = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgo(), registry) as TableNode;
			// The table node starts with count 0 and disabled. Its key and item nodes are attached
			// below.
			tableNode.Count(0);
			tableNode.IsEnabled(false);
			MemberTypeSpec memberType = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqip(), registry) as MemberTypeSpec;
			LinkElement linkElement2 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
			linkElement2.Label2(ResourceKeys.bnve());
			linkElement2.LinkTarget2(registry.GetSearchSupport());
			linkElement2.Indent2(4);
			NamedValueVariant valueNode = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
			valueNode.SetValue(registry.GetSearchLibrary());
			linkElement2.Children().Add(valueNode);
			NamedValueVariant valueNode2 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
			valueNode2.SetValue(pathValue2);
			linkElement2.Children().Add(valueNode2);
			// Between the second and third argument, AddAction is called with ListForm.Alias. The
			// three Children additions plus this call sit under the Indent2(4) set above.
			linkElement2.AddAction(registry, this.ListForm.Alias);
			NamedValueVariant valueNode3 = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgq(), registry) as NamedValueVariant;
			valueNode3.SetValue(pathValue);
			linkElement2.Children().Add(valueNode3);
			memberType.MemberType = linkElement2;
			tableNode.KeyNode(memberType);
			ContainerStep containerStep = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqii(), registry) as ContainerStep;
			containerStep.SetName(ResourceKeys.akjy());
			tableNode.ItemNode(containerStep);
			lookupNode2.Child = tableNode;
			lookupNode.Child = lookupNode2;
			catalog.Entries.Add(lookupNode);
			return ColumnFlowFactory.GenerateScriptForLanguage(catalog, global, LanguageType.JavaScript);
		}

		/// <summary>
		/// Same single bnux call as BuildSimpleFlow, but passing aibb and returned as its own
		/// script rather than added to a class. ConfigurePages uses it for three separate page
		/// hooks.
		/// </summary>
		internal string BuildSimpleFlowScript(SysGlobal global)
		{
			ItemCatalog catalog = new ItemCatalog();
			TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
			registry.AddSearchImports();
			ReferenceElement referenceElement = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
			referenceElement.Label2(ResourceKeys.bnux());
			referenceElement.ReferenceName2(registry.GetSearchLibrary());
			referenceElement.Indent2(1);
			TextValueNode textValue = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.aqgt(), registry) as TextValueNode;
			textValue.ValueText(ResourceKeys.aibb());
			referenceElement.Children().Add(textValue);
			catalog.Entries.Add(referenceElement);
			return ColumnFlowFactory.GenerateScriptForLanguage(catalog, global, LanguageType.JavaScript);
		}
	}
}
