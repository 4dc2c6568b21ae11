/*
 * Renders an admin page for importing table data from Excel, built from ViewData values. It first
 * reads edtype, id and CultureTag, then sets the page title, menu key and layout. Next it
 * registers a Scripts section that emits the shared Excel import editor partial and a Vue
 * component passed to ManageVue, whose data is seeded from those server values. Finally it writes
 * the page body: two button rows and a form with localized labels, a type select and an
 * excel-import-editor element. The element's uploadchange event goes to the script's
 * uploadchangeExcelFile method, and the form's Save buttons call doSave.
 */
using System;
using System.Threading.Tasks;
using QuanoTec.Sys.Resources;
using QuanoTec.Util;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// Typed on object, so the view never reads a model; everything it needs comes from ViewData.
    /// </summary>
    public class Database_ExcelImport : RazorViewBase<object>
    {
        /// <summary>
        /// Shared by the top and bottom button rows so both Save buttons render identically and
        /// both invoke the Vue doSave method.
        /// </summary>
        private const string SaveButtonHtml =
            "                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n" +
            "                               保存\r\n" +
            "                            </el-button>\r\n";

        public Database_ExcelImport()
        {
        }

        /// <summary>
        /// Output order matters: the section delegate is only registered here, while the body
        /// literals below are written in sequence.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // May be null when the key is absent; the script falls back to "add", and the button
            // checks treat null as not "detail", so Save is shown.
            var edtype = ViewData["edtype"] as string;
            // A missing or empty id becomes an empty billId in the script.
            var id = ViewData["id"] as string;
            ViewData["Title"] = "excel导入";
            ViewData["MenuKey"] = "Table";
            // The layout path is resolved relative to this view, and the layout is expected to
            // render the Scripts section defined below.
            Layout = "../Shared/_Manage.cshtml";
            // Passed to every Lang.GetString call, so labels and validation messages follow the
            // caller's culture.
            var CultureTag = ViewData["CultureTag"] as string;
            WriteLiteral("\r\n");

            // The lambda captures edtype, id and CultureTag and writes its output into the Scripts
            // section rather than at this point in the body.
            DefineSection("Scripts", new Func<Task>(async () =>
            {
                WriteLiteral("\r\n\r\n\r\n    ");
                // Emits the Excel import editor partial ahead of the inline style and script
                // block.
                PartialView(new Shared_ExcelImportEditor());
                WriteLiteral(
                    "\r\n\r\n\r\n" +
                    "\t\t<style type=\"text/css\">\r\n" +
                    "\r\n\r\n" +
                    "    </style>\r\n" +
                    "    <script type=\"text/javascript\">\r\n" +
                    "\r\n" +
                    "ManageVue({\r\n" +
                    "  data() {\r\n" +
                    "    return {\r\n" +
                    "\t\r\n" +
                    "\t\t\t edtype:\"");
                // Write HTML-encodes the value. For example, a request without edtype yields
                // edtype "add", which makes mounted build a blank formData instead of calling
                // fillData.
                Write(string.IsNullOrEmpty(edtype) ? "add" : edtype);
                WriteLiteral("\",\r\n         billId:\"");
                // With an empty id, billId is "" and doSave later sends SNO as "".
                Write(string.IsNullOrEmpty(id) ? "" : id);
                // These fixed fields feed the editor props (type, stype, excelImportDataType), and
                // typeKey selects the record kind for zmutil.doSave and zmutil.fillData.
                WriteLiteral(
                    "\",\r\n" +
                    "         preId:\"id_\",\r\n" +
                    "                    excelImportDataType: \"excelData\",\r\n" +
                    "                    type: \"table\",\r\n" +
                    "                    stype: \"stable\",\r\n" +
                    "\t\t formData:{},\r\n" +
                    "                    \r\n" +
                    "formRules:{\r\n" +
                    "\t\t\t\t\tName:[{ required: true, trigger: 'blur', message:'");
                // The Name rules are required, keyStrUpperFirstValidator and a max length of 50.
                // Each message is the localized field label followed by a fixed Chinese suffix,
                // e.g. label plus " 不能为空" ("cannot be empty").
                Write(Lang.GetString(CultureTag, "_Name"));
                WriteLiteral(
                    " 不能为空' },\r\n" +
                    "{ trigger: 'blur', validator:zmutil.keyStrUpperFirstValidator},\r\n" +
                    "{ trigger: 'blur', max:50, message:'");
                // The same localized Name label is reused for the length message.
                Write(Lang.GetString(CultureTag, "_Name"));
                WriteLiteral(
                    " 长度不能大于50' }],\r\n" +
                    "\t\t\t\t\tAlias:[{ trigger: 'blur', max:25, message:'");
                // Alias only has a 25-character limit; it is not required.
                Write(Lang.GetString(CultureTag, "_Alias"));
                WriteLiteral(
                    " 长度不能大于25' }],\r\n" +
                    "\t\t\t\t\tPyName:[{ trigger: 'blur', max:25, message:'物理名称 长度不能大于25' }],\r\n" +
                    "\t\t\t\t\tRemark:[{ trigger: 'blur', max:250, message:'");
                // The Remark limit is 250. The PyName message above uses a fixed label instead of
                // a Lang lookup.
                Write(Lang.GetString(CultureTag, "_Remark"));
                // uploadUrl joins billId and edtype into a query string, e.g. billId "" and edtype
                // "add" give "importExcel.aspx?id=&edtype=add". In mounted, only the exact value
                // "add" takes the blank-record branch, which sets EntityType "Table", RNO 0, all
                // custom flags false, and then calls setCtrStatus. doSave runs form validation
                // first. On success it calls zmutil.doSave, then reloads in edit mode or leaves
                // via doCancel after an add. On failure it passes errorRules to
                // validatorShowError. fillData replaces formData wholesale before calling
                // setCtrStatus.
                WriteLiteral(
                    " 长度不能大于250' }]},\r\n" +
                    "\r\n" +
                    "         typeKey:\"SysSetTable\"\r\n" +
                    "\r\n\r\n\r\n" +
                    "    }\r\n" +
                    "\r\n" +
                    "  },\r\n" +
                    "            computed: {\r\n" +
                    "                uploadUrl: function () {\r\n" +
                    "                    var that = this;\r\n" +
                    "                    return \"importExcel.aspx?id=\" + that.billId + \"&edtype=\" + that.edtype;\r\n" +
                    "                }\r\n" +
                    "                },\r\n" +
                    "\r\n" +
                    "\t\t\t\t\t\tmounted(){\r\n" +
                    "\t\t\t\t\t\t\t\r\n" +
                    "\r\n" +
                    "\t\tvar that=this;\r\n" +
                    "\t\t\t\r\n" +
                    "\t\t\t\r\n" +
                    "\r\n" +
                    "\t\t\t\r\n" +
                    "            if(that.edtype!=\"add\"){\r\n" +
                    "                that.fillData(that.billId);\r\n" +
                    "            }\r\n" +
                    "\t\t\telse{\r\n" +
                    "                that.formData={\r\n" +
                    "                    Acv: true,\r\n" +
                    "                    Alias: \"\",\r\n" +
                    "\r\n" +
                    "                    DbSNO: that.firstDbSno,\r\n" +
                    "                    EntityType: \"Table\",\r\n" +
                    "                    Name: \"\",\r\n" +
                    "                    PyName: \"\",\r\n" +
                    "                    RNO: 0,\r\n" +
                    "                    Remark: \"\",\r\n" +
                    "                    CustomName: \"\",\r\n" +
                    "                    IsCustomTypeUpdate:false,\r\n" +
                    "                    IsCustomTypeInsert:false,\r\n" +
                    "                    IsCustomTypeDelete:false,\r\n" +
                    "                };\r\n" +
                    "\t\t\t\tthat.setCtrStatus();\r\n" +
                    "\t\t\t}\r\n" +
                    "\r\n\r\n\r\n" +
                    "\t\t\t\r\n" +
                    "\r\n\r\n\r\n\r\n" +
                    "\t\t\t\t\t\t}\r\n" +
                    "\t\t\t\t\t\t,\r\n" +
                    "\t\t\t\t\r\n" +
                    "\r\n\r\n\r\n" +
                    "\t\tmethods: {\r\n" +
                    "\r\n" +
                    "                uploadchangeExcelFile: function (res) {\r\n" +
                    "                    var that = this;\r\n" +
                    "                    console.log(res);\r\n" +
                    "                    if (res.success && res.msgStatus == \"ok\") {\r\n" +
                    "                        if (res.hastable && res.table && res.table.ColumnList.length > 0) {\r\n" +
                    "                            alert(\"没有获取到Excel数据成功 \");\r\n" +
                    "                        }\r\n" +
                    "                        else {\r\n" +
                    "                            alert(\"没有获取到Excel数据 \");\r\n" +
                    "                            return;\r\n" +
                    "                        }\r\n" +
                    "                    }\r\n" +
                    "                    else {\r\n" +
                    "                        alert(\"导入Excel出错 \" + res.msgContent);\r\n" +
                    "                        return;\r\n" +
                    "                    }\r\n" +
                    "                }\r\n" +
                    "            ,\r\n" +
                    "            tableEntityTypeChanged: function(val) { \r\n" +
                    "            \tvar that=this;\r\n" +
                    "                if (val == \"CustomView\") {\r\n" +
                    "                    that.formData.IsCustomTypeInsert = true;\r\n" +
                    "                }\r\n" +
                    "                else {\r\n" +
                    "                that.formData.IsCustomTypeInsert = false;\r\n" +
                    "                }\r\n" +
                    "            \r\n" +
                    "            },\r\n" +
                    "\r\n" +
                    "\t\t\t doCancel:function(){\r\n" +
                    "\t\t\t\tvar that=this;\r\n" +
                    "\r\n\r\n" +
                    "\t\t\t\t\t\t\r\n" +
                    "\t\t\t\r\n" +
                    "            location.href=\"Table.aspx\";\r\n" +
                    "        }\r\n" +
                    ",\r\n" +
                    "         doSave:function(){\r\n" +
                    "\t\t\tvar that=this;\r\n" +
                    "           this.$refs.formData.validate(function(valid,errorRules){\r\n" +
                    "        if (valid) {\r\n" +
                    "          this.loading = true;\r\n" +
                    "            var data=that.formData;\r\n" +
                    "                data[\"SNO\"]=that.billId;\r\n" +
                    "\r\n\r\n" +
                    "                zmutil.doSave(that.typeKey,that.edtype,data, function () {\r\n" +
                    "\t\t\t\t\tthis.loading = false;\r\n" +
                    "                    if(that.edtype!=\"add\"){\r\n" +
                    "                        location.reload();\r\n" +
                    "                    }\r\n" +
                    "                    else\r\n" +
                    "                    {\r\n" +
                    "                        that.doCancel();\r\n" +
                    "                    }\r\n" +
                    "                 });\r\n" +
                    "\t\t\t}else {\r\n" +
                    "\t\t\t\t  zmutil.validatorShowError(that,errorRules);\r\n" +
                    "\t\t\t\t  return false\r\n" +
                    "\t\t\t\t}\r\n" +
                    "\t\t\t  });\r\n" +
                    "        }\r\n" +
                    ",\r\n" +
                    "\t\t setCtrStatus:function() {\r\n" +
                    "\t\t\tvar that=this;\r\n" +
                    "\t\t\t\t\r\n" +
                    "\r\n" +
                    "\t\t}\r\n" +
                    ",\r\n" +
                    "         fillData:function(billId) {\r\n" +
                    "\t\t\tvar that=this;\r\n" +
                    "            zmutil.fillData(that.typeKey,billId, function (obj) {\r\n" +
                    "\t\t\t\tthat.formData=obj;\r\n" +
                    "\r\n\r\n\r\n" +
                    "\t\t\t\tthat.setCtrStatus();\r\n" +
                    "            });\r\n" +
                    "        }\r\n" +
                    "\r\n" +
                    "  }\r\n" +
                    "});\r\n" +
                    "\r\n" +
                    "    </script>\r\n");
            }));

            // The top button row is right-aligned; the matching bottom row further down is
            // centered.
            WriteLiteral(
                "<el-row>\r\n" +
                "  <el-col :span=\"24\">\r\n" +
                "      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n" +
                "\r\n");
            // Only the exact string "detail" hides Save, so null, "add" or any other value keeps
            // it visible.
            if (edtype != "detail")
            {
                WriteLiteral(SaveButtonHtml);
            }
            // Cancel is always rendered; its doCancel handler navigates to Table.aspx without
            // saving.
            WriteLiteral(
                "\r\n" +
                "                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n" +
                "                        取消\r\n" +
                "                    </el-button>\r\n" +
                "\r\n" +
                "                   </el-button-group>\r\n" +
                "  </el-col>\r\n" +
                "</el-row>\r\n" +
                "\r\n" +
                "            <div class=\"zm-form-wrapper\">\r\n" +
                "              \r\n" +
                "    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n" +
                "\r\n" +
                "<el-form-item class=\"form-group\"");
            // The label attribute is assembled from a single dynamic value, the localized Name
            // text.
            BeginWriteAttribute("label", "      label=\"", 5892, "\"", 5984, 1);
            // The final false marks the value as non-literal, so the localized text is
            // HTML-encoded inside the attribute.
            WriteAttributeValue("", 5905, Lang.GetString(CultureTag, "_Name"), 5905, 79, false);
            EndWriteAttribute();
            // prop="Name" ties this item to formRules.Name, so validate() applies those rules to
            // formData.Name.
            WriteLiteral(
                "  prop=\"Name\">\r\n" +
                "\r\n" +
                "<el-input v-model=\"formData.Name\"  id=\"id_Name\" type=\"text\" class=\"zm-form-input-control\"/>\r\n" +
                "\r\n" +
                "</el-form-item> \r\n" +
                "\r\n\r\n" +
                "<el-form-item class=\"form-group\"      label=\"类型\"  prop=\"EntityType\">\r\n" +
                "\r\n");
            // The arguments give the element id, the EntityTableType pick list, the
            // formData.EntityType binding and the tableEntityTypeChanged handler name. In the
            // script, that handler sets IsCustomTypeInsert to true only for "CustomView".
            Write(Html.ElSelect("id_EntityType", PickListUtil.EntityTableType, "formData.EntityType", null, "tableEntityTypeChanged", false, ""));
            WriteLiteral(
                "\r\n" +
                "\t\t\t\t\t\r\n" +
                "</el-form-item> \r\n" +
                "\r\n" +
                "<el-form-item class=\"form-group\"");
            // The Remark label is built the same way as the Name label, with its own localized
            // text.
            BeginWriteAttribute("label", "      label=\"", 6366, "\"", 6460, 1);
            WriteAttributeValue("", 6379, Lang.GetString(CultureTag, "_Remark"), 6379, 81, false);
            EndWriteAttribute();
            // prop="Remark" still applies the 250-length rule to formData.Remark, although the
            // item holds the Excel editor instead of a text input. The editor's edtype prop is
            // bound to the fixed type "table", not to the page's edtype.
            WriteLiteral(
                "  prop=\"Remark\">\r\n" +
                "\r\n" +
                "            <excel-import-editor id='id_ExcelFile' :bill-id=\"billId\" :edtype=\"type\" :stype=\"stype\" :exceltype=\"excelImportDataType\" v-on:uploadchange=\"uploadchangeExcelFile\"></excel-import-editor>\r\n" +
                "\r\n" +
                "</el-form-item>\r\n" +
                "\r\n" +
                "    </el-form>\r\n" +
                "    \r\n" +
                "    </div>\r\n" +
                "\r\n" +
                " <el-row>\r\n" +
                "  <el-col :span=\"24\">\r\n" +
                "      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n" +
                "\r\n");
            // The bottom row repeats the same "detail" check, so both rows always agree on showing
            // Save.
            if (edtype != "detail")
            {
                WriteLiteral(SaveButtonHtml);
            }
            // Closes the centered row with the same always-present Cancel button as the top row.
            WriteLiteral(
                "\r\n" +
                "                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n" +
                "                        取消\r\n" +
                "                    </el-button>\r\n" +
                "\r\n" +
                "    </el-button-group>\r\n" +
                "  </el-col>\r\n" +
                "</el-row>\r\n");
        }
    }
}
