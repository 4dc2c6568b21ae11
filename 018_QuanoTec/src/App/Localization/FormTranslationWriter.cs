/*
 * Turns a form definition into generated page script and translation entries. The Add methods
 * queue a UiTransWriter entry for each field, each pick list and each subform in the shared
 * writers list. They also write subform script into the inherited init, list, edit and body
 * writers, and record resource names. Subform statistics code is written by WriteStatistics, which
 * WritePageScript calls once for each scope. Generate must run after the Add calls: it joins the
 * inherited writers into one content writer and moves the queued entries and resource names into
 * the batch.
 */
namespace App.Localization;

using System;
using System.Collections.Generic;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.GenCode;
using DallaRen;


/// <summary>
/// CurrentForm, FormModel, LanguageSet and TranslationContext must be set before any method runs.
/// ParentModel may stay null, and that marks a top-level form.
/// </summary>
internal class FormTranslationWriter : Core.PageGeneratorBase {
  internal QuanoTec.Sys.Model.SysSetForm CurrentForm { get; set; }

  internal Core.PageViewModel FormModel { get; set; }

  internal Core.PageViewModel ParentModel { get; set; }

  internal DataAccess2.SystemDataCache TranslationContext { get; set; }

  internal QuanoTec.Sys.GenCode.GenCodeLanguageSet LanguageSet { get; set; }

  /// <summary>
  /// A non-null ParentModel makes this a subform. WriteOperateHandlers then emits buttons of every
  /// page type.
  /// </summary>
  internal bool IsSubForm => ParentModel != null;

  /// <summary>
  /// PageName and Language read CurrentForm and LanguageSet directly, so both throw if read before
  /// those properties are set.
  /// </summary>
  internal override string PageName => CurrentForm.Name;

  internal override DallaRen.LanguageType Language => LanguageSet.Language;

  /// <summary>
  /// Looks up the column by the field's ColumnSNO and adds the main entry. For image, file, video,
  /// audio, picklist, radiolist, checkboxlist and textarea fields it adds a second, leading entry.
  /// For example, an ctrimage field "Photo" yields "Photo" and "Photo" plus LeadingText, and the
  /// second one always gets the default type key.
  /// </summary>
  internal void AddFieldTranslation(Models.ComponentModel2 component, QuanoTec.Sys.Model.SysSetFormField field, string fieldName) {
    QuanoTec.Sys.Model.SysSetColumn column = FormModel.FindColumnBySno(field.ColumnSNO);
    AddTranslationEntry(fieldName, component, field, column, false, false);
    if (field.TagType == QuanoTec.Sys.Model.TagType.ctrimage || field.TagType == QuanoTec.Sys.Model.TagType.ctrfile || field.TagType == QuanoTec.Sys.Model.TagType.ctrvideo || field.TagType == QuanoTec.Sys.Model.TagType.ctraudio || field.TagType == QuanoTec.Sys.Model.TagType.picklist || field.TagType == QuanoTec.Sys.Model.TagType.radiolist || field.TagType == QuanoTec.Sys.Model.TagType.checkboxlist || field.TagType == QuanoTec.Sys.Model.TagType.textarea) {
      AddTranslationEntry(fieldName + DataAccess2.SheetCodeGenerator.LeadingText, component, field, column, true, false);
    }
  }

  /// <summary>
  /// 将弹出打开的子表格SubForm的的属性写入翻译
  /// </summary>
  internal void AddColumnTranslations() {
    // Only key items that have a column but no form field count as subform columns. They get an
    // entry with no component or field, so the pick-list branch is skipped.
    foreach (Core.FormColumnField f in FormModel.KeyItems()) {
      if (f.Column != null && f.FormField == null) {
        //SubForm列
        AddTranslationEntry(f.Column.Name, null, null, f.Column, false, true);
      }
    }
  }

  /// <summary>
  /// 向gs文件写入ui.trans方法
  /// </summary>
  internal void AddTranslationEntry(string name, Models.ComponentModel2 component, QuanoTec.Sys.Model.SysSetFormField field, QuanoTec.Sys.Model.SysSetColumn column, bool isLeading, bool isSubFormColumn = false) {
    // The type entry is written first. The pick-list handling below applies only to non-leading
    // entries of list-type fields.
    AddTypeTranslation(name, field, column, isLeading, isSubFormColumn);
    Core.NameHelpers.ComposeBinding(CurrentForm.Name, name);
    if (!isLeading && field != null) {
      if (field.TagType == QuanoTec.Sys.Model.TagType.picklist || field.TagType == QuanoTec.Sys.Model.TagType.radiolist || field.TagType == QuanoTec.Sys.Model.TagType.checkboxlist) {
        // Pick lists are deduplicated by title, not by serial number. Two lists that share a title
        // across all fields of this instance produce one entry.
        string pickListTitle = TranslationContext.GetContextInfo().GetTitle(field.PickListSNO);
        string pickListPrefix = Core2.ResourceKeys.axbl() + pickListTitle;
        if (!pickListNames.Contains(pickListTitle)) {
          writers.Add(new QuanoTec.Sys.GenCode.UiTransWriter(pickListPrefix + Core2.ResourceKeys.bbpt()));
          // A resource name is recorded only for hidden pick-list nodes. It is also deduplicated,
          // because resourceNames lives for the whole instance.
          if (TranslationContext.GetContextInfo().IsNodeHidden(field.PickListSNO)) {
            string resourceName = pickListPrefix + Core2.ResourceKeys.bjja() + pickListTitle;
            if (!resourceNames.Contains(resourceName)) {
              resourceNames.Add(resourceName);
            }
          }
          pickListNames.Add(pickListTitle);
        }
      }
    }
  }
  /// <summary>
  /// Chooses one type key per entry. INT, BIGINT, NUMERIC and DECIMAL share one key, BOOL and
  /// DATETIME or DATE each get their own, and any other type keeps the default. A Collection
  /// property overrides all of these, so a DECIMAL collection column gets the collection key.
  /// Leading entries and entries with a null column always keep the default.
  /// </summary>
  private void AddTypeTranslation(string name, QuanoTec.Sys.Model.SysSetFormField field, QuanoTec.Sys.Model.SysSetColumn column, bool isLeading, bool isSubFormColumn) {
    Utilities.CaseConverter.LowerFirstLetter(name);
    string binding = Core.NameHelpers.ComposeBinding(CurrentForm.Name, name);
    string typeKey = Core2.ResourceKeys.akan();
    if (!isLeading && column != null) {
      if (column.DataType == QuanoTec.Sys.Model.DbCommonDataType.INT || column.DataType == QuanoTec.Sys.Model.DbCommonDataType.BIGINT || column.DataType == QuanoTec.Sys.Model.DbCommonDataType.NUMERIC || column.DataType == QuanoTec.Sys.Model.DbCommonDataType.DECIMAL) {
        typeKey = Core2.ResourceKeys.aizx();
      } else if (column.DataType == QuanoTec.Sys.Model.DbCommonDataType.BOOL) {
        typeKey = Core2.ResourceKeys.ahvp();
      } else if (column.DataType == QuanoTec.Sys.Model.DbCommonDataType.DATETIME || column.DataType == QuanoTec.Sys.Model.DbCommonDataType.DATE) {
        typeKey = Core2.ResourceKeys.ahwp();
      }
      if (column.PropType == QuanoTec.Sys.Model.EntityPropType.Collection) {
        typeKey = Core2.ResourceKeys.aizy();
      }
    }
    writers.Add(new QuanoTec.Sys.GenCode.UiTransWriter(binding + Core2.ResourceKeys.aiyi() + typeKey));
  }

  #region 修改sys里的代码
  /// <summary>
  /// Both lists persist across every Add call on this instance. Generate hands resourceNames to the
  /// batch.
  /// </summary>
  private System.Collections.Generic.List<string> resourceNames = new System.Collections.Generic.List<string>();
  private System.Collections.Generic.List<string> pickListNames = new System.Collections.Generic.List<string>();
  /// <summary>
  /// Registers a subform under its form name. The name goes into the inherited binding and key
  /// maps, and the method writes its init, list and edit script lines. It then queues entries for
  /// the table, style, skin, each tagged field, and the page script with statistics.
  /// </summary>
  internal void AddSubFormTranslations(QuanoTec.Sys.Model.SysSetSubForm subForm, QuanoTec.Sys.Model.SysSetForm form, Core.PageViewModel model) {
    string columnName = Utilities.CaseConverter.LowerFirstLetter(subForm.Column.Name);
    string style = Core2.ResourceKeys.auhl() + form.Name;
    string skin = Core2.ResourceKeys.auhm() + form.Name;
    bindingMap.Add(form.Name, Core2.ResourceKeys.axbq() + columnName + Core2.ResourceKeys.axcd());
    keyMap.Add(form.Name, form.Name);
    // The subform table binding combines the parent form's name with the subform's form name.
    string tableName = Core.NameHelpers.ComposeBinding(CurrentForm.Name, form.Name);
    initWriter.WriteStringLine(Core2.ResourceKeys.bjih() + form.Name + Core2.ResourceKeys.bjii() + columnName + Core2.ResourceKeys.bjij());
    initWriter.WriteStringLine(Core2.ResourceKeys.apzj() + form.Name + Core2.ResourceKeys.bjik() + form.Name + Core2.ResourceKeys.aixb());
    WriteFunctionCall(initWriter, tableName, Core2.ResourceKeys.anil() + form.Name);
    listWriter.WriteStringLine(Core2.ResourceKeys.axbq() + columnName + Core2.ResourceKeys.axci() + tableName + Core2.ResourceKeys.auit());
    editWriter.WriteStringLine(Core2.ResourceKeys.bjjb() + columnName + Core2.ResourceKeys.bjjc() + columnName + Core2.ResourceKeys.bjjd());
    writers.Add(new QuanoTec.Sys.GenCode.UiTransWriter(tableName + Core2.ResourceKeys.bbpt()));
    writers.Add(new QuanoTec.Sys.GenCode.UiTransWriter(style + Core2.ResourceKeys.bjim()));
    writers.Add(new QuanoTec.Sys.GenCode.UiTransWriter(Core2.ResourceKeys.awzb() + form.Name + Core2.ResourceKeys.bjin()));
    writers.Add(new QuanoTec.Sys.GenCode.UiTransWriter(Core2.ResourceKeys.bjio() + form.Name + Core2.ResourceKeys.bjin()));
    writers.Add(new QuanoTec.Sys.GenCode.UiTransWriter(Core2.ResourceKeys.avsw() + form.Name + Core2.ResourceKeys.bjin()));
    writers.Add(new QuanoTec.Sys.GenCode.UiTransWriter(skin + Core2.ResourceKeys.bjip()));
    System.Collections.Generic.Dictionary<string, string> tagMap = model.FieldTagMap();
    foreach (string fieldName in tagMap.Keys) {
      // Each field's tag binding is built from the subform's form name and the field name joined
      // to its tag value with a separator.
      string tagBinding = Core.NameHelpers.ComposeBinding(form.Name, fieldName + Core2.ResourceKeys.ajsf() + tagMap[fieldName]);
      writers.Add(new QuanoTec.Sys.GenCode.UiTransWriter(tagBinding + Core2.ResourceKeys.bjje()));
    }
    // Both maps are keyed by parent-form bindings. Dictionary.Add throws ArgumentException if two
    // relations, or two value-data items, name the same parent column.
    System.Collections.Generic.Dictionary<string, string> childNames = new System.Collections.Generic.Dictionary<string, string>();
    System.Collections.Generic.Dictionary<string, string> actionNames = new System.Collections.Generic.Dictionary<string, string>();
    foreach (QuanoTec.Sys.Model.SysSetFormRelation sysSetFormRelation in model.FormRelations()) {
      string mainBinding = Core.NameHelpers.ComposeBinding(CurrentForm.Name, sysSetFormRelation.MainCol.Name);
      childNames.Add(mainBinding, sysSetFormRelation.SubCol.CamelCaseName);
    }
    // The value-data mappings are optional. A null column, a null list or an empty list leaves
    // actionNames empty.
    if (model.CurrentSubForm().Column != null && model.CurrentSubForm().Column.SetValueDataList != null && model.CurrentSubForm().Column.SetValueDataList.Count > 0) {
      foreach (QuanoTec.Sys.Model.SysSetValueData item in model.CurrentSubForm().Column.SetValueDataList) {
        string parentBinding = Core.NameHelpers.ComposeBinding(CurrentForm.Name, item.ParentCol.Name);
        actionNames.Add(parentBinding, item.ChildCol.CamelCaseName);
      }
    }
    // The default row-number field is replaced only when the form is ordered, names a row-number
    // column and that column exists in the table. Otherwise the default stays.
    string rowNumberField = Core2.ResourceKeys.ahpr();
    if (form.OrderType > 0 && !string.IsNullOrEmpty(form.RowNumberField)) {
      QuanoTec.Sys.Model.SysSetColumn sysSetColumn = QuanoTec.Sys.Model.SysSetColumn.FindColumnBySNO(model.Table().ColumnList, form.RowNumberField);
      if (sysSetColumn != null) {
        rowNumberField = sysSetColumn.CamelCaseName;
      }
    }
    // The lambda lets WritePageScript ask for statistics code at each scope. The form's OrderType
    // above zero turns on ordering.
    WritePageScript(form.Name, form.Name, model.KeyColumn().CamelCaseName, tableName, childNames, actionNames, style, skin, form, (Core.ScopeKind scope) => WriteStatistics(scope, subForm, form, model, form.Name, form.Name, tableName), form.OrderType > 0, rowNumberField);
  }
  /// <summary>
  /// With Exists it writes nothing and returns whether any report field exists. Declare,
  /// Accumulate, Bind and Complete write code for each report field and return false. Any other
  /// scope writes nothing and returns false.
  /// </summary>
  private bool WriteStatistics(Core.ScopeKind scope, QuanoTec.Sys.Model.SysSetSubForm subForm, QuanoTec.Sys.Model.SysSetForm form, Core.PageViewModel model, string datasetName, string pageName, string tableName) {
    if (scope == Core.ScopeKind.Declare || scope == Core.ScopeKind.Accumulate || scope == Core.ScopeKind.Bind || scope == Core.ScopeKind.Complete || scope == Core.ScopeKind.Exists) {
      System.Collections.Generic.List<QuanoTec.Sys.Model.ReportFormFieldModel> list = model.ReportFormFields();
      if (scope == Core.ScopeKind.Exists) {
        return list.Count > 0;
      }
      using System.Collections.Generic.List<QuanoTec.Sys.Model.ReportFormFieldModel>.Enumerator enumerator = list.GetEnumerator();
      while (enumerator.MoveNext()) {
        QuanoTec.Sys.Model.ReportFormFieldModel current = enumerator.Current;
        string displayName = model.GetDisplayName(current.SerialNo);
        string statisticsName = model.StatisticsTypeName(current.GetStatisticsKind());
        // Each statistic's binding joins the display name and the statistics type name with a
        // separator under the subform name. The camel-cased binding becomes its variable name.
        string binding = Core.NameHelpers.ComposeBinding(form.Name, displayName + Core2.ResourceKeys.ajsf() + statisticsName);
        string variableName = Utilities.CaseConverter.ToCamelCase(binding);
        if (scope == Core.ScopeKind.Declare) {
          bodyWriter.WriteStringLine(Core2.ResourceKeys.beks() + variableName + Core2.ResourceKeys.bjjf());
          continue;
        }
        if (scope == Core.ScopeKind.Bind) {
          bodyWriter.WriteStringLine(Core2.ResourceKeys.bjjg() + binding + Core2.ResourceKeys.aiyi() + variableName + Core2.ResourceKeys.bjjh());
          // Form fields with a positive sort order also bind the same variable to the parent
          // form's target. This happens only when their sort expression appears in FormModel's
          // display-name map.
          if (current is QuanoTec.Sys.Model.SysSetFormField formField && formField.GetSortOrder() > 0) {
            string key = formField.GetSortExpression();
            if (FormModel.DisplayNameMap().ContainsKey(key)) {
              string mappedName = FormModel.DisplayNameMap()[key];
              string parentBinding = Core.NameHelpers.ComposeBinding(FormModel.TargetName(), mappedName);
              bodyWriter.WriteStringLine(Core2.ResourceKeys.bjjg() + parentBinding + Core2.ResourceKeys.aiyi() + variableName + Core2.ResourceKeys.bjjh());
            }
          }
          continue;
        }
        // Only AVE needs a completion line, which rewrites the variable from itself, for example
        // from a running total.
        if (scope == Core.ScopeKind.Complete) {
          if (current.GetStatisticsKind() == QuanoTec.Sys.Model.StatisticsType.AVE) {
            bodyWriter.WriteStringLine(Core2.ResourceKeys.aiym() + variableName + Core2.ResourceKeys.bjji() + variableName + Core2.ResourceKeys.bjjj());
          }
          continue;
        } else {
          if (current.GetStatisticsKind() == QuanoTec.Sys.Model.StatisticsType.COUNT) {
            bodyWriter.WriteStringLine(Core2.ResourceKeys.aiym() + variableName + Core2.ResourceKeys.ahyg() + variableName + Core2.ResourceKeys.bjjk());
            continue;
          }
          if (current.GetStatisticsKind() == QuanoTec.Sys.Model.StatisticsType.MAX) {
            bodyWriter.WriteStringLine(Core2.ResourceKeys.bjjl() + Utilities.CaseConverter.LowerFirstLetter(displayName) + Core2.ResourceKeys.aihj() + variableName + Core2.ResourceKeys.bjjm());
            bodyWriter.WriteStringLine(Core2.ResourceKeys.aiym() + variableName + Core2.ResourceKeys.bjjn() + Utilities.CaseConverter.LowerFirstLetter(displayName) + Core2.ResourceKeys.bjjo());
            bodyWriter.WriteStringLine(Core2.ResourceKeys.axvw());
            continue;
          }
          if (current.GetStatisticsKind() == QuanoTec.Sys.Model.StatisticsType.MIN) {
            bodyWriter.WriteStringLine(Core2.ResourceKeys.bjjl() + Utilities.CaseConverter.LowerFirstLetter(displayName) + Core2.ResourceKeys.aihh() + variableName + Core2.ResourceKeys.bjjm());
            bodyWriter.WriteStringLine(Core2.ResourceKeys.aiym() + variableName + Core2.ResourceKeys.bjjn() + Utilities.CaseConverter.LowerFirstLetter(displayName) + Core2.ResourceKeys.bjjo());
            bodyWriter.WriteStringLine(Core2.ResourceKeys.axvw());
            continue;
          }
          // Any other statistics kind, AVE included, falls back to a generic update that combines
          // the variable with the lower-cased field value.
          bodyWriter.WriteStringLine(Core2.ResourceKeys.aiym() + variableName + Core2.ResourceKeys.ahyg() + variableName + Core2.ResourceKeys.bjjp() + Utilities.CaseConverter.LowerFirstLetter(displayName) + Core2.ResourceKeys.bjjo());
          continue;
        }
      }
    }
    return false;
  }
  /// <summary>
  /// The delete and save overrides each write one fixed line and ignore their parameters.
  /// </summary>
  protected override void WriteDeleteAction(string datasetName, string pageName, string tableName, string skin, DataAccess2.IPageEventNames events) {
    bodyWriter.WriteStringLine(Core2.ResourceKeys.bjiz());
  }
  protected override void WriteSaveAction(string datasetName, string pageName, string tableName, string skin, DataAccess2.IPageEventNames events) {
    bodyWriter.WriteStringLine(Core2.ResourceKeys.bjiw());
  }
  /// <summary>
  /// The writer order sets the order of the generated script: declarations, binding definitions,
  /// edit, init, list, detail, body and then operation handlers. Content is added only when
  /// non-empty, but the queued entries and resource names are always appended.
  /// </summary>
  internal void Generate(Core.WriterBatch batch) {
    WriteDeclarations();
    QuanoTec.Sys.GenCode.UiTransWriter transWriter = new QuanoTec.Sys.GenCode.UiTransWriter();
    if (!string.IsNullOrEmpty(transWriter.ToString())) {
      transWriter.WriteStringLine(Core2.ResourceKeys.aixa());
    }
    WriteBindingDefinitions(transWriter);
    transWriter.AppendWriter(editWriter);
    transWriter.AppendWriter(initWriter);
    transWriter.AppendWriter(listWriter);
    transWriter.AppendWriter(detailWriter);
    transWriter.AppendWriter(bodyWriter);
    WriteOperateHandlers(transWriter);
    if (!string.IsNullOrEmpty(transWriter.ToString())) {
      //gs文件内容添加至前端body中
      batch.ContentWriters.Add(transWriter);
    }
    //ui.trans方法添加至前端trans中
    batch.ScriptWriters.AddRange(writers);
    batch.ResourceNames.AddRange(resourceNames);
  }
  private void WriteOperateHandlers(QuanoTec.Sys.GenCode.UiTransWriter writer) {
    foreach (QuanoTec.Sys.Model.SysOperate button in FormModel.Operates()) {
      // Buttons on List pages always qualify. A subform accepts every page type, and a top-level
      // form also accepts Edit pages.
      if (button.PageType == QuanoTec.Sys.Model.OpPageType.List || IsSubForm || (!IsSubForm && button.PageType == QuanoTec.Sys.Model.OpPageType.Edit)) {
        // Only top-level buttons (Depth 0) that have both a card number and an icon are written.
        // Each one gets a fixed block of lines holding its display name and icon, followed by the
        // resolved card block.
        if (button.Depth == 0 && !string.IsNullOrEmpty(button.CardNo) && !string.IsNullOrEmpty(button.Icon2)) {
          writer.WriteStringLine(Core2.ResourceKeys.aixa());
          writer.WriteStringLine(Core2.ResourceKeys.aukw());
          writer.WriteStringLine(Core2.ResourceKeys.bjjq() + button.DisplayName);
          writer.WriteStringLine(Core2.ResourceKeys.auky());
          writer.WriteStringLine(Core2.ResourceKeys.aiym() + button.Icon2 + Core2.ResourceKeys.bjjr());
          writer.WriteStringLine(Core2.ResourceKeys.aula());
          WriteResolvedBlock(writer, button.CardNo);
          writer.WriteStringLine(Core2.ResourceKeys.aujn());
        }
      }
    }
  }
  #endregion
}
