/*
 * Maps rows of one table to SysPackageFun models and binds them back as parameters, building on
 * BasicDALBase. Single-record delete and select go through base helpers keyed on the model's Code.
 * SelectAll and SelectListByCode instead build SQL from the selectSql prefix and run it on the
 * primary database provider. BuildNestedMap loads every record through SelectAll and files it in a
 * three-level dictionary: by Code, then by sub-function type, then by name.
 */
using System;
using System.Transactions;
using System.Text;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Newtonsoft.Json;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;
using QuanoTec.Framework.ADO;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys;
using QuanoTec.Sys.Global;

namespace DataAccess2
{


	//------------------------------------------------------------ 
	// CLASS: SysPackageFunDAL                              
	// Comment: SysPackageFun 的数据接口实现    
	//------------------------------------------------------------ 
	internal class SysPackageFunDAL : BasicDALBase<SysPackageFun>
	{
        /// <summary>
        /// Builds one SysPackageFun from a row. Each Core2.ResourceKeys value serves as the column
        /// name, and the enum values are cast from integers without any range check.
        /// </summary>
        protected override  SysPackageFun  CurrentCreateModel(DataRow dr)
        {
            SysPackageFun obj =  new SysPackageFun {
                Code = DataConvert.ToString(dr[Core2.ResourceKeys.atlk()])    , 
                Title = DataConvert.ToString(dr[Core2.ResourceKeys.atnx()])    , 
                Path = DataConvert.ToString(dr[Core2.ResourceKeys.atny()])    , 
                OverrideType = (PackageFunOverrideType)DataConvert.ToInt32(dr[Core2.ResourceKeys.atog()])    , 
                TypeEnum = (PackageFunTypeEnum)DataConvert.ToInt32(dr[Core2.ResourceKeys.atoh()])    , 
                DbType = (DbCommonDataType)DataConvert.ToInt32(dr[Core2.ResourceKeys.atda()])    , 
                Category = DataConvert.ToString(dr[Core2.ResourceKeys.atnz()])    , 
                Owner = DataConvert.ToString(dr[Core2.ResourceKeys.atoa()])    , 
                Icon = DataConvert.ToString(dr[Core2.ResourceKeys.atob()])    , 
                Group = DataConvert.ToString(dr[Core2.ResourceKeys.atoc()])    , 
                Label = DataConvert.ToString(dr[Core2.ResourceKeys.atod()])    , 
                Route = DataConvert.ToString(dr[Core2.ResourceKeys.atoe()])    , 
                Target = DataConvert.ToString(dr[Core2.ResourceKeys.atof()])    , 
                Remark      = DataConvert.ToString(dr[Core2.ResourceKeys.asqy()])    , 
            };

            // These values go through setter methods and are read unconditionally, so every row
            // must carry these columns.
            obj.SetSummary(DataConvert.ToString(dr[Core2.ResourceKeys.apxx()]));
            obj.SetDetail(DataConvert.ToString(dr[Core2.ResourceKeys.ares()]));
            obj.SetBillFunction((BillFunctionType)DataConvert.ToInt(dr[Core2.ResourceKeys.atoi()]));
            obj.SetOrder(DataConvert.ToInt(dr[Core2.ResourceKeys.asxk()]));
            obj.SetSubFunType((PackageSubFunType)DataConvert.ToInt(dr[Core2.ResourceKeys.atoj()]));
            obj.SetTip(DataConvert.ToString(dr[Core2.ResourceKeys.atok()]));
            obj.SetNote(DataConvert.ToString(dr[Core2.ResourceKeys.atol()]));
            obj.SetCaption(DataConvert.ToString(dr[Core2.ResourceKeys.atom()]));

            // PackageName, PackageAlias and PackageRno are read only when the row has the aton
            // column. They are not in CurrentColumns and are not bound on insert, so this class
            // only ever reads them.
            if(dr.Table.Columns.Contains(Core2.ResourceKeys.aton()))
            {
                obj.PackageName   = DataConvert.ToString(dr[Core2.ResourceKeys.aton()])    ;
                obj.PackageAlias  = DataConvert.ToString(dr[Core2.ResourceKeys.atoo()])    ;
                obj.PackageRno    = DataConvert.ToInt(dr[Core2.ResourceKeys.atop()])    ;
            }
            return obj;
        }

        /// <summary>
        /// Binds the persisted values in the same order as CurrentColumns. Enum values are sent as
        /// their int, for example a BillFunctionType is bound through (int)GetBillFunction().
        /// </summary>
        protected override  void    CurrentInsertPara(IProvider    db, SysPackageFun obj)
        {
            db.AddParameter(Core2.ResourceKeys.atlk() , obj.Code);
            db.AddParameter(Core2.ResourceKeys.atnx() , obj.Title);
            db.AddParameter(Core2.ResourceKeys.atny() , obj.Path);
            db.AddParameter(Core2.ResourceKeys.atog() , (int)obj.OverrideType);
            db.AddParameter(Core2.ResourceKeys.atoh() , (int)obj.TypeEnum);
            db.AddParameter(Core2.ResourceKeys.atda() , (int)obj.DbType);
            db.AddParameter(Core2.ResourceKeys.atnz() , obj.Category);
            db.AddParameter(Core2.ResourceKeys.atoa() , obj.Owner);
            db.AddParameter(Core2.ResourceKeys.atob() , obj.Icon);
            db.AddParameter(Core2.ResourceKeys.atoc() , obj.Group);
            db.AddParameter(Core2.ResourceKeys.atod() , obj.Label);
            db.AddParameter(Core2.ResourceKeys.atoe() , obj.Route);
            db.AddParameter(Core2.ResourceKeys.atof() , obj.Target);
            db.AddParameter(Core2.ResourceKeys.apxx() , obj.GetSummary());
            db.AddParameter(Core2.ResourceKeys.ares() , obj.GetDetail());
            db.AddParameter(Core2.ResourceKeys.atoi() , (int)obj.GetBillFunction());
            db.AddParameter(Core2.ResourceKeys.asxk() , obj.GetOrder());
            db.AddParameter(Core2.ResourceKeys.atoj() , (int)obj.GetSubFunType());
            db.AddParameter(Core2.ResourceKeys.atok() , obj.GetTip());
            db.AddParameter(Core2.ResourceKeys.atol() , obj.GetNote());
            db.AddParameter(Core2.ResourceKeys.atom() , obj.GetCaption());
            db.AddParameter(Core2.ResourceKeys.asqy() , obj.Remark);

        }


	

		/// <summary>
		/// Deletes the record matching model.Code under the atlw key. It returns false when no row
		/// was affected, and rethrows any failure from execution.
		/// </summary>
		internal	bool  Delete6(SysPackageFun  model, ref StringBuilder vmessage)
		{

			StringBuilder sbSql;
			IProvider db = BaseDelete(model, Core2.ResourceKeys.atlw() , out sbSql, ref vmessage);
			db.AddParameter(Core2.ResourceKeys.atlk() , model.Code);
			try
			{
				return db.ExecNonQuery(sbSql.ToString()) > 0;
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}





		

		/// <summary>
		/// Returns the raw rows whose atlk column equals vNO, without converting them to models.
		/// </summary>
		internal	bool  SelectDataTableByKey(string  vNO, out  System.Data.DataTable vResultDataTable, ref StringBuilder vmessage)
		{
			return   base.SelectDataTableByXSNO(Core2.ResourceKeys.atlk(), vNO, out vResultDataTable, ref vmessage);
		}

		/// <summary>
		/// Selects the rows matching vobj.Code and converts each one. It returns true with an empty
		/// list when nothing matches.
		/// </summary>
		internal	bool  SelectList3(SysPackageFun  vobj, out  List< SysPackageFun> vModelList, ref StringBuilder vmessage)
		{
			 vModelList = new  List< SysPackageFun >();			
	            StringBuilder sbSql;
				IProvider db = base.BaseSelect(base.CurrentSelectColumns, Core2.ResourceKeys.atlw() , BASE_ORDER_BY, out sbSql, ref vmessage);
				db.AddParameter(Core2.ResourceKeys.atlk(), vobj.Code);
				try
				{
					DataTable dt = db.ExecDataSet(sbSql.ToString()).Tables[0];
					foreach (DataRow dr in dt.Rows)
					{
						SysPackageFun obj = CreateModel(dr);
						vModelList.Add(obj);
					}
					return true;
				}
				catch (Exception ex)
				{
					throw ex;
				}
		}





		/// <summary>
		/// Builds its SQL by appending the atoq fragment and then the ator fragment to selectSql,
		/// and binds vPackName under the atos key. SelectAll uses the same prefix and ator fragment
		/// but leaves out atoq and the parameter.
		/// </summary>
		internal	bool  SelectListByCode(string  vPackName, out  List<SysPackageFun> voutFunTable, ref StringBuilder voutErrorMessage)
		{
			voutFunTable = new  List<SysPackageFun >();
			StringBuilder sb = new StringBuilder();
			sb.Append(selectSql);
			sb.Append(Core2.ResourceKeys.atoq());
			sb.Append(Core2.ResourceKeys.ator());
			// A fresh provider for the primary database is created for each call, rather than one
			// obtained from the base helpers.
			IProvider db = ProviderFactory.CreateProvider ( AppEnvironment.PRIMARY_DB);
			db.AddParameter(Core2.ResourceKeys.atos(), vPackName);
			try
			{
				DataTable dt = db.ExecDataSet(sb.ToString()).Tables[0];
				foreach (DataRow dr in dt.Rows)
				{
					SysPackageFun obj = CreateModel(dr);
					voutFunTable.Add(obj);
				}
				return true;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}



		

		/// <summary>
		/// Loads every record through SelectAll and nests them by Code, then by GetSubFunType(),
		/// then by Name. It returns false, with an empty map, when SelectAll reports failure.
		/// </summary>
		internal	bool  BuildNestedMap(out Dictionary<string, Dictionary<PackageSubFunType, Dictionary<string, SysPackageFun>>> vFunModelList, ref StringBuilder vmessage)
		{
			List<SysPackageFun > tempModelList = null ;
			vFunModelList = new Dictionary<string, Dictionary<PackageSubFunType, Dictionary<string, SysPackageFun>>>();
			if (!SelectAll(out tempModelList, ref vmessage))
			{
				return false;
			}
			foreach (SysPackageFun  subTask in tempModelList)
			{
				string  fpKey = subTask.Code ;
				PackageSubFunType  subTaskKey = subTask.GetSubFunType ();
				string  funName = subTask.Name;
				// When two records share the same Code, sub-function type and Name, the later one
				// replaces the earlier, so only the last in SelectAll's order is kept.
				Dictionary_Add(vFunModelList, fpKey, subTaskKey, funName , subTask);
	
			}
			
			return true;
		}

		/// <summary>
		/// Finds or creates the second-level dictionary for fpKey, then passes the item down. A new
		/// dictionary is allocated on every call but is stored only when the key is new.
		/// </summary>
		private void Dictionary_Add(Dictionary<string, Dictionary<PackageSubFunType, Dictionary<string, SysPackageFun>>> vFunModelList, string fpKey, PackageSubFunType subTaskKey, string funName, SysPackageFun  subTask)
		{
			Dictionary<PackageSubFunType, Dictionary<string, SysPackageFun >> dic = new Dictionary<PackageSubFunType, Dictionary<string, SysPackageFun>>();
			if (vFunModelList.ContainsKey(fpKey))
			{
				dic = vFunModelList[fpKey];
			}
			else
			{
				vFunModelList.Add(fpKey, dic);
			}
			Dictionary_Add(dic, subTaskKey, funName, subTask);
		}

		/// <summary>
		/// Same find-or-create step one level down, keyed by sub-function type, before the item is
		/// stored by name.
		/// </summary>
		private void Dictionary_Add(Dictionary<PackageSubFunType, Dictionary<string, SysPackageFun>> dic, PackageSubFunType subTaskKey, string  funName, SysPackageFun  subTask)
		{
			Dictionary<string, SysPackageFun> dic2 = new Dictionary<string, SysPackageFun>();
			if (dic.ContainsKey(subTaskKey))
			{
				dic2 = dic[subTaskKey];
			}
			else
			{
				dic.Add(subTaskKey, dic2);
			}
			Dictionary_Add(dic2, funName, subTask);
		}

		/// <summary>
		/// Stores the item under funName, overwriting any existing entry instead of throwing on a
		/// duplicate key as Add would.
		/// </summary>
		private void Dictionary_Add(Dictionary<string, SysPackageFun> dic2, string funName, SysPackageFun  subTask)
		{
			if (dic2.ContainsKey(funName))
			{
				dic2[funName] = subTask;
			}
			else
			{
				dic2.Add(funName, subTask);
			}
		}

		/// <summary>
		/// Runs selectSql plus the ator fragment with no parameters and converts every returned
		/// row. An empty table gives true and an empty list.
		/// </summary>
		internal	bool  SelectAll(out List< SysPackageFun> vModelList, ref StringBuilder vmessage)
		{
			 vModelList = new  List< SysPackageFun >();			
	        
			StringBuilder sb = new StringBuilder();
			sb.Append(selectSql);
			sb.Append(Core2.ResourceKeys.ator());
			IProvider db = ProviderFactory.CreateProvider ( AppEnvironment.PRIMARY_DB);
			try
			{
				DataTable dt = db.ExecDataSet(sb.ToString()).Tables[0];
				foreach (DataRow dr in dt.Rows)
				{
					SysPackageFun obj = CreateModel(dr);
					vModelList.Add(obj);
				}
				return true;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}





        /// <summary>
        /// 当前数据表字段
        /// </summary>
        protected override string[] CurrentColumns
        {
            get 
            { 
                // Lists only the table's own keys. The aton, atoo and atop values read in
                // CurrentCreateModel are not included.
                return new string[]  
                { 
                   Core2.ResourceKeys.atlk() ,
                   Core2.ResourceKeys.atnx() ,
                   Core2.ResourceKeys.atny() ,
                   Core2.ResourceKeys.atog() ,
                   Core2.ResourceKeys.atoh() ,
                   Core2.ResourceKeys.atda() ,
                   Core2.ResourceKeys.atnz() ,
                   Core2.ResourceKeys.atoa() ,
                   Core2.ResourceKeys.atob() ,
                   Core2.ResourceKeys.atoc() ,
                   Core2.ResourceKeys.atod() ,
                   Core2.ResourceKeys.atoe() ,
                   Core2.ResourceKeys.atof() ,
                   Core2.ResourceKeys.apxx() ,
                   Core2.ResourceKeys.ares() ,
                   Core2.ResourceKeys.atoi() ,
                   Core2.ResourceKeys.asxk() ,
                   Core2.ResourceKeys.atoj() ,
                   Core2.ResourceKeys.atok() ,
                   Core2.ResourceKeys.atol() ,
                   Core2.ResourceKeys.atom() ,
                   Core2.ResourceKeys.asqy() ,
               
                };
            }
        }
        /// <summary>
        /// 当前数据表名
        /// </summary>
        protected override string TableName
        {
            // The table name comes from Core2.ResourceKeys, like the column keys.
            get { return Core2.ResourceKeys.atot(); }
        }
        /// <summary>
        /// The shared SQL prefix for SelectListByCode and SelectAll. It is set once per instance
        /// when the object is created.
        /// </summary>
        private string selectSql = Core2.ResourceKeys.atou() ;
	}


	
	
	
}
