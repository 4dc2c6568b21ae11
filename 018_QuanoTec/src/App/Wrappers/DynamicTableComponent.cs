/*
 * A dynamic table model that takes three settings from HTML attributes in ApplyAttribute: the
 * implementation name, the edit-table flag and the display type. ProcessNodeAttributes then stores
 * the processor's options and source as the table model and the list config. WriteNode uses these
 * to decide whether the node is written at all and whether a wrapper tag is chosen. GetTargetTag
 * returns that wrapper tag ahead of the default table tag. WriteNode only does this checking after
 * SetModels has run; while the table model is null, the node is always written unchanged.
 */
using System;
using System.Collections.Generic;

namespace App.Wrappers {
    /// <summary>
    /// 动态表格类。
    /// </summary>
    internal class DynamicTableComponent : DataAccess.ChildContainerModel {

        /// <summary>
        /// 模型的XML标签鉴别符，静态普通模型变量。
        /// </summary>
        internal const string DynamicTableLabel = "动态表格";

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetEmptyValue() {
            return Core2.ResourceKeys.DynamicTableEmptyValue();
        }

        /// <summary>
        /// 实现类型，http页面的实现方式。
        /// </summary>
        internal string TableName = Core2.ResourceKeys.DefaultTableTag();
        /// <summary>
        /// 编辑表格版本，http页面的实现方式。
        /// </summary>
        internal bool IsEditTable;
        /// <summary>
        /// 显示方式，http页面的实体展示方式。
        /// </summary>
        internal string TableType = Core2.ResourceKeys.EmptyText();
        /// <summary>
        /// This is null until SetModels or SetTableModel runs, and WriteNode treats null as "write
        /// normally".
        /// </summary>
        private Core.PageViewModel tableModel;
        private CodeGen.Pages.CodeWriterBase listConfig;

        /// <summary>
        /// 初始化构造函数。
        /// </summary>
        internal DynamicTableComponent() {
            //设置：控件所用的XML标签
            this.SetTagStyle(QuanoTec.Design.ModelTagStyle.DsnTable);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool IsDefaultTable() {
            // TableName starts as this same resource value, so this stays true until an attribute
            // changes TableName.
            return this.TableName == Core2.ResourceKeys.DefaultTableTag();
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetTargetTag() {
            // A wrapper chosen by WriteNode takes precedence over both the default table tag and
            // the base tag.
            if (!String.IsNullOrEmpty(this.wrapperTag)) {
                return this.wrapperTag;
            }
            if (this.IsDefaultTable()) {
                //返回：模型的类型代号
                return Core2.ResourceKeys.DefaultTableTag();
            }
            return base.GetTargetTag();
        }

        internal override void ApplyAttribute(string c, string e, HtmlAgilityPack.AttributeValueQuote i, HtmlAgilityPack.HtmlNode l, Core.HtmlNodeProcessor n) {
            // This receives the table kind attribute's value, which is only used to decide
            // IsEditTable.
            string o = Core2.ResourceKeys.EmptyText();
            // The attributes are tried in order: name, then kind, then type. Only an attribute
            // that matches none of them reaches the base class. A kind attribute whose value is
            // not the edit value is still consumed, and IsEditTable is never reset to false here.
            if (!this.TryMatchAttributeValue(c, e, ref this.TableName, new string[] { Core2.ResourceKeys.TableNameAttr() })) {//实现类型
                if (this.TryMatchAttributeValue(c, e, ref o, new string[] { Core2.ResourceKeys.TableKindAttr(), Core2.ResourceKeys.TableKindAttrAlt() })) {//动态表格类型
                    if (o == Core2.ResourceKeys.EditTableValue()) {
                        this.IsEditTable = true;
                    }
                } else if (!this.TryMatchAttributeValue(c, e, ref this.TableType, new string[] { Core2.ResourceKeys.TableTypeAttr(), Core2.ResourceKeys.TableTypeAttrAlt() })) {//参照
                    base.ApplyAttribute(c, e, i, l, n);
                }
            }
        }

        internal override void ProcessNodeAttributes(HtmlAgilityPack.HtmlNode c, Core.HtmlNodeProcessor e) {
            base.ProcessNodeAttributes(c, e);
            // This stores the processor's options as the table model and its source as the list
            // config, which WriteNode reads later.
            this.SetModels(e.options, e.source);
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal Core.PageViewModel GetTableModel() {
            return this.tableModel;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal void SetTableModel(Core.PageViewModel c) {
            this.tableModel = c;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal CodeGen.Pages.CodeWriterBase GetListConfig() {
            return this.listConfig;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal void SetListConfig(CodeGen.Pages.CodeWriterBase c) {
            this.listConfig = c;
        }

        /// <summary>
        /// 包装标签：WriteNode 选定后，GetTargetTag 返回它。
        /// </summary>
        private string wrapperTag = Core2.ResourceKeys.EmptyText();

        internal void SetWrapperTag(string c) {
            this.wrapperTag = c;
        }

        internal void SetModels(Core.PageViewModel c, CodeGen.Pages.CodeWriterBase e) {
            this.SetTableModel(c);
            this.SetListConfig(e);
        }

        internal override void WriteNode(QuanoTec.Sys.GenCode.UiTransWriter c, Dictionary<string, object> e) {
            // Here i means "write the node" and l is the wrapper tag. They default to writing with
            // no wrapper whenever the edit-table condition below fails.
            bool i = true;
            string l = Core2.ResourceKeys.EmptyText();
            // All three conditions must hold: a model is set, the edit flag is on, and the model's
            // target name equals TableType.
            if (this.GetTableModel() != null && this.IsEditTable && this.GetTableModel().TargetName() == this.TableType) {//动态表格版本
                switch (this.GetTableModel().Form().ListViewType) {
                    case QuanoTec.Sys.Model.ListViewTypeEnum.editTableAll: {
                        i = true;
                        l = Core2.ResourceKeys.EmptyText();
                        break;
                    }
                    // Example: with pcEditTableMobiTable, a web framework context gets the node
                    // written with the edit wrapper. A context that is not web framework and not
                    // WinVueHtml gets nothing written.
                    case QuanoTec.Sys.Model.ListViewTypeEnum.pcEditTableMobiCustom:
                    case QuanoTec.Sys.Model.ListViewTypeEnum.pcEditTableMobiTable: {
                        if (this.GetTransContext().IsWebFramework || this.GetTransContext().Language == DallaRen.LanguageType.WinVueHtml) {
                            i = true;
                            l = Core2.ResourceKeys.EditTableWrapper();
                            break;
                        }
                        i = false;
                        l = Core2.ResourceKeys.EmptyText();
                        break;
                    }
                    // Any other list view type suppresses the node entirely.
                    default: {
                        i = false;
                        l = Core2.ResourceKeys.EmptyText();
                        break;
                    }
                }
            }

            if (i) {
                // A non-empty wrapper is never cleared, so once set it stays for later
                // GetTargetTag calls.
                if (!String.IsNullOrEmpty(l)) {
                    this.SetWrapperTag(l);
                }
                // The wrapper is set before this call, so anything it reads through GetTargetTag
                // sees the wrapper.
                base.WriteNode(c, e);
            }
        }

        internal override void WriteBindAttributes(QuanoTec.Sys.GenCode.UiTransWriter c, Dictionary<string, object> e) {
            base.WriteBindAttributes(c, e);
        }
    }
}
