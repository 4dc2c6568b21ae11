/*
 * Renders the data-processing settings page as a Razor view. The page body is a fixed Element UI
 * form with checkboxes for generating check-value, default, load, save and list scripts, each
 * paired with an extra-script editor, plus a read-only disabled-fields checkbox. A Scripts section
 * places the popup id from ViewData into inline JavaScript that builds a Vue instance bound to a
 * configuration object owned by the parent window. Inside a popup frame, the page tells the parent
 * it is ready and hands the edited object back through window.saveIsOk.
 */
using System;
using System.Threading.Tasks;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// Keeps its markup in three static strings built once for the type, so each render only writes
    /// them out.
    /// </summary>
    public class FreeController_dataProcessCfg : RazorViewBase<object>
    {
        /// <summary>
        /// Joins the markup fragments, so the emitted page uses CRLF line breaks on any server
        /// platform.
        /// </summary>
        private const string NewLine = "\r\n";

        /// <summary>
        /// Opening of the inline script. It ends partway through a statement at 'var popupID=', so
        /// whatever is written between ScriptHead and ScriptTail becomes the right-hand side of
        /// that assignment.
        /// </summary>
        private static readonly string ScriptHead = string.Join(NewLine, new[]
        {
            "",
            "    <script type=\"text/javascript\">",
            "        var popupID=",
        });

        /// <summary>
        /// Starts with the ';' that closes the popupID assignment. isInIframe multiplies popupID by
        /// 1 to make it a number: 3 gives true and 0 gives false. Only when it is true does mounted
        /// hide the frame chrome and call window.parent.frameReady. formData is the parent's
        /// _dataProcessConfig object, so the form edits that object. saveIsOkInner, exposed as
        /// window.saveIsOk, passes it back through frameReturnData, because checkSave returns true.
        /// parametersList gives every editor an empty list.
        /// </summary>
        private static readonly string ScriptTail = string.Join(NewLine, new[]
        {
            ";",
            "        var dataProcessConfig = window.parent._dataProcessConfig;",
            "",
            "        function isInIframe(){",
            "            return (1*popupID)>0;",
            "        }",
            "var myVue = ManageVue({",
            "  data() {",
            "       return {",
            "          popupID:popupID,",
            "             activeTabName :\"id_base\",",
            "             formData:dataProcessConfig,",
            "       };",
            "  },",
            "mounted(){ ",
            "    var that = this;",
            "            if(isInIframe())",
            "            {",
            "                //隐藏框架的上 左 下",
            "                that.hideFrameDiv();",
            "                window.parent.frameReady(popupID, window);",
            "            }",
            "            }, computed: {",
            "    typeKey: function () { ",
            "                    return \"SysSetForm\";",
            "    },",
            "                // 控制显示的内容",
            "                parametersList: function () {",
            "                    return function (value) {",
            "                        return [];",
            "                    }",
            "                }",
            "            },",
            "    methods: {",
            "        checkSave: function() {",
            "             var that = this;",
            "            return true;",
            "        },",
            "        saveIsOkInner: function() {",
            "            var that = this;",
            "            if (that.checkSave()) {",
            "                var citem = {",
            "                    result: \"ok\",",
            "                    data: that.formData,",
            "                };",
            "                window.parent.frameReturnData(popupID, citem);",
            "                return true;",
            "            }",
            "            return false;",
            "        },",
            "    }",
            "});",
            "  window.saveIsOk = function () {",
            "      return myVue.saveIsOkInner();",
            "       };",
            "",
            "",
            "",
            "</script>",
            "<style type=\"text/css\">",
            "    .icons_container{",
            "          display:flex;",
            "            flex-direction:row;",
            "            flex-wrap:wrap;",
            "    }",
            "",
            "</style>",
            "",
        });

        /// <summary>
        /// Each extra-script editor shows only when notSupportFieldShow and its matching Gen
        /// checkbox are both truthy. It binds to the formData property named by its subkey, with
        /// typeKey fixed to SysSetForm. The check-value Gen checkbox also depends on
        /// notSupportFieldShow, while the other four Gen checkboxes always show.
        /// </summary>
        private static readonly string FormBody = string.Join(NewLine, new[]
        {
            "",
            "",
            "",
            "<div class=\"zm-form-wrapper\">",
            "              ",
            " <el-form ref=\"formData\" :model=\"formData\"  label-width=\"150px\"  class=\"zm-form\">",
            "",
            "        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"生成校验脚本\" prop=\"checkValueGen\">",
            "    <el-checkbox v-model=\"formData.checkValueGen\"  id=\"id_checkValueGen\" type=\"text\" class=\"zm-form-input-control\">是</el-checkbox>",
            "</el-form-item>",
            "        <el-form-item class=\"form-group\" label=\"附加校验脚本\" v-if=\"notSupportFieldShow&&formData.checkValueGen\" prop=\"checkValueScript\">",
            "            <flow-js-editor sname=\"附加校验脚本\" id='id_checkValueScript' v-model=\"formData.checkValueScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('checkValueScript')\" v-bind:typekey=\"typeKey\" subkey=\"checkValueScript\"></flow-js-editor>",
            "</el-form-item> ",
            "",
            "<el-form-item class=\"form-group\"      label=\"生成默认值脚本\"  prop=\"defaultGen\">",
            "      <el-checkbox v-model=\"formData.defaultGen\" id=\"id_defaultGen\"  class=\"zm-form-check-control\">是</el-checkbox>",
            "</el-form-item>",
            "        <el-form-item class=\"form-group\" label=\"附加默认值脚本\" v-if=\"notSupportFieldShow&&formData.defaultGen\" prop=\"defaultScript\">",
            "            <flow-js-editor sname=\"附加默认值脚本\" id='id_defaultScript' v-model=\"formData.defaultScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('defaultScript')\" v-bind:typekey=\"typeKey\" subkey=\"defaultScript\"></flow-js-editor>",
            "</el-form-item> ",
            "",
            "<el-form-item  class=\"form-group\"  label=\"生成加载数据脚本\"  prop=\"loadGen\">",
            "<el-checkbox v-model=\"formData.loadGen\" id=\"id_loadGen\"  class=\"zm-form-check-control\">是</el-checkbox>\t\t",
            "</el-form-item>",
            "        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow&&formData.loadGen\" label=\"附加加载数据脚本\" prop=\"loadScript\">",
            "            <flow-js-editor sname=\"附加加载数据脚本\" id='id_loadScript' v-model=\"formData.loadScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('loadScript')\" v-bind:typekey=\"typeKey\" subkey=\"loadScript\"></flow-js-editor>",
            "</el-form-item> ",
            "",
            " <el-form-item  class=\"form-group\"   label=\"生成保存数据脚本\"  prop=\"saveGen\">",
            "<el-checkbox v-model=\"formData.saveGen\" id=\"id_saveGen\"  class=\"zm-form-check-control\">是</el-checkbox>",
            "</el-form-item>",
            "        <el-form-item class=\"form-group\" label=\"附加保存数据脚本\" v-if=\"notSupportFieldShow&&formData.saveGen\" prop=\"saveScript\">",
            "            <flow-js-editor sname=\"附加保存数据脚本\" id='id_saveScript' v-model=\"formData.saveScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('saveScript')\" v-bind:typekey=\"typeKey\" subkey=\"saveScript\"></flow-js-editor>",
            "</el-form-item> ",
            " <el-form-item  class=\"form-group\"  label=\"生成列表脚本\"  prop=\"listGen\">",
            "         <el-checkbox v-model=\"formData.listGen\" id=\"id_listGen\"  class=\"zm-form-check-control\">是</el-checkbox>\t",
            "    </el-form-item>",
            "        <el-form-item class=\"form-group\" label=\"附加列表脚本\" v-if=\"notSupportFieldShow&&formData.listGen\" prop=\"listScript\">",
            "            <flow-js-editor sname=\"附加列表脚本\" id='id_listScript' v-model=\"formData.listScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('listScript')\" v-bind:typekey=\"typeKey\" subkey=\"listScript\"></flow-js-editor>",
            "</el-form-item>",
            "",
            "        <el-form-item class=\"form-group\" label=\"启用禁用字段\" prop=\"pageDisabled\">",
            "            <el-checkbox v-model=\"formData.pageDisabled\" disabled=\"true\" id=\"id_pageDisabled\" class=\"zm-form-check-control\">是</el-checkbox>",
            "        </el-form-item>",
            "",
            "    </el-form>",
            "    ",
            "    </div>",
            "    ",
            "",
        });

        public FreeController_dataProcessCfg()
        {
        }

        /// <summary>
        /// Sets the title, menu key and layout, registers the Scripts section for the layout to
        /// place, then writes the form as the page body.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            ViewData["Title"] = "数据处理设置";
            ViewData["MenuKey"] = "CustomFonts";
            // Relative layout path. The Scripts section defined below appears wherever this layout
            // renders it.
            Layout = "../Shared/_Manage.cshtml";
            var cultureTag = ViewData["CultureTag"];

            DefineSection("Scripts", new Func<Task>(async () =>
            {
                WriteLiteral("\r\n    ");
                PartialView(new Shared_ScriptEditor());
                WriteLiteral("\r\n    ");
                PartialView(new Shared_FlowEditor());
                // ScriptHead, the popupID value and ScriptTail must be written in this order, with
                // nothing between them, or the JavaScript assignment is left incomplete.
                WriteLiteral(ScriptHead);
                // If the value written here is not numeric, 1*popupID becomes NaN, which is not
                // greater than 0, so the page acts as if it were not in a frame.
                Write(ViewData["popupID"]);
                WriteLiteral(ScriptTail);
            }));

            // The form markup is the only body content; everything else reaches the page through
            // the layout and the Scripts section.
            WriteLiteral(FormBody);
        }
    }
}
