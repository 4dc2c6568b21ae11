/*
 * Generic CRUD controller base in which each action creates its own service of type S, moves data
 * between the request and a model M, and reports through a ZmReturnMsg. Search reads filter
 * conditions from the posted JSON, and paging and up to three sort keys from the query string,
 * then packs them into QueryParameters. It queries through the service and writes the pager,
 * sorters and rows into the reply. Create and modify fill a new M from the posted hash before
 * saving or updating, while get and delete take the record key from a query-string parameter.
 * Subclasses must supply DefaultOrderFieldName.
 */
using System;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.WebStart.Controllers;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using DataAccess2;
using com.jalvanix.ixritec.appcom.common.extract;

namespace QuanoTec.ProjectApp.Controllers;

/// <summary>
/// M and S both need parameterless constructors because every action news up its own service and,
/// for create and modify, an empty model; no service instance is kept between calls.
/// </summary>
public abstract class CusControllerBase<M, S> : DesignControllerBase where M : CusModel, new() where S : CusCore<M>, new()
{
    /// <summary>
    /// Parses the raw posted JSON body as a list of hashes, which GetConditions turns into query
    /// conditions.
    /// </summary>
    public virtual ZmHashList GetPostHashList()
    {
        return JsonHelper.ParseHashList(GetPostJson());
    }

    public virtual ZmHash GetPostHash()
    {
        return JsonHelper.JsonToHash(GetPostJson());
    }

    /// <summary>
    /// Fallback sort field that SearchData pairs with DefaultOrderFieldOrder.
    /// </summary>
    public abstract string DefaultOrderFieldName { get; }

    /// <summary>
    /// Ascending unless a subclass overrides it.
    /// </summary>
    public virtual string DefaultOrderFieldOrder
    {
        get
        {
            return FKey.OrderFieldOrderAsc;
        }
    }

    /// <summary>
    /// Returns true as written, so each action goes on past its check; the reply message passed in
    /// is not touched.
    /// </summary>
    internal bool CanProceed(ZmReturnMsg rmsg)
    {
        return true;
    }

    public virtual ZmQueryConditionList GetConditions()
    {
        ZmHashList hashList = GetPostHashList();
        ZmQueryConditionList conditionList = new ZmQueryConditionList();
        // Each posted hash is added as conditions, and an override of this method can change where
        // filters come from.
        conditionList.AddFromHashList(hashList);
        return conditionList;
    }

    public virtual ZmReturnMsg SearchData()
    {
        ZmReturnMsg rmsg = new ZmReturnMsg();
        // Criteria are gathered first, so a non-numeric page number or size throws from
        // BuildQueryPager at this point.
        QueryParameters condition = BuildQueryCriteria();
        if (!CanProceed(rmsg))
        {
            return rmsg;
        }
        S kernel = new S();
        ZmQueryConditionList conditionList = condition.GetQueryConditions();
        // The default field and direction are passed as a two-element name/direction pair
        // alongside the sorters already parsed from the query string.
        ZmSorterList sorterList = condition.BuildSorters(new string[] { DefaultOrderFieldName, DefaultOrderFieldOrder });
        // The same pager object handed to the service is serialised into the reply afterwards.
        ZmPager pager = condition.GetPagerCopy();
        ZmHashList entityList = kernel.SearchHashList(conditionList, pager, sorterList);
        WriteResultPayload(rmsg, sorterList, pager, entityList);
        return rmsg;
    }

    /// <summary>
    /// Writes three reply entries under the FKey search-result keys: the pager as a hash, the
    /// sorters as a hash list, and the result rows.
    /// </summary>
    internal void WriteResultPayload(ZmReturnMsg rmsg, ZmSorterList sorterList, ZmPager pager, ZmHashList entityList)
    {
        ZmHash pagehash = new ZmHash();
        pager.toJsonData(pagehash);
        rmsg.Set(FKey.Data_SearchResultPager, pagehash);
        ZmHashList soretrlist = new ZmHashList();
        sorterList.ToJsonList(soretrlist);
        rmsg.Set(FKey.Data_SearchResultOrderFieldList, soretrlist);
        rmsg.Set(FKey.Data_SearchDataList, entityList);
    }
    internal QueryParameters BuildQueryCriteria()
    {
        QueryParameters condition = new QueryParameters();
        condition.QueryConditions = GetConditions();
        condition.Pager = BuildQueryPager();
        condition.Sorters = BuildQuerySorters();
        return condition;
    }

    /// <summary>
    /// Reads up to three sort keys, and each later key is read only when the one before it is
    /// non-empty. With OrderFieldName=a and OrderFieldName2=c but no OrderFieldName1, only one
    /// sorter results. Directions are taken as given, even when null or empty.
    /// </summary>
    internal ZmSorterList BuildQuerySorters()
    {
        ZmSorterList sorterList = new ZmSorterList();
        string orderFieldName = QueryString(FKey.OrderFieldName);
        if (!string.IsNullOrEmpty(orderFieldName))
        {
            ZmSorter sorter = new ZmSorter();
            sorter.FieldName = orderFieldName;
            sorter.Direction = QueryString(FKey.OrderFieldOrder);
            sorterList.Add(sorter);
            string orderFieldName1 = QueryString(FKey.OrderFieldName1);
            if (!string.IsNullOrEmpty(orderFieldName1))
            {
                ZmSorter sorter1 = new ZmSorter();
                sorter1.FieldName = orderFieldName1;
                sorter1.Direction = QueryString(FKey.OrderFieldOrder1);
                sorterList.Add(sorter1);
                string orderFieldName2 = QueryString(FKey.OrderFieldName2);
                if (!string.IsNullOrEmpty(orderFieldName2))
                {
                    ZmSorter sorter2 = new ZmSorter();
                    sorter2.FieldName = orderFieldName2;
                    sorter2.Direction = QueryString(FKey.OrderFieldOrder2);
                    sorterList.Add(sorter2);
                }
            }
        }
        return sorterList;
    }

    /// <summary>
    /// Expects name/direction pairs in order, e.g. ("ItemIndex","asc","Name","desc") gives two
    /// sorters. An odd count reads one past the end and throws IndexOutOfRangeException, while null
    /// or empty input gives an empty list.
    /// </summary>
    internal ZmSorterList BuildSorters(params string[] fieldOrders)
    {
        ZmSorterList sorterList = new ZmSorterList();

        if (fieldOrders != null && fieldOrders.Length > 0)
        {
            for (int i = 0; i < fieldOrders.Length; i += 2)
            {
                ZmSorter sorter = new ZmSorter();
                sorter.FieldName = fieldOrders[i];
                sorter.Direction = fieldOrders[i + 1];
                sorterList.Add(sorter);
            }
        }

        return sorterList;
    }

    /// <summary>
    /// Page number and size keep ZmPager's defaults when their parameters are absent or empty. Any
    /// other text goes through Convert.ToInt32, which throws FormatException for non-numeric text
    /// and OverflowException beyond Int32.
    /// </summary>
    internal ZmPager BuildQueryPager()
    {
        ZmPager pager = new ZmPager();

        string pageNoString = this.QueryString(FKey.Data_PagerPageNo);
        if (!string.IsNullOrEmpty(pageNoString))
        {
            pager.PageNumber = Convert.ToInt32(pageNoString);
        }

        string pageSizeString = this.QueryString(FKey.Data_PagerPageSize);
        if (!string.IsNullOrEmpty(pageSizeString))
        {
            pager.PageSize = Convert.ToInt32(pageSizeString);
        }

        return pager;
    }

    /// <summary>
    /// GetData and DeleteData both take their record key from the Data_ParamSNO query-string
    /// parameter.
    /// </summary>
    internal string QueryIdentifier()
    {
        return QueryString(FKey.Data_ParamSNO);
    }

    public string GetPostJson()
    {
        return Request.GetPostJson();
    }

    public bool IsPost()
    {
        return Request.IsPost();
    }

    public string QueryString(string key)
    {
        return Request.QueryString(key);
    }

    public virtual ZmReturnMsg GetData()
    {
        // Starts from an OK message, while the other actions start from a default ZmReturnMsg.
        ZmReturnMsg rmsg = ZmReturnMsg.OkMsg();
        if (!CanProceed(rmsg))
        {
            return rmsg;
        }
        S kernel = new S();
        string entitySNO = QueryIdentifier();
        M entity = kernel.FindModel(entitySNO);
        ZmHash hash = new ZmHash();
        // The found model is flattened into a hash and added under the single-entity key.
        entity.ToHash(hash);
        rmsg.Add(FKey.Data_MemorySimgleEntity, hash);
        return rmsg;
    }

    public virtual ZmReturnMsg DeleteData()
    {
        S kernel = new S();
        string entitySNO = QueryIdentifier();
        ZmReturnMsg rmsg = new ZmReturnMsg();
        if (!CanProceed(rmsg))
        {
            return rmsg;
        }
        // rmsg is passed to the service and then returned unchanged by this method.
        kernel.DeleteByKey(entitySNO, rmsg);
        return rmsg;
    }

    public virtual ZmReturnMsg CreateData()
    {
        ZmReturnMsg rmsg = new ZmReturnMsg();
        if (!CanProceed(rmsg))
        {
            return rmsg;
        }
        S kernel = new S();
        M entity = new M();
        ZmHash hash = GetPostHash();
        // FormHash populates a fresh M from the posted hash before it is saved.
        entity.FormHash(hash);
        kernel.SaveModel(entity, rmsg);
        return rmsg;
    }

    public virtual ZmReturnMsg ModifyData()
    {
        ZmReturnMsg rmsg = new ZmReturnMsg();
        if (!CanProceed(rmsg))
        {
            return rmsg;
        }
        S kernel = new S();
        M entity = new M();
        ZmHash hash = GetPostHash();
        // Same steps as CreateData, except the filled model goes to UpdateModel.
        entity.FormHash(hash);
        kernel.UpdateModel(entity, rmsg);
        return rmsg;
    }

    public virtual ZmReturnMsg UpdateField()
    {
        ZmReturnMsg rmsg = new ZmReturnMsg();
        if (!CanProceed(rmsg))
        {
                return rmsg;
        }
        S kernel = new S();
        ZmHash hash = GetPostHash();
        // The hashes under Data_EditFieldValues and Data_EditPostDataForUnion are passed to
        // ApplyHashes in that order.
        ZmHash fieldValueList = hash.GetHashValue(FKey.Data_EditFieldValues);
        ZmHash sourceKey = hash.GetHashValue(FKey.Data_EditPostDataForUnion);
        int result = kernel.ApplyHashes(fieldValueList, sourceKey);
        // The integer result is returned as text, e.g. 3 becomes "3".
        rmsg.MsgContent = result + "";
        return rmsg;
    }
}
