/*
 * Maps SysFlowDefine rows to objects and back, and lists them using a WHERE fragment supplied by
 * the caller. CurrentCreateModel reads the direct columns and stores a block of columns in the
 * model's numbered extra slots. It then hands the object to PackageRemarkModelBase.FillFromRow and
 * sets further fields only when the row's table has those columns. CurrentInsertPara and
 * CurrentColumns also go through PackageRemarkModelBase helpers, so all three work from one column
 * set. ListByCondition builds its SQL text by concatenation and runs it on a provider for the
 * primary database.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using QuanoTec.Sys.DAL;
using System.Data.Common;
using QuanoTec.Framework.ADO;
using QuanoTec.Framework.ETL;
using QuanoTec.Util.Com;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;

namespace DataAccess2
{
    /// <summary>
    /// Declares no fields; every method works only from the row, the provider or the arguments it
    /// is given.
    /// </summary>
    internal class SysFlowDefineDAL : BasicDALBase<SysFlowDefine>
    {
        /// <summary>
        /// Columns read here without a Contains check must be present in the row's table, because
        /// the DataRow indexer throws for an unknown column. Only atfd and the block at the end are
        /// checked first.
        /// </summary>
        protected override SysFlowDefine CurrentCreateModel(DataRow dr)
        {
            SysFlowDefine o = new SysFlowDefine();
            o.FlowCode = DataConvert.ToString(dr[Core2.ResourceKeys.atef()]);
            o.FlowName = DataConvert.ToString(dr[Core2.ResourceKeys.aref()]);
            o.ApprovalNote = DataConvert.ToString(dr[Core2.ResourceKeys.ateg()]);
            o.Department = DataConvert.ToString(dr[Core2.ResourceKeys.asij()]);
            o.Owner = DataConvert.ToString(dr[Core2.ResourceKeys.ateh()]);
            o.Creator = DataConvert.ToString(dr[Core2.ResourceKeys.atei()]);
            o.Modifier = DataConvert.ToString(dr[Core2.ResourceKeys.asvg()]);
            o.CreatedTime2 = DataConvert.ToString(dr[Core2.ResourceKeys.ardt()]);
            o.ModifiedTime = DataConvert.ToString(dr[Core2.ResourceKeys.ares()]);
            o.Remark3 = DataConvert.ToString(dr[Core2.ResourceKeys.aree()]);
            o.SortIndex = DataConvert.ToInt32(dr[Core2.ResourceKeys.atej()]);
            o.Version4 = DataConvert.ToInt32(dr[Core2.ResourceKeys.atek()]);
            o.Priority = DataConvert.ToInt32(dr[Core2.ResourceKeys.atel()]);
            o.FooterNote = DataConvert.ToString(dr[Core2.ResourceKeys.atem()]);
            o.ContentTemplate = DataConvert.ToString(dr[Core2.ResourceKeys.aten()]);
            o.ErrorText = DataConvert.ToString(dr[Core2.ResourceKeys.ateo()]);
            o.ColorHex = DataConvert.ToString(dr[Core2.ResourceKeys.atep()]);
            o.TargetRef = DataConvert.ToString(dr[Core2.ResourceKeys.asxl()]);
            o.ReportRef = DataConvert.ToString(dr[Core2.ResourceKeys.areg()]);
            o.HelpLink = DataConvert.ToString(dr[Core2.ResourceKeys.areh()]);
            o.IconPath = DataConvert.ToString(dr[Core2.ResourceKeys.arei()]);
            o.TipText = DataConvert.ToString(dr[Core2.ResourceKeys.arej()]);
            o.Alias = DataConvert.ToString(dr[Core2.ResourceKeys.apls()]);
            o.ExitRule = DataConvert.ToInt32(dr[Core2.ResourceKeys.astw()]);
            o.PrintRule = DataConvert.ToString(dr[Core2.ResourceKeys.aqmm()]);
            o.StartRule = DataConvert.ToString(dr[Core2.ResourceKeys.aqkh()]);
            o.FormCode = DataConvert.ToString(dr[Core2.ResourceKeys.ateq()]);
            o.FormSuffix = DataConvert.ToString(dr[Core2.ResourceKeys.ater()]);
            o.FormTitle = DataConvert.ToString(dr[Core2.ResourceKeys.ates()]);
            o.SupportImage = DataConvert.ToInt32(dr[Core2.ResourceKeys.atet()]);
            o.SupportAttach = DataConvert.ToInt32(dr[Core2.ResourceKeys.ateu()]);
            o.Manages = DataConvert.ToString(dr[Core2.ResourceKeys.atev()]);
            o.Notifies = DataConvert.ToString(dr[Core2.ResourceKeys.atew()]);
            o.NeedSign = DataConvert.ToInt32(dr[Core2.ResourceKeys.atex()]);
            o.CusField = DataConvert.ToString(dr[Core2.ResourceKeys.atey()]);
            o.ReserveInt = DataConvert.ToInt32(dr[Core2.ResourceKeys.asxj()]);


            // The extra slots use DataConvert.ToInt rather than ToInt32 and are filled through the
            // SetExtra methods. CurrentInsertPara writes each slot back with the matching getter
            // under the same key; for example, ExtraNumber1 is read from atez and written to atez.
            o.SetExtraNumber1(DataConvert.ToInt(dr[Core2.ResourceKeys.atez()]));
            o.SetExtraText1(DataConvert.ToString(dr[Core2.ResourceKeys.arek()]));
            o.SetExtraNumber2(DataConvert.ToInt(dr[Core2.ResourceKeys.atfa()]));
            o.SetExtraNumber3(DataConvert.ToInt(dr[Core2.ResourceKeys.atfb()]));
            o.SetExtraText3(DataConvert.ToString(dr[Core2.ResourceKeys.arel()]));
            o.SetExtraText4(DataConvert.ToString(dr[Core2.ResourceKeys.arem()]));
            o.SetExtraText5(DataConvert.ToString(dr[Core2.ResourceKeys.aren()]));
            o.SetExtraText6(DataConvert.ToString(dr[Core2.ResourceKeys.areo()]));
            o.SetExtraText7(DataConvert.ToString(dr[Core2.ResourceKeys.arep()]));
            o.SetExtraText8(DataConvert.ToString(dr[Core2.ResourceKeys.areq()]));
            o.SetExtraNumber4(DataConvert.ToInt(dr[Core2.ResourceKeys.atfc()]));
            // Keys asxk, atdu, asxm and asxn are the ones SysFixParamDAL maps to ReserveType,
            // Expression, Formula and Remark2; here they feed ExtraNumber5 and ExtraText9 to
            // ExtraText11.
            o.SetExtraNumber5(DataConvert.ToInt(dr[Core2.ResourceKeys.asxk()]));
            o.SetExtraText9(DataConvert.ToString(dr[Core2.ResourceKeys.atdu()]));
            o.SetExtraText10(DataConvert.ToString(dr[Core2.ResourceKeys.asxm()]));
            o.SetExtraText11(DataConvert.ToString(dr[Core2.ResourceKeys.asxn()]));
            // atfd is optional on read: when the table lacks that column, ExtraText12 is set to
            // the value of ahpr instead. CurrentInsertPara still writes atfd every time.
            o.SetExtraText12(dr.Table.Columns.Contains(Core2.ResourceKeys.atfd()) ?
                DataConvert.ToString(dr[Core2.ResourceKeys.atfd()]) : Core2.ResourceKeys.ahpr());
            //序列化和反序列化
            o.Remark = DataConvert.ToString(dr[Core2.ResourceKeys.asqy()]);
            // FillFromRow receives o after all direct fields and Remark are set, and returns s.
            // Every later assignment, and the return value, use s, so if FillFromRow returns a
            // different object, only what it copies from o is kept.
            SysFlowDefine s = PackageRemarkModelBase.FillFromRow<SysFlowDefine>(o, dr);

            // None of the columns checked below is in CurrentColumns, so each is read only when a
            // query's result brings it into the row. When a column is absent, its property keeps
            // whatever s already holds.
            DataColumnCollection dc = dr.Table.Columns;
            if (dc.Contains(Core2.ResourceKeys.atfe()))
            {
                s.TargetName = DataConvert.ToString(dr[Core2.ResourceKeys.atfe()]);
            }
            if (dc.Contains(Core2.ResourceKeys.atff()))
            {
                s.TargetIgnoreName = DataConvert.ToInt32(dr[Core2.ResourceKeys.atff()]);
            }
            if (dc.Contains(Core2.ResourceKeys.atfg()))
            {
                s.TargetPageName = DataConvert.ToString(dr[Core2.ResourceKeys.atfg()]);
            }
            if (dc.Contains(Core2.ResourceKeys.atfh()))
            {
                s.TargetCategoryTame = DataConvert.ToString(dr[Core2.ResourceKeys.atfh()]);
            }
            if (dc.Contains(Core2.ResourceKeys.atfi()))
            {
                s.TargetCategoryIgnoreName = DataConvert.ToInt32(dr[Core2.ResourceKeys.atfi()]);
            }
            if (dc.Contains(Core2.ResourceKeys.asiw()))
            {
                s.AppIgnoreName = DataConvert.ToInt32(dr[Core2.ResourceKeys.asiw()]);
            }
            if (dc.Contains(Core2.ResourceKeys.atfj()))
            {
                s.AppCodeName = DataConvert.ToString(dr[Core2.ResourceKeys.atfj()]);
            }
            if (dc.Contains(Core2.ResourceKeys.apvq()))
            {
                s.CategoryName = DataConvert.ToString(dr[Core2.ResourceKeys.apvq()]);
            }
            if (dc.Contains(Core2.ResourceKeys.asix()))
            {
                s.CategoryIgnoreName = DataConvert.ToInt32(dr[Core2.ResourceKeys.asix()]);
            }
            return s;
        }
        /// <summary>
        /// PackageRemarkModelBase.AddParameters runs first. Then each direct property and each
        /// extra slot is bound under the key CurrentCreateModel reads it from. The optional fields
        /// set at the end of CurrentCreateModel, such as TargetName, are never bound, so this class
        /// reads them but does not write them.
        /// </summary>
        protected override void CurrentInsertPara(IProvider db, SysFlowDefine obj)
        {
            PackageRemarkModelBase.AddParameters(db, obj);
            db.AddParameter(Core2.ResourceKeys.atef(), obj.FlowCode);
            db.AddParameter(Core2.ResourceKeys.aref(), obj.FlowName);
            db.AddParameter(Core2.ResourceKeys.ateg(), obj.ApprovalNote);
            db.AddParameter(Core2.ResourceKeys.atej(), obj.SortIndex);
            db.AddParameter(Core2.ResourceKeys.atek(), obj.Version4);
            db.AddParameter(Core2.ResourceKeys.atel(), obj.Priority);
            db.AddParameter(Core2.ResourceKeys.asij(), obj.Department);
            db.AddParameter(Core2.ResourceKeys.ateh(), obj.Owner);
            db.AddParameter(Core2.ResourceKeys.atei(), obj.Creator);
            db.AddParameter(Core2.ResourceKeys.asvg(), obj.Modifier);
            db.AddParameter(Core2.ResourceKeys.ardt(), obj.CreatedTime2);
            db.AddParameter(Core2.ResourceKeys.ares(), obj.ModifiedTime);
            db.AddParameter(Core2.ResourceKeys.atfd(), obj.GetExtraText12());
            db.AddParameter(Core2.ResourceKeys.asqy(), obj.Remark);
            db.AddParameter(Core2.ResourceKeys.aree(), obj.Remark3);
            db.AddParameter(Core2.ResourceKeys.atem(), obj.FooterNote);
            db.AddParameter(Core2.ResourceKeys.aten(), obj.ContentTemplate);
            db.AddParameter(Core2.ResourceKeys.ateo(), obj.ErrorText);
            db.AddParameter(Core2.ResourceKeys.atep(), obj.ColorHex);
            db.AddParameter(Core2.ResourceKeys.asxl(), obj.TargetRef);
            db.AddParameter(Core2.ResourceKeys.areg(), obj.ReportRef);
            db.AddParameter(Core2.ResourceKeys.areh(), obj.HelpLink);
            db.AddParameter(Core2.ResourceKeys.arei(), obj.IconPath);
            db.AddParameter(Core2.ResourceKeys.arej(), obj.TipText);
            db.AddParameter(Core2.ResourceKeys.apls(), obj.Alias);
            db.AddParameter(Core2.ResourceKeys.astw(), obj.ExitRule);
            db.AddParameter(Core2.ResourceKeys.aqmm(), obj.PrintRule);
            db.AddParameter(Core2.ResourceKeys.aqkh(), obj.StartRule);
            db.AddParameter(Core2.ResourceKeys.ateq(), obj.FormCode);
            db.AddParameter(Core2.ResourceKeys.ater(), obj.FormSuffix);
            db.AddParameter(Core2.ResourceKeys.ates(), obj.FormTitle);
            db.AddParameter(Core2.ResourceKeys.atet(), obj.SupportImage);
            db.AddParameter(Core2.ResourceKeys.ateu(), obj.SupportAttach);
            db.AddParameter(Core2.ResourceKeys.atev(), obj.Manages);
            db.AddParameter(Core2.ResourceKeys.atew(), obj.Notifies);
            db.AddParameter(Core2.ResourceKeys.atex(), obj.NeedSign);
            db.AddParameter(Core2.ResourceKeys.atey(), obj.CusField);
            db.AddParameter(Core2.ResourceKeys.asxj(), obj.ReserveInt);
            db.AddParameter(Core2.ResourceKeys.atez(), obj.GetExtraNumber1());
            db.AddParameter(Core2.ResourceKeys.arek(), obj.GetExtraText1());
            db.AddParameter(Core2.ResourceKeys.atfa(), obj.GetExtraNumber2());
            db.AddParameter(Core2.ResourceKeys.atfb(), obj.GetExtraNumber3());
            db.AddParameter(Core2.ResourceKeys.arel(), obj.GetExtraText3());
            db.AddParameter(Core2.ResourceKeys.arem(), obj.GetExtraText4());
            db.AddParameter(Core2.ResourceKeys.aren(), obj.GetExtraText5());
            db.AddParameter(Core2.ResourceKeys.areo(), obj.GetExtraText6());
            db.AddParameter(Core2.ResourceKeys.arep(), obj.GetExtraText7());
            db.AddParameter(Core2.ResourceKeys.areq(), obj.GetExtraText8());
            db.AddParameter(Core2.ResourceKeys.atfc(), obj.GetExtraNumber4());
            db.AddParameter(Core2.ResourceKeys.asxk(), obj.GetExtraNumber5());
            db.AddParameter(Core2.ResourceKeys.atdu(), obj.GetExtraText9());
            db.AddParameter(Core2.ResourceKeys.asxm(), obj.GetExtraText10());
            db.AddParameter(Core2.ResourceKeys.asxn(), obj.GetExtraText11());
        }
        /// <summary>
        /// The direct keys pass through PackageRemarkModelBase.AppendColumns, and its result is the
        /// column list. Keep this list in step with CurrentInsertPara and CurrentCreateModel,
        /// because the unguarded reads throw for any key that is not selected.
        /// </summary>
        protected override string[] CurrentColumns
        {
            get
            {
                return PackageRemarkModelBase.AppendColumns(new string[]{
                     Core2.ResourceKeys.atef(),
                    Core2.ResourceKeys.aref(),
                    Core2.ResourceKeys.ateg(),
                    Core2.ResourceKeys.aqmm(),
                    Core2.ResourceKeys.atej(),
                    Core2.ResourceKeys.atek(),
                    Core2.ResourceKeys.atel(),
                    Core2.ResourceKeys.asij(),
                    Core2.ResourceKeys.ateh(),
                    Core2.ResourceKeys.atei(),
                    Core2.ResourceKeys.asvg(),
                    Core2.ResourceKeys.ardt(),
                    Core2.ResourceKeys.ares(),
                    Core2.ResourceKeys.atfd(),
                    Core2.ResourceKeys.aree(),
                    Core2.ResourceKeys.atem(),
                    Core2.ResourceKeys.aten(),
                    Core2.ResourceKeys.ateo(),
                    Core2.ResourceKeys.atep(),
                    Core2.ResourceKeys.asxl(),                    
                    Core2.ResourceKeys.areg(),
                    Core2.ResourceKeys.areh(),
                    Core2.ResourceKeys.arei(), 
                    Core2.ResourceKeys.arej(),
                    Core2.ResourceKeys.apls(),                    
                    Core2.ResourceKeys.astw(),
                    Core2.ResourceKeys.aqkh(),
                    Core2.ResourceKeys.ateq(),
                    Core2.ResourceKeys.ater(),
                    Core2.ResourceKeys.ates(),
                    Core2.ResourceKeys.atet(),
                    Core2.ResourceKeys.ateu(),
                    Core2.ResourceKeys.atev(),
                    Core2.ResourceKeys.atew(),
                    Core2.ResourceKeys.atex(),
                    Core2.ResourceKeys.atey(),
                    Core2.ResourceKeys.asxj(), 
                    Core2.ResourceKeys.atez(),
                    Core2.ResourceKeys.arek(),
                    Core2.ResourceKeys.atfa(),
                    Core2.ResourceKeys.atfb(),
                    Core2.ResourceKeys.arel(),
                    Core2.ResourceKeys.arem(),
                    Core2.ResourceKeys.aren(),
                    Core2.ResourceKeys.areo(),
                    Core2.ResourceKeys.arep(),
                    Core2.ResourceKeys.areq(), 
                    Core2.ResourceKeys.atfc(),
                    Core2.ResourceKeys.asxk(),
                    Core2.ResourceKeys.atdu(),
                    Core2.ResourceKeys.asxm(),
                    Core2.ResourceKeys.asxn(),
                    Core2.ResourceKeys.asqy()
                });
            }
        }
        #region 基础操作方法
        /// <summary>
        /// Overrides the base class's TableName with the value of anbn. ListByCondition does not
        /// use it, since its statement text comes from atfk.
        /// </summary>
        protected override string TableName
        {
            get { return Core2.ResourceKeys.anbn(); }
        }
        /// <summary>
        /// Builds its own statement instead of using BaseSelect: the text of atfk, then aiym, then
        /// the condition. Each row goes through CreateModel like the other read paths. True is
        /// returned with the list, which is empty when no rows come back.
        /// </summary>
        internal bool ListByCondition(string Where, out List<SysFlowDefine> list, ref StringBuilder sql)
        {
            string strWhere = string.Empty;
            // A null or empty Where leaves strWhere empty, so the statement is atfk followed by
            // aiym alone. Otherwise, when Where does not contain the text of aijm, the text of
            // aswr is placed in front of it; for Where = "X", the statement ends with aiym, aswr,
            // then "X". When Where already contains it, Where is appended as given.
            if (!string.IsNullOrEmpty(Where))
            {
                if (!Where.Contains(Core2.ResourceKeys.aijm()))
                {
                    strWhere = Core2.ResourceKeys.aswr();
                }
                strWhere = strWhere + Where;
            }
            list = new List<SysFlowDefine>();
            StringBuilder sbsql = new StringBuilder();
            sbsql.Append(Core2.ResourceKeys.atfk());
            sbsql.Append(Core2.ResourceKeys.aiym() + strWhere);
            // The provider comes straight from ProviderFactory for AppEnvironment.PRIMARY_DB, and
            // no parameters are bound, so Where must already be complete SQL text. The sql builder
            // passed by ref is not written to here.
            IProvider pro = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            #region SQL拼接
            try
            {
                foreach (DataRow dr in pro.ExecDataSet(sbsql.ToString()).Tables[0].Rows)
                {
                    SysFlowDefine o = this.CreateModel(dr);
                    list.Add(o);
                }
                return true;
            }
            catch (Exception exp) { throw exp; }
            #endregion
        }
        #endregion
    }
}
