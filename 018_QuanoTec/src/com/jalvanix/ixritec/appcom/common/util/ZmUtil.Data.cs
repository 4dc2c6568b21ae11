using System;
using System.Collections.Generic;
using System.Globalization;
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.framework;
using ResourceKeys = Core2.ResourceKeys;

namespace com.jalvanix.ixritec.appcom.common.util
{
    /// <summary>
    /// 数据工具: the app global key-value record (appLog), bill codes by rule and system parameter
    /// reads. Every value goes to the database as a parameter.
    /// </summary>
    public partial class ZmUtil
    {
        /// <summary>
        /// Reads or saves one record of the global table described by globalData (AppLogConfig.BuildHash):
        /// key goes to the parent column, dataKey to the name column, value to the value column, version
        /// to the serial column and defValue to the extra column. An existing record is returned as it
        /// stands, or updated first when allowUp is 1; a missing record is inserted. The stored value
        /// comes back as OtherData.
        /// </summary>
        public static ZmReturnMsg appLog(BaseProvider db, ZmHash globalData, string key, object dataKey, string value, string version, object defValue, int allowUp)
        {
            object enabled = globalData.GetVal(ResourceKeys.akhn());
            if (!(enabled is bool) || !(bool)enabled)
            {
                return ZmReturnMsg.ErrorMsg(ResourceKeys.AppLogDisabledMessage());
            }
            try
            {
                string table = globalData.GetStringValue(ResourceKeys.akhr());
                string parentCol = globalData.GetStringValue(ResourceKeys.akhy());
                string nameCol = globalData.GetStringValue(ResourceKeys.akhu());
                string valueCol = globalData.GetStringValue(ResourceKeys.akib());
                string snoCol = globalData.GetStringValue(ResourceKeys.akhz());
                string extraCol = globalData.GetStringValue(ResourceKeys.akhw());
                string stateCol = globalData.GetStringValue(ResourceKeys.akia());
                string keyCol = globalData.GetStringValue(ResourceKeys.akhs());

                ZmHash row = selectRow(db, table, logKeys(parentCol, key, nameCol, dataKey, snoCol, version));
                if (row.Count > 0 && allowUp != 1)
                {
                    return ZmReturnMsg.OkMsgOther(ResourceKeys.EmptyText(), toString(row.GetVal(valueCol)));
                }
                TalreViaParamList fields = new TalreViaParamList();
                addText(fields, valueCol, value);
                addText(fields, extraCol, toString(defValue));
                if (!string.IsNullOrEmpty(stateCol))
                {
                    fields.AddIntParam(stateCol, allowUp);
                }
                if (row.Count > 0)
                {
                    db.Update(table, fields, logKeys(parentCol, key, nameCol, dataKey, snoCol, version));
                }
                else
                {
                    fields.AddRange(logKeys(parentCol, key, nameCol, dataKey, snoCol, version));
                    // A text key column gets a new id; a numeric one is left to the database.
                    string keyType = globalData.GetStringValue(ResourceKeys.akht());
                    if (!string.IsNullOrEmpty(keyCol) && (keyType == nameof(QuanoTec.Sys.Model.DbCommonDataType.VARCHAR) || keyType == nameof(QuanoTec.Sys.Model.DbCommonDataType.CHAR)))
                    {
                        fields.AddStringParam(keyCol, Guid.NewGuid().ToString(), 50);
                    }
                    db.Insert(table, fields);
                }
                return ZmReturnMsg.OkMsgOther(ResourceKeys.EmptyText(), value);
            }
            catch (Exception ex)
            {
                return ZmReturnMsg.ErrorException(ex);
            }
        }

        /// <summary>
        /// Next code of a bill-code rule: the rule's prefix, today's date in the rule's date format
        /// and the next serial, left-padded with zeros to the rule's length. values is the app's
        /// bill-code data (LoadGenData.GetAppBillCodeData): the serial is kept per rule and date part
        /// in the detail table when one is set, else in the rule row itself.
        /// </summary>
        public static string genBillCode(string ruleCode, IModelData model, BaseProvider db, ZmHash values)
        {
            string ruleTable = values.GetStringValue(ResourceKeys.BillCodeTableKey());
            string snoTable = values.GetStringValue(ResourceKeys.BillCodeDetailTableKey());
            ZmHash rule = selectRow(db, ruleTable, ruleKeys(ruleCode, null));
            if (rule.Count == 0)
            {
                throw new Exception(ResourceKeys.BillCodeRuleNotFoundMessage() + ruleCode);
            }
            string prefix = toString(rule.GetVal(ResourceKeys.BillCodePrefixColumn()));
            string dateFormat = toString(rule.GetVal(ResourceKeys.BillCodeDateColumn()));
            int len = toInt(rule.GetVal(ResourceKeys.BillCodeLenColumn()));
            string datePart = string.IsNullOrEmpty(dateFormat) ? ResourceKeys.EmptyText() : dateNow().ToString(dateFormat, CultureInfo.InvariantCulture);
            long next;
            TalreViaParamList num = new TalreViaParamList();
            if (!string.IsNullOrEmpty(snoTable))
            {
                ZmHash sno = selectRow(db, snoTable, ruleKeys(ruleCode, datePart));
                next = sno.Count > 0 ? toLong(sno.GetVal(ResourceKeys.BillCodeNumColumn())) + 1 : 1;
                num.AddLongParam(ResourceKeys.BillCodeNumColumn(), next);
                if (sno.Count > 0)
                {
                    db.Update(snoTable, num, ruleKeys(ruleCode, datePart));
                }
                else
                {
                    num.AddRange(ruleKeys(ruleCode, datePart));
                    db.Insert(snoTable, num);
                }
            }
            else
            {
                next = toLong(rule.GetVal(ResourceKeys.BillCodeNumColumn())) + 1;
                num.AddLongParam(ResourceKeys.BillCodeNumColumn(), next);
                db.Update(ruleTable, num, ruleKeys(ruleCode, null));
            }
            return prefix + datePart + next.ToString(CultureInfo.InvariantCulture).PadLeft(len, '0');
        }

        /// <summary>
        /// The root (no project) system parameter row with this key; empty when none.
        /// </summary>
        public static ZmHash selectRootSysParamByKey(BaseProvider db, string key)
        {
            return selectSysParam(db, ResourceKeys.EmptyText(), null, key, null);
        }

        /// <summary>
        /// The root system parameters of one group, as parameter key to parameter value.
        /// </summary>
        public static ZmHash selectRootSysParamByGroup(BaseProvider db, string groupCode)
        {
            TalreViaParamList keys = paramKeys(ResourceKeys.EmptyText(), groupCode, null);
            ZmHashList rows = db.ExecHashListParams(db.SqlSelectWhere(ResourceKeys.SysParamTableName(), whereOf(db, keys), ResourceKeys.ajsi()), keys);
            ZmHash result = new ZmHash();
            foreach (ZmHash row in rows)
            {
                result[toString(row.GetVal(ResourceKeys.SysParamKeyColumn()))] = row.GetVal(ResourceKeys.SysParamValueColumn());
            }
            return result;
        }

        /// <summary>
        /// The first system parameter row matching the project, group and key given (null or empty
        /// group/key are not filtered) and the extra conditions; empty when none.
        /// </summary>
        public static ZmHash selectSysParam(BaseProvider db, string projCode, string groupCode, string paramKey, ZmQueryConditionList conditions)
        {
            TalreViaParamList keys = paramKeys(projCode, groupCode, paramKey);
            string where = whereOf(db, keys);
            string extra = db.BuilderQueryConditionListString(conditions);
            if (!string.IsNullOrEmpty(extra))
            {
                where += ResourceKeys.akgz() + extra;
            }
            return db.ExecHashParams(db.SqlSelectWhere(ResourceKeys.SysParamTableName(), where, ResourceKeys.ajsi()), keys);
        }

        private static TalreViaParamList paramKeys(string projCode, string groupCode, string paramKey)
        {
            TalreViaParamList keys = new TalreViaParamList();
            addText(keys, ResourceKeys.SysParamProjColumn(), projCode ?? ResourceKeys.EmptyText());
            if (!string.IsNullOrEmpty(groupCode))
            {
                addText(keys, ResourceKeys.SysParamGroupColumn(), groupCode);
            }
            if (!string.IsNullOrEmpty(paramKey))
            {
                addText(keys, ResourceKeys.SysParamKeyColumn(), paramKey);
            }
            return keys;
        }

        private static TalreViaParamList ruleKeys(string ruleCode, string datePart)
        {
            TalreViaParamList keys = new TalreViaParamList();
            addText(keys, ResourceKeys.BillCodeRuleColumn(), ruleCode);
            if (datePart != null)
            {
                addText(keys, ResourceKeys.BillCodeDateColumn(), datePart);
            }
            return keys;
        }

        private static TalreViaParamList logKeys(string parentCol, string key, string nameCol, object dataKey, string snoCol, string version)
        {
            TalreViaParamList keys = new TalreViaParamList();
            addText(keys, parentCol, key);
            addText(keys, nameCol, toString(dataKey));
            addText(keys, snoCol, version);
            return keys;
        }

        /// <summary>
        /// Adds a text parameter for a column; a column the table does not have (null or empty) is skipped.
        /// </summary>
        private static void addText(TalreViaParamList list, string column, string val)
        {
            if (!string.IsNullOrEmpty(column))
            {
                list.AddTextParam(column, val ?? ResourceKeys.EmptyText());
            }
        }

        private static string whereOf(BaseProvider db, TalreViaParamList keys)
        {
            List<string> wheres = new List<string>();
            foreach (TalreViaParam p in keys)
            {
                wheres.Add(p.ParamName + ResourceKeys.ahyg() + db.GetParameterTag().ToString() + p.ParamName);
            }
            return string.Join(ResourceKeys.akgz(), wheres);
        }

        private static ZmHash selectRow(BaseProvider db, string table, TalreViaParamList keys)
        {
            return db.ExecHashParams(db.SqlSelectWhere(table, whereOf(db, keys), ResourceKeys.ajsi()), keys);
        }
    }
}
