/*
 * Renders the add, edit or detail page for a single form-field record. The page works either on
 * its own or inside an iframe dialog. The server writes `edtype`, `id`, `pid`, `popupID` and two
 * option lists into the Vue `data` object of the Scripts section. In the browser, `mounted`
 * decides where the form data comes from: inside an iframe it uses the parent window's
 * `_formFieldObj` (for every mode except add), and otherwise it calls `fillData` with `billId`.
 * `doSaveCore` validates the form, fills in the record keys, and then either hands the data back
 * through a callback (iframe) or saves it with `zmutil.doSave`. The body writes top and bottom
 * toolbars and a tabbed form whose inputs are bound to `formData`, plus shared partial views.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    using System.Globalization;
    using CultureInfo = System.Globalization.CultureInfo;
    using System.Text.Encodings.Web;
    using System.Text.Json;
    using System.Threading.Tasks;
    using QuanoTec.Sys.Resources;

    public class Form_FormFieldEdit : RazorViewBase<object>
    {
        /// <summary>
        /// Turns a ViewData value into a JavaScript literal that can be placed directly into the
        /// script. A string that parses as a finite number is written as a bare number: "42" gives
        /// 42, "3.50" gives 3.5 and "1e3" gives 1000. A string that does not parse, such as "abc",
        /// is written as the quoted JSON string "\"abc\"". A null value is written as null.
        /// </summary>
        private static string ToScriptValue(object value)
        {
            if (value is string s && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var n)
                && !double.IsNaN(n) && !double.IsInfinity(n))
            {
                // "R" keeps round-trip precision, and the invariant culture keeps '.' as the
                // decimal separator, so the output is a valid JavaScript number whatever the
                // server's culture is.
                return n.ToString("R", CultureInfo.InvariantCulture);
            }
            // Handles non-strings, non-numeric strings and strings that parse to NaN or Infinity.
            // For example, "NaN" becomes the quoted string "\"NaN\"" instead of a bare NaN.
            return JsonSerializer.Serialize(value);
        }
#pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            // `edtype` drives the title, the save buttons and the client mode. When it is null,
            // the script treats the page as "add", and the server-side `!= "detail"` checks still
            // show the save buttons.
            string edtype = ViewData["edtype"] as string;
            string id = ViewData["id"] as string;
            string pid = ViewData["pid"] as string;
            ViewData["Title"] = Html.MakeTitleByEditType(edtype, "字段");
            ViewData["MenuKey"] = "Form";
            Layout = "../Shared/_Manage.cshtml";
            string by = ViewData["CultureTag"] as string;
            WriteLiteral("\r\n");

            // The four shared partials are written into the Scripts section ahead of the inline
            // script block.
            DefineSection("Scripts", async () =>
            {
                WriteLiteral("\r\n\r\n\r\n\r\n\r\n    ");
                PartialView(new Shared_ScriptEditor());
                WriteLiteral("\r\n    ");
                PartialView(new Shared_FlowEditor());
                WriteLiteral("\r\n    ");
                PartialView(new Shared_BoolConditionEditor());
                WriteLiteral("\r\n    ");
                PartialView(new Shared_CommonListFieldScript());
                // `frameReady` and `frameReturnData` on this window forward to the `linkDlg`
                // handlers, so dialogs opened from this page can report back. In `mounted`, this
                // page also calls `frameReady` on its own parent.
                WriteLiteral("\r\n\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        window.frameReady = function (key, window) {\r\n            if (linkDlgFrameReady(key, window)) {\r\n            }\r\n        };\r\n        window.frameReturnData = function (key, data) {\r\n            if (linkDlgFrameReturnData(key, data)) {\r\n            }\r\n        };\r\n\r\n\r\n\r\n        let id = 1000;\r\n        console.log(\"start\");\r\n        var myVue = ManageVue(CommonListFieldManageVue({\r\n  data() {\r\n    return {\r\n                    popupID: ");
                // Goes through ToScriptValue, so a numeric id is written unquoted and any other
                // value as a JSON literal. `mounted` passes it to the parent window's
                // `frameReady`.
                Write(Html.Raw(ToScriptValue(ViewData["popupID"])));
                WriteLiteral(",\r\n                    fieldMappingTypeOptions: ");
                Write(Html.Raw(Html.GetDataValueLabelList(QuanoTec.Util.PickListUtil.SysReportFieldMappingType)));
                WriteLiteral(",\r\n                            parentFieldOptions: ");
                // The cast to `string[,]` throws if ViewData holds some other type. A missing
                // entry passes the cast as null.
                Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlParentFieldLists"])));
                WriteLiteral(",\r\n                    //当前字段是否是动态字典\r\n                    curFieldIsDyPickList: false,\r\n\t\tedtype:\"");
                // Falls back to "add", so a page opened without `edtype` behaves as a new record
                // and loads no data.
                Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(edtype) ? "add" : edtype)));
                WriteLiteral("\",\r\n         billId:\"");
                Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(id) ? "" : id)));
                // Only `Width` and `RNO` have rules; both are checked as integers on blur. Their
                // keys must match the `prop` names of the form items.
                WriteLiteral("\",\r\n                    preId: \"id_\",\r\n                    activeTabName: \"id_base\",\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tWidth:[{ trigger: 'blur', validator:zmutil.intValidator}],\r\n\t\t\t\t\tRNO:[{ trigger: 'blur', validator:zmutil.intValidator}]},\r\n pid :\"");
                Write(Html.Raw(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(pid) ? "" : pid)));
                // In an iframe, for non-add modes, `formData` is the parent's `_formFieldObj`
                // object itself, and `pid` is replaced by that object's `FormSNO` when one is
                // present. Outside an iframe, only non-add modes load data from the server.
                // `setCtrStatus` runs last in every branch.
                WriteLiteral("\",\r\n                    linkDlgSrc: \"\",\r\n                    linkDlgActive: false,\r\n         typeKey:\"SysSetFormField\"\r\n\r\n\r\n\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\r\n\r\n\r\n                if (that.isInIframe) {\r\n                    //隐藏框架的上 左 下\r\n                    that.hideFrameDiv();\r\n                    window.parent.frameReady(that.popupID, window);\r\n                    if (that.edtype != \"add\") {\r\n                        var obj = window.parent._formFieldObj;\r\n                        if (obj[\"FormSNO\"]) {\r\n                            that.pid = obj[\"FormSNO\"];\r\n                        }\r\n                        that.formData = obj;\r\n                        that.setCtrStatus();\r\n                    }\r\n                    else {\r\n                        that.setCtrStatus();\r\n                    }\r\n                }\r\n                else {\r\n            if(that.edtype!=\"add\"){\r\n                that.fillData(that.billId);\r\n            }\r\n\t\t\telse{\r\n\t\t\t\tthat.setCtrStatus();\r\n\t\t\t}\r\n    ");
                // Before saving, `SNO` and `FormSNO` are written into `formData`, which ties the
                // record to `billId` and the parent `pid`. Inside an iframe, nothing is sent to
                // the server; the data goes to the callback with `true`.
                WriteLiteral("            }\r\n\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\t\tmethods: {\r\n                \r\n\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n            location.href=\"FormField.aspx\"+'?pid='+that.pid;\r\n        }\r\n        ,\r\n            doSave: function (callback) {\r\n                var that = this;\r\n                return that.doSaveCore(null);\r\n            }\r\n            ,\r\n            doSaveCore: function (callback) {\r\n                var that = this;\r\n                this.$refs.formData.validate(function (valid, errorRules) {\r\n                    if (valid) {\r\n                        this.loading = true;\r\n                        var data = that.formData;\r\n                        data[\"SNO\"] = that.billId;\r\n                        data[\"FormSNO\"] = that.pid;\r\n\r\n                        if (that.isInIframe) {\r\n                            this.loading = false;\r\n                            if (callback) {\r\n                                callback(true, data);\r\n                            }\r\n                        }\r\n        ");
                // After a server save, update mode reloads this page and add mode returns to the
                // list for the same `pid`. If validation fails, the errors are shown and the
                // callback receives `false`.
                WriteLiteral("                else {\r\n\r\n                            zmutil.doSave(that.typeKey, that.edtype, data, function () {\r\n                                this.loading = false;\r\n\r\n                                if (that.edtype != \"add\") {\r\n                                    location.reload();\r\n                                }\r\n                                else {\r\n                                    that.doCancel();\r\n                                }\r\n                            });\r\n\r\n                        }\r\n\r\n                    } else {\r\n                        zmutil.validatorShowError(that, errorRules);\r\n                        if (callback) {\r\n                            callback(false, data);\r\n                        }\r\n                        return false\r\n                    }\r\n                });\r\n            },\r\n\t\t setCtrStatus:function() {\r\n\t\t\tvar that=this;\r\n\t\t\t\t\r\n\t\t}\r\n,\r\n         fillData:function(billId) {\r\n\t\t\tvar that=this;\r\n            zmutil.fillData(that.typeKey,billId, function (obj) {\r\n\t");
                // `saveIsOkAsyn` lets the parent frame start validation and receive the result
                // through its own callback.
                WriteLiteral("\t\t\tthat.formData=obj;\r\n\r\n                if(obj[\"FormSNO\"]){\r\n\t\t\t\t\tthat.pid=obj[\"FormSNO\"];\r\n\t\t\t\t}\r\n\t\t\t\tthat.setCtrStatus();\r\n            });\r\n        }\r\n\r\n  }\r\n        }));\r\n\r\n\r\n\r\n        window.saveIsOkAsyn = function (callback) {\r\n            myVue.doSaveCore(callback);\r\n        };\r\n    </script>\r\n");
            });

            WriteLiteral("<el-row v-if=\"hasFrame\" > \r\n\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
            // The save button is written only when the mode is not "detail"; the cancel button is
            // always present. The whole toolbar appears only when `hasFrame` is true.
            if (edtype != "detail")
            {
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
            }
            // `ref="formData"` is the handle that `doSaveCore` uses through
            // `this.$refs.formData.validate`, so the two must stay the same.
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n        <el-tabs class=\"zm-nav-tabs\" v-model=\"activeTabName\">\r\n            <el-tab-pane name=\"id_base\" label=\"基本\">\r\n                <el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", " label=\"", 6255, "\"", 6348, 1);
            WriteAttributeValue("", 6263, Lang.GetString(by, "_Field_Name"), 6263, 85, false);
            EndWriteAttribute();
            WriteLiteral(" prop=\"Name\">\r\n\r\n                    <el-input v-model=\"formData.Name\"  id=\"id_Name\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 6592, "\"", 6687, 1);
            WriteAttributeValue("", 6605, Lang.GetString(by, "_Display"), 6605, 82, false);
            EndWriteAttribute();
            WriteLiteral("  prop=\"Display\">\r\n\r\n");
            // The yes/no fields (Display, QuickSearch, GlobalSearch and LockedField) each use an
            // `ElNumSelect` built from the `Sys_Bool` pick list and bound to the matching
            // `formData` path.
            Write(Html.ElNumSelect("id_Display", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.Display"));
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n\r\n                <el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", " label=\"", 6858, "\"", 6953, 1);
            WriteAttributeValue("", 6866, Lang.GetString(by, "_Quick_Search"), 6866, 87, false);
            EndWriteAttribute();
            WriteLiteral(" prop=\"QuickSearch\">\r\n                    ");
            Write(Html.ElNumSelect("id_QuickSearch", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.QuickSearch"));
            WriteLiteral("\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" label=\"全局搜索\" prop=\"GlobalSearch\">\r\n                    ");
            Write(Html.ElNumSelect("id_GlobalSearch", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.GlobalSearch"));
            WriteLiteral("\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", " label=\"", 7388, "\"", 7479, 1);
            WriteAttributeValue("", 7396, Lang.GetString(by, "_Width_PX"), 7396, 83, false);
            EndWriteAttribute();
            // The locked-field item is shown only while `notSupportFieldShow` is truthy on the Vue
            // instance.
            WriteLiteral(" prop=\"Width\">\r\n\r\n                    <el-input v-model=\"formData.Width\" id=\"id_Width\" type=\"text\" class=\"zm-form-input-control   zm-form-input-control-width\" />\r\n\r\n</el-form-item>\r\n                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\"");
            BeginWriteAttribute("label", " label=\"", 7737, "\"", 7832, 1);
            WriteAttributeValue("", 7745, Lang.GetString(by, "_Locked_Field"), 7745, 87, false);
            EndWriteAttribute();
            WriteLiteral(" prop=\"LockedField\">\r\n\r\n");
            Write(Html.ElNumSelect("id_LockedField", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.LockedField"));
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 7996, "\"", 8087, 1);
            WriteAttributeValue("", 8009, Lang.GetString(by, "_RNO"), 8009, 78, false);
            EndWriteAttribute();
            WriteLiteral("  prop=\"RNO\">\r\n\r\n                    <el-input v-model=\"formData.RNO\" id=\"id_RNO\" type=\"text\" class=\"zm-form-input-control   zm-form-input-control-width\" />\r\n\r\n</el-form-item>\r\n            </el-tab-pane>\r\n            ");
            // Adds its content inside the same `el-tabs`, after the base pane.
            PartialView(new Shared_CommonListField());
            WriteLiteral("\r\n        </el-tabs>\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n<el-row v-if=\"hasFrame\">\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");
            // Repeats the top toolbar, centered, under the same `hasFrame` and detail-mode
            // conditions.
            if (edtype != "detail")
            {
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
            }
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
            // Written last, after the closing toolbar markup.
            PartialView(new Shared_CommonListFieldBottom());
            WriteLiteral("");
        }
    }
}
#pragma warning restore 1591
