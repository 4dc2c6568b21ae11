/*
 * Maps rows of the table named by Core2.ResourceKeys.aqyp() to SysSetCondition models and back, on
 * top of BasicDALBase. CurrentCreateModel reads a DataRow into a model, CurrentInsertPara turns a
 * model into provider parameters, and CurrentColumns lists the same 22 column keys. Because the
 * three work from one set of keys, a column added or removed must be changed in all three.
 * DeleteCondition and SelectConditions build their SQL through the base class with the key from
 * atlw(), then bind the model's Code under the key from atlk().
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using QuanoTec.Framework.ADO;
using QuanoTec.Sys.Model;

namespace DataAccess2
{
    /// <summary>
    /// Each ResourceKeys call is used both as the DataRow column name on read and as the parameter
    /// name on write, so one key links a column to its parameter.
    /// </summary>
    internal class SetConditionDal : QuanoTec.Sys.DAL.BasicDALBase<SysSetCondition>
    {

        /// <summary>
        /// Every column is read through the DataRow string indexer, which throws if the row's table
        /// lacks that column, so all 22 keys must be present in any table passed in.
        /// </summary>
        protected override SysSetCondition CurrentCreateModel(DataRow dr)
        {
            // The three enum properties are cast straight from ToInt32. A C# enum cast accepts any
            // integer, so a stored number with no named member, such as 99, comes through as 99
            // rather than failing.
            var model = new SysSetCondition()
            {
                Code = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atlk()]),
                ColumnName = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atxw()]),
                CompareValue = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atxx()]),
                Value = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.asij()]),
                SecondValue = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atxy()]),
                Expression = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.attv()]),
                DefaultValue = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atxz()]),
                Scope = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atod()]),
                Category = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atya()]),
                Tag = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atof()]),
                SourceType = (ParamSourceType)QuanoTec.Util.Com.DataConvert.ToInt32(dr[Core2.ResourceKeys.atyb()]),
                RelationType = (ConditionRelationType)QuanoTec.Util.Com.DataConvert.ToInt32(dr[Core2.ResourceKeys.atyc()]),
                DataType = (DbCommonDataType)QuanoTec.Util.Com.DataConvert.ToInt32(dr[Core2.ResourceKeys.atda()]),

            };
            // These eight values go through setter methods instead of the initializer.
            // CurrentInsertPara writes them back through the matching getters, so a new value of
            // this kind needs a setter call here and a getter call there.
            model.SetParamValue(QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.asvh()]));
            model.SetParamText(QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.ares()]));
            model.SetPosition(QuanoTec.Util.Com.DataConvert.ToInt(dr[Core2.ResourceKeys.atyd()]));
            model.SetStart(QuanoTec.Util.Com.DataConvert.ToInt(dr[Core2.ResourceKeys.asxk()]));
            model.SetLength(QuanoTec.Util.Com.DataConvert.ToInt(dr[Core2.ResourceKeys.asxj()]));
            model.SetSqlText(QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.asxl()]));
            model.SetSqlParam(QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.asxn()]));
            model.SetSqlSuffix(QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atkp()]));
            model.Remark = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.asqy()]);
            return model;
        }

        /// <summary>
        /// Adds one parameter per column in the same order as CurrentColumns. Each enum is bound as
        /// its int value, which is the form CurrentCreateModel casts back on read.
        /// </summary>
        protected override void CurrentInsertPara(IProvider db, SysSetCondition obj)
        {
            db.AddParameter(Core2.ResourceKeys.atlk(), obj.Code);
            db.AddParameter(Core2.ResourceKeys.atxw(), obj.ColumnName);
            db.AddParameter(Core2.ResourceKeys.atxx(), obj.CompareValue);
            db.AddParameter(Core2.ResourceKeys.atyb(),(int)obj.SourceType);
            db.AddParameter(Core2.ResourceKeys.atyc(),(int)obj.RelationType);
            db.AddParameter(Core2.ResourceKeys.atda(),(int)obj.DataType);
            db.AddParameter(Core2.ResourceKeys.asij(), obj.Value);
            db.AddParameter(Core2.ResourceKeys.atxy(), obj.SecondValue);
            db.AddParameter(Core2.ResourceKeys.attv(), obj.Expression);
            db.AddParameter(Core2.ResourceKeys.atxz(), obj.DefaultValue);
            db.AddParameter(Core2.ResourceKeys.atod(), obj.Scope);
            db.AddParameter(Core2.ResourceKeys.atya(), obj.Category);
            db.AddParameter(Core2.ResourceKeys.atof(), obj.Tag);
            db.AddParameter(Core2.ResourceKeys.asvh(), obj.GetParamValue());
            db.AddParameter(Core2.ResourceKeys.ares(), obj.GetParamText());
            db.AddParameter(Core2.ResourceKeys.atyd(), obj.GetPosition());
            db.AddParameter(Core2.ResourceKeys.asxk(), obj.GetStart());
            db.AddParameter(Core2.ResourceKeys.asxj(), obj.GetLength());
            db.AddParameter(Core2.ResourceKeys.asxl(), obj.GetSqlText());
            db.AddParameter(Core2.ResourceKeys.asxn(), obj.GetSqlParam());
            db.AddParameter(Core2.ResourceKeys.atkp(), obj.GetSqlSuffix());
            db.AddParameter(Core2.ResourceKeys.asqy(), obj.Remark);
        }

        /// <summary>
        /// Returns true when the statement affects at least one row, and false when it affects
        /// none, for example a code with no matching row. sbMsg is only handed to BaseDelete, and
        /// an exception from execution is rethrown to the caller.
        /// </summary>
        internal bool DeleteCondition(SysSetCondition obj, ref StringBuilder sbMsg)
        {
            StringBuilder strSql;
            var provider = BaseDelete(obj, Core2.ResourceKeys.atlw(), out strSql, ref sbMsg);
            // The code is bound on the provider that BaseDelete returned, after the SQL text has
            // been built and before it runs.
            provider.AddParameter(Core2.ResourceKeys.atlk(), obj.Code);
            try
            {
                return provider.ExecNonQuery(strSql.ToString()) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Delegates entirely to the base SelectDataTableByXSNO, filtering on the column keyed by
        /// atlk() with the given xsno. The success flag, the table and any messages all come from
        /// that method.
        /// </summary>
        internal bool GetConditionTable(string xsno, out DataTable dt, ref StringBuilder sbMsg)
        {
            return SelectDataTableByXSNO(Core2.ResourceKeys.atlk(), xsno,out dt, ref sbMsg);
        }

        /// <summary>
        /// 详情
        /// </summary>
        internal bool SelectConditions(SysSetCondition obj, out List<SysSetCondition> result, ref StringBuilder sbMsg)
        {
            // Assigned before anything can fail, so the out list is never null. With no matching
            // rows it stays empty and the method still returns true.
            result = new List<SysSetCondition>();
            StringBuilder strSql;
            // BaseSelect writes the SELECT text into strSql from CurrentSelectColumns, the atlw()
            // key and BASE_ORDER_BY. It returns the provider to which the Code parameter is bound
            // next.
            var provider = BaseSelect(CurrentSelectColumns, Core2.ResourceKeys.atlw(), BASE_ORDER_BY, out strSql, ref sbMsg);
            provider.AddParameter(Core2.ResourceKeys.atlk(), obj.Code);

            try
            {

                var ds = provider.ExecDataSet(strSql.ToString());
                // Only the first table of the DataSet is read. Each row is converted with the base
                // CreateModel and appended, so the list keeps the row order of the result.
                foreach (var dr in ds.Tables[0].Rows)
                {
                    var m = CreateModel((DataRow)dr);  
                    result.Add(m);
                }
                return true;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Builds a fresh array on each call. It holds the same 22 keys that CurrentCreateModel
        /// reads and CurrentInsertPara binds, in the insert order.
        /// </summary>
        protected override string[] CurrentColumns
        {
            get
            {

                return new string[]{
                    Core2.ResourceKeys.atlk(),
                    Core2.ResourceKeys.atxw(),
                    Core2.ResourceKeys.atxx(),
                    Core2.ResourceKeys.atyb(),
                    Core2.ResourceKeys.atyc(),
                    Core2.ResourceKeys.atda(),
                    Core2.ResourceKeys.asij(),
                    Core2.ResourceKeys.atxy(),
                    Core2.ResourceKeys.attv(),
                    Core2.ResourceKeys.atxz(),
                    Core2.ResourceKeys.atod(),
                    Core2.ResourceKeys.atya(),
                    Core2.ResourceKeys.atof(),
                    Core2.ResourceKeys.asvh(),
                    Core2.ResourceKeys.ares(),
                    Core2.ResourceKeys.atyd(),
                    Core2.ResourceKeys.asxk(),
                    Core2.ResourceKeys.asxj(),
                    Core2.ResourceKeys.asxl(),
                    Core2.ResourceKeys.asxn(),
                    Core2.ResourceKeys.atkp(),
                    Core2.ResourceKeys.asqy(),
                };
            }
        }

        /// <summary>
        /// The table name is a ResourceKeys lookup, like every column name in this class.
        /// </summary>
        protected override string TableName
        {
            get { return Core2.ResourceKeys.aqyp(); }
        }
    }
}
