/*
 * Maps category rows to SysCategory models and back to parameters, and runs category lookups
 * against the primary database. Four category columns are handled here. PackageRemarkModelBase
 * handles the rest: it finishes filling the model, binds its own parameters and extends the column
 * list. The lookups append a fragment to the shared select in sql, bind values as named parameters
 * and build models from the first result table. Validation runs the base rules first and performs
 * a physical-name check only if they pass.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using QuanoTec.Framework.ADO;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;
using ResourceKeys = Core2.ResourceKeys;

namespace QuanoTec.Sys.DAL
{
    public class SysCategoryDal : BasicDALBase<SysCategory>
    {
	/// <summary>
	/// Sets the four category fields first, then passes the partly filled model to FillFromRow and
	/// returns whatever it returns.
	/// </summary>
	protected override SysCategory CurrentCreateModel(DataRow dr)
	{
		var sysCategory = new SysCategory
		{
			Alias    = DataConvert.ToString(dr[ResourceKeys.AliasColumn()]), 
			AppNO    = DataConvert.ToString(dr[ResourceKeys.AppNoColumn()]), 
			IgnoreName = DataConvert.ToBoolean(dr[ResourceKeys.IgnoreNameColumn()]),
			Remark   = DataConvert.ToString(dr[ResourceKeys.RemarkColumn()])
		};
		return PackageRemarkModelBase.FillFromRow(sysCategory, dr);
	}

	protected override void CurrentInsertPara(IProvider db, SysCategory obj)
	{
		// The shared parameters are added before the category ones. The four below use the same
		// column names that CurrentColumns passes to AppendColumns.
		PackageRemarkModelBase.AddParameters(db, obj);

		db.AddParameter(ResourceKeys.AliasColumn()   , obj.Alias    );
		db.AddParameter(ResourceKeys.AppNoColumn()   , obj.AppNO    );
		// The boolean is converted with DataConvert.ToInt32 before binding; this is the
		// counterpart of the ToBoolean read in CurrentCreateModel.
		db.AddParameter(ResourceKeys.IgnoreNameColumn(), DataConvert.ToInt32(obj.IgnoreName));
		db.AddParameter(ResourceKeys.RemarkColumn()  , obj.Remark   );
	}

        /// <summary>
        /// Passes the category's Name and the primary database to
        /// PhysicalFactory.ExecNamedAlterStatement and returns its result; any message that call
        /// writes ends up in sbrMsg.
        /// </summary>
        internal bool CheckPhysicalName(SysCategory catObj, ref StringBuilder sbrMsg)
        {
                return PhysicalFactory.ExecNamedAlterStatement(catObj.Name, AppEnvironment.PRIMARY_DB, ref sbrMsg);
        }

        internal override bool ValidateModel(SysCategory inObj, ref StringBuilder sbrMsg)
        {
            // The && operator short-circuits, so the physical-name statement runs only for models
            // that pass base validation.
            var isValid = base.ValidateModel(inObj, ref sbrMsg);
            return isValid && CheckPhysicalName(inObj, ref sbrMsg);
        }

        /// <summary>
        /// The first matching row wins. No row gives false and a null outObj, and errors come back
        /// as exceptions.
        /// </summary>
        public override bool SelectBySNO(SysCategory inObj, out SysCategory outObj, ref StringBuilder sbrMsg)
        {
            var sbrSql = new StringBuilder();
            sbrSql.Append(sql);
            sbrSql.Append(ResourceKeys.CategoryWhereBySno());
            
            var db     = ProviderFactory.CreateProvider(Sys.Global.AppEnvironment.PRIMARY_DB);
            db.AddParameter(ResourceKeys.SnoParameter(), inObj.SerialNo);
            
            try
            {
                var  ds = db.ExecDataSet(sbrSql.ToString());
                var _dt = ds.Tables[0];
                foreach (DataRow dr in _dt.Rows)
                {
                    outObj = CreateModel(dr);
                    return true;
                }

                outObj = null;
                return false;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same first-row pattern as SelectBySNO, keyed on inObj.Name bound under NameParameter.
        /// </summary>
        public override bool SelectByName(SysCategory inObj, out SysCategory outObj, ref StringBuilder sbrMsg)
        {
            var sbrSql = new StringBuilder();
            sbrSql.Append(sql);
            sbrSql.Append(ResourceKeys.CategoryWhereByName());
            
            var db = ProviderFactory.CreateProvider(Sys.Global.AppEnvironment.PRIMARY_DB);
            db.AddParameter(ResourceKeys.NameParameter(), inObj.Name);
            
            try
            {
                var  ds = db.ExecDataSet(sbrSql.ToString());
                var _dt = ds.Tables[0];
                foreach (DataRow dr in _dt.Rows)
                {
                    outObj = CreateModel(dr);
                    return true;
                }

                outObj = null;
                return false;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the raw first table without building models; the result is true or an exception.
        /// </summary>
        public override bool SelectDataTable(out DataTable dt, ref StringBuilder sbrMsg)
        {
            var sbrSql = new StringBuilder();
            sbrSql.Append(sql);
            sbrSql.Append(ResourceKeys.CategoryListSuffix());
            
            var db = ProviderFactory.CreateProvider(Sys.Global.AppEnvironment.PRIMARY_DB);
            try
            {
                var ds = db.ExecDataSet(sbrSql.ToString());
                dt = ds.Tables[0];;
                return true;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns every category whose AppNo matches p, bound under the AppNo column's parameter
        /// name. The where fragment comes before the list suffix, and an empty result gives true
        /// with an empty list.
        /// </summary>
        internal bool SelectListByAppNo(string snoDomain, string p, out List<SysCategory> getList, ref StringBuilder sbrMsg)
        {            
            getList = new List<SysCategory>();
            var sbrSql = new StringBuilder();
            sbrSql.Append(sql);
            sbrSql.Append(ResourceKeys.CategoryWhereByAppNo());
            sbrSql.Append(ResourceKeys.CategoryListSuffix());
            
            var db = ProviderFactory.CreateProvider(Sys.Global.AppEnvironment.PRIMARY_DB);
            db.AddParameter(ResourceKeys.AppNoColumn(), p);
            try
            {
                var  ds = db.ExecDataSet(sbrSql.ToString());
                var _dt = ds.Tables[0];
                foreach (DataRow dr in _dt.Rows)
                {
                    var sysCategory = CreateModel(dr);
                    getList.Add(sysCategory);
                }

                return true;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        public override bool SelectList(out List<SysCategory> outList, ref StringBuilder sbrMsg)
        {
            outList = new List<SysCategory>();
            var sbrSql = new StringBuilder();
            sbrSql.Append(sql);
            sbrSql.Append(ResourceKeys.CategoryListSuffix());

            var db = ProviderFactory.CreateProvider(Sys.Global.AppEnvironment.PRIMARY_DB);
            try
            {
                var  ds = db.ExecDataSet(sbrSql.ToString());
                var _dt = ds.Tables[0];
                foreach (DataRow dr in _dt.Rows)
                {
                    var sysCategory = CreateModel(dr);
                    outList.Add(sysCategory);
                }

                return true;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses its own select, CategoryOrderedSelect, instead of the shared sql, followed by the
        /// IgnoreName ordering; rows become models in that order.
        /// </summary>
        public virtual bool SelectListOrderByIgnoreName(out List<SysCategory> outList, ref StringBuilder sbrMsg)
        {
            outList = new List<SysCategory>();
            var sbrSql = new StringBuilder();
            sbrSql.Append(ResourceKeys.CategoryOrderedSelect());
            sbrSql.Append(ResourceKeys.CategoryOrderByIgnoreName());

            var db = ProviderFactory.CreateProvider(Sys.Global.AppEnvironment.PRIMARY_DB);
            try
            {
                var  ds = db.ExecDataSet(sbrSql.ToString());
                var _dt = ds.Tables[0];
                foreach (DataRow dr in _dt.Rows)
                {
                    var sysCategory = CreateModel(dr);
                    outList.Add(sysCategory);
                }

                return true;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// Base select text shared by SelectBySNO, SelectByName, SelectDataTable, SelectListByAppNo
        /// and SelectList.
        /// </summary>
        private string sql = ResourceKeys.CategorySelect();
  
		/// <summary>
		/// The four category columns are passed to AppendColumns, and its result is the full column
		/// list. These names must stay in step with the bindings in CurrentInsertPara.
		/// </summary>
		protected override string[] CurrentColumns
	        {
	            get
	            {
			var catColumns = new[]
			{
				ResourceKeys.AliasColumn()		, 
				ResourceKeys.AppNoColumn()	,
				ResourceKeys.IgnoreNameColumn(),
				ResourceKeys.RemarkColumn()
			};
			return PackageRemarkModelBase.AppendColumns(catColumns);
	            }
	        }

	        protected override string TableName
	        {
	            get
	            {
	                return ResourceKeys.CategoryTableName();
	            }
	        }
    }
}
