/*
 * Turns one item of a user-defined calculated column into script fragments added to a list of
 * strings. A caller walks the items in order, passing the same list and the same iskeeporder flag
 * by reference to AppendCalcParts for each one. Operator items go through GetOperatorScriptList:
 * firstitem true picks a numeric operator, false a string joining operator. Constant, field and
 * missing-field items add their own text. The parenthesised Add and Subtract operators set the
 * flag, so an opening token wraps the previous operand and a closing token follows the next one.
 */
using System.Collections.Generic;
using Core2;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 客户自定义列计算值实体类
    /// </summary>
    public class CustomColCalcValueModel
    {
        #region ==属性==
        /// <summary>
        /// 项目类型
        /// </summary>
        public ColumnCalcItemType ItemType { get; set; }

        /// <summary>
        /// 项目列名
        /// </summary>
        public SysSetColumn ItemColumn { get; set; }

        /// <summary>
        /// 项目运算符
        /// </summary>
        public int ItemOperator { get; set; }

        /// <summary>
        /// 项目常量
        /// </summary>
        public string ItemConstant { get; set; }
        #endregion

        #region ==函数==
        /// <summary>
        /// 获取脚本
        /// </summary>
        /// <param name="strlst"></param>
        /// <param name="col"></param>
        /// <param name="firstitem"></param>
        /// <param name="tbalias"></param>
        /// <param name="usealias"></param>
        /// <param name="iskeeporder"></param>
        internal void AppendCalcParts(List<string> strlst, SysSetColumn col, bool firstitem, string tbalias, bool usealias, ref bool iskeeporder)
        {
            // qm wraps constants and, written twice with nothing between, stands for a missing
            // field when firstitem is false.
            string qm = ResourceKeys.aiww();
            if (this.ItemType == ColumnCalcItemType.Operator)
            {
                // Operator items return here, so the closing token at the end never follows an
                // operator; it only follows an operand.
                GetOperatorScriptList(strlst, firstitem, usealias, ref iskeeporder, ItemOperator);
                return;
            }
            if (this.ItemType == ColumnCalcItemType.Constant)
            {
                // firstitem true leaves the constant bare; false wraps it, so constant 5 gives qm
                // + "5" + qm.
                if (firstitem)
                {
                    strlst.Add(ItemConstant);
                }
                else
                {
                    strlst.Add(qm + ItemConstant + qm);
                }
            }
            else if (this.ItemType == ColumnCalcItemType.Field)
            {
                // ItemColumn must be set for Field items, since its Name is read on both branches.
                if (usealias)
                {
                    strlst.Add(ResourceKeys.asqf() + tbalias + ItemColumn.Name + ResourceKeys.apqo());
                }
                else
                {
                    strlst.Add(tbalias + ResourceKeys.aige() + ItemColumn.Name);
                }
            }
            else if (ItemType == ColumnCalcItemType.NotFoundField)
            {
                if (firstitem)
                {
                    strlst.Add(ResourceKeys.akfx());
                }
                else
                {
                    strlst.Add(qm + qm);
                }
            }
            // The flag is still true from a preceding parenthesised operator, so the closing token
            // lands right after this operand.
            if (iskeeporder)
            {
                string s = ResourceKeys.aixb();
                strlst.Add(s);
            }
        }

        /// <summary>
        /// 获取运算符脚本列表
        /// </summary>
        /// <param name="strlst"></param>
        /// <param name="firstitem"></param>
        /// <param name="iskeeporder"></param>
        /// <param name="oppar"></param>
        private void GetOperatorScriptList(List<string> strlst, bool firstitem, bool usealias, ref bool iskeeporder, int oppar)
        {
            if (firstitem)
            {
                // Reads ItemOperator as a ColumnOperatorType and clears the flag first, so only
                // this operator decides whether bracketing starts.
                ColumnOperatorType op = (ColumnOperatorType)oppar;
                iskeeporder = false;
                string str = GetScriptOpType(op, ref iskeeporder);
                if (iskeeporder)
                {
                    string s = ResourceKeys.aiwz();
                    // Puts the opening token before the fragment that is already last, the left
                    // operand: [a] with AddParentheses becomes [open, a, op]. With an empty list
                    // the index would be -1 and Insert throws.
                    strlst.Insert(strlst.Count - 1, s);
                }
                strlst.Add(str);
            }
            else
            {
                // The same int is read as a ColumnStringOperatorType, and iskeeporder is left as
                // it was.
                ColumnStringOperatorType op = (ColumnStringOperatorType)oppar;
                string str = GetScriptOpStrType(op);
                strlst.Add(str);
            }
        }

        /// <summary>
        /// Only the two parenthesised variants set iskeeporder, and they reuse the Add and Subtract
        /// tokens. Unknown values fall back to the Add token.
        /// </summary>
        private string GetScriptOpType(ColumnOperatorType op, ref bool iskeeporder)
        {
            switch (op)
            {
                case ColumnOperatorType.Add:
                    return ResourceKeys.aiwx();
                case ColumnOperatorType.Subtract:
                    return ResourceKeys.ahpo();
                case ColumnOperatorType.Multiply:
                    return ResourceKeys.ajsi();
                case ColumnOperatorType.Divide:
                    return ResourceKeys.ajsh();
                case ColumnOperatorType.Model:
                    return ResourceKeys.ajul();
                case ColumnOperatorType.AddParentheses:
                    iskeeporder = true;
                    return ResourceKeys.aiwx();
                case ColumnOperatorType.SubtractParentheses:
                    iskeeporder = true;
                    return ResourceKeys.ahpo();
                default:
                    return ResourceKeys.aiwx();
            }
        }

        /// <summary>
        /// Concat and unknown values both return the same token that numeric Add uses.
        /// </summary>
        private string GetScriptOpStrType(ColumnStringOperatorType op)
        {
            switch (op)
            {
                case ColumnStringOperatorType.Concat:
                    return ResourceKeys.aiwx();
                case ColumnStringOperatorType.Comma:
                    return ResourceKeys.asqg();
                case ColumnStringOperatorType.Underline:
                    return ResourceKeys.asqh();
                case ColumnStringOperatorType.Strike:
                    return ResourceKeys.asqi();
                case ColumnStringOperatorType.Wrapped:
                    return ResourceKeys.asqj();
                default:
                    return ResourceKeys.aiwx();
            }
        }
        #endregion
    }
}
