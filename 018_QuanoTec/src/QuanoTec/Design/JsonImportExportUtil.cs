/*
 * Turns JSON text holding one object or an array of objects into a table definition. ImportJson
 * parses the rows and walks every key of every row. For each key it counts the rows that contain
 * it, collects the distinct non-empty text values, notes keys that had empty text, and records the
 * first numeric type seen. BuildColumns then turns those shared collections into columns.
 * ConfigureColumn normalizes each name, makes it unique, looks up an alias and settles the data
 * type. The finished table is serialized into the returned message.
 */
using System.Collections.Generic;

using com.jalvanix.ixritec.appcom.common.framework;

using com.jalvanix.ixritec.appcom.common.util;



namespace QuanoTec.Design

{

    using QuanoTec.Sys.Global;

    using QuanoTec.Sys.Core;

    using QuanoTec.Sys.Model;

    using QuanoTec.Util.Com;



    public class JsonImportExportUtil

    {

        /// <summary>
        /// Makes one column for each non-empty key in keyCounts. All the dictionaries passed in
        /// must come from the same pass over the same rows, because rowCount is compared with the
        /// per-key counts.
        /// </summary>
        private static void BuildColumns(SysSetTable table, ZmHash keyCounts, Dictionary<string, List<string>> keyValues, Dictionary<string, bool> emptyKeys, Dictionary<string, DbCommonDataType> keyTypes, int rowCount)

        {

            // Shared across every column of one call, so ConfigureColumn can detect name
            // collisions between keys that normalize to the same identifier.
            List<string> usedNames = new List<string>();

            foreach (var key in keyCounts.Keys)

            {

                var columnName = key;

                int count = keyCounts.GetIntValue(key);

                if (!string.IsNullOrEmpty(columnName))

                {

                    // A key counted only through skipped nested objects has no entry in keyValues
                    // and gets an empty list here.
                    List<string> values = new List<string>();

                    if (keyValues.ContainsKey(key))

                    {

                        values = keyValues[key];

                    }



                    bool nullable = false;

                    if (emptyKeys.ContainsKey(key))

                    {

                        nullable = true;

                    }



                    // A key missing from some rows is nullable. For example, with rowCount 3 and
                    // the key seen in 2 rows, 2 < 3 marks the column nullable.
                    if (!nullable && count < rowCount)

                    { 

                        nullable = true;

                    }



                    SysSetColumn column = new SysSetColumn();

                    // VARCHAR is the fallback, and it makes ConfigureColumn infer the type from
                    // the collected values instead.
                    DbCommonDataType dataType = DbCommonDataType.VARCHAR;

                    if (keyTypes.ContainsKey(key))

                    {

                        dataType = keyTypes[key];

                    }



                    ConfigureColumn(column, columnName, values, usedNames, nullable, dataType);

                    table.ColumnList.Add(column);

                }

            }

        }



        /// <summary>
        /// Builds a static pick list named and aliased after the column, with one item per option.
        /// Item values and row numbers are twice the option's index: three options give 0, 2 and 4.
        /// </summary>
        private static void AddPickList(SysSetTable table, SysSetColumn column, List<string> options)

        {

            SysPickList pickList = new SysPickList();

            pickList.Name = column.Name;

            pickList.Alias = column.Alias;

            pickList.PickListType = PickListType.Static;

            int index = 0;

            foreach (var option in options)

            {

                SysPickListConst item = new SysPickListConst()

                {

                    Name = option,

                    Value = (2 * index).ToString()

                };



                item.SetChangeType(DataChangeType.create);

                item.ItemNote = Core2.ResourceKeys.aljy();

                item.ItemCode = Core2.ResourceKeys.ahpr();

                item.ItemLabel = Core2.ResourceKeys.ahpr();

                item.IsEnabled = true;

                item.RowNo = 2 * index;



                pickList.constItems.Add(item);

                index++;

            }



            table.PagePickList.Add(pickList);

        }



        /// <summary>
        /// Normalizes the name by trimming spaces and underscores, camel-casing it, making it a
        /// safe identifier, then applying the column-name replacement.
        /// </summary>
        private static void ConfigureColumn(SysSetColumn column, string name, List<string> values, List<string> usedNames, bool nullable, DbCommonDataType dataType)

        {

            name = name.Trim().Trim('_');

            name = Utilities.CaseConverter.ToCamelCase(name);

            name = SysSetDatabase.ToSafeIdentifier(name);

            name = SysSetDatabase.replaceColumnName(name);

            // Appends the resource suffix until the name is unused, so a second key normalizing to
            // the same name gets one suffix, a third gets two. Uniqueness is checked before
            // UpperFirstLetter, so usedNames holds the lower-first forms.
            for (; usedNames.Contains(name); name += Core2.ResourceKeys.aqbx())

            {

            }

            usedNames.Add(name);

            column.Name = Utilities.CaseConverter.UpperFirstLetter(name);

            var alias = column.Name;

            // The alias comes from the first matching row of the lookup table, keyed by the final
            // column name. It falls back to the column name when nothing matches.
            var aliasTable = LoadGenData.SelectTableByKey(Core2.ResourceKeys.aqyr(), Core2.ResourceKeys.ajsv(), column.Name);

            if (aliasTable.Rows.Count > 0)

            {

                alias = DbUtil.GetRowStringValue(aliasTable.Rows[0], Core2.ResourceKeys.apls());

            }



            column.Alias = alias;

            column.SupportNullCode = nullable ? 1 : 0;

            // A type taken from a JSON number wins over inference. NUMERIC is always given
            // precision 9 and scale 2.
            if (dataType != DbCommonDataType.VARCHAR)

            {

                if (dataType == DbCommonDataType.NUMERIC)

                {

                    column.DataType = DbCommonDataType.NUMERIC;

                    column.Precision = 9;

                    column.Scale = 2;

                }

                else

                {

                    column.DataType = dataType;

                }

            }

            else

            {

                // Inference sees the normalized name before upper-casing, plus the distinct
                // non-empty values gathered in ImportJson.
                SysSetColumn.InferDataTypeFromValuesAlt(column, name, values);

            }



            // Key type and property type must be set before the editor kind is derived from them
            // together with the final data type.
            column.KeyType = 0;

            column.PropType = EntityPropType.Single;

            column.SetExtraText(SysSetColumn.GetEditorKindName(column.PropType, column.KeyType, column.DataType));

        }



        /// <summary>
        /// Returns an error message for null or empty input, or for input lacking the resource
        /// marker. Trimmed text that matches neither the array wrapper nor the object wrapper
        /// yields zero rows, and so a table with no columns.
        /// </summary>
        internal static ZmReturnMsg ImportJson(string json, string option)

        {

            var result = ZmReturnMsg.OkMsg();

            if (string.IsNullOrEmpty(json) || !json.Contains(Core2.ResourceKeys.aiyn()))

            {

                return ZmReturnMsg.ErrorMsg(Core2.ResourceKeys.awwf());

            }



            json = json.Trim();

            ZmHashList rows = new ZmHashList();

            // An array is parsed as a list of rows. A single object becomes a one-row list, so the
            // loop below handles both alike.
            if (json.StartsWith(Core2.ResourceKeys.ajzs()) && json.EndsWith(Core2.ResourceKeys.apxo()))

            {

                rows = JsonHelper.ParseHashList(json);

            }

            else if (json.StartsWith(Core2.ResourceKeys.aiyn()) && json.EndsWith(Core2.ResourceKeys.ahoy()))

            {

                ZmHash single = JsonHelper.JsonToHash(json);

                rows.Add(single);

            }



            ZmHash keyCounts = new ZmHash();

            Dictionary<string, List<string>> keyValues = new Dictionary<string, List<string>>();

            Dictionary<string, bool> emptyKeys = new Dictionary<string, bool>();

            Dictionary<string, DbCommonDataType> keyTypes = new Dictionary<string, DbCommonDataType>();

            int rowCount = 0;

            foreach (ZmHash row in rows)

            {

                rowCount++;

                foreach (var key in row.Keys)

                {

                    // keyCounts ends up holding the number of rows containing each key.
                    // BuildColumns uses it for nullability.
                    if (!keyCounts.ContainsKey(key))

                    {

                        keyCounts.Add(key, 1);

                    }

                    else

                    {

                        int count = keyCounts.GetIntValue(key);

                        count++;

                        keyCounts.SetValue(key, count);

                    }



                    var dataType = DbCommonDataType.VARCHAR;

                    object value = row.GetVal(key);

                    var valueType = value.GetType();

                    var text = Core2.ResourceKeys.ahpr();

                    // Only double, float, decimal, int and long record a type. Bool and other
                    // primitives leave keyTypes untouched and are inferred from text later.
                    if (valueType.IsPrimitive || valueType == typeof(string))

                    {

                        if (valueType == typeof(double) || valueType == typeof(float) || valueType == typeof(decimal))

                        {

                            dataType = DbCommonDataType.NUMERIC;

                            // AddDataType keeps the first type seen, so a key that is an int in
                            // row 1 and a double in row 2 stays INT.
                            AddDataType(keyTypes, key, dataType);

                        }

                        else if (valueType == typeof(int))

                        {

                            dataType = DbCommonDataType.INT;

                            AddDataType(keyTypes, key, dataType);

                        }

                        else if (valueType == typeof(long))

                        {

                            dataType = DbCommonDataType.BIGINT;

                            AddDataType(keyTypes, key, dataType);

                        }



                        text = row.GetStringValue(key);

                    }

                    else if (valueType == typeof(ZmHash))

                    {

                        // Nested objects contribute text only under the two specific keys, and
                        // only when they hold the sub-key. Otherwise the value is skipped, though
                        // the key has already been counted above.
                        var found = false;

                        if (key == Core2.ResourceKeys.awwg() || key == Core2.ResourceKeys.ajwg())

                        {

                            var nested = value as ZmHash;

                            if (nested != null && nested.ContainsKey(Core2.ResourceKeys.awwh()))

                            {

                                text = nested.GetStringValue(Core2.ResourceKeys.awwh());

                                found = true;

                            }

                        }



                        if (!found)

                        {

                            continue;

                        }

                    }



                    // Keeps only distinct non-empty values. Empty text marks the key in emptyKeys
                    // once, which makes its column nullable.
                    if (keyValues.ContainsKey(key))

                    {

                        List<string> existing = keyValues[key];

                        if (!string.IsNullOrEmpty(text))

                        {

                            if (!existing.Contains(text))

                            {

                                existing.Add(text);

                            }

                        }

                        else if (!emptyKeys.ContainsKey(key))

                        {

                            emptyKeys.Add(key, true);

                        }

                    }

                    else

                    {

                        // The list is stored even when empty so that later rows for this key
                        // append to the same entry.
                        List<string> values = new List<string>();

                        if (!string.IsNullOrEmpty(text))

                        {

                            values.Add(text);

                        }

                        else if (!emptyKeys.ContainsKey(key))

                        {

                            emptyKeys.Add(key, true);

                        }



                        keyValues.Add(key, values);

                    }

                }

            }



            // The column list is serialized into tableData, which is returned under a resource key
            // together with the integer 1.
            SysSetTable table = new SysSetTable();

            BuildColumns(table, keyCounts, keyValues, emptyKeys, keyTypes, rowCount);

            ZmHash tableData = new ZmHash();

            table.WriteData(tableData);

            result.Add(Core2.ResourceKeys.akeq(), tableData);

            result.Add(Core2.ResourceKeys.alhr(), 1);

            return result;

        }



        /// <summary>
        /// First-wins: later calls for an already typed key are ignored.
        /// </summary>
        private static void AddDataType(Dictionary<string, DbCommonDataType> keyTypes, string key, DbCommonDataType dataType)

        {

            if (!keyTypes.ContainsKey(key))

            {

                keyTypes.Add(key, dataType);

            }

        }



        /// <summary>
        /// Reads a UTF-8 file under the wwwroot path and imports it. It then serializes the result
        /// and discards the length. Exceptions from reading or parsing propagate to the caller.
        /// </summary>
        internal static void ValidateImportFile()

        {

            var result = ImportJson(System.IO.File.ReadAllText(System.IO.Path.Combine(AppEnvironment.WwwrootPath, Core2.ResourceKeys.awwi(), Core2.ResourceKeys.awwj()), System.Text.Encoding.UTF8), Core2.ResourceKeys.awwk());

            _ = JsonHelper.HashToJson(result).Length;

        }

    }

}
