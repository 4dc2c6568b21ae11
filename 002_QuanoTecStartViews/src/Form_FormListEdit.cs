/*
 * Renders the management page for designing a form's list view as a Razor view whose output is
 * mostly a Vue page. ExecuteAsync sets page metadata in ViewData and picks the _Manage layout. It
 * then fills a Scripts section with shared editor partials and a script that builds the Vue
 * instance from ViewData values: edit type, record id, popup id and column fields. The body markup
 * that follows binds to that instance: a table of list fields, tabs of list options, page config
 * and flows, and a dialog that edits one field in an iframe. Saving gathers formData and fieldList
 * into one object and posts it through zmutil.doSave, or hands it to a parent frame's callback
 * when the page itself runs inside an iframe.
 */
using QuanoTec.Util;
using QuanoTec.Sys.Resources;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// View over a dynamic model; everything shown here is driven by ViewData rather than by the
    /// model.
    /// </summary>
    public class Form_FormListEdit: RazorViewBase<dynamic>
    {
        /// <summary>
        /// Writes the page top to bottom. The only server-side branching is on edtype, which hides
        /// the Save and Detail buttons in detail mode; everything else is decided client-side by
        /// the generated script.
        /// </summary>
        public async override System.Threading.Tasks.Task ExecuteAsync()
        {
// edtype and id arrive as strings and either may be null. They are normalized only where they are
// written into the script: an empty edtype becomes "add" and an empty id becomes "".
string edtype=ViewData["edtype"] as string;
string id=ViewData["id"] as string;
// The title combines the edit type with the fixed caption meaning list design, through the
// MakeTitleByEditType helper.
ViewData["Title"]=Html.MakeTitleByEditType(edtype, "列表设计");
// MenuKey, typekey and pageKey are placed in ViewData for other views to read. The script repeats
// typeKey "SysSetForm" as its own literal, so a change here must also be made there.
ViewData["MenuKey"]="Form";
ViewData["typekey"]= "SysSetForm";
ViewData["pageKey"]= "FormList";
// Relative path to the shared management layout that wraps this page.
Layout="../Shared/_Manage.cshtml";
// CultureTag picks the language of the localized Name label used in the required-field message of
// formRules.
string CultureTag= ViewData["CultureTag"] as string;
WriteLiteral("\r\n");

  // Everything written inside this lambda goes to the "Scripts" section instead of the body. This
  // includes the editor partials and the whole Vue script.
  DefineSection("Scripts", async () => {
WriteLiteral(@"

			
		    
");
// The script below calls ManageVue, ReportListCommon and ctrDlgExtMethod as soon as it runs, and
// ctrDlgExtData, ctrDlgFrameReady and ctrDlgFrameReturnData later, without defining any of them.
// They must already exist on the page by then, so these partials stay ahead of the script.
PartialView(new Shared_ScriptEditor());
WriteLiteral("\r\n");
PartialView(new Shared_FlowEditor());
WriteLiteral("\r\n");
PartialView(new Shared_ClassEditor());
WriteLiteral("\r\n");
PartialView(new Shared_CtrSelectScript());
WriteLiteral("\r\n    ");
PartialView(new Shared_BoolConditionEditor());
WriteLiteral("\r\n\r\n    ");
PartialView(new Shared_ReportListCommonScript());
WriteLiteral("\r\n");
PartialView(new Shared_PageConfigEditor());
WriteLiteral("\r\n    ");
PartialView(new Shared_FixFlowEditor());
// Frame routing for the field dialog. When a child frame reports with key 25, frameReady stores
// its window in fieldEditDlgData.dlgWindow and frameReturnData stores its data; any other key goes
// to the ctrDlg handlers. doMoreSetShow opens the child with popupID 25, so the two numbers must
// match or fieldEditDlgOk has no window to call. The width-input style keeps inline width editors
// 50px wide.
WriteLiteral(@"
		<style type=""text/css"">

        .width-input{
            width:50px;
        }

        .width-tips{
            color:#777;
        }
    </style>
    <script type=""text/javascript"">
        var fieldEditDlgData = {
            key: 25
        };
        window.frameReady = function (key, window) {
            if (key == fieldEditDlgData.key) {
                fieldEditDlgData.dlgWindow = window;
            }
            else if (ctrDlgFrameReady(key, window)) {
            }
        };
        window.frameReturnData = function (key, data) {
            if (key == fieldEditDlgData.key) {
                fieldEditDlgData.dlgRetData = data;
            }
            else if (ctrDlgFrameReturnData(key, data)) {

            }
        };
        var myVue = ManageVue(ReportListCommon({
  data() {
        return ctrDlgExtData({
            popupID: ");
// popupID is written bare into the script. isInIframe multiplies it by 1 and treats any value
// above zero as running inside a parent dialog, for example 7 is in a frame and 0 is not.
Write(ViewData["popupID"]);
WriteLiteral(",\r\n                    allColFields: ");
// AllColFields is emitted unencoded as a script literal. It must therefore be valid JavaScript: an
// array whose items carry Name and Alias, as commonConditionsSetVariable reads them.
Write(Html.Raw(ViewData["AllColFields"]));
// fieldList starts empty and is filled by fillData from the loaded record's Fields.
WriteLiteral(",\r\n                    fieldList: [],\r\n            edtype: \"");
// An empty edtype becomes "add". That value sends mounted down the branch that loads nothing and
// makes the save action "addExtend".
Write(string.IsNullOrEmpty(edtype)?"add":edtype);
WriteLiteral("\",\r\n            billId: \"");
// billId becomes the saved record's SNO and the pid in the field-dialog URL; it stays "" for a new
// record.
Write(string.IsNullOrEmpty(id) ? "" : id);
// formRules checks only Name, and only on blur. Every other formData property is saved as entered.
WriteLiteral("\",\r\n            preId: \"id_\",\r\n            formData: {},\r\n                    fieldEditDlgSrc: \"\",\r\n                    fieldEditDlgActive: false,\r\n                    listNodeConfig: {},\r\n            formRules: {\r\n                Name: [{ required: true, trigger: \'blur\', message: \'");
// The message is the localized "_Name" label followed by a fixed suffix meaning it may not be
// empty.
Write(Lang.GetString(CultureTag,"_Name"));
// tabFieldCanNotMoveUp and tabFieldCanNotMoveDown are computed values that return functions, so
// the table can pass each row's index. Up is disabled at index 0 and down at fieldList.length - 1;
// with 4 rows that is index 3. showIsTreeView holds only when 1*RunAt is 0, and showTreeViewSub
// also needs IsTreeView. On mount, an iframe instance hides the frame chrome and announces itself
// to the parent. A non-add edtype then loads the record and runs checkAllScript, while add only
// calls setCtrStatus. reportListMounted runs last either way.
WriteLiteral(@" 不能为空' }]
            }
            ,
            activeTabName: ""id_field"",

            typeKey: ""SysSetForm""



        });

  },
    computed: {
                tabFieldCanNotMoveUp() {
                    var that = this;
                    return function (row, index) {
                        return index == 0;
                    };
                },
                tabFieldCanNotMoveDown() {
                    var that = this;
                    return function (row, index) {
                        var curLen = that.fieldList.length;
                        return (curLen - 1) == index;
                    };
                },
                isSubForm: function () {
                    var that = this;
                    return false;
                },
             isPageSubControl: function() { 
            var that=this;
          return false;
      },
        showIsTreeView: function() {
            var that = this;
            //暂时只有主表单可以树形视图
            return (1 * that.formData.RunAt == 0);
        },
        showTreeViewSub: function() { 
            var that=this;
            return that.showIsTreeView&&that.formData.IsTreeView;
        },
       isInIframe:function (){
            var that=this;
            return (1*that.popupID)>0;
        }
    },

						mounted(){
							

		var that=this;
			
			
        	if(that.isInIframe)
            {
                 //隐藏框架的上 左 下
                that.hideFrameDiv();

                window.parent.frameReady(that.popupID, window);
            }

			
            if(that.edtype!=""add""){
                that.fillData(that.billId);
                zmutil.checkAllScript(that.typeKey, that.billId,1,""index"");
            }
			else{
				that.setCtrStatus();
			}





                that.reportListMounted();


						}
						,
					


		methods: ctrDlgExtMethod(  {

                doFieldItemUp: function (row, index) {
                    var that = this;
                    that.swapFieldItems(index, index - 1, true);
                    var deleteArray = that.fieldList.splice(index, 1);
                    that.fieldList.splice(index - 1, 0, deleteArray[0]);
                    that.afterSwapFieldItems(index, index - 1);
                },
                doFieldItemDown: function (row, index) {
                    var that = this;
                    that.swapFieldItems(index, index + 1, true);
                    var deleteArray = that.fieldList.splice(index, 1);
                    that.fieldList.splice(index + 1, 0, deleteArray[0]);
                    that.afterSwapFieldItems(index, index + 1);
                },
                afterSwapFieldItems: function (indexOne, indexTwo) {
                    var that = this;
                    console.log(""afterSwapFieldItems:"");
                    console.log(indexOne);
                    console.log(indexTwo);
                },
                swapFieldItems: function (indexOne, indexTwo, modifyRno) {
                    var that = this;
                    if (modifyRno) {
                        var tmpRNO = that.fieldList[indexOne].RNO;
                        that.fieldList[indexOne].RNO = that.fieldList[indexTwo].RNO;
                        that.fieldList[indexTwo].RNO = tmpRNO;

                    }

                    that.setFieldRowDirty(that.fieldList[indexOne], indexOne);
                    that.setFieldRowDirty(that.fieldList[indexTwo], indexTwo);
                },
                handleFieldItemRNOBlur: function (row, index) {
                    var that = this;
                    var RNO = row[""RNO""];
                    //第一步查找第一个大于当前行号的
                    for (var i = 0; i < that.fieldList.length; i++) {
                        var item = that.fieldList[i];
                        if (item.RNO > RNO) {
                            break;
                        }
                    }
                    if (index != (i-1)) {
                        if (i == that.fieldList.length) {
                            //最后一个
                            that.setFieldRowDirty(row, index);
                            var deleteArray = that.fieldList.splice(index, 1);
                            that.fieldList.push(deleteArray[0]);
                        }
                        else {
                            that.swapFieldItems(index, i, false);
                            var deleteArray = that.fieldList.splice(index, 1);
                            that.fieldList.splice(index < i ? i - 1 : i, 0, deleteArray[0]);
                            that.afterSwapFieldItems(index, i);
                        }
                    }
                    else {
                        that.setFieldRowDirty(row, index);
                    }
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
                    var entityName = that.formData.Name;
                    var allColFields = that.allColFields;
                    console.log(allColFields);
                    if (isList) {
                        allVariableList.push({
                            value: ""item"",
                            vtype: entityName,
                            package: """",
                            note: ""列表内的元素"",
                            id: ""item""
                        });
                        var funs = [];
                        for (var field of allColFields) {
                            var funName = zmutil.firstLower(field.Name);
                            funs.push({
                                value: funName,
                                label: funName,
                                name: funName,
                                note: field.Alias,
                                isfun: false,
                                isThis: false,
                                params: [],
                                returnType: ""String""
                            });
                        }

                        allTypesData.push({
                            value: entityName,
                            name: entityName,
                            package: """",
                            label: entityName,
                            children: funs,
                            funs: funs,
                            isThis: false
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

                        for (var field of allColFields) {
                            var funName = zmutil.dataFieldNameGen(entityName, field.Name);
                            allVariableList.push({
                                value: funName,
                                vtype: ""String"",
                                package: """",
                                note: field.Alias,
                                id: funName
                            });
                        }
                    }

                    context.allVariableList = allVariableList;
                    context.allTypesData = allTypesData;


                    callback(context);
                }
                ,
                fieldEditDlgClose: function () {
                    var that = this;
                    that.fieldEditDlgActive = false;
                }
                ,
                fieldEditDlgOk: function () {
                    var that = this;
                    console.log(""fieldEditDlgOk"");
                    var childWin = fieldEditDlgData.dlgWindow;
                    if (childWin.saveIsOkAsyn) {
                        childWin.saveIsOkAsyn(function (result, data) {
                            if (!result) {
                                return;
                            }
                            console.log(data);
                            var row = fieldEditDlgData.row;
                            var index = fieldEditDlgData.index;
                            that.setFieldRowDirty(data, index);
                            Vue.set(that.fieldList, index, data);
                            that.fieldEditDlgClose();
                        });
                    }
                }
                ,
                doMoreSetShow: function (row, index) {
                    var that = this;
                    var cloneData = zmutil.deepClone(row);
                    fieldEditDlgData.row = cloneData;
                    fieldEditDlgData.index = index;
                    window._formFieldObj = cloneData;
                            that.fieldEditDlgSrc = ""FormFieldEdit.aspx?edtype=update&id="" + cloneData[""SNO""]+ ""&pid="" + that.billId + ""&popupID="" + fieldEditDlgData.key;
                    that.fieldEditDlgActive = true;
                }
                ,
                setFieldRowDirty: function (row, index) {
                    var that = this;
                    row[""IsDirty""] = true;
                    that.isDirty = true;
                    console.log(row[""IsDirty""]);

                },
			 doCancel:function(){
				var that=this;


						
			
            location.href=""Form.aspx"";
        }
,
           doSave:function(){
			var that=this;
            return that.doSaveCore(null);
         }
,
         doSaveCore:function(callback){
			var that=this;
           this.$refs.formData.validate(function(valid,errorRules){
        if (valid) {
            if(!checkNameInput()){
                return false;
            }
                            if (!checkWidthInput()) {
                                return false;
                            }
                            if (!checkOrderInput()) {
                                return false;
                            }
        
            var data=that.formData;
                data[""SNO""]=that.billId;
                            data.Fields = that.fieldList;
                 if (!that.$refs.pageConfig.checkData(data)) { 
                return false;
            }

            if (callback) {
                //iframe status
                callback(true, data);
            }
            else {
                                this.loading = true;
                zmutil.doSave(that.typeKey, that.edtype + 'Extend', data, function () {
                    this.loading = false;
                    if (callback) {
                        callback(true, data);
                    }
                    if (that.edtype != ""add"") {
                        location.reload();
                    }
                    else {
                        that.doCancel();
                    }
                });
            }
			}else {
				  zmutil.validatorShowError(that,errorRules);
                     if(callback){
                              callback(false,data);
                          }
				  return false
				}
			  });
        }
,
		 setCtrStatus:function() {
			var that=this;
				
");
// setCtrStatus has an empty body here. fillData reads from one of two sources. Inside an iframe it
// assigns window.parent._editMainData directly, so edits change the parent's object; otherwise it
// loads through zmutil.fillData. Both paths set fieldList to obj.Fields, the same array as
// formData.Fields, and then call setCtrStatus. doListHtmlGenDefault asks the server for generated
// list HTML for billId and stores it in formData.ListHtml.
WriteLiteral("\r\n\t\t}\r\n,\r\n         fillData:function(billId) {\r\n\t\t\tvar that=this;\r\n                    if (that.isInIframe) {\r\n                        var obj = window.parent._editMainData;\r\n                        console.log(\"isInIframe\");\r\n                        console.log(obj);\r\n                        that.formData = obj;\r\n                        that.fieldList = obj.Fields;\r\n                        that.setCtrStatus();\r\n                    } else {\r\n                        zmutil.fillData(that.typeKey,billId, function (obj) {\r\n\t\t\t\t            that.formData=obj;\r\n                            that.fieldList = obj.Fields;\r\n\t\t\t\t            that.setCtrStatus();\r\n                        });\r\n                    }\r\n        }\r\n       \r\n       ,\r\n         doListHtmlGenDefault:function() {\r\n             var that=this;\r\n            zmutil.getJson(that.typeKey, \"genlisthtml\", { id: that.billId }, function (rnobj) {\r\n                that.formData.ListHtml=rnobj.listhtml;\r\n            });\r\n                },\r\n      ");
// doView reopens this record in FormEdit.aspx in detail mode. The jQuery helpers below back inline
// editors with the name-input, order-input and width-input classes. Each check function stops at
// the first pending editor, alerts, commits it and returns false, so doSaveCore aborts and the
// user must save again. A pending editor is a visible name or width editor, or an order input
// whose value differs from its hvalue attribute. A commit sends only a value that differs from
// hvalue, keyed by the sno attribute, to a SysSetFormField action. window.saveIsOkAsyn lets a
// parent frame run doSaveCore with its own callback.
WriteLiteral(@"          doEdit: function (billId, edtype) {
                    location.href = ""FormEdit.aspx?edtype="" + edtype + ""&id="" + billId;
                },
                doView: function () {
                    var that = this;
                    var billId = that.billId;
                    that.doEdit(billId, ""detail"");
                }

  })
}));


        function checkNameInput(){

            var list= $("".name-input"");
            var hasFind=false;
            list.each(function (index, obj) {
                var $obj = $(obj);
                if($obj.is(':visible'))
                {
                    hasFind=true;
                    alert(""字段中存在尚未保存的名称，现在将要保存!"");
                    nameBlurChanged($obj);
                    return false;
                }

            });
            if (hasFind) {
                return false;
            }

            return true;
        }

        function nameBlurChanged(obj) {
            var $obj = $(obj);
            var val = $obj.val();
            console.log(val);
            if (zmutil.hasSpecialCharacter(val)) {
                alert(""名称中不能包含特殊字符"");
                return;
            }
            var $td = $obj.parent();
            var $div = $td.find("".name-div"");
            var $span= $td.find("".name-txt"");
            var hvalue = $obj.attr(""hvalue"");
            if (hvalue != val)
            {
                var sno = $obj.attr(""sno"");
                zmutil.getJson(""SysSetFormField"", ""updateDataFieldName"", { id: sno, val: val }, function (rnobj) {
                    console.log(rnobj);
                });
                $obj.attr(""hvalue"", val);
                $span.html(val);
            }
            $obj.hide();
            $div.show();
        }

        function doFieldUpdate(obj) {
            var $obj = $(obj);
            var $div = $obj.parent();
            var $td = $div.parent();
            var $input=$td.find("".name-input"");
          
            $div.hide();
            var hvalue = $input.attr(""hvalue"");
            $input.val(hvalue);
            $input.show();

        }
        function checkOrderInput() {

            var list = $("".order-input"");
            var hasFind = false;
            list.each(function (index, obj) {
                var $obj = $(obj);
                var hvalue = $obj.attr(""hvalue"");
                var val = $obj.val();
                if (val != hvalue) {
                    hasFind = true;
                    alert(""字段中存在尚未保存的顺序号，现在将要保存!"");
                    orderBlurChanged($obj);
                    return false;
                }

            });
            if (hasFind) {
                return false;
            }
            return true;
        }

        function orderBlurChanged(obj) {
            var $obj = $(obj);
            var val = $obj.val();
            console.log(val);
            if (!zmutil.checkIsInt(val)) {
                alert(""顺序需要时正整数"");
                return;
            }
            var hvalue = $obj.attr(""hvalue"");
            if (hvalue != val) {
                var sno = $obj.attr(""sno"");
                zmutil.getJson(""SysSetFormField"", ""updateDataFieldOrder"", { id: sno, val: 1 * val }, function (rnobj) {
                    console.log(rnobj);
                    location.reload();
                });
            }
        }

        function checkWidthInput() {

            var list = $("".width-input"");
            var hasFind = false;
            list.each(function (index, obj) {
                var $obj = $(obj);
                if ($obj.parent().is(':visible')) {
                    hasFind = true;
                    alert(""字段中存在尚未保存的宽度，现在将要保存!"");
                    widthBlurChanged($obj);
                    return false;
                }
            });
            if (hasFind) {
                return false;
            }

            return true;
        }

        function widthBlurChanged(obj) {
            var $obj = $(obj);
            var val = $obj.val();
            console.log(val);
            if (!zmutil.checkIsInt(val)) {
                alert(""宽度需要时正整数"");
                return;
            }
            var $td = $obj.parent().parent();
            var $div = $td.find("".width-div"");
            var $span = $div.find("".width-txt"");
            var hvalue = $obj.attr(""hvalue"");
            if (hvalue != val) {
                var sno = $obj.attr(""sno"");
                zmutil.getJson(""SysSetFormField"", ""updateDataFieldWidth"", { id: sno, val: 1*val }, function (rnobj) {
                    console.log(rnobj);
                });
                $obj.attr(""hvalue"", val);
                $span.html((1 * val) > 0 ? val:""自适应"");
            }
            $obj.parent().hide();
            $div.show();
        }

        function doFieldWidthUpdate(obj) {
            var $obj = $(obj);
            var $div = $obj.parent();
            var $td = $div.parent();
            var $modifyDiv = $td.find("".width-modify-div"");
            var $input = $modifyDiv.find("".width-input"");
            $div.hide();
            var hvalue = $input.attr(""hvalue"");
            $input.val(hvalue);
            $modifyDiv.show();
        }

function checkFieldChanged(obj){
   var $obj=$(obj);
   var ischeck= $obj.is(':checked');
   var val= $obj.val();
   
    zmutil.getJson(""SysSetFormField"", ""updateDataGet"", { id: val ,display:ischeck}, function (rnobj) {
             console.log(ischeck);
             console.log(val);
     });
}
   window.saveIsOkAsyn = function (callback) {
            myVue.doSaveCore(callback);
       };

    </script>
");

            });WriteLiteral("<el-row  v-if=\"hasFrame\" >\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");

// In detail mode this top bar shows only Cancel; otherwise Save and Detail are added. Both bars
// render only while hasFrame is true.
if(edtype!="detail"){
 // doSave calls doSaveCore with no callback. doSaveCore runs form validation, then the three
 // inline-edit checks, copies billId into SNO and fieldList into Fields, and asks
 // pageConfig.checkData to approve the object. Any failure stops with nothing sent. With a
 // callback, passed when a parent frame calls saveIsOkAsyn, the object is handed back unsaved.
 // Without one it is posted as edtype + "Extend", for example "updateExtend". After that, an edit
 // reloads the page and an add goes back to Form.aspx through doCancel.
 WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n                <el-button class=\"btn\" v-on:click=\"doView\">\r\n                    详情\r\n                </el-button>\r\n");

}
 // doCancel navigates straight to Form.aspx and saves nothing first.
 WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n<el-tabs class=\"zm-nav-tabs\" v-model=\"activeTabName\">\r\n    \r\n     <el-tab-pane  name=\"id_field\" label=\"字段\">\r\n                <div class=\"table-responsive\">\r\n\r\n                    <el-table :data=\"fieldList\" style=\"width:100%\">\r\n                        <el-table-column label=\"显示名\"\r\n                                         width=\"150\">\r\n                            <template v-slot=\"scope\">\r\n                                <el-input v-model=\"scope.row[\'Name\']\" maxlength=\"300\"\r\n                                          placeholder=\'请输入显示名\'\r\n                                          size=\"mini\"\r\n                                          v-on:input");
// Each keystroke in the Name column calls setFieldRowDirty. That sets IsDirty on the row and
// isDirty on the page, and the row keeps its IsDirty flag when it is saved inside Fields.
WriteLiteral("=\"setFieldRowDirty(scope.row,scope.$index)\" />\r\n                            </template>\r\n                        </el-table-column>\r\n                        <el-table-column label=\"显示\"\r\n                                         width=\"150\">\r\n                            <template v-slot=\"scope\">\r\n                                ");
// Display uses the Sys_Bool pick list bound to the row's Display value. It passes the same
// setFieldRowDirty expression the text columns use, so a change marks the row dirty.
Write(Html.ElNumSelect("", PickListUtil.Sys_Bool, "scope.row['Display']", null, "setFieldRowDirty(scope.row,scope.$index)", " size=\"mini\" "));
WriteLiteral("\r\n                            </template>\r\n                        </el-table-column>\r\n                        <el-table-column label=\"快速查询\"\r\n                                         width=\"150\">\r\n                            <template v-slot=\"scope\">\r\n                                ");
// QuickSearch follows the same pattern as Display, bound to the row's QuickSearch value.
Write(Html.ElNumSelect("", PickListUtil.Sys_Bool, "scope.row['QuickSearch']", null, "setFieldRowDirty(scope.row,scope.$index)", " size=\"mini\" "));
// The header tooltip gives the width rule: pixels, with 0 meaning adaptive width. widthBlurChanged
// applies the same rule when it displays a committed value: "120" shows as 120 and "0" shows the
// adaptive label. A non-integer gets an alert and leaves the editor open.
WriteLiteral("\r\n                            </template>\r\n                        </el-table-column>\r\n                        <el-table-column label=\"宽度(像素)\"\r\n                                         width=\"150\">\r\n                            <template slot=\"header\" slot-scope=\"scope\">\r\n                                <el-tooltip class=\"item\" effect=\"dark\" placement=\"right\">\r\n                                    <span>宽度(像素) <i class=\"el-icon-question\"></i></span>\r\n                                    <div slot=\"content\">\r\n                                        <p>表格列的宽度，像素px单位，0为自适应宽度</p>\r\n                                    </div>\r\n                                </el-tooltip>\r\n                            </template>\r\n                            <template v-slot=\"scope\">\r\n                              \r\n                                <el-input v-model=\"scope.row[\'Width\']\" maxlength=\"300\"\r\n                                          placeholder=\'宽度(像素)\'\r\n                                          size=\"mini\"\r\n                 ");
// On blur, handleFieldItemRNOBlur moves the row to match its order number. It scans from the top,
// including the edited row, for the first row with a greater RNO, at index i. Example: RNOs
// 1,2,3,4 with row 0 changed to 3 give i = 3. Rows 0 and 3 are marked dirty, and row 0 is removed
// and reinserted at i-1 = 2, giving 3→ order 2,3,3,4. If no row is greater, the row moves to the
// end. If i-1 already equals its index, it is only marked dirty.
WriteLiteral("                         v-on:input=\"setFieldRowDirty(scope.row,scope.$index)\" />\r\n                            </template>\r\n                        </el-table-column>\r\n                        <el-table-column label=\"顺序号\"\r\n                                         width=\"150\">\r\n                            <template v-slot=\"scope\">\r\n                                <el-input v-model=\"scope.row[\'RNO\']\" maxlength=\"300\"\r\n                                          placeholder=\'请输入顺序号\'\r\n                                          size=\"mini\"\r\n                                          v-on:input=\"setFieldRowDirty(scope.row,scope.$index)\"\r\n                                          v-on:blur=\"handleFieldItemRNOBlur(scope.row,scope.$index)\" />\r\n                            </template>\r\n                        </el-table-column>\r\n                        <el-table-column fixed=\"right\"\r\n                                         label=\"操作\"\r\n                                         align=\"center\"\r\n                                  ");
// Up and Down swap the two rows' RNO values through swapFieldItems, mark both dirty, then move the
// row one place with splice. Example: with A (RNO 1) and B (RNO 2), Up on B gives B RNO 1 and A
// RNO 2, and the list becomes B, A, so order numbers stay ascending. More passes a deep clone of
// the row to doMoreSetShow, so dialog edits reach the table only through fieldEditDlgOk.
WriteLiteral("       header-align=\"center\"\r\n                                         min-width=\"100\">\r\n                            <template v-slot=\"scope\">\r\n                                <el-button type=\"text\" v-on:click=\"doMoreSetShow(scope.row,scope.$index)\">更多</el-button>\r\n                                <el-button type=\"text\" :disabled=\"tabFieldCanNotMoveUp(scope.row,scope.$index)\" v-on:click=\"doFieldItemUp(scope.row,scope.$index)\">上移</el-button>\r\n                                <el-button type=\"text\" :disabled=\"tabFieldCanNotMoveDown(scope.row,scope.$index)\" v-on:click=\"doFieldItemDown(scope.row,scope.$index)\">下移</el-button>\r\n                            </template>\r\n                        </el-table-column>\r\n                    </el-table>\r\n                </div>\r\n     </el-tab-pane>\r\n            <el-tab-pane name=\"id_adv\" label=\"高级\">\r\n                <el-form-item class=\"form-group\" label=\"加载全部数据\" prop=\"LoadAllType\">\r\n                    ");
// LoadAllType and the other options on this tab bind straight to formData. They are saved with the
// record by doSaveCore, with no per-row dirty tracking.
Write(Html.ElNumSelect("id_LoadAllType", PickListUtil.Sys_YesNo, "formData.LoadAllType", null, null, ""));
WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"列表行内按钮\" prop=\"ListSysOperateType\">\r\n                    ");
Write(Html.ElSelect("id_ListSysOperateType", PickListUtil.CommonListSysOperateType, "formData.ListSysOperateType", null, null, false, ""));
WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"列表多选\" prop=\"ListMutiSelectType\">\r\n                    ");
Write(Html.ElSelect("id_ListMutiSelectType", PickListUtil.CommonListMutiSelectType, "formData.ListMutiSelectType", null, null, false, ""));
// Each condition editor raises setvariable, which listConditionsSetVariable handles by calling
// commonConditionsSetVariable in list mode. That offers the variables isPc and item, whose type is
// the form's Name. It adds one type entry whose members are the column field names passed through
// zmutil.firstLower, each typed String and noted with its Alias. The filled context is then passed
// back through the callback.
WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"顶部按钮组显示\" prop=\"ListTopConditions\">\r\n                    <bool-condition-editor ref=\"refListTopConditions\" v-model=\"formData.ListTopConditions\" id=\"id_ListTopConditions\" field=\"fieldListTopConditions\" v-on:setvariable=\"listConditionsSetVariable\"></bool-condition-editor>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"表格操作列显示\" prop=\"GridOpConditions\">\r\n                    <bool-condition-editor ref=\"refGridOpConditions\" v-model=\"formData.GridOpConditions\" id=\"id_GridOpConditions\" field=\"fieldGridOpConditions\" v-on:setvariable=\"listConditionsSetVariable\"></bool-condition-editor>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"表格尾部显示\" prop=\"GridFootConditions\">\r\n                    <bool-condition-editor ref=\"refGridFootConditions\" v-model=\"formData.GridFootConditions\" id=\"id_GridFootConditions\" field=\"fieldGridFootConditions\" v-on:setvariab");
WriteLiteral("le=\"listConditionsSetVariable\"></bool-condition-editor>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\"  label=\"顶部用普通按钮\" prop=\"ListTopBarType\">\r\n                    ");
Write(Html.ElNumSelect("id_ListTopBarType", PickListUtil.Sys_YesNo, "formData.ListTopBarType", null, null, ""));
WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"操作列表尾文本\" prop=\"GridFootOpText\">\r\n                    <el-input v-model=\"formData.GridFootOpText\" id=\"id_GridFootOpText\" type=\"text\" class=\"zm-form-input-control   zm-form-input-control-width\" />\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" label=\"多选列表尾文本\" prop=\"GridFootCheckText\">\r\n                    <el-input v-model=\"formData.GridFootCheckText\" id=\"id_GridFootCheckText\" type=\"text\" class=\"zm-form-input-control   zm-form-input-control-width\" />\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" label=\"表尾首列文本\" prop=\"GridFootFirstTextType\">\r\n                    ");
Write(Html.ElNumSelect("id_GridFootFirstTextType", PickListUtil.Sys_GridFootFirstTextType, "formData.GridFootFirstTextType", null, null, ""));
WriteLiteral("\r\n                </el-form-item>\r\n\r\n\r\n                <el-form-item class=\"form-group\" label=\"多选列锁定\" prop=\"ListMutiSelectLockedField\">\r\n                    ");
Write(Html.ElNumSelect("id_ListMutiSelectLockedField", PickListUtil.Sys_YesNo, "formData.ListMutiSelectLockedField", null, null, ""));
WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"操作列锁定\" prop=\"ListGridOpLockedField\">\r\n                    ");
Write(Html.ElNumSelect("id_ListGridOpLockedField", PickListUtil.Sys_YesNo, "formData.ListGridOpLockedField", null, null, ""));
// These three raw configuration fields render only when notSupportFieldShow is true.
WriteLiteral("\r\n                </el-form-item>\r\n\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ListGridOpPosition\" prop=\"ListGridOpPosition\">\r\n                    <el-input v-model=\"formData.ListGridOpPosition\" id=\"id_ListGridOpPosition\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n\r\n\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ListMutiSelectConfig\" prop=\"ListMutiSelectConfig\">\r\n                    <el-input v-model=\"formData.ListMutiSelectConfig\" id=\"id_ListMutiSelectConfig\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ListGridOpConfig\" prop=\"ListGridOpConfig\">\r\n                    <el-input v-model=\"formData.ListGridOpConfig\" id=\"id_ListGridOpConfig\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n            </el-tab-pane>\r\n\r\n<el-tab-pane  name=\"id_config\" l");
// Saving depends on the pageConfig ref: doSaveCore calls its checkData with the assembled object
// and stops if that returns false. The line under the editor shows the form's Alias and Name for
// reference.
WriteLiteral("abel=\"配置\">\r\n<el-form-item class=\"form-group\"   label=\"样式\" prop=\"ListPageStyles\">\r\n\r\n<css-editor id=\'id_ListPageStyles\'  v-model=\"formData.ListPageStyles\"  class=\'script-edit zm-form-script-control\'></css-editor>\r\n</el-form-item>\r\n\r\n<el-form-item class=\"form-group\"   label=\"配置\" prop=\"ListPageConfigs\">\r\n\r\n<page-config-editor id=\'pageConfig\' ref=\"pageConfig\"  v-model=\"formData.ListPageConfigs\" :level=\"4\" :hascontroller=\"false\"  :hastemplatevalues=\"false\"     v-on:selectcomponent=\"configSelectComponent\"  class=\'script-edit zm-form-script-control script-edit-big\'></page-config-editor>\r\n\r\n                    <div><span>当前表单：</span>{{formData.Alias}}--{{formData.Name}}</div>\r\n</el-form-item>\r\n\r\n                <el-form-item class=\"form-group\"  label=\"整页滚动条\" prop=\"ListScrollerType\">\r\n                    ");
Write(Html.ElNumSelect("id_ListScrollerType", PickListUtil.Sys_RootScrollerType, "formData.ListScrollerType", null, null, ""));
// fix-flow-editor is bound to listNodeConfig, which data() starts as an empty object.
// listNodeConfig is not part of the object doSaveCore sends.
WriteLiteral("\r\n                </el-form-item>\r\n</el-tab-pane>\r\n\r\n            <el-tab-pane name=\"id_event\" label=\"后台流程\">\r\n                <fix-flow-editor :value=\"listNodeConfig\"></fix-flow-editor>\r\n               \r\n            </el-tab-pane>\r\n<el-tab-pane  name=\"id_pageScript\" label=\"页面流程\">\r\n");
// The page-flow tab's content comes entirely from the shared client-script partial.
PartialView(new Shared_ClientScriptHtm());
WriteLiteral("\r\n</el-tab-pane></el-tabs>\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row v-if=\"hasFrame\" >\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");

// The bottom bar repeats Save outside detail mode but has no Detail button.
if(edtype!="detail"){
 WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");

}
 WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
// The shared control-selection partial is written after both button bars and before the field
// dialog.
PartialView(new Shared_CtrSelectBottom());
// The field dialog loads FormFieldEdit.aspx in an iframe at the URL doMoreSetShow builds:
// edtype=update, the field's SNO, pid set to billId and popupID 25. OK calls fieldEditDlgOk, which
// asks the child window's saveIsOkAsyn to validate. On success the returned row replaces
// fieldList[index] through Vue.set so the table re-renders, the row is marked dirty and the dialog
// closes. A false result keeps it open, and closing it otherwise runs fieldEditDlgClose.
WriteLiteral(@"

<el-dialog title=""编辑字段"" width=""96%"" :visible.sync=""fieldEditDlgActive"" :before-close=""fieldEditDlgClose"" center>
    <iframe :src=""fieldEditDlgSrc"" frameborder=""0"" width=""100%"" height=""350px""></iframe>
    <span slot=""footer"" class=""dialog-footer"">
        <el-button type=""primary"" v-on:click=""fieldEditDlgOk"">确 定</el-button>
        <el-button v-on:click=""fieldEditDlgClose"">取 消</el-button>
    </span>
</el-dialog>
");

            

        }
    }
}
