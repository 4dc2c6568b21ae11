/*
 * Renders the add, edit and detail page for one menu record as markup plus an inline Vue
 * component, taking every input from ViewData. ExecuteAsync reads the edit type, record id, parent
 * id and parent type, then writes a button bar, the form, a second button bar and an icon-picker
 * dialog. A deferred "Scripts" section holds the component script, which reuses those same values.
 * In the browser the component either loads the record or fills in defaults, shows or hides the
 * target fields by target type, and on save packs the icon and target fields into the record
 * before posting it. The markup and script depend on each other by name: the form ref, the field
 * ids, the prop names and the method names must match across the writer methods.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QuanoTec.Sys.Resources;
using QuanoTec.Util;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// Page writer for the menu editor; it holds no state of its own, and everything is passed from
    /// ExecuteAsync into the private writers as arguments.
    /// </summary>
    public class Menu_MenuEdit : RazorViewBase<object>
    {
        /// <summary>
        /// Builds the page in document order and returns an already completed task, because nothing
        /// here awaits. The order of the Write calls is the order of the output, so moving a call
        /// moves that block on the page.
        /// </summary>
        public override Task ExecuteAsync()
        {
            // Each "as string" yields null when the key is missing or holds a non-string value. A
            // null edtype is not "detail", so it still gets a save button, and the script later
            // turns a null or empty edtype into "add".
            string edtype = ViewData["edtype"] as string;
            string id = ViewData["id"] as string;
            string pid = ViewData["pid"] as string;
            string ptype = ViewData["ptype"] as string;
            // The page title is built from the edit type plus the fixed menu label, so add, edit
            // and detail pages get different titles.
            ViewData["Title"] = Html.MakeTitleByEditType(edtype, "菜单");
            ViewData["MenuKey"] = "Menu";
            // Sets the shared management layout; the markup written below becomes that layout's
            // body.
            Layout = "../Shared/_Manage.cshtml";
            string CultureTag = ViewData["CultureTag"] as string;
            // pathNames must be a non-null List<string>: WriteScripts loops over it, and a null
            // list would throw a NullReferenceException when the section runs.
            List<string> pathNames = ViewData["pathNames"] as List<string>;

            WriteLiteral("\r\n");
            // The lambda is registered under the name "Scripts" and not run here, so its output
            // lands where the layout renders that section and not at this point in the body. The
            // captured locals are read when the section is rendered.
            DefineSection("Scripts", () =>
            {
                WriteScripts(edtype, id, pid, ptype, CultureTag, pathNames);
                return Task.CompletedTask;
            });

            // The same button bar is written twice, once before the form (right-aligned) and once
            // after it (centered). Both copies call the same doSave and doCancel methods.
            WriteButtonBar(edtype, "zm-button-list-right", "                   ");
            WriteForm(CultureTag);
            WriteLiteral(" ");
            // The second bar differs from the first only in its alignment class and the
            // indentation before its closing tag.
            WriteButtonBar(edtype, "zm-button-list-center", "    ");
            WriteIconDialog();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Writes a label attribute whose text is the localized string for key in the given
        /// culture. spacing only sets the whitespace before the attribute, so the caller must
        /// already have opened an el-form-item tag and must close it afterwards.
        /// </summary>
        private void WriteLangLabel(string spacing, string cultureTag, string key)
        {
            WriteLiteral(spacing + "label=\"");
            Write(Lang.GetString(cultureTag, key));
            WriteLiteral("\"");
        }

        /// <summary>
        /// Emits one row holding a button group. closeIndent is whitespace written before the
        /// closing group tag and does not change behaviour.
        /// </summary>
        private void WriteButtonBar(string edtype, string alignClass, string closeIndent)
        {
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list " + alignClass + "\">\r\n\r\n");
            // Only the exact value "detail" hides the save button, which leaves detail pages
            // read-only in the browser. Any other value, including null or "add", shows it.
            if (edtype != "detail")
            {
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
            }
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n");
            // Closes the group, column and row opened at the start of this method, so the two
            // literal writes must stay paired.
            WriteLiteral(closeIndent + "</el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
        }

        /// <summary>
        /// Writes shared script partials, per-page stylesheet links, styles and the full Vue
        /// component definition as one script block. The server-side values are written straight
        /// into the object literal, so every value written between the literal pieces must produce
        /// valid JavaScript.
        /// </summary>
        private void WriteScripts(string edtype, string id, string pid, string ptype, string CultureTag, List<string> pathNames)
        {
            WriteLiteral("\r\n\r\n    ");
            // The shared partials come before the component script because it calls ManageVue,
            // PackageCommon and zmutil, and the form uses the package-fun-editor element.
            PartialView(new Shared_PackageCommonScript());
            WriteLiteral("\r\n    ");
            PartialView(new Shared_PackageFunEditor());
            WriteLiteral("\r\n");
            // Each name becomes one stylesheet link under /css with ".css" appended; for example
            // "menu/edit" produces /css/menu/edit.css. An empty list writes no links.
            foreach (var path in pathNames)
            {
                WriteLiteral("         <link href=\"/css/");
                Write(path);
                WriteLiteral(".css\" rel=\"stylesheet\" type=\"text/css\" />\r\n");
            }

            // The four classes style the icon preview row in the form: the row container, the
            // large glyph span, the select button and the color picker.
            WriteLiteral("\t\t<style type=\"text/css\">\r\n\r\n"
                + "            .divIconFile{\r\n                display:flex;\r\n                flex-direction:row;\r\n                height:70px;\r\n                \r\n            }\r\n"
                + "            .spanIconFile{\r\n                font-size: 60px;\r\n                margin: 5px;\r\n            }\r\n\r\n"
                + "             .btnIconFile{\r\n                margin-left:20px;\r\n            }\r\n\r\n"
                + "              .colorIconFile{\r\n                  margin-left:20px;\r\n                  margin-top: 20px;\r\n            }\r\n\r\n"
                + "    </style>\r\n");

            // fontDlgData is a page-global object outside the component. The two window functions
            // are the only writers of it shown here, keeping the dialog frame's window and its
            // returned data so that fontDlgOk can read them later.
            WriteLiteral("    <script type=\"text/javascript\">\r\n\r\n            \r\n        var fontDlgData={};\r\n\r\n"
                + "           window.frameReady = function (key, window) {\r\n               fontDlgData.fontDlgWindow=window;\r\n            };\r\n"
                + "             window.frameReturnData = function (key, data) {\r\n                fontDlgData.fontDlgRetData = data;\r\n            };\r\n\r\n"
                + "ManageVue(PackageCommon({\r\n  data() {\r\n    return {\r\n\t\t\tplAllFormLists:");
            // The hard cast to string[,] throws InvalidCastException if the ViewData entry holds
            // another type. Html.Raw writes the helper's output unencoded, so it must already be a
            // JavaScript array; the component later reads item.value and item.label from its
            // elements.
            Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllFormLists"])));
            WriteLiteral(",\r\n            plAllReports:");
            Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllReports"])));
            WriteLiteral(",\r\n            plAllFreePages:");
            Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllFreePages"])));
            WriteLiteral(",\r\n                    plAllParentMenus: ");
            Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllParentMenus"])));
            WriteLiteral(",\r\n\t\t\t edtype:\"");
            // An empty or null edtype is sent to the browser as "add". This choice decides in
            // mounted whether the record is loaded or defaults are set.
            Write(string.IsNullOrEmpty(edtype) ? "add" : edtype);
            WriteLiteral("\",\r\n         billId:\"");
            // billId is empty when adding. doSave sends it as SNO, and the package-fun editor
            // receives it as parentid.
            Write(string.IsNullOrEmpty(id) ? "" : id);
            // The icon fields (color, font name, code, class) hold the icon in parts while editing
            // and are joined into IconFile only on save. activeTabName picks the first tab.
            WriteLiteral("\",\r\n         preId:\"id_\",\r\n         fontDlgSrc:\"\",\r\n         fontDlgActive:false,\r\n"
                + "         colorIconFile:\"\",\r\n         fontNameIconFile:\"\",\r\n         ucodeIconFile:\"\",\r\n         clsIconFile:\"\",\r\n"
                + "         activeTabName: \"id_base\",\r\n\t\t formData:{},\r\n\r\n"
                + "formRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: 'blur', message:'");
            // Validation messages put the localized field name in front of a fixed suffix. Name
            // must be present and at most 50 characters, and it is checked on blur.
            Write(Lang.GetString(CultureTag, "_Name"));
            WriteLiteral(" 不能为空' },\r\n{ trigger: 'blur', max:50, message:'");
            Write(Lang.GetString(CultureTag, "_Name"));
            WriteLiteral(" 长度不能大于50' }],\r\n"
                + "\t\t\t\t\tTargetUrl:[{ trigger: 'blur', max:1000, message:'Url网址 长度不能大于1000' }],\r\n"
                + "\t\t\t\t\tTargetParams:[{ trigger: 'blur', max:500, message:'参数 长度不能大于500' }],\r\n"
                + "\t\t\t\t\tIconFile:[{ trigger: 'blur', max:100, message:'");
            Write(Lang.GetString(CultureTag, "_Icon_File"));
            WriteLiteral(" 长度不能大于100' }],\r\n\t\t\t\t\tRemark:[{ trigger: 'blur', max:250, message:'");
            Write(Lang.GetString(CultureTag, "_Remark"));
            // The rule keys must match the prop attributes in WriteForm for the el-form to apply
            // them. RNO is checked only by the shared integer validator.
            WriteLiteral(" 长度不能大于250' }],\r\n\t\t\t\t\tRNO:[{ trigger: 'blur', validator:zmutil.intValidator}]},\r\n pid :\"");
            Write(string.IsNullOrEmpty(pid) ? "" : pid);
            WriteLiteral("\",\r\n ptype :\"");
            Write(string.IsNullOrEmpty(ptype) ? "" : ptype);
            WriteLiteral("\",\r\n                    packageFunConfig: ");
            // packageFunConfig is written raw, so the ViewData value must already be a JavaScript
            // expression. mounted adds the parent-menu list to it before the editor uses it.
            Write(Html.Raw(ViewData["packageFunConfig"]));
            // ftypes describes one function type for the package-fun editor. typeKey names the
            // record type that both zmutil.fillData and zmutil.doSave use.
            WriteLiteral(",\r\n                    ftypes: [{\r\n                        title: \"菜单\",\r\n"
                + "                        stype: \"MenuEdit\",\r\n                        ftype: \"MenuEdit\",\r\n"
                + "                        items: []\r\n                    }\r\n                    ],\r\n"
                + "         typeKey:\"SysMenu\"\r\n\r\n    }\r\n\r\n  },\r\n\r\n");

            // isIconTypeIcon drives the v-if on the icon form item. classIconFile always includes
            // spanIconFile and adds the font name and class only when they are set. styleIconFile
            // sets a color only when one was chosen.
            WriteLiteral("  computed: {\r\n      isIconTypeIcon() {\r\n       var that=this;\r\n        return that.formData.IconType==\"Icon\";\r\n      },\r\n"
                + "      classIconFile() {\r\n        var that=this;\r\n        var clsArray=[];\r\n        clsArray.push(\"spanIconFile\");\r\n"
                + "        if(that.fontNameIconFile){\r\n\r\n            clsArray.push(that.fontNameIconFile);\r\n        }\r\n"
                + "        if(that.clsIconFile){\r\n\r\n             clsArray.push(that.clsIconFile);\r\n        }\r\n\r\n        return clsArray;\r\n      },\r\n"
                + "       styleIconFile() {\r\n        var that=this;\r\n        var styles={};\r\n        if(that.colorIconFile){\r\n"
                + "            styles.color=that.colorIconFile;\r\n        }\r\n        return styles;\r\n      },\r\n  },\r\n");

            // When not adding, the record is loaded and fillData calls setCtrStatus once the data
            // arrives. When adding, defaults are built with the parent id as ParentSNO and the
            // parent type as SYSNO, and setCtrStatus runs at once, so with TargetType "Nothing"
            // every target field group goes through $h.
            WriteLiteral("mounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n    that.packageFunConfig.plAllParentMenus = that.plAllParentMenus;\r\n"
                + "                console.log(that.packageFunConfig);\r\n            if(that.edtype!=\"add\"){\r\n"
                + "                that.fillData(that.billId);\r\n            }\r\n\t\t\telse{\r\n"
                + "                    that.formData = that.setPackageDataCommon({\r\n\t\t\"Name\": \"\",\r\n\t\t\"ParentSNO\": that.pid,\r\n"
                + "\t\t\"TargetLayout\": \"Default\",\r\n\t\t\"IconType\": \"None\",\r\n        \"TargetType\": \"Nothing\",\r\n\t\t\"TargetUrl\": \"\",\r\n"
                + "\t\t\"DeviceType\": 0,\r\n                        \"IsDefault\": 0,\r\n        \"TargetPage\": \"Index\",\r\n\t\t\"SYSNO\":that.ptype,\r\n"
                + "\t\t\"TargetParams\": \"\",\r\n\t\t\"IconFile\": \"\",\r\n         \"PointAppNo\": \"\",\r\n\t\t\"Acv\": true,\r\n\t\t\"CultureTag\": \"\",\r\n"
                + "\t\t\"Remark\": \"\",\r\n\t\t\"RNO\": 1\r\n                    });\r\n\t\t\t\tthat.setCtrStatus();\r\n\t\t\t}\r\n\r\n\r\n"
                + "\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n\r\n");

            // doCancel returns to the menu list with the parent id and app number. doSave runs
            // only when validation passes; it stores the id and parent id, packs the icon, copies
            // the target field for the chosen type into TargetSNO or TargetUrl, and lets the
            // package-fun editor stop the save by returning a falsy value. After saving, an edit
            // reloads the page and an add returns to the list.
            WriteLiteral("\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n            location.href=\"Menu.aspx\"+'?pid='+that.pid+\"&appno=\"+that.ptype;\r\n        }\r\n,\r\n"
                + "         doSave:function(){\r\n\t\t\tvar that=this;\r\n           this.$refs.formData.validate(function(valid,errorRules){\r\n"
                + "        if (valid) {\r\n          this.loading = true;\r\n            var data=that.formData;\r\n"
                + "                data[\"SNO\"]=that.billId;\r\n\r\n            data[\"ParentSNO\"]=that.pid;\r\n\r\n"
                + "            if(that.fontNameIconFile&&that.clsIconFile){\r\n\r\n                var clr=that.colorIconFile;\r\n"
                + "                if(clr==null||(!clr)){\r\n                    clr=\"\";\r\n                }\r\n"
                + "                data.IconFile=that.fontNameIconFile+\"|\"+that.clsIconFile+\"|\"+that.ucodeIconFile+\"|\"+clr;\r\n            }\r\n"
                + "            else{\r\n\r\n                data.IconFile=\"\";\r\n            }\r\n\r\n\r\n"
                + "            switch (that.formData.TargetType) {\r\n                case 'Form':\r\n"
                + "                    data[\"TargetSNO\"] = that.formData.TargetFormSNO;\r\n"
                + "                    data[\"TargetLayout\"] = that.formData.TargetLayout;\r\n                    break;\r\n"
                + "                case 'Url':\r\n                    data[\"TargetUrl\"] = that.formData.TargetUrl;\r\n                    break;\r\n"
                + "                case 'Report':\r\n                    data[\"TargetSNO\"] = that.formData.TargetReportSNO;\r\n                    break;\r\n"
                + "                case 'FreePage':\r\n                    data[\"TargetSNO\"] = that.formData.TargetFreePageSNO;\r\n                    break;\r\n"
                + "                default:\r\n                    data[\"TargetSNO\"] = '';\r\n                    data[\"TargetUrl\"] = '';\r\n                    break;\r\n\r\n            }\r\n"
                + "            if (that.$refs.packageFun && that.$refs.packageFun.saveToData) {\r\n"
                + "                if (!that.$refs.packageFun.saveToData(data)) {\r\n                    return false;\r\n                }\r\n            }\r\n"
                + "                zmutil.doSave(that.typeKey,that.edtype,data, function () {\r\n\t\t\t\t\tthis.loading = false;\r\n"
                + "                    if(that.edtype!=\"add\"){\r\n                        location.reload();\r\n                    }\r\n"
                + "                    else\r\n                    {\r\n                        that.doCancel();\r\n                    }\r\n                 });\r\n"
                + "\t\t\t}else {\r\n\t\t\t\t zmutil.validatorShowError(that,errorRules);\r\n\t\t\t\t  return false\r\n\t\t\t\t}\r\n\t\t\t  });\r\n        }\r\n,\r\n");

            // Brings the form in line with the loaded TargetType, which defaults to "Nothing". It
            // first clears the three per-type id fields, then TargetTypeChangedSetVal copies the
            // stored TargetSNO back into the field that matches the type, then TargetTypeChanged
            // updates the field groups. It also splits a stored IconFile back into its parts:
            // "F|C|U|#fff" gives font F, class C, code U and color #fff. The split runs only when
            // a '|' appears after the first character.
            WriteLiteral("\t\t setCtrStatus:function() {\r\n\t\t\tvar that=this;\r\n\t\t\t\t\r\n\r\n            var TargetType = \"Nothing\";\r\n"
                + "            if (that.formData && that.formData.TargetType) {\r\n                TargetType = that.formData.TargetType;\r\n            }\r\n"
                + "            if (that.formData.TargetFormSNO) {\r\n                that.formData.TargetFormSNO = \"\";\r\n            }\r\n"
                + "            if (that.formData.TargetReportSNO) {\r\n                that.formData.TargetReportSNO = \"\";\r\n            }\r\n"
                + "            if (that.formData.TargetFreePageSNO) {\r\n                that.formData.TargetFreePageSNO = \"\";\r\n            }\r\n"
                + "            that.TargetTypeChangedSetVal(TargetType);\r\n            that.TargetTypeChanged(TargetType);\r\n            \r\n"
                + "             if (that.formData.IconFile&&that.formData.IconFile.indexOf('|')>0) {\r\n\r\n"
                + "                        var iarray=that.formData.IconFile.split('|');\r\n"
                + "                        //\"IconFile\": \"iconfont|icon-kehuguanli|\\u0026#xe658;|#66FFFF\",\r\n"
                + "                         that.colorIconFile=iarray[3];\r\n                         that.fontNameIconFile=iarray[0];\r\n"
                + "                         that.ucodeIconFile=iarray[2];\r\n                         that.clsIconFile=iarray[1];\r\n\r\n                }\r\n\t\t}\r\n,\r\n");

            // The loaded object fully replaces formData. pid follows the record's ParentSNO when
            // it has one, so cancel and save use the record's real parent. Package functions are
            // loaded before setCtrStatus runs.
            WriteLiteral("         fillData:function(billId) {\r\n\t\t\tvar that=this;\r\n            zmutil.fillData(that.typeKey,billId, function (obj) {\r\n"
                + "\t\t\t\tthat.formData=obj;\r\n\r\n\r\nif(obj[\"ParentSNO\"]){\r\n\t\t\t\t\tthat.pid=obj[\"ParentSNO\"];\r\n\t\t\t\t}\r\n"
                + "                if (that.$refs.packageFun && that.$refs.packageFun.loadData) {\r\n"
                + "                    that.$refs.packageFun.loadData(obj.PackageFuns);\r\n                }\r\n"
                + "\t\t\t\tthat.setCtrStatus();\r\n            });\r\n        }\r\n\r\n\r\n            ,\r\n\r\n");

            // This is the reverse of the switch in doSave. For example, type "Report" with
            // TargetSNO "R1" sets TargetReportSNO to "R1". "Url", "Nothing" and unknown types
            // change nothing.
            WriteLiteral("            TargetTypeChangedSetVal: function(val) {\r\n                var that = this;\r\n"
                + "                var sno = that.formData.TargetSNO;\r\n                switch (val) {\r\n"
                + "                    case 'Form':\r\n                        that.formData.TargetFormSNO = sno;\r\n                        break;\r\n"
                + "                    case 'Report':\r\n                        that.formData.TargetReportSNO = sno;\r\n                        break;\r\n"
                + "                    case 'FreePage':\r\n                        that.formData.TargetFreePageSNO = sno;\r\n                        break;\r\n"
                + "                    default:\r\n                        return;\r\n                }\r\n            }\r\n        ,\r\n\r\n");

            // Builds ids from the "fg_" prefix, which match the id attributes on the form items.
            // The chosen type's group gets $s and the other groups get $h; "Form" also gets $s for
            // TargetPage, and "Nothing" sends every group to $h. An unknown value returns without
            // calling either function.
            WriteLiteral("        TargetTypeChanged: function(val) {\r\n            var that = this;\r\n            var fg = \"fg_\";\r\n            switch (val) {\r\n"
                + "                case 'Nothing':\r\n                    $h(fg + 'TargetFormSNO');\r\n                    $h(fg + 'TargetUrl');\r\n"
                + "                    $h(fg + 'TargetReportSNO');\r\n                    $h(fg + 'TargetFreePageSNO');\r\n"
                + "                    $h(fg + 'TargetPage');\r\n                    break;\r\n"
                + "                case 'Form':\r\n                    $s(fg + 'TargetFormSNO');\r\n                    $h(fg + 'TargetUrl');\r\n"
                + "                    $h(fg + 'TargetReportSNO');\r\n                    $h(fg + 'TargetFreePageSNO');\r\n"
                + "                    $s(fg + 'TargetPage');\r\n                    break;\r\n"
                + "                case 'Url':\r\n                    $h(fg + 'TargetFormSNO');\r\n                    $s(fg + 'TargetUrl');\r\n"
                + "                    $h(fg + 'TargetReportSNO');\r\n                    $h(fg + 'TargetFreePageSNO');\r\n"
                + "                    $h(fg + 'TargetPage');\r\n                    break;\r\n"
                + "                case 'Report':\r\n                    $h(fg + 'TargetFormSNO');\r\n                    $h(fg + 'TargetUrl');\r\n"
                + "                    $s(fg + 'TargetReportSNO');\r\n                    $h(fg + 'TargetFreePageSNO');\r\n"
                + "                    $h(fg + 'TargetPage');\r\n                    break;\r\n"
                + "                case 'FreePage':\r\n                    $h(fg + 'TargetFormSNO');\r\n                    $h(fg + 'TargetUrl');\r\n"
                + "                    $h(fg + 'TargetReportSNO');\r\n                    $s(fg + 'TargetFreePageSNO');\r\n"
                + "                    $h(fg + 'TargetPage');\r\n                    break;\r\n"
                + "                default:\r\n                    return;\r\n            }\r\n\r\n           \r\n        }\r\n\r\n        \r\n ,\r\n");

            // fontDlgSelectShow points the iframe at the icon selector and opens the dialog.
            // fontDlgOk asks the frame's saveIsOk and, only if it returns true, copies the font
            // name, code and class from the returned data; the color stays as it was. If no frame
            // window has been stored, childWin is undefined when OK is clicked.
            WriteLiteral("            fontDlgSelectShow:function(){\r\n                var that=this;\r\n"
                + "                that.fontDlgSrc=\"/ConfigTime/IconSelect.aspx?popupID=2&language=html&fromp=menu\";\r\n"
                + "                that.fontDlgActive=true;\r\n            \r\n            }\r\n             ,\r\n"
                + "            fontDlgClose:function(){\r\n                var that=this;\r\n                that.fontDlgActive=false;\r\n            }\r\n             ,\r\n"
                + "            fontDlgOk:function(){\r\n\r\n                var that=this;\r\n"
                + "                 var childWin = fontDlgData.fontDlgWindow;\r\n                        if (childWin.saveIsOk) {\r\n"
                + "                            if (childWin.saveIsOk()) {\r\n\r\n"
                + "                               var fdata= fontDlgData.fontDlgRetData ;\r\n                               console.log(fdata);\r\n"
                + "                                 that.fontNameIconFile=fdata.fontName;\r\n                                 that.ucodeIconFile=fdata.ucode;\r\n"
                + "                                 that.clsIconFile=fdata.cls;\r\n                                that.fontDlgClose();\r\n"
                + "                            }\r\n                        }\r\n            \r\n          },\r\n");

            // Each select handler looks up the chosen item by value and sets Name to the last
            // "__"-separated part of its label. For example, the label "Sales__Orders__Order List"
            // sets Name to "Order List". If nothing matches, Name stays unchanged.
            WriteLiteral("                formSelectChanged:function(event){\r\n                    var that = this;\r\n"
                + "                    var findItem=that.plAllFormLists.find(function(item){\r\n"
                + "                       return item.value == that.formData.TargetFormSNO;\r\n                    });\r\n"
                + "                    console.log(findItem);\r\n                    if (findItem){\r\n"
                + "                        var itemArray = findItem.label.split(\"__\");\r\n"
                + "                        that.formData.Name = itemArray[itemArray.length - 1];\r\n                    }\r\n                },\r\n"
                + "                reportSelectChanged: function (event) {\r\n                    var that = this;\r\n"
                + "                    var findItem = that.plAllReports.find(function (item) {\r\n"
                + "                        return item.value == that.formData.TargetReportSNO;\r\n                    });\r\n"
                + "                    console.log(findItem);\r\n                    if (findItem) {\r\n"
                + "                        var itemArray = findItem.label.split(\"__\");\r\n"
                + "                        that.formData.Name = itemArray[itemArray.length - 1];\r\n                    }\r\n                },\r\n"
                + "                freeSelectChanged: function (event) {\r\n                    var that = this;\r\n"
                + "                    var findItem = that.plAllFreePages.find(function (item) {\r\n"
                + "                        return item.value == that.formData.TargetFreePageSNO;\r\n                    });\r\n"
                + "                    console.log(findItem);\r\n                    if (findItem) {\r\n"
                + "                        var itemArray = findItem.label.split(\"__\");\r\n"
                + "                        that.formData.Name = itemArray[itemArray.length-1];\r\n                    }\r\n                }\r\n"
                + "  }\r\n        }));\r\n\r\n    </script>\r\n\r\n   \r\n");
        }

        /// <summary>
        /// Writes the el-form with a basic tab and a package-function tab. ref="formData" is what
        /// doSave validates, and each prop must match a formRules key and a formData field.
        /// </summary>
        private void WriteForm(string CultureTag)
        {
            WriteLiteral("\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n"
                + "    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n"
                + "        <el-tabs class=\"zm-nav-tabs\" v-model=\"activeTabName\">\r\n\r\n\r\n"
                + "            <el-tab-pane name=\"id_base\" label=\"基本\">\r\n\r\n\r\n"
                + "<el-form-item class=\"form-group\"  v-if=\"notSupportFieldShow\"");
            WriteLangLabel("    ", CultureTag, "_Language");
            WriteLiteral("  prop=\"CultureTag\">\r\n\r\n");
            // Language choice, shown only when the component's notSupportFieldShow flag is true.
            Write(Html.ElSelect("id_CultureTag", PickListUtil.Language, "formData.CultureTag", null, null, false, ""));
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"角色终端\"  prop=\"SYSNO\">\r\n\r\n");
            // The role-terminal options come from ViewData as a string, cast directly to string,
            // and the choice is bound to SYSNO, which is seeded from ptype when adding.
            Write(Html.ElSelect("id_SYSNO", (string)ViewData["SysSettingKeyValueStr"], "formData.SYSNO", null, null, ""));
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"");
            WriteLangLabel("      ", CultureTag, "_Target_Type");
            WriteLiteral("  prop=\"TargetType\">\r\n\r\n");
            // The TargetType select names TargetTypeChanged, so the target field groups can be
            // updated when the type changes as well as when data is loaded.
            Write(Html.ElSelect("id_TargetType", PickListUtil.SysMenu_TargetType, "formData.TargetType", "", "TargetTypeChanged", false, ""));
            // The three target selects fill their options from the lists written into the
            // component data and call the handlers that copy a label into Name. The id attributes
            // starting with fg_ are the ones TargetTypeChanged passes on. The hidden TargetSNO
            // item keeps the combined target id in the model.
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n"
                + "<el-form-item class=\"form-group\"  id=\"fg_TargetFreePageSNO\"      label=\"转至自由页面\"  prop=\"TargetFreePageSNO\">\r\n\r\n"
                + "            <select v-model=\"formData.TargetFreePageSNO\" id='id_TargetFreePageSNO' v-on:change=\"freeSelectChanged\" class='zm-form-select-control frame-select'>\r\n"
                + "         <option\r\n      v-for=\"item in plAllFreePages\"\r\n      :key=\"item.value\"\r\n      :label=\"item.label\"\r\n      :value=\"item.value\">\r\n"
                + "      {{item.label}}\r\n    </option>\r\n</select>\r\n\t\t\t\t\r\n</el-form-item> \r\n"
                + "<el-form-item class=\"form-group\"  id=\"fg_TargetReportSNO\"      label=\"转至报表\"  prop=\"TargetReportSNO\">\r\n\r\n"
                + "            <select v-model=\"formData.TargetReportSNO\" id='id_TargetReportSNO' v-on:change=\"reportSelectChanged\" class='zm-form-select-control frame-select'>\r\n"
                + "         <option\r\n      v-for=\"item in plAllReports\"\r\n      :key=\"item.value\"\r\n      :label=\"item.label\"\r\n      :value=\"item.value\">\r\n"
                + "      {{item.label}}\r\n    </option>\r\n</select>\r\n\t\t\t\t\r\n</el-form-item> \r\n"
                + "<el-form-item class=\"form-group\"  id=\"fg_TargetFormSNO\"      label=\"转至表单\"  prop=\"TargetFormSNO\">\r\n\r\n"
                + "    <select  v-model=\"formData.TargetFormSNO\"  id='id_TargetFormSNO' v-on:change=\"formSelectChanged\" class='zm-form-select-control frame-select' >\r\n"
                + "         <option\r\n      v-for=\"item in plAllFormLists\"\r\n      :key=\"item.value\"\r\n      :label=\"item.label\"\r\n      :value=\"item.value\">\r\n"
                + "      {{item.label}}\r\n    </option>\r\n</select>\r\n\t\t\t\r\n</el-form-item> \r\n"
                + "<el-form-item class=\"form-group\"   style=\"display:none;\"     label=\"\"  prop=\"TargetSNO\">\r\n\r\n"
                + "<el-input v-model=\"formData.TargetSNO\"  id=\"id_TargetSNO\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n"
                + "<el-form-item class=\"form-group\"  id=\"fg_TargetLayout\"   v-if=\"notSupportFieldShow\"      label=\"目标布局\"  prop=\"TargetLayout\">\r\n\r\n");
            // TargetLayout is copied into the saved data only for the "Form" target type, and its
            // form item shows only when notSupportFieldShow is true.
            Write(Html.ElSelect("id_TargetLayout", PickListUtil.SysMenu_TargetLayout, "formData.TargetLayout", null, null, false, ""));
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n"
                + "<el-form-item class=\"form-group\"  id=\"fg_TargetUrl\"      label=\"Url网址\"  prop=\"TargetUrl\">\r\n\r\n"
                + "<el-input v-model=\"formData.TargetUrl\"  id=\"id_TargetUrl\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n"
                + "<el-form-item class=\"form-group\"  id=\"fg_TargetPage\"      label=\"页面\"  prop=\"TargetPage\">\r\n\r\n");
            Write(Html.ElSelect("id_TargetPage", PickListUtil.SysMenu_TargetPage, "formData.TargetPage", null, null, false, ""));
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n        <el-form-item class=\"form-group\"");
            WriteLangLabel(" ", CultureTag, "_Name");
            WriteLiteral(" prop=\"Name\">\r\n\r\n"
                + "            <el-input v-model=\"formData.Name\" id=\"id_Name\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n\r\n"
                + "        </el-form-item>\r\n"
                + "        <el-form-item class=\"form-group\"      label=\"参数\"  prop=\"TargetParams\">\r\n\r\n"
                + "            <el-input v-model=\"formData.TargetParams\" id=\"id_TargetParams\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n\r\n"
                + "</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"图标类型\"  prop=\"IconType\">\r\n\r\n");
            Write(Html.ElSelect("id_IconType", PickListUtil.SysMenu_IconType, "formData.IconType", null, null, false, ""));
            // The icon item exists only while IconType is "Icon". Its preview span combines
            // classIconFile and styleIconFile, and the color picker writes colorIconFile, which
            // doSave appends as the fourth part of IconFile.
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"   v-if=\"isIconTypeIcon\"");
            WriteLangLabel("   ", CultureTag, "_Icon_File");
            WriteLiteral("  prop=\"IconFile\">\r\n\r\n"
                + "<div class=\"divIconFile\">\r\n    <span :class=\"classIconFile\" :style=\"styleIconFile\" ></span>\r\n"
                + "    <el-button class=\"btnIconFile\" type=\"text\" v-on:click=\"fontDlgSelectShow\">图标选择</el-button>\r\n"
                + "    <el-color-picker class=\"colorIconFile\" v-model=\"colorIconFile\" size=\"mini\"></el-color-picker>\r\n</div>\r\n\r\n\r\n</el-form-item>\r\n\r\n"
                + "        <el-form-item class=\"form-group\" label=\"设备显示\" prop=\"DeviceType\">\r\n            ");
            // Device type and default-menu use numeric selects, which fits the numeric defaults 0
            // set when adding.
            Write(Html.ElNumSelect("id_DeviceType", PickListUtil.Sys_DeviceType, "formData.DeviceType", null, null, ""));
            WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\"  label=\"默认菜单\" prop=\"IsDefault\">\r\n\r\n            ");
            Write(Html.ElNumSelect("id_IsDefault", PickListUtil.Sys_YesNo, "formData.IsDefault", null, null, ""));
            WriteLiteral("\r\n\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow\"");
            WriteLangLabel("     ", CultureTag, "_ACV");
            WriteLiteral("  prop=\"Acv\">\r\n\r\n");
            Write(Html.ElNumSelect("id_Acv", PickListUtil.Sys_Bool, "formData.Acv", null, null, ""));
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"应用\" prop=\"PointAppNo\">\r\n            ");
            // The same hard cast as in WriteScripts applies here: PlAllPointApps must be a
            // string[,] or null.
            Write(Html.ElSelect("id_PointAppNo", (string[,])ViewData["PlAllPointApps"], "formData.PointAppNo", null, null, false, ""));
            WriteLiteral("\r\n        </el-form-item>\r\n        ");
            // Shared package fields are inserted between the application choice and the remark
            // inside the basic tab.
            PartialView(new Shared_PackageCommon());
            WriteLiteral("\r\n<el-form-item class=\"form-group\"");
            WriteLangLabel("      ", CultureTag, "_Remark");
            WriteLiteral("  prop=\"Remark\">\r\n\r\n"
                + "<el-input v-model=\"formData.Remark\"  id=\"id_Remark\" type=\"textarea\" :rows=\"5\"  class=\"zm-form-input-control\"/>\r\n\r\n"
                + "</el-form-item> \r\n<el-form-item class=\"form-group\"");
            // RNO is entered as text but checked by the integer validator; new records start at 1.
            WriteLangLabel("      ", CultureTag, "_RNO");
            WriteLiteral("  prop=\"RNO\">\r\n\r\n"
                + "            <el-input v-model=\"formData.RNO\" id=\"id_RNO\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n\r\n"
                + "</el-form-item>\r\n        </el-tab-pane>\r\n\r\n\r\n\r\n"
                + "            <el-tab-pane name=\"id_package_fun\" label=\"功能扩展\">\r\n"
                + "            <el-form-item class=\"form-group\" label-width=\"0\" prop=\" ftypes\">\r\n\r\n"
                + "                <package-fun-editor id='id_package-fun' ref=\"packageFun\" :ftypes=\"ftypes\" :pfcfg=\"packageFunConfig\"\r\n"
                + "                                        parenttype=\"menu\" v-bind:parentid=\"billId\"\r\n"
                + "                                    v-bind:has-methods=\"true\" v-bind:has-fields=\"true\"\r\n"
                + "                                    v-bind:has-props=\"true\" page-type=\"controller\"\r\n"
                + "                                    v-bind:typekey=\"typeKey\" subkey=\"PackageFun\"\r\n"
                + "                                    class='script-edit zm-form-script-control '></package-fun-editor>\r\n\r\n"
                + "            </el-form-item>\r\n\r\n\r\n        </el-tab-pane>\r\n\r\n        </el-tabs>\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n");
        }

        /// <summary>
        /// The dialog must sit inside the component's markup because its visibility is bound to
        /// fontDlgActive and its buttons call fontDlgOk and fontDlgClose.
        /// </summary>
        private void WriteIconDialog()
        {
            // The iframe's src is bound to fontDlgSrc, which stays empty until fontDlgSelectShow
            // sets it. Closing by the header button also goes through fontDlgClose, which only
            // sets the dialog to hidden.
            WriteLiteral("\r\n\r\n<el-dialog title=\"选择文字图标\" width=\"96%\"  :visible.sync=\"fontDlgActive\" :before-close=\"fontDlgClose\" center>\r\n"
                + "      <iframe :src=\"fontDlgSrc\" frameborder=\"0\" width=\"100%\" height=\"350px\"></iframe>\r\n"
                + "      <span slot=\"footer\" class=\"dialog-footer\">\r\n"
                + "        <el-button type=\"primary\" v-on:click=\"fontDlgOk\">确 定</el-button>\r\n"
                + "        <el-button v-on:click=\"fontDlgClose\">取 消</el-button>\r\n"
                + "      </span>\r\n</el-dialog>\r\n\r\n\r\n\r\n");
        }
    }
}
