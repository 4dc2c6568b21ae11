/*
 * Maps the nested-relation table, in which each row holds a source code, a target and a relation
 * value, onto SysReportNested. FieldSourceSNO is read into ReportCode, FieldTargetSNO into
 * ReportName and FieldRelationSNO into ReportRemark. Every method filters on FieldSourceSNO, taken
 * from ReportCode or passed as a string. The methods delete the matching rows or fetch them as a
 * dictionary keyed by target, as a full list or as a raw DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using QuanoTec.Framework.ADO;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;

namespace DataAccess2
{

    /// <summary>
    /// SysReportNested的DAL类。
    /// </summary> 
    internal class SysReportNestedDAL : BasicDALBase<SysReportNested>
    {
        /// <summary>
        /// 生成Model。
        /// </summary>
        protected override SysReportNested CurrentCreateModel(DataRow dr)
        {
            // The same three column-to-property pairings are bound back in CurrentInsertPara and
            // listed in CurrentColumns, and all three places must change together.
            return new SysReportNested()
            {
                ReportCode = DataConvert.ToString(dr[BasicDALSql_SysReportNested.FieldSourceSNO]),
                ReportName = DataConvert.ToString(dr[BasicDALSql_SysReportNested.FieldTargetSNO]),
                ReportRemark = DataConvert.ToString(dr[BasicDALSql_SysReportNested.FieldRelationSNO]),
            };
        }

        /// <summary>
        /// 生成新增参数。
        /// </summary>
        protected override void CurrentInsertPara(IProvider db, SysReportNested obj)
        {
            db.AddParameter(BasicDALSql_SysReportNested.FieldSourceSNO, obj.ReportCode);
            db.AddParameter(BasicDALSql_SysReportNested.FieldTargetSNO, obj.ReportName);
            db.AddParameter(BasicDALSql_SysReportNested.FieldRelationSNO, obj.ReportRemark);
        }

        /// <summary>
        /// 按照源ID删除数据。
        /// </summary>
        /// <param name="p_SourceSNO">源ID</param>
        /// <param name="err">错误信息。</param>
        /// <returns>是否删除成功。</returns>
        internal bool Delete7(SysReportNested p_SourceSNO, ref StringBuilder err)
        {
            StringBuilder l_sql;
            // BaseDelete builds the statement with the DeleteBySourceSNO condition, and the source
            // parameter is taken from ReportCode. Returns true when at least one row was deleted
            // and false when none matched.
            IProvider l_db = BaseDelete(p_SourceSNO, BasicDALSql_SysReportNested.DeleteBySourceSNO, out l_sql, ref err);

            l_db.AddParameter(BasicDALSql_SysReportNested.FieldSourceSNO, p_SourceSNO.ReportCode);

            try
            {
                return l_db.ExecNonQuery(l_sql.ToString()) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据源sno得到关系列表。
        /// </summary>
        /// <param name="p_sql">查询model</param>
        /// <param name="p_Result">查询结果。字典类型，key为编号,value为关系数据。</param>
        /// <param name="err">错误消息。</param>
        /// <returns>操作是否成功。</returns>
        internal bool SelectToDictionary(SysReportNested p_sql, out Dictionary<string, SysReportNested> p_Result, ref StringBuilder err)
        {
            p_Result = new Dictionary<string, SysReportNested>();
            StringBuilder l_sql;
            // DeleteBySourceSNO serves as the select condition, the same one Delete7 uses, with
            // rows ordered by BASE_ORDER_BY.
            IProvider db = this.BaseSelect(this.CurrentSelectColumns, BasicDALSql_SysReportNested.DeleteBySourceSNO, this.BASE_ORDER_BY, out l_sql, ref err);

            db.AddParameter(BasicDALSql_SysReportNested.FieldSourceSNO, p_sql.ReportCode);
            try
            {
                foreach (DataRow dr in db.ExecDataSet(l_sql.ToString()).Tables[0].Rows)
                {
                    SysReportNested l_CurrModel = this.CreateModel(dr);
                    // The key comes from the target column, so each linked target is kept once;
                    // for a repeated target only the first row in BASE_ORDER_BY order is kept.
                    if (!p_Result.ContainsKey(l_CurrModel.ReportName))
                    {
                        p_Result.Add(l_CurrModel.ReportName, l_CurrModel);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据源编号得到关系列表。
        /// </summary>
        /// <param name="p_sql">查询model</param>
        /// <param name="p_Result">查询结果。List类型。</param>
        /// <param name="err">错误消息。</param>
        /// <returns>操作是否成功。</returns>
        internal bool SelectList4(SysReportNested p_sql, out List<SysReportNested> p_Result, ref StringBuilder err)
        {
            p_Result = new List<SysReportNested>();
            StringBuilder l_sql;
            // Runs the same query as SelectToDictionary, but keeps all rows, including those with
            // a repeated target, in BASE_ORDER_BY order.
            IProvider db = this.BaseSelect(this.CurrentSelectColumns, BasicDALSql_SysReportNested.DeleteBySourceSNO, this.BASE_ORDER_BY, out l_sql, ref err);

            db.AddParameter(BasicDALSql_SysReportNested.FieldSourceSNO, p_sql.ReportCode);
            try
            {
                foreach (DataRow dr in db.ExecDataSet(l_sql.ToString()).Tables[0].Rows)
                {
                    SysReportNested l_CurrModel = this.CreateModel(dr);
                    p_Result.Add(l_CurrModel);
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #region 获得数据表
        /// <summary>
        /// 按照编号获得数据表。
        /// </summary>
        /// <param name="p_xsNavSNO">编号</param>
        /// <param name="p_Result">结果集</param>
        /// <param name="err">错误</param>
        /// <returns>操作正确则返回True</returns>
        internal bool SelectTableByNo(string p_xsNavSNO, out DataTable p_Result, ref StringBuilder err)
        {
            // Delegates to the base SelectDataTableByXSNO with FieldSourceSNO as the key column,
            // and returns the raw rows instead of models.
            return base.SelectDataTableByXSNO(BasicDALSql_SysReportNested.FieldSourceSNO, p_xsNavSNO, out p_Result, ref err);
        }
        #endregion

        /// <summary>
        /// 字段列表。
        /// </summary>
        protected override string[] CurrentColumns
        {
            get
            {
                // The three columns are source, target and relation, in that order, and match the
                // fields read in CurrentCreateModel.
                return new string[] { BasicDALSql_SysReportNested.FieldSourceSNO, BasicDALSql_SysReportNested.FieldTargetSNO, BasicDALSql_SysReportNested.FieldRelationSNO };
            }
        }

        /// <summary>
        /// 表名。
        /// </summary>
        protected override string TableName { get { return BasicDALSql_SysReportNested.TableName; } }
    }
}
