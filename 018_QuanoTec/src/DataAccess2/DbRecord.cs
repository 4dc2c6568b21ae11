/*
 * Holds one row of a parent/child/category/group/type table of code-and-name pairs, plus two
 * derived keys. FromDataRow copies ten string columns, looked up by names from ResourceKeys, into
 * the matching setters. BuildFullNames then joins the parent pair into FullKey and the child pair
 * into FullLabel, and AddIfAbsent files the record in a dictionary by FullKey. The calls must come
 * in that order, because FullKey stays null until BuildFullNames runs.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Data;
using QuanoTec.Util.Com;
using QuanoTec.Sys.Model;
using Core2;

namespace DataAccess2
{
    /// <summary>
    /// Plain holder of get/set method pairs with no validation; every field starts null.
    /// </summary>
    internal class DbRecord
    {
        private String _ParentCode;
        public String GetParentCode()
        {
            return _ParentCode;
        }

        public void SetParentCode(String value)
        {
            _ParentCode = value;
        }

        private String _ParentName;
        public String GetParentName()
        {
            return _ParentName;
        }

        public void SetParentName(String value)
        {
            _ParentName = value;
        }

        private String _ChildCode;
        public String GetChildCode()
        {
            return _ChildCode;
        }

        public void SetChildCode(String value)
        {
            _ChildCode = value;
        }

        private String _ChildName;
        public String GetChildName()
        {
            return _ChildName;
        }

        public void SetChildName(String value)
        {
            _ChildName = value;
        }

        private String _CategoryCode;
        public String GetCategoryCode()
        {
            return _CategoryCode;
        }

        public void SetCategoryCode(String value)
        {
            _CategoryCode = value;
        }

        private String _CategoryName;
        public String GetCategoryName()
        {
            return _CategoryName;
        }

        public void SetCategoryName(String value)
        {
            _CategoryName = value;
        }

        private String _GroupCode;
        public String GetGroupCode()
        {
            return _GroupCode;
        }

        public void SetGroupCode(String value)
        {
            _GroupCode = value;
        }

        private String _GroupName;
        public String GetGroupName()
        {
            return _GroupName;
        }

        public void SetGroupName(String value)
        {
            _GroupName = value;
        }

        private String _TypeCode;
        public String GetTypeCode()
        {
            return _TypeCode;
        }

        public void SetTypeCode(String value)
        {
            _TypeCode = value;
        }

        private String _TypeName;
        public String GetTypeName()
        {
            return _TypeName;
        }

        public void SetTypeName(String value)
        {
            _TypeName = value;
        }

        private String _FullKey;
        public String GetFullKey()
        {
            return _FullKey;
        }

        public void SetFullKey(String value)
        {
            _FullKey = value;
        }

        private String _FullLabel;
        public String GetFullLabel()
        {
            return _FullLabel;
        }

        public void SetFullLabel(String value)
        {
            _FullLabel = value;
        }

        /// <summary>
        /// String concatenation turns null parts into empty text, so both keys are non-null
        /// afterwards. For parent code "01" and name "Root", FullKey is "01", then
        /// PropConst.CONST_XG, then "Root". Category, group and type values are not part of either
        /// key.
        /// </summary>
        internal void BuildFullNames()
        {
            SetFullKey(GetParentCode() + PropConst.CONST_XG + GetParentName());
            SetFullLabel(GetChildCode() + PropConst.CONST_XG + GetChildName());
        }

        /// <summary>
        /// Each column value goes through DbUtil.GetRowStringValue. FullKey and FullLabel are left
        /// unset here.
        /// </summary>
        internal static DbRecord FromDataRow(DataRow d)
        {
            DbRecord o = new DbRecord();
            o.SetParentCode(DbUtil.GetRowStringValue(d, ResourceKeys.asqk()));
            o.SetParentName(DbUtil.GetRowStringValue(d, ResourceKeys.asql()));
            o.SetChildCode(DbUtil.GetRowStringValue(d, ResourceKeys.asqm()));
            o.SetChildName(DbUtil.GetRowStringValue(d, ResourceKeys.asqn()));
            o.SetCategoryCode(DbUtil.GetRowStringValue(d, ResourceKeys.asqo()));
            o.SetCategoryName(DbUtil.GetRowStringValue(d, ResourceKeys.asqp()));
            o.SetGroupCode(DbUtil.GetRowStringValue(d, ResourceKeys.asqq()));
            o.SetGroupName(DbUtil.GetRowStringValue(d, ResourceKeys.asqr()));
            o.SetTypeCode(DbUtil.GetRowStringValue(d, ResourceKeys.asqs()));
            o.SetTypeName(DbUtil.GetRowStringValue(d, ResourceKeys.asqt()));
            return o;
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="users"></param>
        internal void AddIfAbsent(Dictionary<String, DbRecord> users)
        {
            // The first record wins: a later record with the same FullKey is neither added nor
            // allowed to replace the stored one. Calling this before BuildFullNames passes a null
            // key, and Dictionary.ContainsKey throws ArgumentNullException on null.
            if (!users.ContainsKey(GetFullKey()))
            {
                users.Add(GetFullKey(), this);
            }
        }
    }
}
