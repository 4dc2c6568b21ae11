/*
 * Renders a popup page that edits one button's settings (name, display name, icon, colours,
 * widths, render type) through a Vue form. ExecuteAsync reads the culture, type, field and
 * stylesheet names from ViewData. It emits a Scripts section holding the editor partials, one
 * stylesheet link per path and a script that builds the Vue instance, then writes the form markup.
 * Inside an iframe, mounted loads a comma-separated "key=value" string from the parent window into
 * formData. The parent later calls window.saveIsOk, which validates the form, serializes it back
 * to that format and hands it to a parent callback.
 */
using System.Collections.Generic;
using System.Text.Encodings.Web;
using QuanoTec.Sys.Resources;
namespace QuanoTec.StartViews
{
#pragma warning disable 1591
	
	/// <summary>
	/// The model type is object; all inputs arrive through ViewData.
	/// </summary>
	public class Operate_OperateConfigEdit : RazorViewBase<object>
	{
#pragma warning disable 1998
        /// <summary>
        /// Sets page metadata, registers the Scripts section and writes the body in that order. The
        /// section lambda contains no await, which is why warning 1998 is disabled around it.
        /// </summary>
        async override public global::System.Threading.Tasks.Task ExecuteAsync()
		{
    // The title text means "button style"; MenuKey and Layout select the management shell this
    // view renders inside.
    ViewData["Title"] = "按钮风格";
    ViewData["MenuKey"] = "CustomFonts";
    Layout = "../Shared/_Manage.cshtml";
        // The as casts give null when a key is missing or holds another type. stype and field
        // tolerate null below, but pathNames must be a List<string>, or the foreach in the Scripts
        // section throws.
        string CultureTag = ViewData["CultureTag"] as string;
        string stype = ViewData["stype"] as string;
        string field = ViewData["field"] as string;
        List<string> pathNames = ViewData["pathNames"] as List<string>;

 // Everything written inside this lambda goes to the Scripts section rather than to the page body.
 DefineSection("Scripts", async() => {

			// The four editor partials are written first, ahead of the stylesheet links and the
			// page script.
			WriteLiteral("\r\n    ");
PartialView(new Shared_ScriptEditor());
			WriteLiteral("\r\n    ");
PartialView(new Shared_ParamEditor());
			WriteLiteral("\r\n    ");
PartialView(new Shared_FlowEditor());
			WriteLiteral("\r\n    ");
PartialView(new Shared_BoolConditionEditor());
			WriteLiteral("\r\n");

    // Each name becomes one stylesheet under /css. For example, "btn/base" produces
    // href="/css/btn/base.css".
    foreach (string path in pathNames)
    {
	    	WriteLiteral("        <link href=\"/css/");
     Write(path);
			WriteLiteral(".css\" rel=\"stylesheet\" type=\"text/css\" />\r\n");
    }

			WriteLiteral("    <style type=\"text/css\">\r\n\r\n    </style>\r\n\r\n    ");
// Written immediately before the page script, which calls CommonOperateManageVue,
// CommonOperateExtendVueData and the commonOperate* methods.
PartialView(new Shared_CommonOperateScript());
			WriteLiteral("\r\n    <script type=\"text/javascript\">\r\n        var popupID=");
               // popupID is emitted unquoted as a JavaScript expression. isInIframe coerces it
               // with 1*popupID, so 0 or a non-numeric value means the page is not treated as a
               // popup.
               Write(ViewData["popupID"]);
			WriteLiteral(";\r\n           var stype= \"");
                  // stype and field are JavaScript-encoded before going inside the quoted
                  // literals. A null or empty value yields an empty string, which is falsy in the
                  // script.
                  Write(string.IsNullOrEmpty(stype) ? "" : JavaScriptEncoder.Default.Encode(stype));
			WriteLiteral("\";\r\n        var field = \'");
                Write(JavaScriptEncoder.Default.Encode(field ?? ""));
			// The default formData uses "" for text settings, "None" for IconType and WidthType,
			// and 0 for the three numeric settings.
			WriteLiteral(@"';
        function isInIframe(){
            return (1*popupID)>0;
        }
        var debug = false;
        var typeKey=""SysResource"";
        var sres={};

        sres.myVue = ManageVue(CommonOperateManageVue({
  data() {
                return CommonOperateExtendVueData({
          popupID:popupID,
          stype:stype,
                    field: field,
                    formData: {
                        Name: """",
                        DisplayName: """",
                        OpClass: """",
                        OpImage: """",
                        ""IconType"": ""None"",
                        OpEffect: """",
                        BackgroundColor: """",
                        BorderColor: """",
                        IconCls: """",
                        TextCls: """",
                        ""WidthType"": ""None"",
                        WidthPc: 0,
                        WidthMobi: 0,
                        B");
			WriteLiteral(@"tnRenderType: 0,
                        BorderCls: """",
      ");
			WriteLiteral(@"                  OpColor: """",
                        AllCls: """"
                    },
                    formRules: {
                        Remark: [{ trigger: 'blur', max: 1000, message: '");
                                                                   // The Remark rule's message starts with the
                                                                   // localized "_Remark" label for CultureTag, followed
                                                                   // by the fixed length text.
                                                                   Write(Lang.GetString(CultureTag, "_Remark"));
			// mounted does nothing outside a popup. Inside one, it first signals readiness to the
			// parent, calling field + "OpDlgFrameReady" when field is set and frameReady
			// otherwise. It then reads the parent's _operateConfigEditData.
			WriteLiteral(@" 长度不能大于1000' }]
                    },
                    plAllOperateGroupLists:[],
                    activeCollapseName: ""none"",
          typeKey:typeKey
       });
  },
mounted(){ 
    var that = this;
            if(isInIframe())
            {
                //隐藏框架的上 左 下
                that.hideFrameDiv();
                    if (field) {
                        window.parent[field + ""OpDlgFrameReady""](popupID, window);
                    }
                    else {
                        window.parent.frameReady(popupID, window);
                    }
                  var nvStr = window.parent._operateConfigEditData;
                    console.log(nvStr);
                //formData
                var curData = {
                    Name: """",
                    DisplayName: """",
                    OpClass: """",
                    OpImage: """",
                        ""IconType"": ""None"",
    ");
			// curData starts from the defaults again, so any key missing from the incoming string
			// keeps its default. Parsing runs only when "=" occurs after the first character.
			// Items are split on "," and then on "=", and items that do not split into exactly two
			// parts are skipped. For example, "Name=Add,WidthPc=50,X=a=b" gives Name "Add" and
			// WidthPc 50, and drops X.
			WriteLiteral(@"                OpEffect: """",
                    BackgroundColor: """",
                    BorderColor: """",
                    IconCls: """",
                    TextCls: """",
                    ""WidthType"": ""None"",
                    WidthPc: 0,
                    WidthMobi: 0,
                    BtnRenderType: 0,
                    BorderCls: """",
                        OpColor: """",
                    AllCls: """"
                };
                if (nvStr && nvStr.indexOf(""="")>0) {

                   var list = nvStr.split(',');
                    for(var item of list) {
                        var keyValues = item.split(""="");
                        if (keyValues.length == 2) {
                            var key = keyValues[0];
                            var val = keyValues[1];
                            if ( key == ""WidthPc"" 
                                || key == ""WidthMobi"" || key == ""BtnRenderType"") {
                    ");
			// Only WidthPc, WidthMobi and BtnRenderType are converted to numbers; every other
			// value stays a string. commonOperateLoad runs after formData is replaced.
			// showDisplayName is false only when field is "fieldSubOperateConditions" and stype is
			// "global", which removes the display-name item from the form.
			WriteLiteral(@"            val = 1 * val;
                            }
                            curData[key] = val;
                        }
                    }
                }
                console.log(curData);
                that.formData = curData;
                that.commonOperateLoad();
            }
},
 computed: {
                showDisplayName: function () {
                    var that = this;
                    if (that.field == ""fieldSubOperateConditions"" && that.stype == ""global"") {
                        //子表单按钮没有固定的名称
                        return false;
                    }
                    return true;
                },
                commonOperateType: function () {
                    var that = this;
                    return that.stype;
                },
 },
methods: {
    saveNameValues: function(formData) {
                var that = this;
                var list = [];
                for (var prop in formData) {
                    var val = formData[prop];
                    if (val) {
                            list.push(prop + ""="" + val);
                  ");
			// saveNameValues skips falsy values, so "" and 0 are left out. For example,
			// {Name:"Add", WidthPc:0, IconType:"None"} becomes "Name=Add,IconType=None". Omitted
			// keys return as their defaults on the next load.
			WriteLiteral(@"  }
                }
                return list.join("","");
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
                    var allColFields = [];
                    console.log(allColFields);
                    if (isList) {
                        allVariableList.push({
                      ");
			// Both variable modes start with isPc. List mode adds an item variable typed by
			// formData.Name, plus a type entry whose functions come from allColFields. Because
			// allColFields starts empty, that entry's functions and children are empty.
			WriteLiteral(@"      value: ""item"",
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
                            name: entity");
			// The non-list branch describes page state instead. It adds the isCreate, notCreate,
			// isEdit and isDetail booleans, then the etype and sno strings.
			WriteLiteral(@"Name,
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
     ");
			WriteLiteral(@"                       vtype: ""Boolean"",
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
 ");
			// savedataShow, canceldataShow and pageDisabled complete the page-state booleans
			// offered to condition editors.
			WriteLiteral(@"                           id: ""sno""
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

               ");
			// After the per-column variables, both lists are stored on the caller's context
			// object. The callback is invoked synchronously with that same object.
			WriteLiteral(@"         for (var field of allColFields) {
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
    saveIsOkInner: function() {
        var that = this;

        var checkOk = true;
                    var formData = that.formData;
                    if (!that.commonOperateCheck(formData)) {
            return false
        }
                    that.commonOperateSave(formData);
        i");
			// When commonOperateCheck fails, it returns false without contacting the parent.
			// Otherwise commonOperateSave runs before serialization, so its effect on formData is
			// included. The parent receives {result:"ok", data, formData}, through field +
			// "OpDlgFrameReturnData" when field is set and frameReturnData otherwise.
			WriteLiteral(@"f (checkOk) {
           
                    var nvStr = that.saveNameValues(formData);
            var citem = {
                result: ""ok"",
                        data: nvStr,
                formData: formData
            };
                    if (field) {
                        window.parent[field + ""OpDlgFrameReturnData""](popupID, citem);
                    }
                    else {
                        window.parent.frameReturnData(popupID, citem);
                    }
            return true;
        }
        else {
            that.$message(""数据不合法！"");
            return false;
        }
        return false;
    }
  }
}));

  window.saveIsOk = function () {
      return sres.myVue.saveIsOkInner();       
       };

</script>
");
 });

			// The form binds to formData and formRules. Apart from the display name, its fields
			// come from the Shared_CommonOperate partial placed inside the collapse.
			WriteLiteral("<div class=\"zm-form-wrapper\">\r\n <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\" label-width=\"120px\" class=\"zm-form\">\r\n        <el-form-item class=\"form-group\" v-if=\"showDisplayName\" label=\"显示名称\" prop=\"DisplayName\">\r\n            <el-input v-model=\"formData.DisplayName\" id=\"id_DisplayName\" type=\"text\"  class=\"zm-form-input-control zm-form-input-control-width\" placeholder=\"中文标题/中文名称\" />\r\n        </el-form-item>\r\n        <el-collapse v-model=\"activeCollapseName\">\r\n            ");
       PartialView(new Shared_CommonOperate());
			WriteLiteral(@"
        </el-collapse>
 </el-form>
</div>
");
// The bottom partial is written after the form wrapper has closed.
PartialView(new Shared_CommonOperateBottom());
			WriteLiteral("\r\n");

		}
		#pragma warning restore 1998
	}
}
#pragma warning restore 1591
