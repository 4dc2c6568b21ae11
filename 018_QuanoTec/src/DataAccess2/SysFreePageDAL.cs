/*
 * Maps SysFreePage records between DataRow results and the model, and supplies the insert, update
 * and select SQL for them. CurrentCreateModel reads the page's own columns and lets
 * PageModelBase.FillFromRow2 fill the shared ones. It reads a large block of layout, script and
 * data-source columns only when the result set carries the arkr column. Inserts bind the seven
 * keys from CurrentColumns plus whatever PageModelBase.AddParameters adds. Update7 pairs the
 * 35-column string from BuildWhereClause with a parameter for each of those columns and the serial
 * number. Every select appends suffix keys to the shared GetAllSql text and runs it on a fresh
 * primary-database provider.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using QuanoTec.Sys.DAL;
using QuanoTec.Framework.ADO;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;
using QuanoTec.Util.Com;
using System;
using ResourceKeys = Core2.ResourceKeys;
namespace DataAccess2
{
	/// <summary>
    /// 其中包括某个领域Controller类常用的CRUD等方法
	/// </summary>
	internal class SysFreePageDAL: BasicDALBase<SysFreePage>
	{
        /// <summary>
        /// Model转换器
        /// </summary>
        protected override SysFreePage CurrentCreateModel(DataRow dr)
        {
            // The five page fields read here are required. A result set missing any of them makes
            // the DataRow indexer throw.
            SysFreePage folder = new SysFreePage()
            {
                Alias = DataConvert.ToString(dr[ResourceKeys.apls()]),
                Remark = DataConvert.ToString(dr[ResourceKeys.asqy()]),
                IsSystem = DataConvert.ToBoolean(dr[ResourceKeys.atfl()]),
                RouteKey = DataConvert.ToString(dr[ResourceKeys.atfz()]),
                FreeType = DataConvert.ToInt32(dr[ResourceKeys.atga()]),

            };
            // FillFromRow2 fills the shared page fields on folder. Its return value is not used,
            // and folder itself is what the method returns.
            PageModelBase.FillFromRow2<SysFreePage>(folder, dr);
            // The presence of the arkr column gates the whole block. When it is there, every
            // column read inside without its own Contains check must also be present, or the
            // indexer throws. When it is absent, none of these properties are set from the row.
            if (dr.Table.Columns.Contains(ResourceKeys.arkr()))
            {
                folder.PageGroupName = DataConvert.ToString(dr[ResourceKeys.arkr()]);
                folder.PageGroupName = DataConvert.ToString(dr[ResourceKeys.arkr()]);
                folder.LayoutName = DataConvert.ToString(dr[ResourceKeys.arks()]);
                folder.ParamJson = DataConvert.ToString(dr[ResourceKeys.arkt()]);
                folder.QueryConditions = DataConvert.ToString(dr[ResourceKeys.arku()]);
                folder.SortFields = DataConvert.ToString(dr[ResourceKeys.arkv()]);
                folder.DataSourcePath = DataConvert.ToString(dr[ResourceKeys.arkw()]);
                folder.RemarkText = DataConvert.ToString(dr[ResourceKeys.arli()]);
                folder.DataSourceName = DataConvert.ToString(dr[ResourceKeys.arkx()]);
                folder.BindingName = DataConvert.ToString(dr[ResourceKeys.arky()]);
                folder.PageTitle2 = DataConvert.ToString(dr[ResourceKeys.arkz()]);
                folder.PageStyle = DataConvert.ToString(dr[ResourceKeys.arla()]);
                folder.PageScript = DataConvert.ToString(dr[ResourceKeys.arlb()]);
                folder.PageHeader = DataConvert.ToString(dr[ResourceKeys.arlc()]);
                folder.PageFooter = DataConvert.ToString(dr[ResourceKeys.arld()]);
                folder.CustomTemplate = DataConvert.ToString(dr[ResourceKeys.arle()]);
                folder.CustomStyle = DataConvert.ToString(dr[ResourceKeys.arlf()]);
                folder.CustomScript = DataConvert.ToString(dr[ResourceKeys.asir()]);
                folder.QueryLabel = DataConvert.ToString(dr[ResourceKeys.ardt()]);
                folder.DesignType = (DesignTypeEnum)DataConvert.ToInt32(dr[ResourceKeys.asis()]);
                folder.ViewCodeType = (ViewCodeTypeEnum)DataConvert.ToInt32(dr[ResourceKeys.asit()]);
                folder.GenerateType = (GenerateTypeEnum)DataConvert.ToInt32(dr[ResourceKeys.asiu()]);
                folder.SortIndex = DataConvert.ToInt32(dr[ResourceKeys.atgb()]);
                folder.PageCode2 = DataConvert.ToString(dr[ResourceKeys.aqjx()]);
                folder.TemplateName = DataConvert.ToString(dr[ResourceKeys.arlg()]);
                folder.TemplatePath = DataConvert.ToString(dr[ResourceKeys.arlh()]);
                // Controller path and name go through setters, as do the max-rows, row-filter,
                // SQL, preview, import and export values below.
                folder.SetControllerPath(DataConvert.ToString(dr[ResourceKeys.atgc()]));
                folder.SetControllerName(DataConvert.ToString(dr[ResourceKeys.atgd()]));
                folder.AppName = DataConvert.ToString(dr[ResourceKeys.apfn()]);
                folder.AppAlias = DataConvert.ToString(dr[ResourceKeys.atfp()]);
                folder.CategoryName = DataConvert.ToString(dr[ResourceKeys.atfq()]);
                folder.CategoryAlias = DataConvert.ToString(dr[ResourceKeys.atfr()]);
                // Four columns stay optional even inside the block. The two ignore-name flags
                // default to false, the controller path-space type defaults to enum value 0, and
                // the import template defaults to the ResourceKeys.ahpr() value.
                folder.AppIgnoreName = dr.Table.Columns.Contains(ResourceKeys.atfs()) ? DataConvert.ToBoolean(dr[ResourceKeys.atfs()]) : false;
                folder.CategoryIgnoreName = dr.Table.Columns.Contains(ResourceKeys.atft()) ? DataConvert.ToBoolean(dr[ResourceKeys.atft()]) : false;
                folder.ControllerPathSpaceType = (PathSpaceTypeEnum)(dr.Table.Columns.Contains(ResourceKeys.atge()) ? DataConvert.ToInt32(dr[ResourceKeys.atge()]) : 0);
                folder.ScriptType = DataConvert.ToInt32(dr[ResourceKeys.atgf()]);
                folder.ExtraText = DataConvert.ToString(dr[ResourceKeys.ares()]);
                folder.InitScript = DataConvert.ToString(dr[ResourceKeys.arlj()]);
                folder.OnLoadScript = DataConvert.ToString(dr[ResourceKeys.arlk()]);
                folder.AfterLoadScript = DataConvert.ToString(dr[ResourceKeys.atgg()]);
                // The asxj, asxl and asxn keys are the same ones the controller mapper uses for
                // sort level, execute script and validate script. Here they feed max rows, row
                // filter and SQL parameters.
                folder.SetMaxRows(DataConvert.ToInt32(dr[ResourceKeys.asxj()]));
                folder.SetRowFilter(DataConvert.ToString(dr[ResourceKeys.asxl()]));
                folder.SetSqlText(DataConvert.ToString(dr[ResourceKeys.asxm()]));
                folder.SetSqlParams(DataConvert.ToString(dr[ResourceKeys.asxn()]));
                folder.SetPreviewUrl(DataConvert.ToString(dr[ResourceKeys.atgh()]));
                folder.SetImportTemplate(dr.Table.Columns.Contains(ResourceKeys.atgi()) ? DataConvert.ToString(dr[ResourceKeys.atgi()]) : ResourceKeys.ahpr());
                folder.SetExportFileName(DataConvert.ToString(dr[ResourceKeys.atgj()]));
                
            }          
            // Returns the model even when the extended block was skipped. Callers may then get a
            // page with only the base and shared fields filled.
            return folder;
        }
      

        /// <summary>
        /// 最终过程，处理 Insert 命令的数据源填充
        /// </summary>
        protected override void CurrentInsertPara(IProvider db, SysFreePage obj)
        {            
            // Binds the seven keys listed in CurrentColumns, with IsSystem converted to an
            // integer. PageModelBase.AddParameters then adds the shared page parameters after
            // them.
            db.AddParameter(ResourceKeys.apls(), obj.Alias);
            db.AddParameter(ResourceKeys.asqy(), obj.Remark);            
            db.AddParameter(ResourceKeys.atfz(), obj.RouteKey);
            db.AddParameter(ResourceKeys.atga(), obj.FreeType);
            db.AddParameter(ResourceKeys.atfl(), DataConvert.ToInt32(obj.IsSystem));
            db.AddParameter(ResourceKeys.atgh(), obj.GetPreviewUrl());
            db.AddParameter(ResourceKeys.atgj(), obj.GetExportFileName());
            PageModelBase.AddParameters(db, obj);
        }

        /// <summary>
        /// 删除
        /// </summary>
        internal override bool DeleteCore(SysFreePage modelObj, ref StringBuilder sbrMsg)
        {
            // Delegates to BasicDALBase unchanged.
            return base.DeleteCore(modelObj, ref sbrMsg);
        }


        /// <summary>
        /// 最终过程，处理 Update 命令的数据源填充
        /// </summary>
        internal virtual bool Update7(SysFreePage modelObj, ref StringBuilder sbrMsg)
        {
            StringBuilder strSql;
            // Both the update SQL and the provider come from BaseUpdate. GetSqlParameter must run
            // on that same provider before ExecNonQuery. The method returns true only when at
            // least one row changed.
            IProvider db = BaseUpdate(BuildWhereClause(), ResourceKeys.aswt(), out strSql, ref sbrMsg);
            GetSqlParameter(db, modelObj);
            try
            {
                return db.ExecNonQuery(strSql.ToString()) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Binds the serial number under akhd, plus one parameter for each of the 35 keys in
        /// UpdateColumns, in a different order from that list. Adding a column to one list needs a
        /// matching entry in the other.
        /// </summary>
        private void GetSqlParameter(IProvider db, SysFreePage t)
        {
            db.AddParameter(ResourceKeys.akhd(), t.SerialNo);
            db.AddParameter(ResourceKeys.atgb(), t.SortIndex);
            db.AddParameter(ResourceKeys.aqjx(), t.PageCode2);
            db.AddParameter(ResourceKeys.arkr(), t.PageGroupName);
            db.AddParameter(ResourceKeys.arks(), t.LayoutName);
            db.AddParameter(ResourceKeys.arkt(), t.ParamJson);
            db.AddParameter(ResourceKeys.arku(), t.QueryConditions);
            db.AddParameter(ResourceKeys.arkv(), t.SortFields);
            db.AddParameter(ResourceKeys.arli(), t.RemarkText);
            db.AddParameter(ResourceKeys.arkw(), t.DataSourcePath);
            db.AddParameter(ResourceKeys.arkx(), t.DataSourceName);
            db.AddParameter(ResourceKeys.arky(), t.BindingName);
            db.AddParameter(ResourceKeys.arkz(), t.PageTitle2);
            db.AddParameter(ResourceKeys.arla(), t.PageStyle);
            db.AddParameter(ResourceKeys.arlb(), t.PageScript);
            db.AddParameter(ResourceKeys.arlc(), t.PageHeader);
            db.AddParameter(ResourceKeys.arld(), t.PageFooter);
            db.AddParameter(ResourceKeys.arle(), t.CustomTemplate);
            db.AddParameter(ResourceKeys.asir(), t.CustomScript);
            db.AddParameter(ResourceKeys.asis(), t.DesignType);
            db.AddParameter(ResourceKeys.ardt(), t.QueryLabel);
            db.AddParameter(ResourceKeys.asit(), t.ViewCodeType);
            db.AddParameter(ResourceKeys.asiu(), t.GenerateType);
            db.AddParameter(ResourceKeys.arlg(), t.TemplateName);
            db.AddParameter(ResourceKeys.arlh(), t.TemplatePath);
            db.AddParameter(ResourceKeys.arlf(), t.CustomStyle);
            db.AddParameter(ResourceKeys.atgf(), t.ScriptType);
            db.AddParameter(ResourceKeys.ares(), t.ExtraText);
            db.AddParameter(ResourceKeys.arlj(), t.InitScript);
            db.AddParameter(ResourceKeys.arlk(), t.OnLoadScript);
            db.AddParameter(ResourceKeys.atgg(), t.AfterLoadScript);
            // These four values, and the import template below, are taken through getter methods
            // that pair with the setters CurrentCreateModel uses.
            db.AddParameter(ResourceKeys.asxj(), t.GetMaxRows());
            db.AddParameter(ResourceKeys.asxl(), t.GetRowFilter());
            db.AddParameter(ResourceKeys.asxm(), t.GetSqlText());
            db.AddParameter(ResourceKeys.asxn(), t.GetSqlParams());
            db.AddParameter(ResourceKeys.atgi(), t.GetImportTemplate());
        }
        /// <summary>
        /// 最终过程，处理 Update 命令的数据源填充
        /// </summary>
        protected string[] UpdateColumns()
        {
            // The 35 columns covered by Update7's string; each must be matched by a parameter in
            // GetSqlParameter.
            return new[] {
            ResourceKeys.arkr(),
            ResourceKeys.arks(),
            ResourceKeys.arkt(),
            ResourceKeys.arku(),
            ResourceKeys.arkv(),
            ResourceKeys.arli(),
            ResourceKeys.arkw(),
            ResourceKeys.arkx(),
            ResourceKeys.arky(),
            ResourceKeys.arkz(),
            ResourceKeys.arla(),
            ResourceKeys.arlb(),
            ResourceKeys.arlc(),
            ResourceKeys.arld(),
            ResourceKeys.arle(),
            ResourceKeys.asir(),
            ResourceKeys.asiu(),
            ResourceKeys.atgb(),
            ResourceKeys.aqjx(),
            ResourceKeys.arlg(),
            ResourceKeys.arlh(),
            ResourceKeys.atgg(),
            ResourceKeys.atgf(),
            ResourceKeys.ares(),
            ResourceKeys.arlj(),
            ResourceKeys.arlk(),
            ResourceKeys.asxj(),
            ResourceKeys.asxl(),
            ResourceKeys.asxm(),
            ResourceKeys.asxn(),
            ResourceKeys.asis(),
            ResourceKeys.ardt(),
            ResourceKeys.asit(),
            ResourceKeys.arlf(),
            ResourceKeys.atgi()
            };
        }

        /// <summary>
        /// 最终过程，处理 Update 命令的数据源填充
        /// </summary>
        protected string BuildWhereClause()
        {
            // The builder matches the one in SysFreeControllerDAL: aiym goes before the first
            // column and aixa before each later one, and each column is written as column + aswp +
            // column. With these 35 columns the result holds one aiym, 34 aixa separators and 35
            // column pairs.
            StringBuilder sqlPara = new StringBuilder();
            bool isFirst = true;
            foreach (string column in UpdateColumns())
            {
                if (isFirst)
                {
                    sqlPara.Append(ResourceKeys.aiym());
                    isFirst = false;
                }
                else
                {
                    sqlPara.Append(ResourceKeys.aixa());
                }
                sqlPara.Append(column);
                sqlPara.Append(ResourceKeys.aswp());
                sqlPara.Append(column);
            }
            return sqlPara.ToString();
        }

        /// <summary>
        /// 基本列
        /// </summary>
        protected override string[] CurrentColumns
        {
            get {
                // PageModelBase.AppendColumns2 extends these seven page keys with the shared page
                // columns. The result must agree with what CurrentInsertPara binds.
                return PageModelBase.AppendColumns2(new[] {
                ResourceKeys.apls(),
                ResourceKeys.asqy(),
                ResourceKeys.atfl(),
                ResourceKeys.atfz(),
                ResourceKeys.atga(),
                ResourceKeys.atgh(),
                ResourceKeys.atgj()
                });
            }
        }

        /// <summary>
        /// 表名
        /// </summary>
        protected override string TableName { get { return ResourceKeys.anbp(); } }

        /// <summary>
        /// Shared base SQL text for every select below; each list or table query adds its own
        /// filter and then the atgm suffix key.
        /// </summary>
        private string GetAllSql = ResourceKeys.atgp();
        #region 查询方法
        public override bool SelectBySNO(SysFreePage inObj, out SysFreePage outObj, ref StringBuilder sbrMsg)
        {
            
            // The atgk suffix, with the serial number bound under akhd, selects the page.
            StringBuilder sbrSql = new StringBuilder();
            sbrSql.Append(GetAllSql);
            sbrSql.Append(ResourceKeys.atgk());
            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            db.AddParameter(ResourceKeys.akhd(), inObj.SerialNo);
            try
            {
                // Only the first row is mapped and returned. No rows gives null and false, and
                // query exceptions are rethrown.
                foreach (DataRow dr in db.ExecDataSet(sbrSql.ToString()).Tables[0].Rows)
                {
                    outObj = this.CreateModel(dr);
                    return true;
                }
                outObj = null;
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the atgl suffix and binds Name under ajsv; otherwise identical to SelectBySNO.
        /// </summary>
        public override bool SelectByName(SysFreePage inObj, out SysFreePage outObj, ref StringBuilder sbrMsg)
        {
            
            StringBuilder sbrSql = new StringBuilder();
            sbrSql.Append(GetAllSql);
            sbrSql.Append(ResourceKeys.atgl());
            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            db.AddParameter(ResourceKeys.ajsv(), inObj.Name);
            try
            {
                foreach (DataRow dr in db.ExecDataSet(sbrSql.ToString()).Tables[0].Rows)
                {
                    outObj = this.CreateModel(dr);
                    return true;
                }
                outObj = null;
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public override bool SelectDataTable(out DataTable dt, ref StringBuilder sbrMsg)
        {
            
            StringBuilder sbrSql = new StringBuilder();
            sbrSql.Append(GetAllSql);
            sbrSql.Append(ResourceKeys.atgm());
            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            try
            {
                // Returns the first table with the atgm suffix applied, without building models.
                dt = db.ExecDataSet(sbrSql.ToString()).Tables[0];
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        internal bool SelectListByAppNO(string SqlWhere, string FreeAppSNO, out List<SysFreePage> outList, ref StringBuilder sbrMsg)
        {
            outList = new List<SysFreePage>();
            
            StringBuilder sbrSql = new StringBuilder();
            sbrSql.Append(GetAllSql);
            // The atgn filter is always applied, and FreeAppSNO is bound under asij even when null
            // or empty. SysFreeControllerDAL.SelectListByAppNO instead skips its filter for empty
            // input.
            sbrSql.Append(ResourceKeys.atgn());
            sbrSql.Append(ResourceKeys.atgm());
            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            db.AddParameter(ResourceKeys.asij(), FreeAppSNO);
            try
            {
                foreach (DataRow dr in db.ExecDataSet(sbrSql.ToString()).Tables[0].Rows)
                {
                    SysFreePage folder = this.CreateModel(dr);
                    outList.Add(folder);
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The atgo filter binds FreeControllerSNO under atfz, the same key CurrentCreateModel uses
        /// to read RouteKey.
        /// </summary>
        internal bool SelectListByAlias(out List<SysFreePage> outList, string FreeControllerSNO, ref StringBuilder sbrMsg)
        {
            outList = new List<SysFreePage>();

            StringBuilder sbrSql = new StringBuilder();
            sbrSql.Append(GetAllSql);
            sbrSql.Append(ResourceKeys.atgo());
            sbrSql.Append(ResourceKeys.atgm());
            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            db.AddParameter(ResourceKeys.atfz(), FreeControllerSNO);
            try
            {
                foreach (DataRow dr in db.ExecDataSet(sbrSql.ToString()).Tables[0].Rows)
                {
                    SysFreePage folder = this.CreateModel(dr);
                    outList.Add(folder);
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        public override bool SelectList(out List<SysFreePage> outList, ref StringBuilder sbrMsg)
        {
            // outList starts empty, so a query with no rows yields an empty list and true. Each
            // row goes through CreateModel.
            outList = new List<SysFreePage>();
            
            StringBuilder sbrSql = new StringBuilder();
            sbrSql.Append(GetAllSql);
            sbrSql.Append(ResourceKeys.atgm());
            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            try
            {
                foreach (DataRow dr in db.ExecDataSet(sbrSql.ToString()).Tables[0].Rows)
                {
                    SysFreePage folder = this.CreateModel(dr);
                    outList.Add(folder);
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
