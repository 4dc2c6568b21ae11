/*
 * Maps message template records between rows and SysMsgTemplate objects, and supplies this table's
 * own select commands. CurrentColumns, CurrentCreateModel and CurrentInsertPara list, read and
 * bind the same 22 template columns plus the shared ones from PackageRemarkModelBase. The select
 * overrides build their text by hand from the per-instance selectClause plus a ResourceKeys
 * suffix, and each runs on a provider it creates for the primary database. Deletion is chained:
 * DeleteCore removes the row through the base class and then runs a named alter statement for the
 * template's Name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

using Core2;
using QuanoTec.Util.Com;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.DAL;
using QuanoTec.Framework.ADO;
using QuanoTec.Framework.ETL;

namespace DataAccess2
{
    internal class SysMsgTemplateDal : BasicDALBase<SysMsgTemplate>
    {
        //------------------------------------------------
        //-- Base Interface Function
        //------------------------------------------------
        protected override SysMsgTemplate CurrentCreateModel(DataRow dr)
        {
            // Alias, Content and Kind are set in the initializer. The remaining values go through
            // Set methods, each paired with the Get method that CurrentInsertPara reads back.
            SysMsgTemplate msgTmpl = new SysMsgTemplate() {
                Alias               = DataConvert.ToString (dr[ResourceKeys.apls()]),
                Content             = DataConvert.ToString (dr[ResourceKeys.asij()]),
                Kind                = DataConvert.ToInt    (dr[ResourceKeys.atlz()])
            };
            // Numeric columns pass through DataConvert.ToInt and text columns through
            // DataConvert.ToString before reaching the setters.
            msgTmpl.SetPriority     (DataConvert.ToInt    (dr[ResourceKeys.atma()]));
            msgTmpl.SetRetries      (DataConvert.ToInt    (dr[ResourceKeys.aswz()]));
            msgTmpl.SetTimeout      (DataConvert.ToInt    (dr[ResourceKeys.asxa()]));
            msgTmpl.SetChannel      (DataConvert.ToInt    (dr[ResourceKeys.atmb()]));
            
            msgTmpl.SetSubject      (DataConvert.ToString (dr[ResourceKeys.atmc()]));
            msgTmpl.SetBody         (DataConvert.ToString (dr[ResourceKeys.atmd()]));
            msgTmpl.SetRecipients   (DataConvert.ToString (dr[ResourceKeys.argq()]));
            msgTmpl.SetFooter       (DataConvert.ToString (dr[ResourceKeys.argr()]));
            msgTmpl.SetHeader       (DataConvert.ToString (dr[ResourceKeys.atme()]));
            msgTmpl.SetPrefix       (DataConvert.ToString (dr[ResourceKeys.atmf()]));
            msgTmpl.SetSuffix       (DataConvert.ToString (dr[ResourceKeys.atmg()]));
            msgTmpl.SetSignature    (DataConvert.ToString (dr[ResourceKeys.atmh()]));
            msgTmpl.SetParamsJson   (DataConvert.ToString (dr[ResourceKeys.asxi()]));
            msgTmpl.SetMaxLength    (DataConvert.ToInt    (dr[ResourceKeys.asxj()]));
            msgTmpl.SetMinLength    (DataConvert.ToInt    (dr[ResourceKeys.asxk()]));
            msgTmpl.SetMode         (DataConvert.ToString (dr[ResourceKeys.asxl()]));
            msgTmpl.SetLanguage     (DataConvert.ToString (dr[ResourceKeys.asxm()]));
            msgTmpl.SetVersion      (DataConvert.ToString (dr[ResourceKeys.asxn()]));
            msgTmpl.Remark          = DataConvert.ToString (dr[ResourceKeys.asqy()]);

            // FillFromRow fills the shared columns on the same object and returns the populated
            // template.
            return PackageRemarkModelBase.FillFromRow(msgTmpl, dr);
        }
        protected override void CurrentInsertPara(IProvider db, SysMsgTemplate obj)
        {
            // Shared parameters are bound first, then the 22 template keys. Each key also appears
            // in CurrentColumns and CurrentCreateModel, so the three lists must change together.
            PackageRemarkModelBase.AddParameters(db, obj);

            db.AddParameter (ResourceKeys.apls(),  obj.Alias);
            db.AddParameter (ResourceKeys.asij(),  obj.Content);
            db.AddParameter (ResourceKeys.atlz(),  obj.Kind);
            db.AddParameter (ResourceKeys.atma(),  obj.GetPriority());
            db.AddParameter (ResourceKeys.aswz(),  obj.GetRetries());
            db.AddParameter (ResourceKeys.asxa(),  obj.GetTimeout());
            db.AddParameter (ResourceKeys.atmb(),  obj.GetChannel());
            
            db.AddParameter (ResourceKeys.atmc(),  obj.GetSubject());
            db.AddParameter (ResourceKeys.atmd(),  obj.GetBody());
            db.AddParameter (ResourceKeys.argq(),  obj.GetRecipients());
            db.AddParameter (ResourceKeys.argr(),  obj.GetFooter());
            db.AddParameter (ResourceKeys.atme(),  obj.GetHeader());
            db.AddParameter (ResourceKeys.atmf(),  obj.GetPrefix());
            db.AddParameter (ResourceKeys.atmg(),  obj.GetSuffix());
            db.AddParameter (ResourceKeys.atmh(),  obj.GetSignature());
            db.AddParameter (ResourceKeys.asxi(),  obj.GetParamsJson());
            db.AddParameter (ResourceKeys.asxj(),  obj.GetMaxLength());
            db.AddParameter (ResourceKeys.asxk(),  obj.GetMinLength());
            db.AddParameter (ResourceKeys.asxl(),  obj.GetMode());
            db.AddParameter (ResourceKeys.asxm(),  obj.GetLanguage());
            db.AddParameter (ResourceKeys.asxn(),  obj.GetVersion());
            db.AddParameter (ResourceKeys.asqy(),  obj.Remark);
        }
        /// <summary>
        /// Passes only the template's Name to PhysicalFactory.ExecNamedAlterStatement, run on the
        /// primary database, and returns its result.
        /// </summary>
        internal bool CreatePhysicalTable(SysMsgTemplate msgTmpl, ref StringBuilder sbrMsg)
        {
            return PhysicalFactory.ExecNamedAlterStatement(msgTmpl.Name, AppEnvironment.PRIMARY_DB, ref sbrMsg);
        }
        internal override bool DeleteCore(SysMsgTemplate obj, ref StringBuilder sbrMsg)
        {
            // The && short-circuits: the alter statement runs only after base.DeleteCore returns
            // true, and the result is true only when both steps return true.
            return base.DeleteCore(obj, ref sbrMsg) && this.CreatePhysicalTable(obj, ref sbrMsg);
        }
        /// <summary>
        /// Appends the ResourceKeys.atmi() condition to selectClause and binds SerialNo under
        /// ResourceKeys.akhd(). The loop returns on the first row, so with several matches only the
        /// first is used.
        /// </summary>
        public override bool SelectBySNO(SysMsgTemplate inObj, out SysMsgTemplate outObj, ref StringBuilder sbrMsg)
        {
            StringBuilder strCommand = new StringBuilder();
            strCommand.Append(this.selectClause);
            strCommand.Append(ResourceKeys.atmi());

            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);

            db.AddParameter (ResourceKeys.akhd(),  inObj.SerialNo);

            try {
                DataSet dset = db.ExecDataSet(strCommand.ToString());

                foreach (DataRow dr in dset.Tables[0].Rows) {
                    outObj = this.CreateModel(dr);          

                    return true;
                }
                // With no rows, outObj is set to null and false is returned, so callers must check
                // the bool before using outObj.
                outObj = null;
                return false;
            }
            catch (Exception ex) {
                throw ex; 
            }
        }

        /// <summary>
        /// Works like SelectBySNO, but the condition comes from ResourceKeys.atmj() and Name is
        /// bound under ResourceKeys.ajsv().
        /// </summary>
        public override bool SelectByName(SysMsgTemplate inObj, out SysMsgTemplate outObj, ref StringBuilder sbrMsg)
        {
            StringBuilder strCommand = new StringBuilder();
            strCommand.Append(this.selectClause);
            strCommand.Append(ResourceKeys.atmj());

            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);

            db.AddParameter (ResourceKeys.ajsv(),  inObj.Name);

            try {
                DataSet dset = db.ExecDataSet(strCommand.ToString());

                foreach (DataRow dr in dset.Tables[0].Rows) {
                    outObj = this.CreateModel(dr);          

                    return true;
                }
                outObj = null;
                return false;
            }
            catch (Exception ex) {
                throw ex; 
            }
        }
        /// <summary>
        /// Returns the raw first table without building models. The ResourceKeys.atmk() suffix is
        /// the same one that SelectList and SelectListByCode end with.
        /// </summary>
        public override bool SelectDataTable(out DataTable dt, ref StringBuilder sbrMsg)
        {
            StringBuilder strCommand = new StringBuilder();
            strCommand.Append(this.selectClause);
            strCommand.Append(ResourceKeys.atmk());

            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);

            try {
                // Tables[0] is returned as is, and the method returns true whenever the command
                // runs, even if the table is empty.
                dt = db.ExecDataSet(strCommand.ToString()).Tables[0];
                return true;
            }
            catch (Exception ex) {
                throw ex; 
            }
        }
        //------------------------------------------------
        //-- Interface Function
        //------------------------------------------------
        internal bool SelectListByCode(String code, String content, out List<SysMsgTemplate> outList, ref StringBuilder sbrMsg)
        {
            // Builds the text as selectClause, then ResourceKeys.atml(), then the shared
            // ResourceKeys.atmk() suffix. content is bound under ResourceKeys.asij(), the key
            // CurrentCreateModel maps to Content. outList exists before the query, so no match
            // yields an empty list, not null.
            outList = new List<SysMsgTemplate>();
            
            StringBuilder strCommand = new StringBuilder();
            strCommand.Append(this.selectClause);
            strCommand.Append(ResourceKeys.atml());
            strCommand.Append(ResourceKeys.atmk());
            
            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);

            db.AddParameter (ResourceKeys.asij(),  content);

            try {
                DataSet dset = db.ExecDataSet(strCommand.ToString());
                foreach (DataRow dr in dset.Tables[0].Rows) {
                    SysMsgTemplate tmpTmpl = this.CreateModel(dr);
                    outList.Add(tmpTmpl);          
                }
                return true;
            }
            catch (Exception ex) {
                throw ex; 
            }
        }
        /// <summary>
        /// Replaces the base list query with selectClause plus ResourceKeys.atmk() and no
        /// parameters. An empty table yields an empty list and true.
        /// </summary>
        public override bool SelectList(out List<SysMsgTemplate> outList, ref StringBuilder sbrMsg)
        {
            outList = new List<SysMsgTemplate>();

            StringBuilder strCommand = new StringBuilder();
            strCommand.Append(this.selectClause);
            strCommand.Append(ResourceKeys.atmk());

            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);

            try {
                DataSet dset = db.ExecDataSet(strCommand.ToString());

                foreach (DataRow dr in dset.Tables[0].Rows) {
                    SysMsgTemplate tmpTmpl = this.CreateModel(dr);
                    outList.Add(tmpTmpl);          
                }
                return true;
            }
            catch (Exception ex) {
                throw ex; 
            }
        }
        /// <summary>
        /// Builds its text from ResourceKeys.atmm() and ResourceKeys.atmn() instead of
        /// selectClause, but maps each row with CreateModel like the other list methods. The method
        /// is virtual, so a subclass can replace the query.
        /// </summary>
        internal virtual bool SelectAll(out List<SysMsgTemplate> outList, ref StringBuilder sbrMsg)
        {
            outList = new List<SysMsgTemplate>();

            StringBuilder strCommand = new StringBuilder();
            strCommand.Append(ResourceKeys.atmm());
            strCommand.Append(ResourceKeys.atmn());

            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);

            try {
                DataSet dset = db.ExecDataSet(strCommand.ToString());
                foreach (DataRow dr in dset.Tables[0].Rows) {
                    SysMsgTemplate tmpTmpl = this.CreateModel(dr);
                    outList.Add(tmpTmpl);          
                }
                return true;
            }
            catch (Exception ex) {
                throw ex; 
            }
        }
        //------------------------------------------------
        //-- Property
        //------------------------------------------------
        protected override String[] CurrentColumns
        {
            get
            {
                // Twenty-two template columns are extended with the shared ones by
                // PackageRemarkModelBase.AppendColumns.
                return PackageRemarkModelBase.AppendColumns(new String[] { ResourceKeys.apls(),   ResourceKeys.asij(),  ResourceKeys.atlz(),   ResourceKeys.atma(),
                                                                           ResourceKeys.aswz(),   ResourceKeys.asxa(),  ResourceKeys.atmb(),   ResourceKeys.atmc(),
                                                                           ResourceKeys.atmd(),   ResourceKeys.argq(),  ResourceKeys.argr(),   ResourceKeys.atme(),
                                                                           ResourceKeys.atmf(),   ResourceKeys.atmg(),  ResourceKeys.atmh(),   ResourceKeys.asxi(),
                                                                           ResourceKeys.asxj(),   ResourceKeys.asxk(),  ResourceKeys.asxl(),   ResourceKeys.asxm(),
                                                                           ResourceKeys.asxn(),   ResourceKeys.asqy() });
            }
        }
        protected override String TableName
        {
            get
            {
                // None of the hand-built selects in this class reference TableName directly; their
                // text starts from selectClause.
                return ResourceKeys.anbs();
            }
        }
        /// <summary>
        /// Set once per instance when the object is built. Every select override here except
        /// SelectAll begins its command with this value.
        /// </summary>
        private String selectClause = ResourceKeys.atmo();
    }
}
