/*
 * Builds form markup and JSON for Razor views from picklist data held as a two-row string array,
 * where row 0 carries option values and row 1 their labels; a single-row array serves as both.
 * Text such as "['A','B'],['1','2']" is parsed into that array by DataStringToArray. The select
 * builders turn the array into a plain HTML select, or into an el-select with el-option children
 * for Vue bindings. Other helpers serialize the same arrays, model lists or string lists to JSON
 * or a quoted array literal, while Raw writes straight into the owning view's output instead of
 * returning markup.
 */
using System;
using System.Collections.Generic;
using com.jalvanix.ixritec.appcom.common.framework;
using System.Dynamic;
using System.Net;
using QuanoTec.Sys;
using QuanoTec.Sys.Model;
using com.jalvanix.ixritec.appcom.common.util;

namespace QuanoTec.StartViews
{
	public class HtmlHelper
	{
		/// <summary>
		/// The view whose writer receives Raw output; it is assigned only in the constructor, which
		/// the view's own constructor calls with itself.
		/// </summary>
		private RazorViewBase _currentView;

		public HtmlHelper(RazorViewBase view)
		{
			_currentView = view;
		}

		/// <summary>
		/// Writes html unencoded into the view's current writer and returns this;
		/// RazorViewBase.Write(HtmlHelper) writes nothing, so using the call as an output
		/// expression emits the markup once.
		/// </summary>
		public HtmlHelper Raw(string html)
		{
			_currentView.WriteLiteral(html);
			return this;
		}

		public HtmlHelper Raw(object html)
		{
			// A null argument writes an empty string rather than throwing.
			_currentView.WriteLiteral(html?.ToString() ?? "");
			return this;
		}


		/// <summary>
		/// "add" and "update" each get a fixed word put before title; any other edit type,
		/// including null, gets a fixed word appended after title instead.
		/// </summary>
		public string MakeTitleByEditType(string edtype, string title)
		{
			if (edtype == "add")
			{
				return "创建" + title;
			}
			if (edtype == "update")
			{
				return "修改" + title;
			}
			return title + "详情";
		}

		/// <summary>
		/// Parses two bracketed, comma-separated lists into a 2×n array: "['A','B'],['1','2']" is
		/// trimmed to "'A','B'],['1','2'", split on ']' into "'A','B'" and ",['1','2'", and gives
		/// row 0 = A,B and row 1 = 1,2. Returns null when data is empty, has no '[' or lacks a
		/// second bracketed list.
		/// </summary>
		private string[,]? DataStringToArray(string data)
		{
			string[,] ary = null;
			if (!string.IsNullOrEmpty(data) && data.Contains("["))
			{
				// Trim(char) strips every leading or trailing occurrence, and the second
				// whitespace-and-bracket pass handles brackets separated by spaces, so "[
				// ['A'],['1'] ]" also ends as "'A'],['1'".
				string texts = data.Trim().Trim(']').Trim('[').Trim().Trim(']').Trim('[');
				string[] textLs = texts.Split(']');
				if (textLs.Length > 1 && textLs[1].Contains('['))
				{
					// Everything after the first '[' of the second piece is the second list;
					// quotes are removed but spaces around commas are kept, so "'A', 'B'" yields "
					// B".
					string values = textLs[1].Split('[')[1];
					string[] textLists = textLs[0].Replace("'", string.Empty).Replace("\"", string.Empty).Split(',');
					string[] valueLists = values.Replace("'", string.Empty).Replace("\"", string.Empty).Split(',');
					// The array width follows the first list, so the second list needs at least as
					// many entries.
					ary = new string[2, textLists.Length];
					for (int i = 0; i < textLists.Length; i++)
					{
						ary[0, i] = textLists[i];
						ary[1, i] = valueLists[i];
					}
				}
			}

			return ary;
		}

		/// <summary>
		/// Parses the bracketed text and renders it through the array overload; text that does not
		/// parse gives a select with no options.
		/// </summary>
		public HtmlString BsSelect(string id, string data, string? value = null, string? cls = null, string? onchange = null)
		{
			string[,] ary = DataStringToArray(data);
			return BsSelect(id, ary, value, cls, onchange);
		}

		/// <summary>
		/// Renders a select with the form-control class; id, cls, onchange and every option value
		/// and label are HTML-encoded, and the option whose row-0 value equals value (null compared
		/// as "") is marked selected.
		/// </summary>
		public HtmlString BsSelect(string id, string[,]? data, string? value = null, string? cls = null, string? onchange = null)
		{
			List<String> strs = new List<string>();
			strs.Add($"<select {(string.IsNullOrEmpty(id) ? "" : $" id='{WebUtility.HtmlEncode(id)}'")} class='form-control {WebUtility.HtmlEncode(cls)}'  {(string.IsNullOrEmpty(onchange) ? "" : $"onchange='{WebUtility.HtmlEncode(onchange)}'")}>");
			if (data != null)
			{
				int j = 1;
				// With a single-row array, row 0 serves as both value and label.
				if (data.GetLength(0) < 2) j = 0;
				int ra = data.GetLength(1);
				for (int i = 0; i < ra; i++)
				{
					strs.Add($"<option value='{WebUtility.HtmlEncode(data[0, i])}' {(data[0, i] == (value ?? "") ? "selected" : "")}>{WebUtility.HtmlEncode(data[j, i])}</option>");
				}
			}
			strs.Add("</select>");

			return new HtmlString(string.Join("", strs));
		}

		/// <summary>
		/// Parses the text and renders an el-select whose option values stay strings.
		/// </summary>
		public HtmlString ElSelect(string id, string data, String? model = null, string? cls = null, string? onchange = null,string attrValues="")
		{
			string[,] ary = DataStringToArray(data);
			return ElSelect(id, ary, model, cls, onchange,false, attrValues);
		}

		/// <summary>
		/// Same as ElSelect on text, but option values are bound as numbers.
		/// </summary>
		public HtmlString ElNumSelect(string id, string data, String? model = null, string? cls = null, string? onchange = null,string attrValues = "")
		{
			string[,] ary = DataStringToArray(data);
			return ElSelect(id, ary, model, cls, onchange, true, attrValues);
		}

		public HtmlString ElNumSelect(string id, string[,]? data, String? model = null, string? cls = null, string? onchange = null, string attrValues = "")
		{
			return ElSelect(id, data, model, cls, onchange, true, attrValues);
		}

		/// <summary>
		/// Renders an el-select bound by v-model to model; attrValues is inserted as given, without
		/// encoding, while the other inputs are encoded. When isNumber is set each option uses
		/// ":value", so Vue evaluates '1' as the number 1 instead of the string "1".
		/// </summary>
		public HtmlString ElSelect(string id, string[,]? data, String? model = null, string? cls = null, string? onchange = null,bool isNumber=false,string attrValues="")
		{
			List<String> strs = new List<string>();
			strs.Add($"<el-select v-model=\"{WebUtility.HtmlEncode(model)}\" {(string.IsNullOrEmpty(id) ? "" : $" id='{WebUtility.HtmlEncode(id)}'")} {attrValues} class='zm-form-select-control {WebUtility.HtmlEncode(cls)}'  {(string.IsNullOrEmpty(onchange) ? "" : $"v-on:change='{WebUtility.HtmlEncode(onchange)}'")}>");
			if (data != null)
			{
				int j = 1;
				if (data.GetLength(0) < 2) j = 0;
				int ra = data.GetLength(1);
				string valueBin = isNumber ? ":" : "";
				for (int i = 0; i < ra; i++)
				{
					strs.Add($"<el-option {valueBin}value='{WebUtility.HtmlEncode(data[0, i])}' label='{WebUtility.HtmlEncode(data[j, i])}' ></el-option>");
				}
			}
			strs.Add("</el-select>");

			return new HtmlString(string.Join("", strs));
		}

        /// <summary>
        /// Adds the filterable flag only; ElSelectFilterClear adds both filterable and clearable.
        /// </summary>
        public HtmlString ElSelectFilterable(string id, string[,]? data, String? model = null, string? cls = null, string? onchange = null,bool isNumber=false,string attrValues = "")
        {
			return ElSelect(true,false ,id, data, model, cls, onchange, isNumber, attrValues);
        }

        public HtmlString ElSelectFilterClear(string id, string[,]? data, String? model = null, string? cls = null, string? onchange = null, bool isNumber = false, string attrValues = "")
        {
            return ElSelect(true, true, id, data, model, cls, onchange, isNumber, attrValues);
        }

        /// <summary>
        /// Same markup as the plain ElSelect array overload, with the filterable and clearable
        /// flags inserted as bare attributes before attrValues.
        /// </summary>
        public HtmlString ElSelect(bool filterable, bool clearable, string id, string[,]? data, String? model = null, string? cls = null, string? onchange = null, bool isNumber = false, string attrValues = "")
        {
            List<String> strs = new List<string>();
            string filterClear = "";
			if (filterable) {
				filterClear += " filterable ";
			}
			if (clearable) {
				filterClear += " clearable ";
			}
            strs.Add($"<el-select v-model=\"{WebUtility.HtmlEncode(model)}\" {(string.IsNullOrEmpty(id) ? "" : $" id='{WebUtility.HtmlEncode(id)}'")} {filterClear} {attrValues} class='zm-form-select-control {WebUtility.HtmlEncode(cls)}'  {(string.IsNullOrEmpty(onchange) ? "" : $"v-on:change='{WebUtility.HtmlEncode(onchange)}'")}>");
            if (data != null)
            {
                int j = 1;
                if (data.GetLength(0) < 2) j = 0;
                int ra = data.GetLength(1);
                string valueBin = isNumber ? ":" : "";
                for (int i = 0; i < ra; i++)
                {
                    strs.Add($"<el-option {valueBin}value='{WebUtility.HtmlEncode(data[0, i])}' label='{WebUtility.HtmlEncode(data[j, i])}' ></el-option>");
                }
            }
            strs.Add("</el-select>");

            return new HtmlString(string.Join("", strs));
        }


        /// <summary>
        /// Serializes the picklist as a JSON list of objects with "value" and "label" keys through
        /// JsonHelper; null or empty input gives an empty list.
        /// </summary>
        public string GetDataValueLabelList(string[,]? data)
		{
			ZmHashList strs = new ZmHashList();
            if (data!=null && data.Length>0)
            {
                int j = 1;
                if (data.GetLength(0) < 2) j = 0;
                int ra = data.GetLength(1);
                for (int i = 0; i < ra; i++)
                {
                    ZmHash hout = new ZmHash();
					hout.Add("value",data[0,i]);
					hout.Add("label", data[j, i]);
                    strs.Add(hout);
                }
            }
			return JsonHelper.HashListToJson(strs);
        }

        public string GetDataValueLabelNumList(string[,]? data)
        {
            ZmHashList strs = new ZmHashList();
            if (data != null && data.Length > 0)
            {
                int j = 1;
                if (data.GetLength(0) < 2) j = 0;
                int ra = data.GetLength(1);
                for (int i = 0; i < ra; i++)
                {
                    ZmHash hout = new ZmHash();
                    // Values go through Convert.ToInt32, so a non-numeric entry throws
                    // FormatException and a null entry becomes 0.
                    hout.Add("value", Convert.ToInt32(data[0, i]));
                    hout.Add("label", data[j, i]);
                    strs.Add(hout);
                }
            }
            return JsonHelper.HashListToJson(strs);
        }

        /// <summary>
        /// The given value/label pair is added first, so it leads the list even when data is null
        /// or empty; picklist entries follow in order.
        /// </summary>
        public string GetDataValueLabelListWithAdd(string[,]? data,string value,string label)
        {
            ZmHashList strs = new ZmHashList();
			ZmHash hout = new ZmHash();
			hout.Add("value", value);
			hout.Add("label", label);
			strs.Add(hout);
            if (data != null && data.Length > 0)
            {
                int j = 1;
                if (data.GetLength(0) < 2) j = 0;
                int ra = data.GetLength(1);
                for (int i = 0; i < ra; i++)
                {
                    ZmHash hout3 = new ZmHash();
                    hout3.Add("value", data[0, i]);
                    hout3.Add("label", data[j, i]);
                    strs.Add(hout3);
                }
            }
            return JsonHelper.HashListToJson(strs);
        }


        /// <summary>
        /// Each model writes its own fields into a fresh ZmHash through writeToDataPublic, and the
        /// hashes are serialized in list order.
        /// </summary>
        public string GetModelListJson<T>(List<T>? dataList) where T : BasicModelBase
        {
            ZmHashList strs = new ZmHashList();
            if (dataList != null)
            {
                foreach (var model in dataList)
                {
					BasicModelBase tmodel = model;
					ZmHash hout = new ZmHash();
					tmodel.writeToDataPublic(hout);
					strs.Add(hout);
                }
            }
            return JsonHelper.HashListToJson(strs);
        }

        /// <summary>
        /// Serializes only row 0, the option values, as a JSON array.
        /// </summary>
        public string GetDataValueArray(string[,]? data)
        {
            List<String> strs = new List<string>();
            if (data != null)
            {
                int d = data.GetLength(0);
                int ra = data.GetLength(1);
                for (int i = 0; i < ra; i++)
                {
                    strs.Add(data[0, i]);
                }
            }
			return JsonHelper.ObjectToJson(strs);
        }

		/// <summary>
		/// Builds a literal such as ['a',''] from ["a", null]; items are wrapped in single quotes
		/// as they stand, and null or empty items become ''.
		/// </summary>
		public string GetDataListArray(List<string>? data)
		{
			List<String> strs = new List<string>();
			if (data != null)
			{
                foreach (var t in data)
                {
                    if (string.IsNullOrEmpty(t))
                    {
						strs.Add("''");
					}
					else {
						strs.Add("'" + t + "'");
					}
                }
			}
			return "[" + string.Join(',', strs) + "]";
		}

        /// <summary>
        /// 获取查询选择的第一个数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string GetSelectFirstKey(string[,]? data)
        {
            // Returns the first option value, or "" when data is null or either dimension is
            // empty.
            if (data != null)
            {
                int d = data.GetLength(0);
                if (d < 1) return "";
                int ra = data.GetLength(1);
                if (ra < 1) return "";
                return data[0, 0];
            }
            return "";
        }

        /// <summary>
        /// 从picklist中获取显示字符
        /// </summary>
        /// <param name="data"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetPickListDisplayText(string[,]? data,string key)
        {
            // Returns the label of the first entry whose row-0 value equals key by ordinal
            // comparison, or "" when none matches.
            if (data != null)
            {
                int j = 1;
                if (data.GetLength(0) < 2) j = 0;
                int d = data.GetLength(1);
                for (int i=0;i< d; i++)
                {
                    if (data[0,i]==key)
                    {
                        return data[j, i];
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// 当前用户支持NativeScript开发检查
        /// </summary>
        /// <param name="viewData"></param>
        /// <returns></returns>
        public bool SupportNativeScript(IDictionary<string,object>? viewData)
        {
			// Reads the SysGlobal stored under "configCurGlobal", as RazorRenderEngine.Test stores
			// it; a missing key or a value of another type gives false, otherwise the result is
			// whether NativeScriptType is positive.
			if (viewData.ContainsKey("configCurGlobal"))
			{
				SysGlobal? globalData=viewData["configCurGlobal"] as SysGlobal;
				if (globalData != null)
				{
                    return globalData.NativeScriptType>0;
                }
            }
            return false;
        }
    }

}
