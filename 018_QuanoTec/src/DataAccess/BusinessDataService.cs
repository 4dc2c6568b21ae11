/*
 * Gives request-handling code one object for business-database access, session-scoped lookup
 * stores, OAuth token handling and reading the posted JSON body. Database calls go to the provider
 * that CurDb resolves again on every access. Session stores are reached through a SystemDataCache
 * taken from the current HTTP context item and kept in a field after the first non-null read.
 * OAuth calls each build a fresh DefaultOAuth, so this class keeps no token state of its own.
 * BuildTree and the child-record helpers work only on ZmHash data and do not touch the database.
 */
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.Global;
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using System;
using System.Collections.Generic;
using App.Localization;
using Core;
using Core2;
using DataAccess2;
using Storage;

namespace DataAccess
{
    internal class BusinessDataService : RequestHandler, IDb, ICommonBusinessBase, IAccessControl, IDbProvider
    {
        /// <summary>
        /// Filled lazily by GetAuthContext and then reused for the life of this instance; every
        /// session-store getter depends on it.
        /// </summary>
        private SystemDataCache systemDataCache;

        public string ResolveText(string text)
        {
            return FlowHelper.TruncateFileName(text);
        }

        /// <summary>
        /// Looks the text up with the given values in the Settings store of the current session, so
        /// a SystemDataCache must be present in the current context.
        /// </summary>
        public string QueryWithParams(string text, object values)
        {
            return GetSessionHashStore().LookupValue(text, values);
        }

        public ZmHash ExecHsHash(string sql)
        {
            return CurDb.ExecHsHash(sql);
        }
        public int InsertReturnId(string sql)
        {
            return CurDb.InsertIdentity(sql);
        }
        public object ExecScalar(string sql)
        {
            return CurDb.ExecScalar(sql);
        }
        internal ZmHash ExecEntity(string sql)
        {
            return CurDb.ExecHashEntity(sql);
        }
        internal ZmHashList ExecEntityList(string sql)
        {
            return CurDb.ExecHashEntityList(sql);
        }
        internal virtual ZmHashList SearchEntities(ZmQueryTable mainTable, ZmQueryTableList subTables, ZmQueryConditionList queryCondition, ZmPager pager, ZmSorterList sorter)
        {
            return CurDb.SearchEntityList(mainTable, subTables, queryCondition, pager, sorter);
        }
        public ZmHashList ExecHsHashList(string sql)
        {
            return CurDb.ExecHsHashList(sql);
        }
        internal int ExecuteNonQuery(string sql)
        {
            return CurDb.ExecNonQuery(sql);
        }
        /// <summary>
        /// Both branches receive the same five arguments, so the where-fields reach CurDb.Insert as
        /// well as CurDb.Update; only the flag decides which one runs.
        /// </summary>
        internal void SaveRecord(bool isInsert, string tableName, ZmStr2StrHash fields, TalreViaParamList sqlParams, ZmStr2StrHash whereFields, TalreViaParamList whereSqlParams)
        {
            if (isInsert)
            {
                InsertRecord(tableName, fields, sqlParams, whereFields, whereSqlParams);
                return;
            }
            UpdateRecord(tableName, fields, sqlParams, whereFields, whereSqlParams);
            return;
        }
        internal void UpdateRecord(string tableName, ZmStr2StrHash fields, TalreViaParamList sqlParams, ZmStr2StrHash whereFields, TalreViaParamList whereSqlParams)
        {
            CurDb.Update(tableName, fields, sqlParams, whereFields, whereSqlParams);
        }
        internal void InsertRecord(string tableName, ZmStr2StrHash fields, TalreViaParamList sqlParams, ZmStr2StrHash whereFields, TalreViaParamList whereSqlParams)
        {
            CurDb.Insert(tableName, fields, sqlParams, whereFields, whereSqlParams);
        }
        public virtual ZmHashList SearchList(ZmQueryTable mainTable, ZmQueryTableList subTables, ZmQueryConditionList queryCondition, ZmPager Pager, ZmSorterList Sorter)
        {
            return CurDb.SearchList(mainTable, subTables, queryCondition, Pager, Sorter);
        }
        /// <summary>
        /// Not cached: each read of CurDb calls AppEnvironment.GetCurBusinessDb() again, so
        /// consecutive statements may reach different providers if the environment switches the
        /// current business database.
        /// </summary>
        public BaseProvider CurDb => GetCurDb();
        public BaseProvider GetCurDb()
        {
            return AppEnvironment.GetCurBusinessDb();
        }

        internal SystemDataCache GetAuthContext()
        {
            // A failed cast or a missing item leaves the field null, so the lookup is retried on
            // the next call; callers such as GetSessionState dereference the result and get a
            // NullReferenceException if it is still null.
            if (systemDataCache == null)
            {
                systemDataCache = HttpContextStatic.GetCurrentItem(ResourceKeys.akjo()) as SystemDataCache;
            }
            return systemDataCache;
        }
        /// <summary>
        /// GetSessionListStore and GetSessionHashStore below both go through this, so Definition
        /// and Settings always come from the same context info object.
        /// </summary>
        internal PickListCache GetSessionState()
        {
            return GetAuthContext().GetContextInfo();
        }
        internal EntityResolver GetSessionListStore()
        {
            return GetSessionState().Definition;
        }
        internal CodeTableLookup GetSessionHashStore()
        {
            return GetSessionState().Settings;
        }
        public ZmHashList GetHashList()
        {
            return GetSessionHashStore().ListTables();
        }
        public ZmHashList GetSessionHashList()
        {
            return GetSessionListStore().ListEntries();
        }
        /// <summary>
        /// SaveList and SaveHashList write to the Settings store, while SaveListToStore and
        /// SaveHashToStore write to the Definition store; replace defaults to false and is passed
        /// through unchanged.
        /// </summary>
        internal void SaveList<T>(List<T> list, string tableName, string keyField, string valueField, bool replace = false)
        {
            GetSessionHashStore().MapListValues<T>(list, tableName, keyField, valueField, replace);
        }
        internal void SaveHashList(ZmHashList list, string tableName, string keyField, string valueField, bool replace = false)
        {
            GetSessionHashStore().MapListValues<ZmHash>(list, tableName, keyField, valueField, replace);
        }
        internal void SaveListToStore<T>(List<T> list, string tableName, string keyField, string valueField, bool replace = false)
        {
            GetSessionListStore().ResolveColumnValues<T>(list, tableName, keyField, valueField, replace);
        }
        internal void SaveHash(ZmHash hash, string tableName)
        {
            GetSessionHashStore().LoadTableRows(hash, tableName);
        }
        internal void SaveHashWithKeys(ZmHash hash, string tableName, string keyField, string valueField)
        {
            GetSessionHashStore().MapValue(hash, tableName, keyField, valueField);
        }
        internal void SaveHashToStore(ZmHash hash, string tableName, string keyField, string valueField)
        {
            GetSessionListStore().FillFromEntry(hash, tableName, keyField, valueField);
        }
        internal virtual void MergeTable(ZmHashList rows, bool flag, string tableName, ZmQueryConditionList conditions, TalreViaParamList sqlParams, TalreViaParamList whereSqlParams)
        {
            CurDb.MergeTable(rows, flag, tableName, conditions, sqlParams, whereSqlParams);
        }
        /// <summary>
        /// Builds a child from the three strings under three fixed keys, attaches it to parent
        /// under one fixed key and returns it so the caller can keep filling it. SetChildRecord
        /// differs only in calling Set instead of Add for that attachment.
        /// </summary>
        internal virtual ZmHash AddChildRecord(ZmHash parent, string first, string second, string third)
        {
            ZmHash child = new ZmHash();
            child.Add(ResourceKeys.aywc(), first);
            child.Add(ResourceKeys.aywd(), second);
            child.Add(ResourceKeys.aywe(), third);
            parent.Add(ResourceKeys.aqch(), child);
            return child;
        }
        internal virtual ZmHash SetChildRecord(ZmHash parent, string first, string second, string third)
        {
            ZmHash child = new ZmHash();
            child.Add(ResourceKeys.aywc(), first);
            child.Add(ResourceKeys.aywd(), second);
            child.Add(ResourceKeys.aywe(), third);
            parent.Set(ResourceKeys.aqch(), child);
            return child;
        }
        /// <summary>
        /// Recursive: each call rescans every row and keeps those whose parent field matches
        /// parentId, then recurses with the kept row's id. Example: rows A(parent empty), B(parent
        /// A), C(parent B) give [A] where A holds [B] and B holds [C]. Matched rows are changed in
        /// place by adding their child list.
        /// </summary>
        internal virtual ZmHashList BuildTree(ZmHashList rows, string parentField, string idField, string parentId = "")
        {
            ZmHashList result = new ZmHashList();
            foreach (ZmHash row in rows)
            {
                bool matches = false;
                string rowParent = row.GetStringValue(parentField);
                // An empty parentId or the marker value from aizx selects the root level, where
                // rows match only if their parent field is empty or holds that same marker.
                if (string.IsNullOrEmpty(parentId) || parentId == ResourceKeys.aizx())
                {
                    if (string.IsNullOrEmpty(rowParent) || rowParent == ResourceKeys.aizx())
                    {
                        matches = true;
                    }
                }
                else if (rowParent == parentId)
                {
                    matches = true;
                }
                // The recursion ends only when no row names the current id as its parent, so
                // parent links must not form a cycle.
                if (matches)
                {
                    ZmHashList children = BuildTree(rows, parentField, idField, row.GetStringValue(idField));
                    row.Add(ResourceKeys.aqkg(), children);
                    result.Add(row);
                }
            }
            return result;
        }
        internal void HandleRequest(ZmActiveRequest request, string action, ZmHashList rows, ZmStr2StrHash fields)
        {
        }
        /// <summary>
        /// Always throws a plain Exception whose message comes from ResourceKeys, so any caller of
        /// this method must expect an exception.
        /// </summary>
        internal virtual void RejectRequest(ZmActiveRequest request)
        {
            throw new Exception(ResourceKeys.booj());
        }
        internal ZmHash CreateDefaultHash()
        {
            // Both keys are set to the same akle value.
            return new ZmHash() { { ResourceKeys.akqt(), ResourceKeys.akle() }, { ResourceKeys.akqu(), ResourceKeys.akle() } };
        }
        /// <summary>
        /// Hands the current business provider to genBillCode, so the code is built against the
        /// same database CurDb would use.
        /// </summary>
        public string GenerateBillCode(string ruleCode, IModelData model, ZmHash values)
        {
            return ZmUtil.genBillCode(ruleCode, model, GetCurDb(), values);
        }
        /// <summary>
        /// A new instance on every call; every OAuth method below creates its own, so no provider
        /// object is shared between two calls.
        /// </summary>
        public DefaultOAuth CreateOAuthProvider()
        {
            return new DefaultOAuth();
        }
        public void StoreAccessToken(string token, string tokenType, ZmHash data, int expiresIn, string refreshToken)
        {
            CreateOAuthProvider().setAccessToken(token, tokenType, data, expiresIn, refreshToken);
        }
        public ZmHash CheckGrantAccessToken(ZmActiveRequest request, string grantType, string clientId, string clientSecret, string code, string redirectUri, string scope)
        {
            return CreateOAuthProvider().checkGrantAccessToken(request, grantType, clientId, clientSecret, code, redirectUri, scope);
        }
        public ZmHash CreateAccessToken(string clientId, string userId, ZmHash data, string scope, bool withRefresh, string state)
        {
            return CreateOAuthProvider().createAccessToken(clientId, userId, data, scope, withRefresh, state);
        }
        public ZmHash VerifyAccessToken(ZmActiveRequest request)
        {
            // Passes the ahpr value twice and false; the result comes straight from
            // verifyAndGetAccessToken.
            return CreateOAuthProvider().verifyAndGetAccessToken(request, ResourceKeys.ahpr(), false, ResourceKeys.ahpr());
        }
        public ZmHash GetAccessToken(string token)
        {
            return CreateOAuthProvider().getAccessToken(token);
        }
        internal bool IsAccessTokenValid(ZmHash token)
        {
            return CreateOAuthProvider().isVerifyAndAccessTokenOk(token);
        }
        public void SendBadRequestJson(ZmActiveRequest request, string error, string description, string uri)
        {
            CreateOAuthProvider().errorBadRequestJsonResponse(request, error, description, uri);
        }
        public void StoreDefaultAccessToken(string token, ZmHash data, int expiresIn)
        {
            // Same call as StoreAccessToken but with the token type fixed to the ahvf value and no
            // refresh token.
            CreateOAuthProvider().setAccessToken(token, ResourceKeys.ahvf(), data, expiresIn, null);
        }
        public string FinishClientAuthorization(ZmActiveRequest request, string userId, ZmHash data, bool granted, ZmHash authorizeParams)
        {
            // Pulls five values out of authorizeParams by key; missing keys give whatever
            // GetStringValue returns for them. The call below passes them in a different order
            // from how they are read here.
            string clientId = authorizeParams.GetStringValue(ResourceKeys.akjp());
            string redirectUri = authorizeParams.GetStringValue(ResourceKeys.akkw());
            string responseType = authorizeParams.GetStringValue(ResourceKeys.akkb());
            string state = authorizeParams.GetStringValue(ResourceKeys.akkx());
            string scope = authorizeParams.GetStringValue(ResourceKeys.akjr());
            return CreateOAuthProvider().finishClientAuthorization(request, userId, data, granted, responseType, clientId, redirectUri, scope, state);
        }
        public bool HasAuthorizeParams(ZmActiveRequest request)
        {
            // Uses the same two keys that FinishClientAuthorization reads as client id and
            // redirect URI. A non-empty value for either one is enough to return true.
            string clientId = request.QueryString(ResourceKeys.akjp());
            if (!StringUtil.IsNullOrEmpty(request.QueryString(ResourceKeys.akkw())) || !StringUtil.IsNullOrEmpty(clientId))
            {
                return true;
            }
            return false;
        }
        public ZmHash GetAuthorizeParams(ZmActiveRequest request, string clientId, string redirectUri)
        {
            return CreateOAuthProvider().getAuthorizeParams(request, clientId, redirectUri);
        }
        /// <summary>
        /// Virtual, like the two readers below. Each of the three calls GetPostJson on
        /// PeekRequest() again, and the two typed versions parse the raw text on every call.
        /// </summary>
        public virtual string ReadPostJson()
        {
            return PeekRequest().GetPostJson();
        }
        public virtual ZmHash ReadPostJsonHash()
        {
            // Turns the body into a single ZmHash through JsonHelper.JsonToHash; ReadPostJsonList
            // uses ParseHashList for a list instead.
            return JsonHelper.JsonToHash(PeekRequest().GetPostJson());
        }
        public virtual ZmHashList ReadPostJsonList()
        {
            return JsonHelper.ParseHashList(PeekRequest().GetPostJson());
        }
    }
}
