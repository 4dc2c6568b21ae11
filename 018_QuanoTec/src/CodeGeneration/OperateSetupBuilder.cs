/*
 * Creates the table and edit form that the model stores as ParentTable and EditForm, then adds a
 * list-row operation to that form. BuildOperateTable makes the table, then builds the form's
 * columns through BuildOperateForm and its HTML. Only after that does it call CreateListOperate,
 * which fills a SysOperate and appends it to form.Operates.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuanoTec.AppTools;
using QuanoTec.Design;
using QuanoTec.Sys.Model;
using QuanoTec.Tools.SoftInit;
using AndroidWriting;

namespace CodeGeneration
{
    /// <summary>
    /// 初始化参数数据表和窗体
    /// </summary>
    internal class OperateSetupBuilder : Core.SysSetupBuilder
    {
        /// <summary>
        /// 初始化参数数据表和窗体
        /// </summary>
        internal void BuildOperateTable(GenerateModel model, System.Text.StringBuilder output)
        {
            // 构造参数表
            SysSetTable table = this.CreateTable(model, model.TitleCaseAlias + Core2.ResourceKeys.amoz(), output);

            table.Alias = model.QualifyName(Core2.ResourceKeys.avhr());
            model.ParentTable = table;

            this.operateColumns.SetTable(table);

            // 构造参数页面
            SysSetForm form = Core.SysSetupBuilder.CreateForm(model, table, output);

            form.SearchFilter = table.SerialNo;

            model.EditForm = form;

            this.BuildOperateForm(model, table, form, output);

            this.BuildFormHtml(form);


            // 构造保存按钮
            this.CreateListOperate(model, form, output);
        }

        /// <summary>
        /// 构造保存按钮
        /// </summary>
        internal SysOperate CreateListOperate(GenerateModel model, SysSetForm form, StringBuilder output)
        {
            SysOperate operate = new SysOperate();

            // 加入
            form.Operates.Add(operate);
            // InitBasicFields runs before the specific values below are assigned.
            Core.SysSetupBuilder.InitBasicFields(operate);

            operate.Name = Core2.ResourceKeys.azdo();
            // The serial number is derived from form.Name, the operate name just assigned and the
            // text of OpPageType.List, so Name must be set before this line.
            operate.SerialNo = Core.KeyMigrator.BuildInitKey(InitSnoKey.SO, new string[] { form.Name, operate.Name, OpPageType.List.ToString() });

            operate.Remark = Core2.ResourceKeys.ahpr();

            // 操作按钮的Desc
            operate.Hint3 = Core2.ResourceKeys.ahpr();

            // 操作按钮的结果提示
            operate.Shortcut = Core2.ResourceKeys.ahpr();

            // 操作按钮的select部分
            operate.Tag = Core2.ResourceKeys.ahpr();

            operate.Route2 = Core2.ResourceKeys.ahpr();
            operate.Url = operate.Name;

            // 操作按钮的方法
            operate.Override = OpOverideType.Insert;

            // 操作按钮的位置
            operate.OpKind = OpType.InRow;

            // 操作按钮的业务类型
            operate.PageType = OpPageType.List;

            operate.Group2 = Core2.ResourceKeys.ahpr(); //操作按钮的种类

            // 操作按钮的调用方式
            operate.Remark5 = Core2.ResourceKeys.ahpr();

            // 操作按钮的界面
            operate.SetCode(form.SerialNo);

            operate.DisplayName = Core2.ResourceKeys.blsv();
            operate.Icon2 = Core2.ResourceKeys.blsw();

            // CardNo joins the model's type name, the parent category's resolved name and the
            // resolved directory, with a separator key between each and fixed keys at both ends.
            operate.CardNo = $"{Core2.ResourceKeys.blsx()}{model.GetTypeName}{Core2.ResourceKeys.apns()}{model.ParentCategory.ResolvedName}{Core2.ResourceKeys.apns()}{model.ResolveDirectory}{Core2.ResourceKeys.blsy()}";
            operate.Index = 1;

            return operate;
        }

        /// <summary>
        /// 构造参数页面
        /// </summary>
        private void BuildOperateForm(GenerateModel model, SysSetTable table, SysSetForm form, StringBuilder output)
        {
            datalistAttr listAttr = new datalistAttr();
            FitLayoutDesignModel design = this.CreateDesignDocument();

            // 参数表主键
            SysSetColumn keyColumn = this.CreatePrimaryKeyColumn(table, operateColumns, Core2.ResourceKeys.amoz(), Core2.ResourceKeys.blsz(), false);
            model.CodeColumn = keyColumn;

            // Form positions: empty field 0, name field 1 with length 50, primary key 2, null sub
            // field 3.
            int index = 0;

            // 系统页面ID
            this.CreateEmptyFormField(model, table, form, index++, output);

            // 名称
            this.AddFormColumnField(model, form, table, operateColumns, Core2.ResourceKeys.blta(), Core2.ResourceKeys.ajyh(), 50, true, true, true, index++, design, listAttr, output);

            // 值
            this.AddFormColumnOnly(model, form, table, operateColumns, keyColumn, index++, design, listAttr, output);

            CreateNullSubFormField(model, table, form, index++, output);

            // The two date-time columns are added to the table without a form position.
            // AddFormKeyColumn then runs without taking an index.
            CreateDateTimeColumn(table, operateColumns, Core2.ResourceKeys.awvx(), Core2.ResourceKeys.bhnf(), true);
            CreateDateTimeColumn(table, operateColumns, Core2.ResourceKeys.awvy(), Core2.ResourceKeys.blia(), true);

            this.AddFormKeyColumn(model, table, operateColumns, form, output);

            this.CreateOnlineDesign(design, form, listAttr, output);
        }

        /// <summary>
        /// There is one per builder instance, and BuildOperateTable binds it to the table it
        /// creates before any column is added.
        /// </summary>
        internal Core.InsertSqlBuilder operateColumns = new Core.InsertSqlBuilder();
    }
}
