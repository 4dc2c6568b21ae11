/*
 * Holds an operate type (by the code: 1 for the list side, 2 for the edit side, 3 for both), a
 * condition string for each side and an optional detail object for each side. Parse builds an
 * instance from a script split on AppEnvironment.SplitClassScript. JoinClassString writes the type
 * and the two condition strings back with the same separator. The detail objects are not written,
 * so they do not survive a join followed by a parse.
 */
using System;
using QuanoTec.Util.Com;
using com.jalvanix.ixritec.appcom.common.framework;
using System.Linq;
using QuanoTec.Sys.Global;
using com.jalvanix.ixritec.appcom.common.util;

namespace QuanoTec.Sys.Model
{
    public class OperateConditionsInfo
    {
        /// <summary>
        /// 0 = no,1 = list,2 = edit  3 = all
        /// </summary>
        private int _OperateType = 0;
        /// <summary>
        /// Both condition strings start as the ahpr resource text until Parse or a caller sets
        /// them.
        /// </summary>
        private string _ListConditions = Core2.ResourceKeys.ahpr();
        private string _EditConditions = Core2.ResourceKeys.ahpr();

        private DefaultOperateDetail _ListOperateDetail;

        private DefaultOperateDetail _EditOperateDetail;

        #region Properties Settings
        /// <summary>
        /// 0 = no,1 = list,2 = edit
        /// </summary>
        public int OperateType
        {
            get { return _OperateType; }
            set { _OperateType = value; }
        }
        public string ListConditions
        {
            get { return _ListConditions; }
            set { _ListConditions = value; }
        }
        public string EditConditions
        {
            get { return _EditConditions; }
            set { _EditConditions = value; }
        }
        /// <summary>
        /// 列表详情
        /// </summary>
        public DefaultOperateDetail ListOperateDetail
        {
          get { return _ListOperateDetail; }
          set { _ListOperateDetail = value; }
        }
        /// <summary>
        /// 编辑页详情
        /// </summary>
        public DefaultOperateDetail EditOperateDetail
        {
          get { return _EditOperateDetail; }
          set { _EditOperateDetail = value; }
        }
        #endregion

        /// <summary>
        /// 解析
        /// </summary>
        public static OperateConditionsInfo Parse(string script,int operateType, string defaultEditCondition = "isDetail")
        {
            OperateConditionsInfo ConditionsInfo = new OperateConditionsInfo();
            // A blank script gives defaults chosen by operateType, which is kept even when it is
            // not 1, 2 or 3; such a value leaves both conditions at ahvp. For example, Parse(null,
            // 2) yields type 2, list condition ahvp and edit condition isDetail.
            if (string.IsNullOrEmpty(script) || string.IsNullOrWhiteSpace(script))
            {

                ConditionsInfo.OperateType = operateType;
                ConditionsInfo.ListConditions = Core2.ResourceKeys.ahvp();
                ConditionsInfo.EditConditions = Core2.ResourceKeys.ahvp();
                if (operateType == 3)
                {
                    ConditionsInfo.ListConditions = Core2.ResourceKeys.ahxn();
                    ConditionsInfo.EditConditions = defaultEditCondition;
                }
                else if (operateType == 2)
                {
                    ConditionsInfo.ListConditions = Core2.ResourceKeys.ahvp();
                    ConditionsInfo.EditConditions = defaultEditCondition;
                }
                else if (operateType == 1)
                {
                    ConditionsInfo.ListConditions = Core2.ResourceKeys.ahxn();
                    ConditionsInfo.EditConditions = Core2.ResourceKeys.ahvp();
                }
            }
            else if (script.Contains(AppEnvironment.SplitClassScript))
            {
                // Expected layout: type, list condition and edit condition, then optionally list
                // detail and edit detail, all joined by the separator.
                string[] GArray = script.Split(AppEnvironment.SplitClassScript, StringSplitOptions.None);
                try
                {
                    // A non-numeric type, or fewer than three parts, throws here; the catch then
                    // logs the message and resets the object to type 0 with both conditions set to
                    // ahvp.
                    ConditionsInfo.OperateType = Convert.ToInt32(GArray[0]);
                    string ListCondition = GArray[1];
                    string EditCondition = GArray[2];
                    // The flag passed to GetLeadingPart is true for the list side when the type is
                    // 1 or 3, and for the edit side when it is 2 or 3.
                    ConditionsInfo.ListConditions = BoolConditionsInfo.GetLeadingPart(ListCondition, (ConditionsInfo.OperateType == 1 || ConditionsInfo.OperateType == 3));
                    ConditionsInfo.EditConditions = BoolConditionsInfo.GetLeadingPart(EditCondition, (ConditionsInfo.OperateType == 2 || ConditionsInfo.OperateType == 3));
                    // Details are read only when there are at least five parts, so a script with
                    // exactly four parts ignores the fourth. Each detail is parsed only when its
                    // side's type test below passes.
                    if (GArray.Length > 4)
                    {
                        if (ConditionsInfo.OperateType == 1 || ConditionsInfo.OperateType == 3)
                        {
                            ConditionsInfo.ListOperateDetail = DefaultOperateDetail.ParseDetail(GArray[3]);
                        }

                        if (ConditionsInfo.OperateType == 2 || ConditionsInfo.OperateType == 3)
                        {
                            ConditionsInfo.EditOperateDetail = DefaultOperateDetail.ParseDetail(GArray[4]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Write(ex.Message);
                    ConditionsInfo.OperateType = 0;
                    ConditionsInfo.ListConditions = Core2.ResourceKeys.ahvp();
                    ConditionsInfo.EditConditions = Core2.ResourceKeys.ahvp();
                }
            }
            else
            {
                // Non-blank text without the separator: the operateType argument is ignored and
                // the object falls back to type 0.
                ConditionsInfo.OperateType = 0;
                ConditionsInfo.ListConditions = Core2.ResourceKeys.ahvp();
                ConditionsInfo.EditConditions = Core2.ResourceKeys.ahvp();
            }
            return ConditionsInfo;
        }
        /// <summary>
        /// 连接脚本字符串
        /// </summary>
        public string JoinClassString()
        {
            // For type 1 with conditions x and y, this gives "1", separator, "x", separator, "y".
            // A null condition adds nothing, since string concatenation treats null as empty.
            return OperateType.ToString() + AppEnvironment.SplitClassScript + ListConditions + AppEnvironment.SplitClassScript + EditConditions;
        }
    }
}
