/*
 * Holds one sort entry as an XML-serialisable model: field name, title, direction, sort expression
 * and an attached form field. It also turns a comma-separated sort string into a list of such
 * entries. The three string properties pass through TextHelper.TrimOrNull on set, while the form
 * field and the direction are stored as given. ParseSortList fills only FieldName and Direction,
 * so Title, SortExpression and the form field stay unset until the caller fills them.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using QuanoTec.Util.Com;
using QuanoTec.Sys.Model;
using Storage;

namespace App.Localization
{
    /// <summary>
    /// 系统排序
    /// </summary>
    [XmlRoot("VISysSort")]
	internal class SortField : BasicModelBase
    {
        /// <summary>
        /// 排序域
        /// </summary>
        private SysSetFormField _Field;

        internal SysSetFormField GetFormField()
        {
            return _Field;
        }

        internal void SetFormField(SysSetFormField value)
        {
            _Field = value;
        }
        
        /// <summary>
        /// 目表编号
        /// </summary>
        private String _TableID;
        [XmlAttribute]
        internal String FieldName
        {
            get { return _TableID; }
            set { _TableID = TextHelper.TrimOrNull(value ); }
        }

        /// <summary>
        /// 栏位编号
        /// </summary>
        private String _ColumnID;
        [XmlAttribute]
        internal String Title
        {
            get { return _ColumnID; }
            set { _ColumnID = TextHelper.TrimOrNull(value ); }
        }

        /// <summary>
        /// 排序类型
        /// </summary>
        private SortType _SortType;
        [XmlAttribute]
        internal SortType Direction
        {
            get { return _SortType; }
            set { _SortType = value; }
        }

        /// <summary>
        /// 表别名
        /// </summary>
        private String _TableIDAlias;

        [XmlAttribute]
        internal String SortExpression
        {
            get { return _TableIDAlias; }
            set { _TableIDAlias = TextHelper.TrimOrNull(value);}
        }

        /// <summary>
        /// 将排序字符串转换为排序对象集合
        /// </summary>
        /// <param name="sortString"></param>
        /// <returns></returns>
        internal static List<SortField> ParseSortList(String sortString)
        {
            // Null, empty or all-whitespace input returns null rather than an empty list, so
            // callers must check for null before iterating.
            if (String.IsNullOrEmpty(sortString))
            {
                return null;
            }
            sortString = sortString.Trim();
            if (String.IsNullOrEmpty(sortString))
            {
                return null;
            }

            String[] strs = sortString.Split(',');

            List<SortField> sorts = new List<SortField>();
            foreach (String item in strs)
            {
                // Each item is split on single spaces, so "Name  x" yields an empty middle token;
                // only the first and last tokens are ever read.
                String[] itemStrs = item.Trim().Split(' ');
                SortField o = new SortField(
                    
                    );
                o.FieldName = itemStrs[0];
                // The last token decides the direction, so a one-word item is compared against
                // itself: "Name" is ASC unless that word, lower-cased, equals
                // PropConst.CONST_DESC. A trailing comma gives an extra item whose field name is
                // built from an empty string.
                if (itemStrs[itemStrs.Length - 1].Trim().ToLower() == PropConst.CONST_DESC)
                {
                    o.Direction = SortType.DESC;
                }
                else
                {
                    o.Direction = SortType.ASC;
                }
                sorts.Add(o);
            }
            return sorts;
        }
    }
}
