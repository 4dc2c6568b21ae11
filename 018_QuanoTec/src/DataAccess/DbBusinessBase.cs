/*
 * Serves as the database-facing business layer: most members forward SQL text, query descriptions
 * or insert and update dictionaries to CurDb, inherited from the flow-helper base. The repository
 * and list-mapping members instead resolve a per-request SystemDataCache from the current HTTP
 * context item, take its context info, and use either its Definition (repository) or its Settings
 * (service). A few members work only on in-memory ZmHash data: building a reference descriptor,
 * assembling a parent-child tree and creating the default marker hash.
 */
using System;
using System.Collections;
using System.Collections.Generic;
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

namespace DataAccess
{
	internal  class DbBusinessBase:App.Localization.FlowHelper,IDb,QuanoTec.Sys.Formula.ICommonBusinessBase 
	{

		/// <summary>
		/// 执行HASH表格
		/// </summary>
		/// <param name="sql"></param>
		/// <returns></returns>
		public ZmHash ExecHsHash(string sql)
		{
			return CurDb.ExecHsHash(sql);
		}
		
		
		public int InsertIdentity(string Sql)
		{
			
		    return  CurDb.InsertIdentity(Sql);
		}

		/// <summary>
		/// 用于执行查询返回第1行第1列的字段
		/// </summary>
		/// <param name="sql"></param>
		/// <returns></returns>

		public object ExecScalar(string sql)
		{
			return CurDb.ExecScalar(sql);
		}

		
		internal ZmHash ExecHashEntity(string sql)
		{
			return CurDb.ExecHashEntity(sql);

		}

		internal ZmHashList ExecHashEntityList(string sql)
		{
			return CurDb.ExecHashEntityList(sql);
		}

		



		internal virtual ZmHashList SearchEntityList(ZmQueryTable mainTable,ZmQueryTableList subTables ,
			ZmQueryConditionList queryCondition,ZmPager Pager,ZmSorterList Sorter)
		{
			return CurDb.SearchEntityList(mainTable,subTables,queryCondition,Pager,Sorter);
		}





		public ZmHashList ExecHsHashList(string sql)
		{
			return CurDb.ExecHsHashList(sql);
			
		}

		/// <summary>
		/// 更新操作
		/// </summary>
		/// <param name="Sql"></param>
		/// <returns></returns>
		internal int ExecNonQuery(string Sql)
		{
			return CurDb.ExecNonQuery(Sql);
		}

		internal void AddOrUpdateHashEntity(bool isadd,string DbTable, ZmStr2StrHash dicInsert,TalreViaParamList sqlParamInsert ,ZmStr2StrHash dicWhere,TalreViaParamList sqlparamWhere)
		{
			// isadd alone chooses insert or update, and both paths receive the same table, value
			// and filter arguments with their parameter lists.
			if (isadd)
			{
				InsertHash(DbTable,dicInsert,sqlParamInsert,dicWhere,sqlparamWhere);
			}
			else
			{
				UpdateHash(DbTable,dicInsert,sqlParamInsert,dicWhere,sqlparamWhere);
			}
		}

		



		/// <summary>
		/// 更新数据
		/// </summary>
		/// <param name="DbTable">数据库表</param>
		/// <param name="dicInsert">要添加的HASH表</param>
		/// <param name="dicWhere">筛选的HASH表</param>
		internal void UpdateHash(string DbTable, ZmStr2StrHash dicInsert,TalreViaParamList sqlParamInsert ,ZmStr2StrHash dicWhere,TalreViaParamList sqlparamWhere)
		{
			CurDb.Update(DbTable,dicInsert,sqlParamInsert,dicWhere,sqlparamWhere);
		}

		
		/// <summary>
		/// 添加数据
		/// </summary>
		/// <param name="DbTable">数据库表</param>
		/// <param name="dicInsert">要添加的HASH表</param>
		internal void InsertHash(string DbTable,ZmStr2StrHash dicInsert,TalreViaParamList sqlParamInsert ,ZmStr2StrHash dicWhere,TalreViaParamList sqlparamWhere)
		{
			CurDb.Insert(DbTable,dicInsert,sqlParamInsert,dicWhere,sqlparamWhere);
		}

		

		/// <summary>
		/// 无分类表的查询通用方法
		/// </summary>
		/// <param name="mainTable"></param>
		/// <param name="subTables"></param>
		/// <param name="queryCondition"></param>
		/// <param name="Pager"></param>
		/// <param name="Sorter"></param>
		/// <returns></returns>
		public virtual ZmHashList SearchList(ZmQueryTable mainTable,ZmQueryTableList subTables ,
			ZmQueryConditionList queryCondition,ZmPager Pager,ZmSorterList Sorter)
		{
			return CurDb.SearchList(mainTable,subTables,queryCondition,Pager,Sorter);
		}
		


		
		/// <summary>
		/// This is filled lazily from the HTTP context item keyed by akjo. Once found, it is kept
		/// for this instance's lifetime. While it is null, each access tries the lookup again.
		/// </summary>
		private DataAccess2.SystemDataCache curHttpContext;
		internal DataAccess2.SystemDataCache CurHttpContext
		{
			get
			{
				if (curHttpContext == null)
				{
					// The as cast leaves the field null when the item is missing or of another
					// type, and then CurRuntimeContext and every property built on it throw
					// NullReferenceException.
					curHttpContext = com.jalvanix.ixritec.appcom.common.framework.HttpContextStatic.GetCurrentItem(ResourceKeys.akjo()) as DataAccess2.SystemDataCache;
				}
				return curHttpContext;
			}
		}

		internal Core.PickListCache CurRuntimeContext
		{
			get { 
				return this.CurHttpContext.GetContextInfo();
			}
		}

		/// <summary>
		/// Repository-based members such as FillFromEntry and ResolveColumnValues go through
		/// Definition. The plain GetGen members go through Settings via CurRuntimeService.
		/// </summary>
		internal Storage.EntityResolver CurRuntimeRepository
		{
			get { 
				return this.CurRuntimeContext.Definition;
			}
		}

		internal Storage.CodeTableLookup CurRuntimeService
		{
			get { 
				return this.CurRuntimeContext.Settings;
			}
		}

		



		internal void GetGenListData<T>(List<T> ArrayList,string entityType,string condition,string PutDataName,bool clearList=false)
		{
			CurRuntimeService.MapListValues<T>(ArrayList,entityType,condition,PutDataName,clearList);
		}



		internal void GetGenListData(ZmHashList ArrayList,string entityType,string condition,string PutDataName,bool clearList=false)
		{
			// ZmHashList goes to the generic MapListValues typed as ZmHash, so hash lists and
			// typed lists share one mapping path.
			CurRuntimeService.MapListValues<ZmHash>(ArrayList,entityType,condition,PutDataName,clearList);
		}



		internal void GetGenListDataByRepository(ZmHashList ArrayList,string entityType,string condition,string PutDataName,bool clearList=false)
		{
			CurRuntimeRepository.ResolveColumnValues(ArrayList,entityType,condition,PutDataName,clearList);
		}



		internal void GetGenHashList(ZmHash zh,string entityType)
		{
			CurRuntimeService.LoadTableRows(zh,entityType);
		}
		

		internal void GetGenHashList(ZmHash zh,string entityType,string  condition,string PutDataName)
		{
			CurRuntimeService.MapValue(zh,entityType,condition,PutDataName);
		}



		internal void WriteZmDataByRepository(ZmHash zh,string entityType,string condition,string PutDataName)
		{
			CurRuntimeRepository.FillFromEntry(zh,entityType,condition,PutDataName);
		}

		

		internal virtual void UpdateEntity(ZmHashList sqlData,bool limitUpdateAll ,string DbTable,ZmQueryConditionList QueryCondition ,TalreViaParamList updateSqlParamList,TalreViaParamList querySqlParamList)
		{
			CurDb.MergeTable(sqlData,limitUpdateAll,DbTable,QueryCondition,updateSqlParamList,querySqlParamList);
		}



		internal virtual ZmHash RefTypeEntityHash(ZmHash dic,string key,string DbTable,string idField)
		{
			// The descriptor holds key, table and id field under fixed keys. It is attached to dic
			// under aqch, and the same instance is returned, so later edits to it are visible
			// through dic.
			ZmHash rHash=new ZmHash();
			rHash.Add(ResourceKeys.aywc(),key);
			rHash.Add(ResourceKeys.aywd(),DbTable);
			rHash.Add(ResourceKeys.aywe(),idField);
			dic.Add(ResourceKeys.aqch(),rHash);
			return rHash;
		}



		internal virtual 
			ZmHashList GetTreeList(ZmHashList dic,string pCode,string RefField,string parCodeFilterValue="")
		{
			// Each recursion level scans the whole input list, which costs about n squared lookups
			// for n rows.
			ZmHashList innerzhl=new ZmHashList();
			foreach (ZmHash zh in dic) {
				bool isok=false;
				string tmpv=zh.GetStringValue( pCode);
				// With no filter or the aizx value, rows whose parent code is empty or aizx count
				// as roots; otherwise only rows whose parent code equals the filter match.
				if (string.IsNullOrEmpty(parCodeFilterValue) || parCodeFilterValue==ResourceKeys.aizx())
				{
					if (string.IsNullOrEmpty(tmpv) ||  tmpv==ResourceKeys.aizx())
						isok=true;
				}
				else{
					if (tmpv==parCodeFilterValue)
						isok=true;
				}
				
				if (isok)
				{
					// Children are found by recursing with this row's RefField value. Example:
					// A(ref 1, no parent), B(ref 2, parent 1), C(ref 3, parent 2) gives A→B→C, and
					// C gets an empty list. A cycle, or a matched row whose RefField is empty or
					// aizx, selects rows again and recurses without end.
					ZmHashList subZhl=GetTreeList(dic,pCode,RefField,zh.GetStringValue(RefField));
					zh.Add(ResourceKeys.aqkg(),subZhl);
					innerzhl.Add(zh);
				}
				
			}
			
			return innerzhl;
		}


		internal void sendSms(ZmActiveRequest para,string tagId ,ZmHashList UserList,ZmStr2StrHash otherPara)
		{
		}



		/// <summary>
		/// 响应URL请求
		/// </summary>
		/// <param name="zh"></param>
		internal virtual void onAcitveRequestEventCancel(ZmActiveRequest zh)
		{
			// This base version always throws with the booj text.
			throw new Exception(ResourceKeys.booj() );
		}



		internal ZmHash hashSet()
		{
			// Both the akqt and akqu entries start as the akle marker.
			ZmHash izh=new ZmHash();
			izh[ResourceKeys.akqt()]=ResourceKeys.akle();
			izh[ResourceKeys.akqu()]=ResourceKeys.akle();


			return izh;
		}
	}




}
