/*
 * Creates SysPickList records, plus their SysPickListConst rows for static lists, in memory for
 * the generator; nothing here saves them. CreatePickList is the common start: it sets package
 * fields, the name and a SerialNo derived from that name. The instance methods then fill in the
 * list type, source table, caption and target. BuildStaticPickList adds one const row per
 * dictionary entry through CreatePickListConst, which appends the row to the list and keys it by
 * the list name and the item value.
 */
using System.Collections.Generic;
using System.Text;
using Core;
using Utilities;
using QuanoTec.AppTools;
using QuanoTec.Sys.Model;

namespace CodeGeneration
{
    internal class PickListBuilder : SysSetupBuilder
    {
        /// <summary>
        /// 新增拾取列表存表
        /// </summary>
        /// <param name="table">拾取列表关联的表</param>
        /// <param name="pickListName">拾取列表名称</param>
        /// <param name="sbrMsg">错误日志</param>
        internal virtual SysPickList CreateTablePickList(GenerateModel model, SysSetTable table, string pickListName, string alias, string filterValue, string sortField, StringBuilder sbrMsg)
        {
            // A null or empty name falls back to table.Name passed through
            // CaseConverter.LowerFirstLetter, and an empty alias falls back to table.Alias. The
            // name is settled before CreatePickList, so the serial number is built from the final
            // name.
            if (string.IsNullOrEmpty(pickListName))
            {
                pickListName = CaseConverter.LowerFirstLetter(table.Name);
            }

            if (string.IsNullOrEmpty(alias))
            {
                alias = table.Alias;
            }

            var pickList = CreatePickList(model, pickListName, sbrMsg);
            pickList.PickListType = PickListType.Table;
            pickList.SourceTable = table.SerialNo;
            // Uses the CusHash dynamic type with order 0 and stores the caller's filter and sort
            // values unchanged. Caption and target are set from a resource key, not from column
            // serials.
            pickList.SetDynamicType(PickListDynamicType.CusHash);
            pickList.SetDynamicOrder(0);
            pickList.SetFilterValue(filterValue);
            pickList.SetSortField(sortField);
            pickList.Caption = Core2.ResourceKeys.ahpr();
            pickList.TargetTable = Core2.ResourceKeys.ahpr();
            pickList.Name = pickListName;
            pickList.Alias = alias;
            return pickList;
        }

        /// <summary>
        /// 根据表及字段生成拾取列表
        /// </summary>
        internal virtual SysPickList CreateColumnPickList(GenerateModel model, SysSetTable table, SysSetColumn captionColumn, SysSetColumn targetColumn, StringBuilder sbrMsg)
        {
            // The name always comes from the table and cannot be overridden. Caption and target
            // are the SerialNo values of the two given columns, and no dynamic type, filter or
            // sort is set.
            var pickListName = CaseConverter.LowerFirstLetter(table.Name);
            var pickList = CreatePickList(model, pickListName, sbrMsg);
            pickList.PickListType = PickListType.Table;
            pickList.SourceTable = table.SerialNo;
            pickList.Caption = captionColumn.SerialNo;
            pickList.TargetTable = targetColumn.SerialNo;
            pickList.Name = pickListName;
            pickList.Alias = table.Alias;
            return pickList;
        }

        /// <summary>
        /// 新建静态拾取列表存表
        /// </summary>
        /// <param name="items">键为值、值为名称的选项</param>
        /// <param name="pickListName">拾取列表名称</param>
        /// <param name="sbrMsg">错误日志</param>
        internal virtual SysPickList CreateStaticPickList(GenerateModel model, string pickListName, string alias, Dictionary<string, string> items, StringBuilder sbrMsg)
        {
            return BuildStaticPickList(model, pickListName, alias, items, sbrMsg);
        }

        #region 拾取列表初始化
        internal static SysPickList BuildStaticPickList(GenerateModel model, string pickListName, string alias, Dictionary<string, string> items, StringBuilder sbrMsg)
        {
            var pickList = CreatePickList(model, pickListName, sbrMsg);
            pickList.PickListType = PickListType.Static;
            pickList.SourceTable = Core2.ResourceKeys.ahpr();
            pickList.Caption = Core2.ResourceKeys.ahpr();
            pickList.TargetTable = Core2.ResourceKeys.ahpr();
            pickList.Alias = alias;
            // Row numbers start at 10 and step by 10 in the dictionary's enumeration order, so
            // three items get 10, 20 and 30. An empty dictionary yields a list with no const rows,
            // and a null one throws when Keys is read.
            var rowNo = 10;
            foreach (var key in items.Keys)
            {
                // The dictionary key becomes the stored value and its entry becomes the row's
                // name.
                var item = CreatePickListConst(model, pickList, key, sbrMsg);
                item.Name = items[key];
                item.RowNo = rowNo;
                rowNo += 10;
            }

            return pickList;
        }
        #endregion

        /// <summary>
        /// 拾取列表子表数据
        /// </summary>
        internal static SysPickListConst CreatePickListConst(GenerateModel model, SysPickList pickList, string value, StringBuilder sbrMsg)
        {
            var item = new SysPickListConst();
            InitBasicFields(item);
            item.Value = value;
            // The serial key combines pickList.Name with the value after
            // KeyMigrator.ReplaceTrailingZero, so the list's Name must already be set, as
            // CreatePickList does.
            item.SerialNo = KeyMigrator.BuildInitKey(InitSnoKey.SPLC, new string[] { pickList.Name, KeyMigrator.ReplaceTrailingZero(value) });
            item.ItemNote = Core2.ResourceKeys.aljy();
            item.SetHint(Core2.ResourceKeys.ahpr());
            item.ItemName = pickList.SerialNo;
            item.ItemKey = Core2.ResourceKeys.ahpr();
            item.ItemOrder = Core2.ResourceKeys.ahpr();
            item.ItemCode = Core2.ResourceKeys.ahpr();
            item.SetBindName(Core2.ResourceKeys.ahpr());

            // The row is attached to the list here, so callers must not add it again.
            pickList.constItems.Add(item);
            return item;
        }

        /// <summary>
        /// 初始化拾取列表实体，但不保存
        /// </summary>
        internal static SysPickList CreatePickList(GenerateModel model, string name, StringBuilder sbrMsg)
        {
            var pickList = new SysPickList();
            InitPackageFields(pickList);
            pickList.Name = name;
            // SerialNo is fixed from name at creation and is not updated by a later rename. The
            // builders above set Name to the same value they passed in, which keeps the two
            // consistent.
            pickList.SerialNo = KeyMigrator.BuildInitKey(InitSnoKey.SPL, new string[] { name });
            // Every list starts read-only and with categories disabled, with no group or primary
            // category and flags set to 0.
            pickList.IsReadOnly = true;
            pickList.SecondaryCategory = Core2.ResourceKeys.ahpr();
            pickList.GroupKey = null;
            pickList.IsCategoryEnabled = false;
            pickList.PrimaryCategory = null;
            pickList.SetFlags(0);
            return pickList;
        }
    }
}
