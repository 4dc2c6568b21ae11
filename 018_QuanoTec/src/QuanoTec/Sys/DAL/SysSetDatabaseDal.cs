/*
 * Maps database-setting rows in the table named by anbz() to SysSetDatabase models and back, and
 * tests whether a setting can open its database. CurrentCreateModel reads three columns
 * unconditionally and sets every other property only when the row's table has that column, so rows
 * from result sets lacking some columns still load. CurrentInsertPara binds all 33 own columns
 * plus the PackageRemarkModelBase ones. The extra rank loaded from a row decides which route
 * TestConnection takes.
 */
using System;
using System.Data;
using System.Text;
using QuanoTec.Framework.ADO;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;

namespace QuanoTec.Sys.DAL
{
    public class SysSetDatabaseDal : BasicDALBase<SysSetDatabase>
    {
        /// <summary>
        /// 测试数据库连接是否成功
        /// </summary>
        internal bool TestConnection(SysSetDatabase obj, ref StringBuilder sbMsg)
        {
            // A rank above zero, such as 1 or 2, selects the provider registered with
            // FrameRegister. A rank of 0 or below falls through to the ETL provider factory. This
            // branch sits outside the try, so an exception thrown in it reaches the caller instead
            // of sbMsg.
            if (obj.GetExtraRank() > 0)
            {
                var msg1 = FrameRegister.GetDatabaseProvider(obj).ConnectionTest();
                if (msg1.IsStatusOk()) return true;
                // A failed registered test appends MsgContent without a line break, while the
                // fallback path below uses AppendLine.
                sbMsg.Append(msg1.MsgContent);
                return false;
            }

            try
            {
                // Success here means only that Open and Close both completed. The connection is
                // closed again straight away and no query runs.
                var provider = Framework.ETL.ProviderFactory.CreateProvider(obj);
                provider.Open();
                provider.Close();
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, whether in creating, opening or closing the provider, is recorded
                // as the exception message plus a line break, and the method returns false instead
                // of throwing.
                sbMsg.AppendLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// DbType, Remark and IsMain are read without a Contains check, so those three columns must
        /// exist. Every later column is guarded.
        /// </summary>
        protected override SysSetDatabase CurrentCreateModel(DataRow dr)
        {          
            // FillFromRow fills the PackageRemarkModelBase values on the new object. The optional
            // columns below are then applied to the object it returns.
            var obj = PackageRemarkModelBase.FillFromRow(new SysSetDatabase()
            {
                DbType = (DatabaseType)QuanoTec.Util.Com.DataConvert.ToInt32(dr[Core2.ResourceKeys.atyi()]),
                Remark = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.asqy()]),
                IsMain = QuanoTec.Util.Com.DataConvert.ToInt32(dr[Core2.ResourceKeys.aqow()])
            }, dr);

            // Each optional column is tested by name. A missing one leaves its property as the new
            // SysSetDatabase had it, instead of making the indexer throw.
            var cols = dr.Table.Columns;
            if (cols.Contains(Core2.ResourceKeys.atyj())) obj.ColKeyName = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atyj()]);
            if(cols.Contains(Core2.ResourceKeys.atyk())) obj.ColKeyAlias = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atyk()]);
            if (cols.Contains(Core2.ResourceKeys.atyl())) obj.TableNameType = (DbNameType)QuanoTec.Util.Com.DataConvert.ToInt32(dr[Core2.ResourceKeys.atyl()]);
            if (cols.Contains(Core2.ResourceKeys.atym())) obj.ColNameType = (DbNameType)QuanoTec.Util.Com.DataConvert.ToInt32(dr[Core2.ResourceKeys.atym()]);
            if (cols.Contains(Core2.ResourceKeys.atyn())) obj.TableSuffix = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atyn()]);
            if (cols.Contains(Core2.ResourceKeys.atyo())) obj.ColSuffix = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atyo()]);
            if (cols.Contains(Core2.ResourceKeys.atyp())) obj.TablePrefix = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atyp()]);
            if (cols.Contains(Core2.ResourceKeys.atyq())) obj.ColPrefix = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atyq()]);
            if (cols.Contains(Core2.ResourceKeys.arhu())) obj.TableNameDic = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.arhu()]);
            if (cols.Contains(Core2.ResourceKeys.arhv())) obj.ColNameDic = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.arhv()]);
            if (cols.Contains(Core2.ResourceKeys.arhw())) obj.ExcludeObjStr = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.arhw()]);
            if (cols.Contains(Core2.ResourceKeys.atyr())) obj.ViewNameStr = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atyr()]);
            if (cols.Contains(Core2.ResourceKeys.asii())) obj.KeyType = QuanoTec.Util.Com.DataConvert.ToInt32(dr[Core2.ResourceKeys.asii()]);
            if (cols.Contains(Core2.ResourceKeys.atys())) obj.ViewNameType = (DbViewNameType)QuanoTec.Util.Com.DataConvert.ToInt32(dr[Core2.ResourceKeys.atys()]);
            if (cols.Contains(Core2.ResourceKeys.asxl())) obj.ReserveString = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.asxl()]);
            if (cols.Contains(Core2.ResourceKeys.asxj())) obj.ReserveInt = QuanoTec.Util.Com.DataConvert.ToInt32(dr[Core2.ResourceKeys.asxj()]);
            // The atyt() column alone stands for this whole group. The ten other columns in the
            // block are read without their own checks, so a table with atyt() but missing any of
            // them makes the indexer throw.
            if (cols.Contains(Core2.ResourceKeys.atyt()))
            {
                obj.DbDataSource = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atyt()]);
                obj.DbPort = QuanoTec.Util.Com.DataConvert.ToInt(dr[Core2.ResourceKeys.atyu()]);
                obj.DbUserName = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atyv()]);
                obj.DbUserPwd = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atyw()]);
                obj.DbDbName = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atyx()]);
                obj.SetExtraText(QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atyy()]));
                obj.SetExtraFlag(QuanoTec.Util.Com.DataConvert.ToInt(dr[Core2.ResourceKeys.atyz()]));
                obj.SetExtraCount(QuanoTec.Util.Com.DataConvert.ToInt(dr[Core2.ResourceKeys.atza()]));
                obj.SetExtraLevel(QuanoTec.Util.Com.DataConvert.ToInt(dr[Core2.ResourceKeys.atzb()]));
                obj.SetExtraLabel(QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atzc()]));
                obj.SetExtraNote(QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atzd()]));
            }
            // This block must stay after the atyt() group. The stored string is used to derive
            // settings only while DbDataSource is null or empty, so explicit column values win.
            // For example, a row with a non-empty atyt() value keeps that data source, and
            // ConnStrOld is only stored on the object.
            if(cols.Contains(Core2.ResourceKeys.atze())){
                // The atze() key is in neither CurrentColumns nor CurrentInsertPara, so this class
                // reads ConnStrOld but never writes it back.
                obj.ConnStrOld = QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atze()]);
                if (string.IsNullOrEmpty(obj.DbDataSource)) SysSetDatabase.BuilderConnectionString(obj, obj.ConnStrOld);
            }
            // The atzf() column stands for a group of three. atzg() supplies the rank that
            // TestConnection checks, so a row without this group leaves the rank unset by this
            // method.
            if (cols.Contains(Core2.ResourceKeys.atzf()))
            {
                obj.SetExtraOrder(QuanoTec.Util.Com.DataConvert.ToInt(dr[Core2.ResourceKeys.atzf()]));
                obj.SetExtraRank(QuanoTec.Util.Com.DataConvert.ToInt(dr[Core2.ResourceKeys.atzg()]));
                obj.SetExtraTag(QuanoTec.Util.Com.DataConvert.ToString(dr[Core2.ResourceKeys.atzh()]));
            }
            return obj;
        }
        /// <summary>
        /// Binds the shared base parameters first, then every own column. This includes the columns
        /// that CurrentCreateModel treats as optional on read.
        /// </summary>
        protected override void CurrentInsertPara(IProvider db, SysSetDatabase obj)
        {
            PackageRemarkModelBase.AddParameters(db, obj);
            // Enum properties are bound as ints, matching the ToInt32 casts on read.
            db.AddParameter(Core2.ResourceKeys.atyi(),(int)obj.DbType);
            db.AddParameter(Core2.ResourceKeys.aqow(), obj.IsMain);
            db.AddParameter(Core2.ResourceKeys.asqy(), obj.Remark);
            db.AddParameter(Core2.ResourceKeys.atyl(), (int)obj.TableNameType);
            db.AddParameter(Core2.ResourceKeys.atym(), (int)obj.ColNameType);
            db.AddParameter(Core2.ResourceKeys.atyj(), obj.ColKeyName);
            db.AddParameter(Core2.ResourceKeys.atyk(), obj.ColKeyAlias);
            db.AddParameter(Core2.ResourceKeys.atyn(), obj.TableSuffix);
            db.AddParameter(Core2.ResourceKeys.atyo(), obj.ColSuffix);
            db.AddParameter(Core2.ResourceKeys.atyp(), obj.TablePrefix);
            db.AddParameter(Core2.ResourceKeys.atyq(), obj.ColPrefix);
            db.AddParameter(Core2.ResourceKeys.arhu(), obj.TableNameDic);
            db.AddParameter(Core2.ResourceKeys.arhv(), obj.ColNameDic);
            db.AddParameter(Core2.ResourceKeys.arhw(), obj.ExcludeObjStr);
            db.AddParameter(Core2.ResourceKeys.asxl(), obj.ReserveString);
            db.AddParameter(Core2.ResourceKeys.asxj(), obj.ReserveInt);
            db.AddParameter(Core2.ResourceKeys.asii(), obj.KeyType);
            db.AddParameter(Core2.ResourceKeys.atys(), (int)obj.ViewNameType);
            db.AddParameter(Core2.ResourceKeys.atyr(), obj.ViewNameStr);          
            db.AddParameter(Core2.ResourceKeys.atyt(), obj.DbDataSource);
            db.AddParameter(Core2.ResourceKeys.atyu(), obj.DbPort);
            db.AddParameter(Core2.ResourceKeys.atyv(), obj.DbUserName);
            db.AddParameter(Core2.ResourceKeys.atyw(), obj.DbUserPwd);
            db.AddParameter(Core2.ResourceKeys.atyx(), obj.DbDbName);
            db.AddParameter(Core2.ResourceKeys.atyy(), obj.GetExtraText());
            db.AddParameter(Core2.ResourceKeys.atyz(), obj.GetExtraFlag());
            db.AddParameter(Core2.ResourceKeys.atza(), obj.GetExtraCount());
            db.AddParameter(Core2.ResourceKeys.atzb(), obj.GetExtraLevel());
            db.AddParameter(Core2.ResourceKeys.atzc(), obj.GetExtraLabel());
            db.AddParameter(Core2.ResourceKeys.atzd(), obj.GetExtraNote());
            db.AddParameter(Core2.ResourceKeys.atzf(), obj.GetExtraOrder());
            db.AddParameter(Core2.ResourceKeys.atzg(), obj.GetExtraRank());
            db.AddParameter(Core2.ResourceKeys.atzh(), obj.GetExtraTag());
        }

        /// <summary>
        /// Wraps the 33 own keys with AppendColumns. The atze() key read for ConnStrOld is not
        /// among them.
        /// </summary>
        protected override string[] CurrentColumns
        {
            get
            {
                return PackageRemarkModelBase.AppendColumns(new string[]{Core2.ResourceKeys.atyi(),
                    Core2.ResourceKeys.asqy(),
                    Core2.ResourceKeys.atyl(),
                    Core2.ResourceKeys.atym(),
                    Core2.ResourceKeys.atyj(),
                    Core2.ResourceKeys.atyk(),
                    Core2.ResourceKeys.atyn(),
                    Core2.ResourceKeys.atyo(),
                    Core2.ResourceKeys.atyp(),
                    Core2.ResourceKeys.atyq(),
                    Core2.ResourceKeys.arhu(),
                    Core2.ResourceKeys.arhv(),
                    Core2.ResourceKeys.arhw(),
                    Core2.ResourceKeys.asxl(),
                    Core2.ResourceKeys.asii(),
                    Core2.ResourceKeys.atys(),
                    Core2.ResourceKeys.atyr(),
                    Core2.ResourceKeys.asxj(),
                    Core2.ResourceKeys.aqow(),
                    Core2.ResourceKeys.atyt(),
                    Core2.ResourceKeys.atyu(),
                    Core2.ResourceKeys.atyv(),
                    Core2.ResourceKeys.atyw(),
                    Core2.ResourceKeys.atyx(),
                    Core2.ResourceKeys.atyy(),
                    Core2.ResourceKeys.atyz(),
                    Core2.ResourceKeys.atza(),
                    Core2.ResourceKeys.atzb(),
                    Core2.ResourceKeys.atzc(),
                    Core2.ResourceKeys.atzd(),
                    Core2.ResourceKeys.atzf(),
                    Core2.ResourceKeys.atzg(),
                    Core2.ResourceKeys.atzh()
                });
            }
        }

        /// <summary>
        /// The table name comes from the anbz() key.
        /// </summary>
        protected override string TableName
        {
            get
            {
                return Core2.ResourceKeys.anbz();
            }
        }
    }
}
