/*
 * Writes one HTML fragment with no layout. The fragment holds a script that defines and registers
 * a Vue component named "filter-search", followed by the CSS for its classes. The component reads
 * its filter fields from the page's query string when it mounts. On search, it merges the fields
 * back into the current URL and navigates there. That reload is how the chosen filters reach the
 * server and survive into the next page.
 */
using System;
using System.Threading.Tasks;
using QuanoTec.Toolkit;

#pragma warning disable 1591

namespace QuanoTec.StartViews
{
	#line hidden
	/// <summary>
	/// The view's model is dynamic, but the output never reads it; every byte written is fixed
	/// text.
	/// </summary>
	public class Shared_FilterSearch : RazorViewBase<dynamic>
	{
		#pragma warning disable 1998
		/// <summary>
		/// Runs synchronously despite being async: the body only sets Layout and writes literals,
		/// with nothing awaited.
		/// </summary>
		public override async Task ExecuteAsync()
		{
#nullable restore
#line 1 "Views\Shared\_FilterSearch.cshtml"
  
    // With no layout, the fragment can be included inside another page without wrapping it in a
    // second page shell.
    Layout = null;

#line default
#line hidden
#nullable disable

			// The props let the host page decide whether the mtype and stype selects count in a
			// search, and supply their labels and options. The data holds the user's current
			// choices. stime starts at "0", the first of five fixed time options, so a search
			// always sends some stime value.
			WriteLiteral("\r\n<script type=\"text/javascript\">\r\n\r\n\tfunction createFilterSearch() { \r\n\r\n\tvar filterSearch = {\r\n\t\tprops: {\r\n\t\t\t\thasmtype:{ \r\n\t\t\t\t\ttype: Boolean,\r\n\t\t\t\t\tdefault:false\r\n\t\t\t\t},\r\n\t\t\t\tmtypetxt: {\r\n\t\t\t\t\ttype: String,\r\n\t\t\t\t\tdefault: \"\"\r\n\t\t\t\t},\r\n\t\t\t\tmtypeoptions: {\r\n\t\t\t\t\ttype: Array, \r\n\t\t\t\t\tdefault:[]\r\n\t\t\t\t},\r\n\t\t\t\tpkgoptions: {\r\n\t\t\t\t\ttype: Array,\r\n\t\t\t\t\tdefault: []\r\n\t\t\t\t},\r\n\t\t\t\thasstype: {\r\n\t\t\t\t\ttype: Boolean,\r\n\t\t\t\t\tdefault: false\r\n\t\t\t\t},\r\n\t\t\t\tstypetxt: {\r\n\t\t\t\t\ttype: String,\r\n\t\t\t\t\tdefault: \"\"\r\n\t\t\t\t},\r\n\t\t\t\tstypeoptions: {\r\n\t\t\t\t\ttype: Array,\r\n\t\t\t\t\tdefault: []\r\n\t\t\t\t},\r\n\t\t\t\thasstime: {\r\n\t\t\t\t\ttype: Boolean,\r\n\t\t\t\t\tdefault: false\r\n\t\t\t\t}\r\n\t\t\t},\r\n\t\t\tdata() {\r\n\t\t\t\treturn {\r\n\t\t\t\tsearchtxt: \"\",\r\n\t\t\t\tmtype: '',\r\n\t\t\t\t\tpkg: '',\r\n\t\t\t\tstimeoptions: [{\r\n\t\t\t\t\tvalue: '0',\r\n\t\t\t\t\tlabel: '全部'\r\n\t\t\t\t}, {\r\n\t\t\t\t\tvalue: '1',\r\n\t\t\t\t\tlabel: '今天'\r\n\t\t\t\t}, {\r\n\t\t\t\t\tvalue: '2',\r\n\t\t\t\t\tlabel: '近一周'\r\n\t\t\t\t}, {\r\n\t\t\t\t\tvalue: '6',\r\n\t\t\t\t\tlabel: '近一月'\r\n\t\t\t\t}, {\r\n\t\t\t\t\tvalue: '9',\r\n\t\t\t\t\tlabel: '近一年'\r\n\t\t\t\t}],\r\n\t\t\t\tstime:\"0\",\r\n\t\t\t\tstype: ''\r\n\t\t\t\t}\r\n\t\t\t},\r\n\t\t\twatch: ");
			// mounted only runs the parse when location.search is at least two characters, such as
			// "?a". Each pair is split on "=", so a value that itself contains "=" keeps only the
			// part before the second "=". Only searchtxt is URI-decoded. The other fields keep
			// their encoded form, matching how doSearch writes them. Enter in the text box calls
			// the same searchtxtEnter path as the button.
			WriteLiteral("{\r\n\t\t\tsearchtxt: function (val) {\r\n\t\t\t\tconsole.log(val);\r\n\t\t\t\t}\r\n\t\t\t},\r\n\t\tmounted() {\r\n\t\t\tvar that = this;\r\n\t\t\tvar query = window.location.search;\r\n\t\t\tif ((!query) || query.length < 2) {\r\n\t\t\t\treturn;\r\n\t\t\t}\r\n\t\t\tquery = query.substring(1);\r\n\t\t\tif (query && query != \"\") {\r\n\t\t\t\tvar vars = query.split(\"&\");\r\n\t\t\t\tfor (var i = 0; i < vars.length; i++) {\r\n\t\t\t\t\tvar pair = vars[i].split(\"=\");\r\n\t\t\t\t\tif (pair[0] == \"searchtxt\") {\r\n\t\t\t\t\t\t\tthat.searchtxt = decodeURIComponent( pair[1]);\r\n\t\t\t\t\t}\r\n\t\t\t\t\telse if (pair[0] == \"stime\") {\r\n\t\t\t\t\t\tif (pair[0] && pair[0] != \"0\") {\r\n\t\t\t\t\t\t\tthat.stime = pair[1];\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t}\r\n\t\t\t\t\telse if (pair[0] == \"mtype\") {\r\n\t\t\t\t\t\tthat.mtype = pair[1];\r\n\t\t\t\t\t}\r\n\t\t\t\t\telse if (pair[0] == \"stype\") {\r\n\t\t\t\t\t\tthat.stype = pair[1];\r\n\t\t\t\t\t}\r\n\t\t\t\t\t\telse if (pair[0] == \"pkg\") {\r\n\t\t\t\t\t\t\tthat.pkg = pair[1];\r\n\t\t\t\t\t\t}\r\n\t\t\t\t}\r\n\t\t\t}\r\n\t\t},\r\n\t\t\ttemplate: '\\\r\n\t\t\t\t\t\t <div class=\"filter-box\">\\\r\n\t\t <div class=\"filter-search-item\">\\\r\n\t\t\t <el-input class=\"filter-search-txt\" placeholder=\"请输入内容\" size=\"mini\"\\\r\n\t\t\t\t\t\t\t   p");
			// Every select binds to a data field through v-model. The option lists come from
			// props, except the time list, which comes from data.
			WriteLiteral("refix-icon=\"el-icon-search\" v-on:keydown.enter.native=\"searchtxtEnter\" \\\r\n\t\t\t\t\t   v-model=\"searchtxt\">\\\r\n\t\t\t </el-input>\\\r\n\t\t </div>\\\r\n\t\t <div class=\"filter-search-item\">\\\r\n\t\t\t\t <span class=\"filter-search-label\">{{mtypetxt}}:</span>\\\r\n\t\t\t <el-select class=\"filter-search-select\" v-model=\"mtype\" placeholder=\"请选择\" size=\"mini\">\\\r\n\t\t\t\t\t <el-option v-for=\"item in mtypeoptions\"\\\r\n\t\t\t\t\t\t\t:key=\"item.value\"\\\r\n\t\t\t\t\t\t\t:label=\"item.label\"\\\r\n\t\t\t\t\t\t\t:value=\"item.value\">\\\r\n\t\t\t\t </el-option>\\\r\n\t\t\t </el-select>\\\r\n\t\t </div>\\\r\n\t\t <div class=\"filter-search-item\">\\\r\n\t\t\t\t <span class=\"filter-search-label\">{{stypetxt}}:</span>\\\r\n\t\t\t <el-select class=\"filter-search-select\" v-model=\"stype\" placeholder=\"请选择\" size=\"mini\">\\\r\n\t\t\t\t <el-option v-for=\"item in stypeoptions\"\\\r\n\t\t\t\t\t\t\t:key=\"item.value\"\\\r\n\t\t\t\t\t\t\t:label=\"item.label\"\\\r\n\t\t\t\t\t\t\t:value=\"item.value\">\\\r\n\t\t\t\t </el-option>\\\r\n\t\t\t </el-select>\\\r\n\t\t\t </div>   \\\r\n\t\t\t <div class=\"filter-search-item\">\\\r\n\t\t\t\t\t <span class=\"filter-search-label\">功能:</span>\\\r\n\t\t\t\t\t <el-select class=\"filter-search-");
			// addOrReplaceUrl keeps existing query pairs and lets params overwrite keys with the
			// same name. New keys go after the old ones. For example, "/list?stime=1&pkg=a" with
			// {searchtxt:"x", stime:"0", pkg:""} gives "/list?stime=0&pkg=&searchtxt=x".
			WriteLiteral("select\" v-model=\"pkg\" placeholder=\"请选择\" size=\"mini\">\\\r\n\t\t\t\t\t\t <el-option v-for=\"item in pkgoptions\"\\\r\n\t\t\t\t\t\t\t\t:key=\"item.value\"\\\r\n\t\t\t\t\t\t\t\t:label=\"item.label\"\\\r\n\t\t\t\t\t\t\t\t:value=\"item.value\">\\\r\n\t\t\t\t\t </el-option>\\\r\n\t\t\t\t </el-select>\\\r\n\t\t\t </div>   \\\r\n\t\t <div class=\"filter-search-item\">\\\r\n\t\t\t <span class=\"filter-search-label\">时间:</span>\\\r\n\t\t\t <el-select class=\"filter-search-select\" v-model=\"stime\" placeholder=\"请选择\" size=\"mini\">\\\r\n\t\t\t\t <el-option v-for=\"item in stimeoptions\"\\\r\n\t\t\t\t\t\t\t:key=\"item.value\"\\\r\n\t\t\t\t\t\t\t:label=\"item.label\"\\\r\n\t\t\t\t\t\t\t:value=\"item.value\">\\\r\n\t\t\t\t </el-option>\\\r\n\t\t\t </el-select>\\\r\n\t\t </div>\\\r\n\t\t <el-button plain class=\"filter-search-btn\" size=\"mini\" v-on:click=\"doSearch\">\\\r\n\t\t\t 查询\\\r\n\t\t </el-button>\\\r\n\t </div>\\\r\n\t\t\t\t\t'\t,\r\n\t\t\tmethods: {\r\n\t\t\t\taddOrReplaceUrl: function (url,params) { \r\n\t\t\t\t\tvar that = this;\r\n\t\t\t\t\tvar furl = \"\";\r\n\t\t\t\t\tvar pstr = \"\";\r\n\t\t\t\t\tvar ary=url.split('?');\r\n\t\t\t\t\tfurl = ary[0];\r\n\t\t\t\t\tif (ary.length > 1) { \r\n\t\t\t\t\t\tpstr = ary[1];\r\n\t\t\t\t\t}\r\n\t\t\t\t\tvar pobj = {};\r\n\t\t\t\t\tif (pstr && pstr");
			// The old query is parsed only if its first "=" comes after position 0. doSearch
			// always sends searchtxt, stime and pkg, with pkg as "" when empty, so a previous pkg
			// filter is cleared rather than kept. mtype and stype are sent only when the matching
			// has-prop is true. The "search" event fires before the navigation, so listeners see
			// the new URL just before the page unloads.
			WriteLiteral(".indexOf('=') > 0) { \r\n\t\t\t\t\t\tvar vars = pstr.split(\"&\");\r\n\t\t\t\t\t\tfor (var i = 0; i < vars.length; i++) {\r\n\t\t\t\t\t\t\tvar pair = vars[i].split(\"=\");\r\n\t\t\t\t\t\t\tpobj[pair[0]] = pair[1];\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t}\r\n\t\t\t\t\tfor (var prop in params) {\r\n\t\t\t\t\t\tpobj[prop] = params[prop];\r\n\t\t\t\t\t}\r\n\t\t\t\t\tvar newparamList = [];\r\n\t\t\t\t\tfor (var prop in pobj) {\r\n\t\t\t\t\t\tnewparamList.push(\"\" + prop + \"=\" + pobj[prop]);\r\n\t\t\t\t\t}\r\n\t\t\t\t\treturn furl + \"?\" + newparamList.join(\"&\");\r\n\t\t\t\t},\r\n\t\t\t\tdoSearch: function (e) {\r\n\t\t\t\t\tvar that = this;\r\n\t\t\t\t\tvar params = {\r\n\t\t\t\t\t\tsearchtxt: encodeURIComponent(that.searchtxt),\r\n\t\t\t\t\t\tstime: that.stime\r\n\t\t\t\t\t};\r\n\t\t\t\t\tif (that.hasmtype) {\r\n\t\t\t\t\t\tparams.mtype = that.mtype;\r\n\t\t\t\t\t}\r\n\t\t\t\t\tif (that.hasstype) {\r\n\t\t\t\t\t\tparams.stype = that.stype;\r\n\t\t\t\t\t}\r\n\t\t\t\t\tif (that.pkg) {\r\n\t\t\t\t\t\tparams.pkg = that.pkg;\r\n\t\t\t\t\t}\r\n\t\t\t\t\telse { \r\n\t\t\t\t\t\tparams.pkg = \"\";\r\n\t\t\t\t\t}\r\n\t\t\t\t\tvar newUrl = that.addOrReplaceUrl(location.href, params)\r\n\t\t\t\t\tthis.$emit(\"search\", { url: newUrl });\r\n\r\n\t\t\t\t\tlocation.href = newUrl;\r\n\t\t\t\t},\r\n\t\t\t\tsearchtxtEnter: function (e) {\r\n\t\t\t");
			// createFilterSearch runs as soon as the script is parsed, so Vue must already be
			// loaded at that point. The component must be registered before any Vue instance that
			// uses it is created. The device_pc and device_mobile rules only take effect under an
			// ancestor carrying one of those classes.
			WriteLiteral("\t\tvar that = this;\r\n\t\t\t\t\tthat.doSearch(e);\r\n\t\t\t\t}\r\n\t\t\t}\r\n\t\t};\r\n\tVue.component(\"filter-search\", filterSearch);\r\n\r\n\t}\r\n\tcreateFilterSearch();\r\n</script>\r\n\r\n<style type=\"text/css\">\r\n\t.filter-box {\r\n\t\talign-items: center;\r\n\t\tdisplay: flex;\r\n\t\tflex-direction: row;\r\n\t\tflex-wrap: wrap;\r\n\t\tcolor: #606266;\r\n\t}\r\n\r\n\t.device_pc .filter-box {\r\n\t\tfloat: left;\r\n\t\tmargin-top: 10px;\r\n\t\theight: 40px;\r\n\t}\r\n\r\n\t.filter-search-item {\r\n\t\tmargin-right: 5px;\r\n\t\tmin-width: 150px;\r\n\t}\r\n\r\n\t.device_mobile .filter-search-item {\r\n\t\tmargin-bottom: 10px;\r\n\t}\r\n\r\n\t.device_mobile .filter-search-btn {\r\n\t\tmargin-bottom: 10px;\r\n\t}\r\n\r\n\r\n\t.filter-search-select {\r\n\t\twidth: 100px;\r\n\t}\r\n\r\n\t.filter-search-txt {\r\n\t\twidth: 150px;\r\n\t}\r\n\r\n</style>\r\n\r\n");
		}
		#pragma warning restore 1998
	}
}
#pragma warning restore 1591
