/*
 * Creates the detail table and its dialog form for a generated module, and records both on the
 * model as DetailTable and DetailForm. BuildDetailTable makes the table, binds detailColumns to it
 * and creates the form. It then calls BuildDetailForm, which adds the primary key, a lookup
 * column, placeholder fields and a key column, and the form HTML is built last.
 */
using System.Text;
using QuanoTec.AppTools;
using QuanoTec.Design;
using QuanoTec.Sys.Model;
using QuanoTec.Tools.SoftInit;
using AndroidWriting;

namespace CodeGeneration
{
    /// <summary>
    /// 初始化收藏数据表和窗体
    /// </summary>
    internal class DetailSetupBuilder : Core.SysSetupBuilder
    {
        /// <summary>
        /// 初始化收藏数据表和窗体
        /// </summary>
        internal void BuildDetailTable(GenerateModel model, System.Text.StringBuilder output)
        {
            // 构造收藏表
            SysSetTable table = this.CreateTable(model, model.TitleCaseAlias + Core2.ResourceKeys.bltb(), output);

            // The table name passed above is TitleCaseAlias plus a fixed suffix, while the alias
            // here is qualified through model.QualifyName instead.
            table.Alias = model.QualifyName(Core2.ResourceKeys.bltc());
            model.DetailTable = table;

            // detailColumns is bound here, before BuildDetailForm passes it to every column
            // helper.
            this.detailColumns.SetTable(table);

            // 构造收藏页面
            SysSetForm form = Core.SysSetupBuilder.CreateForm(model, table, output);

            // The form searches by the serial number of the table just created.
            form.SearchFilter = table.SerialNo;

            // 修改启动方式为对话框
            form.RunAt = RunAtEnum.Dialog;

            model.DetailForm = form;

            this.BuildDetailForm(model, table, form, output);

            this.BuildFormHtml(form);
        }

        /// <summary>
        /// 构造收藏页面
        /// </summary>
        private void BuildDetailForm(GenerateModel model, SysSetTable table, SysSetForm form, StringBuilder output)
        {
            datalistAttr listAttr = new datalistAttr();
            FitLayoutDesignModel design = this.CreateDesignDocument();

            // 表主键
            SysSetColumn keyColumn = this.CreatePrimaryKeyColumn(table, detailColumns, Core2.ResourceKeys.bltb(), Core2.ResourceKeys.ajyg(), false);
            model.IdColumn = keyColumn;

            // Form positions start at 0 and advance with each index++: empty field 0, KeyColumn 1,
            // primary key 2, null sub field 3.
            int index = 0;

            // 系统页面ID
            this.CreateEmptyFormField(model, table, form, index++, output);

            // 登录账户编号
            model.KeyColumn = this.CreateOptionalColumnWithFormField(model, form, table, detailColumns, Core2.ResourceKeys.aqqu(), Core2.ResourceKeys.aluj(), model.LookupList.SerialNo, true, false, true, index++, design, true, listAttr, output, false, true);
            // The column is built from model.LookupList.SerialNo, so LookupList must be set before
            // this call. Its serial number becomes the settings hint.
            model.Setting.SetHint(model.KeyColumn.SerialNo);

            // 主键
            this.AddFormColumnOnly(model, form, table, detailColumns, keyColumn, index++, design, listAttr, output);

            // 创建时间
            CreateNullSubFormField(model, table, form, index++, output);

            // 参数
            model.LabelColumn = this.CreateKeyColumn(table, detailColumns, Core2.ResourceKeys.amoz(), Core2.ResourceKeys.avhr(), true, false);
            this.AddFormKeyColumn(model, table, detailColumns, form, output);

            this.CreateOnlineDesign(design, form, listAttr, output);
        }

        internal Core.InsertSqlBuilder detailColumns = new Core.InsertSqlBuilder();

    }
}
