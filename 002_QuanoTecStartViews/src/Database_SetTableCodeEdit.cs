/*
 * Renders the management page that edits a table record's server-side code. The page is a tabbed
 * form of fix-flow diagrams, service, interface and entity script editors, namespace package
 * editors and a function template editor. ExecuteAsync reads the edit type and record id from
 * ViewData, sets the title, menu key and layout, and registers the Scripts section before writing
 * the form markup in document order. The section pulls in the shared editor partials ahead of an
 * inline component script. Server values are written into that script's data. On mount it loads
 * the record (unless adding) and builds five fix flows. Saving posts formData under typeKey.
 */
using System.Threading.Tasks;
using QuanoTec.StartViews;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// The model type is object and is never read; every input this view uses comes from ViewData
    /// entries set by whatever renders it.
    /// </summary>
    public class Database_SetTableCodeEdit : RazorViewBase<object>
    {
        /// <summary>
        /// Emits markup strictly in call order. The Scripts section body is only a registered
        /// callback, so its output appears wherever the layout renders that section, not at this
        /// point in the body.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // A missing or non-string entry gives null. The script later maps null or empty to
            // "add", and only the exact value "detail" hides the save buttons, so a null edtype
            // behaves as an editable new record.
            string edtype = ViewData["edtype"] as string;
            // May be null; it is then written as an empty billId. A non-add edtype with no id
            // still calls fillData, passing an empty id.
            string id = ViewData["id"] as string;
            ViewData["Title"] = Html.MakeTitleByEditType(edtype, "表代码");
            // Stored for the layout or other views to read; this view never reads it back.
            ViewData["MenuKey"] = "Table";
            // Relative path to the shared management layout; this body and the Scripts section are
            // rendered inside it.
            Layout = "../Shared/_Manage.cshtml";
            var tag0 = ViewData["CultureTag"];
            WriteLiteral("\r\n");

            // The editor partials are written before the inline script, so the components that the
            // page markup uses exist before ManageVue creates the page component.
            DefineSection("Scripts", async () =>
            {
                WriteLiteral("\r\n\r\n\t\t    \r\n");

                // Each PartialView call writes one shared editor's own markup and script into the
                // section; the literal whitespace between them only affects output formatting.
                PartialView(new Shared_ScriptEditor());
                WriteLiteral("\r\n");

                PartialView(new Shared_FlowEditor());
                WriteLiteral("\r\n");

                PartialView(new Shared_ClassEditor());
                WriteLiteral("\r\n ");

                PartialView(new Shared_NamePackageEditor());

                WriteLiteral("\r\n    ");

                PartialView(new Shared_FixFlowEditor());

                WriteLiteral("\r\n    ");

                PartialView(new Shared_RawCodeEditor());

                WriteLiteral("\r\n    ");

                PartialView(new Shared_PackageFunEditor());

                // Opens the component definition. Server values are spliced into the data object,
                // so edtype and billId end up as string literals inside double quotes.
                WriteLiteral("\r\n\t\t<style type=\"text/css\">\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n\t\t\t edtype:\"");
                // An empty or null edtype becomes "add". mounted then takes the new-record branch
                // and doSave posts to "addExtend".
                Write((string.IsNullOrEmpty(edtype) ? "add" : edtype));

                WriteLiteral("\",\r\n         billId:\"");
                // A missing id becomes an empty string, which doSave copies into the SNO field of
                // the saved data.
                Write((string.IsNullOrEmpty(id) ? "" : id));

                WriteLiteral("\",\r\n                    packageFunConfig: ");
                // The value is placed directly after "packageFunConfig:" as raw script text. It
                // must therefore already be a valid script expression, such as a JSON object, or
                // the whole component definition fails to parse.
                Write(Html.Raw(ViewData["packageFunConfig"]));

                // ftypes lists ten groups passed to the function template editor: the first three
                // use ftype ScriptMethods and the other seven use ScriptFlow, each keyed by its
                // stype. typeKey "SysSetTable" is sent with every load and save call.
                // activeTabName starts on "id_getload", the first tab's name. In mounted, fillData
                // runs asynchronously, so the five init*FixFlow calls build their node chains
                // before the record arrives. That works because the edit nodes read formData
                // lazily, when their params are requested.
                WriteLiteral(",\r\n                    ftypes: [{\r\n                        title: \"实体类扩展\",\r\n                        stype: \"ServerScriptMethods\",\r\n                        ftype: \"ScriptMethods\",\r\n                        items: []\r\n                    }, {\r\n                        title: \"服务类扩展\",\r\n                        stype: \"ServerClassMethods\",\r\n                        ftype: \"ScriptMethods\",\r\n                        items: []\r\n                    }, {\r\n                        title: \"服务接口类扩展\",\r\n                        stype: \"ServerOtherMethods\",\r\n                        ftype: \"ScriptMethods\",\r\n                        items: []\r\n                    }, {\r\n                        title: \"后台开始载入时\",\r\n                        stype: \"ServerBeginLoadScript\",\r\n                        ftype: \"ScriptFlow\",\r\n                        items: []\r\n                    }, {\r\n                        title: \"后台载入完成时\",\r\n                        stype: \"ServerAfterLoadScript\",\r\n                        ftype: \"ScriptFlow\",\r\n                  " +
                    "      items: []\r\n                    }, {\r\n                        title: \"填充数据\",\r\n                        stype: \"ServerFillDataScriptFlow\",\r\n                        ftype: \"ScriptFlow\",\r\n                        items: []\r\n                    }, {\r\n                        title: \"填充列表数据\",\r\n                        stype: \"ServerFillListDataScriptFlow\",\r\n                        ftype: \"ScriptFlow\",\r\n                        items: []\r\n                    }, {\r\n                        title: \"设置默认值\",\r\n                        stype: \"ServerSetDefaultValueScriptFlow\",\r\n                        ftype: \"ScriptFlow\",\r\n                        items: []\r\n                    }, {\r\n                        title: \"开始删除时\",\r\n                        stype: \"ServerDeleteScriptFlow\",\r\n                        ftype: \"ScriptFlow\",\r\n                        items: []\r\n                    }\r\n                        , {\r\n                        title: \"删除完成时\",\r\n                        stype: \"ServerAfterDeleteScriptFlow\",\r\n          " +
                    "              ftype: \"ScriptFlow\",\r\n                        items: []\r\n                    }\r\n                    ],\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n\r\n                    updateNodeConfig: {},\r\n                    loadNodeConfig: {},\r\n                    addNodeConfig: {},\r\n                    deleteNodeConfig: {},\r\n                    listNodeConfig: {},\r\n\r\n                    formRules: {\r\n                       },\r\n\r\n                    activeTabName: \"id_getload\",\r\n\r\n         typeKey:\"SysSetTable\"\r\n\r\n\r\n\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n            if(that.edtype!=\"add\"){\r\n                that.fillData(that.billId);\r\n            }\r\n\t\t\telse{\r\n\t\t\t\tthat.setCtrStatus();\r\n\t\t\t}\r\n\r\n                that.initLoadFixFlow();\r\n                that.initListFixFlow();\r\n                that.initAddFixFlow();\r\n                that.initUpdateFixFlow();\r\n                that.initDeleteFixFlow();\r\n             \r\n\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n                ");

                // beforesaveServiceScript copies the service editor's interfaceScript into
                // IserviceSyncScript, the only writer of that disabled field. Each init*FixFlow
                // builds a linear chain from a start node, mixing system nodes with editable
                // nodes. For example, the list flow runs start, query many, fill single, editable
                // FillListData, then finish. The load flow has four editable nodes, and the add,
                // update and delete flows have two each. setCommonFixFlowEditNode binds an
                // editable node to one formData field. Its getParamsConfig reads formData[field]
                // at call time and tags the request with typeKey, the field as subkey and the flow
                // type as cuskey. setResultValue writes back with Vue.set so a field absent from
                // formData still becomes reactive.
                WriteLiteral("beforesaveServiceScript: function (e) {\r\n                    var that = this;\r\n                    console.log(e);\r\n                    console.log(e.interfaceScript);\r\n                    that.formData.IserviceSyncScript = e.interfaceScript;\r\n                },\r\n                initListFixFlow : function () {\r\n                    var that = this;\r\n                    var fixFlowType = \"list\";\r\n\r\n                    var nodeConfig = fixFlowCreateStartNode(\"载入开始\", \"载入开始\");\r\n\r\n                    var sysListCorenode = fixFlowAddChildSysNode(nodeConfig, \"查询多条数据\", \"系统执行查询多条数据核心动作\");\r\n\r\n                    var sysfillCorenode = fixFlowAddChildSysNode(sysListCorenode, \"填充单条数据\", \"系统对每条数据分别进行加载单条数据中的数据填充\");\r\n\r\n                    var FillListData = that.setCommonFixFlowEditNode(sysfillCorenode, \"填充多条数据\", \"填充多条数据\", \"FillListData\", fixFlowType);\r\n\r\n                    var sysfinishnode = fixFlowAddChildSysNode(FillListData, \"系统载入完成\", \"系统载入完成并返回载入结果\");\r\n\r\n                    console.log(nodeConfig);\r\n         " +
                    "           that.listNodeConfig = nodeConfig;\r\n\r\n                },\r\n                initAddFixFlow: function () {\r\n                    var that = this;\r\n                    var fixFlowType = \"add\";\r\n\r\n                    var nodeConfig = fixFlowCreateStartNode(\"添加开始\", \"添加开始\");\r\n\r\n                    var PreAdd = that.setCommonFixFlowEditNode(nodeConfig, \"开始添加时\", \"开始添加时\", \"PreAdd\", fixFlowType);\r\n\r\n                    var sysAddCorenode = fixFlowAddChildSysNode(PreAdd, \"系统添加\", \"系统执行添加核心动作\");\r\n\r\n                    var AddComplete = that.setCommonFixFlowEditNode(sysAddCorenode, \"添加完成时\", \"添加完成时\", \"AddComplete\", fixFlowType);\r\n\r\n                    var sysfinishnode = fixFlowAddChildSysNode(AddComplete, \"系统添加完成\", \"系统添加完成并返回添加结果\");\r\n\r\n                    console.log(nodeConfig);\r\n\r\n                    that.addNodeConfig = nodeConfig;\r\n\r\n                },\r\n\r\n                initDeleteFixFlow: function () {\r\n                    var that = this;\r\n                    var fixFlowTyp" +
                    "e = \"delete\";\r\n\r\n                    var nodeConfig = fixFlowCreateStartNode(\"删除开始\", \"删除开始\");\r\n\r\n                    var PreDelete = that.setCommonFixFlowEditNode(nodeConfig, \"开始删除时\", \"开始删除时\", \"PreDelete\", fixFlowType);\r\n\r\n                    var sysDeleteCorenode = fixFlowAddChildSysNode(PreDelete, \"系统删除\", \"系统执行删除核心动作\");\r\n\r\n                    var DeleteComplete = that.setCommonFixFlowEditNode(sysDeleteCorenode, \"删除完成时\", \"删除完成时\", \"DeleteComplete\", fixFlowType);\r\n\r\n                    var sysfinishnode = fixFlowAddChildSysNode(DeleteComplete, \"系统删除完成\", \"系统删除完成并返回删除结果\");\r\n\r\n                    console.log(nodeConfig);\r\n\r\n                    that.deleteNodeConfig = nodeConfig;\r\n\r\n                },\r\n\r\n                initLoadFixFlow: function () {\r\n                    var that = this;\r\n                    var fixFlowType = \"load\";\r\n\r\n                    var nodeConfig = fixFlowCreateStartNode(\"载入前\", \"载入前\");\r\n\r\n                    var PreLoad = that.setCommonFixFlowEditNode(nodeConfig, \"加载单条前\", \"加载单条数据前\", \"PreLoad\", fixFlowType);\r\n\r\n              " +
                    "      var sysLoadCorenode = fixFlowAddChildSysNode(PreLoad, \"查询单条数据\", \"系统查询单条数据\");\r\n\r\n                    var FillData = that.setCommonFixFlowEditNode(sysLoadCorenode, \"填充数据\", \"填充已经加载的单条或者多条数据\", \"FillData\", fixFlowType);\r\n\r\n\r\n                    var SetDefaultValue = that.setCommonFixFlowEditNode(FillData, \"设置默认值\", \"对已经加载的单条数据设置默认值\", \"SetDefaultValue\", fixFlowType);\r\n\r\n\r\n                    var LoadComplete = that.setCommonFixFlowEditNode(SetDefaultValue, \"加载单条后\", \"加载单条数据后\", \"LoadComplete\", fixFlowType);\r\n\r\n                    var sysfinishnode = fixFlowAddChildSysNode(LoadComplete, \"全部载入完成\", \"全部载入完成并返回载入结果\");\r\n\r\n                    console.log(nodeConfig);\r\n                    that.loadNodeConfig = nodeConfig;\r\n\r\n                },\r\n\r\n                initUpdateFixFlow: function () {\r\n                    var that = this;\r\n                    var fixFlowType = \"update\";\r\n\r\n                    var nodeConfig = fixFlowCreateStartNode(\"更新开始\", \"更新开始\");\r\n\r\n                    var PreUpdate = that.setCommonFixFlowEd" +
                    "itNode(nodeConfig, \"开始更新时\", \"开始更新时\", \"PreUpdate\", fixFlowType);\r\n\r\n                    var sysUpdateCorenode = fixFlowAddChildSysNode(PreUpdate, \"系统更新\", \"系统执行更新核心动作\");\r\n\r\n                    var UpdateComplete = that.setCommonFixFlowEditNode(sysUpdateCorenode, \"更新完成时\", \"更新完成时\", \"UpdateComplete\", fixFlowType);\r\n\r\n                    var sysfinishnode = fixFlowAddChildSysNode(UpdateComplete, \"系统更新完成\", \"系统更新完成并返回更新结果\");\r\n\r\n                    console.log(nodeConfig);\r\n                    that.updateNodeConfig = nodeConfig;\r\n  \r\n                },\r\n                setCommonFixFlowEditNode: function (parentNode, nodeName, nodeNote, field, fixFlowType) {\r\n                    var that = this;\r\n                    var curnode = fixFlowAddChildEditNode(parentNode, nodeName, nodeNote, field);\r\n                    curnode.getParamsConfig = function (paramItem) {\r\n                        paramItem.scriptType = \"script\";\r\n                        paramItem.content = that.formData[field];\r\n                        paramItem." +
                    "parameters = [];\r\n                                paramItem.typekey = that.typeKey;\r\n                        paramItem.subkey = field;\r\n                        paramItem.cuskey = fixFlowType;\r\n                    };\r\n                    curnode.setResultValue = function (content) {\r\n                        Vue.set(that.formData, field, content);\r\n                    };\r\n                    return curnode;\r\n                },\r\n\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n\r\n\r\n\t\t\t\t\t\t\r\n\t\t\t\r\n            location.href=\"Table.aspx\";\r\n        }\r\n,\r\n         doSave:function(){\r\n\t\t\tvar that=this;\r\n           this.$refs.formData.validate(function(valid,errorRules){\r\n        if (valid) {\r\n          this.loading = true;\r\n            var data=that.formData;\r\n                data[\"SNO\"]=that.billId;\r\n            if (that.$refs.packageFun && that.$refs.packageFun.saveToData) {\r\n                if (!that.$refs.packageFun.saveToData(data)) {\r\n                    return false;\r\n                " +
                    "}\r\n            }\r\n             ");

                // doSave posts to edtype plus "Extend" (for example "edit" gives "editExtend"). On
                // success an existing record reloads the page, while a new one goes back to
                // Table.aspx through doCancel. Failed validation shows the rule errors instead. If
                // the template editor's saveToData returns false, nothing is posted. fillData asks
                // getDataInfo for the id and replaces formData wholesale, which drops any fields
                // the flows set earlier. It then hands PackageFuns to the template editor before
                // setCtrStatus runs.
                WriteLiteral("   zmutil.doSave(that.typeKey,that.edtype+'Extend',data, function () {\r\n\t\t\t\t\tthis.loading = false;\r\n                    if(that.edtype!=\"add\"){\r\n                        location.reload();\r\n                    }\r\n                    else\r\n                    {\r\n                        that.doCancel();\r\n                    }\r\n                 });\r\n\t\t\t}else {\r\n\t\t\t\t  zmutil.validatorShowError(that,errorRules);\r\n\t\t\t\t  return false\r\n\t\t\t\t}\r\n\t\t\t  });\r\n        }\r\n,\r\n\t\t setCtrStatus:function() {\r\n\t\t\tvar that=this;\r\n\t\t\t\t\r\n\r\n\t\t}\r\n,\r\n         fillData:function(billId) {\r\n\t\t\tvar that=this;\r\n\r\n                    zmutil.getJson(that.typeKey, \"getDataInfo\", { id: billId }, function (obj) {\r\n\t\t\t\tthat.formData=obj;\r\n                        if (that.$refs.packageFun && that.$refs.packageFun.loadData) {\r\n                            that.$refs.packageFun.loadData(obj.PackageFuns);\r\n                        }\r\n\t\t\t\tthat.setCtrStatus();\r\n            });\r\n        }\r\n\r\n  }\r\n});\r\n\r\n    </script>\r\n");
            });
            // Top button bar; the bottom bar repeats the same buttons and rule.
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");

            // Only the exact "detail" edit type hides Save; Cancel is always rendered.
            if (edtype != "detail")
            {
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
            }

            // The form's ref "formData" is what doSave validates. The tabs are bound to
            // activeTabName, and the first five tabs each render one fix-flow editor bound to the
            // node config built in mounted. The service class editor raises beforesave, which
            // feeds the interface tab's synced script field. Fields shown only when
            // notSupportFieldShow is true stay in the form model either way.
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n<el-tabs class=\"zm-nav-tabs\" v-model=\"activeTabName\">\r\n\r\n            <el-tab-pane name=\"id_getload\" label=\"加载单条\"><fix-flow-editor :value=\"loadNodeConfig\"></fix-flow-editor></el-tab-pane>\r\n            <el-tab-pane name=\"id_getlist\" label=\"列表列表\"><fix-flow-editor :value=\"listNodeConfig\"></fix-flow-editor></el-tab-pane>\r\n            <el-tab-pane name=\"id_flowadd\" label=\"添加流程\"><fix-flow-editor :value=\"addNodeConfig\"></fix-flow-editor></el-tab-pane>\r\n            <el-tab-pane name=\"id_flowupdate\" label=\"更新流程\"><fix-flow-editor :value=\"updateNodeConfig\"></fix-flow-editor></el-tab-pane>\r\n            <el-tab-pane name=\"id_flowdelete\" label=\"删除流程\"><fix-f" +
                "low-editor :value=\"deleteNodeConfig\"></fix-flow-editor></el-tab-pane>\r\n\r\n    <el-tab-pane  name=\"id_service\" label=\"Service服务\">\r\n\r\n  \r\n         \r\n<el-form-item class=\"form-group\"   label=\"Service脚本\" prop=\"ServiceScript\">\r\n                    <class-script-editor id='id_ServiceScript' v-bind:has-methods=\"true\" v-bind:has-fields=\"true\" v-bind:has-props=\"true\" v-model=\"formData.ServiceScript\" v-bind:typekey=\"typeKey\" subkey=\"ServiceScript\" v-on:beforesave=\"beforesaveServiceScript\" class='script-edit zm-form-script-control '></class-script-editor>\r\n</el-form-item>\r\n\r\n\r\n<el-form-item class=\"form-group\"   label=\"Service命名空间/包引入\" prop=\"ServiceNamePackage\">\r\n                    <name-package-editor id='id_ServiceNamePackage' v-model=\"formData.ServiceNamePackage\" class='script-edit zm-form-script-control' field=\"fieldServiceNamePackage\"></name-package-editor>\r\n</el-form-item>\r\n\r\n                <el-form-item class=\"form-group\"  label=\"Service/IService共用包引入\" prop=\"CommonNamePackage\">\r\n                    <template slo" +
                "t=\"label\">\r\n                        <span>\r\n                            共用包引入\r\n                            <el-tooltip class=\"item\" effect=\"dark\" placement=\"right\">\r\n                                <i class=\"el-icon-question\"></i>\r\n                                <div slot=\"content\">\r\n                                    <p>Service和IService都使用的命名空间/包引入</p>\r\n                                </div>\r\n                            </el-tooltip>\r\n                        </span>\r\n                    </template>\r\n                    <name-package-editor v-model=\"formData.CommonNamePackage\" id=\"id_CommonNamePackage\" type=\"text\" class=\"zm-form-input-control\" field=\"fieldCommonNamePackage\"></name-package-editor>\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"PreScript\" prop=\"PreScript\">\r\n                    <el-input v-model=\"formData.PreScript\" id=\"id_PreScript\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n\r\n         " +
                "       <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"LastScript\" prop=\"LastScript\">\r\n                    <el-input v-model=\"formData.LastScript\" id=\"id_LastScript\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveScript\" prop=\"ReserveScript\">\r\n                    <el-input v-model=\"formData.ReserveScript\" id=\"id_ReserveScript\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" label=\"事务方式提交\" prop=\"SqlModeType\">\r\n                    ");
            // Writes a numeric select built by the helper from the Sys_YesNo pick list, bound to
            // formData.SqlModeType.
            Write((Html.ElNumSelect("id_SqlModeType", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.SqlModeType", null, null, "")));

            WriteLiteral("\r\n                </el-form-item>\r\n\r\n");

            // The native code editors are emitted only when this check on ViewData is true. It is
            // evaluated separately for the service, interface and entity tabs, so all three follow
            // the same setting.
            if (Html.SupportNativeScript(ViewData))
            {
                WriteLiteral("                    <el-form-item class=\"form-group\" label=\"服务原生代码\" prop=\"NamePackage\">\r\n                        <raw-code-editor id='id_ServiceNativeScript' v-model=\"formData.ServiceNativeScript\" field=\"fieldServiceNativeScript\"></raw-code-editor>\r\n                    </el-form-item>\r\n");
            }

            // The IService tab's synced script textarea is read-only in the page. Its content only
            // changes through beforesaveServiceScript or the loaded record.
            WriteLiteral("            </el-tab-pane>\r\n\r\n\r\n<el-tab-pane  name=\"id_iservice\" label=\"IService服务接口\">\r\n<el-form-item class=\"form-group\"   label=\"IService脚本\" prop=\"IServiceScript\">\r\n\r\n<script-editor id='id_IServiceScript'  v-model=\"formData.IServiceScript\"  class='script-edit zm-form-script-control'></script-editor>\r\n</el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" label=\"Service同步脚本\" prop=\"IserviceSyncScript\">\r\n                    <el-input v-model=\"formData.IserviceSyncScript\" id=\"id_IserviceSyncScript\" :disabled=\"true\" type=\"textarea\" :rows=\"10\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"IService命名空间/包\" prop=\"IserviceNamePackage\">\r\n                    <name-package-editor id='id_IserviceNamePackage' v-model=\"formData.IserviceNamePackage\" class='script-edit zm-form-script-control' field=\"fieldIserviceNamePackage\"></name-package-editor>\r\n                </el-form-item>\r\n");

            // Same native-code condition as the service tab, here for the interface editor.
            if (Html.SupportNativeScript(ViewData))
            {
                WriteLiteral("                    <el-form-item class=\"form-group\" label=\"接口原生代码\" prop=\"NamePackage\">\r\n                        <raw-code-editor id='id_IserviceNativeScript' v-model=\"formData.IserviceNativeScript\" field=\"fieldIserviceNativeScript\"></raw-code-editor>\r\n                    </el-form-item>\r\n");
            }

            // The entity tab holds the entity class editor and two package editors. One covers
            // packages shared by all three generated parts; the other covers the entity alone.
            WriteLiteral("</el-tab-pane>\r\n<el-tab-pane  name=\"id_entity\" label=\"Entity实体\">\r\n<el-form-item class=\"form-group\"   label=\"实体脚本\" prop=\"EntityScript\">\r\n                    <class-script-editor id='id_EntityScript' v-bind:has-methods=\"true\" v-bind:has-fields=\"true\" v-bind:has-props=\"true\" v-model=\"formData.EntityScript\" v-bind:typekey=\"typeKey\" subkey=\"EntityScript\" class='script-edit zm-form-script-control '></class-script-editor>\r\n</el-form-item>\r\n\r\n<el-form-item class=\"form-group\"   label=\"所有命名空间/包\" prop=\"NamePackage\">\r\n                    <template slot=\"label\">\r\n                        <span>\r\n                            所有包引入\r\n                            <el-tooltip class=\"item\" effect=\"dark\" placement=\"right\">\r\n                                <i class=\"el-icon-question\"></i>\r\n                                <div slot=\"content\">\r\n                                    <p>Service、IService和Entity实体都使用的命名空间/包引入</p>\r\n                                </div>\r\n                            </el-tooltip>\r\n                        </s" +
                "pan>\r\n                    </template>\r\n                    <name-package-editor id='id_NamePackage' v-model=\"formData.NamePackage\" class='script-edit zm-form-script-control' field=\"fieldNamePackage\"></name-package-editor>\r\n</el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" label=\"实体命名空间/包\" prop=\"EntityNamePackage\">\r\n                    <name-package-editor id='id_EntityNamePackage' v-model=\"formData.EntityNamePackage\" class='script-edit zm-form-script-control' field=\"fieldEntityNamePackage\"></name-package-editor>\r\n                </el-form-item>\r\n");

            // Same native-code condition, here for the entity's own raw code editor.
            if (Html.SupportNativeScript(ViewData))
            {
                WriteLiteral("                    <el-form-item class=\"form-group\" label=\"实体原生代码\" prop=\"NativeScript\">\r\n                        <raw-code-editor id='id_NativeScript' v-model=\"formData.NativeScript\" field=\"fieldNativeScriptt\"></raw-code-editor>\r\n                    </el-form-item>\r\n");
            }

            // The ref "packageFun" is the handle that doSave and fillData look up. Both guard on
            // it and its method existing, so the page still saves and loads without it. It
            // receives ftypes, packageFunConfig and billId as its parent id.
            WriteLiteral("</el-tab-pane>\r\n\r\n\r\n            <el-tab-pane name=\"id_package_fun\"  label=\"功能模板\">\r\n                <el-form-item class=\"form-group\" label-width=\"0\" prop=\" ftypes\">\r\n                    <package-fun-editor id='id_package-fun' ref=\"packageFun\" :ftypes=\"ftypes\" :pfcfg=\"packageFunConfig\"\r\n                                        parenttype=\"table\" v-bind:parentid=\"billId\"\r\n                                        v-bind:has-methods=\"true\" v-bind:has-fields=\"true\"\r\n                                        v-bind:has-props=\"true\" page-type=\"controller\"\r\n                                        v-bind:typekey=\"typeKey\" subkey=\"PackageFun\"\r\n                                        class='script-edit zm-form-script-control '></package-fun-editor>\r\n\r\n                </el-form-item>\r\n\r\n\r\n            </el-tab-pane>\r\n\r\n\r\n</el-tabs>\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");

            // Bottom Save button, hidden under the same "detail" rule as the top bar.
            if (edtype != "detail")
            {
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
            }

            // Cancel always navigates away without saving, whatever the edit type.
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
        }
    }
}
