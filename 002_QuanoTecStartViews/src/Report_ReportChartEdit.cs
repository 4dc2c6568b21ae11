/*
 * Renders the add, edit and detail page for one report chart record. ExecuteAsync reads the edit
 * mode, the record id and the parent report id from ViewData. It embeds them as JavaScript string
 * values in the Scripts section, then writes the form body whose fields bind to formData in that
 * script. In the browser, mounted either loads the record through zmutil.fillData or leaves the
 * form blank. doSave validates against formRules and then posts through zmutil.doSave with the
 * record and parent ids attached. The keys in formRules, the prop attributes and the v-model paths
 * must stay identical, because validation and binding are matched on those names.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Web;
using System.Text;
using System.Text.Encodings.Web;
using MySql.Data.MySqlClient;

using QuanoTec.Util;
using QuanoTec.Sys.Resources;


namespace QuanoTec.StartViews
{
    /// <summary>
    /// Page class whose whole output comes from ExecuteAsync; it keeps no fields, so the only state
    /// it shares with the browser is what it writes into the script and the markup.
    /// </summary>
    public class Report_ReportChartEdit:RazorViewBase<Object>
    {
        /// <summary>
        /// Writes the page in a fixed order: layout settings, the Scripts section callback, the top
        /// button row, each form item, then the bottom button row. Everything outside the section
        /// goes straight into the body in that order, so moving a block moves it on the page.
        /// </summary>
        public override async Task ExecuteAsync()
        {
           // The as-casts give null when a key is missing or holds a non-string, so any of these
           // three may be null. Only the values add and detail are tested on this page, here and
           // in the script; any other value behaves as an edit of an existing record: it loads,
           // shows save and reloads after saving.
           string edtype = ViewData["edtype"] as string;
           string id = ViewData["id"] as string;
		   // Parent report id: it goes into the script as pid, is sent as RptSNO on save and
		   // builds the return address in doCancel.
		   string pid = ViewData["pid"] as string;

		   // The title comes from a helper on Html that combines the edit mode with a fixed chart
		   // caption, so the heading follows the mode passed in.
		   ViewData["Title"] = Html.MakeTitleByEditType(edtype, "图表" );
		   // MenuKey and Layout are read by the shared management layout, which has to render the
		   // Scripts section defined below for any of the client code to reach the page.
		   ViewData["MenuKey"] = "Report";
		   Layout = "../Shared/_Manage.cshtml";

		   // Culture tag used for every Lang.GetString lookup, so all labels and validation
		   // messages on this page follow the same language.
		   string CultureTag = ViewData["CultureTag"] as string;

            WriteLiteral("\r\n");

            // The lambda is not run here; it is stored and run when the layout renders the Scripts
            // section. It emits an inline style block and a script that passes an options object
            // with data, mounted and methods to ManageVue.
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n\r\n\t\t\t\r\n\t\t    \r\n\r\n\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n\t\t\t edtype:\"");

                  // JavaScriptEncoder escapes the value for the double-quoted JavaScript string
                  // opened by the previous literal, so a quote inside edtype is written escaped
                  // instead of ending the string. Null or empty becomes add: a request with no
                  // edtype renders edtype:"add", and mounted then skips loading.
                  WriteLiteral(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(edtype)?"add":edtype));

                WriteLiteral("\",\r\n         billId:\"");

             // Record id used by fillData and sent as SNO on save. Null or empty renders billId as
             // an empty string, which is the value a new record is saved with.
             WriteLiteral(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(id)?"":id));

                // preId holds the prefix id_ that every input id in the form below uses. formData
                // starts empty and is either replaced by fillData or filled through v-model. Each
                // formRules key must match the prop of an el-form-item, or that rule is never
                // applied.
                WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: \'blur\', message:\'");

                                                       // The localized field name is written inside a
                                                       // single-quoted JavaScript message, and the fixed
                                                       // text that follows completes it. Name gets three
                                                       // blur rules: required, zmutil.keyStrValidator and a
                                                       // 50-character maximum.
                                                       Write(Lang.GetString(CultureTag,"_Name"));

                WriteLiteral(" 不能为空\' },\r\n{ trigger: \'blur\', validator:zmutil.keyStrValidator},\r\n{ trigger: \'blur\', max:50, message:\'");

                                                     Write(Lang.GetString(CultureTag,"_Name"));

                // ChartWidth and ChartHeight use zmutil.intValidator instead of a length limit.
                // Each text field after them carries a 50-character max with a message built the
                // same way; the XAxisName message, for example, is its looked-up label followed by
                // the fixed length text.
                WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tChartWidth:[{ trigger: \'blur\', validator:zmutil.intValidator}],\r\n\t\t\t\t\tChartHeight:[{ trigger: \'blur\', validator:zmutil.intValidator}],\r\n\t\t\t\t\tXAxisName:[{ trigger: \'blur\', max:50, message:\'");

                                                          Write(Lang.GetString(CultureTag,"_SysReportChart_XAxisName"));

                WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tXAxisColor:[{ trigger: \'blur\', max:50, message:\'");

                                                           Write(Lang.GetString(CultureTag,"_SysReportChart_XAxisColor"));

                WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tXAxisNumberPrefix:[{ trigger: \'blur\', max:50, message:\'");

                                                                 Write(Lang.GetString(CultureTag,"_SysReportChart_XAxisNumberPrefix"));

                WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tPYAxisName:[{ trigger: \'blur\', max:50, message:\'");

                                                          Write(Lang.GetString(CultureTag,"_SysReportChart_PYAxisName"));

                WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tPYAxisColor:[{ trigger: \'blur\', max:50, message:\'");

                                                           Write(Lang.GetString(CultureTag,"_SysReportChart_PYAxisColor"));

                WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tPYAxisNumberPrefix:[{ trigger: \'blur\', max:50, message:\'");

                                                                 Write(Lang.GetString(CultureTag,"_SysReportChart_PYAxisNumberPrefix"));

                WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tSYAxisName:[{ trigger: \'blur\', max:50, message:\'");

                                                          Write(Lang.GetString(CultureTag,"_SysReportChart_SYAxisName"));

                WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tSYAxisColor:[{ trigger: \'blur\', max:50, message:\'");

                                                           Write(Lang.GetString(CultureTag,"_SysReportChart_SYAxisColor"));

                WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tSYAxisNumberPrefix:[{ trigger: \'blur\', max:50, message:\'");

                                                                 Write(Lang.GetString(CultureTag,"_SysReportChart_SYAxisNumberPrefix"));

                WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tSYAxisMaxValue:[{ trigger: \'blur\', max:50, message:\'");

                                                              Write(Lang.GetString(CultureTag,"_SysReportChart_SYAxisMaxValue"));

                // ShowValues through AlternateHGridAlpha are checked only for length, so any text
                // of up to 50 characters passes client validation for them.
                WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tShowValues:[{ trigger: \'blur\', max:50, message:\'");

                                                         Write(Lang.GetString(CultureTag,"_SysReportChart_ShowValues"));

                WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tDecimalPrecision:[{ trigger: \'blur\', max:50, message:\'");

                                                             Write(Lang.GetString(CultureTag,"_SysReportChart_DecimalPrecision"));

                WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tBgcolor:[{ trigger: \'blur\', max:50, message:\'");

                                                       Write(Lang.GetString(CultureTag,"_SysReportChart_Bgcolor"));

                WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tBgAlpha:[{ trigger: \'blur\', max:50, message:\'");

                                                       Write(Lang.GetString(CultureTag,"_SysReportChart_BgAlpha"));

                WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tShowColumnShadow:[{ trigger: \'blur\', max:50, message:\'");

                                                                 Write(Lang.GetString(CultureTag,"_SysReportChart_ShowColumnShadow"));

                WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tDivlinecolor:[{ trigger: 'blur', max:50, message:\'");

                                                           Write(Lang.GetString(CultureTag,"_SysReportChart_Divlinecolor"));

                WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tDivLineAlpha:[{ trigger: \'blur\', max:50, message:\'");

                                                           Write(Lang.GetString(CultureTag,"_SysReportChart_DivLineAlpha"));

                WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tShowAlternateHGridColor:[{ trigger: \'blur\', max:50, message:\'");

                                                                    Write(Lang.GetString(CultureTag,"_SysReportChart_ShowAlternateHGridColor"));

                WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tAlternateHGridColor:[{ trigger: \'blur\', max:50, message:\'");

                                                                 Write(Lang.GetString(CultureTag,"_SysReportChart_AlternateHGridColor"));

                WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tAlternateHGridAlpha:[{ trigger: \'blur\', max:50, message:\'");

                                                                 Write(Lang.GetString(CultureTag,"_SysReportChart_AlternateHGridAlpha"));

                // The literal is split into two concatenated strings, which joins into one text
                // before writing. IsAddToWebPart is checked with intValidator, and
                // WebPartQueryParams is the one field allowed up to 4000 characters.
                WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tIsAddToWebPart:[{ trigger: \'blur\', validator:zmutil.intVa" +
                    "lidator}],\r\n\t\t\t\t\tWebPartQueryParams:[{ trigger: \'blur\', max:4000, message:\'");

                                                                    Write(Lang.GetString(CultureTag,"_SysReportChart_WebPartQueryParams"));

                // The brace written here closes formRules. ChartType, the three axis field selects
                // and Acv have no entry in it, so the client never validates them.
                WriteLiteral(" 长度不能大于4000\' }]},\r\n pid :\"");

              // pid is encoded the same way as billId; fillData may later replace it with the
              // RptSNO stored on the loaded record.
              WriteLiteral(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(pid)?"":pid));

                // mounted loads the record by billId for any edtype other than add, while add only
                // calls setCtrStatus. doCancel goes to ReportChart.aspx with the current pid in
                // the query, so the list opens on the same parent report. doSave validates through
                // the form ref named formData, then writes SNO and RptSNO onto formData itself
                // before passing it to zmutil.doSave with typeKey and edtype. After the save, an
                // existing record reloads the page and a new one returns to the list.
                WriteLiteral("\",\r\n\r\n         typeKey:\"SysReportChart\"\r\n\r\n\r\n\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t" +
                    "\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n         " +
                    "   if(that.edtype!=\"add\"){\r\n                that.fillData(that.billId);\r\n        " +
                    "    }\r\n\t\t\telse{\r\n\t\t\t\tthat.setCtrStatus();\r\n\t\t\t}\r\n\r\n\r\n\r\n\t\t\t\r\n\r\n\r\n\r\n\r\n\t\t\t" +
                    "\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n\r\n\t\t\t doCancel:function" +
                    "(){\r\n\t\t\t\tvar that=this;\r\n\r\n\r\n\t\t\t\t\t\t\r\n\t\t\t\r\n            location.href=\"ReportChart.a" +
                    "spx\"+\'?pid=\'+that.pid;\r\n        }\r\n,\r\n         doSave:function(){\r\n\t\t\tvar that=this;\r\n   " +
                    "        this.$refs.formData.validate(function(valid,errorRules){\r\n        if (valid) " +
                    "{\r\n          this.loading = true;\r\n            var data=that.formData;\r\n           " +
                    "     data[\"SNO\"]=that.billId;\r\n\r\ndata[\"RptSNO\"]=that.pid;\r\n\r\n                zmutil.doSave(th" +
                    "at.typeKey,that.edtype,data, function () {\r\n\t\t\t\t\tthis.loading = false;\r\n            " +
                    "        if(that.edtype!=\"add\"){\r\n                        location.reload();\r\n      " +
                    "              }\r\n                    else\r\n                    {");
                // When validation fails, zmutil.validatorShowError receives the component and the
                // failing rules. fillData replaces formData with the object that zmutil.fillData
                // returns. If that object has a truthy RptSNO, it becomes pid, so later saves and
                // cancels use the parent stored with the record instead of the one from the
                // request. setCtrStatus runs last, once the data is in place.
                WriteLiteral("\r\n                        that.doCancel();\r\n                    }\r\n                 });\r\n\t\t\t}else {\r\n\t\t\t\t  zmutil.validatorShowError(that,errorRules);\r\n\t\t\t\t  return false\r\n\t\t\t\t}\r\n\t\t\t  });\r\n        }\r\n,\r\n\t\t setCtrStatus:function() {\r\n\t\t\tvar that=this;\r\n\t\t\t\t\r\n\r\n\t\t}\r\n,\r\n         fillData:function(billId) {\r\n\t\t\tvar that=this;\r\n            zmutil.fillData(that.typeKey,billId, function (obj) {\r\n\t\t\t\tthat.formData=obj;\r\n\r\n\r\nif(obj[\"RptSNO\"]){\r\n\t\t\t\t\tthat.pid=obj[\"RptSNO\"];\r\n\t\t\t\t}\r\n\r\n\t\t\t\tthat.setCtrStatus();\r\n            });\r\n        }\r\n\r\n  }\r\n});\r\n\r\n    </script>\r\n");
            }
            );
            // Top button row, written into the body straight after the section is defined.
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-bu" +
                "tton-list-right\">\r\n\r\n");

         // The save button is left out only when edtype is exactly detail. A null or empty edtype
         // is not detail, so such a page still shows save and the script treats it as add. Cancel
         // is written in every mode, so every page has a way back to the list.
         if(edtype!="detail"){

                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" " +
                    "v-on:click=\"doSave\">\r\n                               保存\r\n                           " +
                    " </el-button>\r\n");

                         }

                // The el-form ref name formData is what doSave looks up through $refs, and :model
                // and :rules tie the form to the data and rule objects in the script. Renaming any
                // of these on one side alone breaks validation or binding.
                WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel" +
                    "\">\r\n                        取消\r\n                    </el-button>\r\n\r\n             " +
                    "      </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-" +
                    "wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"for" +
                    "mRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n<el-form-item class=\"form-group" +
                    "\"");
            // Each label is written with three calls that must stay paired. BeginWriteAttribute
            // opens label=" with its spacing, WriteAttributeValue adds the localized text, and
            // EndWriteAttribute writes the closing quote.
            BeginWriteAttribute("label", "      label=\"", 7348, "\"", 7440, 1);

WriteAttributeValue("", 7361, Lang.GetString(CultureTag,"_Name"), 7361, 79, false);

            EndWriteAttribute();
            // Input ids are id_ followed by the field name, matching preId. The chart type item
            // uses a fixed caption instead of a Lang lookup.
            WriteLiteral("  prop=\"Name\">\r\n\r\n<el-input v-model=\"formData.Name\"  id=\"id_Name\" type=\"text\" cla" +
                "ss=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=" +
                "\"图表类型\"  prop=\"ChartType\">\r\n\r\n");

// ElSelect writes a select bound to the v-model path formData.ChartType, with its options taken
// from the chart-type pick list in PickListUtil.
Write(Html.ElSelect("id_ChartType",PickListUtil.Sys_Report_Chart_Type,"formData.ChartType", null,null,false,""));

            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 7791, "\"", 7904, 1);

WriteAttributeValue("", 7804, Lang.GetString(CultureTag,"_SysReportChart_ChartWidth"), 7804, 100, false);

            EndWriteAttribute();
            // Width is a plain text input, so the intValidator rule in formRules is what rejects a
            // non-integer width; height below works the same way.
            WriteLiteral("  prop=\"ChartWidth\">\r\n\r\n<el-input v-model=\"formData.ChartWidth\"  id=\"id_ChartWidth" +
                "\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=" +
                "\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 8086, "\"", 8200, 1);

WriteAttributeValue("", 8099, Lang.GetString(CultureTag,"_SysReportChart_ChartHeight"), 8099, 101, false);

            EndWriteAttribute();
            WriteLiteral("  prop=\"ChartHeight\">\r\n\r\n<el-input v-model=\"formData.ChartHeight\"  id=\"id_Chart" +
                "Height\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item" +
                " class=\"form-group\"      label=\"X轴字段\"  prop=\"XAxisFieldId\">\r\n\r\n");

// The three axis field selects share one option list taken from ViewData PlCurReportFields. The
// cast to string[,] throws InvalidCastException if anything else is stored there, and a missing
// entry reaches ElSelect as null.
Write(Html.ElSelect("id_XAxisFieldId",(string[,]) ViewData["PlCurReportFields"],"formData.XAxisFieldId", null,null,false,""));

            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 8589, "\"", 8701, 1);

WriteAttributeValue("", 8602, Lang.GetString(CultureTag,"_SysReportChart_XAxisName"), 8602, 99, false);

            EndWriteAttribute();
            WriteLiteral("  prop=\"XAxisName\">\r\n\r\n<el-input v-model=\"formData.XAxisName\"  id=\"id_XAxisName\"" +
                " type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class" +
                "=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 8880, "\"", 8993, 1);

WriteAttributeValue("", 8893, Lang.GetString(CultureTag,"_SysReportChart_XAxisColor"), 8893, 100, false);

            EndWriteAttribute();
            WriteLiteral("  prop=\"XAxisColor\">\r\n\r\n<el-input v-model=\"formData.XAxisColor\"  id=\"id_XAxisCo" +
                "lor\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item c" +
                "lass=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 9175, "\"", 9295, 1);

WriteAttributeValue("", 9188, Lang.GetString(CultureTag,"_SysReportChart_XAxisNumberPrefix"), 9188, 107, false);

            EndWriteAttribute();
            WriteLiteral("  prop=\"XAxisNumberPrefix\">\r\n\r\n<el-input v-model=\"formData.XAxisNumberPrefix\"  i" +
                "d=\"id_XAxisNumberPrefix\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> " +
                "\r\n<el-form-item class=\"form-group\"      label=\"主Y轴字段\"  prop=\"PYAxisFieldId\">\r\n\r\n");

     // Primary Y axis field select, fed from the same PlCurReportFields list as the X axis.
     Write(Html.ElSelect("id_PYAxisFieldId",(string[,]) ViewData["PlCurReportFields"],"formData.PYAxisFieldId", null,null,false,""));

            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 9706, "\"", 9819, 1);

WriteAttributeValue("", 9719, Lang.GetString(CultureTag,"_SysReportChart_PYAxisName"), 9719, 100, false);

            EndWriteAttribute();
            WriteLiteral("  prop=\"PYAxisName\">\r\n\r\n<el-input v-model=\"formData.PYAxisName\"  id=\"id_PYAxisNa" +
                "me\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item " +
                "class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 10001, "\"", 10115, 1);

WriteAttributeValue("", 10014, Lang.GetString(CultureTag,"_SysReportChart_PYAxisColor"), 10014, 101, false);

            EndWriteAttribute();
            WriteLiteral("  prop=\"PYAxisColor\">\r\n\r\n<el-input v-model=\"formData.PYAxisColor\"  id=\"id_PYAxis" +
                "Color\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item" +
                " class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 10300, "\"", 10421, 1);

WriteAttributeValue("", 10313, Lang.GetString(CultureTag,"_SysReportChart_PYAxisNumberPrefix"), 10313, 108, false);

            EndWriteAttribute();
            WriteLiteral("  prop=\"PYAxisNumberPrefix\">\r\n\r\n<el-input v-model=\"formData.PYAxisNumberPrefix\" " +
                " id=\"id_PYAxisNumberPrefix\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-i" +
                "tem> \r\n<el-form-item class=\"form-group\"      label=\"次Y轴字段\"  prop=\"SYAxisFieldId\">\r\n\r" +
                "\n");

     // Secondary Y axis select, again from PlCurReportFields. The three selects are independent,
     // so nothing here prevents picking the same field for more than one axis.
     Write(Html.ElSelect("id_SYAxisFieldId",(string[,]) ViewData["PlCurReportFields"],"formData.SYAxisFieldId", null,null,false,""));

            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 10835, "\"", 10948, 1);

WriteAttributeValue("", 10848, Lang.GetString(CultureTag,"_SysReportChart_SYAxisName"), 10848, 100, false);

            EndWriteAttribute();
            WriteLiteral("  prop=\"SYAxisName\">\r\n\r\n<el-input v-model=\"formData.SYAxisName\"  id=\"id_SYAxisNa" +
                "me\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item " +
                "class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 11130, "\"", 11244, 1);

WriteAttributeValue("", 11143, Lang.GetString(CultureTag,"_SysReportChart_SYAxisColor"), 11143, 101, false);

            EndWriteAttribute();
            WriteLiteral("  prop=\"SYAxisColor\">\r\n\r\n<el-input v-model=\"formData.SYAxisColor\"  id=\"id_SYAxis" +
                "Color\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item" +
                " class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 11429, "\"", 11550, 1);

WriteAttributeValue("", 11442, Lang.GetString(CultureTag,"_SysReportChart_SYAxisNumberPrefix"), 11442, 108, false);

            EndWriteAttribute();
            WriteLiteral("  prop=\"SYAxisNumberPrefix\">\r\n\r\n<el-input v-model=\"formData.SYAxisNumberPrefix\" " +
                " id=\"id_SYAxisNumberPrefix\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-i" +
                "tem> \r\n<el-form-item class=\"form-group\"");
            // SYAxisMaxValue is free text; its only client check is the 50-character limit in
            // formRules.
            BeginWriteAttribute("label", "      label=\"", 11756, "\"", 11873, 1);

WriteAttributeValue("", 11769, Lang.GetString(CultureTag,"_SysReportChart_SYAxisMaxValue"), 11769, 104, false);

            EndWriteAttribute();
            WriteLiteral("  prop=\"SYAxisMaxValue\">\r\n\r\n<el-input v-model=\"formData.SYAxisMaxValue\"  id=\"id_" +
                "SYAxisMaxValue\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el" +
                "-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 12067, "\"", 12180, 1);

WriteAttributeValue("", 12080, Lang.GetString(CultureTag,"_SysReportChart_ShowValues"), 12080, 100, false);

            EndWriteAttribute();
            WriteLiteral("  prop=\"ShowValues\">\r\n\r\n<el-input v-model=\"formData.ShowValues\"  id=\"id_Show" +
                "Values\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-ite" +
                "m class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 12362, "\"", 12481, 1);

WriteAttributeValue("", 12375, Lang.GetString(CultureTag,"_SysReportChart_DecimalPrecision"), 12375, 106, false);

            EndWriteAttribute();
            WriteLiteral("  prop=\"DecimalPrecision\">\r\n\r\n<el-input v-model=\"formData.DecimalPrecision\"  " +
                "id=\"id_DecimalPrecision\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>" +
                " \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 12681, "\"", 12791, 1);

WriteAttributeValue("", 12694, Lang.GetString(CultureTag,"_SysReportChart_Bgcolor"), 12694, 97, false);

            EndWriteAttribute();
            WriteLiteral("  prop=\"Bgcolor\">\r\n\r\n<el-input v-model=\"formData.Bgcolor\"  id=\"id_Bgcolor\" type=" +
                "\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"for" +
                "m-group\"");
            BeginWriteAttribute("label", "      label=\"", 12964, "\"", 13074, 1);

WriteAttributeValue("", 12977, Lang.GetString(CultureTag,"_SysReportChart_BgAlpha"), 12977, 97, false);

            EndWriteAttribute();
            WriteLiteral("  prop=\"BgAlpha\">\r\n\r\n<el-input v-model=\"formData.BgAlpha\"  id=\"id_BgAlpha\" type=" +
                "\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"for" +
                "m-group\"");
            BeginWriteAttribute("label", "      label=\"", 13247, "\"", 13366, 1);

WriteAttributeValue("", 13260, Lang.GetString(CultureTag,"_SysReportChart_ShowColumnShadow"), 13260, 106, false);

            EndWriteAttribute();
            WriteLiteral("  prop=\"ShowColumnShadow\">\r\n\r\n<el-input v-model=\"formData.ShowColumnShadow\"  id" +
                "=\"id_ShowColumnShadow\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> " +
                "\r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 13566, "\"", 13681, 1);

WriteAttributeValue("", 13579, Lang.GetString(CultureTag,"_SysReportChart_Divlinecolor"), 13579, 102, false);

            EndWriteAttribute();
            WriteLiteral("  prop=\"Divlinecolor\">\r\n\r\n<el-input v-model=\"formData.Divlinecolor\"  id=\"id_Divl" +
                "inecolor\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-it" +
                "em class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 13869, "\"", 13984, 1);

WriteAttributeValue("", 13882, Lang.GetString(CultureTag,"_SysReportChart_DivLineAlpha"), 13882, 102, false);

            EndWriteAttribute();
            WriteLiteral("  prop=\"DivLineAlpha\">\r\n\r\n<el-input v-model=\"formData.DivLineAlpha\"  id=\"id_DivL" +
                "ineAlpha\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-" +
                "item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 14172, "\"", 14298, 1);

WriteAttributeValue("", 14185, Lang.GetString(CultureTag,"_SysReportChart_ShowAlternateHGridColor"), 14185, 113, false);

            EndWriteAttribute();
            WriteLiteral("  prop=\"ShowAlternateHGridColor\">\r\n\r\n<el-input v-model=\"formData.ShowAlternateHG" +
                "ridColor\"  id=\"id_ShowAlternateHGridColor\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r" +
                "\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 14519, "\"", 14641, 1);

WriteAttributeValue("", 14532, Lang.GetString(CultureTag,"_SysReportChart_AlternateHGridColor"), 14532, 109, false);

            EndWriteAttribute();
            WriteLiteral("  prop=\"AlternateHGridColor\">\r\n\r\n<el-input v-model=\"formData.AlternateHGridColo" +
                "r\"  id=\"id_AlternateHGridColor\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form" +
                "-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 14850, "\"", 14972, 1);

WriteAttributeValue("", 14863, Lang.GetString(CultureTag,"_SysReportChart_AlternateHGridAlpha"), 14863, 109, false);

            EndWriteAttribute();
            WriteLiteral("  prop=\"AlternateHGridAlpha\">\r\n\r\n<el-input v-model=\"formData.AlternateHGridAlpha" +
                "\"  id=\"id_AlternateHGridAlpha\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-for" +
                "m-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 15181, "\"", 15298, 1);

WriteAttributeValue("", 15194, Lang.GetString(CultureTag,"_SysReportChart_IsAddToWebPart"), 15194, 104, false);

            EndWriteAttribute();
            // IsAddToWebPart is entered as text even though its rule is intValidator, so a
            // non-integer value is caught only on blur validation.
            WriteLiteral("  prop=\"IsAddToWebPart\">\r\n\r\n<el-input v-model=\"formData.IsAddToWebPart\"  id=\"id" +
                "_IsAddToWebPart\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-" +
                "form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 15492, "\"", 15613, 1);

WriteAttributeValue("", 15505, Lang.GetString(CultureTag,"_SysReportChart_WebPartQueryParams"), 15505, 108, false);

            EndWriteAttribute();
            // WebPartQueryParams is a single-line text input, yet its rule allows up to 4000
            // characters, the widest limit on the form.
            WriteLiteral("  prop=\"WebPartQueryParams\">\r\n\r\n<el-input v-model=\"formData.WebPartQueryParams" +
                "\"  id=\"id_WebPartQueryParams\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form" +
                "-item> \r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 15819, "\"", 15910, 1);

// The Acv label uses the shared key _ACV instead of a SysReportChart key.
WriteAttributeValue("", 15832, Lang.GetString(CultureTag,"_ACV"), 15832, 78, false);

            EndWriteAttribute();
            WriteLiteral("  prop=\"Acv\">\r\n\r\n");

// ElNumSelect is used here in place of ElSelect, with PickListUtil.Sys_Bool as its options, and it
// takes one argument fewer than the ElSelect calls above.
Write(Html.ElNumSelect("id_Acv",PickListUtil.Sys_Bool,"formData.Acv", null,null,""));

            // Closes the form and its wrapper, then opens a second, centered button row so save
            // and cancel are also reachable below the long form.
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row" +
                ">\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list" +
                "-center\">\r\n\r\n");

         // Same detail test as the top row. Both rows call the same doSave and doCancel, so
         // changing one condition without the other would show save in only one place.
         if(edtype!="detail"){

                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" " +
                    "v-on:click=\"doSave\">\r\n                               保存\r\n                           " +
                    " </el-button>\r\n");

                         }

                // Last body output: cancel appears in every mode, followed by the closing tags of
                // the bottom row.
                WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel" +
                    "\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-" +
                    "button-group>\r\n  </el-col>\r\n</el-row>\r\n");
        }
    }
}
