/*
 * Maps rows of the table named by anby() to SysSetConnector models and back. Its own 23 columns
 * are layered on PackageRemarkModelBase. CurrentCreateModel finishes by passing the model through
 * FillFromRow, CurrentInsertPara starts with AddParameters, and CurrentColumns is wrapped by
 * AppendColumns, so the shared columns take part in reading, writing and column listing alike. The
 * options column is the only own column that reading treats as optional.
 */
using System.Data;
using QuanoTec.Framework.ADO;
using QuanoTec.Sys.Model;

namespace DataAccess2
{
    internal class SetConnectorDal : QuanoTec.Sys.DAL.BasicDALBase<SysSetConnector>
    {

        /// <summary>
        /// All own columns except the options column are read without a Contains check, so each
        /// must exist in the row's table or the DataRow indexer throws.
        /// </summary>
        protected override SysSetConnector CurrentCreateModel(DataRow dr)
        {
            var model = new SysSetConnector()
            {
                Code = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.asxn()]),
                Title = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atye()]),
                Alias = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.apls()]),
                Sequence = QuanoTec.Util.Com.DataConvert.ToInt32(dr[Core2.ResourceKeys.asxj()]),
                ConnectorCategory = (ConnectorCatagoryType)QuanoTec.Util.Com.DataConvert.ToInt32(dr[Core2.ResourceKeys.aswz()]),
                ScriptType = (SetConnectorType)QuanoTec.Util.Com.DataConvert.ToInt32(dr[Core2.ResourceKeys.atgf()]),
                Server = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.asij()]),
                Database = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.ateh()]),
                UserName = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atyf()]),
                Password = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.asxl()]),
                Host = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.aria()]),
                Address = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.ares()]),
                Extension = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.aree()])
            };
            // CurrentInsertPara writes these values back through the matching getters, including
            // GetOptions. Any setter added here needs its getter call there.
            model.SetExtraInfo(QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atyg()]));
            model.SetRetryCount(QuanoTec.Util.Com.DataConvert.ToInt(dr[Core2.ResourceKeys.atyh()]));
            // The secure flag is read with ToBoolean and written in CurrentInsertPara as 1 or 0,
            // so the stored number converts back to the same bool.
            model.SetIsSecure(QuanoTec.Util.Com.DataConvert.ToBoolean(dr[Core2.ResourceKeys.atfl()]));
            model.SetConnectionString(QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.arht()]));
            model.SetProviderName(QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.arfi()]));
            model.SetAccount(QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.arfj()]));
            model.SetVersion(QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.arfk()]));
            model.SetTimeout(QuanoTec.Util.Com.DataConvert.ToInt(dr[Core2.ResourceKeys.asxk()]));
            // When the row's table has no column for the atfd() key, the model gets the value
            // returned by ahpr() instead of the indexer throwing.
            model.SetOptions(dr.Table.Columns.Contains(Core2.ResourceKeys.atfd()) ? QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atfd()]) : Core2.ResourceKeys.ahpr());
            model.Remark = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.asqy()]);
            // FillFromRow adds the PackageRemarkModelBase values, and its return value is what the
            // caller receives, so every own property must be set before this call.
            return PackageRemarkModelBase.FillFromRow(model, dr);
        }

        protected override void CurrentInsertPara(IProvider db, SysSetConnector obj)
        {
            // The shared base parameters are bound first, then this type's 23, each under the same
            // key that CurrentCreateModel reads.
            PackageRemarkModelBase.AddParameters(db, obj);
            db.AddParameter(Core2.ResourceKeys.asxn(), obj.Code);
            db.AddParameter(Core2.ResourceKeys.atye(), obj.Title);
            db.AddParameter(Core2.ResourceKeys.apls(), obj.Alias);
            db.AddParameter(Core2.ResourceKeys.asxj(), obj.Sequence);
            db.AddParameter(Core2.ResourceKeys.aswz(), (int)obj.ConnectorCategory);
            db.AddParameter(Core2.ResourceKeys.atgf(), (int)obj.ScriptType);
            db.AddParameter(Core2.ResourceKeys.asij(), obj.Server);
            db.AddParameter(Core2.ResourceKeys.ateh(), obj.Database);
            db.AddParameter(Core2.ResourceKeys.atyf(), obj.UserName);
            db.AddParameter(Core2.ResourceKeys.asxl(), obj.Password);
            db.AddParameter(Core2.ResourceKeys.aria(), obj.Host);
            db.AddParameter(Core2.ResourceKeys.ares(), obj.Address);
            // Options are always written as a parameter, even though reading accepts a table
            // without that column.
            db.AddParameter(Core2.ResourceKeys.atfd(), obj.GetOptions());
            db.AddParameter(Core2.ResourceKeys.asqy(), obj.Remark);
            db.AddParameter(Core2.ResourceKeys.aree(), obj.Extension);
            db.AddParameter(Core2.ResourceKeys.atyg(), obj.GetExtraInfo());
            db.AddParameter(Core2.ResourceKeys.atyh(), obj.GetRetryCount());
            db.AddParameter(Core2.ResourceKeys.atfl(), obj.GetIsSecure() ? 1 : 0);
            db.AddParameter(Core2.ResourceKeys.arht(), obj.GetConnectionString());
            db.AddParameter(Core2.ResourceKeys.arfi(), obj.GetProviderName());
            db.AddParameter(Core2.ResourceKeys.arfj(), obj.GetAccount());
            db.AddParameter(Core2.ResourceKeys.arfk(), obj.GetVersion());
            db.AddParameter(Core2.ResourceKeys.asxk(), obj.GetTimeout());
        }

        protected override string[] CurrentColumns
        {
            get
            {
                // AppendColumns combines this 23-key list with the base columns. A new column
                // needs its key here, its read in CurrentCreateModel and its parameter in
                // CurrentInsertPara.
                return PackageRemarkModelBase.AppendColumns(new string[]{Core2.ResourceKeys.asxn(),
                    Core2.ResourceKeys.atye(),
                    Core2.ResourceKeys.apls(),
                    Core2.ResourceKeys.asxj(),
                    Core2.ResourceKeys.aswz(),
                    Core2.ResourceKeys.atgf(),
                    Core2.ResourceKeys.asij(),
                    Core2.ResourceKeys.ateh(),
                    Core2.ResourceKeys.atyf(),
                    Core2.ResourceKeys.asxl(),
                    Core2.ResourceKeys.aria(),
                    Core2.ResourceKeys.ares(),
                    Core2.ResourceKeys.atfd(),
                    Core2.ResourceKeys.aree(),
                    Core2.ResourceKeys.atyg(),
                    Core2.ResourceKeys.atyh(),
                    Core2.ResourceKeys.atfl(),
                    Core2.ResourceKeys.arht(),
                    Core2.ResourceKeys.arfi(),
                    Core2.ResourceKeys.arfj(),
                    Core2.ResourceKeys.arfk(),
                    Core2.ResourceKeys.asxk(),
                    Core2.ResourceKeys.asqy()});
            }
        }

        /// <summary>
        /// The table name comes from the anby() key.
        /// </summary>
        protected override string TableName
        {
            get
            {
                return Core2.ResourceKeys.anby();
            }
        }
    }
}
