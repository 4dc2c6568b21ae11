/*
 * Creates the table and form that the model stores as ChartTable and DashboardForm, and exposes
 * setupColumns as model.ChartItems. BuildSetupTable makes and registers the table, then configures
 * the form from the init config's secondary step and the package number. BuildSetupForm adds the
 * key and data columns and seeds default values into setupColumns. The form HTML is built last.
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
    /// 初始化系统日志数据表和窗体
    /// </summary>
    internal class FormSetupBuilder : Core.SysSetupBuilder
    {
        /// <summary>
        /// 初始化系统日志数据表和窗体
        /// </summary>
        internal void BuildSetupTable(GenerateModel model, System.Text.StringBuilder output)
        {
            // 构造日志表
            SysSetTable table = this.CreateTable(model, model.TitleCaseAlias + Core2.ResourceKeys.bliy(), output);

            // Unlike the other builders, this alias goes through QualifyPath rather than
            // QualifyName.
            table.Alias = model.QualifyPath(Core2.ResourceKeys.bliz());
            model.ChartTable = table;

            this.setupColumns.SetTable(table);
            this.setupColumns.SetTable(table);
            // ChartItems is assigned before BuildSetupForm records any values in setupColumns.
            model.ChartItems = this.setupColumns;

            // 构造日志页面
            SysSetForm form = Core.SysSetupBuilder.CreateForm(model, table, output);
            Core.SysSetupBuilder.ApplyFormGenerateType(this.GetInitConfig().FindSecondaryStep(), form);

            form.SearchFilter = table.SerialNo;

            model.DashboardForm = form;

            // SetPackageNo is called only after DashboardForm has been set, because it is handed
            // model.DashboardForm.
            this.SetPackageNo(model.DashboardForm, model, true);

            BuildSetupForm(model, table, form, output);

            this.BuildFormHtml(form);
        }

        /// <summary>
        /// 构造日志页面
        /// </summary>
        private void BuildSetupForm(GenerateModel model, SysSetTable table, SysSetForm form, StringBuilder output)
        {
            datalistAttr listAttr = new datalistAttr();
            FitLayoutDesignModel design = this.CreateDesignDocument();

            // 日志表主键
            SysSetColumn keyColumn = this.CreatePrimaryKeyColumn(table, setupColumns, Core2.ResourceKeys.bliy(), Core2.ResourceKeys.blrv(), false);

            // 日志表主键的默认值
            string keyValue = Core.KeyMigrator.BuildRunKey(RunSnoKey.SAL, new string[] { model.Alias });
            // A default key value is recorded only when the init config's KeyType is 2. For any
            // other KeyType, keyValue is computed but not stored. When it is recorded, it is set
            // both under the key column's name and by value alone.
            if (this.GetInitConfig().KeyType == 2)
            {
                this.setupColumns.SetValue(keyColumn.Name, keyValue);
                this.setupColumns.SetValue(keyValue);
            }

            model.DashboardColumn = keyColumn;

            // Form positions run from 0 to 5: empty field, user key field, null field, number
            // field, primary key, null sub field.
            int index = 0;

            // 系统页面ID
            this.CreateEmptyFormField(model, table, form, index++, output);

            // 用户主键
            this.AddFormColumnField(model, form, table, setupColumns, Core2.ResourceKeys.blrw(), Core2.ResourceKeys.ajyh(), 50, true, true, true, index++, design, listAttr, output);
            this.setupColumns.SetValue(Core2.ResourceKeys.blrw(), Core2.ResourceKeys.almg());

            // 登录账户编号
            this.CreateNullFormField(model, table, form, index++, output);

            // 号码
            AddFormNumberField(model, form, table, setupColumns, Core2.ResourceKeys.axrj(), Core2.ResourceKeys.bhzi(), true, false, false, index++, design, listAttr, false, output);
            // The number column gets the default value 1 in the insert values.
            this.setupColumns.SetValue(Core2.ResourceKeys.axrj(), 1);

            // 参数值
            this.AddFormColumnOnly(model, form, table, setupColumns, keyColumn, index++, design, listAttr, output);

            // 登录时间
            CreateNullSubFormField(model, table, form, index++, output);

            // 备注
            CreateDateTimeColumn(table, setupColumns, Core2.ResourceKeys.awvx(), Core2.ResourceKeys.bhnf(), true);
            // Both date-time columns are created on the table with a default value but get no form
            // position, since no index is consumed for them.
            this.setupColumns.SetValue(Core2.ResourceKeys.awvx(), Core2.ResourceKeys.blhz());

            // 标记
            CreateDateTimeColumn(table, setupColumns, Core2.ResourceKeys.awvy(), Core2.ResourceKeys.blia(), true);
            this.setupColumns.SetValue(Core2.ResourceKeys.awvy(), Core2.ResourceKeys.blhz());

            this.CreateOnlineDesign(design, form, listAttr, output);
        }

        internal Core.InsertSqlBuilder setupColumns = new Core.InsertSqlBuilder();
    }
}
