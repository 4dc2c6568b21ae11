/*
 * Maps rows of the form-field table to SysSetFormField models and back, and runs delete and select
 * queries over that table for one form at a time. BasicDALBase calls the overrides:
 * CurrentCreateModel to build a model from a row, CurrentInsertPara to bind insert parameters, and
 * CurrentColumns and TableName to name the table and its columns. Each query method gets a
 * provider and SQL text from BaseSelect or BaseDelete, binds parameters named by ResourceKeys,
 * runs the statement and turns each returned row into a model through CreateModel. Booleans are
 * stored as integers and enums as their int values, so reads and writes convert in matching pairs.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using Core2;
using QuanoTec.Framework.ADO;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;
using System.Linq;
using DateTime = System.DateTime;
using String = System.String;

namespace DataAccess2
{
    ///<summary>
    ///数据访问类:表单字段集合表
    ///</summary>
    internal class FormFieldDal : BasicDALBase<SysSetFormField>
    {
        /// <summary>
        /// 创建模型
        /// </summary>
        /// <param name="dr">数据行</param>
        /// <returns>数据模型</returns>
        protected override SysSetFormField CurrentCreateModel(DataRow dr)
        {
            // Every column read here must exist in the row, because the DataRow indexer throws
            // ArgumentException for a missing column; only the report columns below are guarded.
            SysSetFormField md = new SysSetFormField();
            md.FormSNO = DataConvert.ToString(dr[ResourceKeys.FormSNO()]);
            md.IsColumn = DataConvert.ToBoolean(dr[ResourceKeys.IsColumn()]);
            md.ColumnSNO = DataConvert.ToString(dr[ResourceKeys.ColumnSNO()]);
            md.PickListSNO = DataConvert.ToString(dr[ResourceKeys.PickListSNO()]);
            md.IsDefultPickList = DataConvert.ToBoolean(dr[ResourceKeys.IsDefultPickList()]);
            md.Html = DataConvert.ToString(dr[ResourceKeys.Html()]);
            // The stored integer is cast to TagType with no range check, so a number that matches
            // no member still gives a TagType holding that number; Alignment below is read the
            // same way.
            md.TagType = (TagType)DataConvert.ToInt32(dr[ResourceKeys.TagType()]);
            md.TaSNO = DataConvert.ToString(dr[ResourceKeys.TaSNO()]);
            md.IsViewModel = DataConvert.ToBoolean(dr[ResourceKeys.IsViewModel()]);
            md.QuickSearch = DataConvert.ToBoolean(dr[ResourceKeys.QuickSearch()]);
            md.GlobalSearch = DataConvert.ToBoolean(dr[ResourceKeys.GlobalSearch()]);
            md.Width = DataConvert.ToInt32(dr[ResourceKeys.Width()]);
            md.Display = DataConvert.ToBoolean(dr[ResourceKeys.Display()]);
            md.ValueFormat = DataConvert.ToString(dr[ResourceKeys.ValueFormat()]);
            md.Currency = DataConvert.ToString(dr[ResourceKeys.Currency()]);
            md.Alignment = (AlignType)DataConvert.ToInt32(dr[ResourceKeys.Align()]);
            // Report data is read only when the row's table has the ReportColumn column. Rows from
            // queries without the report columns still build a model, and the report fields, sort
            // order and sort expression stay at their defaults.
            if (dr.Table.Columns.Contains(ResourceKeys.ReportColumn()))
            {
                ReportFormFieldModel.Fill(md, dr);
                // XslSetID becomes the sort order and PrintFormat the sort expression.
                // CurrentInsertPara writes them back from GetSortOrder and GetSortExpression, so
                // the pair survives a save and a load.
                md.SetSortOrder(DataConvert.ToInt(dr[ResourceKeys.XslSetID()]));
                md.SetSortExpression(DataConvert.ToString(dr[ResourceKeys.PrintFormat()]));
            }
            return md;
        }

        /// <summary>
        /// 插入参数
        /// </summary>
        /// <param name="db">数据提供者</param>
        /// <param name="obj">数据模型</param>
        protected override void CurrentInsertPara(IProvider db, SysSetFormField obj)
        {
            // Parameter names are the same ResourceKeys used as column names in
            // CurrentCreateModel. Booleans go in through DataConvert.ToInt32, the form that
            // DataConvert.ToBoolean reads back.
            db.AddParameter(ResourceKeys.FormSNO(), obj.FormSNO);
            db.AddParameter(ResourceKeys.IsColumn(), DataConvert.ToInt32(obj.IsColumn));
            db.AddParameter(ResourceKeys.ColumnSNO(), obj.ColumnSNO);
            db.AddParameter(ResourceKeys.PickListSNO(), obj.PickListSNO);
            db.AddParameter(ResourceKeys.IsDefultPickList(), DataConvert.ToInt32(obj.IsDefultPickList));
            db.AddParameter(ResourceKeys.Html(), obj.Html);
            db.AddParameter(ResourceKeys.TagType(), (int) obj.TagType);
            db.AddParameter(ResourceKeys.TaSNO(), obj.TaSNO);
            db.AddParameter(ResourceKeys.IsViewModel(), DataConvert.ToInt32(obj.IsViewModel));
            db.AddParameter(ResourceKeys.QuickSearch(), DataConvert.ToInt32(obj.QuickSearch));
            db.AddParameter(ResourceKeys.GlobalSearch(), DataConvert.ToInt32(obj.GlobalSearch));
            db.AddParameter(ResourceKeys.Width(), obj.Width);
            db.AddParameter(ResourceKeys.Display(), DataConvert.ToInt32(obj.Display));
            db.AddParameter(ResourceKeys.ValueFormat(), obj.ValueFormat);
            db.AddParameter(ResourceKeys.Currency(), obj.Currency);
            db.AddParameter(ResourceKeys.Align(), (int) obj.Alignment);
            // The read side is guarded, but this side is not: the sort order, sort expression and
            // report fields are always bound on insert.
            db.AddParameter(ResourceKeys.XslSetID(), obj.GetSortOrder());
            db.AddParameter(ResourceKeys.PrintFormat(), obj.GetSortExpression());
            ReportFormFieldModel.Fill(db, obj);
        }

        /// <summary>
        /// 根据表单ID删除数据
        /// </summary>
        /// <param name="c">追加SQL语句参数</param>
        /// <param name="e">错误信息</param>
        /// <returns>是否成功</returns>
        internal bool DeleteField(SysSetFormField c, ref StringBuilder e)
        {
            StringBuilder sbSql;
            // BaseDelete returns the provider and the SQL, so the FormSNO parameter can only be
            // added after it. The parameter's name must match the placeholder in the
            // DeleteByFormSNO condition, which targets every field of form c.FormSNO.
            IProvider db = BaseDelete(c, ResourceKeys.DeleteByFormSNO(), out sbSql, ref e);
            db.AddParameter(ResourceKeys.FormSNO(), c.FormSNO);

            try
            {
                // Returns true only when at least one row was deleted, so a form with no fields
                // gives false rather than an error. Database errors are rethrown, and e is not
                // written here.
                return db.ExecNonQuery(sbSql.ToString()) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs the same delete as DeleteField, but passes the SysSetDatabase m to the BaseDelete
        /// overload together with c.
        /// </summary>
        internal bool DeleteFieldInDatabase(SysSetDatabase m, SysSetFormField c, ref StringBuilder e)
        {
            StringBuilder sbSql;
            IProvider db = BaseDelete(m, c, ResourceKeys.DeleteByFormSNO(), out sbSql, ref e);
            db.AddParameter(ResourceKeys.FormSNO(), c.FormSNO);

            try
            {
                return db.ExecNonQuery(sbSql.ToString()) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据表单LinkID查询数据
        /// </summary>
        /// <param name="c">追加SQL语句参数</param>
        /// <param name="o">查询出来的集合</param>
        /// <param name="e">错误信息</param>
        /// <returns>是否成功</returns>
        internal bool SelectFields(SysSetFormField c, out List<SysSetFormField> o, ref StringBuilder e)
        {
            // o is created before the query, so an empty result comes back as an empty list with
            // true. The method either returns true or throws.
            o = new List<SysSetFormField>();
            StringBuilder sbSql;

            // Rows are filtered on FormSNO and ordered by BASE_ORDER_BY, and the list keeps that
            // order.
            IProvider db = BaseSelect(CurrentSelectColumns, ResourceKeys.SelectByFormSNO(), BASE_ORDER_BY, out sbSql, ref e);
            db.AddParameter(ResourceKeys.FormSNO(), c.FormSNO);

            try
            {
                DataSet ds = db.ExecDataSet(sbSql.ToString());
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SysSetFormField md = CreateModel(dr);
                    o.Add(md);
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据表单LinkID和控件类型查询数据
        /// </summary>
        /// <param name="c">追加SQL语句参数</param>
        /// <param name="o">查询出来的集合</param>
        /// <param name="e">错误信息</param>
        /// <returns>是否成功</returns>
        internal bool SelectFieldsByTagType(SysSetFormField c, out List<SysSetFormField> o, ref StringBuilder e)
        {
            o = new List<SysSetFormField>();
            StringBuilder sbSql;

            // Only FormSNO is taken from c. The TagType parameter is always TagType.See, whatever
            // c.TagType holds.
            IProvider db = BaseSelect(CurrentSelectColumns, ResourceKeys.SelectByFormSNOAndTag(), BASE_ORDER_BY, out sbSql, ref e);
            db.AddParameter(ResourceKeys.FormSNO(), c.FormSNO);
            db.AddParameter(ResourceKeys.TagType(), (int) TagType.See);

            try
            {
                DataSet ds = db.ExecDataSet(sbSql.ToString());
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SysSetFormField md = CreateModel(dr);
                    o.Add(md);
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal bool SelectFieldTableByFormSno(string formSno, out DataTable data, ref StringBuilder errorMsg)
        {
            // Returns the raw rows for form formSno as a DataTable filtered on the FormSNO column,
            // without building models.
            return SelectDataTableByXSNO(ResourceKeys.FormSNO(), formSno, out data, ref errorMsg);
        }


        /// <summary>
        /// Builds a lookup of one form's fields keyed by SerialNo, using the same DeleteByFormSNO
        /// condition key as the delete methods.
        /// </summary>
        internal bool SelectFieldDictionary(SysSetFormField c, out Dictionary<string, SysSetFormField> o, ref StringBuilder e)
        {
            o = new Dictionary<string, SysSetFormField>();
            StringBuilder sbSql;

            IProvider db = BaseSelect(CurrentSelectColumns, ResourceKeys.DeleteByFormSNO(), BASE_ORDER_BY, out sbSql, ref e);
            db.AddParameter(ResourceKeys.FormSNO(), c.FormSNO);

            try
            {
                DataSet ds = db.ExecDataSet(sbSql.ToString());
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SysSetFormField md = CreateModel(dr);

                    // Dictionary.Add throws ArgumentException when two rows give the same
                    // SerialNo, and ArgumentNullException for a null one. That exception leaves
                    // through the rethrow below.
                    o.Add(md.SerialNo, md);
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 根据表单LinkID查询表单搜索项
        /// </summary>
        /// <param name="c">追加SQL语句参数</param>
        /// <param name="o">查询出来的集合</param>
        /// <param name="e">错误信息</param>
        /// <returns>是否成功</returns>
        internal bool SelectGlobalSearchFields(SysSetFormField c, out List<SysSetFormField> o, ref StringBuilder e)
        {
            o = new List<SysSetFormField>();
            StringBuilder sbSql;

            // The WHERE text is the FormSNO condition with an "and" clause appended on the
            // GlobalSearch column, using a ':'-prefixed placeholder of the same name. The
            // parameter bound next must carry exactly that name.
            IProvider db = BaseSelect(CurrentSelectColumns, ResourceKeys.SelectByFormSNO() + " and " + ResourceKeys.GlobalSearch() + "=:" + ResourceKeys.GlobalSearch(), BASE_ORDER_BY, out sbSql, ref e);
            db.AddParameter(ResourceKeys.FormSNO(), c.FormSNO);
            // The flag is bound as DataConvert.ToInt32(true), the integer form CurrentInsertPara
            // stores for a set boolean, so only fields flagged for global search match.
            db.AddParameter(ResourceKeys.GlobalSearch(), DataConvert.ToInt32(true));

            try
            {
                DataSet ds = db.ExecDataSet(sbSql.ToString());
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SysSetFormField md = CreateModel(dr);
                    o.Add(md);
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据表单LinkID查询数据
        /// </summary>
        /// <param name="c">追加SQL语句参数</param>
        /// <param name="o">查询出来的集合</param>
        /// <param name="e">错误信息</param>
        /// <returns>是否成功</returns>
        internal bool SelectFieldsByForm(SysSetFormField c, out List<SysSetFormField> o, ref StringBuilder e)
        {
            o = new List<SysSetFormField>();
            StringBuilder sbSql;

            // Filters through the DeleteByFormSNO condition key rather than SelectByFormSNO, with
            // the same BASE_ORDER_BY ordering.
            IProvider db = BaseSelect(CurrentSelectColumns, ResourceKeys.DeleteByFormSNO(), BASE_ORDER_BY, out sbSql, ref e);
            db.AddParameter(ResourceKeys.FormSNO(), c.FormSNO);

            try
            {
                DataSet ds = db.ExecDataSet(sbSql.ToString());
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SysSetFormField md = CreateModel(dr);
                    o.Add(md);
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据表单LinkID查询快速搜索项
        /// </summary>
        /// <param name="c">追加SQL语句参数</param>
        /// <param name="o">查询出来的集合</param>
        /// <param name="e">错误信息</param>
        /// <returns>是否成功</returns>
        internal bool SelectQuickSearchFields(SysSetFormField c, out List<SysSetFormField> o, ref StringBuilder e)
        {
            o = new List<SysSetFormField>();
            StringBuilder sbSql;

            // The condition and the QuickSearch value are both fixed. Only fields of c.FormSNO
            // whose QuickSearch flag is stored as DataConvert.ToInt32(true) are returned.
            IProvider db = BaseSelect(CurrentSelectColumns, ResourceKeys.SelectByFormSNOAndQuickSearch(), BASE_ORDER_BY, out sbSql, ref e);
            db.AddParameter(ResourceKeys.FormSNO(), c.FormSNO);
            db.AddParameter(ResourceKeys.QuickSearch(), DataConvert.ToInt32(true));

            try
            {
                DataSet ds = db.ExecDataSet(sbSql.ToString());
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SysSetFormField md = CreateModel(dr);
                    o.Add(md);
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 当前选择列
        /// </summary>
        /// <value>The current select columns.</value>
        protected override String[] CurrentColumns
        {
            get
            {
                // A new list is built on every get. The 18 base columns come in the same order
                // that CurrentInsertPara binds them, and the report columns are appended last,
                // just as ReportFormFieldModel.Fill adds its parameters last on insert.
                List<String> column = new List<string>
                {
                    ResourceKeys.FormSNO(),
                    ResourceKeys.IsColumn(),
                    ResourceKeys.ColumnSNO(),
                    ResourceKeys.PickListSNO(),
                    ResourceKeys.IsDefultPickList(),
                    ResourceKeys.Html(),
                    ResourceKeys.TagType(),
                    ResourceKeys.TaSNO(),
                    ResourceKeys.IsViewModel(),
                    ResourceKeys.QuickSearch(),
                    ResourceKeys.GlobalSearch(),
                    ResourceKeys.Width(),
                    ResourceKeys.Display(),
                    ResourceKeys.ValueFormat(),
                    ResourceKeys.Currency(),
                    ResourceKeys.Align(),
                    ResourceKeys.XslSetID(),
                    ResourceKeys.PrintFormat()
                };
                column.AddRange(ReportFormFieldModel.GetColumn());
                return column.ToArray();
            }
        }

        /// <summary>
        /// 表名
        /// </summary>
        /// <value>表名.</value>
        protected override String TableName
        {
            get { return ResourceKeys.FormFieldTable(); }
        }
    }
}
