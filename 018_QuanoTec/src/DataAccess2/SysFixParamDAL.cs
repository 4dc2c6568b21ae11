/*
 * Maps rows of the table named by atee to SysFixParam objects and back, and runs the lookups and
 * the delete that filter on Target. CurrentCreateModel reads each column with DataConvert,
 * CurrentInsertPara binds the same keys as parameters, and CurrentColumns lists them, so all three
 * must name the same column set; a key that is read but not selected makes the DataRow indexer
 * throw. Each query method gets a provider and statement text from a BasicDALBase helper, binds
 * its parameters, fills its out value and rethrows any provider exception. Booleans and enums are
 * written as integers and converted back when read.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using QuanoTec.Sys.DAL;
using System.Data.Common;
using QuanoTec.Framework.ADO;
using QuanoTec.Util.Com;
using QuanoTec.Sys.Model;

namespace DataAccess2
{
    /// <summary>
    /// Declares no fields of its own; each method gets its IProvider from an inherited helper call
    /// or works only on the arguments passed in.
    /// </summary>
    internal class SysFixParamDAL : BasicDALBase<SysFixParam>
    {
        /// <summary>
        /// Builds one SysFixParam from one row. Four boolean columns come back through
        /// DataConvert.ToBoolean, and seven integer columns are cast straight to enums; such a cast
        /// does not check the value, so a stored 99 with no matching member yields an undefined
        /// enum value, not an error. Every key read here must be a column of the row's table,
        /// because the DataRow indexer throws for an unknown column.
        /// </summary>
        protected override SysFixParam CurrentCreateModel(DataRow dr)
        {
            SysFixParam o = new SysFixParam();
            o.Target = DataConvert.ToString(dr[Core2.ResourceKeys.atcy()]);
            o.Required = DataConvert.ToBoolean(dr[Core2.ResourceKeys.atcz()]);
            o.Alias = DataConvert.ToString(dr[Core2.ResourceKeys.apls()]);
            o.DataType = (DbCommonDataType)DataConvert.ToInt32(dr[Core2.ResourceKeys.atda()]);
            // ParamType is a plain int on the model, so, unlike DataType just above, it needs no
            // enum cast.
            o.ParamType = DataConvert.ToInt32(dr[Core2.ResourceKeys.atdb()]);
            o.Hidden = DataConvert.ToBoolean(dr[Core2.ResourceKeys.atdc()]);
            o.ReserveType = DataConvert.ToBoolean(dr[Core2.ResourceKeys.asxk()]);
            o.Tag = DataConvert.ToString(dr[Core2.ResourceKeys.aqlh()]);
            o.OutputType = (ParamOutPutType)DataConvert.ToInt32(dr[Core2.ResourceKeys.atdd()]);
            o.Category = DataConvert.ToString(dr[Core2.ResourceKeys.arhh()]);
            o.Pattern = DataConvert.ToString(dr[Core2.ResourceKeys.atde()]);
            o.Format = DataConvert.ToString(dr[Core2.ResourceKeys.atdf()]);
            o.FixType = (FixParamType)DataConvert.ToInt32(dr[Core2.ResourceKeys.aqmp()]);
            o.InputType = (ParamInPutType)DataConvert.ToInt32(dr[Core2.ResourceKeys.atdg()]);
            o.Hint = DataConvert.ToString(dr[Core2.ResourceKeys.atdh()]);
            o.DefaultValue = DataConvert.ToString(dr[Core2.ResourceKeys.atdi()]);
            o.ValueText = DataConvert.ToString(dr[Core2.ResourceKeys.atdj()]);
            o.ValueCode = DataConvert.ToString(dr[Core2.ResourceKeys.atdk()]);
            o.Label = DataConvert.ToString(dr[Core2.ResourceKeys.atdl()]);
            o.Comment = DataConvert.ToString(dr[Core2.ResourceKeys.atdm()]);
            o.ListCode = DataConvert.ToString(dr[Core2.ResourceKeys.atdn()]);
            o.DateValue = (CommonDateTimeValue)DataConvert.ToInt32(dr[Core2.ResourceKeys.atdo()]);
            o.DateValueEnd = (CommonDateTimeValue)DataConvert.ToInt32(dr[Core2.ResourceKeys.atdp()]);
            o.RelationType = (ConditionRelationType)DataConvert.ToInt32(dr[Core2.ResourceKeys.atdq()]);
            o.OperatorName = DataConvert.ToString(dr[Core2.ResourceKeys.atdr()]);
            o.Source = DataConvert.ToString(dr[Core2.ResourceKeys.atds()]);
            o.Multiple = DataConvert.ToBoolean(dr[Core2.ResourceKeys.atdt()]);
            o.Expression = DataConvert.ToString(dr[Core2.ResourceKeys.atdu()]);
            o.Filter = DataConvert.ToString(dr[Core2.ResourceKeys.atdv()]);
            o.Formula = DataConvert.ToString(dr[Core2.ResourceKeys.asxm()]);
            o.Remark2 = DataConvert.ToString(dr[Core2.ResourceKeys.asxn()]);
            o.Caption = DataConvert.ToString(dr[Core2.ResourceKeys.asvh()]);
            o.SourceName = DataConvert.ToString(dr[Core2.ResourceKeys.atdw()]);
            o.DisplayName = DataConvert.ToString(dr[Core2.ResourceKeys.atdx()]);
            o.Remark = DataConvert.ToString(dr[Core2.ResourceKeys.asqy()]);
            return o;
        }
        /// <summary>
        /// Binds every mapped property under the same key CurrentCreateModel reads it from, so each
        /// value written here is read back from the same column. Booleans go in as
        /// DataConvert.ToInt32 of the bool and enums as their (int) value, which mirrors the
        /// ToBoolean calls and enum casts on read. A new property has to be added here, in
        /// CurrentCreateModel and in CurrentColumns together.
        /// </summary>
        protected override void CurrentInsertPara(IProvider db, SysFixParam obj)
        {
            db.AddParameter(Core2.ResourceKeys.atcy(), obj.Target);
            db.AddParameter(Core2.ResourceKeys.atcz(), DataConvert.ToInt32(obj.Required));
            db.AddParameter(Core2.ResourceKeys.apls(), obj.Alias);
            db.AddParameter(Core2.ResourceKeys.atda(), (int)obj.DataType);
            db.AddParameter(Core2.ResourceKeys.atdb(), obj.ParamType);
            db.AddParameter(Core2.ResourceKeys.atdc(), DataConvert.ToInt32(obj.Hidden));
            db.AddParameter(Core2.ResourceKeys.asxk(), DataConvert.ToInt32(obj.ReserveType));
            db.AddParameter(Core2.ResourceKeys.aqlh(), obj.Tag);
            db.AddParameter(Core2.ResourceKeys.atdd(), (int)obj.OutputType);
            db.AddParameter(Core2.ResourceKeys.arhh(), obj.Category);
            db.AddParameter(Core2.ResourceKeys.atde(), obj.Pattern);
            db.AddParameter(Core2.ResourceKeys.atdf(), obj.Format);
            db.AddParameter(Core2.ResourceKeys.aqmp(), (int)obj.FixType);
            db.AddParameter(Core2.ResourceKeys.atdg(), (int)obj.InputType);
            db.AddParameter(Core2.ResourceKeys.atdh(), obj.Hint);
            db.AddParameter(Core2.ResourceKeys.atdi(), obj.DefaultValue);
            db.AddParameter(Core2.ResourceKeys.atdj(), obj.ValueText);
            db.AddParameter(Core2.ResourceKeys.atdk(), obj.ValueCode);
            db.AddParameter(Core2.ResourceKeys.atdl(), obj.Label);
            db.AddParameter(Core2.ResourceKeys.atdm(), obj.Comment);
            db.AddParameter(Core2.ResourceKeys.atdn(), obj.ListCode);
            db.AddParameter(Core2.ResourceKeys.atdo(), (int)obj.DateValue);
            db.AddParameter(Core2.ResourceKeys.atdp(), (int)obj.DateValueEnd);
            db.AddParameter(Core2.ResourceKeys.atdq(), (int)obj.RelationType);
            db.AddParameter(Core2.ResourceKeys.atdr(), obj.OperatorName);
            db.AddParameter(Core2.ResourceKeys.atds(), obj.Source);
            db.AddParameter(Core2.ResourceKeys.atdt(), DataConvert.ToInt32(obj.Multiple));
            db.AddParameter(Core2.ResourceKeys.atdu(), obj.Expression);
            db.AddParameter(Core2.ResourceKeys.atdv(), obj.Filter);
            db.AddParameter(Core2.ResourceKeys.asxm(), obj.Formula);
            db.AddParameter(Core2.ResourceKeys.asxn(), obj.Remark2);
            db.AddParameter(Core2.ResourceKeys.asvh(), obj.Caption);
            db.AddParameter(Core2.ResourceKeys.atdw(), obj.SourceName);
            db.AddParameter(Core2.ResourceKeys.atdx(), obj.DisplayName);
            db.AddParameter(Core2.ResourceKeys.asqy(), obj.Remark);
        }
        /// <summary>
        /// 删除 [根据数据源Key]
        /// </summary>
        /// <param name="param">[数据参数]</param>
        /// <param name="sql">Sql对象</param>  
        /// <returns></returns>
        internal bool Delete4(SysFixParam param, ref StringBuilder sql)
        {
            StringBuilder sbsql;
            IProvider db = this.BaseDelete(param, Core2.ResourceKeys.atdy(), out sbsql, ref sql);

            db.AddParameter(Core2.ResourceKeys.atcy(), param.Target);
            #region SQL拼接
            try
            {
                // ExecNonQuery's affected-row count is compared with zero: 3 rows removed gives
                // true, none gives false. A provider error is rethrown, not turned into false.
                return db.ExecNonQuery(sbsql.ToString()) > 0;

            }
            catch (Exception exp) { throw exp; }
            #endregion
        }
        /// <summary>
        /// 获取一条 [根据数据源Key]获取数据 不分页
        /// </summary>
        /// <param name="param">[数据参数]</param>
        /// <param name="result">[数据输出]</param>
        /// <param name="sql">Sql对象</param>  
        /// <returns></returns>
        internal bool FindOne(SysFixParam param, out SysFixParam result, ref StringBuilder sql)
        {
            StringBuilder sbsql;
            IProvider pro = this.BaseSelect(this.CurrentSelectColumns, Core2.ResourceKeys.atdz(), string.Empty, out sbsql, ref sql);
            pro.AddParameter(Core2.ResourceKeys.ajsv(), param.Name);
            pro.AddParameter(Core2.ResourceKeys.atcy(), param.Target);
            #region SQL拼接
            try
            {
                // The method returns from inside the loop on the first row. If several rows match,
                // only the first is mapped, and with an empty order argument nothing here fixes
                // which row comes first.
                foreach (DataRow dr in pro.ExecDataSet(sbsql.ToString()).Tables[0].Rows)
                {
                    result = this.CreateModel(dr);
                    return true;
                }
                // Reached only when the result set has no rows. result becomes null and false is
                // returned, so callers must test the return value before using result.
                result = null;
                return false;
            }
            catch (Exception exp) { throw exp; }
            #endregion
        }
        /// <summary>
        /// ExecSourceTable
        /// </summary>
        /// <param name="code">编码</param>
        /// <param name="table">[输出表]</param>
        /// <param name="sql">Sql对象</param>    
        /// <returns></returns>
        internal bool GetDataTableByNo(string code, out DataTable table, ref StringBuilder sql)
        {
            return this.SelectDataTableByXSNO(Core2.ResourceKeys.atcy(), code, out table, ref sql);
        }
        /// <summary>
        /// ExecDataSet [根据数据源Key]获取数据 不分页
        /// </summary>
        /// <param name="param">[查询参数]</param>
        /// <param name="list">[输出集合]</param>
        /// <param name="sql">Sql对象</param>    
        /// <returns></returns>
        internal bool ListByCode(SysFixParam param, out List<SysFixParam> list, ref StringBuilder sql)
        {
            // The list is created before the query, so a result with no rows returns true with an
            // empty list, not null. True is returned after any query that does not throw.
            list = new List<SysFixParam>();

            StringBuilder sbsql;
            IProvider pro = this.BaseSelect(this.CurrentSelectColumns, Core2.ResourceKeys.atdy(), BASE_ORDER_BY, out sbsql, ref sql);
            pro.AddParameter(Core2.ResourceKeys.atcy(), param.Target);
            #region SQL拼接
            try
            {
                foreach (DataRow dr in pro.ExecDataSet(sbsql.ToString()).Tables[0].Rows)
                {
                    SysFixParam o = this.CreateModel(dr);
                    list.Add(o);
                }
                return true;
            }
            catch (Exception exp) { throw exp; }
            #endregion
        }
        /// <summary>
        /// 获取集合 [根据数据源Key和启用标志]获取数据 不分页
        /// </summary>
        /// <param name="param">[数据参数]</param>
        /// <param name="list">[输出集合]</param>
        /// <param name="sql">Sql对象</param>  
        /// <returns></returns>
        internal bool ListByCodeAndFlag(SysFixParam param, out List<SysFixParam> list, ref StringBuilder sql)
        {
            list = new List<SysFixParam>();

            StringBuilder sbsql;
            IProvider pro = this.BaseSelect(this.CurrentSelectColumns, Core2.ResourceKeys.atea(), Core2.ResourceKeys.ateb(), out sbsql, ref sql);
            pro.AddParameter(Core2.ResourceKeys.atcy(), param.Target);
            // IsEnabled is bound as DataConvert.ToInt32 of the bool, the same integer form used
            // for the boolean columns in CurrentInsertPara. It is not among the mapped columns, so
            // it only filters and is not read back.
            pro.AddParameter(Core2.ResourceKeys.aswi(), DataConvert.ToInt32(param.IsEnabled));
            #region SQL拼接
            try
            {
                foreach (DataRow dr in pro.ExecDataSet(sbsql.ToString()).Tables[0].Rows)
                {
                    SysFixParam o = this.CreateModel(dr);
                    list.Add(o);
                }
                return true;
            }
            catch (Exception exp) { throw exp; }
            #endregion
        }
        /// <summary>
        /// 获取集合 [根据参数类型]获取数据 不分页
        /// </summary>
        /// <param name="param">[数据参数]</param>
        /// <param name="list">[输出集合]</param>
        /// <param name="sql">Sql对象</param>  
        /// <returns></returns>
        internal bool ListByCodeAndParamType(SysFixParam param, out List<SysFixParam> list, ref StringBuilder sql)
        {
            list = new List<SysFixParam>();

            StringBuilder sbsql;
            IProvider pro = this.BaseSelect(this.CurrentSelectColumns, Core2.ResourceKeys.atec(), BASE_ORDER_BY, out sbsql, ref sql);
            pro.AddParameter(Core2.ResourceKeys.atcy(), param.Target);
            // The enum goes in as (int), the form CurrentInsertPara writes to aqmp, so the
            // compared value matches what was stored.
            pro.AddParameter(Core2.ResourceKeys.aqmp(), (int)param.FixType);
            #region SQL拼接
            try
            {
                foreach (DataRow dr in pro.ExecDataSet(sbsql.ToString()).Tables[0].Rows)
                {
                    SysFixParam o = this.CreateModel(dr);
                    list.Add(o);
                }
                return true;
            }
            catch (Exception exp) { throw exp; }
            #endregion
        }

        /// <summary>
        /// 获取集合 [保留参数]获取数据 不分页
        /// </summary>
        /// <param name="param">[数据参数]</param>
        /// <param name="list">[输出集合]</param>
        /// <param name="sql">Sql对象</param>  
        /// <returns></returns>
        internal bool ListReservedByCode(SysFixParam param, out List<SysFixParam> list, ref StringBuilder sql)
        {
            list = new List<SysFixParam>();

            StringBuilder sbsql;
            IProvider pro = this.BaseSelect(this.CurrentSelectColumns, Core2.ResourceKeys.ated(), BASE_ORDER_BY, out sbsql, ref sql);
            pro.AddParameter(Core2.ResourceKeys.atcy(), param.Target);
            // The asxk value is fixed to DataConvert.ToInt32(true), so param.ReserveType plays no
            // part. Only rows written with ReserveType true, in the integer form CurrentInsertPara
            // uses, can match.
            pro.AddParameter(Core2.ResourceKeys.asxk(), DataConvert.ToInt32(true));
            #region SQL拼接
            try
            {
                foreach (DataRow dr in pro.ExecDataSet(sbsql.ToString()).Tables[0].Rows)
                {
                    SysFixParam o = this.CreateModel(dr);
                    list.Add(o);
                }
                return true;
            }
            catch (Exception exp) { throw exp; }
            #endregion
        }

        /// <summary>
        /// Returns a new array on each get, holding the same keys CurrentCreateModel reads and
        /// CurrentInsertPara binds. Its order differs slightly from the insert order, since atdk
        /// comes before atdh here.
        /// </summary>
        protected override string[] CurrentColumns
        {
            get
            {
                return new string[]{
                  Core2.ResourceKeys.atcy(),
                    Core2.ResourceKeys.atcz(),
                    Core2.ResourceKeys.apls(),
                    Core2.ResourceKeys.atda(),
                    Core2.ResourceKeys.atdb(),
                    Core2.ResourceKeys.atdc(),
                    Core2.ResourceKeys.asxk(),
                    Core2.ResourceKeys.aqlh(),
                    Core2.ResourceKeys.atdd(),
                    Core2.ResourceKeys.arhh(),
                    Core2.ResourceKeys.atde(),
                    Core2.ResourceKeys.atdf(),
                    Core2.ResourceKeys.aqmp(),
                    Core2.ResourceKeys.atdg(),
                    Core2.ResourceKeys.atdk(), 
                    Core2.ResourceKeys.atdh(),
                    Core2.ResourceKeys.atdi(),
                    Core2.ResourceKeys.atdj(),                    
                    Core2.ResourceKeys.atdl(),
                    Core2.ResourceKeys.atdm(),
                    Core2.ResourceKeys.atdn(),
                    Core2.ResourceKeys.atdo(),
                    Core2.ResourceKeys.atdp(), 
                    Core2.ResourceKeys.atdq(),
                    Core2.ResourceKeys.atdr(),
                    Core2.ResourceKeys.atds(),
                    Core2.ResourceKeys.atdt(),
                    Core2.ResourceKeys.atdu(),
                    Core2.ResourceKeys.atdv(),
                    Core2.ResourceKeys.asxm(),
                    Core2.ResourceKeys.asxn(),
                    Core2.ResourceKeys.asvh(),
                    Core2.ResourceKeys.atdw(),
                    Core2.ResourceKeys.atdx(),
                    Core2.ResourceKeys.asqy()
                };
            }
        }
        #region 基础操作方法

        /// <summary>
        /// Overrides the base class's TableName with the value of atee. No method in this class
        /// reads it directly.
        /// </summary>
        protected override string TableName
        {
            get { return Core2.ResourceKeys.atee(); }
        }
        #endregion
    }
}
