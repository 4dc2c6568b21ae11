/*
 * Maps SysFreeController records between DataRow results and the model, and supplies the values
 * for the BasicDALBase insert, delete and update paths. The select methods build SQL by appending
 * a per-query suffix key to the shared GetAllSql text. They run it on a new primary-database
 * provider and turn rows into models through CreateModel, with CurrentCreateModel as the row
 * mapper. Inserts bind one parameter per key in CurrentColumns through CurrentInsertPara. Update6
 * takes its SQL from BaseUpdate and binds only the serial number and the controller key. Column
 * names, the table name and SQL fragments all come from ResourceKeys, so the keys used in mapping,
 * parameters and column lists must stay in step.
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
	internal class SysFreeControllerDAL: BasicDALBase<SysFreeController>
	{
        /// <summary>
        /// Model转换器
        /// </summary>
        protected override SysFreeController CurrentCreateModel(DataRow dr)
        {
            // Required columns are read with the DataRow indexer, which throws ArgumentException
            // if the result set lacks the column. Only the columns checked with Columns.Contains
            // further down are optional. Scripts and sort level are set through setter methods
            // rather than the initializer.
            SysFreeController folder = new SysFreeController()
            {
                Alias = DataConvert.ToString(dr[ResourceKeys.apls()]),
                AppNO = DataConvert.ToString(dr[ResourceKeys.asij()]),
                Remark = DataConvert.ToString(dr[ResourceKeys.asqy()]),
                IsSystem = DataConvert.ToBoolean(dr[ResourceKeys.atfl()]),
                PathSpaceType = (PathSpaceTypeEnum)DataConvert.ToInt32(dr[ResourceKeys.asiq()]),
            };
            folder.SetHeaderScript(DataConvert.ToString(dr[ResourceKeys.ares()]));
            folder.SetFooterScript(DataConvert.ToString(dr[ResourceKeys.atfm()]));
            folder.SetStartScript(DataConvert.ToString(dr[ResourceKeys.atfn()]));
            folder.SetEndScript(DataConvert.ToString(dr[ResourceKeys.atfo()]));
            folder.SetSortLevel(DataConvert.ToInt(dr[ResourceKeys.asxj()]));
            folder.SetExecuteScript(DataConvert.ToString(dr[ResourceKeys.asxl()]));
            folder.SetValidateScript(DataConvert.ToString(dr[ResourceKeys.asxn()]));
            // The native-script column is optional. When it is absent, NativeScript gets the
            // ResourceKeys.ahpr() value instead of the read throwing.
            folder.NativeScript = dr.Table.Columns.Contains(ResourceKeys.atfd()) ? DataConvert.ToString(dr[ResourceKeys.atfd()]) : ResourceKeys.ahpr();
            folder.Category = DataConvert.ToString(dr[ResourceKeys.aqar()]);

            // FillFromRow runs after the controller fields are set, and every later assignment
            // goes to the model it returns rather than to folder.
            var model = PackageRemarkModelBase.FillFromRow<SysFreeController>(folder, dr);

            // Each of these joined columns is copied only if the query returned it; otherwise the
            // property keeps whatever value the model already holds.
            if (dr.Table.Columns.Contains(ResourceKeys.arer()))
            {
                model.ControllerKey = DataConvert.ToString(dr[ResourceKeys.arer()]);
            }
            if (dr.Table.Columns.Contains(ResourceKeys.apfn()))
            {
                model.AppName = DataConvert.ToString(dr[ResourceKeys.apfn()]);
            }
            if (dr.Table.Columns.Contains(ResourceKeys.atfp()))
            {
                model.AppAlias = DataConvert.ToString(dr[ResourceKeys.atfp()]);
            }
            if (dr.Table.Columns.Contains(ResourceKeys.atfq()))
            {
                model.CategoryName = DataConvert.ToString(dr[ResourceKeys.atfq()]);
            }
            if (dr.Table.Columns.Contains(ResourceKeys.atfr()))
            {
                model.CategoryAlias = DataConvert.ToString(dr[ResourceKeys.atfr()]);
            }
            // The two ignore-name flags default to false when their columns are missing.
            model.AppIgnoreName = dr.Table.Columns.Contains(ResourceKeys.atfs()) ? DataConvert.ToBoolean(dr[ResourceKeys.atfs()]) : false;
            model.CategoryIgnoreName = dr.Table.Columns.Contains(ResourceKeys.atft()) ? DataConvert.ToBoolean(dr[ResourceKeys.atft()]) : false;
            return model;
        }
      
        /// <summary>
        /// 最终过程，处理 Insert 命令的数据源填充
        /// </summary>
        protected override void CurrentInsertPara(IProvider db, SysFreeController obj)
        {
            // The shared package/remark parameters are added before the controller's own. Each of
            // the 14 controller keys listed in CurrentColumns has a matching parameter below.
            PackageRemarkModelBase.AddParameters(db, obj);

            db.AddParameter(ResourceKeys.apls(), obj.Alias);
            db.AddParameter(ResourceKeys.asij(), obj.AppNO);
            db.AddParameter(ResourceKeys.asqy(), obj.Remark);
            // The enum and the flag are bound as integers: PathSpaceType by cast and IsSystem
            // through DataConvert.ToInt32. CurrentCreateModel reads them back with ToInt32 and
            // ToBoolean.
            db.AddParameter(ResourceKeys.asiq(), (int)obj.PathSpaceType);
            db.AddParameter(ResourceKeys.atfl(), DataConvert.ToInt32(obj.IsSystem));
            db.AddParameter(ResourceKeys.aqar(), obj.Category);
            db.AddParameter(ResourceKeys.ares(), obj.GetHeaderScript());
            db.AddParameter(ResourceKeys.atfd(), obj.NativeScript);
            db.AddParameter(ResourceKeys.atfm(), obj.GetFooterScript());
            db.AddParameter(ResourceKeys.atfn(), obj.GetStartScript());
            db.AddParameter(ResourceKeys.atfo(), obj.GetEndScript());
            db.AddParameter(ResourceKeys.asxj(), obj.GetSortLevel());
            db.AddParameter(ResourceKeys.asxl(), obj.GetExecuteScript());
            db.AddParameter(ResourceKeys.asxn(), obj.GetValidateScript());
        }

        /// <summary>
        /// 删除
        /// </summary>
        internal override bool DeleteCore(SysFreeController modelObj, ref StringBuilder sbrMsg)
        {
            // Adds no behaviour of its own; deletion is handled by BasicDALBase.
            return base.DeleteCore(modelObj, ref sbrMsg);
        }
        
        /// <summary>
        /// 最终过程，处理 Update 命令的数据源填充
        /// </summary>
        internal virtual bool Update6(SysFreeController modelObj, ref StringBuilder sbrMsg)
        {
            StringBuilder strSql;
            // BaseUpdate receives the string from BuildWhereClause plus the aswt key. It returns
            // the provider and hands back the SQL text through strSql, and parameters must be
            // added to that same provider before executing.
            IProvider db = BaseUpdate(BuildWhereClause(), ResourceKeys.aswt(), out strSql, ref sbrMsg);
            GetSqlParameter(db, modelObj);
            try
            {
                // Returns true only when at least one row was affected; zero affected rows gives
                // false rather than an exception.
                return db.ExecNonQuery(strSql.ToString()) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Binds the serial number under akhd, the same key SelectBySNO uses, and the controller
        /// key under arer, the only entry in UpdateColumns. Any key added to UpdateColumns needs a
        /// matching parameter here.
        /// </summary>
        private void GetSqlParameter(IProvider db, SysFreeController t)
        {
            db.AddParameter(ResourceKeys.akhd(), t.SerialNo);
            db.AddParameter(ResourceKeys.arer(), t.ControllerKey);
        }
        /// <summary>
        /// 最终过程，处理 Update 命令的数据源填充
        /// </summary>
        protected string[] UpdateColumns()
        {
            // Only the controller key column takes part in the string BuildWhereClause builds for
            // Update6.
            return new [] {
            ResourceKeys.arer()
            };
        }

        /// <summary>
        /// 最终过程，处理 Update 命令的数据源填充
        /// </summary>
        protected string BuildWhereClause()
        {
            // For each column it appends a separator, then the column, the aswp token and the
            // column again. The first separator is aiym and each later one is aixa. With the
            // single column X from UpdateColumns the result is aiym + X + aswp + X. Two columns A
            // and B would give aiym A aswp A aixa B aswp B, and an empty column list gives an
            // empty string.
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
        protected override string[] CurrentColumns {
            get
            { 
                // PackageRemarkModelBase.AppendColumns adds its shared columns to these 14
                // controller keys. The list must match the parameters that CurrentInsertPara
                // binds.
                return PackageRemarkModelBase.AppendColumns(new[] {
                ResourceKeys.apls(),
                ResourceKeys.asij(),
                ResourceKeys.ares(),
                ResourceKeys.atfd(),
                ResourceKeys.atfm(),
                ResourceKeys.atfn(),
                ResourceKeys.atfo(),
                ResourceKeys.asxj(),
                ResourceKeys.asxl(),
                ResourceKeys.asxn(),
                ResourceKeys.asqy(),
                ResourceKeys.atfl(),
                ResourceKeys.asiq(),
                ResourceKeys.aqar()});
            }
        }

        /// <summary>
        /// 表名
        /// </summary>
        protected override string TableName { get { return ResourceKeys.anbo(); } }
        /// <summary>
        /// Shared base SQL text; every select method appends a suffix key to it before running.
        /// </summary>
        private string GetAllSql = ResourceKeys.atfy();
        #region 查询方法
        public override bool SelectBySNO(SysFreeController inObj, out SysFreeController outObj, ref StringBuilder sbrMsg)
        {
            
            // The SQL is the base text plus the atfu suffix, with the serial number bound under
            // akhd.
            StringBuilder sbrSql = new StringBuilder();
            sbrSql.Append(GetAllSql);
            sbrSql.Append(ResourceKeys.atfu());
            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            db.AddParameter(ResourceKeys.akhd(), inObj.SerialNo);
            try
            {
                // The loop returns on the first row, so only one match is used even if several
                // rows come back. With no rows, outObj is null and the result is false. Exceptions
                // from the query are rethrown to the caller.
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
        /// Same flow as SelectBySNO, but it filters with the atfv suffix and binds the model's Name
        /// under ajsv.
        /// </summary>
        public override bool SelectByName(SysFreeController inObj, out SysFreeController outObj, ref StringBuilder sbrMsg)
        {
            
            StringBuilder sbrSql = new StringBuilder();
            sbrSql.Append(GetAllSql);
            sbrSql.Append(ResourceKeys.atfv());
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
            sbrSql.Append(ResourceKeys.atfw());
            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            try
            {
                // Returns the first table of the result set without mapping rows to models. The
                // result is true whenever the query does not throw.
                dt = db.ExecDataSet(sbrSql.ToString()).Tables[0];
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal bool SelectListByAppNO(string SqlWhere, string FreeControllerSNO, out List<SysFreeController> outList, ref StringBuilder sbrMsg)
        {
            outList = new List<SysFreeController>();
            
            StringBuilder sbrSql = new StringBuilder();
            sbrSql.Append(GetAllSql);
            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            // The filter suffix and its parameter are added only for a non-empty
            // FreeControllerSNO, which is bound under the AppNO column key asij. Null or empty
            // leaves the query unfiltered, so every row comes back.
            if (!string.IsNullOrEmpty(FreeControllerSNO)){ 
                sbrSql.Append(ResourceKeys.atfx());
                db.AddParameter(ResourceKeys.asij(), FreeControllerSNO);
            }
            // The atfw suffix is appended last in both cases, after any filter.
            sbrSql.Append(ResourceKeys.atfw());
            try
            {
                foreach (DataRow dr in db.ExecDataSet(sbrSql.ToString()).Tables[0].Rows)
                {
                    SysFreeController folder = this.CreateModel(dr);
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
        public override bool SelectList(out List<SysFreeController> outList, ref StringBuilder sbrMsg)
        {
            // outList is created before the query, so callers get an empty list rather than null
            // when no rows match. Each row is mapped through CreateModel.
            outList = new List<SysFreeController>();
            
            StringBuilder sbrSql = new StringBuilder();
            sbrSql.Append(GetAllSql);
            sbrSql.Append(ResourceKeys.atfw());
            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            try
            {
                foreach (DataRow dr in db.ExecDataSet(sbrSql.ToString()).Tables[0].Rows)
                {
                    SysFreeController folder = this.CreateModel(dr);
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
