/*
 * Maps rows of the business-type table to SysSetBusinessType models and back, using the
 * BasicDALBase helpers BaseSelect, BaseUpdate and CreateModel. CurrentCreateModel and
 * CurrentInsertPara are the two halves of that mapping, and CurrentColumns lists the same columns.
 * Both halves also pass through PackageRemarkModelBase, so the fields it handles are read and
 * bound alongside the ones listed here. The internal methods pick a WHERE fragment from
 * SysSetBusinessTypeSql constants and bind parameters on the IProvider they get back. They then
 * run the statement and turn each row of the first result table into a model. A null or empty
 * BusinessCode switches every code-based query or update to the WhereExist fragment, with no code
 * parameter bound.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using QuanoTec.Framework.ADO;
using QuanoTec.Sys.DAL;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;


namespace DataAccess2
{

    /// <summary>
    /// SysSetBusinessType的DAL类。
    /// </summary> 
    internal class BusinessTypeDAL : BasicDALBase<SysSetBusinessType>
    {
        /// <summary>
        /// 生成Model。
        /// </summary>
        protected override SysSetBusinessType CurrentCreateModel(DataRow dr)
        {
            // Builds the model from the row's own columns, then passes it and the same row to
            // PackageRemarkModelBase.FillFromRow, whose return value is the result. The integer
            // DataType column is cast to DbCommonDataType. The boolean IsEnabled5 is read from the
            // FieldIsSystem column, BusinessRemark from FieldS3 and BusinessLabel from FieldS2.
            // CurrentInsertPara and CurrentColumns use these same pairings, and all three must
            // change together.
            return PackageRemarkModelBase.FillFromRow(new SysSetBusinessType()
            {
                BusinessCode = DataConvert.ToString(dr[SysSetBusinessTypeSql.FieldSNO]),
                DataType = (DbCommonDataType)DataConvert.ToInt32(dr[SysSetBusinessTypeSql.FieldDataType]),
                Length = DataConvert.ToInt32(dr[SysSetBusinessTypeSql.FieldL]),
                Precision = DataConvert.ToInt32(dr[SysSetBusinessTypeSql.FieldP]),
                Scale = DataConvert.ToInt32(dr[SysSetBusinessTypeSql.FieldS]),
                BusinessName = DataConvert.ToString(dr[SysSetBusinessTypeSql.FieldName]),
                Remark = DataConvert.ToString(dr[SysSetBusinessTypeSql.FieldRemark]),
                IsEnabled5 = DataConvert.ToBoolean(dr[SysSetBusinessTypeSql.FieldIsSystem]),
                BusinessRemark = DataConvert.ToString(dr[SysSetBusinessTypeSql.FieldS3]),
                BusinessLabel = DataConvert.ToString(dr[SysSetBusinessTypeSql.FieldS2]),
                CanNull = DataConvert.ToBoolean(dr[SysSetBusinessTypeSql.FieldCanNull])
            }, dr);
        }

        /// <summary>
        /// 生成新增参数。
        /// </summary>
        protected override void CurrentInsertPara(IProvider db, SysSetBusinessType obj)
        {
            // PackageRemarkModelBase binds its own parameters first. Then each column read in
            // CurrentCreateModel is bound under the same column-name constant. DataType goes in as
            // its enum's int value, which CurrentCreateModel casts back.
            PackageRemarkModelBase.AddParameters(db, obj);
            db.AddParameter(SysSetBusinessTypeSql.FieldSNO, obj.BusinessCode);
            db.AddParameter(SysSetBusinessTypeSql.FieldDataType, (int)obj.DataType);
            // Booleans are stored as integers through DataConvert.ToInt32. For example, IsEnabled5
            // = true is written to the FieldIsSystem column, and CanNull to FieldCanNull, in the
            // same way.
            db.AddParameter(SysSetBusinessTypeSql.FieldIsSystem, DataConvert.ToInt32(obj.IsEnabled5));
            db.AddParameter(SysSetBusinessTypeSql.FieldL, obj.Length);
            db.AddParameter(SysSetBusinessTypeSql.FieldP, obj.Precision);
            db.AddParameter(SysSetBusinessTypeSql.FieldS, obj.Scale);
            db.AddParameter(SysSetBusinessTypeSql.FieldRemark, obj.Remark);
            db.AddParameter(SysSetBusinessTypeSql.FieldName, obj.BusinessName);
            db.AddParameter(SysSetBusinessTypeSql.FieldS3, obj.BusinessRemark);
            db.AddParameter(SysSetBusinessTypeSql.FieldS2, obj.BusinessLabel);
            db.AddParameter(SysSetBusinessTypeSql.FieldCanNull, DataConvert.ToInt32(obj.CanNull));
        }

        /// <summary>
        /// 根据subsys禁用。
        /// </summary>
        /// <param name="p_subSys"></param>
        /// <param name="err">错误消息。</param>
        /// <returns>操作是否成功。</returns>
        internal bool Remove(SysSetBusinessType p_subSys, ref StringBuilder err)
        {
            // The statement is built as UPDATE, then the table name, then the UpdateDisable
            // fragment, in that order. The WHERE fragment is appended after it below, so the SET
            // part must already be in place.
            StringBuilder sql = new StringBuilder();
            sql.Append(SQLKeyWord.UPDATE);
            sql.Append(this.TableName);
            sql.Append(SysSetBusinessTypeSql.UpdateDisable);

            // A new provider for the primary database is created directly instead of through a
            // BasicDALBase helper. The code parameter below is the only one this method adds to
            // it.
            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            // With a null or empty BusinessCode, the WhereExist fragment is appended and nothing
            // is bound. Otherwise WhereBySNO is appended and the code is bound under FieldSNO, so
            // the fragment and the parameter are always chosen together.
            if (string.IsNullOrEmpty(p_subSys.BusinessCode))
            {
                sql.Append(SysSetBusinessTypeSql.WhereExist);
            }
            else
            {
                sql.Append(SysSetBusinessTypeSql.WhereBySNO);
                db.AddParameter(SysSetBusinessTypeSql.FieldSNO, p_subSys.BusinessCode);
            }
            try
            {
                // Returns true when at least one row was changed. Zero affected rows gives false
                // rather than an exception.
                return db.ExecNonQuery(sql.ToString()) > 0;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 根据subsys停用。
        /// </summary>
        /// <param name="p_subSys"></param>
        /// <param name="err">错误消息。</param>
        /// <returns>操作是否成功。</returns>
        internal bool Purge(SysSetBusinessType p_subSys, ref StringBuilder err)
        {
            // Follows the same steps as Remove, except the SET part is the UpdateEnable fragment.
            // The blank-code rule and the true-when-rows-changed result are the same.
            StringBuilder sql = new StringBuilder();
            sql.Append(SQLKeyWord.UPDATE);
            sql.Append(this.TableName);
            sql.Append(SysSetBusinessTypeSql.UpdateEnable);

            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            // As in Remove, a blank code selects WhereExist with no parameter, and a non-blank
            // code selects WhereBySNO with the code bound under FieldSNO.
            if (string.IsNullOrEmpty(p_subSys.BusinessCode))
            {
                sql.Append(SysSetBusinessTypeSql.WhereExist);
            }
            else
            {
                sql.Append(SysSetBusinessTypeSql.WhereBySNO);
                db.AddParameter(SysSetBusinessTypeSql.FieldSNO, p_subSys.BusinessCode);
            }
            try
            {
                return db.ExecNonQuery(sql.ToString()) > 0;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        ///  根据 subsys查询启用.
        /// </summary>
        /// <param name="p_subSys"></param>
        /// <param name="p_Result"></param>
        /// <param name="err"></param>
        /// <returns>操作是否成功。</returns>
        internal bool SelectByIsSystem(SysSetBusinessType p_subSys, out List<SysSetBusinessType> p_Result, ref StringBuilder err)
        {
            // The list is created before the query runs, so the out value is an empty list, never
            // null, when no rows match.
            p_Result = new List<SysSetBusinessType>();
            StringBuilder sql;
            // BaseSelect returns the provider and, through sql, the statement built from
            // CurrentSelectColumns, the SelectEnableConditions condition and OrderBy. Parameters
            // must be added to this same provider before the statement is executed.
            IProvider db = this.BaseSelect(this.CurrentSelectColumns, SysSetBusinessTypeSql.SelectEnableConditions, SysSetBusinessTypeSql.OrderBy, out sql, ref err);
            // Only IsEnabled5 is used as a filter, bound as 0 or 1 under ParaIsSystem; for
            // example, IsEnabled5 = false binds 0. BusinessCode is not read here.
            db.AddParameter(SysSetBusinessTypeSql.ParaIsSystem, DataConvert.ToInt32(p_subSys.IsEnabled5));
            try
            {
                // Only Tables[0] of the returned DataSet is read. Each row becomes a model through
                // CreateModel, and the list keeps the order the query returned.
                foreach (DataRow dr in db.ExecDataSet(sql.ToString()).Tables[0].Rows)
                {
                    SysSetBusinessType currModel = this.CreateModel(dr);
                    p_Result.Add(currModel);
                }
                // Returns true even when nothing matched, so callers should test the list's Count
                // to detect an empty result.
                return true;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///  根据 subsys查询启用.
        /// </summary>
        /// <param name="p_subSys"></param>
        /// <param name="p_Result"></param>
        /// <param name="err"></param>
        /// <returns>操作是否成功。</returns>
        internal bool SelectByCodeFilter(SysSetBusinessType p_subSys, out List<SysSetBusinessType> p_Result, ref StringBuilder err)
        {
            p_Result = new List<SysSetBusinessType>();
            StringBuilder sql;
            StringBuilder strWhere = new StringBuilder();
            // The condition text depends on BusinessCode. For example, code "A01" gives
            // SelectEnableConditions + WhereBySNO with "A01" bound under FieldSNO. An empty code
            // gives SelectEnableConditions + WhereExist with no code parameter.
            if (string.IsNullOrEmpty(p_subSys.BusinessCode))
            {
                strWhere.Append(SysSetBusinessTypeSql.WhereExist);
            }
            else
            {
                strWhere.Append(SysSetBusinessTypeSql.WhereBySNO);
            }
            // The combined condition is passed as one string, and rows are ordered by
            // OrderByFilter rather than OrderBy.
            IProvider db = this.BaseSelect(this.CurrentSelectColumns, SysSetBusinessTypeSql.SelectEnableConditions + strWhere.ToString(), SysSetBusinessTypeSql.OrderByFilter, out sql, ref err);
            db.AddParameter(SysSetBusinessTypeSql.ParaIsSystem, DataConvert.ToInt32(p_subSys.IsEnabled5));
            // This repeats the blank-code test used for the WHERE text. The two tests must stay in
            // step so the bound parameters match the condition that was chosen.
            if (!string.IsNullOrEmpty(p_subSys.BusinessCode))
            {
                db.AddParameter(SysSetBusinessTypeSql.FieldSNO, p_subSys.BusinessCode);
            }
            try
            {
                foreach (DataRow dr in db.ExecDataSet(sql.ToString()).Tables[0].Rows)
                {
                    SysSetBusinessType currModel = this.CreateModel(dr);
                    p_Result.Add(currModel);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        ///  根据 subsys查询停用.
        /// </summary>
        /// <param name="p_Result"></param>
        /// <param name="err"></param>
        /// <returns>操作是否成功。</returns>
        internal bool SelectAll(SysSetBusinessType p_subSys,
                    out List<SysSetBusinessType> p_Result, ref StringBuilder err)
        {
            // Runs the SelectUnableConditions condition ordered by OrderByAll with no parameters
            // bound, so p_subSys is never read.
            p_Result = new List<SysSetBusinessType>();
            StringBuilder sql;
            IProvider db = this.BaseSelect(this.CurrentSelectColumns, SysSetBusinessTypeSql.SelectUnableConditions,
                                                SysSetBusinessTypeSql.OrderByAll, out sql, ref err);

            try
            {
                foreach (DataRow dr in db.ExecDataSet(sql.ToString()).Tables[0].Rows)
                {
                    SysSetBusinessType currModel = this.CreateModel(dr);
                    p_Result.Add(currModel);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        ///  根据 subsys查询停用.
        /// </summary>
        /// <param name="p_Result"></param>
        /// <param name="err"></param>
        /// <returns>操作是否成功。</returns>
        internal bool SelectByCode(SysSetBusinessType p_subSys,
                    out List<SysSetBusinessType> p_Result, ref StringBuilder err)
        {
            p_Result = new List<SysSetBusinessType>();
            StringBuilder sql;
            StringBuilder strWhere = new StringBuilder();
            // Works like SelectByCodeFilter, but starts from SelectUnableConditions, binds no
            // ParaIsSystem value and orders by OrderBy. The code parameter is again added only
            // when BusinessCode is not blank.
            if (string.IsNullOrEmpty(p_subSys.BusinessCode))
            {
                strWhere.Append(SysSetBusinessTypeSql.WhereExist);
            }
            else
            {
                strWhere.Append(SysSetBusinessTypeSql.WhereBySNO);
            }
            IProvider db = this.BaseSelect(this.CurrentSelectColumns, SysSetBusinessTypeSql.SelectUnableConditions + strWhere.ToString(),
                                                SysSetBusinessTypeSql.OrderBy, out sql, ref err);
            if (!string.IsNullOrEmpty(p_subSys.BusinessCode))
            {
                db.AddParameter(SysSetBusinessTypeSql.FieldSNO, p_subSys.BusinessCode);
            }
            try
            {
                foreach (DataRow dr in db.ExecDataSet(sql.ToString()).Tables[0].Rows)
                {
                    SysSetBusinessType currModel = this.CreateModel(dr);
                    p_Result.Add(currModel);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///  查询所有列表.
        /// </summary>
        /// <param name="p_Result"></param>
        /// <param name="err"></param>
        /// <returns>操作是否成功。</returns>
        internal bool SelectAllRows(SysSetBusinessType p_subSys, out List<SysSetBusinessType> p_Result, ref StringBuilder err)
        {
            p_Result = new List<SysSetBusinessType>();
            StringBuilder sql;
            // Uses SelectAllList as the condition and passes an empty order string. No parameters
            // are bound and p_subSys is not read.
            IProvider db = this.BaseSelect(this.CurrentSelectColumns, SysSetBusinessTypeSql.SelectAllList, string.Empty, out sql, ref err);
            try
            {
                foreach (DataRow dr in db.ExecDataSet(sql.ToString()).Tables[0].Rows)
                {
                    SysSetBusinessType currModel = this.CreateModel(dr);
                    p_Result.Add(currModel);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        ///  查询列表.
        /// </summary>
        /// <param name="p_Result"></param>
        /// <param name="err"></param>
        /// <returns>操作是否成功。</returns>
        internal bool SelectFiltered(SysSetBusinessType p_subSys, out List<SysSetBusinessType> p_Result, ref StringBuilder err)
        {
            p_Result = new List<SysSetBusinessType>();
            StringBuilder sql;
            StringBuilder strWhere = new StringBuilder();
            // Appends WhereExist or WhereBySNO to SelectAllList by the same blank-code rule as the
            // other filtered selects, with an empty order string.
            if (string.IsNullOrEmpty(p_subSys.BusinessCode))
            {
                strWhere.Append(SysSetBusinessTypeSql.WhereExist);
            }
            else
            {
                strWhere.Append(SysSetBusinessTypeSql.WhereBySNO);
            }
            IProvider db = this.BaseSelect(this.CurrentSelectColumns, SysSetBusinessTypeSql.SelectAllList + strWhere.ToString(), string.Empty, out sql, ref err);
            if (!string.IsNullOrEmpty(p_subSys.BusinessCode))
            {
                db.AddParameter(SysSetBusinessTypeSql.FieldSNO, p_subSys.BusinessCode);
            }
            try
            {
                foreach (DataRow dr in db.ExecDataSet(sql.ToString()).Tables[0].Rows)
                {
                    SysSetBusinessType currModel = this.CreateModel(dr);
                    p_Result.Add(currModel);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        ///  根据 subsys updateorder.
        /// </summary>
        /// <param name="p_subSys"></param>
        /// <param name="err"></param>
        /// <returns>操作是否成功。</returns>
        internal bool Update8(SysSetBusinessType p_subSys, ref StringBuilder err)
        {
            StringBuilder sql;
            // BaseUpdate combines the UpdateOrder fragment with the WhereBySerialNo condition and
            // returns the provider. SerialNo is the only value bound here.
            IProvider db = this.BaseUpdate(SysSetBusinessTypeSql.UpdateOrder, SysSetBusinessTypeSql.WhereBySerialNo, out sql, ref err);
            db.AddParameter(SysSetBusinessTypeSql.FieldSerialNo, p_subSys.SerialNo);
            try
            {
                // Returns true only when at least one row matching that serial number was updated.
                return db.ExecNonQuery(sql.ToString()) > 0;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 字段列表。
        /// </summary>
        protected override string[] CurrentColumns
        {
            get
            {
                // PackageRemarkModelBase.AppendColumns adds its columns to these eleven. A new
                // column has to be added here, in CurrentCreateModel and in CurrentInsertPara.
                return PackageRemarkModelBase.AppendColumns(new string[] {
                    SysSetBusinessTypeSql.FieldSNO,
                    SysSetBusinessTypeSql.FieldS2,
                    SysSetBusinessTypeSql.FieldName,
                    SysSetBusinessTypeSql.FieldIsSystem,
                    SysSetBusinessTypeSql.FieldDataType,
                    SysSetBusinessTypeSql.FieldL,
                    SysSetBusinessTypeSql.FieldP,
                    SysSetBusinessTypeSql.FieldS,
                    SysSetBusinessTypeSql.FieldRemark,
                    SysSetBusinessTypeSql.FieldCanNull,
                    SysSetBusinessTypeSql.FieldS3
                });
            }
        }

        /// <summary>
        /// 表名。
        /// </summary>
        protected override string TableName { get { return SysSetBusinessTypeSql.TableName; } }
    }
}
