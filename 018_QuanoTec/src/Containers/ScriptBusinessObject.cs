/*
 * Exposes one script-facing object that forwards data access, listing, tree-building and
 * repository mapping calls to a DbBusinessBase, and reads and writes a shared key-value store
 * through Storage.CacheAccess. Every data member reaches the database object through the
 * BusinessBase property, so every call depends on the flow helper given to the base class being a
 * DbBusinessBase. The session-style members bypass BusinessBase entirely. The remaining helpers
 * fill ZmHash replies with fixed key and marker pairs or build ZmReturnMsg results for scripts.
 */
using System.Collections.Generic;
using System.Text;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.db;


using QuanoTec.Sys.Core;

using QuanoTec.Sys.Global;

using QuanoTec.Sys.Formula;


using QuanoTec.Sys;
using QuanoTec.Tools;
using Microsoft.Extensions.Caching.Memory;

using Core2;

using ZmGetData=QuanoTec.Sys.Core.LoadGenData;


using DallaRen.Native;


namespace Containers
{
	internal class ScriptBusinessObject :App.Wrappers.FlowHelperObject
	{
		internal ScriptBusinessObject(JsObject jsObject) :base(jsObject)
		{
		}

		internal ScriptBusinessObject(DataAccess.DbBusinessBase businessBase,JsObject jsObject) :base(businessBase,jsObject)
		{
			
		}


		internal virtual DataAccess.DbBusinessBase BusinessBase
		{
			get
			{
				// The helper is looked up again on every access and cast with as, so when it is
				// not a DbBusinessBase the property yields null and each forwarding member below
				// fails with NullReferenceException rather than a cast error.
				return GetFlowHelper() as DataAccess.DbBusinessBase;
			}
		}

		internal ZmHash ExecHsHash(string sql)
		{
			return BusinessBase.ExecHsHash(sql);
		}
		
		
		internal virtual ZmHashList ExecHashEntityList(string sql)
		{
			return BusinessBase.ExecHashEntityList(sql);
		}
		
		

		internal ZmHash ExecHashEntity(string sql)
		{
			return BusinessBase.ExecHashEntity(sql);
		}



		

		internal virtual ZmHashList SearchEntityList(ZmQueryTable mainTable,ZmQueryTableList subTables ,
			ZmQueryConditionList queryCondition,ZmPager Pager,ZmSorterList Sorter)
		{
			return BusinessBase.SearchEntityList(mainTable,subTables,queryCondition,Pager,Sorter);
		}



		

		internal virtual ZmHashList ExecHsHashList(string sql)
		{
			return BusinessBase.ExecHsHashList(sql);
			
		}
		
		
		internal virtual int InsertIdentity(string Sql)
		{
			
		    return  BusinessBase.InsertIdentity(Sql);
		}

		internal virtual int ExecNonQuery(string Sql)
		{
			
		    return  BusinessBase.ExecNonQuery(Sql);
		}



		internal virtual ZmHashList SearchList(ZmQueryTable mainTable,ZmQueryTableList subTables ,
			ZmQueryConditionList queryCondition,ZmPager Pager,ZmSorterList Sorter)
		{
			
			
			return BusinessBase.SearchList(mainTable,subTables,queryCondition,Pager,Sorter);
		}



		/// <summary>
		/// Fills a caller-supplied paged result from one SearchList query, with rows, pager and
		/// sorters together, so a script receives a single object instead of the bare ZmHashList.
		/// </summary>
		internal virtual void SearchList(App.Wrappers.PagedResult<object> rarrayList ,ZmQueryTable mainTable,ZmQueryTableList subTables ,
			ZmQueryConditionList queryCondition,ZmPager Pager,ZmSorterList Sorter)
		{
			ZmHashList __ZmHashList=BusinessBase.SearchList(mainTable,subTables,queryCondition,Pager,Sorter);
			// HashListToEntityName runs on the rows before they are copied, and its return value
			// is ignored, so the copied rows are whatever state that call leaves in the list.
			BusinessBase.CurDb.HashListToEntityName(__ZmHashList);
			
			// A fresh list replaces any existing Models, so a second call on the same result drops
			// the earlier rows instead of appending to them.
			rarrayList.Models = new QuanoTec.Sys.Formula.ZmModelList<object>();
			foreach (ZmHash __entity in __ZmHashList) {
				rarrayList.Models.Add(__entity);
			}
			// The same Pager and Sorter references the query received are stored, not copies, so
			// later changes to them show up in the result.
			rarrayList.Pager = Pager;
			rarrayList.Sorters = Sorter;
		}

		internal void AddOrUpdateHashEntity(bool isadd,string DbTable, ZmStr2StrHash dicInsert,TalreViaParamList sqlParamInsert ,ZmStr2StrHash dicWhere,TalreViaParamList sqlparamWhere)
		{
			BusinessBase.AddOrUpdateHashEntity(isadd,DbTable,dicInsert,sqlParamInsert,dicWhere,sqlparamWhere);
		}

		



		internal void SetZmData(ZmHash zh,string entityType,string condition,string PutDataName)
		{
			ZmGetData.RepositorySetHash(
                        BusinessBase,
						zh,
						entityType,
						condition,
						PutDataName);
		}

		/// <summary>
		/// The GetGenHashList overloads take different routes: this four-argument form goes to
		/// LoadGenData.ResolveRepositoryValue, the three-argument form goes to LoadRepositoryHtml,
		/// and the two-argument form goes to the runtime service's LoadTableRows.
		/// </summary>
		internal void GetGenHashList(ZmHash zh,string entityType,string condition,string PutDataName)
		{
			ZmGetData.ResolveRepositoryValue(BusinessBase,
						zh,
						entityType,
						condition,
						PutDataName);
		}

		internal void GetGenHashList(ZmHash zh,string entityType,string PutDataName)
		{
			ZmGetData.LoadRepositoryHtml(BusinessBase,
						zh,
						entityType,
						 PutDataName);
		}

		internal void SaveZmData(ZmHash zh,string entityType,string condition,string PutDataName,string valueName)
		{
			ZmGetData.SaveRepositoryValue(BusinessBase,
						zh,
						entityType,
						condition,
						PutDataName,
						valueName);
		}


		internal void WriteZmDataByRepository(ZmHash zh,string entityType,string condition,string PutDataName)
		{
			BusinessBase.WriteZmDataByRepository(zh,entityType,condition,PutDataName);
		}

		/// <summary>
		/// This forwards to the four-argument GetGenHashList and so maps through the runtime
		/// service's MapValue, while WriteZmDataByRepository uses the repository's FillFromEntry.
		/// </summary>
		internal void WriteZmData(ZmHash zh,string entityType,string condition,string PutDataName)
		{
			BusinessBase.GetGenHashList(zh,entityType,condition,PutDataName);
		}

        

		internal void GetGenListData(ZmHashList ArrayList,string entityType,string condition,string PutDataName,bool clearList)
		{
			BusinessBase.GetGenListData(ArrayList,entityType,condition,PutDataName,clearList);
		}

		internal void GetGenListData<T>(List<T> ArrayList,string entityType,string condition,string PutDataName,bool clearList)
		{
			BusinessBase.GetGenListData<T>(ArrayList,entityType,condition,PutDataName,clearList);
		}


        internal void GetGenListDataByRepository(ZmHashList ArrayList,string entityType,string condition,string PutDataName,bool clearList)
		{
			BusinessBase.GetGenListDataByRepository(ArrayList,entityType,condition,PutDataName,clearList);
		}

		internal void GetGenHashList(ZmHash zh,string entityType)
		{
			BusinessBase.GetGenHashList(zh,entityType);
		}

		internal virtual void UpdateEntity(ZmHashList sqlData,bool limitUpdateAll ,string DbTable,ZmQueryConditionList QueryCondition ,TalreViaParamList updateSqlParamList,TalreViaParamList querySqlParamList)
		{
			BusinessBase.UpdateEntity(sqlData,limitUpdateAll,DbTable,QueryCondition,updateSqlParamList,querySqlParamList);
		}




		/// <summary>
		/// The session members talk only to Storage.CacheAccess and never touch BusinessBase, so
		/// they still work when the flow helper is not a database object.
		/// </summary>
		internal void setZmSessionData(string key,object valuev)
		{
			Storage.CacheAccess.SetValue(key,valuev);
		}

		internal string getZmSessionData(string key)
		{
			return Storage.CacheAccess.GetString(key);
		}



		internal void UnSetZmSessionData(string key)
		{
			Storage.CacheAccess.Remove(key);
		}



		internal int getZmSessionDataCount(string key)
		{
			return Storage.CacheAccess.GetInt(key);
		}



		internal ZmHash getZmSessionDataList(string key)
		{
			return Storage.CacheAccess.GetHash(key);
		}



		internal ZmHashList getZmSessionHashList(string key)
		{
			return Storage.CacheAccess.GetHashList(key);
		}



		/// <summary>
		/// expiretime is passed unchanged to SetValueForSeconds. The two-argument overload stores
		/// the value without it.
		/// </summary>
		internal void setZmSessionData(string key,object valuev,int expiretime)
		{
			Storage.CacheAccess.SetValueForSeconds(key,valuev,expiretime);
		}



		internal ZmHash hashSet()
		{
			return BusinessBase.hashSet();
		}





		internal void setHashSetString(ZmHash zh,string s1)
		{
			// Each setHashSet helper writes a marker under the akqt key and a value under akqu,
			// using Set so that repeated calls overwrite the pair instead of adding another.
			zh.Set(ResourceKeys.akqt(),ResourceKeys.aklf());
			zh.Set(ResourceKeys.akqu(),s1);
		}



		/// <summary>
		/// This uses the same akle marker that DbBusinessBase.hashSet puts under akqt, but it
		/// carries the caller's text under akqu.
		/// </summary>
		internal void setHashSetDefaultString(ZmHash zh,string s1)
		{
			zh.Set(ResourceKeys.akqt(),ResourceKeys.akle());
			zh.Set(ResourceKeys.akqu(),s1);
		}



		internal void setHashSetEmptyString(ZmHash zh,string s1,string s2,string s3)
		{
			
			// Beyond the marker pair, s1 goes directly under azmr, while s2 and s3 are grouped
			// into a separate detail hash that is attached under ajzn.
			zh.Set(ResourceKeys.akqt(),ResourceKeys.blys());
			zh.Set(ResourceKeys.akqu(),ResourceKeys.bmeg());
			zh.Set(ResourceKeys.azmr(),s1); 
			ZmHash detail=new ZmHash();
			detail[ResourceKeys.bmsa()] = s2;
			detail[ResourceKeys.bmsb()]=s3;
			
			zh.Add(ResourceKeys.ajzn(),detail); 
		}



		internal void setHashSetEmptyString(ZmHash zh)
		{
			
			zh.Set(ResourceKeys.akqt(),ResourceKeys.brys());
			zh.Set(ResourceKeys.akqu(),ResourceKeys.akix());
		}



		internal void setHashSetEmptyString(ZmHash zh,string s1,string s2,string s3,string s4,ZmHash optionZh=null)
		{
			
			zh.Set(ResourceKeys.akqt(),ResourceKeys.aqxl());
			zh.Set(ResourceKeys.akqu(),ResourceKeys.bryt());
			ZmHash detail=new ZmHash();
			detail[ResourceKeys.bryu()] = s1;
			detail[ResourceKeys.aiig()]=s2;
			detail[ResourceKeys.aqif()]=s3;
			detail[ResourceKeys.bryv()]=s4;
			// A null option hash is replaced with an empty one, so the detail entry under ajvo
			// always holds a ZmHash for readers.
			if (optionZh==null)
				optionZh=new ZmHash();
			detail[ResourceKeys.ajvo()]=optionZh; 
			zh.Set(ResourceKeys.bryw(),detail); 
		}



		internal ZmHash hashGet(string s1,string s2)
		{
			return null;
		}



		internal virtual ZmHash RefTypeEntityHash(ZmHash dic,string key,string DbTable,string  idField)
		{
			return BusinessBase.RefTypeEntityHash(dic,key,DbTable,idField);
		}



		/// <summary>
		/// Builds nested children from a flat list; the recursion and root rules are in
		/// DbBusinessBase.GetTreeList.
		/// </summary>
		internal virtual 
			ZmHashList GetTreeList(ZmHashList dic,string pCode,string RefField,string parCodeFilterValue="")
		{
			return BusinessBase.GetTreeList(dic,pCode,RefField,parCodeFilterValue);
		}

		internal string GetConfigString()
		{
			return AppEnvironment.CurProjectRunUrl();
		}

		internal ZmReturnMsg ResultOKMsg()
		{
			return ZmReturnMsg.OkMsg();
		}
		internal ZmReturnMsg ResultOKMsg(string _Msg)
		{
			return ZmReturnMsg.OkMsg(_Msg);
		}
		internal ZmReturnMsg ResultOKMsg(string _Msg,object data)
		{
			// With null data the reply carries the ahpr default. A string is used as it is, and
			// any other object is used through ToString().
			string dataText=ResourceKeys.ahpr();
			if (data!=null)
			{
				if(data is string)
				{
					dataText=(string)data;
				}
				else
				{
					dataText=data.ToString();
				}
			}

			return ZmReturnMsg.OkMsgOther(_Msg,dataText);
		}
		
		internal ZmReturnMsg ResultErMsg(string _Msg,string OtherData="")
		{
			// OtherData is assigned after ErrorMsg creates the message, so the caller's value
			// always replaces whatever the factory set.
			ZmReturnMsg msg=ZmReturnMsg.ErrorMsg(_Msg);
			msg.OtherData=OtherData;
			return msg;
		}
		
	}
}
