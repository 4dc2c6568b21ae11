/*
 * Backs the node edit window with bindable state and command handlers. Most properties live in the
 * CpfObject property store, and the computed visibility, text and enabled flags are derived from
 * FunType, DealStatusSelectIndex and the Formstatus field. saveWin validates the name and hands
 * this model back through the window's DialogResult before closing. DealStatus converts between
 * the status combo index and the numeric status code used by MenuFunData.
 */
using CPF;
using CPF.Controls;
using System;
using System.Collections.Generic;
using QuanoTec.AppTools;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;

namespace QuanoTec.FormLib.Tests
{
    internal class FastNodeModel : CpfObject
    {
        /// <summary>
        /// This is a plain field, not stored through SetValue, so it is not among the listed
        /// dependencies of the computed properties that read it.
        /// </summary>
        internal FormStatus Formstatus;
        internal string FunName { get { return GetValue<string>(nameof(FunName)); } set { SetValue(value, nameof(FunName)); } }
        internal int FunType { get { return GetValue<int>(nameof(FunType)); } set { SetValue(value, nameof(FunType)); } }

        internal List<string> FunTypeItemList { get { return GetValue<List<string>>(nameof(FunTypeItemList)); } set { SetValue(value, nameof(FunTypeItemList)); } }

        [Computed(nameof(FunType))]
        internal Visibility SubItemVisibility
        {
            // FunType 0 means a root node and hides the sub-item rows; any positive value shows
            // them.
            get { return FunType <= 0 ? Visibility.Collapsed : Visibility.Visible; }
        }
        [Computed(nameof(FunType), nameof(DealStatusSelectIndex))]
        internal Visibility ResultDataVisibility
        {
            // Index 1 of DealStatusItemList is the success entry, so the show-data button appears
            // only for a sub node whose fetch succeeded.
            get { return FunType > 0 && DealStatusSelectIndex == 1 ? Visibility.Visible : Visibility.Collapsed; }
        }
        [Computed(nameof(FunType))]
        internal string FunopText
        {
            // Example: NEW with FunType 1 gives "新建功能子节点", and any other status with FunType 0
            // gives "修改根节点".
            get { return (Formstatus == FormStatus.NEW ? "新建" : "修改") + (FunType > 0 ? "功能子节点" : "根节点"); }
        }
        [Computed(nameof(FunType))]
        internal bool ParentNameTypEnabled
        {
            // The parent combo is editable only when editing an existing sub node.
            get { return FunType > 0 && Formstatus == FormStatus.EDIT; }
        }
        /// <summary>
        /// Plain property, outside the property store; SetDefault copies the current parent index
        /// into it.
        /// </summary>
        internal int ParentNameTypeOrgSelectIndex
        {
            get; set;
        }
        internal int ParentNameTypeSelectIndex { get { return GetValue<int>(nameof(ParentNameTypeSelectIndex)); } set { SetValue(value, nameof(ParentNameTypeSelectIndex)); } }

        internal List<string> ParentNameTypeItemList { get { return GetValue<List<string>>(nameof(ParentNameTypeItemList)); } set { SetValue(value, nameof(ParentNameTypeItemList)); } }

        /// <summary>
        /// Indices 0 and 1 map straight through, while index 2 maps to code 9 and back. Example:
        /// setting 9 selects index 2, and reading index 2 returns 9; any other value is used as the
        /// index unchanged.
        /// </summary>
        internal int DealStatus { get { return DealStatusSelectIndex != 2 ? DealStatusSelectIndex : 9; } set { if (value == 9) { DealStatusSelectIndex = 2; } else { DealStatusSelectIndex = value; } } }
        internal int DealStatusSelectIndex { get { return GetValue<int>(nameof(DealStatusSelectIndex)); } set { SetValue(value, nameof(DealStatusSelectIndex)); } }

        internal List<string> DealStatusItemList { get { return GetValue<List<string>>(nameof(DealStatusItemList)); } set { SetValue(value, nameof(DealStatusItemList)); } }
        internal string Note { get { return GetValue<string>(nameof(Note)); } set { SetValue(value, nameof(Note)); } }

        internal FastNodeModel()
        {
            // The order of these entries matches the indices that DealStatus converts.
            DealStatusItemList = new List<string> { "未获取", "获取成功", "获取失败" };
            ParentNameTypeItemList = new List<string>();
            FunTypeItemList = new List<string> { "根节点", "功能节点" };
        }

        /// <summary>
        /// Kept out of the CPF property store, so changing it raises no binding update.
        /// </summary>
        [NotCpfProperty]
        internal MenuFunData FastNode { get; set; }
        internal void showretdata(FormFastNodeEdit win)
        {
            if (FastNode != null && FastNode.ResultData != null)
            {
                // ResultData is shown serialized through JsonHelper.HashToJson.
                MessageBox.Show(JsonHelper.HashToJson(FastNode.ResultData));
            }
            else
            {
                MessageBox.Show("没有要显示的数据");
            }
        }
        internal void saveWin(FormFastNodeEdit win)
        {
            // The empty check runs first and then the character check; only when both pass does
            // the model become the DialogResult and the window close.
            if (NotNull(FunName, "功能名称"))
            {
                if (!CheckSaved())
                {
                    return;
                }

                win.DialogResult = this;
                closeWin(win);
            }
        }

        private bool CheckSaved()
        {
            // If FormStartUtil.checkLetterAndChinese rejects the name, a message is shown and
            // saving stops.
            if (!FormStartUtil.checkLetterAndChinese(FunName))
            {
                MessageBox.Show("标题中不能包含特殊字符，只能包括汉字，下划线，字母和数字");
                return false;
            }
            return true;
        }

        internal void closeWin(FormFastNodeEdit win)
        {
            win.Close();
        }

        private bool NotNull(string txt, string title)
        {
            // Both null and "" fail, and the message prefixes the field title passed in.
            if (string.IsNullOrEmpty(txt))
            {
                MessageBox.Show(title + "不能为空！");
                return false;
            }
            return true;
        }

        internal void Load()
        {
        }

        internal void SetDefault()
        {
            // The record is replaced, so any ResultData from the previous record is gone.
            FastNode = new MenuFunData();
            FunType = 0;
            FunName = "";
            // Status 0 goes through the DealStatus conversion and selects combo index 0.
            DealStatus = 0;
            Note = "";
            ParentNameTypeSelectIndex = 0;
            // Runs after the index is set, so both indices start at 0.
            ParentNameTypeOrgSelectIndex = ParentNameTypeSelectIndex;
            ParentNameTypeItemList = new List<string>();
        }

        /// <summary>
        /// The window's SelectionChanged command refers to this method by name, so renaming it
        /// breaks that binding.
        /// </summary>
        private void cb_levelType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void Name_TextChanged(object sender, EventArgs e)
        {
        }
    }
}
