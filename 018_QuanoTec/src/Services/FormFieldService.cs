/*
 * Handles form field configuration. Each loader checks that the query entity exists and has a
 * FormSNO, then calls its own FormFieldDal select. List loaders return an empty list when
 * validation fails, while LoadFormTable and LoadFormMap return null. SaveFields reconciles a
 * caller's edited list with stored rows loaded through LoadFieldsOrdered, matching by SerialNo. It
 * removes items flagged IsDelete that exist, updates dirty items that exist, and adds dirty items
 * that do not.
 */
using System.Data;
using QuanoTec.Sys.Global;
using com.jalvanix.ixritec.appcom.common.framework;

namespace Services;

/// <summary>
/// 表示数据表字段属性配置的业务核心逻辑处理器。
/// </summary>
internal class FormFieldService : QuanoTec.Sys.Service.BasicCoreBase<QuanoTec.Sys.Model.SysSetFormField, FormFieldService, DataAccess2.FormFieldDal>
{
    /// <summary>
    /// 新增数据表字段配置（原始调用）
    /// </summary>
    internal bool AddWithDatabase(string lang, QuanoTec.Sys.Model.SysSetDatabase database, QuanoTec.Sys.Model.SysSetFormField field, ref System.Text.StringBuilder errorMsg)
    {
        // No checks run here, and database and field go straight to the DAL, so the caller must
        // supply valid values.
        return DALInstance.Add(database, field, ref errorMsg);
    }

    /// <summary>
    /// 删除指定的数据库字段配置。
    /// </summary>
    /// <param name="field">数据库字段实体</param>
    /// <returns>执行操作的结果</returns>
    internal bool Remove(string lang, QuanoTec.Sys.Model.SysSetFormField field, ref System.Text.StringBuilder errorMsg)
    {
        // Only FormSNO is required, and DeleteField decides which rows are removed.
        if (!InputValidator.RequireNotNull(lang, field, Core2.ResourceKeys.aqoz(), ref errorMsg) ||
            !InputValidator.RequireNonEmpty(lang, field.FormSNO, Core2.ResourceKeys.amkp(), ref errorMsg))
        {
            return false;
        }
        return DALInstance.DeleteField(field, ref errorMsg);
    }

    /// <summary>
    /// 删除指定的数据表字段配置属性项
    /// </summary>
    /// <param name="field">数据表字段属性实体</param>
    /// <returns>执行操作的结果</returns>
    internal bool UpdateWithDatabase(string lang, QuanoTec.Sys.Model.SysSetDatabase database, QuanoTec.Sys.Model.SysSetFormField field, ref System.Text.StringBuilder errorMsg)
    {
        // Uses the same checks as Remove, then calls DeleteFieldInDatabase with the given
        // database. The database argument is not checked for null.
        if (!InputValidator.RequireNotNull(lang, field, Core2.ResourceKeys.aqoz(), ref errorMsg) ||
            !InputValidator.RequireNonEmpty(lang, field.FormSNO, Core2.ResourceKeys.amkp(), ref errorMsg))
        {
            return false;
        }
        return DALInstance.DeleteFieldInDatabase(database, field, ref errorMsg);
    }

    /// <summary>
    /// 根据指定的条件获取数据表字段属性配置项的集合
    /// </summary>
    /// <param name="condiField">数据表字段属性查询条件</param>
    /// <param name="dataList">获取到的数据表字段属性配置项的集合</param>
    internal bool LoadByForm(string lang, QuanoTec.Sys.Model.SysSetFormField condiField, out System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetFormField> dataList, ref System.Text.StringBuilder errorMsg)
    {
        if (!InputValidator.RequireNotNull(lang, condiField, Core2.ResourceKeys.aqoz(), ref errorMsg) ||
            !InputValidator.RequireNonEmpty(lang, condiField.FormSNO, Core2.ResourceKeys.amkp(), ref errorMsg))
        {
            // On validation failure dataList is an empty list, not null, so callers can iterate it
            // even after false.
            dataList = new System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetFormField>();
            return false;
        }
        return DALInstance.SelectFields(condiField, out dataList, ref errorMsg);
    }

    /// <summary>
    /// 根据指定的条件获取数据表字段属性配置项的集合
    /// </summary>
    /// <param name="condiField">数据表字段属性查询条件</param>
    /// <param name="dataList">获取到的数据表字段属性配置项的集合</param>
    internal bool LoadAllForForm(string lang, QuanoTec.Sys.Model.SysSetFormField condiField, out System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetFormField> dataList, ref System.Text.StringBuilder errorMsg)
    {
        if (!InputValidator.RequireNotNull(lang, condiField, Core2.ResourceKeys.aqoz(), ref errorMsg) ||
            !InputValidator.RequireNonEmpty(lang, condiField.FormSNO, Core2.ResourceKeys.amkp(), ref errorMsg))
        {
            // Same failure contract as LoadByForm, but the rows come from SelectFieldsByTagType.
            dataList = new System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetFormField>();
            return false;
        }
        return DALInstance.SelectFieldsByTagType(condiField, out dataList, ref errorMsg);
    }

    /// <summary>
    /// 重载 -> 通过数据表查询条件获取表字段属性配置记录集DataTable
    /// </summary>
    /// <param name="condiField">数据表字段属性查询条件</param>
    /// <param name="data">数据表字段属性配置的DataTable</param>
    internal bool LoadFormTable(string lang, string condiField, out System.Data.DataTable data, ref System.Text.StringBuilder errorMsg)
    {
        // The query is a bare FormSNO string, and an empty one yields a null table.
        if (!InputValidator.RequireNonEmpty(lang, condiField, Core2.ResourceKeys.amkp(), ref errorMsg))
        {
            data = null;
            return false;
        }
        return DALInstance.SelectFieldTableByFormSno(condiField, out data, ref errorMsg);
    }

    /// <summary>
    /// 根据指定的条件获取数据表字段属性配置项的键值对集合
    /// </summary>
    /// <param name="condiField">数据表字段属性查询条件</param>
    /// <param name="dataList">获取到的数据表字段属性配置项的键值对集合</param>
    internal bool LoadFormMap(string lang, QuanoTec.Sys.Model.SysSetFormField condiField, out System.Collections.Generic.Dictionary<string, QuanoTec.Sys.Model.SysSetFormField> dataList, ref System.Text.StringBuilder errorMsg)
    {
        if (!InputValidator.RequireNotNull(lang, condiField, Core2.ResourceKeys.aqoz(), ref errorMsg) ||
            !InputValidator.RequireNonEmpty(lang, condiField.FormSNO, Core2.ResourceKeys.amkp(), ref errorMsg))
        {
            // Unlike the list loaders, a validation failure leaves the dictionary null.
            dataList = null;
            return false;
        }
        return DALInstance.SelectFieldDictionary(condiField, out dataList, ref errorMsg);
    }

    /// <summary>
    /// 根据指定的条件获取数据表字段属性配置项的实体类集合；
    /// </summary>
    /// <param name="condiField">数据表字段属性查询条件</param>
    /// <param name="dataList">获取到的数据表字段属性配置项的实体类集合</param>
    internal bool LoadSortedFields(string lang, QuanoTec.Sys.Model.SysSetFormField condiField, out System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetFormField> dataList, ref System.Text.StringBuilder errorMsg)
    {
        if (!InputValidator.RequireNotNull(lang, condiField, Core2.ResourceKeys.aqoz(), ref errorMsg) ||
            !InputValidator.RequireNonEmpty(lang, condiField.FormSNO, Core2.ResourceKeys.amkp(), ref errorMsg))
        {
            // Returns an empty list on failure, and the rows come from SelectGlobalSearchFields.
            dataList = new System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetFormField>();
            return false;
        }
        return DALInstance.SelectGlobalSearchFields(condiField, out dataList, ref errorMsg);
    }



    /// <summary>
    /// 根据指定的条件获取数据表字段属性配置项的实体类集合;
    /// </summary>
    /// <param name="condiField">数据表字段属性查询条件</param>
    /// <param name="dataList">获取到的数据表字段属性配置项的实体类集合</param>
    internal bool LoadFieldsOrdered(string lang, QuanoTec.Sys.Model.SysSetFormField condiField, out System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetFormField> dataList, ref System.Text.StringBuilder errorMsg)
    {
        if (!InputValidator.RequireNotNull(lang, condiField, Core2.ResourceKeys.aqoz(), ref errorMsg) ||
            !InputValidator.RequireNonEmpty(lang, condiField.FormSNO, Core2.ResourceKeys.amkp(), ref errorMsg))
        {
            // SaveFields uses this loader to fetch the stored rows it compares against.
            dataList = new System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetFormField>();
            return false;
        }
        return DALInstance.SelectFieldsByForm(condiField, out dataList, ref errorMsg);
    }

    /// <summary>
    /// 根据指定的条件获取数据表字段属性配置项的实体类集合;
    /// </summary>
    /// <param name="condiField">数据表字段属性查询条件</param>
    /// <param name="dataList">获取到的数据表字段属性配置项的实体类集合</param>
    internal bool LoadFieldsPage(string lang, QuanoTec.Sys.Model.SysSetFormField condiField, out System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetFormField> dataList, ref System.Text.StringBuilder errorMsg)
    {
        if (!InputValidator.RequireNotNull(lang, condiField, Core2.ResourceKeys.aqoz(), ref errorMsg) ||
            !InputValidator.RequireNonEmpty(lang, condiField.FormSNO, Core2.ResourceKeys.amkp(), ref errorMsg))
        {
            // Returns an empty list on failure, and the rows come from SelectQuickSearchFields.
            dataList = new System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetFormField>();
            return false;
        }
        return DALInstance.SelectQuickSearchFields(condiField, out dataList, ref errorMsg);
    }
    /// <summary>
    /// 同步指定的数据表字段属性配置实体类集合。
    /// </summary>
    internal bool SaveFields(string lang, string formSNO, System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetFormField> dataList, ref System.Text.StringBuilder errorMsg)
    {
        // A null or empty list changes nothing and returns true.
        if (dataList != null && dataList.Count > 0)
        {
            // saveList refers to the same list as dataList, and items are handled in list order.
            var saveList = dataList;
            System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetFormField> existList = null;
            // If the stored fields cannot be loaded, the sync stops before any item is changed.
            if (!this.LoadFieldsOrdered(lang, new QuanoTec.Sys.Model.SysSetFormField { FormSNO = formSNO }, out existList, ref errorMsg))
            {
                return false;
            }
            foreach (var item in saveList)
            {
                // Deletion takes precedence: an item that is both deleted and dirty is only
                // considered for removal. A deleted item absent from the stored rows is skipped.
                if (item.IsDelete == true) //判断是否删除状态
                {
                    var selConn = QuanoTec.Sys.Model.SysSetFormField.FindBySno(existList, item.SerialNo);
                    if (selConn != null) //是否存在
                    {
                        // Each per-item call appends its messages to errorMsg, and the loop
                        // continues whatever the call returns.
                        this.RemoveRecord(lang, item, ref errorMsg);
                    }
                }
                else if (item.IsDirty)  //判断内存数据是否修改状态
                {
                    // Matching uses rows loaded before the loop, so items added earlier in this
                    // loop are not found here.
                    var selConn = QuanoTec.Sys.Model.SysSetFormField.FindBySno(existList, item.SerialNo);
                    if (selConn != null) //是否存在
                    {
                        this.UpdateRecord(lang, item, ref errorMsg);
                    }
                    else
                    {
                        // For example, [A deleted and stored, B dirty and stored, C dirty and new,
                        // D clean] removes A, updates B, adds C and leaves D untouched.
                        this.AddRecord(lang, item, ref errorMsg);
                    }
                }
            }
        }
        // Reached after every item has been visited, including items whose individual call failed.
        return true;
    }
}
