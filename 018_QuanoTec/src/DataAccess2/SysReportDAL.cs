/*
 * Maps report field rows and report group-by rows to and from the SysReportField and
 * SysReportGroupBy models, on top of BasicDALBase. Every table, column, parameter, condition and
 * ordering name comes from a Core2.ResourceKeys method. In both classes the keys read in
 * CurrentCreateModel, the parameters bound in CurrentInsertPara and the CurrentColumns list must
 * stay in step. Most query methods get a provider and the statement text from a base helper
 * (BaseSelect, BaseDelete or BaseSelectCount) given a condition key, bind that condition's
 * parameters, then execute the builder's text; CountByReport builds its text by hand instead.
 * Execution errors are rethrown, and a normal return is true except when a delete affects no row
 * or FindFieldByName finds nothing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using QuanoTec.Util.Com;
using QuanoTec.Framework.ADO;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;

namespace DataAccess2
{
    // 报表 DAL
    internal class ReportFieldDal : BasicDALBase<SysReportField>
    {
        #region 生成Model
        /// <summary>
        /// 创建model
        /// </summary>
        /// <param name="dr">数据行</param>
        /// <returns>model</returns>   
        protected override SysReportField CurrentCreateModel(DataRow dr)
        {
            // Each property is read by its ResourceKeys column name, so a key missing from the
            // SELECT makes the DataRow indexer throw; keep these keys matched with CurrentColumns.
            SysReportField model = new SysReportField();

            // CodeText comes from the atrw() column, the same key that the delete and list methods
            // below bind as their main filter.
            model.CodeText = DataConvert.ToString(dr[Core2.ResourceKeys.atrw()]);
            model.IsVisible = DataConvert.ToBoolean(dr[Core2.ResourceKeys.atcz()]);

            model.Alias = DataConvert.ToString(dr[Core2.ResourceKeys.apls()]);
            // DataType and Alignment are held as integers and cast back to their enums;
            // CurrentInsertPara writes them with (int) casts, so the table stores the numeric enum
            // values.
            model.DataType = (DbCommonDataType)DataConvert.ToInt32(dr[Core2.ResourceKeys.atda()]);
            model.Width = DataConvert.ToInt32(dr[Core2.ResourceKeys.akej()]);
            // QuickSearch, IsVisible and IsRequired are stored as integers and turned back into
            // booleans by DataConvert.ToBoolean, mirroring the ToInt32 conversion used on insert.
            model.QuickSearch = DataConvert.ToBoolean(dr[Core2.ResourceKeys.attb()]);
            model.GroupName = DataConvert.ToString(dr[Core2.ResourceKeys.aqlh()]);
            model.Description = DataConvert.ToString(dr[Core2.ResourceKeys.arhh()]);
            model.Alignment = (AlignType)DataConvert.ToInt32(dr[Core2.ResourceKeys.attc()]);
            model.RemarkText = DataConvert.ToString(dr[Core2.ResourceKeys.arhk()]);
            model.SourceText = DataConvert.ToString(dr[Core2.ResourceKeys.attd()]);
            model.PlaceholderText = DataConvert.ToString(dr[Core2.ResourceKeys.atte()]);
            model.MaskText = DataConvert.ToString(dr[Core2.ResourceKeys.attf()]);
            model.SortOrder = DataConvert.ToString(dr[Core2.ResourceKeys.attg()]);
            model.FormulaText = DataConvert.ToString(dr[Core2.ResourceKeys.arhl()]);
            model.PatternText = DataConvert.ToString(dr[Core2.ResourceKeys.arhm()]);
            model.HintText = DataConvert.ToString(dr[Core2.ResourceKeys.atth()]);
            model.DefaultValue = DataConvert.ToString(dr[Core2.ResourceKeys.atti()]);
            model.UnitText = DataConvert.ToString(dr[Core2.ResourceKeys.attj()]);
            model.IsRequired = DataConvert.ToBoolean(dr[Core2.ResourceKeys.attk()]);
            model.MinValue = DataConvert.ToString(dr[Core2.ResourceKeys.attl()]);
            model.MaxValue = DataConvert.ToString(dr[Core2.ResourceKeys.arhn()]);
            model.Category = DataConvert.ToString(dr[Core2.ResourceKeys.arho()]);
            model.DisplayFormat = DataConvert.ToString(dr[Core2.ResourceKeys.arhp()]);
            model.DataType2 = DataConvert.ToString(dr[Core2.ResourceKeys.arhq()]);
            model.ColumnName = DataConvert.ToString(dr[Core2.ResourceKeys.attm()]);
            model.ColumnTitle = DataConvert.ToString(dr[Core2.ResourceKeys.arhr()]);
            model.Remark = DataConvert.ToString(dr[Core2.ResourceKeys.asqy()]);

            SysReportField res = model;

            // The extra report-parameter properties are filled only when the row's table has the
            // attn() column; a row from a result set without it comes back with just the
            // properties set above.
            if (dr.Table.Columns.Contains(Core2.ResourceKeys.attn()))
            {
                ReportFormFieldModel.Fill(res, dr);
            }

            return res;
        }
        #endregion

        #region 构造SQL新增参数
        /// <summary>
        /// 构造SQL新增参数
        /// </summary>
        /// <param name="db">db</param>
        /// <param name="obj">obj</param>
        protected override void CurrentInsertPara(IProvider db, SysReportField obj)
        {
            db.AddParameter(Core2.ResourceKeys.atrw(), obj.CodeText);
            // Booleans are bound as their DataConvert.ToInt32 values, the same integer form that
            // GetQuickSearchFields binds for attb().
            db.AddParameter(Core2.ResourceKeys.atcz(), DataConvert.ToInt32(obj.IsVisible));

            db.AddParameter(Core2.ResourceKeys.apls(), obj.Alias);
            // Enum properties are bound as plain ints, so a new enum member needs no change here,
            // but renumbering members would change how existing rows read back.
            db.AddParameter(Core2.ResourceKeys.atda(), (int)obj.DataType);
            db.AddParameter(Core2.ResourceKeys.akej(), obj.Width);
            db.AddParameter(Core2.ResourceKeys.attb(), DataConvert.ToInt32(obj.QuickSearch));
            db.AddParameter(Core2.ResourceKeys.aqlh(), obj.GroupName);
            db.AddParameter(Core2.ResourceKeys.arhh(), obj.Description);
            db.AddParameter(Core2.ResourceKeys.attc(), (int)obj.Alignment);
            db.AddParameter(Core2.ResourceKeys.arhk(), obj.RemarkText);
            db.AddParameter(Core2.ResourceKeys.attd(), obj.SourceText);
            db.AddParameter(Core2.ResourceKeys.atte(), obj.PlaceholderText);
            db.AddParameter(Core2.ResourceKeys.attf(), obj.MaskText);
            db.AddParameter(Core2.ResourceKeys.attg(), obj.SortOrder);
            db.AddParameter(Core2.ResourceKeys.arhl(), obj.FormulaText);
            db.AddParameter(Core2.ResourceKeys.arhm(), obj.PatternText);
            db.AddParameter(Core2.ResourceKeys.atth(), obj.HintText);
            db.AddParameter(Core2.ResourceKeys.atti(), obj.DefaultValue);
            db.AddParameter(Core2.ResourceKeys.attj(), obj.UnitText);
            db.AddParameter(Core2.ResourceKeys.attk(), DataConvert.ToInt32(obj.IsRequired));
            db.AddParameter(Core2.ResourceKeys.attl(), obj.MinValue);
            db.AddParameter(Core2.ResourceKeys.arhn(), obj.MaxValue);
            db.AddParameter(Core2.ResourceKeys.arho(), obj.Category);
            db.AddParameter(Core2.ResourceKeys.arhp(), obj.DisplayFormat);
            db.AddParameter(Core2.ResourceKeys.arhq(), obj.DataType2);
            db.AddParameter(Core2.ResourceKeys.attm(), obj.ColumnName);
            db.AddParameter(Core2.ResourceKeys.arhr(), obj.ColumnTitle);
            db.AddParameter(Core2.ResourceKeys.asqy(), obj.Remark);

            // Unlike CurrentCreateModel, the report-parameter values from ReportFormFieldModel are
            // added on every insert, with no column check.
            ReportFormFieldModel.Fill(db, obj);
        }
        #endregion

        #region 删除数据
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="sbLog">SQL日志</param>
        /// <returns>成功返回true，否则false</returns>
        internal bool DeleteField(SysReportField obj, ref StringBuilder sbLog)
        {
            StringBuilder sb;

            // BaseDelete returns the provider and puts the statement for condition key atto() into
            // sb; only atrw() is bound, from CodeText, so every field row sharing that CodeText
            // falls under the condition.
            IProvider db = base.BaseDelete(obj, Core2.ResourceKeys.atto(), out sb, ref sbLog);
            db.AddParameter(Core2.ResourceKeys.atrw(), obj.CodeText);

            try
            {
                // True only when at least one row was affected; a CodeText that matches nothing
                // returns false instead of throwing.
                return db.ExecNonQuery(sb.ToString()) > 0;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region 获取字段
        /// <summary>
        /// 获取字段表信息
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="model">model</param>
        /// <param name="sbLog">SQL日志</param>
        /// <returns>成功返回true, 否则false</returns>
        internal bool FindFieldByName(SysReportField obj, out SysReportField model, ref StringBuilder sbLog)
        {
            StringBuilder sb;
            // Condition attp() takes two parameters, ajsv() from obj.Name and atrw() from
            // CodeText, and no ordering is passed, so which row comes first is up to the database.
            IProvider db = base.BaseSelect(base.CurrentSelectColumns, Core2.ResourceKeys.attp(), string.Empty, out sb, ref sbLog);
            db.AddParameter(Core2.ResourceKeys.ajsv(), obj.Name);
            db.AddParameter(Core2.ResourceKeys.atrw(), obj.CodeText);

            try
            {
                DataSet ds = db.ExecDataSet(sb.ToString());
                // Only the first row is mapped and returned and any others are ignored; an empty
                // result sets model to null and returns false.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    model = CreateModel(dr);
                    return true;
                }

                model = null;
                return false;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region 获取构建报表表格头的字段信息
        /// <summary>
        /// 获取构建报表表格头的字段信息
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="sbLog">SQL日志</param>
        /// <param name="res">结果集</param>
        /// <returns>成功返回true, 否则false</returns>
        internal bool GetFieldsTable(string obj, out DataTable res, ref StringBuilder sbLog)
        {     
            // Hands the atrw() key and the raw string to the base helper and returns a DataTable
            // rather than models, for callers that bind rows directly.
            return SelectDataTableByXSNO(Core2.ResourceKeys.atrw(), obj, out res, ref sbLog);
        }
        #endregion

        #region 根据xsno获取SysReportField对象
        /// <summary>
        /// 根据xsno获取SysReportField对象
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="list">列表</param>
        /// <param name="sbLog">SQL日志</param>
        /// <returns>成功返回true, 否则false</returns>
        internal bool GetFieldList(SysReportField obj, out List<SysReportField> list, ref StringBuilder sbLog)
        {
            // The list is created before the query, so on a normal return it is never null; when
            // no row matches it is empty and the method still returns true.
            list = new List<SysReportField>();

            string orderBy = BASE_ORDER_BY;
            StringBuilder sb;
            // Filters by condition atto() on CodeText, the same condition key DeleteField uses,
            // and orders by the base class's BASE_ORDER_BY.
            IProvider db = base.BaseSelect(base.CurrentSelectColumns, Core2.ResourceKeys.atto(), orderBy, out sb, ref sbLog);
            db.AddParameter(Core2.ResourceKeys.atrw(), obj.CodeText);

            try
            {
                DataSet ds = db.ExecDataSet(sb.ToString());
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SysReportField model = CreateModel(dr);
                    list.Add(model);
                }

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
        #region 根据xsno获取分组域SysReportField对象
        /// <summary>
        /// 根据xsno获取分组域SysReportField对象
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="list">列表</param>
        /// <param name="sbLog">SQL日志</param>
        /// <returns>成功返回true, 否则false</returns>
        internal bool GetFieldListByAcv(SysReportField obj, out List<SysReportField> list, ref StringBuilder sbLog)
        {
            list = new List<SysReportField>();
            StringBuilder sb;
            // Uses condition attq() with the resource ordering atts() instead of BASE_ORDER_BY,
            // and binds IsEnabled as an integer beside CodeText.
            IProvider db = base.BaseSelect(base.CurrentSelectColumns, Core2.ResourceKeys.attq(), Core2.ResourceKeys.atts(), out sb, ref sbLog);
            db.AddParameter(Core2.ResourceKeys.atrw(), obj.CodeText);
            db.AddParameter(Core2.ResourceKeys.aswi(), DataConvert.ToInt32(obj.IsEnabled));

            try
            {
                DataSet ds = db.ExecDataSet(sb.ToString());
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SysReportField model = CreateModel(dr);
                    list.Add(model);
                }

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region 根据报表分组方式获取构建报表表格头的字段信息
        /// <summary>
        /// 根据报表分组方式获取构建报表表格头的字段信息
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="list">列表</param>
        /// <param name="sbLog">SQL日志</param>
        /// <returns>成功返回true, 否则false</returns>
        internal bool GetFieldListByKind(SysReportField obj, out List<SysReportField> list, ref StringBuilder sbLog)
        {
            list = new List<SysReportField>();

            string orderBy = BASE_ORDER_BY;
            StringBuilder sb;
            // Condition attt() takes CodeText plus the Type value bound below, ordered by
            // BASE_ORDER_BY.
            IProvider db = base.BaseSelect(base.CurrentSelectColumns, Core2.ResourceKeys.attt(), orderBy, out sb, ref sbLog);
            db.AddParameter(Core2.ResourceKeys.atrw(), obj.CodeText);
            // Type is bound as its int value, the same way DataType and Alignment are stored.
            db.AddParameter(Core2.ResourceKeys.aqmp(), (int)obj.Type);

            try
            {
                DataSet ds = db.ExecDataSet(sb.ToString());
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SysReportField model = CreateModel(dr);
                    list.Add(model);
                }

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region 根据xsno获取可以快捷查询方式获取构报表过滤条件窗口信息
        /// <summary>
        /// 根据xsno获取可以快捷查询方式获取构报表过滤条件窗口信息
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="list">列表</param>
        /// <param name="sbLog">SQL日志</param>
        /// <returns>成功返回true, 否则false</returns>
        internal bool GetQuickSearchFields(SysReportField obj, out List<SysReportField> list, ref StringBuilder sbLog)
        {
            list = new List<SysReportField>();

            string orderBy = BASE_ORDER_BY;
            StringBuilder sb;
            IProvider db = base.BaseSelect(base.CurrentSelectColumns, Core2.ResourceKeys.attu(), orderBy, out sb, ref sbLog);
            db.AddParameter(Core2.ResourceKeys.atrw(), obj.CodeText);
            // The attb() value is fixed at DataConvert.ToInt32(true), the same integer
            // CurrentInsertPara writes for QuickSearch = true, so the caller's own QuickSearch
            // setting is never used here.
            db.AddParameter(Core2.ResourceKeys.attb(), DataConvert.ToInt32(true));

            try
            {
                // Each matching row goes through CreateModel, which in turn calls
                // CurrentCreateModel, so the report-parameter columns are included whenever the
                // result set carries attn().
                DataSet ds = db.ExecDataSet(sb.ToString());
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SysReportField model = CreateModel(dr);
                    list.Add(model);
                }

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region 属性
        /// <summary>
        /// 返回当前对象的查询字段
        /// </summary>
        protected override string[] CurrentColumns
        {
            get
            {
                // Rows and parameters are handled by name, so the order here need not match
                // CurrentCreateModel or CurrentInsertPara, but every key they read must appear.
                List<string> tempList = new List<string>(){ Core2.ResourceKeys.atrw(),
                    Core2.ResourceKeys.atcz(),                            
                    Core2.ResourceKeys.apls(),
                    Core2.ResourceKeys.atda(),
                    Core2.ResourceKeys.akej(),
                    Core2.ResourceKeys.attb(),
                    Core2.ResourceKeys.aqlh(),
                    Core2.ResourceKeys.arhh(),
                    Core2.ResourceKeys.attc(),                           
                    Core2.ResourceKeys.attd(),
                    Core2.ResourceKeys.arhk(),
                    Core2.ResourceKeys.atte(),
                    Core2.ResourceKeys.attf(),
                    Core2.ResourceKeys.attg(),
                    Core2.ResourceKeys.arhl(),
                    Core2.ResourceKeys.arhm(),                              
                    Core2.ResourceKeys.atth(),
                    Core2.ResourceKeys.atti(),
                    Core2.ResourceKeys.attj(),
                    Core2.ResourceKeys.attk(),
                    Core2.ResourceKeys.attl(),
                    Core2.ResourceKeys.arhn(),
                    Core2.ResourceKeys.arho(),
                    Core2.ResourceKeys.arhp(),
                    Core2.ResourceKeys.arhq(),
                     Core2.ResourceKeys.attm(),
                    Core2.ResourceKeys.arhr(),
                    Core2.ResourceKeys.asqy()
                };

                //添加报表参数的字段名
                tempList.AddRange(ReportFormFieldModel.GetColumn());

                // A new array is built on each get, so changes to ReportFormFieldModel's column
                // list show up without any caching to clear.
                return tempList.ToArray();
            }
        }

        /// <summary>
        /// 获取当前对象的表名称
        /// </summary>
        protected override string TableName
        {
            get
            {
                // Every statement built by the base helpers for this class targets the table named
                // by ardx().
                return Core2.ResourceKeys.ardx();
            }
        }
        #endregion
    }

    // 报表分组DAL
    internal class ReportGroupByDal : BasicDALBase<SysReportGroupBy>
    {
        #region 生成Model
        /// <summary>
        /// 创建model
        /// </summary>
        /// <param name="dr">数据行</param>
        /// <returns>model</returns>   
        protected override SysReportGroupBy CurrentCreateModel(DataRow dr)
        {
            // GroupSortCode is read from atrw(), the same key ReportFieldDal maps to CodeText, and
            // GroupCode from attv(); RowNo is bound by some methods below but is not filled here.
            return new SysReportGroupBy()
            {
                GroupSortCode = DataConvert.ToString(dr[Core2.ResourceKeys.atrw()]),
                GroupCode = DataConvert.ToString(dr[Core2.ResourceKeys.attv()])
            };
        }
        #endregion

        #region 构造SQL新增参数
        /// <summary>
        /// 构造SQL新增参数
        /// </summary>
        /// <param name="db">db</param>
        /// <param name="obj">obj</param>
        protected override void CurrentInsertPara(IProvider db, SysReportGroupBy obj)
        {
            // Only the two mapped properties are written; RowNo is not part of the insert.
            db.AddParameter(Core2.ResourceKeys.atrw(), obj.GroupSortCode);
            db.AddParameter(Core2.ResourceKeys.attv(), obj.GroupCode);
        }
        #endregion

        #region 删除报表分组方式
        /// <summary>
        /// 删除报表分组方式
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="sbLog">SQL日志</param>
        /// <returns>成功返回true，否则false</returns>
        internal bool DeleteByField(SysReportGroupBy obj, ref StringBuilder sbLog)
        {
            StringBuilder sb;

            // Condition attw() is bound with attv() from GroupCode alone; GroupSortCode is not
            // bound. Returns true only if a row was affected.
            IProvider db = base.BaseDelete(obj, Core2.ResourceKeys.attw(), out sb, ref sbLog);
            db.AddParameter(Core2.ResourceKeys.attv(), obj.GroupCode);

            try
            {
                return db.ExecNonQuery(sb.ToString()) > 0;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region 删除报表
        /// <summary>
        /// 删除报表
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="sbLog">SQL日志</param>
        /// <returns>成功返回true，否则false</returns>
        internal bool DeleteByReport(SysReportGroupBy obj, ref StringBuilder sbLog)
        {
            StringBuilder sb;

            // Uses the same atto() condition key as ReportFieldDal.DeleteField, here bound to
            // GroupSortCode, so the report's group-by rows can be removed along with its field
            // rows.
            IProvider db = base.BaseDelete(obj, Core2.ResourceKeys.atto(), out sb, ref sbLog);
            db.AddParameter(Core2.ResourceKeys.atrw(), obj.GroupSortCode);

            try
            {
                return db.ExecNonQuery(sb.ToString()) > 0;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region 删除报表分组方式
        /// <summary>
        /// 删除报表分组方式
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="sbLog">SQL日志</param>
        /// <returns>成功返回true，否则false</returns>
        internal bool DeleteByReportAndRow(SysReportGroupBy obj, ref StringBuilder sbLog)
        {
            StringBuilder sb;

            // Condition attx() binds both GroupSortCode and RowNo; GetGroupByCount uses the same
            // condition key with the same two parameters.
            IProvider db = base.BaseDelete(obj, Core2.ResourceKeys.attx(), out sb, ref sbLog);
            db.AddParameter(Core2.ResourceKeys.atrw(), obj.GroupSortCode);
            db.AddParameter(Core2.ResourceKeys.assa(), obj.RowNo);

            try
            {
                return db.ExecNonQuery(sb.ToString()) > 0;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion   

        #region 获取报表分组方式对象
        /// <summary>
        /// 获取报表分组方式对象
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="list">列表</param>
        /// <param name="sbLog">SQL日志</param>
        /// <returns>成功返回true, 否则false</returns>
        internal bool GetGroupByList(SysReportGroupBy obj, out List<SysReportGroupBy> list, ref StringBuilder sbLog)
        {
            list = new List<SysReportGroupBy>();

            // Ordered by the resource key atty() and filtered by condition atta() on
            // GroupSortCode; no match gives an empty list and true.
            string orderBy = Core2.ResourceKeys.atty();
            StringBuilder sb;
            IProvider db = base.BaseSelect(base.CurrentSelectColumns, Core2.ResourceKeys.atta(), orderBy, out sb, ref sbLog);
            db.AddParameter(Core2.ResourceKeys.atrw(), obj.GroupSortCode);
            try
            {
                DataSet ds = db.ExecDataSet(sb.ToString());
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    SysReportGroupBy model = CreateModel(dr);
                    list.Add(model);
                }

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region 获取当前报表的报表分组方式个数
        /// <summary>
        /// 获取当前报表的报表分组方式个数
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="count">个数</param>
        /// <param name="sbLog">SQL日志</param>
        /// <returns>成功返回true, 否则false</returns>
        internal bool GetGroupByCount(SysReportGroupBy obj, out int count, ref StringBuilder sbLog)
        {
            StringBuilder sb;

            // BaseSelectCount supplies the counting statement for condition attx(), matching
            // DeleteByReportAndRow's key and parameters.
            IProvider db = base.BaseSelectCount(Core2.ResourceKeys.attx(), out sb, ref sbLog);
            db.AddParameter(Core2.ResourceKeys.atrw(), obj.GroupSortCode);
            db.AddParameter(Core2.ResourceKeys.assa(), obj.RowNo);

            try
            {
                // The scalar result is converted with DataConvert.ToInt32 to give count.
                count = DataConvert.ToInt32(db.ExecScalar(sb.ToString()));

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }

        }
        #endregion

        #region 获取报表分组方式
        /// <summary>
        /// 获取报表分组方式
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="res">结果集</param>
        /// <param name="sbLog">SQL日志</param>
        /// <returns>成功返回true, 否则false</returns>
        internal bool GetGroupByTable(string obj, out DataTable res, ref StringBuilder sbLog)
        {
            return SelectDataTableByXSNO(Core2.ResourceKeys.atrw(), obj, out res, ref sbLog);
        }
        #endregion

        #region 获取报表分组方式的个数
        /// <summary>
        /// 获取报表分组方式的个数
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="count">个数</param>
        /// <param name="sbLog">SQL日志</param>
        /// <returns>成功返回true, 否则false</returns>
        internal bool CountByReport(SysReportGroupBy obj, out int count, ref StringBuilder sbLog)
        {
            StringBuilder sb = new StringBuilder();
            // Builds the statement by hand: a new provider for AppEnvironment.PRIMARY_DB and text
            // made from atlx(), TableName and attz(). No base helper is called, so sbLog is left
            // unchanged.
            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            sb.Append(Core2.ResourceKeys.atlx() + TableName + Core2.ResourceKeys.attz());
            db.AddParameter(Core2.ResourceKeys.atrw(), obj.GroupSortCode);

            try
            {
                // Only atrw() from GroupSortCode is bound, so the text from attz() must refer to
                // that parameter alone.
                count = DataConvert.ToInt32(db.ExecScalar(sb.ToString()));

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region 属性

        /// <summary>
        /// 返回当前对象的查询字段
        /// </summary>
        protected override string[] CurrentColumns
        {
            get
            {
                // Only two columns are selected, matching the two properties CurrentCreateModel
                // reads.
                return new string[]{ Core2.ResourceKeys.atrw(),
                    Core2.ResourceKeys.attv()                                     
                };
            }
        }

        /// <summary>
        /// 获取当前对象的表名称
        /// </summary>
        protected override string TableName
        {
            get
            {
                // The group-by rows live in the table named by atua(), separate from
                // ReportFieldDal's ardx() table, though both share the atrw() column key.
                return Core2.ResourceKeys.atua();
            }
        }
        #endregion
    }
}
