namespace App.Localization;

using System;
using System.Collections.Generic;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.GenCode;
using DallaRen;


/// <summary>
/// Writes the translation and script output for one form. The per-form lists and writers fill up
/// across calls, and Generate hands them to a WriterBatch.
/// </summary>
internal class FormTranslationWriter : Core.PageGeneratorBase {
  internal QuanoTec.Sys.Model.SysSetForm CurrentForm { get; set; }

  internal Core.PageViewModel FormModel { get; set; }

  internal Core.PageViewModel ParentModel { get; set; }

  internal DataAccess2.SystemDataCache TranslationContext { get; set; }

  internal QuanoTec.Sys.GenCode.GenCodeLanguageSet LanguageSet { get; set; }

  /// <summary>
  /// A form counts as a sub-form only when a parent model is set.
  /// </summary>
  internal bool IsSubForm => ParentModel != null;

  internal override string PageName => CurrentForm.Name;

  internal override DallaRen.LanguageType Language => LanguageSet.Language;

  internal void AddFieldTranslation(Models.ComponentModel2 c, QuanoTec.Sys.Model.SysSetFormField e, string i) {
    QuanoTec.Sys.Model.SysSetColumn l = FormModel.FindColumnBySno(e.ColumnSNO);
    AddTranslationEntry(i, c, e, l, false, false);
    // Media, option-list and textarea fields get a second entry under the LeadingText suffix. It
    // is passed as a leading entry, so it gets only the default type key and no option-list
    // handling.
    if (e.TagType == QuanoTec.Sys.Model.TagType.ctrimage || e.TagType == QuanoTec.Sys.Model.TagType.ctrfile || e.TagType == QuanoTec.Sys.Model.TagType.ctrvideo || e.TagType == QuanoTec.Sys.Model.TagType.ctraudio || e.TagType == QuanoTec.Sys.Model.TagType.picklist || e.TagType == QuanoTec.Sys.Model.TagType.radiolist || e.TagType == QuanoTec.Sys.Model.TagType.checkboxlist || e.TagType == QuanoTec.Sys.Model.TagType.textarea) {
      AddTranslationEntry(i + DataAccess2.SheetCodeGenerator.LeadingText, c, e, l, true, false);
    }
  }

  /// <summary>
  /// 将弹出打开的子表格SubForm的的属性写入翻译
  /// </summary>
  internal void AddColumnTranslations() {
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
  internal void AddTranslationEntry(string c, Models.ComponentModel2 e, QuanoTec.Sys.Model.SysSetFormField i, QuanoTec.Sys.Model.SysSetColumn l, bool n, bool o = false) {
    AddTypeTranslation(c, i, l, n, o);
    Core.NameHelpers.ComposeBinding(CurrentForm.Name, c);
    // Leading entries and entries without a form field never register option lists.
    if (!n && i != null) {
      if (i.TagType == QuanoTec.Sys.Model.TagType.picklist || i.TagType == QuanoTec.Sys.Model.TagType.radiolist || i.TagType == QuanoTec.Sys.Model.TagType.checkboxlist) {
        string s = TranslationContext.GetContextInfo().GetTitle(i.PickListSNO);
        string p = Core2.ResourceKeys.axbl() + s;
        // Each option list is registered once per writer, even when several fields share the same
        // list.
        if (!pickListNames.Contains(s)) {
          writers.Add(new QuanoTec.Sys.GenCode.UiTransWriter(p + Core2.ResourceKeys.bbpt()));
          if (TranslationContext.GetContextInfo().IsNodeHidden(i.PickListSNO)) {
            string v = p + Core2.ResourceKeys.bjja() + s;
            // The extra resource name is added only when the context reports it for this list, and
            // never twice.
            if (!resourceNames.Contains(v)) {
              resourceNames.Add(v);
            }
          }
          pickListNames.Add(s);
        }
      }
    }
  }
  private void AddTypeTranslation(string c, QuanoTec.Sys.Model.SysSetFormField e, QuanoTec.Sys.Model.SysSetColumn i, bool l, bool m) {
    Utilities.CaseConverter.LowerFirstLetter(c);
    string n = Core.NameHelpers.ComposeBinding(CurrentForm.Name, c);
    // This default type key stays in place for leading entries, for calls without a column, and
    // for data types not listed below.
    string o = Core2.ResourceKeys.akan();
    if (!l && i != null) {
      if (i.DataType == QuanoTec.Sys.Model.DbCommonDataType.INT || i.DataType == QuanoTec.Sys.Model.DbCommonDataType.BIGINT || i.DataType == QuanoTec.Sys.Model.DbCommonDataType.NUMERIC || i.DataType == QuanoTec.Sys.Model.DbCommonDataType.DECIMAL) {
        o = Core2.ResourceKeys.aizx();
      } else if (i.DataType == QuanoTec.Sys.Model.DbCommonDataType.BOOL) {
        o = Core2.ResourceKeys.ahvp();
      } else if (i.DataType == QuanoTec.Sys.Model.DbCommonDataType.DATETIME || i.DataType == QuanoTec.Sys.Model.DbCommonDataType.DATE) {
        o = Core2.ResourceKeys.ahwp();
      }
      // This check runs after the data-type checks, so a collection column always gets the
      // collection key, even when it is numeric, boolean or a date.
      if (i.PropType == QuanoTec.Sys.Model.EntityPropType.Collection) {
        o = Core2.ResourceKeys.aizy();
      }
    }
    writers.Add(new QuanoTec.Sys.GenCode.UiTransWriter(n + Core2.ResourceKeys.aiyi() + o));
  }

  #region 修改sys里的代码
  private System.Collections.Generic.List<string> resourceNames = new System.Collections.Generic.List<string>();
  private System.Collections.Generic.List<string> pickListNames = new System.Collections.Generic.List<string>();
  internal void AddSubFormTranslations(QuanoTec.Sys.Model.SysSetSubForm c, QuanoTec.Sys.Model.SysSetForm e, Core.PageViewModel i) {
    string n = Utilities.CaseConverter.LowerFirstLetter(c.Column.Name);
    string o = Core2.ResourceKeys.auhl() + e.Name;
    string p = Core2.ResourceKeys.auhm() + e.Name;
    // Dictionary.Add throws if the same sub-form name is added twice, so each sub-form may be
    // processed only once per writer.
    bindingMap.Add(e.Name, Core2.ResourceKeys.axbq() + n + Core2.ResourceKeys.axcd());
    keyMap.Add(e.Name, e.Name);
    string q = Core.NameHelpers.ComposeBinding(CurrentForm.Name, e.Name);
    initWriter.WriteStringLine(Core2.ResourceKeys.bjih() + e.Name + Core2.ResourceKeys.bjii() + n + Core2.ResourceKeys.bjij());
    initWriter.WriteStringLine(Core2.ResourceKeys.apzj() + e.Name + Core2.ResourceKeys.bjik() + e.Name + Core2.ResourceKeys.aixb());
    WriteFunctionCall(initWriter, q, Core2.ResourceKeys.anil() + e.Name);
    listWriter.WriteStringLine(Core2.ResourceKeys.axbq() + n + Core2.ResourceKeys.axci() + q + Core2.ResourceKeys.auit());
    editWriter.WriteStringLine(Core2.ResourceKeys.bjjb() + n + Core2.ResourceKeys.bjjc() + n + Core2.ResourceKeys.bjjd());
    writers.Add(new QuanoTec.Sys.GenCode.UiTransWriter(q + Core2.ResourceKeys.bbpt()));
    writers.Add(new QuanoTec.Sys.GenCode.UiTransWriter(o + Core2.ResourceKeys.bjim()));
    writers.Add(new QuanoTec.Sys.GenCode.UiTransWriter(Core2.ResourceKeys.awzb() + e.Name + Core2.ResourceKeys.bjin()));
    writers.Add(new QuanoTec.Sys.GenCode.UiTransWriter(Core2.ResourceKeys.bjio() + e.Name + Core2.ResourceKeys.bjin()));
    writers.Add(new QuanoTec.Sys.GenCode.UiTransWriter(Core2.ResourceKeys.avsw() + e.Name + Core2.ResourceKeys.bjin()));
    writers.Add(new QuanoTec.Sys.GenCode.UiTransWriter(p + Core2.ResourceKeys.bjip()));
    System.Collections.Generic.Dictionary<string, string> dictionary = i.FieldTagMap();
    foreach (string c2 in dictionary.Keys) {
      // One translation key is made for each field and tag pair in the sub-form's tag map.
      string text = Core.NameHelpers.ComposeBinding(e.Name, c2 + Core2.ResourceKeys.ajsf() + dictionary[c2]);
      writers.Add(new QuanoTec.Sys.GenCode.UiTransWriter(text + Core2.ResourceKeys.bjje()));
    }
    System.Collections.Generic.Dictionary<string, string> dictionary2 = new System.Collections.Generic.Dictionary<string, string>();
    System.Collections.Generic.Dictionary<string, string> dictionary3 = new System.Collections.Generic.Dictionary<string, string>();
    foreach (QuanoTec.Sys.Model.SysSetFormRelation sysSetFormRelation in i.FormRelations()) {
      string key3 = Core.NameHelpers.ComposeBinding(CurrentForm.Name, sysSetFormRelation.MainCol.Name);
      // This also throws if two relations share a main column name.
      dictionary2.Add(key3, sysSetFormRelation.SubCol.CamelCaseName);
    }
    // Value-copy mappings are optional. A missing column or an empty list leaves this map empty.
    if (i.CurrentSubForm().Column != null && i.CurrentSubForm().Column.SetValueDataList != null && i.CurrentSubForm().Column.SetValueDataList.Count > 0) {
      foreach (QuanoTec.Sys.Model.SysSetValueData item in i.CurrentSubForm().Column.SetValueDataList) {
        string key4 = Core.NameHelpers.ComposeBinding(CurrentForm.Name, item.ParentCol.Name);
        dictionary3.Add(key4, item.ChildCol.CamelCaseName);
      }
    }
    string text2 = Core2.ResourceKeys.ahpr();
    // The row-number column applies only to ordered sub-forms whose RowNumberField resolves to a
    // column in the table. Otherwise the default name stays.
    if (e.OrderType > 0 && !string.IsNullOrEmpty(e.RowNumberField)) {
      QuanoTec.Sys.Model.SysSetColumn sysSetColumn = QuanoTec.Sys.Model.SysSetColumn.FindColumnBySNO(i.Table().ColumnList, e.RowNumberField);
      if (sysSetColumn != null) {
        text2 = sysSetColumn.CamelCaseName;
      }
    }
    // The statistics callback is run once for each scope the page script asks for.
    WritePageScript(e.Name, e.Name, i.KeyColumn().CamelCaseName, q, dictionary2, dictionary3, o, p, e, (Core.ScopeKind scope) => WriteStatistics(scope, c, e, i, e.Name, e.Name, q), e.OrderType > 0, text2);
  }
  private bool WriteStatistics(Core.ScopeKind scope, QuanoTec.Sys.Model.SysSetSubForm e, QuanoTec.Sys.Model.SysSetForm i, Core.PageViewModel l, string n, string o, string p) {
    // Scopes not listed here write nothing and return false.
    if (scope == Core.ScopeKind.Declare || scope == Core.ScopeKind.Accumulate || scope == Core.ScopeKind.Bind || scope == Core.ScopeKind.Complete || scope == Core.ScopeKind.Exists) {
      System.Collections.Generic.List<QuanoTec.Sys.Model.ReportFormFieldModel> list = l.ReportFormFields();
      if (scope == Core.ScopeKind.Exists) {
        // Exists only reports whether any summary fields exist. It writes nothing.
        return list.Count > 0;
      }
      using System.Collections.Generic.List<QuanoTec.Sys.Model.ReportFormFieldModel>.Enumerator enumerator = list.GetEnumerator();
      while (enumerator.MoveNext()) {
        QuanoTec.Sys.Model.ReportFormFieldModel current = enumerator.Current;
        string text = l.GetDisplayName(current.SerialNo);
        string text2 = l.StatisticsTypeName(current.GetStatisticsKind());
        string text3 = Core.NameHelpers.ComposeBinding(i.Name, text + Core2.ResourceKeys.ajsf() + text2);
        string text4 = Utilities.CaseConverter.ToCamelCase(text3);
        if (scope == Core.ScopeKind.Declare) {
          bodyWriter.WriteStringLine(Core2.ResourceKeys.beks() + text4 + Core2.ResourceKeys.bjjf());
          continue;
        }
        if (scope == Core.ScopeKind.Bind) {
          bodyWriter.WriteStringLine(Core2.ResourceKeys.bjjg() + text3 + Core2.ResourceKeys.aiyi() + text4 + Core2.ResourceKeys.bjjh());
          // A summary with a sort order is also bound to the parent form's field, but only when
          // its sort expression is in the display-name map.
          if (current is QuanoTec.Sys.Model.SysSetFormField formField && formField.GetSortOrder() > 0) {
            string key = formField.GetSortExpression();
            if (FormModel.DisplayNameMap().ContainsKey(key)) {
              string pb = FormModel.DisplayNameMap()[key];
              string text5 = Core.NameHelpers.ComposeBinding(FormModel.TargetName(), pb);
              bodyWriter.WriteStringLine(Core2.ResourceKeys.bjjg() + text5 + Core2.ResourceKeys.aiyi() + text4 + Core2.ResourceKeys.bjjh());
            }
          }
          continue;
        }
        // Only averages need a closing step in Complete, after all rows have been accumulated.
        if (scope == Core.ScopeKind.Complete) {
          if (current.GetStatisticsKind() == QuanoTec.Sys.Model.StatisticsType.AVE) {
            bodyWriter.WriteStringLine(Core2.ResourceKeys.aiym() + text4 + Core2.ResourceKeys.bjji() + text4 + Core2.ResourceKeys.bjjj());
          }
          continue;
        } else {
          if (current.GetStatisticsKind() == QuanoTec.Sys.Model.StatisticsType.COUNT) {
            bodyWriter.WriteStringLine(Core2.ResourceKeys.aiym() + text4 + Core2.ResourceKeys.ahyg() + text4 + Core2.ResourceKeys.bjjk());
            continue;
          }
          if (current.GetStatisticsKind() == QuanoTec.Sys.Model.StatisticsType.MAX) {
            bodyWriter.WriteStringLine(Core2.ResourceKeys.bjjl() + Utilities.CaseConverter.LowerFirstLetter(text) + Core2.ResourceKeys.aihj() + text4 + Core2.ResourceKeys.bjjm());
            bodyWriter.WriteStringLine(Core2.ResourceKeys.aiym() + text4 + Core2.ResourceKeys.bjjn() + Utilities.CaseConverter.LowerFirstLetter(text) + Core2.ResourceKeys.bjjo());
            bodyWriter.WriteStringLine(Core2.ResourceKeys.axvw());
            continue;
          }
          if (current.GetStatisticsKind() == QuanoTec.Sys.Model.StatisticsType.MIN) {
            bodyWriter.WriteStringLine(Core2.ResourceKeys.bjjl() + Utilities.CaseConverter.LowerFirstLetter(text) + Core2.ResourceKeys.aihh() + text4 + Core2.ResourceKeys.bjjm());
            bodyWriter.WriteStringLine(Core2.ResourceKeys.aiym() + text4 + Core2.ResourceKeys.bjjn() + Utilities.CaseConverter.LowerFirstLetter(text) + Core2.ResourceKeys.bjjo());
            bodyWriter.WriteStringLine(Core2.ResourceKeys.axvw());
            continue;
          }
          // Every other kind, such as SUM and AVE, adds the row value into a running total. AVE is
          // then finished in the Complete scope.
          bodyWriter.WriteStringLine(Core2.ResourceKeys.aiym() + text4 + Core2.ResourceKeys.ahyg() + text4 + Core2.ResourceKeys.bjjp() + Utilities.CaseConverter.LowerFirstLetter(text) + Core2.ResourceKeys.bjjo());
          continue;
        }
      }
    }
    return false;
  }
  /// <summary>
  /// Always writes one fixed line and ignores its arguments.
  /// </summary>
  protected override void WriteDeleteAction(string c, string e, string i, string l, DataAccess2.IPageEventNames n) {
    bodyWriter.WriteStringLine(Core2.ResourceKeys.bjiz());
  }
  /// <summary>
  /// Always writes one fixed line and ignores its arguments.
  /// </summary>
  protected override void WriteSaveAction(string c, string e, string i, string l, DataAccess2.IPageEventNames n) {
    bodyWriter.WriteStringLine(Core2.ResourceKeys.bjiw());
  }
  internal void Generate(Core.WriterBatch c) {
    WriteDeclarations();
    QuanoTec.Sys.GenCode.UiTransWriter transWriter = new QuanoTec.Sys.GenCode.UiTransWriter();
    if (!string.IsNullOrEmpty(transWriter.ToString())) {
      transWriter.WriteStringLine(Core2.ResourceKeys.aixa());
    }
    WriteBindingDefinitions(transWriter);
    // The order of these sections fixes their order in the output: edit, init, list, detail, body,
    // then button handlers.
    transWriter.AppendWriter(editWriter);
    transWriter.AppendWriter(initWriter);
    transWriter.AppendWriter(listWriter);
    transWriter.AppendWriter(detailWriter);
    transWriter.AppendWriter(bodyWriter);
    WriteOperateHandlers(transWriter);
    // Content is added only when something was written. Script writers and resource names are
    // always passed on, even when empty.
    if (!string.IsNullOrEmpty(transWriter.ToString())) {
      //gs文件内容添加至前端body中
      c.ContentWriters.Add(transWriter);
    }
    //ui.trans方法添加至前端trans中
    c.ScriptWriters.AddRange(writers);
    c.ResourceNames.AddRange(resourceNames);
  }
  private void WriteOperateHandlers(QuanoTec.Sys.GenCode.UiTransWriter c) {
    foreach (QuanoTec.Sys.Model.SysOperate button in FormModel.Operates()) {
      // Query buttons are always included. A sub-form includes every button, and a top-level form
      // also includes Edit buttons.
      if (button.PageType == QuanoTec.Sys.Model.OpPageType.List || IsSubForm || (!IsSubForm && button.PageType == QuanoTec.Sys.Model.OpPageType.Edit)) {
        // Only top-level buttons that have both a card number and an icon get a click handler.
        if (button.Depth == 0 && !string.IsNullOrEmpty(button.CardNo) && !string.IsNullOrEmpty(button.Icon2)) {
          c.WriteStringLine(Core2.ResourceKeys.aixa());
          c.WriteStringLine(Core2.ResourceKeys.aukw());
          c.WriteStringLine(Core2.ResourceKeys.bjjq() + button.DisplayName);
          c.WriteStringLine(Core2.ResourceKeys.auky());
          c.WriteStringLine(Core2.ResourceKeys.aiym() + button.Icon2 + Core2.ResourceKeys.bjjr());
          c.WriteStringLine(Core2.ResourceKeys.aula());
          WriteResolvedBlock(c, button.CardNo);
          c.WriteStringLine(Core2.ResourceKeys.aujn());
        }
      }
    }
  }
  #endregion
}
