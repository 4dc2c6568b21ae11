/*
 * Maps rows of one settings table to SysSetTable models and maps models back to provider
 * parameters, on top of BasicDALBase. Reads append a filter fragment to SELECT_BASE_SQL, run it on
 * the primary database and turn each row into a model through CreateModel. The columns fall into
 * two groups that are written separately. CurrentColumns and CurrentInsertPara cover the first
 * group. UpdateColumns, BuildUpdateSql and CurrentItemPara cover the second group, which Update9
 * writes, so each pair of lists must name the same keys. Deleting chains the base delete with a
 * named alter statement on the primary database.
 */
using QuanoTec.Framework.ADO;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using QuanoTec.Sys.DAL;
using QuanoTec.Util.Com;
namespace DataAccess2
{
    /// <summary>
    /// SysSetTableDal 是数据访问层，此层关联数据库的各种操作方法
    /// </summary>
    internal class SysSetTableDal:BasicDALBase<SysSetTable>
    {
        /// <summary>
        /// Base query text read from a resource key. Each select method appends its own filter or
        /// ordering fragment to it, so every fragment must be valid when placed straight after this
        /// text.
        /// </summary>
        string SELECT_BASE_SQL = Core2.ResourceKeys.auck();

        #region 新增查询列属性
        /// <summary>
        /// Turns one result row into a model. Alias, DbSNO, Remark, IsSystem, PhysicalName and
        /// EntityType are read without a check, so a row lacking any of them throws. Every other
        /// column is first tested with Columns.Contains and falls back to ahpr(), to 0 for the
        /// version, or to 1 for CustomType. This lets narrower result sets still map.
        /// </summary>
        protected override SysSetTable CurrentCreateModel(DataRow dr)
        {
            SysSetTable m = new SysSetTable
            {
                Alias = DataConvert.ToString(dr[Core2.ResourceKeys.apls()]),
                DbSNO = DataConvert.ToString(dr[Core2.ResourceKeys.atgj()]),
                Remark = DataConvert.ToString(dr[Core2.ResourceKeys.asqy()]),
                IsSystem = DataConvert.ToBoolean(dr[Core2.ResourceKeys.atfl()]),
                DbName = dr.Table.Columns.Contains(Core2.ResourceKeys.auca()) ? DataConvert.ToString(dr[Core2.ResourceKeys.auca()]) : Core2.ResourceKeys.ahpr(),
                PhysicalName = DataConvert.ToString(dr[Core2.ResourceKeys.atww()]),
                EntityType = (EntityTableType)DataConvert.ToInt32(dr[Core2.ResourceKeys.aucb()]),
                SourceSchema = dr.Table.Columns.Contains(Core2.ResourceKeys.ares()) ? DataConvert.ToString(dr[Core2.ResourceKeys.ares()]) : Core2.ResourceKeys.ahpr(),
                SourceKind = dr.Table.Columns.Contains(Core2.ResourceKeys.aric()) ? DataConvert.ToString(dr[Core2.ResourceKeys.aric()]) : Core2.ResourceKeys.ahpr(),
                SourceOwner = dr.Table.Columns.Contains(Core2.ResourceKeys.arid()) ? DataConvert.ToString(dr[Core2.ResourceKeys.arid()]) : Core2.ResourceKeys.ahpr(),
                SourceRegion = dr.Table.Columns.Contains(Core2.ResourceKeys.arie()) ? DataConvert.ToString(dr[Core2.ResourceKeys.arie()]) : Core2.ResourceKeys.ahpr(),
                SourceScope = dr.Table.Columns.Contains(Core2.ResourceKeys.arif()) ? DataConvert.ToString(dr[Core2.ResourceKeys.arif()]) : Core2.ResourceKeys.ahpr(),
                ListLabel = dr.Table.Columns.Contains(Core2.ResourceKeys.arig()) ? DataConvert.ToString(dr[Core2.ResourceKeys.arig()]) : Core2.ResourceKeys.ahpr(),
                ListTitle = dr.Table.Columns.Contains(Core2.ResourceKeys.arih()) ? DataConvert.ToString(dr[Core2.ResourceKeys.arih()]) : Core2.ResourceKeys.ahpr(),
                ListHint = dr.Table.Columns.Contains(Core2.ResourceKeys.arii()) ? DataConvert.ToString(dr[Core2.ResourceKeys.arii()]) : Core2.ResourceKeys.ahpr(),
                FormLabel = dr.Table.Columns.Contains(Core2.ResourceKeys.arij()) ? DataConvert.ToString(dr[Core2.ResourceKeys.arij()]) : Core2.ResourceKeys.ahpr(),
                FormTitle = dr.Table.Columns.Contains(Core2.ResourceKeys.arik()) ? DataConvert.ToString(dr[Core2.ResourceKeys.arik()]) : Core2.ResourceKeys.ahpr(),
                FormHint = dr.Table.Columns.Contains(Core2.ResourceKeys.aril()) ? DataConvert.ToString(dr[Core2.ResourceKeys.aril()]) : Core2.ResourceKeys.ahpr(),
                DetailLabel = dr.Table.Columns.Contains(Core2.ResourceKeys.arim()) ? DataConvert.ToString(dr[Core2.ResourceKeys.arim()]) : Core2.ResourceKeys.ahpr(),
                DetailTitle = dr.Table.Columns.Contains(Core2.ResourceKeys.arin()) ? DataConvert.ToString(dr[Core2.ResourceKeys.arin()]) : Core2.ResourceKeys.ahpr(),
                DetailHint = dr.Table.Columns.Contains(Core2.ResourceKeys.ario()) ? DataConvert.ToString(dr[Core2.ResourceKeys.ario()]) : Core2.ResourceKeys.ahpr(),
                HelpText = dr.Table.Columns.Contains(Core2.ResourceKeys.arip()) ? DataConvert.ToString(dr[Core2.ResourceKeys.arip()]) : Core2.ResourceKeys.ahpr()
            };
            // The version falls back to 0 when the result set has no version column.
            m.SetVersion(dr.Table.Columns.Contains(Core2.ResourceKeys.asxj()) ? DataConvert.ToInt32(dr[Core2.ResourceKeys.asxj()]) : 0);
            m.SetConnectionName(dr.Table.Columns.Contains(Core2.ResourceKeys.asxl()) ? DataConvert.ToString(dr[Core2.ResourceKeys.asxl()]) : Core2.ResourceKeys.ahpr());
            m.SetConnectionKey(dr.Table.Columns.Contains(Core2.ResourceKeys.asxm()) ? DataConvert.ToString(dr[Core2.ResourceKeys.asxm()]) : Core2.ResourceKeys.ahpr());
            m.SetConnectionUrl(dr.Table.Columns.Contains(Core2.ResourceKeys.asxn()) ? DataConvert.ToString(dr[Core2.ResourceKeys.asxn()]) : Core2.ResourceKeys.ahpr());
            m.ViewOwner = dr.Table.Columns.Contains(Core2.ResourceKeys.arir()) ? DataConvert.ToString(dr[Core2.ResourceKeys.arir()]) : Core2.ResourceKeys.ahpr();
            m.ViewSchema = dr.Table.Columns.Contains(Core2.ResourceKeys.ariq()) ? DataConvert.ToString(dr[Core2.ResourceKeys.ariq()]) : Core2.ResourceKeys.ahpr();
            m.ViewName = dr.Table.Columns.Contains(Core2.ResourceKeys.atwy()) ? DataConvert.ToString(dr[Core2.ResourceKeys.atwy()]) : Core2.ResourceKeys.ahpr();
            // When the column is absent, CustomType becomes the enum value whose number is 1.
            m.CustomType = (TableCustomType)(dr.Table.Columns.Contains(Core2.ResourceKeys.atxb()) ? DataConvert.ToInt32(dr[Core2.ResourceKeys.atxb()]) : 1);
            m.SetInsertScript(dr.Table.Columns.Contains(Core2.ResourceKeys.aris()) ? DataConvert.ToString(dr[Core2.ResourceKeys.aris()]) : Core2.ResourceKeys.ahpr());
            m.SetUpdateScript(dr.Table.Columns.Contains(Core2.ResourceKeys.arit()) ? DataConvert.ToString(dr[Core2.ResourceKeys.arit()]) : Core2.ResourceKeys.ahpr());
            m.SetDeleteScript(dr.Table.Columns.Contains(Core2.ResourceKeys.ariu()) ? DataConvert.ToString(dr[Core2.ResourceKeys.ariu()]) : Core2.ResourceKeys.ahpr());
            m.SetSelectScript(dr.Table.Columns.Contains(Core2.ResourceKeys.ariv()) ? DataConvert.ToString(dr[Core2.ResourceKeys.ariv()]) : Core2.ResourceKeys.ahpr());
            m.SetDataScript(dr.Table.Columns.Contains(Core2.ResourceKeys.atkp()) ? DataConvert.ToString(dr[Core2.ResourceKeys.atkp()]) : Core2.ResourceKeys.ahpr());
            m.SourceCode = dr.Table.Columns.Contains(Core2.ResourceKeys.asij()) ? DataConvert.ToString(dr[Core2.ResourceKeys.asij()]) : Core2.ResourceKeys.ahpr();
            m.SourceName = dr.Table.Columns.Contains(Core2.ResourceKeys.aqar()) ? DataConvert.ToString(dr[Core2.ResourceKeys.aqar()]) : Core2.ResourceKeys.ahpr();
            m.ExtraCode = dr.Table.Columns.Contains(Core2.ResourceKeys.arib()) ? DataConvert.ToString(dr[Core2.ResourceKeys.arib()]) : Core2.ResourceKeys.ahpr();
            m.SetPageTitle(dr.Table.Columns.Contains(Core2.ResourceKeys.atfd()) ? DataConvert.ToString(dr[Core2.ResourceKeys.atfd()]) : Core2.ResourceKeys.ahpr());
            m.SetPageHeader(dr.Table.Columns.Contains(Core2.ResourceKeys.aucc()) ? DataConvert.ToString(dr[Core2.ResourceKeys.aucc()]) : Core2.ResourceKeys.ahpr());
            m.SetPageFooter(dr.Table.Columns.Contains(Core2.ResourceKeys.aucd()) ? DataConvert.ToString(dr[Core2.ResourceKeys.aucd()]) : Core2.ResourceKeys.ahpr());
            // The reference returned by FillFromRow replaces m, so every later step works on that
            // returned object.
            m = PackageRemarkModelBase.FillFromRow(m, dr);
            // Only the first of the three SQL columns is tested. If auce() is present, then aucf()
            // and aucg() must also be present, or the indexer throws.
            if (dr.Table.Columns.Contains(Core2.ResourceKeys.auce()))
            {
                m.SetSqlText(DataConvert.ToString(dr[Core2.ResourceKeys.auce()]));
                m.SetSqlFilter(DataConvert.ToString(dr[Core2.ResourceKeys.aucf()]));
                m.SetSqlOrder(DataConvert.ToString(dr[Core2.ResourceKeys.aucg()]));
            }

            // When the column is absent, the provider type keeps whatever value the model already
            // had.
            if (dr.Table.Columns.Contains(Core2.ResourceKeys.auaa()))
            {
                m.SetProviderType(DataConvert.ToInt(dr[Core2.ResourceKeys.auaa()]));
            }

            // string.Equals compares ordinally and returns false for a null DbSNO. This runs last,
            // so for a matching DbSNO the primary database name overrides whatever DbName the row
            // held.
            if (Core2.ResourceKeys.aljy().Equals(m.DbSNO))
            {
                m.DbName = AppEnvironment.PRIMARY_DB.Name;
            }
            return m;
        }

        /// <summary>
        /// Binds the parameters for the first column group: the package remark parameters, then the
        /// same 15 keys that CurrentColumns lists. Columns from the UpdateColumns group are not
        /// bound here.
        /// </summary>
        protected override void CurrentInsertPara(IProvider db, SysSetTable obj)
        {
            //增加插入的列
            PackageRemarkModelBase.AddParameters(db, obj);
            db.AddParameter(Core2.ResourceKeys.apls(), obj.Alias);
            db.AddParameter(Core2.ResourceKeys.atgj(), obj.DbSNO);
            db.AddParameter(Core2.ResourceKeys.asqy(), obj.Remark);
            // The flag is passed as an integer rather than as a bool.
            db.AddParameter(Core2.ResourceKeys.atfl(), DataConvert.ToInt32(obj.IsSystem));
            db.AddParameter(Core2.ResourceKeys.asij(), obj.SourceCode);
            db.AddParameter(Core2.ResourceKeys.aqar(), obj.SourceName);
            db.AddParameter(Core2.ResourceKeys.atww(), obj.PhysicalName);
            // The enum is passed as-is, unlike CustomType below, which is cast to int first; how
            // the enum is sent depends on the IProvider in use.
            db.AddParameter(Core2.ResourceKeys.aucb(), obj.EntityType);

            db.AddParameter(Core2.ResourceKeys.asxj(), obj.GetVersion());
            db.AddParameter(Core2.ResourceKeys.asxl(), obj.GetConnectionName());
            db.AddParameter(Core2.ResourceKeys.asxm(), obj.GetConnectionKey());
            db.AddParameter(Core2.ResourceKeys.asxn(), obj.GetConnectionUrl());

            // Of the five scripts, only the update script belongs to this group; the other four
            // are bound in CurrentItemPara.
            db.AddParameter(Core2.ResourceKeys.arit(), obj.GetUpdateScript());

            db.AddParameter(Core2.ResourceKeys.atwy(), obj.ViewName);
            db.AddParameter(Core2.ResourceKeys.atxb(), (int)obj.CustomType);
        }

        /// <summary>
        /// Binds the serial number plus one parameter for every key in UpdateColumns, 30 parameters
        /// in total. The names match those that BuildUpdateSql writes into the SET text, so a key
        /// added to UpdateColumns needs a matching line here.
        /// </summary>
        private void CurrentItemPara(IProvider db,SysSetTable sst)
        {
            // Uses the same key that SelectBySNO binds for the serial number.
            db.AddParameter(Core2.ResourceKeys.akhd(), sst.SerialNo);

            db.AddParameter(Core2.ResourceKeys.ares(), sst.SourceSchema);
            db.AddParameter(Core2.ResourceKeys.aric(), sst.SourceKind);
            db.AddParameter(Core2.ResourceKeys.arid(), sst.SourceOwner);
            db.AddParameter(Core2.ResourceKeys.arie(), sst.SourceRegion);
            db.AddParameter(Core2.ResourceKeys.arif(), sst.SourceScope);
            db.AddParameter(Core2.ResourceKeys.arib(), sst.ExtraCode);
            db.AddParameter(Core2.ResourceKeys.arig(), sst.ListLabel);
            db.AddParameter(Core2.ResourceKeys.arih(), sst.ListTitle);
            db.AddParameter(Core2.ResourceKeys.arii(), sst.ListHint);
            db.AddParameter(Core2.ResourceKeys.arij(), sst.FormLabel);
            db.AddParameter(Core2.ResourceKeys.arik(), sst.FormTitle);
            db.AddParameter(Core2.ResourceKeys.aril(), sst.FormHint);
            db.AddParameter(Core2.ResourceKeys.arim(), sst.DetailLabel);
            db.AddParameter(Core2.ResourceKeys.arin(), sst.DetailTitle);
            db.AddParameter(Core2.ResourceKeys.ario(), sst.DetailHint);
            db.AddParameter(Core2.ResourceKeys.arip(), sst.HelpText);
            db.AddParameter(Core2.ResourceKeys.arir(), sst.ViewOwner);
            db.AddParameter(Core2.ResourceKeys.ariq(), sst.ViewSchema);

            db.AddParameter(Core2.ResourceKeys.aris(), sst.GetInsertScript());
            db.AddParameter(Core2.ResourceKeys.ariu(), sst.GetDeleteScript());
            db.AddParameter(Core2.ResourceKeys.ariv(), sst.GetSelectScript());
            db.AddParameter(Core2.ResourceKeys.atkp(), sst.GetDataScript());
            db.AddParameter(Core2.ResourceKeys.atfd(), sst.GetPageTitle());
            db.AddParameter(Core2.ResourceKeys.aucc(), sst.GetPageHeader());
            db.AddParameter(Core2.ResourceKeys.aucd(), sst.GetPageFooter());

            // The provider type is the only non-string value in this group.
            db.AddParameter(Core2.ResourceKeys.auaa(), sst.GetProviderType());
            db.AddParameter(Core2.ResourceKeys.auce(), sst.GetSqlText());
            db.AddParameter(Core2.ResourceKeys.aucf(), sst.GetSqlFilter());
            db.AddParameter(Core2.ResourceKeys.aucg(), sst.GetSqlOrder());
        }

        #endregion

        /// <summary>
        /// Returns true when at least one string in the UpdateColumns group is neither null nor
        /// empty. The provider type is not checked, so a model whose only setting is a provider
        /// type yields false. A model with every one of these strings null or empty also yields
        /// false.
        /// </summary>
        internal bool HasAnyValue(SysSetTable sst)
        {
            return !(string.IsNullOrEmpty(sst.SourceSchema) && string.IsNullOrEmpty(sst.SourceKind) &&
                    string.IsNullOrEmpty(sst.SourceOwner) && string.IsNullOrEmpty(sst.SourceRegion) &&
                    string.IsNullOrEmpty(sst.SourceScope) && string.IsNullOrEmpty(sst.ExtraCode) &&
                    string.IsNullOrEmpty(sst.ListLabel) && string.IsNullOrEmpty(sst.ListTitle) &&
                    string.IsNullOrEmpty(sst.ListHint) && string.IsNullOrEmpty(sst.FormLabel) &&
                    string.IsNullOrEmpty(sst.FormTitle) && string.IsNullOrEmpty(sst.FormHint) &&
                    string.IsNullOrEmpty(sst.DetailLabel) && string.IsNullOrEmpty(sst.DetailTitle) &&
                    string.IsNullOrEmpty(sst.DetailHint) && string.IsNullOrEmpty(sst.HelpText) &&
                    string.IsNullOrEmpty(sst.ViewOwner) && string.IsNullOrEmpty(sst.ViewSchema) &&
                    string.IsNullOrEmpty(sst.GetInsertScript()) &&
                    string.IsNullOrEmpty(sst.GetDeleteScript()) && string.IsNullOrEmpty(sst.GetSelectScript()) &&
                    string.IsNullOrEmpty(sst.GetPageTitle()) && string.IsNullOrEmpty(sst.GetPageHeader()) &&
                    string.IsNullOrEmpty(sst.GetPageFooter()) && string.IsNullOrEmpty(sst.GetSqlText()) &&
                    string.IsNullOrEmpty(sst.GetSqlFilter()) && string.IsNullOrEmpty(sst.GetSqlOrder()) && string.IsNullOrEmpty(sst.GetDataScript()));
        }

        /// <summary>
        /// Returns false at once for a system table, without touching the database or sbrMsg.
        /// Otherwise it returns the result of the named alter statement run for sst.Name against
        /// the primary database.
        /// </summary>
        internal bool CanCreatePhysicalTable(SysSetTable sst, ref StringBuilder sbrMsg)
        {
            if (sst.IsSystem) //系统内部表不可操作
            {
                return false;
            }

            // sbrMsg is passed by ref, so any text the factory appends reaches the caller.
            return PhysicalFactory.ExecNamedAlterStatement(sst.Name, AppEnvironment.PRIMARY_DB, ref sbrMsg);
        }
        /// <summary>
        /// The &amp;&amp; short-circuits, so the alter statement runs only after the base delete
        /// reports success. For a system table, the method returns false even though the base
        /// delete has already run.
        /// </summary>
        internal override bool DeleteCore(SysSetTable sst, ref StringBuilder sbrMsg)
        {
            return base.DeleteCore(sst, ref sbrMsg) && CanCreatePhysicalTable(sst, ref sbrMsg);
        }
        /// <summary>
        /// Appends the serial-number filter, creates a new provider for this call and binds
        /// inObj.SerialNo. Only the first returned row is used and any further rows are ignored. No
        /// rows gives false with a null outObj. sbrMsg is never written.
        /// </summary>
        public override bool SelectBySNO(SysSetTable inObj, out SysSetTable outObj, ref StringBuilder sbrMsg)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(SELECT_BASE_SQL);
            sql.Append(Core2.ResourceKeys.auch());
            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            db.AddParameter(Core2.ResourceKeys.akhd(), inObj.SerialNo);
            try
            {
                DataSet ds = db.ExecDataSet(sql.ToString());
                // The return inside the loop makes this loop act as "take the first row, if any".
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    outObj = CreateModel(dr);
                    return true;
                }
                outObj = null;
                return false;
            }
            catch (Exception ex)
            {
                // Exceptions reach the caller; none are turned into a false result.
                throw ex;
            }
        }
        /// <summary>
        ///  通过Name获取一个系统表信息
        /// </summary>
        /// <returns></returns>
        public override bool SelectByName(SysSetTable inObj, out SysSetTable outObj, ref StringBuilder sbrMsg)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(SELECT_BASE_SQL);
            // Filters by name instead of serial number. Apart from that, this follows the same
            // first-row rule as SelectBySNO, including null and false when nothing matches.
            sql.Append(Core2.ResourceKeys.auci());
            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            // The name is bound under ajsv(), not under the serial-number key.
            db.AddParameter(Core2.ResourceKeys.ajsv(), inObj.Name);
            try
            {
                DataSet ds = db.ExecDataSet(sql.ToString());
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    outObj = CreateModel(dr);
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
        /// Uses the same aucj() suffix as SelectList but returns the raw first table. An empty
        /// table still returns true.
        /// </summary>
        public override bool SelectDataTable(out DataTable dt,ref StringBuilder sbrMsg)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(SELECT_BASE_SQL);
            sql.Append(Core2.ResourceKeys.aucj());

            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            try
            {
                // Assumes the query yields at least one table; Tables[0] throws otherwise.
                dt = db.ExecDataSet(sql.ToString()).Tables[0];
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The list is created before the query, so the out parameter always holds a list when the
        /// method returns normally. No rows gives an empty list and true.
        /// </summary>
        public override bool SelectList(out List<SysSetTable> outList, ref StringBuilder sbrMsg)
        {
            outList = new List<SysSetTable>();
            StringBuilder sql = new StringBuilder();
            sql.Append(SELECT_BASE_SQL);
            sql.Append(Core2.ResourceKeys.aucj());

            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            try
            {
                DataSet ds = db.ExecDataSet(sql.ToString());
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Each row goes through CreateModel, so the column fallbacks in
                    // CurrentCreateModel apply to every item.
                    SysSetTable m = CreateModel(dr);
                    outList.Add(m);
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Writes only the UpdateColumns group. BaseUpdate must run first because it supplies the
        /// provider and SQL that CurrentItemPara then fills. The method returns true only when at
        /// least one row is affected, so a serial number that matches no row returns false.
        /// </summary>
        internal virtual bool Update9(SysSetTable sst, ref StringBuilder sbr)
        {
            string items = BuildUpdateSql();
            StringBuilder sql = new StringBuilder();
            // The StringBuilder created just above is replaced by the one that BaseUpdate returns
            // through out.
            IProvider updatedb = BaseUpdate(items,Core2.ResourceKeys.aswt(), out sql, ref sbr);
            CurrentItemPara(updatedb, sst);
            try
            {
                // ExecNonQuery returns the affected-row count; zero maps to false.
                return updatedb.ExecNonQuery(sql.ToString()) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region 内部引用
        /// <summary>
        ///  需要更新的自定义列
        /// </summary>
        /// <returns></returns>
        protected string[] UpdateColumns()
        {
            // This order sets the order of assignments in the SET text. It must hold exactly the
            // keys bound by CurrentItemPara, 29 in all, and none of the keys in CurrentColumns.
            return new string[]{Core2.ResourceKeys.ares(),  Core2.ResourceKeys.aric(),  Core2.ResourceKeys.arid(),  Core2.ResourceKeys.arie(),
                Core2.ResourceKeys.arif(), Core2.ResourceKeys.arir(), Core2.ResourceKeys.ariq(), Core2.ResourceKeys.arib(), Core2.ResourceKeys.aris(),Core2.ResourceKeys.auaa(),
                Core2.ResourceKeys.auce(),Core2.ResourceKeys.aucf(),Core2.ResourceKeys.aucg(),

              Core2.ResourceKeys.ariu(),Core2.ResourceKeys.ariv(),Core2.ResourceKeys.atkp(),Core2.ResourceKeys.atfd(),Core2.ResourceKeys.aucc(),Core2.ResourceKeys.aucd(),

                Core2.ResourceKeys.arig(),  Core2.ResourceKeys.arih(),  Core2.ResourceKeys.arii(),  Core2.ResourceKeys.arij(),
                Core2.ResourceKeys.arik(), Core2.ResourceKeys.aril(),  Core2.ResourceKeys.arim(),  Core2.ResourceKeys.arin(), Core2.ResourceKeys.ario(),  Core2.ResourceKeys.arip()};
        }
        /// <summary>
        /// Builds the SET text from UpdateColumns. Each entry is preceded by aiym() the first time
        /// and aixa() after that, then written as column, aswp(), column. Each column and its
        /// parameter therefore share one name. For columns c1 and c2 the result is
        /// aiym()+c1+aswp()+c1+aixa()+c2+aswp()+c2.
        /// </summary>
        protected string BuildUpdateSql()
        {
            StringBuilder rs = new StringBuilder();
            bool isFirst = true;
            foreach (string str in UpdateColumns())
            {
                if (isFirst)
                {
                    // The first entry gets a different lead-in from every later one.
                    rs.Append(Core2.ResourceKeys.aiym());
                    isFirst = false;
                }
                else
                {
                    // aixa() separates each entry from the one before it.
                    rs.Append(Core2.ResourceKeys.aixa());
                }
                rs.Append(str);
                // The same key follows aswp() again, so the provider parameter must be bound under
                // that exact column name.
                rs.Append(Core2.ResourceKeys.aswp());
                rs.Append(str);
            }
            return rs.ToString();
        }
        /// <summary>
        /// Appends the 15 first-group keys to the package remark columns. The keys must match the
        /// parameters bound by CurrentInsertPara.
        /// </summary>
        protected override string[] CurrentColumns
        {
            get
            {
                return PackageRemarkModelBase.AppendColumns(new string[]{Core2.ResourceKeys.apls(), Core2.ResourceKeys.atgj(),Core2.ResourceKeys.asqy(), Core2.ResourceKeys.atfl(),
                 Core2.ResourceKeys.asxj(),Core2.ResourceKeys.atxb(),Core2.ResourceKeys.atwy(),
                 Core2.ResourceKeys.arit(),
                 Core2.ResourceKeys.asxl(), Core2.ResourceKeys.asxm(), Core2.ResourceKeys.asxn(),
                 Core2.ResourceKeys.atww(),Core2.ResourceKeys.aucb(),Core2.ResourceKeys.asij(),
                 Core2.ResourceKeys.aqar()
                });
            }
        }
        protected override string TableName
        {
            // The table name also comes from a resource key.
            get { return Core2.ResourceKeys.ancd(); }
        }

        #endregion
    }
}
