/*
 * Razor extension methods that build select markup and JSON option lists from a two-row string
 * table. Row 0 holds the option values and row 1, when present, the labels; with a single row,
 * each helper uses the values as labels too. The string overloads first parse a bracketed literal
 * into that table through DataStringToArray, then call the array overloads. The ElSelect variants
 * all end in the full ElSelect, passing filterable and clearable flags. Values and labels are
 * HTML-encoded into the markup, while the JSON helpers serialise through JsonHelper.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Sys.Model;

namespace QuanoTec.WebStart.Helpers
{
    public static class HtmlHelperExt
    {
        /// <summary>
        /// Returns a fixed prefix plus the title for "add" and "update"; any other edit type, null
        /// included, gets the title followed by a fixed suffix.
        /// </summary>
        public static string MakeTitleByEditType(this IHtmlHelper helper, string edtype, string title) {
            if (edtype == "add") {
                return "创建" + title;
            }
            else if (edtype == "update") {
                return "修改" + title;
            }
            else {
                return title + "详情";
            }
        }

        /// <summary>
        /// Example: "[['1','2'],['A','B']]" trims to "'1','2'],['A','B'". Splitting on ']' gives
        /// "'1','2'" and ",['A','B'", and the text after '[' in the second part supplies the
        /// labels. With quotes removed this yields row 0 = {1,2} and row 1 = {A,B}. Null, empty,
        /// bracket-free input, or input with no second bracketed group, returns null.
        /// </summary>
        private static string[,]? DataStringToArray(string? data) {
            string[,]? arrData = null;
            if (!string.IsNullOrEmpty(data) && data.Contains("[")) {
                string[] arrTmp = data.Trim().Trim(']').Trim('[').Trim().Trim(']').Trim('[').Split(']');
                if (arrTmp.Length > 1 && arrTmp[1].Contains('[')) {
                    string strLabel = arrTmp[1].Split('[')[1];
                    string[] arrValue = arrTmp[0].Replace("'", string.Empty).Replace("\"", string.Empty).Split(',');
                    string[] arrLabel = strLabel.Replace("'", string.Empty).Replace("\"", string.Empty).Split(',');
                    // The column count follows the value list, so each value needs a label at the
                    // same position.
                    arrData = new string[2, arrValue.Length];
                    for (int i = 0; i < arrValue.Length; i++) {
                        arrData[0, i] = arrValue[i];
                        arrData[1, i] = arrLabel[i];
                    }
                }
            }
            return arrData;
        }

        /// <summary>
        /// Parses the string form and delegates; a null parse result renders an empty select.
        /// </summary>
        public static HtmlString BsSelect(this IHtmlHelper helper, string id, string? data, string? value = null, string ? cls = null, string? onchange = null) {
            string[,]? arrData = DataStringToArray(data);
            return BsSelect(helper, id, arrData, value, cls, onchange);
        }

        public static HtmlString BsSelect(this IHtmlHelper helper, string? id, string[,]? data, string? value = null, string? cls = null, string? onchange = null) {
            List<string> sbSelect = new List<string>();
            // The id and onchange attributes appear only when non-empty; cls is always encoded
            // into the class list after form-control.
            sbSelect.Add("<select " + (!string.IsNullOrEmpty(id) ? " id='" + WebUtility.HtmlEncode(id) + "'" : "") + " class='form-control " + WebUtility.HtmlEncode(cls) + "'  " + (!string.IsNullOrEmpty(onchange) ? "onchange='" + WebUtility.HtmlEncode(onchange) + "'" : "") + ">");
            if (data != null) {
                int index = 1;
                // A one-row table reuses the values as display text.
                if (data.GetLength(0) < 2) {
                    index = 0;
                }
                int iCount = data.GetLength(1);
                for (int i = 0; i < iCount; i++) {
                    // The selected option is the one whose raw value equals value exactly; a null
                    // value matches only empty-string entries.
                    sbSelect.Add("<option value='" + WebUtility.HtmlEncode(data[0, i]) + "' " + (data[0, i] == (value ?? "") ? "selected" : "") + ">" + WebUtility.HtmlEncode(data[index, i]) + "</option>");
                }
            }
            sbSelect.Add("</select>");
            return new HtmlString(string.Join("", sbSelect));
        }

        /// <summary>
        /// Parses like BsSelect and renders a select that is not numeric, filterable or clearable.
        /// </summary>
        public static HtmlString ElSelect(this IHtmlHelper helper, string? id, string data, string? model = null, string? cls = null, string? onchange = null, string attrValues = "") {
            string[,]? arrData = DataStringToArray(data);
            return ElSelect(helper, id, arrData, model, cls, onchange, false, attrValues);
        }
        /// <summary>
        /// Same as ElSelect, but option values are bound as numbers.
        /// </summary>
        public static HtmlString ElNumSelect(this IHtmlHelper helper, string? id, string data, string? model = null, string? cls = null, string? onchange = null, string attrValues = "") {
            string[,]? arrData = DataStringToArray(data);
            return ElSelect(helper, id, arrData, model, cls, onchange, true, attrValues);
        }
        public static HtmlString ElNumSelect(this IHtmlHelper helper, string? id, string[,]? data, string? model = null, string? cls = null, string? onchange = null, string attrValues = "") {
            return ElSelect(helper, id, data, model, cls, onchange, true, attrValues);
        }
        public static HtmlString ElSelect(this IHtmlHelper helper, string? id, string[,]? data, string? model = null, string? cls = null, string? onchange = null, bool isNumber = false, string attrValues = "") {
            return ElSelect(helper, false, false, id, data, model, cls, onchange, isNumber, attrValues);
        }
        /// <summary>
        /// Turns on search only; ElSelectFilterClear below turns on both search and clearing.
        /// </summary>
        public static HtmlString ElSelectFilterable(this IHtmlHelper helper, string? id, string[,]? data, string? model = null, string? cls = null, string? onchange = null, bool isNumber = false, string attrValues = "") {
            return ElSelect(helper, true, false, id, data, model, cls, onchange, isNumber, attrValues);
        }
        public static HtmlString ElSelectFilterClear(this IHtmlHelper helper, string? id, string[,]? data, string? model = null, string? cls = null, string? onchange = null, bool isNumber = false, string attrValues = "") {
            return ElSelect(helper, true, true, id, data, model, cls, onchange, isNumber, attrValues);
        }
        /// <summary>
        /// 使用Element选择
        /// </summary>
        /// <param name="helper"></param>
        /// <param name="filterable">是否启用搜索</param>
        /// <param name="clearable">是否启用清空</param>
        /// <param name="id"></param>
        /// <param name="data"></param>
        /// <param name="model">绑定model name</param>
        /// <param name="cls"></param>
        /// <param name="onchange"></param>
        /// <param name="isNumber"></param>
        /// <returns></returns>
        public static HtmlString ElSelect(this IHtmlHelper helper, bool filterable, bool clearable, string? id, string[,]? data, string? model = null, string? cls = null, string? onchange = null, bool isNumber = false, string attrValues = "") {
            List<string> sbSelect = new List<string>();
            string strOpts = "";//可选字段串
            if (filterable) {
                strOpts += " filterable ";
            }
            if (clearable) {
                strOpts += " clearable ";
            }
            // Builds a Vue el-select bound to model through v-model. attrValues is inserted as
            // given, the other attributes are HTML-encoded, and onchange becomes a v-on:change
            // handler.
            sbSelect.Add("<el-select v-model=\"" + WebUtility.HtmlEncode(model) + "\" " + (!string.IsNullOrEmpty(id) ? " id='" + WebUtility.HtmlEncode(id) + "'" : "") + " " + strOpts + " " + attrValues + " class='zm-form-select-control " + WebUtility.HtmlEncode(cls) + "'  " + (!string.IsNullOrEmpty(onchange) ? "v-on:change='" + WebUtility.HtmlEncode(onchange) + "'" : "") + ">");
            if (data != null) {
                int index = 1;
                if (data.GetLength(0) < 2) {
                    index = 0;
                }
                int iCount = data.GetLength(1);
                // With isNumber, the value attribute becomes :value, so Vue evaluates '1' as the
                // number 1 rather than as a string.
                string numStr = (isNumber ? ":" : "");
                for (int i = 0; i < iCount; i++) {
                    sbSelect.Add("<el-option "+ numStr + "value='" + WebUtility.HtmlEncode(data[0, i]) + "' label='" + WebUtility.HtmlEncode(data[index, i]) + "' ></el-option>");
                }
            }
            sbSelect.Add("</el-select>");
            return new HtmlString(string.Join("", sbSelect));
        }

        /// <summary>
        /// 取出Data里面的Value-Label列表，转换为Json字符串
        /// </summary>
        /// <param name="helper"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string GetDataValueLabelList(this IHtmlHelper helper, string[,]? data) {
            ZmHashList list = new ZmHashList();
            // Produces a JSON list of {value, label} objects; a null or empty table gives an empty
            // list.
            if (data != null && data.Length > 0) {
                int index = 1;
                if (data.GetLength(0) < 2) {
                    index = 0;
                }
                int iCount = data.GetLength(1);
                for (int i = 0; i < iCount; i++) {
                    ZmHash hash = new ZmHash();
                    hash.Add("value", data[0, i]);
                    hash.Add("label", data[index, i]);
                    list.Add(hash);
                }
            }
            return JsonHelper.HashListToJson(list);
        }
        /// <summary>
        /// 取出Data里面的Value-Label列表，转换为Json字符串
        /// </summary>
        /// <param name="helper"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string GetDataValueLabelNumList(this IHtmlHelper helper, string[,]? data) {
            ZmHashList list = new ZmHashList();
            if (data != null && data.Length > 0) {
                int index = 1;
                if (data.GetLength(0) < 2) {
                    index = 0;
                }
                int iCount = data.GetLength(1);
                for (int i = 0; i < iCount; i++) {
                    ZmHash hash = new ZmHash();
                    // Convert.ToInt32 turns "3" into 3 and a null value into 0, and throws
                    // FormatException on non-numeric text.
                    hash.Add("value", Convert.ToInt32(data[0, i]) );//elementui, 数字时，必须用number类型
                    hash.Add("label", data[index, i]);
                    list.Add(hash);
                }
            }
            return JsonHelper.HashListToJson(list);
        }

        public static string GetDataValueLabelListWithAdd(this IHtmlHelper helper, string[,]? data, string value, string label) {
            // The given value and label pair always comes first, so a table with two entries
            // yields three objects.
            ZmHashList list = new ZmHashList();
            ZmHash hash1 = new ZmHash();
            hash1.Add("value", value);
            hash1.Add("label", label);
            list.Add(hash1);
            if (data != null && data.Length > 0) {
                int index = 1;
                if (data.GetLength(0) < 2) {
                    index = 0;
                }
                int iCount = data.GetLength(1);
                for (int i = 0; i < iCount; i++) {
                    ZmHash hash = new ZmHash();
                    hash.Add("value", data[0, i]);
                    hash.Add("label", data[index, i]);
                    list.Add(hash);
                }
            }
            return JsonHelper.HashListToJson(list);
        }

        public static string GetModelListJson<T>(this IHtmlHelper helper, List<T> dataList) where T : BasicModelBase {
            ZmHashList list = new ZmHashList();
            if (dataList != null) {
                // Each model writes its public fields into a fresh ZmHash through
                // writeToDataPublic; a null list gives an empty JSON list.
                foreach (T one in dataList) {
                    BasicModelBase data = one;
                    ZmHash hash = new ZmHash();
                    data.writeToDataPublic(hash);
                    list.Add(hash);
                }
            }
            return JsonHelper.HashListToJson(list);
        }

        /// <summary>
        /// 取出Data里面的Value，转换为js数组
        /// </summary>
        /// <param name="helper"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string GetDataValueArray(this IHtmlHelper helper, string[,]? data) {
            List<string> list = new List<string>();
            if (data != null) {
                // Only row 0, the values, is collected; labels are ignored.
                int index = 0;
                int iCount = data.GetLength(1);
                for (int i = 0; i < iCount; i++) {
                    list.Add(data[index, i]);
                }
            }
            return JsonHelper.ObjectToJson(list);
        }
        /// <summary>
        /// 取出Data里面的Value，转换为js数组
        /// </summary>
        /// <param name="helper"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string GetDataListArray(this IHtmlHelper helper, List<string> data) {
            List<string> list = new List<string>();
            if (data != null) {
                foreach (string one in data) {
                    // Each item is wrapped in single quotes to form a JavaScript array literal,
                    // and null or empty items become ''; for example {"a", null} gives ['a',''].
                    if (string.IsNullOrEmpty(one)) {
                        list.Add("''");
                    }
                    else {
                        list.Add("\'" + one + "\'");
                    }
                }
            }
            return "[" + string.Join<string>(',', list) + "]";
        }
        /// <summary>
        /// 获取第一个选择数据
        /// </summary>
        /// <param name="helper"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string GetSelectFirstKey(this IHtmlHelper helper, string[,]? data) {
            if (data != null) {
                // Returns the first value in the table, or an empty string when the table is null
                // or has no rows.
                int rCount = data.GetLength(0);
                if (rCount < 1) {
                    return "";
                }
                if (rCount < 1) {
                    return "";
                }
                return data[0, 0];
            }
            return "";
        }

        public static string GetPickListDisplayText(this IHtmlHelper helper, string[,]? data, string key) {
            if (data != null) {
                int index = 1;
                if (data.GetLength(0) < 2) {
                    index = 0;
                }
                int iCount = data.GetLength(1);
                for (int i = 0; i < iCount; i++) {
                    // A linear search over row 0 with ordinal string equality returns the first
                    // match's label; an unmatched key gives an empty string.
                    if (data[0,i] == key) {
                        return data[index, i];
                    }
                }
            }
            return "";
        }

        public static bool SupportNativeScript(this IHtmlHelper helper, IDictionary<string, object?> viewData) {
            if (viewData.ContainsKey("configCurGlobal")) {
                object? oSys = viewData["configCurGlobal"];
                // A missing key, a null entry or an object of another type all give false; only a
                // SysGlobal whose NativeScriptType is above zero gives true.
                SysGlobal? sysGlobal = oSys as SysGlobal;
                if (sysGlobal != null) {
                    return (sysGlobal.NativeScriptType > 0);
                }
            }
            return false;
        }
    }

}
