/*
 * Validates and timestamps connector records before passing them to the data layer, and runs a
 * connector's generated script with values drawn from lists of hashes. CollectConnectorLists
 * parses the connector's connection string as JSON. It appends one top-level list to a together
 * list, and appends to a data list the entries whose name equals the requested type.
 * EvaluateFormula turns each of those entries into a script value through ConvertScriptValue.
 * Together entries become named instances and data entries become positional members. Callers own
 * both lists, which are appended to and never cleared here.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using DallaRen.Native;

namespace Services;

/// <summary>
/// 表示对系统连接器实体的业务核心逻辑处理器。
/// </summary>
internal class ConnectorService : QuanoTec.Sys.Service.BasicCoreBase<QuanoTec.Sys.Model.SysSetConnector, ConnectorService, DataAccess2.SetConnectorDal>
{
    internal override bool AddRecord(string lang, QuanoTec.Sys.Model.SysSetConnector entity, ref System.Text.StringBuilder errorMsg)
    {
        // The checks run left to right and `||` stops at the first failure, so a null entity never
        // reaches the SerialNo or Name reads, and nothing is written when any check fails.
        if (!InputValidator.RequireNotNull(lang, entity, Core2.ResourceKeys.aqol(), ref errorMsg) ||
            !InputValidator.RequireNonEmpty(lang, entity.SerialNo, Core2.ResourceKeys.aqom(), ref errorMsg) ||
            !InputValidator.RequireValue(lang, entity.Name, Core2.ResourceKeys.apyr(), ref errorMsg))
        {
            return false;
        }
        // The two timestamps come from separate DateTime.Now calls in local time, so they can
        // differ by a few ticks.
        entity.EditTime = System.DateTime.Now;
        entity.CreatedTime = System.DateTime.Now;
        // DALInstance is the data access object inherited from the generic base for
        // SetConnectorDal.
        return DALInstance.Add(entity, ref errorMsg);
    }

    /// <summary>
    /// 修改指定的数据库连接器实体。
    /// </summary>
    internal override bool UpdateRecord(string lang, QuanoTec.Sys.Model.SysSetConnector entity, ref System.Text.StringBuilder errorMsg)
    {
        // Uses the same three checks as AddRecord, in the same order, so an entity that can be
        // added can also be updated.
        if (!InputValidator.RequireNotNull(lang, entity, Core2.ResourceKeys.aqol(), ref errorMsg) ||
            !InputValidator.RequireNonEmpty(lang, entity.SerialNo, Core2.ResourceKeys.aqom(), ref errorMsg) ||
            !InputValidator.RequireValue(lang, entity.Name, Core2.ResourceKeys.apyr(), ref errorMsg))
        {
            return false;
        }
        // Only EditTime is refreshed, and CreatedTime keeps whatever value the entity already
        // carries.
        entity.EditTime = System.DateTime.Now;
        return DALInstance.Update(entity, ref errorMsg);
    }

    /// <summary>
    /// Builds a three-entry hash, appends it to hashList and returns the same hash so the caller
    /// can keep adding keys. hashList must not be null.
    /// </summary>
    internal static ZmHash BuildConnectorHash(ZmHashList hashList, string name, string type, string value)
    {
        var hash = new ZmHash();
        hash.Add(Core2.ResourceKeys.ajsv(), name);
        hash.Add(Core2.ResourceKeys.akni(), type);
        hash.Add(Core2.ResourceKeys.ahqd(), value);
        hashList.Add(hash);
        return hash;
    }

    /// <summary>
    /// Builds a generation context for the connector and generates its code into that context. It
    /// then runs the script unit with an initializer that receives a parser and a binding. Messages
    /// from both generation steps go into sb, and the script's result is returned as an object.
    /// </summary>
    internal static object EvaluateFormula(string lang, QuanoTec.Sys.Model.SysSetConnector conn, string tabVarName, ZmHashList together, ZmHashList data, ref System.Text.StringBuilder sb)
    {
        var genData = new QuanoTec.Sys.Core.LoadGenData();
        var dataCache = genData.CreateContext(lang, QuanoTec.Sys.GenCode.GenUIType.ZmCode, conn.Name, sb);
        genData.GenerateConnectorCode(dataCache, conn, sb);
        var labelTexts = dataCache.LabelTexts;
        QuanoTec.Sys.Formula.FormularForm.ScriptInitializer initializer;
        // The lambda captures conn, tabVarName, together and data. The lists are read only when
        // RunScriptUnit invokes it, not when it is created here.
        initializer = (parser, binding) =>
        {
            // The binding name is the connector name with a fixed suffix appended, and the binding
            // path is the table variable name passed in.
            var bindVar = conn.Name + Core2.ResourceKeys.alik();
            binding.Name = bindVar;
            binding.Path = tabVarName;
            binding.IsEnabled = false;
            // A null or empty together list leaves Instances unassigned rather than setting an
            // empty dictionary.
            if (together != null && together.Count > 0)
            {
                binding.Instances = new System.Collections.Generic.Dictionary<string, JsInstance>();
                foreach (var item in together)
                {
                    var varName = item.GetStringValue(Core2.ResourceKeys.ajsv());
                    var type = item.GetStringValue(Core2.ResourceKeys.akss());
                    var value = item.GetStringValue(Core2.ResourceKeys.aydk());
                    var jsObj = ConnectorService.ConvertScriptValue(parser.GetGlobal(), type, value);
                    // Dictionary.Add throws ArgumentException if two together entries carry the
                    // same variable name, so names must be unique.
                    binding.Instances.Add(varName, jsObj);
                }
            }
            if (data != null && data.Count > 0)
            {
                // Members keep the order of the data list, so argument position follows list
                // position. The name field of data entries is never read.
                var argList = new System.Collections.Generic.List<JsInstance>();
                foreach (var dat in data)
                {
                    var type = dat.GetStringValue(Core2.ResourceKeys.akss());
                    var value = dat.GetStringValue(Core2.ResourceKeys.aydk());
                    var jsObj = ConnectorService.ConvertScriptValue(parser.GetGlobal(), type, value);
                    argList.Add(jsObj);
                }
                binding.Members = argList.ToArray();
            }
        };
        return QuanoTec.Sys.Formula.FormularForm.RunScriptUnit(dataCache, labelTexts, initializer);
    }

    /// <summary>
    /// Maps a type tag to a script value. Several tags share each of int, long, double and boolean,
    /// and single tags select hash, message and hash list. A null tag or any other tag falls back
    /// to a string.
    /// </summary>
    internal static JsInstance ConvertScriptValue(IGlobal global, string type, string value)
    {
        if (type != null)
        {
            if (type == Core2.ResourceKeys.ahwb() || type == Core2.ResourceKeys.aibu() || type == Core2.ResourceKeys.ajad())
            {
                // Three tags share int. For example, "42" becomes an int instance of 42 and a null
                // value becomes 0, while "4.2" throws FormatException.
                return global.IntClass.CreateInstance(System.Convert.ToInt32(value));
            }
            if (type == Core2.ResourceKeys.ahwg() || type == Core2.ResourceKeys.ajbt() || type == Core2.ResourceKeys.aizk())
            {
                // Values beyond Int32 range need one of these tags. "3000000000" under an int tag
                // would throw OverflowException instead.
                return global.LongClass.CreateInstance(System.Convert.ToInt64(value));
            }
            if (type == Core2.ResourceKeys.ahvj())
            {
                return global.DoubleClass.CreateInstance(System.Convert.ToDouble(value));
            }
            if (type == Core2.ResourceKeys.aizj() || type == Core2.ResourceKeys.aksv())
            {
                // Convert.ToBoolean accepts "true" or "false" in any case, and null gives false.
                // Text such as "1" throws FormatException.
                return global.BooleanClass.CreateBoolean(System.Convert.ToBoolean(value));
            }
            if (type == Core2.ResourceKeys.ajbc())
            {
                // A null or empty value yields an empty hash without parsing. Whitespace-only text
                // is not empty, so it is trimmed and still handed to JsonToHash.
                var hashValue = new ZmHash();
                if (!string.IsNullOrEmpty(value))
                {
                    hashValue = JsonHelper.JsonToHash(value.Trim());
                }
                return App.Caching.HashScriptClass.WrapHash(global, hashValue);
            }
            if (type == Core2.ResourceKeys.aqon())
            {
                var msgHash = new ZmHash();
                if (!string.IsNullOrEmpty(value))
                {
                    msgHash = JsonHelper.JsonToHash(value.Trim());
                }
                // The message object is filled from the parsed hash, so an empty value produces a
                // message built from an empty hash.
                var msg = new ZmReturnMsg();
                msg.FromHashData(msgHash);
                return Annotations.MessageClass.GetMessage(global, msg);
            }
            if (type == Core2.ResourceKeys.ajaw())
            {
                // Same pattern as the hash case: empty input gives an empty list, and anything
                // else is trimmed and parsed as a JSON list.
                var hashListValue = new ZmHashList();
                if (!string.IsNullOrEmpty(value))
                {
                    hashListValue = JsonHelper.ParseHashList(value.Trim());
                }
                return App.Caching.HashListClass.WrapListIn(global, hashListValue);
            }
        }
        // Reached for a null tag or an unrecognised tag. The value is passed through unconverted
        // and may itself be null.
        return global.StringClass.CreateString(value);
    }

    /// <summary>
    /// 获取数据库管理器继承的 together 变量列表或 data 参数列表
    /// </summary>
    internal static void CollectConnectorLists(QuanoTec.Sys.Model.SysSetConnector conn, string type, ZmHashList together, ZmHashList data)
    {
        // The connection string holds JSON for connectors. A null or empty string adds nothing to
        // either list.
        string jsonKey = conn.GetConnectionString();
        if (string.IsNullOrEmpty(jsonKey))
        {
            return;
        }
        ZmHash connHash = JsonHelper.JsonToHash(jsonKey);
        ZmHashList togetherList = connHash.GetHashListValue(Core2.ResourceKeys.aqoo());
        // AddRange appends, so calling twice with the same lists duplicates every entry.
        together.AddRange(togetherList);

        // Every entry whose name equals type contributes, so several matches are concatenated in
        // list order. The string comparison is ordinal and case-sensitive.
        foreach (var item in connHash.GetHashListValue(Core2.ResourceKeys.aqop()))
        {
            var type1 = item.GetStringValue(Core2.ResourceKeys.ajsv());
            if (type1 == type)
            {
                ZmHashList dataList = item.GetHashListValue(Core2.ResourceKeys.alfd());
                data.AddRange(dataList);
            }
        }
    }
}
