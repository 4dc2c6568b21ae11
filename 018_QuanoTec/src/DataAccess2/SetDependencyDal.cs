/*
 * Maps rows of the table named by atzk() to SysSetDependency models and back, with the same layout
 * as the condition mapper. CurrentCreateModel reads 22 column keys, CurrentInsertPara binds them,
 * and CurrentColumns lists them in the insert order. DeleteDependency and SelectDependencies build
 * their SQL through BaseDelete and BaseSelect with the atlw() key and bind the model's Code under
 * atlk(). GetDependencyTable passes a lookup on that same atlk() column to SelectDataTableByXSNO.
 * Keys such as asij() and attv() feed different properties here than in the condition mapper, so
 * what a key holds depends on the table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using QuanoTec.Framework.ADO;
using QuanoTec.Sys.Model;

namespace DataAccess2
{
    internal class SetDependencyDal : QuanoTec.Sys.DAL.BasicDALBase<SysSetDependency>
    {

        /// <summary>
        /// None of the 22 columns is checked with Contains, so a row whose table lacks any of them
        /// makes the DataRow indexer throw.
        /// </summary>
        protected override SysSetDependency CurrentCreateModel(DataRow dr)
        {
            // SourceType, DependencyType and FunctionType are plain integer-to-enum casts. A
            // stored number with no named member, such as 7, passes through unchanged.
            var model = new SysSetDependency()
            {
                Code = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atlk()]),
                ParentCode = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.apxx()]),
                ParentName = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atzi()]),
                TargetCode = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.asij()]),
                TargetName = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.aqmm()]),
                Caption = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.attv()]),
                Path = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.aqlz()]),
                FieldName = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atod()]),
                SourceField = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atzj()]),
                TargetField = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atof()]),
                SourceType = (SetDependencySourceType)QuanoTec.Util.Com.DataConvert.ToInt32(dr[Core2.ResourceKeys.atur()]),
                DependencyType = (SetDependencyType)QuanoTec.Util.Com.DataConvert.ToInt32(dr[Core2.ResourceKeys.aqma()]),
                FunctionType = (BillFunctionType)QuanoTec.Util.Com.DataConvert.ToInt32(dr[Core2.ResourceKeys.atoi()])
            };
            // These eight values are set through methods here and read back in CurrentInsertPara
            // through the matching getters, so the two lists must grow together.
            model.SetRemarkText(QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.asvh()]));
            model.SetNameText(QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.aqlm()]));
            model.SetSortNo(QuanoTec.Util.Com.DataConvert.ToInt(dr[Core2.ResourceKeys.atyd()]));
            model.SetLevel(QuanoTec.Util.Com.DataConvert.ToInt(dr[Core2.ResourceKeys.asxk()]));
            model.SetRank(QuanoTec.Util.Com.DataConvert.ToInt(dr[Core2.ResourceKeys.asxj()]));
            model.SetExtraTextA(QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.asxl()]));
            model.SetExtraTextB(QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.asxn()]));
            model.SetExtraTextC(QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atkp()]));
            model.Remark = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.asqy()]);
            return model;
        }

        /// <summary>
        /// Parameters follow the CurrentColumns order exactly. Enums are bound as their int values,
        /// which is the form CurrentCreateModel casts back.
        /// </summary>
        protected override void CurrentInsertPara(IProvider db, SysSetDependency obj)
        {
            db.AddParameter(Core2.ResourceKeys.atlk(), obj.Code);
            db.AddParameter(Core2.ResourceKeys.apxx(), obj.ParentCode);
            db.AddParameter(Core2.ResourceKeys.atzi(), obj.ParentName);
            db.AddParameter(Core2.ResourceKeys.atur(), (int)obj.SourceType);
            db.AddParameter(Core2.ResourceKeys.aqma(), (int)obj.DependencyType);
            db.AddParameter(Core2.ResourceKeys.atoi(), (int)obj.FunctionType);
            db.AddParameter(Core2.ResourceKeys.asij(), obj.TargetCode);
            db.AddParameter(Core2.ResourceKeys.aqmm(), obj.TargetName);
            db.AddParameter(Core2.ResourceKeys.attv(), obj.Caption);
            db.AddParameter(Core2.ResourceKeys.aqlz(), obj.Path);
            db.AddParameter(Core2.ResourceKeys.atod(), obj.FieldName);
            db.AddParameter(Core2.ResourceKeys.atzj(), obj.SourceField);
            db.AddParameter(Core2.ResourceKeys.atof(), obj.TargetField);
            db.AddParameter(Core2.ResourceKeys.asvh(), obj.GetRemarkText());
            db.AddParameter(Core2.ResourceKeys.aqlm(), obj.GetNameText());
            db.AddParameter(Core2.ResourceKeys.atyd(), obj.GetSortNo());
            db.AddParameter(Core2.ResourceKeys.asxk(), obj.GetLevel());
            db.AddParameter(Core2.ResourceKeys.asxj(), obj.GetRank());
            db.AddParameter(Core2.ResourceKeys.asxl(), obj.GetExtraTextA());
            db.AddParameter(Core2.ResourceKeys.asxn(), obj.GetExtraTextB());
            db.AddParameter(Core2.ResourceKeys.atkp(), obj.GetExtraTextC());
            db.AddParameter(Core2.ResourceKeys.asqy(), obj.Remark);
        }

        /// <summary>
        /// Returns true only when at least one row is affected, so a code that matches nothing
        /// gives false. Exceptions from execution are rethrown, and sbMsg is only passed on to
        /// BaseDelete.
        /// </summary>
        internal bool DeleteDependency(SysSetDependency obj, ref StringBuilder sbMsg)
        {
            StringBuilder strSql;
            var provider = BaseDelete(obj, Core2.ResourceKeys.atlw(), out strSql, ref sbMsg);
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
        /// A thin pass-through to SelectDataTableByXSNO on the atlk() column. Success, the table
        /// and the messages all come from the base method.
        /// </summary>
        internal bool GetDependencyTable(string xsno, out DataTable dt, ref StringBuilder sbMsg)
        {
            return SelectDataTableByXSNO(Core2.ResourceKeys.atlk(), xsno, out dt, ref sbMsg);
        }

        /// <summary>
        /// 详情
        /// </summary>
        internal bool SelectDependencies(SysSetDependency obj, out List<SysSetDependency> result, ref StringBuilder sbMsg)
        {
            // Set up front so the out list is never null. Zero matching rows leave it empty while
            // the method still returns true.
            result = new List<SysSetDependency>();
            StringBuilder strSql;
            // The SQL text is generated into strSql from the select columns, the atlw() key and
            // the base ordering. The Code value is bound on the returned provider before
            // execution.
            var provider = BaseSelect(CurrentSelectColumns, Core2.ResourceKeys.atlw(), BASE_ORDER_BY, out strSql, ref sbMsg);
            provider.AddParameter(Core2.ResourceKeys.atlk(), obj.Code);

            try
            {
                var ds = provider.ExecDataSet(strSql.ToString());
                // Reads only Tables[0]. Each row is cast to DataRow because the Rows collection
                // enumerates as object, then mapped through the base CreateModel and appended in
                // row order.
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
        /// Returns a new array on each call with the 22 keys. A column added here also needs its
        /// read in CurrentCreateModel and its parameter in CurrentInsertPara.
        /// </summary>
        protected override string[] CurrentColumns
        {
            get
            {

                return new string[]{
                    Core2.ResourceKeys.atlk(),
                    Core2.ResourceKeys.apxx(),
                    Core2.ResourceKeys.atzi(),
                    Core2.ResourceKeys.atur(),
                    Core2.ResourceKeys.aqma(),
                    Core2.ResourceKeys.atoi(),
                    Core2.ResourceKeys.asij(),
                    Core2.ResourceKeys.aqmm(),
                    Core2.ResourceKeys.attv(),
                    Core2.ResourceKeys.aqlz(),
                    Core2.ResourceKeys.atod(),
                    Core2.ResourceKeys.atzj(),
                    Core2.ResourceKeys.atof(),
                    Core2.ResourceKeys.asvh(),
                    Core2.ResourceKeys.aqlm(),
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
        /// The table name comes from the atzk() key.
        /// </summary>
        protected override string TableName
        {
            get { return Core2.ResourceKeys.atzk(); }
        }
    }
}
