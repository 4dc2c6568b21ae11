/*
 * Renders the page for adding, editing or viewing one sub-form setting of a parent form,
 * identified by id and pid. The server side reads its inputs from ViewData and derives createType.
 * It then writes a Scripts section holding a Vue app whose initial state is filled from those
 * inputs, followed by the form markup bound to that app. When popupID is above zero the client
 * runs as an iframe popup: it takes data from the parent window and hands results back through
 * window.saveIsOkAsyn. Otherwise it loads the record itself, saves through zmutil.doSave and
 * returns to the SubForm list.
 */
using System.Threading.Tasks;
using QuanoTec.StartViews;
using QuanoTec.Sys;
using QuanoTec.Util;



namespace QuanoTec.StartViews
{
    /// <summary>
    /// The view model type is object and no Model member is read; every input arrives through
    /// ViewData.
    /// </summary>
    public class Form_SubFormEdit : QuanoTec.StartViews.RazorViewBase<object>
    {
        /// <summary>
        /// Output is produced strictly in write order: the Scripts section is registered first,
        /// then the toolbar and form body follow. Any markup the Vue app binds to must therefore
        /// appear in the body written after the section.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            // The "as string" casts give null when a key is missing or holds another type. id and
            // pid are later written through IsNullOrEmpty guards, and edtype is defaulted to "add"
            // only in the client output. The server-side checks on edtype (createType, the
            // "detail" Save test) use the raw value.
            string edtype = ViewData["edtype"] as string;
            string id = ViewData["id"] as string;
string pid=ViewData["pid"] as string;
            // The title is composed from the edit type plus the label 子表单 ("sub-form").
            ViewData["Title"] = Html.MakeTitleByEditType( edtype,"子表单");
            ViewData["MenuKey"] = "Form";
            Layout = "../Shared/_Manage.cshtml";
			

            // CultureTag selects the language passed to Lang.GetString for every localized label
            // and validation message below.
            string CultureTag = ViewData["CultureTag"] as string;
            // Convert.ToInt32 turns a null entry into 0, which means not in a popup, and throws
            // FormatException on non-numeric text. The value is written into the client as
            // popupID, where isInIframe tests 1 * popupID > 0.
            int by = System.Convert.ToInt32(ViewData["popupID"]);
            // The result is "create" only when adding inside a popup. For example, popupID 3 with
            // edtype "add" gives "create", while popupID 0 or edtype "edit" gives "exist". A
            // missing edtype also gives "exist", even though the client later receives edtype
            // "add".
            string createType = by > 0 && edtype=="add" ?"create" : "exist";
            // Everything written inside DefineSection is placed by the _Manage layout rather than
            // at this position in the body.
            WriteLiteral("\r\n");
            DefineSection("Scripts", async () =>
            {
                WriteLiteral("\r\n\r\n    ");
                // The five shared editor partials are written before the app's script, so their
                // output precedes the ManageVue call in the section.
                PartialView(new Shared_ScriptEditor());
                WriteLiteral("\r\n    ");
                PartialView(new Shared_FlowEditor());
                WriteLiteral("\r\n    ");
                PartialView(new Shared_ClassEditor());
                WriteLiteral("\r\n    ");
                PartialView(new Shared_NamePackageEditor());
                WriteLiteral("\r\n    ");
                PartialView(new Shared_BoolConditionEditor());
                // The script creates the page's Vue app through ManageVue and keeps it in myVue,
                // which window.saveIsOkAsyn uses at the end of the section. The data() object
                // below is assembled by alternating literal JavaScript with server values.
                WriteLiteral(@"
		<style type=""text/css"">


    </style>
    <script type=""text/javascript"">

        var myVue=ManageVue({
  data() {
    return {
                    popupID: ");
                // The number is written unquoted and becomes popupID, the sole input of
                // isInIframe.
                Write(by);
                WriteLiteral(@",
                    index: ");
                // The value is emitted unquoted, so it must render as a number. A new record gets
                // RNO = 1 + index, so index 4 gives RNO 5.
                Write(ViewData["index"]);
                WriteLiteral(@",
                    defaultOperateSubFormStr: '");
                // Html.Raw skips encoding, and the value sits inside a single-quoted JavaScript
                // string, so it must already be valid in that position. It is passed to the
                // operate-condition-editor as its defaultop.
                Write(Html.Raw(ViewData["defaultOperateSubFormStr"]));
                WriteLiteral(@"',
			allFormLists:");
                // The cast throws InvalidCastException if ViewData holds a different type.
                // SubFormSNOChanged reads each entry as an object with value and label, so the
                // helper's output must have that shape.
                Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllFormLists"])));
                WriteLiteral(@",
                    allFormTableLists: ");
                // This second list is matched by value against the chosen sub-form. The matching
                // entry's label is then sent as the table id when loading the reference columns.
                Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllFormTableLists"])));
                WriteLiteral(@",
			 edtype:""");
                // Defaulting to "add" means a request without edtype opens as a new record on the
                // client.
                Write(System.String.IsNullOrEmpty(edtype) ? "add" : edtype);
                WriteLiteral(@""",
                    createType: """);
                Write(createType);
                WriteLiteral(@""",
         billId:""");
                // An empty billId marks a record not yet saved; doSaveCore copies billId into
                // data.SNO before saving.
                Write(System.String.IsNullOrEmpty(id) ? "" : id);
                // The literal sets up client-only state. formAlias and formName hold the title and
                // code of a form to be created in "create" mode. formNameExist and tableNameExist
                // are set by the name lookups and drive the warning alerts and the save refusal.
                // refColList is filled from the chosen sub-form's table. formData is the record
                // that the form binds to and that gets saved.
                WriteLiteral(@""",
         preId:""id_"",
          formName:"""",
          formAlias:"""",
          formSubRefColName:""ParentId"",
           preId:""id_"",
            formNameExist:false,
         tableNameExist:false,
        subFormFullData: {},
                    refColList:[],
		 formData:{},

formRules:{
					Name:[{ required: true, trigger: 'blur', message:'");
                // Name is required and capped at 50 characters, with messages built from the
                // localized field label. These rules apply through the el-form ref "formData" when
                // doSaveCore calls validate.
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));
                WriteLiteral(@" 不能为空' },
{ trigger: 'blur', max:50, message:'");
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));
                WriteLiteral(@" 长度不能大于50' }],
					RNO:[{ trigger: 'blur', validator:zmutil.intValidator}],
					Remark:[{ trigger: 'blur', max:250, message:'");
                // Remark is capped at 250 characters; RNO is checked by zmutil.intValidator.
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Remark"));
                WriteLiteral(@" 长度不能大于250' }]},
 pid :""");
                // pid is the parent form id. A new record stores it as FormSNO, and doCancel
                // returns to SubForm.aspx with it. fillData overwrites it with the loaded record's
                // FormSNO.
                Write(System.String.IsNullOrEmpty(pid) ? "" : pid);
                // In mounted, popup mode hides the frame, reports readiness through
                // window.parent.frameReady, and reads its edit data from parent globals. Page mode
                // loads the record by billId through zmutil.fillData under typeKey SysSetSubForm.
                // Adding builds a default record with DeleteCascade, IsPrivate and Acv true and
                // CollectionColType 0. doSaveCore validates first. With a callback from
                // saveIsOkAsyn, it posts a createsubform command with the parent's form and table
                // data, or simply returns the edited data. Without a callback it saves through
                // zmutil.doSave, then reloads when editing or goes back to the list when adding.
                WriteLiteral(@""",

         typeKey:""SysSetSubForm"",

         typeKeyForm:""SysSetForm""



    }

  },


            mounted() {

                var that = this;

                if (that.isInIframe) {
                    //隐藏框架的上 左 下
                    that.hideFrameDiv();
                    window.parent.frameReady(that.popupID, window);
                    that.allSysSubForm = window.parent._allSysSubForm;
                    that.subFormFullData = window.parent._subFormFullData;
                }
                if (that.edtype != ""add"") {
                    if (that.isInIframe) {
                        var obj = window.parent._subformEditData;
                        console.log(""isInIframe"");
                        console.log(obj);
                        that.formData = obj;
                        that.setCtrStatus();
                    } else {
                        that.fillData(that.billId);
                    }
                }
                else {
                    that.formData = {
                        ""Name"": """",
                        ""FormSNO"": that.pid,
                        ""SubFormSNO"": """",
                        ""ColumnSNO"": """",
                        ""SubRefColumn"": """",
                        ""DeleteCascade"": true,
                        ""IsPrivate"": true,
                        ""Acv"": true,
                        ""SubOperateConditions"": '',
                        ""ReserveType"": 0,
                        ""ReserveString"": '',
                        ""ReserveText"": '',
                        ""ReserveData"": '',
                        ""RNO"": (1 + that.index),
                        ""CollectionColType"": 0,
                        ""Remark"": """"
                    };
                    that.setCtrStatus();
                }

            }
						,


            computed: {
                isInIframe: function () {
                    var that = this;
                    return (1 * that.popupID) > 0;
                },
                isCreate: function () {
                    var that = this;
                    return that.edtype == ""add"";

                },
                iscreateTypecreate: function () {
                    var that = this;
                    return that.createType == ""create""&&that.isCreate;
                },
                iscreateTypeexist: function () {
                    var that = this;
                    return that.createType == ""exist""||!that.isCreate;
                },
                createTipMsg: function () {
                    var that = this;
                    var msg = ""将会修改子表单的类型为"";
                    msg = msg + (that.formData.IsPrivate?""客户端子表单"":""主表单或引用子表单"");
                    msg = msg + ""如果不是的话"";
                    if (that.formData.IsPrivate&&that.formData.CollectionColType == 0) {
                        msg = msg + "","";
                        msg = msg + ""将在主表实体中自动创建集合列"";
                    }
                    msg = msg + "","";
                    msg = msg + ""将会自动添加主子表单的关联关系"";
                    return msg;
                },
                isShowCollectCol:function(){
                    var that = this;
                    return that.formData.IsPrivate && ((!that.isCreate)|| that.formData.CollectionColType == 1)

                }
            },


		methods: {
                editConditionsSetVariable: function (context, callback) {
                    var that = this;
                    that.commonConditionsSetVariable(context, false, callback);
                },
                listConditionsSetVariable: function (context, callback) {
                    var that = this;
                    that.commonConditionsSetVariable(context, true, callback);
                },
                commonConditionsSetVariable: function (context, isList, callback) {
                    var that = this;
                    var allVariableList = [];
                    var allTypesData = [];
                    allVariableList.push({
                        value: ""isPc"",
                        vtype: ""Boolean"",
                        package: """",
                        note: ""是否在电脑端"",
                        id: ""isPc""
                    });
                    var entityName = ""SysGlobal"";
                    if (isList) {
                        allVariableList.push({
                            value: ""item"",
                            vtype: entityName,
                            package: """",
                            note: ""列表内的元素"",
                            id: ""item""
                        });
                    }
                    else {
                        allVariableList.push({
                            value: ""isCreate"",
                            vtype: ""Boolean"",
                            package: """",
                            note: ""是否是创建页面"",
                            id: ""isCreate""
                        });

                        allVariableList.push({
                            value: ""notCreate"",
                            vtype: ""Boolean"",
                            package: """",
                            note: ""是否是非创建页面"",
                            id: ""notCreate""
                        });

                        allVariableList.push({
                            value: ""isEdit"",
                            vtype: ""Boolean"",
                            package: """",
                            note: ""是否是编辑页面"",
                            id: ""isEdit""
                        });

                        allVariableList.push({
                            value: ""isDetail"",
                            vtype: ""Boolean"",
                            package: """",
                            note: ""是否是详情页面"",
                            id: ""isDetail""
                        });

                        allVariableList.push({
                            value: ""etype"",
                            vtype: ""String"",
                            package: """",
                            note: ""编辑类型"",
                            id: ""etype""
                        });
                        allVariableList.push({
                            value: ""sno"",
                            vtype: ""String"",
                            package: """",
                            note: ""编号"",
                            id: ""sno""
                        });

                        allVariableList.push({
                            value: ""savedataShow"",
                            vtype: ""Boolean"",
                            note: ""显示保存"",
                            package: """",
                            id: ""savedataShow""
                        });

                        allVariableList.push({
                            value: ""canceldataShow"",
                            vtype: ""Boolean"",
                            package: """",
                            note: ""显示取消"",
                            id: ""canceldataShow""
                        });

                        allVariableList.push({
                            value: ""pageDisabled"",
                            vtype: ""Boolean"",
                            package: """",
                            note: ""页面是否被禁用"",
                            id: ""pageDisabled""
                        });
                    }

                    context.allVariableList = allVariableList;
                    context.allTypesData = allTypesData;


                    callback(context);
                }
                ,
              onAliasBlur: function (e) {
                var that = this;
                console.log(""onAliasBlur"");
                if (that.formAlias && (!that.formName)) {

                    zmutil.textToCode(that.formAlias, {}, function (retObj) {
                        that.formName = retObj.Name;
                        that.handleItemNameInputBlur(e);
                    });
                }
                },
            handleItemNameInputBlur: function(e) {
                var that = this;
                console.log(e);
                        zmutil.getJson(that.typeKeyForm, ""getDataListByName"", {
                    name: that.formName
                }, function(rdata) {
                    console.log(rdata);
                    if ((rdata instanceof Array) && rdata.length > 0) {
                        // alert(that.formData.Name);
                        that.formNameExist = true;
                    }
                    else {
                        that.formNameExist = false;
                    }
                });


                 zmutil.getJson(""SysSetTable"", ""getDataListByName"", {
                    name: that.formName
                }, function(rdata) {
                    console.log(rdata);
                    if ((rdata instanceof Array) && rdata.length > 0) {
                        // alert(that.formData.Name);
                        that.tableNameExist = true;
                    }
                    else {
                        that.tableNameExist = false;
                    }
                });
            },
            SubFormSNOChanged: function(e) { 
                 var that = this;
                for (var item of that.allFormLists) {
                    if (item.value == e) {
                            var label = item.label;
                        if (label.indexOf(""--"") >= 0) {
                                label = label.split(""--"")[0];
                        }
                            that.formData.Name = label;
                        }
                }
                    for (var item of that.allFormTableLists) {
                        if (item.value == e) {
                            zmutil.getJson(""SysSetTable"", ""getData"", { id: item.label }, function (rnobj) {
                                var keys = [];
                                var values = []
                                var columns = rnobj.Columns;
                                var refColList = [];
                                for (var colindex in columns) {
                                    var col = columns[colindex];
                                    var txt = col[1] + col[2];
                                    var key = col[0];
                                    refColList.push({
                                        value: key,
                                        label: txt
                                    });
                                    keys.push(key);
                                    values.push(txt);
                                }
                                that.refColList = refColList;
                            });
                        }
                    }

                    
                  
            },
			 doCancel:function(){
				var that=this;


						
			
            location.href=""SubForm.aspx""+'?pid='+that.pid;
        }
,
                doSave: function (callback) {
                    var that = this;
                    return that.doSaveCore(null);
                }
                ,
                doSaveCore: function (callback) {
			var that=this;
           this.$refs.formData.validate(function(valid,errorRules){
        if (valid) {
                            var data = that.formData;
                            if(that.iscreateTypecreate){
                                      if (that.tableNameExist) {
                    alert(""已经存在该名称的表实体，创建方式请选择由表实体生成"");
                     return false;
                }
                            }
                      else{
                            if (!data.SubFormSNO){
                                alert(""子表单必须选择！"");
                                return false;
                            }
                            if (that.isCreate){
                                if (!data.SubRefColumn) {
                                    alert(""子表关联列必须选择！"");
                                    return false;
                                }
                            }}
                            if (that.isShowCollectCol){
                                if (!data.ColumnSNO) {
                                    alert(""集合列必须选择！"");
                                    return false;
                                }
                            }

                            data[""SNO""]=that.billId;
                            data[""FormSNO""]=that.pid;

                            if (callback) {
                                //iframe status
                                if (that.isCreate) {
                                    if (!that.formAlias) {
                                        alert(""需要输入表单标题Title！"");
                                        return false;
                                    }
                                    if (!zmutil.checkIsKeyChinese(that.formAlias)) {
                                        alert(""表单标题Title不符号要求，不能输入特殊字符"");
                                        return false;
                                    }
                                    if (!that.formName) {
                                        alert(""需要输入表单名称Code！"");
                                        return false;
                                    }
                                    if (!zmutil.checkIsKey(that.formName)) {
                                        alert(""表单名称Code不符号要求，只能输入英文字符"");
                                        return false;
                                    }
                                    var mfjson = encodeURIComponent(JSON.stringify(window.parent._parentFormEditData));
                                    var mtjson = encodeURIComponent(JSON.stringify(window.parent._parentTableEditData));
                                    var str = encodeURIComponent(JSON.stringify(data));
                                    var t = ""cmd=createsubform&fn="" + that.formName + ""&fa="" + encodeURIComponent(that.formAlias) + ""&fsrcn="" + that.formSubRefColName + ""&json="" + str + ""&mfjson="" + mfjson + ""&mtjson="" + mtjson;
                                    $.ajax({
                                        type: ""post"",
                                        url: ""/dsn/page_op.aspx"",
                                        data: t,
                                        error: function () {
                                            alert(""创建子表单失败"", !1);
                                        },
                                        success: function (t) {
                                            var strt = JSON.parse(t);
                                            callback(true, strt);
                                        }
                                    });
                                }
                                else { //修改
                                
                                    callback(true, data);
                                }

                            } else {
                                if(that.iscreateTypecreate){
                                            //暂时不会存在该状态
                                             location.href=""ColumnMutiEdit.aspx?pid=""+that.pid+""&Category=""+that.formData.Category+""&DbSNO=""+that.formData.DbSNO+
                                              ""&FormAppNO=""+that.formData.FormAppNO+""&FormCategory=""+that.formData.FormCategory+""&MasterNO=""+that.formData.MasterNO+
                                                                ""&AddMenuType="" + AddMenuType + ""&AddMenuParent="" + AddMenuParent+ ""&PackageNo="" + that.formData.PackageNo +
                                              ""&Name=""+that.formData.Name+""&Alias=""+that.formData.Alias+""&type=form&stype=subform"";
                                              //string pid, string fid, string sid,
                                }else{
                            this.loading = true;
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
                            }}
			}else {
				  zmutil.validatorShowError(that,errorRules);
				  return false
				}
			  });
        }
,
		 setCtrStatus:function() {
			var that=this;
				

		}
,
         fillData:function(billId) {
			var that=this;
            zmutil.fillData(that.typeKey,billId, function (obj) {
				that.formData=obj;


                if(obj[""FormSNO""]){
					that.pid=obj[""FormSNO""];
				}

				that.setCtrStatus();
            });
        }

  }
});
        window.saveIsOkAsyn = function (callback) {
            myVue.doSaveCore(callback);
        };
    </script>
");
            });
// The top toolbar renders only when the app's hasFrame property is true.
WriteLiteral("<el-row v-if=\"hasFrame\">\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
 // Save is left out of the markup on the server for "detail", so a detail view can only cancel.
 // The test uses the raw edtype, so a missing edtype still shows Save.
 if(edtype!="detail"){
WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
}
WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n        <el-form-item v-if=\"isCreate\" class=\"form-group\" label=\"创建类型\" prop=\"CreateType\">\r\n            ");
       // The select is bound to the createType value fixed on the server and is always disabled,
       // so the mode cannot be changed on the page.
       Write(Html.ElSelect("id_CreateType", QuanoTec.Util.PickListUtil.Sys_SubFormCreateType, "createType", null, null, false, " :disabled='true' "));
WriteLiteral(@"
        </el-form-item>
        <el-form-item class=""form-group""      label=""标题Title"" v-if=""iscreateTypecreate""  prop=""formAlias"">
            <el-input v-model=""formAlias"" id=""id_formAlias"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"" placeholder=""中文标题/中文名称"" v-on:blur=""onAliasBlur"" v-on:keydown.enter.native=""onAliasBlur"" />

</el-form-item> 
<el-form-item class=""form-group""      label=""名称Code"" v-if=""iscreateTypecreate""  prop=""formName"">
            <el-input v-model=""formName"" id=""id_formName"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"" placeholder=""英文名称/代码名称"" v-on:blur=""handleItemNameInputBlur"" />

</el-form-item> 
<el-alert
v-if=""formNameExist&&iscreateTypecreate"" 
    title=""该名称的表单已经存在，新表单将会覆盖该表单""
    type=""warning"">
  </el-alert>
  <el-alert
  v-if=""tableNameExist&&iscreateTypecreate""
    title=""已经存在该名称的表实体，创建方式请选择由表实体生成""
    type=""error"">
  </el-alert>
<el-form-item class=""form-group""    v-if=""!iscreateTypecreate""    label=""子表单""  prop=""SubFormSNO"">
            ");
       // Picking a sub-form calls SubFormSNOChanged. That method copies the chosen label into
       // Name, cut at the first "--" (for example "Orders--x" becomes "Orders"), and fetches the
       // table's columns into refColList as value and concatenated-label pairs. The select is
       // disabled in a popup, so an embedded edit keeps the sub-form the parent chose.
       Write(Html.ElSelect("id_SubFormSNO", (string[,])ViewData["PlAllFormLists"], "formData.SubFormSNO", "", "SubFormSNOChanged", false, " :disabled='isInIframe' "));
WriteLiteral("\r\n        </el-form-item>\r\n <el-form-item class=\"form-group\"   v-if=\"!iscreateTypecreate\"");
// The label attribute is written from a localized string, so its text follows CultureTag.
BeginWriteAttribute("label", "     label=\"", 21939, "\"", 22030, 1);
WriteAttributeValue("", 21951, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"), 21951, 79, false);
EndWriteAttribute();
WriteLiteral(@"  prop=""Name"">
<el-input v-model=""formData.Name""  id=""id_Name"" type=""text"" class=""zm-form-input-control""/>
</el-form-item>

<el-form-item class=""form-group"" label=""子表单类型"" prop=""IsPrivate"">
            ");
       // IsPrivate drives several other parts of the page: whether the collection-column fields
       // and the button-condition editor show, and the wording of the create tip.
       Write(Html.ElNumSelect("id_IsPrivate", QuanoTec.Util.PickListUtil.Sys_SubFormType, "formData.IsPrivate", null, null, " :disabled='isInIframe' "));
// When creating a new form, the reference column is free text defaulting to ParentId and is sent
// as fsrcn. Otherwise it is chosen from refColList, which stays empty until a sub-form is picked,
// and doSaveCore refuses to add without it.
WriteLiteral(@"
</el-form-item>

        <el-form-item class=""form-group"" v-if=""isCreate&&createType=='create'"" label=""子表关联列"" prop=""formSubRefColName"">
            <el-input v-model=""formSubRefColName""  id=""id_formSubRefColName"" type=""text"" class=""zm-form-input-control"" />
            </select>
        </el-form-item>
        <el-form-item class=""form-group"" v-if=""isCreate&&createType!='create'"" label=""子表关联列"" prop=""SubRefColumn"">
            <select v-model=""formData.SubRefColumn"" id='id_SubRefColumn' class='zm-form-select-control frame-select ref-set-val-select'>
                <option v-for=""item in refColList""
                        :key=""item.value""
                        :label=""item.label""
                        :value=""item.value"">
                    {{item.label}}
                </option>
            </select>
</el-form-item>
        <el-form-item v-if=""isCreate&&formData.IsPrivate"" class=""form-group"" label=""集合列类型"" prop=""IsPrivate"">
            ");
       // Shown only for a new private sub-form. With type 0, the tip says a collection column will
       // be created automatically. With type 1, isShowCollectCol reveals the ColumnSNO select.
       Write(Html.ElNumSelect("id_CollectionColType", QuanoTec.Util.PickListUtil.Sys_SubFormCollectionColType, "formData.CollectionColType", null, null, " :disabled='isInIframe' "));
WriteLiteral("\r\n </el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"isShowCollectCol\" label=\"集合列\" prop=\"ColumnSNO\">\r\n            ");
       // The collection column comes from PlAllColumnsList. Whenever isShowCollectCol is true,
       // doSaveCore requires a value here before saving.
       Write(Html.ElSelect("id_ColumnSNO", (string[,])ViewData["PlAllColumnsList"], "formData.ColumnSNO", null, null, false, " :disabled='isInIframe' "));
// Non-private sub-forms get the button-condition editor. Its listsetvariable and editsetvariable
// events reach commonConditionsSetVariable, which supplies isPc plus either "item" for list
// context or the page-state flags for edit context, and then returns the context through the
// callback. The fields after it show only when notSupportFieldShow is true.
WriteLiteral(@"
        </el-form-item>
        <el-form-item class=""form-group"" v-if=""!formData.IsPrivate"" label=""子表单按钮"" prop=""SubOperateConditions"">
            <operate-condition-editor id='id_SubOperateConditions' :default-operate-type=""0"" v-model=""formData.SubOperateConditions"" opname=""Update"" :defaultop=""defaultOperateSubFormStr"" stype=""subform"" field=""fieldSubOperateConditions"" v-on:listsetvariable=""listConditionsSetVariable"" v-on:editsetvariable=""editConditionsSetVariable""></operate-condition-editor>
        </el-form-item>
        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""SubOperateConditions"" prop=""SubOperateConditions"">
            <el-input v-model=""formData.SubOperateConditions"" id=""id_SubOperateConditions"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>
        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""ReserveType"" prop=""ReserveType"">
            <el-input v-model=""formData.ReserveType"" id=""id_ReserveType"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>

        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""ReserveString"" prop=""ReserveString"">
            <el-input v-model=""formData.ReserveString"" id=""id_ReserveString"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>



        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""ReserveText"" prop=""ReserveText"">
            <el-input v-model=""formData.ReserveText"" id=""id_ReserveText"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>



        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""ReserveData"" prop=""ReserveData"">
            <el-input v-model=""formData.ReserveData"" id=""id_ReserveData"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>
        <el-form-item class=""form-group""    v-if=""notSupportFieldShow""");
BeginWriteAttribute("label", "    label=\"", 25682, "\"", 25782, 1);
WriteAttributeValue("", 25693, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Delete_Cascade"), 25693, 89, false);
EndWriteAttribute();
WriteLiteral("  prop=\"DeleteCascade\">\r\n\r\n");
// DeleteCascade and Acv use the Sys_Bool pick list. New records start with both set to true from
// the defaults in mounted.
Write(Html.ElNumSelect("id_DeleteCascade", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.DeleteCascade", null, null, ""));
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow\"");
BeginWriteAttribute("label", "    label=\"", 25986, "\"", 26075, 1);
WriteAttributeValue("", 25997, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_ACV"), 25997, 78, false);
EndWriteAttribute();
WriteLiteral("  prop=\"Acv\">\r\n\r\n");
Write(Html.ElNumSelect("id_Acv", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.Acv", null, null, ""));
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
BeginWriteAttribute("label", "      label=\"", 26217, "\"", 26308, 1);
WriteAttributeValue("", 26230, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_RNO"), 26230, 78, false);
EndWriteAttribute();
// RNO defaults to index + 1 for new records and must pass zmutil.intValidator on blur.
WriteLiteral("  prop=\"RNO\">\r\n<el-input v-model=\"formData.RNO\"  id=\"id_RNO\" type=\"text\" class=\"zm-form-input-control\"/>\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"");
BeginWriteAttribute("label", "      label=\"", 26465, "\"", 26559, 1);
WriteAttributeValue("", 26478, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Remark"), 26478, 81, false);
EndWriteAttribute();
// While adding, the warning shows createTipMsg, which explains the type change, the automatic
// collection column (private with type 0), and the automatic parent and child link. The bottom
// toolbar below mirrors the top one.
WriteLiteral(@"  prop=""Remark"">

<el-input v-model=""formData.Remark""  id=""id_Remark"" type=""textarea"" :rows=""5""  class=""zm-form-input-control""/>

</el-form-item>

        <el-alert v-if=""isCreate""
                  :title=""createTipMsg""
                  type=""warning"">
        </el-alert>
    </el-form>
    
    </div>

<el-row v-if=""hasFrame"">
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-center"">

");
 // This applies the same server-side detail check as the top toolbar, so both rows always agree on
 // whether Save is present.
 if(edtype!="detail"){
WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
}
WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
        }
    }
}
