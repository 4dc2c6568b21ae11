/*
 * Maps menu records between database rows and SysMenu objects, and runs the menu commands against
 * the table named by TableName. BasicDALBase<SysMenu> handles the generic select, insert and
 * update through three overridden hooks: CurrentColumns names the columns, CurrentCreateModel
 * turns a row into a model, and CurrentInsertPara binds a model's values as parameters. Update and
 * UpdateMenu both reload the stored menu with SelectBySNO first. When the Code has changed, they
 * call UpdateCodeByKey before writing the menu itself. Every command method rethrows the exception
 * it catches, so failures reach the caller as exceptions rather than as a false result.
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
    internal class SysMenuDal : BasicDALBase<SysMenu>
    {
        //------------------------------------------------
        //-- Base Interface Function
        //------------------------------------------------
        protected override SysMenu CurrentCreateModel(DataRow dr)
        {
            // Three integer columns are cast straight to MenuTargetType, IconImageType and
            // MenuTargetLayout. C# allows an enum cast from any int, so a stored value outside the
            // defined members gives an unnamed enum value, not an exception.
            SysMenu menu = new SysMenu() {
                Route           = DataConvert.ToString(dr[ResourceKeys.atlk()]),
                TargetType      = (MenuTargetType)DataConvert.ToInt32(dr[ResourceKeys.atel()]),
                IconType        = (IconImageType)DataConvert.ToInt32(dr[ResourceKeys.asxb()]),
                TargetLayout    = (MenuTargetLayout)DataConvert.ToInt32(dr[ResourceKeys.atll()]),
                Css             = DataConvert.ToString(dr[ResourceKeys.aqkh()]),
                Code            = DataConvert.ToString(dr[ResourceKeys.atlm()]),
                Order           = DataConvert.ToInt32(dr[ResourceKeys.atln()]),
                Description     = DataConvert.ToString(dr[ResourceKeys.atjg()]),
                Title           = DataConvert.ToString(dr[ResourceKeys.ateq()]),
                Url             = DataConvert.ToString(dr[ResourceKeys.ater()])
            };
            // Weight is set through SetWeight rather than in the initializer, and
            // CurrentInsertPara reads it back with GetWeight.
            menu.SetWeight(DataConvert.ToInt(dr[ResourceKeys.atlo()]));
            menu.Tag        = DataConvert.ToString(dr[ResourceKeys.atlp()]);
            menu.Target     = DataConvert.ToString(dr[ResourceKeys.atlq()]);
            menu.Path       = DataConvert.ToString(dr[ResourceKeys.atlr()]);
            menu.Remark     = DataConvert.ToString(dr[ResourceKeys.asqy()]);

            // The shared columns that PackageRemarkModelBase adds to CurrentColumns are filled
            // last, on the same object that is returned.
            return PackageRemarkModelBase.FillFromRow(menu, dr);
        }
        protected override void CurrentInsertPara(IProvider db, SysMenu obj)
        {
            // Shared parameters are bound first, then the 15 menu keys. These are the same 15 keys
            // that CurrentColumns lists and CurrentCreateModel reads, so a column added or removed
            // in one of the three must change in all three.
            PackageRemarkModelBase.AddParameters(db, obj);

            db.AddParameter(ResourceKeys.atlk(), obj.Route);
            // Enums are stored as their int values, the form that CurrentCreateModel casts back
            // from.
            db.AddParameter(ResourceKeys.atel(), (int)obj.TargetType);
            db.AddParameter(ResourceKeys.asxb(), (int)obj.IconType);
            db.AddParameter(ResourceKeys.atll(), (int)obj.TargetLayout);
            db.AddParameter(ResourceKeys.aqkh(), obj.Css);
            db.AddParameter(ResourceKeys.atln(), obj.Order);
            db.AddParameter(ResourceKeys.atlm(), obj.Code);
            db.AddParameter(ResourceKeys.ateq(), obj.Title);
            db.AddParameter(ResourceKeys.ater(), obj.Url);
            db.AddParameter(ResourceKeys.atlo(), obj.GetWeight());
            db.AddParameter(ResourceKeys.atjg(), obj.Description);
            db.AddParameter(ResourceKeys.atlp(), obj.Tag);
            db.AddParameter(ResourceKeys.atlq(), obj.Target);
            db.AddParameter(ResourceKeys.atlr(), obj.Path);
            db.AddParameter(ResourceKeys.asqy(), obj.Remark);
        }
        public override bool Update(SysMenu obj, ref StringBuilder sbrMsg)
        {
            SysMenu oldMenu;

            // When no stored menu matches the serial number, nothing is written and the method
            // returns false.
            if (this.SelectBySNO(obj, out oldMenu, ref sbrMsg)) {
                // A changed Code is written first, keyed by the stored menu's SerialNo. The result
                // of UpdateCodeByKey is discarded, so the value returned reflects base.Update
                // alone.
                if (obj.Code != oldMenu.Code) {
                    this.UpdateCodeByKey(oldMenu.SerialNo, obj.Code, ref sbrMsg);
                }
                
                return base.Update(obj, ref sbrMsg);
            }

            return false;
        }
        //------------------------------------------------
        //-- Interface Function
        //------------------------------------------------
        internal bool UpdateCodeByKey(string menuSNO, string newCode, ref StringBuilder sbrMsg)
        {
            StringBuilder strCommand;
            bool          blnResult;

            // BaseUpdate fills strCommand from the two ResourceKeys arguments and returns the
            // provider that the two parameters below are added to.
            IProvider db = base.BaseUpdate(ResourceKeys.atlt(), ResourceKeys.atlu(), out strCommand, ref sbrMsg);

            db.AddParameter(ResourceKeys.atlm(), newCode);
            db.AddParameter(ResourceKeys.atlk(), menuSNO);

            try {
                // True only when at least one row was affected; zero affected rows gives false,
                // not an exception.
                blnResult = (db.ExecNonQuery(strCommand.ToString()) > 0);
            }
            catch (Exception ex) {
                throw ex; 
            }

            return blnResult;
        }
        /// <summary>
        /// Uses the same reload and code-change step as Update, but then runs its own command
        /// binding only SerialNo, Code and Route instead of the full base update. The method is
        /// virtual, so a subclass can replace it.
        /// </summary>
        internal virtual bool UpdateMenu(SysMenu menu, ref StringBuilder sbrMsg)
        {
            SysMenu oldMenu;

            if (this.SelectBySNO(menu, out oldMenu, ref sbrMsg)) {
                if (menu.Code != oldMenu.Code) {
                    this.UpdateCodeByKey(oldMenu.SerialNo, menu.Code, ref sbrMsg);
                }
                
                StringBuilder strCommand;
                bool          blnResult;

                IProvider db = base.BaseUpdate(ResourceKeys.atlv(), ResourceKeys.aswt(), out strCommand, ref sbrMsg);

                db.AddParameter(ResourceKeys.akhd(),   menu.SerialNo);
                db.AddParameter(ResourceKeys.atlm(),   menu.Code);
                db.AddParameter(ResourceKeys.atlk(),   menu.Route);

                try {
                    blnResult = (db.ExecNonQuery(strCommand.ToString()) > 0);
                }
                catch (Exception ex) {
                    throw ex; 
                }

                return blnResult;
                
            }
            // Reached only when SelectBySNO found no stored menu.
            return false;
        }
        internal bool DeleteMenu(SysMenu menu, ref StringBuilder sbrMsg)
        {
            StringBuilder strCommand;
            bool     blnResult;

            // The delete condition comes from ResourceKeys.atlw() and is bound to menu.Route. The
            // result is true when any row was deleted.
            IProvider db = base.BaseDelete(menu, ResourceKeys.atlw(), out strCommand, ref sbrMsg);

            db.AddParameter(ResourceKeys.atlk(), menu.Route);

            try {
                blnResult = (db.ExecNonQuery(strCommand.ToString()) > 0);
            }
            catch (Exception ex) {
                throw ex; 
            }

            return blnResult;
        }
        internal bool SelectSubMenus(SysMenu menu, out List<SysMenu> outList, ref StringBuilder sbrMsg)
        {
            outList = new List<SysMenu>();

            StringBuilder strCommand;

            // Uses the same condition key as DeleteMenu, bound to menu.Route, with the base class
            // ordering. No matching rows gives an empty list and true.
            IProvider db = base.BaseSelect(this.CurrentSelectColumns, ResourceKeys.atlw(), base.BASE_ORDER_BY, out strCommand, ref sbrMsg);

            db.AddParameter(ResourceKeys.atlk(), menu.Route);

            try {
                DataSet dataSet = db.ExecDataSet(strCommand.ToString());
                foreach (DataRow dr in dataSet.Tables[0].Rows) {
                    SysMenu tmpMenu = this.CreateModel(dr);
                    outList.Add(tmpMenu);          
                }
                return true;
            }
            catch (Exception ex) {
                throw ex; 
            }
        }
        /// <summary>
        /// Places TableName between two ResourceKeys fragments, binds menu.Route, and adds 1 to the
        /// scalar the query returns; a result of 7 gives 8. The provider is created directly for
        /// the primary database rather than through a Base helper.
        /// </summary>
        internal int GetNextSerial(SysMenu menu, ref StringBuilder sbrMsg)
        {
            StringBuilder strCommand = new StringBuilder();
            strCommand.Append(ResourceKeys.atlx());
            strCommand.Append(TableName);
            strCommand.Append(ResourceKeys.atly());

            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);

            db.AddParameter(ResourceKeys.atlk(), menu.Route);

            try {
                return DataConvert.ToInt32(db.ExecScalar(strCommand.ToString()))+1;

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
                // Fifteen menu columns are passed to AppendColumns, which adds the shared ones.
                // The order differs from CurrentInsertPara, which binds each value by key.
                return PackageRemarkModelBase.AppendColumns(new String[] { ResourceKeys.atlk(), ResourceKeys.atel(), ResourceKeys.atll(), ResourceKeys.asxb(),
                                                                           ResourceKeys.aqkh(), ResourceKeys.atlp(), ResourceKeys.atlm(), ResourceKeys.ateq(),
                                                                           ResourceKeys.ater(), ResourceKeys.atln(), ResourceKeys.atlo(), ResourceKeys.atjg(),
                                                                           ResourceKeys.atlq(), ResourceKeys.atlr(), ResourceKeys.asqy() });
            }
        }
        protected override String TableName
        {
            get
            {
                // GetNextSerial also splices this name directly into its command text.
                return ResourceKeys.anbr();
            }
        }
    }
}
