/*
 * Renders the add, edit and detail page for a database connection record. The server side reads
 * the edit type, record id and culture from ViewData, then writes a Vue component script into the
 * Scripts section and an Element UI form as the page body. The script is seeded with those values,
 * the plugin database list from ViewData and localized validation messages. On mount it either
 * loads the record through zmutil.fillData or builds default form data, and in both cases then
 * calls setCtrStatus so the port-type selector matches DbPort. Save and connection test both
 * validate the form, then run checkDbInput, then post through zmutil under the shared typeKey.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    using System.Threading.Tasks;
    using QuanoTec.Sys;
    using QuanoTec.Util;

    /// <summary>
    /// View whose whole output is produced in order by ExecuteAsync, as literal markup interleaved
    /// with written values.
    /// </summary>
    public class Database_DatabaseEdit : RazorViewBase<object>
    {
        /// <summary>
        /// The Scripts content is handed to DefineSection as a delegate rather than written inline,
        /// while everything after it forms the page body inside the _Manage layout.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // edtype may be null or empty here; the script treats that as "add", but the
            // server-side button checks compare only against "detail", so a missing edtype still
            // renders the save buttons.
            string edtype = ViewData["edtype"] as string;
            string id = ViewData["id"] as string;
            // The page title is derived from the edit type together with a fixed entity label, so
            // add, edit and detail get different titles.
            ViewData["Title"] = Html.MakeTitleByEditType(edtype, "数据库");
            ViewData["MenuKey"] = "Database";
            Layout = "../Shared/_Manage.cshtml";



            // CultureTag selects the language for every Lang.GetString label and validation
            // message below; when ViewData has no such string, each lookup receives null.
            string CultureTag = ViewData["CultureTag"] as string;

    
WriteLiteral("\r\n");


    // Everything in this delegate forms the page script: styles, the ManageVue component and all
    // client-side behaviour for the form below.
    DefineSection("Scripts", async() => {
WriteLiteral("\r\n\r\n\r\n    ");
            // The shared package script partial is written ahead of the inline script, so its
            // output precedes the ManageVue(PackageCommon(...)) call.
            PartialView(new Shared_PackageCommonScript());
            WriteLiteral("\r\n\r\n\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\nManageVue(PackageCommon({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n\t\t\t edtype:\"");
               // An empty or null edtype becomes "add", which mounted() tests to choose between
               // building defaults and calling fillData; for example, a null edtype yields "add"
               // and a blank record.
               Write(string.IsNullOrEmpty(edtype) ? "add" : edtype);
            WriteLiteral("\",\r\n         billId:\"");
              // billId stays empty for new records; it is copied into SNO on save and on test, and
              // is also appended as dbsno to the database management URLs.
              Write(string.IsNullOrEmpty(id) ? "" : id);
            WriteLiteral("\",\r\n         preId:\"id_\",\r\n                    dbPortType:0,\r\n                    allPluginDbs: ");
                             // Html.Raw writes the value unencoded, so it must already be a
                             // JavaScript array expression; the script reads key, label and
                             // isFileDb from its items.
                             Write(Html.Raw(ViewData["AllPluginDbsJson"]));
            // Name is required, must pass zmutil.keyStrValidator and is limited to 50 characters,
            // all checked on blur; each message starts with the localized field name.
            WriteLiteral(",\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: 'blur', message:'");
                                                                             Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name_Key_Word"));
            WriteLiteral(" 不能为空' },\r\n{ trigger: 'blur', validator:zmutil.keyStrValidator},\r\n{ trigger: 'blur', max:50, message:'");
                                                            Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name_Key_Word"));
            // Remark has only a 250-character limit, so it may be left empty.
            WriteLiteral(" 长度不能大于50' }],\r\n\t\t\t\t\tRemark:[{ trigger: 'blur', max:250, message:'");
                                                           Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Remark"));
            // activeTabName opens the base tab first, and typeKey is the single key shared by
            // fillData, doSave and the test post. In mounted(), any edtype other than "add" loads
            // the record by billId; "add" builds defaults through setPackageDataCommon with DbType
            // SqlServer and DbPort 0, then calls setCtrStatus, which sets dbPortType to 0 because
            // the port is 0.
            WriteLiteral(" 长度不能大于250' }]},\r\n                     activeTabName :\"id_base\",\r\n         typeKey:\"SysSetDatabase\"\r\n\r\n\r\n\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n            if(that.edtype!=\"add\"){\r\n                that.fillData(that.billId);\r\n            }\r\n\t\t\telse{\r\n                  this.formData = that.setPackageDataCommon({\r\n                        Acv: true,\r\n                        DbType: \"SqlServer\",\r\n                        IsMain: 0,\r\n                        Name: \"\",\r\n                        Remark: \"\",\r\n                        ColKeyName: \"\",\r\n                        ColKeyAlias: \"\",\r\n                        TableSuffix: \"\",\r\n                        ColSuffix: \"\",\r\n                        TablePrefix: \"\",\r\n                        ColPrefix: \"\",\r\n                        TableNameDic: \"\",\r\n                        ColNameDic: \"\",\r\n                        ExcludeObjStr: \"\",\r\n                        ReserveString: \"\",\r\n                        TableNameType: \"Default\",\r\n    ");
            // Continued defaults: IsPluginDbType starts at 0, so the built-in DbType select is
            // shown and the plugin select is hidden, and both name types start as Default.
            WriteLiteral(@"                    ColNameType: ""Default"",
                        ""DbPathType"":0,
                        ""IsPluginDbType"":0,
                        ""PluginDbName"":'',
                        ReserveInt: 0,
                         KeyType: 0,
                         ViewNameType: ""AddPrefix"",
                         ViewNameStr: """",
                        ""DbDataSource"": '',
                        ""DbPort"": 0,
                        ""DbUserName"": '',
                        ""DbUserPwd"": '',
                        ""DbDbName"": '',
                        ""DbEncode"": '',
                        ""DbTimeout"": 0,
                        ""DbVersion"": 0,
                        ""DbExtType"": 0,
                        ""DbExtStr"": '',
                        ""DbConfig"": '',
                        SNO: """"
                    });
				that.setCtrStatus();
			}



			



");
            // dbUseNameAndPwd hides the user and password fields only for SQLite. isFileDb asks
            // the matching plugin entry when IsPluginDbType is above 0, otherwise it is true only
            // for SQLite. For example, IsPluginDbType 1 with an empty PluginDbName finds no entry,
            // so it is false and the path-type field stays hidden. getCurPluginInfo scans
            // allPluginDbs in order and returns the first item whose key equals PluginDbName, or
            // null.
            WriteLiteral(@"
						}
            ,

    computed: {
                dbUseNameAndPwd: function () {
                    var that = this;
                    return that.formData.DbType != ""SQLite"";
                },
                isFileDb: function () {
                    var that = this;
                    if (that.formData.IsPluginDbType > 0) {
                        var dbInfo = that.getCurPluginInfo();
                        if (dbInfo) {
                            return dbInfo.isFileDb;
                        }
                        return false;
                    }
                    return that.formData.DbType == ""SQLite"";
                }
    },
					
				

		methods: {
            getCurPluginInfo: function () {
                    var that = this;
                if (that.formData.PluginDbName) {
                    for (var item of that.allPluginDbs) {
                        if (item.key == that.formData.PluginDbName) {
                            return item;
                        }
                    }
                }
                return null;
            },
 ");
            // Switching to SQLite clears DbUserName and DbUserPwd, because those inputs are then
            // hidden but the values would still be posted with formData. Nameblured copies Name
            // into DbDbName only while DbDbName is empty, so a database name typed earlier is
            // kept. Choosing the default port type resets DbPort to 0, while a custom choice
            // leaves the current port in place.
            WriteLiteral(@"               dbTypeChanged: function (val) {
                    var that = this;
                    console.log(val);
                    var that = this;
                    if (that.formData.DbType == ""SQLite"") {

                        that.formData.DbUserName = """";
                        that.formData.DbUserPwd = """";

                    }
                }
                ,
                Nameblured: function (e) {
                    var that = this;
                    console.log(e);
                    if (that.formData.Name && !that.formData.DbDbName) {
                        that.formData.DbDbName = that.formData.Name;
                    }
                }
                ,
                dbPortTypeChanged: function (val) {
                    var that = this;
                    console.log(val);
                    if (val > 0) {

                    }
                    else { 
                        that.formData.DbPort = 0;
                    }
      ");
            // doDbManage and doDbManageSql pass billId as dbsno, so they only make sense for a
            // saved record. checkDbInput stops at the first missing value, either DbDataSource or
            // DbDbName, shows an alert and returns false; it runs after rule validation because
            // neither field has a rule in formRules.
            WriteLiteral(@"          }
                ,

			 doCancel:function(){
				var that=this;
            location.href=""Database.aspx"";
        },
                doDbManage: function () {
                    var that = this;
                    location.href = ""DbManage.aspx?dbsno="" + that.billId;
                },
                doDbManageSql: function () {
                    var that = this;
                    location.href = ""DbManageSql.aspx?dbsno="" + that.billId;
                },
                checkDbInput: function () {
                    var that = this;

                    if (!that.formData.DbDataSource) {
                        alert(""数据源不能为空！"");
                        return false;
                    }

                    if (!that.formData.DbDbName) {
                        alert(""数据库名称不能为空"");
                        return false;
                    }


                    return true;
                },
                testConnection: function () {
                 ");
            // data refers to the same object as formData, so setting SNO also changes formData
            // itself. The test posts the current form to the testConnectionData action under
            // typeKey; the response is only logged to the console. If the rules fail,
            // validatorShowError reports the failing rules instead.
            WriteLiteral(@"   var that = this;
                    this.$refs.formData.validate(function (valid, errorRules) {
                        if (valid) {
                            if (!that.checkDbInput()) {
                                return;
                            }
                            this.loading = true;
                            var data = that.formData;
                            data[""SNO""] = that.billId;

                            zmutil.postJson(that.typeKey, ""testConnectionData"", {}, data, function (resData) {
                                this.loading = false;
                                console.log(resData);
                            });
                        } else {
                            zmutil.validatorShowError(that, errorRules);
                            return false
                        }
                    });
                }
,
         doSave:function(){
			var that=this;
           this.$refs.formData.validate(function(valid,errorRules");
            // After a successful save, edit mode reloads the page so the stored values are shown
            // again, while add mode returns to the list through doCancel. setCtrStatus derives
            // dbPortType from DbPort: a value of 1433 gives custom (1), while 0 or an empty value
            // gives default (0).
            WriteLiteral(@"){
        if (valid) {
                            if (!that.checkDbInput()) {
                                return;
                            }
          this.loading = true;
            var data=that.formData;
           
                data[""SNO""]=that.billId;


                zmutil.doSave(that.typeKey,that.edtype,data, function () {
					this.loading = false;
                    if(that.edtype!=""add""){
                        location.reload();
                    }
                    else
                    {
                        that.doCancel();
                    }
                 });
			}else {
				  zmutil.validatorShowError(that,errorRules);
				  return false
				}
			  });
        }
,
		 setCtrStatus:function() {
			var that=this;
             if (that.formData.DbPort && that.formData.DbPort > 0) {
                 that.dbPortType = 1;
             }
             else {
                        that.dbPortType = 0;
             }
         }
,
   ");
            // fillData replaces formData with the loaded object and then recomputes dbPortType.
            // dbPortType lives outside formData, so it has to be recomputed after every load or
            // the port selector would keep its previous value.
            WriteLiteral(@"      fillData:function(billId) {
			var that=this;
            zmutil.fillData(that.typeKey,billId, function (obj) {
				that.formData=obj;



				that.setCtrStatus();
            });
        }

  }
        }));

    </script>
");
        }
        );

// The page body starts with the top button group; which buttons appear depends on edtype on the
// server.
WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">

");
            // For any edtype other than "detail", only Save is added; for "detail", the two
            // database management buttons are added only when the application runs in debug mode.
            // For example, "edit" shows Save, "detail" in debug shows both management buttons, and
            // "detail" otherwise shows only Cancel.
            if (edtype != "detail")
            {
            WriteLiteral("                <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                    保存\r\n                </el-button>\r\n");
            }

            // add db manage debug

            else if (QuanoTec.Sys.Global.AppEnvironment.IsDebug)
            {
            WriteLiteral(@"                    <el-button class=""btn"" v-on:click=""doDbManage"">
                        数据库管理
                    </el-button>
                    <el-button class=""btn "" v-on:click=""doDbManageSql"">
                        数据库Sql编辑
                    </el-button>
");
            }
            // Cancel is always written. The form's ref "formData" is the name that doSave and
            // testConnection use to reach validate, and :rules binds the formRules built in the
            // script.
            WriteLiteral(@"
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>

                   </el-button-group>
  </el-col>
</el-row>

    <div class=""zm-form-wrapper"">
              
    <el-form ref=""formData"" :model=""formData"" :rules=""formRules""  label-width=""120px""  class=""zm-form"">
<el-tabs class=""zm-nav-tabs"" v-model=""activeTabName"">
    <el-tab-pane  name=""id_base"" label=""基本"">
<el-form-item class=""form-group""");
            // The Name label is localized, and the field's blur handler is what fills DbDbName
            // from Name.
            BeginWriteAttribute("label", "      label=\"", 9972, "\"", 10073, 1);
WriteAttributeValue("", 9985, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name_Key_Word"), 9985, 88, false);
            EndWriteAttribute();
            WriteLiteral("  prop=\"Name\">\r\n\r\n                    <el-input v-model=\"formData.Name\" id=\"id_Name\" type=\"text\" class=\"zm-form-input-control\" v-on:blur=\"Nameblured\" />\r\n\r\n</el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"插件数据库\" prop=\"IsMain\">\r\n                    ");
               // The yes/no pick list drives IsPluginDbType, which switches between the plugin
               // select and the built-in DbType select.
               Write(Html.ElNumSelect("id_IsPluginDbType", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.IsPluginDbType"));
            // The plugin select lists allPluginDbs by key and label. The following DbType item is
            // shown only when IsPluginDbType is below 1, so for integer values exactly one of the
            // two selects is visible.
            WriteLiteral("\r\n                </el-form-item>\r\n\r\n                <el-form-item v-if=\"formData.IsPluginDbType>0\" class=\"form-group\" label=\"插件数据库类型\" prop=\"PluginDbName\">\r\n                    <el-select v-model=\"formData.PluginDbName\" id=\'id_PluginDbName\' class=\'zm-form-select-control \'>\r\n                        <el-option v-for=\"item in allPluginDbs\"\r\n                                   :key=\"item.key\"\r\n                                   :label=\"item.label\"\r\n                                   :value=\"item.key\">\r\n                        </el-option>\r\n                    </el-select>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-if=\"formData.IsPluginDbType<1\"");
            BeginWriteAttribute("label", " label=\"", 11124, "\"", 11220, 1);
WriteAttributeValue("", 11132, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Database_Type"), 11132, 88, false);
            EndWriteAttribute();
            WriteLiteral(" prop=\"DbType\">\r\n\r\n                    ");
               // Changing DbType runs dbTypeChanged, which clears the credentials when SQLite is
               // chosen.
               Write(Html.ElSelect("id_DbType", QuanoTec.Util.PickListUtil.Sys_DatabaseType, "formData.DbType", null, "dbTypeChanged"));
            WriteLiteral(@"
					
                </el-form-item>

                <el-form-item class=""form-group""   v-if=""isFileDb""     label=""路径类型""  prop=""DbPathType"">
                      ");
               // The path-type field is shown only when isFileDb is true, meaning a SQLite
               // database or a plugin database flagged as file-based.
               Write(Html.ElNumSelect("id_DbPathType", QuanoTec.Util.PickListUtil.Sys_DbPathType, "formData.DbPathType"));
            WriteLiteral(" \r\n                 </el-form-item> \r\n\r\n                <el-form-item class=\"form-group\" label=\"数据源/ip\" prop=\"DbDataSource\">\r\n                    <el-input v-model=\"formData.DbDataSource\" id=\"id_DbDataSource\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" label=\"端口号类型\" prop=\"DbPortType\">\r\n                    ");
               // This select is bound to the component field dbPortType, not to formData, so its
               // value is never saved; setCtrStatus derives it from DbPort after each load.
               Write(Html.ElNumSelect("id_DbPortType", QuanoTec.Util.PickListUtil.Sys_DefaultOrCustom, "dbPortType",null,"dbPortTypeChanged", ""));
            // The port input is shown only for a custom port type, and the user and password
            // inputs only when dbUseNameAndPwd is true.
            WriteLiteral("\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"dbPortType>0\" label=\"端口号值\" prop=\"DbPort\">\r\n                    <el-input v-model=\"formData.DbPort\" id=\"id_DbPort\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"dbUseNameAndPwd\" label=\"用户名\" prop=\"DbUserName\">\r\n                    <el-input v-model=\"formData.DbUserName\" id=\"id_DbUserName\" type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n                </el-form-item>\r\n\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"dbUseNameAndPwd\" label=\"密码\" prop=\"DbUserPwd\">\r\n                    <el-input v-model=\"formData.DbUserPwd\" id=\"id_DbUserPwd\" type=\"password\" class=\"zm-form-input-control  zm-form-input-control-width\" />\r\n                </el-form-item>\r\n\r\n\r\n                <el-form-item class=\"form-group\"  label=\"数据库名称\" prop=\"DbDbName\">\r\n                    <el-input v-model=\"f");
            // The test button runs the same validation and input checks as Save before it posts.
            // The items after it, up to and including Acv, are each shown only when
            // notSupportFieldShow is true.
            WriteLiteral(@"ormData.DbDbName"" id=""id_DbDbName"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
                </el-form-item>


                <el-form-item class=""form-group"" label="" "" prop=""testConnection"">
                    <el-button v-on:click=""testConnection"">测试连接</el-button>
                </el-form-item>



                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""DbEncode"" prop=""DbEncode"">
                    <el-input v-model=""formData.DbEncode"" id=""id_DbEncode"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>



                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""DbTimeout"" prop=""DbTimeout"">
                    <el-input v-model=""formData.DbTimeout"" id=""id_DbTimeout"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>



                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""DbVersion"" prop=""DbVersion"">
                   ");
            WriteLiteral(@" <el-input v-model=""formData.DbVersion"" id=""id_DbVersion"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>



                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""DbExtType"" prop=""DbExtType"">
                    <el-input v-model=""formData.DbExtType"" id=""id_DbExtType"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>



                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""DbExtStr"" prop=""DbExtStr"">
                    <el-input v-model=""formData.DbExtStr"" id=""id_DbExtStr"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>



                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""DbConfig"" prop=""DbConfig"">
                    <el-input v-model=""formData.DbConfig"" id=""id_DbConfig"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>


<el-form-item class=""form-group""  v-if=""notSupportFieldShow""      ");
            WriteLiteral("  label=\"主要数据库\"  prop=\"IsMain\">\r\n\r\n");
Write(Html.ElNumSelect("id_IsMain", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.IsMain"));
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"   v-if=\"notSupportFieldShow\"");
            BeginWriteAttribute("label", "       label=\"", 15414, "\"", 15506, 1);
WriteAttributeValue("", 15428, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_ACV"), 15428, 78, false);
            EndWriteAttribute();
            WriteLiteral("  prop=\"Acv\">\r\n\r\n");
Write(Html.ElNumSelect("id_Acv", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.Acv"));
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n                ");
            // The shared package partial is placed inside the base tab, between Acv and Remark.
            PartialView(new Shared_PackageCommon());
            WriteLiteral("\r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 15728, "\"", 15822, 1);
WriteAttributeValue("", 15741, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Remark"), 15741, 81, false);
            EndWriteAttribute();
            // The second tab holds the naming rules: name types, prefixes and suffixes for tables
            // and columns.
            WriteLiteral("  prop=\"Remark\">\r\n\r\n<el-input v-model=\"formData.Remark\"  id=\"id_Remark\" type=\"textarea\" :rows=\"5\"  class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n</el-tab-pane>\r\n<el-tab-pane    name=\"id_view_gen\" label=\"视图生成规则\">\r\n\r\n\r\n<el-form-item class=\"form-group\"      label=\"表名称规则\"  prop=\"TableNameType\">\r\n");
Write(Html.ElSelect("id_TableNameType", QuanoTec.Util.PickListUtil.DbNameType, "formData.TableNameType"));
            WriteLiteral("\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"      label=\"表名称前缀\"  prop=\"TablePrefix\">\r\n<el-input v-model=\"formData.TablePrefix\"  id=\"id_TablePrefix\" type=\"text\" class=\"zm-form-input-control\"/>\r\n</el-form-item>\r\n\r\n\r\n<el-form-item class=\"form-group\"      label=\"表名称后缀\"  prop=\"TableSuffix\">\r\n<el-input v-model=\"formData.TableSuffix\"  id=\"id_TablePrefix\" type=\"text\" class=\"zm-form-input-control\"/>\r\n</el-form-item>\r\n\r\n\r\n\r\n<el-form-item class=\"form-group\"      label=\"字段名称规则\"  prop=\"ColNameType\">\r\n");
Write(Html.ElSelect("id_ColNameType", QuanoTec.Util.PickListUtil.DbNameType, "formData.ColNameType"));
            WriteLiteral("\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"      label=\"字段名称前缀\"  prop=\"ColPrefix\">\r\n<el-input v-model=\"formData.ColPrefix\"  id=\"id_ColPrefix\" type=\"text\" class=\"zm-form-input-control\"/>\r\n</el-form-item>\r\n\r\n\r\n<el-form-item class=\"form-group\"      label=\"字段名称后缀\"  prop=\"ColSuffix\">\r\n<el-input v-model=\"formData.ColSuffix\"  id=\"id_ColSuffix\" type=\"text\" class=\"zm-form-input-control\"/>\r\n</el-form-item>\r\n\r\n<el-form-item class=\"form-group\"       label=\"视图名称重复\"  prop=\"ViewNameType\">\r\n");
// ViewNameType and ViewNameStr share a single form item, so the select and the text input appear
// on one row.
Write(Html.ElSelect("id_ViewNameType", QuanoTec.Util.PickListUtil.DbViewNameType, "formData.ViewNameType"));
            WriteLiteral("\t\r\n<el-input v-model=\"formData.ViewNameStr\"  id=\"id_ViewNameStr\" type=\"text\" class=\"zm-form-input-control\"/>\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"      label=\"添加主键名称\"  prop=\"ColKeyName\">\r\n<el-input v-model=\"formData.ColKeyName\"  id=\"id_ColKeyName\" type=\"text\" class=\"zm-form-input-control\"/>\r\n</el-form-item>\r\n<el-form-item class=\"form-group\"      label=\"添加主键别名\"  prop=\"ColKeyAlias\">\r\n<el-input v-model=\"formData.ColKeyAlias\"  id=\"id_ColKeyAlias\" type=\"text\" class=\"zm-form-input-control\"/>\r\n</el-form-item>\r\n\r\n<el-form-item class=\"form-group\"       label=\"主键类型\"  prop=\"KeyType\">\r\n");
Write(Html.ElNumSelect("id_KeyType", QuanoTec.Util.PickListUtil.Sys_DbKeyType, "formData.KeyType"));
            // The bottom button group repeats Save and Cancel.
            WriteLiteral("\t\r\n</el-form-item> \r\n\r\n\r\n    </el-tab-pane>\r\n</el-tabs>\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");
            // The bottom Save uses the same "detail" test as the top one, but there is no debug
            // branch here, so the management buttons appear only at the top.
            if (edtype != "detail")
            {
            WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
            }
            WriteLiteral(@"
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>

    </el-button-group>
  </el-col>
</el-row>
");
        }
    }
}
#pragma warning restore 1591
