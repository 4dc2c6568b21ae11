#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    #nullable restore
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Database/FastBill.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Database_FastBill : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    #nullable disable
    {
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private string __tagHelperStringValueBuffer;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/PageFormCommonScript", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/PageFormCommon", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewData["Title"] = "快速生成表单";
            ViewData["MenuKey"] = "Table";
            Layout = "../Shared/_Manage.cshtml";
            string CultureTag = ViewData["CultureTag"] as string;
            string PackageNo = ViewData["PackageNo"] as string;
            if (string.IsNullOrEmpty(PackageNo)) { PackageNo = "";}

            WriteLiteral("\r\n");
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "16551a9ddf00d9e1d4c0626038ea76cc012ca6e3f6a55fca3aa2746a5d590bd05211", async() => {
                return;
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
#nullable restore
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;
#line default
#line hidden
#nullable disable
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
#nullable restore
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;
#line default
#line hidden
#nullable disable
            __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n        <style type=\"text/css\">\r\n        .fastbilltable {\r\n            width:99%;\r\n            border:1px solid #eee;\r\n            margin:10px 0.5%;\r\n        }\r\n        .fasttd{\r\n            min-width:120px;\r\n        }\r\n      \r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\n        var edtype=\"update\";\r\n        var billId=\"");
#nullable restore
            Write(global::System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(Convert.ToString(ViewData["sno"])));
#line default
#line hidden
#nullable disable
            WriteLiteral("\";\r\n    var PackageNo = \"");
#nullable restore
            Write(global::System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(PackageNo));
#line default
#line hidden
#nullable disable
            WriteLiteral("\";\r\n        var preId=\"id_\";\r\n\t\tvar curData={};\r\n        function doCancel(){\r\n            window.history.back()\r\n        }\r\n        fastBill= {};\r\n        fastBill.CategorySysStringList=");
#nullable restore
            Write(Html.Raw(ViewData["CategorySysStringList"]));
#line default
#line hidden
#nullable disable
            WriteLiteral(@";
        fastBill.CategorySelectChanged=function(el){
            var thatSelect=this;
            fastBill.CategorySelectChangedEle(thatSelect);
            
            
        };
        fastBill.CategorySelectChangedEle=function(el){
            var thatSelect=el;
            var val=thatSelect.value;
            if(val&&val!=""){
                var appno=fastBill.CategorySysStringList[val];
                if(appno&&appno!="")
                {
                    var dom = rselect(""e_AppNO"");
                    dom.value=appno;
                    fastBill.AppNOSelectChanged();
                }
            }
            
            
        };
        fastBill.MasterInfo=");
#nullable restore
            Write(Html.Raw(ViewData["MasterDataValueString"]));
#line default
#line hidden
#nullable disable
            WriteLiteral(";\r\n        fastBill.TableStr=");
#nullable restore
            Write(Html.Raw(ViewData["TableStr"]));
#line default
#line hidden
#nullable disable
            WriteLiteral(";\r\n        //alert(fastBill.MasterInfo);\r\n        fastBill.GetMasterInfo=function(AppNO){\r\n            for(var i in fastBill.MasterInfo){\r\n                var info=fastBill.MasterInfo[i];\r\n                if(info.AppNO==AppNO){\r\n                    return info;\r\n                }\r\n            }\r\n            return [[],[]];\r\n        };\r\n        fastBill.AppNOSelectChanged=function(){\r\n            var AppNO=rselect(\"e_AppNO\").value;\r\n        var vueRes = getVueRes();\r\n        vueRes.setFormAppNo(AppNO);\r\n            var masterinfo=fastBill.GetMasterInfo(AppNO);\r\n            zmutil.selectResetOptionLabelValue(\'e_MasterNO\', masterinfo.Val, masterinfo.MasterNO);\r\n        };\r\n        function toolshtmlEncode(val){\r\n            return val;\r\n        }\r\n        window.PickList = [];\r\n       \r\n        function GBuilderSelectHtml(items, vname, vclass,dvalue) {\r\n            var str = \'<select class=\"frame-select cke_dialog_ui_input_select\" name=\"\' + vname + \'\"  vclass=\"\' + vclass + \'\" >\';\r\n            for (var i = 0; i <");
            WriteLiteral(@" items.length; i++) {
                var item = items[i];
                var selectedStr="""";
                if(dvalue&&dvalue==item[1]){
                    selectedStr="" selected=\""selected\"" "";
                }
                str = str + '<option value=""' + toolshtmlEncode(item[1]) + '"" '+selectedStr+'>' + toolshtmlEncode(item[0] !== undefined ? item[0] : item[1]).replace(/""/g, '&quot;') + '</option> ';
            }
            str = str + '</select>';
            return str;
        }
        function GGetFieldText(val) {
            var str = """";
            if (val) {
                var indexstart = val.indexOf(""."");
                var indexend = val.indexOf(""<"");
                if (indexstart > 0 && indexend > 0) {
                    val = val.substring(indexstart + 1, indexend - 1);
                }
                str = val;
            }
            return str;
        }
        function GGetFormTitle() {
            if (GGetFormDisplayTitle) {
                retu");
            WriteLiteral(@"rn GGetFormDisplayTitle();
            }
            return ""标题"";
        }
        var FastbillDeisigner = FastbillDeisigner || {};
        FastbillDeisigner.DeleteCrData = function (_a) {
            //通过链接对象获取表格行的引用
            var _cr = _a.parentNode.parentNode;
            _cr.parentNode.removeChild(_cr);
            return true;
        }
        FastbillDeisigner.moveUp = function (_a) {
            //通过链接对象获取表格行的引用
            var _cr = _a.parentNode.parentNode;
            //如果不是第一行，则与上一行交换顺序
            if (_cr.previousSibling) {
                this.swapNode(_cr, _cr.previousSibling);
            }
            else {
                alert(""已经是第一行！"");
            }
            return true;
        }
        //使表格行下移，接收参数为链接对象
        FastbillDeisigner.moveDown = function (_a) {
            //通过链接对象获取表格行的引用
            var _cr = _a.parentNode.parentNode;
            //如果不是最后一行，则与下一行交换顺序
            if (_cr.nextSibling) {
                this.swapNode(_cr, _cr.nextSibling)");
            WriteLiteral(@";
            }
            else {
                alert(""已经是最后一行！"");
            }
            return true;
        }
        FastbillDeisigner.moveUp10 = function (_a) {
            //通过链接对象获取表格行的引用
            var _cr = _a.parentNode.parentNode;
            //如果不是第一行，则与上一行交换顺序
            if (_cr.previousSibling) {
                var node = _cr.previousSibling;
                var i = 1;
                while (i++ < 10 && node.previousSibling) {
                    node = node.previousSibling;
                }
                this.insertNode(_cr, node);
            }
            else {
                alert(""已经是第一行！"");
            }
            return true;
        }
        //使表格行下移，接收参数为链接对象
        FastbillDeisigner.moveDown10 = function (_a) {
            //通过链接对象获取表格行的引用
            var _cr = _a.parentNode.parentNode;
            //如果不是最后一行，则与下一行交换顺序
            if (_cr.nextSibling) {
                var node = _cr.nextSibling;
                var i = 1;
             ");
            WriteLiteral(@"   while (i++ < 11 && node.nextSibling) {
                    node = node.nextSibling;
                }
                this.insertNode(_cr, node);
            }
            else {
                alert(""已经是最后一行！"");
            }
            return true;
        }
        FastbillDeisigner.insertNode = function (node1, node2) {
            //获取父结点
            var _parent = node1.parentNode;
            _parent.insertBefore(node1, node2);
        }
        //定义通用的函数交换两个结点的位置
        FastbillDeisigner.swapNode = function (node1, node2) {
            //获取父结点
            var _parent = node1.parentNode;
            //获取两个结点的相对位置
            var _t1 = node1.nextSibling;
            var _t2 = node2.nextSibling;
            //将node2插入到原来node1的位置
            if (_t1) _parent.insertBefore(node2, _t1);
            else _parent.appendChild(node2);
            //将node1插入到原来node2的位置
            if (_t2) _parent.insertBefore(node1, _t2);
            else _parent.appendChild(node1);
        }
  ");
            WriteLiteral(@"      FastbillDeisigner.buildContrlHtml = function (clumncount, layoutType, controlid, controltext, controlType, controlPickList) {
            var htm = '<input _type=""label"" column=""' + controlid + '"" defaultvalue=""' + controltext + '""  id=""' + controltext + '_label"" type=""label"" value=""' + controltext + '"" />';
            var controlbegin = '<input _type=""' + controlType + '""   type=""' + controlType + '""';
            var controlend = ' />';
            if (controlType == 'select') {
                controlbegin = '<select ';
                controlend = ' ></select>';
            }
            else if (controlType == 'textarea' || controlType == 'rich') {
                controlbegin = '<textarea  cols=""50"" rows=""7"" ';
                if (controlType == 'rich') {
                    controlbegin = controlbegin + ' ftype=""rich""   store=""curdb"" ';
                }
                controlend = ' ></textarea>';
            }
            else {
                if (controlType == 'PickList') {");
            WriteLiteral(@"
                    controlbegin = controlbegin + ' PickList = ""' + controlPickList + '"" ';
                }
                else if (controlType == 'image') {
                    controlbegin = controlbegin + '  store=""file""  fpath=""' + controlType + '"" ';
                }
                else if (controlType == 'file' || controlType == 'video') {
                    controlbegin = controlbegin + '  store=""file"" ftype=""' + controlType + '"" fpath=""' + controlType + '"" ';
                    if (controlType == 'video') {
                        controlType = ""file"";
                    }
                }
            }
            htm = htm + controlbegin + '  column=""' + controlid + '"" id=""' + controltext + '""  type=""' + controlType + '"" value="""" ' + controlend;
            return htm;
        }
        function setMasterDataByInfo(form,masterNO){

           var minfo= fastBill.GetMasterInfo(form.AppNO);
           var list=minfo.Val;
           for(var index in list){
               ");
            WriteLiteral(@"var item=list[index];
               if(item.value==masterNO){
                   form.GenerateType=item.generateType;
                   console.log(form.GenerateType);
               }
           }

        }
        function doSave() {
            
            var form={};
            form.Name=$(""#e_Name"").val();
            form.Category=$(""#e_Category"").val();
            form.AppNO=$(""#e_AppNO"").val();
            form.MasterNO=$(""#e_MasterNO"").val();
            form.Remark=$(""#e_Remark"").val();
            setMasterDataByInfo(form, form.MasterNO);

        var vueRes=getVueRes();
        form.AddMenuType = """" + vueRes.formData.AddMenuType;
        form.AddMenuParentSno = """" + vueRes.formData.AddMenuParentSno;
        form.AddMenuParentText = """" + vueRes.formData.AddMenuParentText;
        form.AddMenuParent = form.AddMenuParentText;
        form.PackageNo = """" + vueRes.formData.PackageNo;
        if (form.AddMenuType==""2""){
            form.AddMenuParent = form.AddMenuParentS");
            WriteLiteral(@"no;
        }


            var table = rselect(""fastbilltable"");
            var controlidlist = $getArrayByName(""controlid"", ""input"", table);
            var controltextlist = $getArrayByName(""controltext"", ""input"", table);
            var controlTypelist = $getArrayByName(""controlType"", ""select"", table);
            var controlPickListlist = $getArrayByName(""controlPickList"", ""select"", table);
            var fields=[];
            for (var i = 0; i < controlidlist.length; i = i + 1) {
                var controlid = controlidlist[i].value;
                var controltext = controltextlist[i].value;
                var controlType = controlTypelist[i].value;
                var controlPickList = controlPickListlist[i].value;
                var field={};
                field.Name=controlid;
                field.text=controltext;
                field.type=controlType;
                field.picklist=controlPickList;
              
                fields.push(field);
            }
  ");
            WriteLiteral("          form.fields=fields;\r\n            var str=encodeURIComponent(JSON.stringify(form));\r\n            var t = \"cmd=fastbill&sno=");
#nullable restore
            Write(global::System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(Convert.ToString(ViewData["sno"])));
#line default
#line hidden
#nullable disable
            WriteLiteral("&type=");
#nullable restore
            Write(global::System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(Convert.ToString(ViewData["type"])));
#line default
#line hidden
#nullable disable
            WriteLiteral("&json=\" + str;\r\n            $.ajax({\r\n                type: \"post\",\r\n                url: \"/dsn/page_op.aspx\",\r\n                data: t,\r\n                error: function () {\r\n                    alert(\"快速生成表单失败\", !1);\r\n                },\r\n                success: function (t) {\r\n                    var strt=JSON.parse(t);\r\n                    alert(strt.msg);\r\n                }\r\n            });\r\n         \r\n            return true;\r\n        }\r\n        function onOk() {\r\n            //debugger;                               //當按下ok鈕時,將上方定義的元件值取出來，利用insertHtml\r\n            var stitle = this.getValueOf(\'code\', \'stitle\');    //將組好的字串插入ckeditor的內容中\r\n            var clumncount = 1 * this.getValueOf(\'code\', \'clumncount\');\r\n            var layoutType = this.getValueOf(\'code\', \'layoutType\');\r\n            var fixwidth = this.getValueOf(\'code\', \'fixwidth\');\r\n            var table = rselect(\"fastbilltable\");\r\n            var controlidlist = $getArrayByName(\"controlid\", \"input\", table);\r\n            var controltextlist = ");
            WriteLiteral(@"$getArrayByName(""controltext"", ""input"", table);
            var controlTypelist = $getArrayByName(""controlType"", ""select"", table);
            var controlPickListlist = $getArrayByName(""controlPickList"", ""select"", table);
            var htm = '<h2 style=""text-align: center;"">' + stitle + '</h2><div><table align=""center"" border=""1"" cellpadding=""1"" cellspacing=""1"" class=""table_weak"" style=""width:';
            if (layoutType == ""fix"") {
                htm = htm + fixwidth + 'px;';
            }
            else {
                htm = htm + '100%;';
            }
            htm = htm + '"">';
            htm = '<div _type=""fitlayout"" class=""fitlayout"">';//新布局已经不需要标题了
            for (var i = 0; i < controlidlist.length; i = i + 1) {
                var controlid = controlidlist[i].value;
                var controltext = controltextlist[i].value;
                var controlType = controlTypelist[i].value;
                var controlPickList = controlPickListlist[i].value;
                htm ");
            WriteLiteral(@"= htm + '<div _type=""fitcell"" class=""fitcell"">';
                htm = htm + FastbillDeisigner.buildContrlHtml(clumncount, layoutType, controlid, controltext, controlType, controlPickList);
                htm = htm + '</div>';
            }
            if (controlidlist.length % 2 == 1) {//不为偶数的时候多添加一个cell
                htm = htm + '<div _type=""fitcell"" class=""fitcell""></div>';
            }
            htm = htm + '</div>';
            editor.insertHtml(htm);
        }
           function initbill() {
                var ControlTypeData = [
                                                    ['文本', 'inputtext'],
                                                    ['数字', 'inputnumber'],
                                                    ['日期', 'ctrdate'],
                                                    ['日期时间', 'ctrdatetime'],
                                                    ['密码', 'inputpassword'],
                                                    ['字典', 'picklist'],
          ");
            WriteLiteral(@"                                          ['图片上传', 'ctrimage'],
                                                    ['文件上传', 'ctrfile'],
                                                    ['视频上传', 'ctrvideo'],
                                                    ['虚拟字段', 'vdata'],
                                                    ['多行文本', 'textarea'],
                                                    ['超文本', 'richeditor']
                ];
                var chtml = ""<div class=' table-responsive fasttablewrap'><table id=\""fastbilltable\"" class='table table-bordered table-hover fastbilltable'   cellpadding=\""1\"" cellspacing=\""1\""><thead><tr class='fasttr'><th class='fasttd'>操作</th><th class='fasttd'>字段</th><th class='fasttd'>别名</th><th class='fasttd'>组件</th><th class='fasttd'>字典</th></tr></thead><tbody>"";
                for (var i = 1; i < window.COLUMNS.length; i++) {
                    var fieldName=GGetFieldText(window.COLUMNS[i][0]);
                    if(!filterByApp(fieldName)){
    ");
            WriteLiteral(@"                    continue;
                    }
                    var curCtr=""inputtext"";
                    var curPickList="""";
                    var PropType=window.COLUMNS[i][3];
                    var RefNo=window.COLUMNS[i][4];
                    var KeyType=window.COLUMNS[i][5];
                    var DataType=window.COLUMNS[i][6];
                    var deleteBtn = ""&nbsp;|&nbsp;<a href=\""javacript:void(0)\"" onclick=\""return FastbillDeisigner.DeleteCrData(this)\"">删除</a>"";
                    if (PropType == ""NameValues"" || PropType == ""Reference"" || PropType == ""RefNameValues"") {
                        curCtr = ""picklist"";
                        curPickList = RefNo;
                    }
                    else if (PropType == ""NameValues"") {
                        curCtr = ""ctrimage"";
                    }
                    else if (KeyType == 1 || KeyType == 2) {
                        curCtr = ""vdata"";
                        deleteBtn = """";
                   ");
            WriteLiteral(@" }
                    else {//single text
                        if (DataType == ""TEXT"") {
                             curCtr = ""textarea"";
                        }
                        else  if (DataType == ""INT""||DataType == ""NUMERIC""||DataType == ""BIGINT""||DataType == ""DECIMAL"") {
                             curCtr = ""inputnumber"";
                        }
                          else  if (DataType == ""DATETIME"") {
                             curCtr = ""ctrdatetime"";
                        }
                          else  if (DataType == ""DATE"") {
                             curCtr = ""ctrdate"";
                        }
                    }
                    chtml = chtml + ""<tr class='fasttr'><td class='fasttd'><a href=\""javacript:void(0)\"" onclick=\""return FastbillDeisigner.moveUp(this)\"">上移</a>&nbsp;|&nbsp;<a href=\""javacript:void(0)\"" onclick=\""return FastbillDeisigner.moveDown(this)\"">下移</a>|&nbsp;<a href=\""javacript:void(0)\"" onclick=\""return FastbillDeisigner.moveUp10");
            WriteLiteral(@"(this)\"">上移10</a>&nbsp;|&nbsp;<a href=\""javacript:void(0)\"" onclick=\""return FastbillDeisigner.moveDown10(this)\"">下移10</a>""+deleteBtn+""</td><td class='fasttd'>""
                        + fieldName + ""<input type=\""hidden\""  name=\""controlid\"" vclass=\""""
                        + window.COLUMNS[i][1] + ""\"" value=\""""
                        + window.COLUMNS[i][1] + ""\"" /></td><td class='fasttd'><input type=\""text\"" class=\""frame-input cke_dialog_ui_input_text\"" name=\""controltext\"" vclass=\""""
                        + window.COLUMNS[i][1] + ""\"" value=\""""
                        + window.COLUMNS[i][2] + ""\"" /></td><td class='fasttd'>""
                        + GBuilderSelectHtml(ControlTypeData, ""controlType"", window.COLUMNS[i][1],curCtr) + ""</td><td  class='fasttd'>""
                        + GBuilderSelectHtml(window.PickList, ""controlPickList"", window.COLUMNS[i][1],curPickList)
                        + ""</td></tr>"";
                }
                chtml = chtml + ""</tbody></table></div>"";
      ");
            WriteLiteral(@"          return chtml;
           };
           function filterByApp(fieldName){
               if(fieldName==""AppId""||fieldName==""CreateDateTime""||fieldName==""UpdateDateTime""){
                   return false;
               }
               return true;
           }
           var buildTableStr=function(){
               window.COLUMNS = [['', '']];
               var table = fastBill.TableStr;
                   var tableName = (zmutil.isNullOrEmpty(table.JoinTableSNO) ? table.Name : table.JoinTableName);
                   var tableSNO = (zmutil.isNullOrEmpty(table.JoinTableSNO) ? table.SNO : table.JoinTableSNO);
                   for (var j = 0; j < table.Columns.length; j++) {
                       var column = table.Columns[j];
                       window.COLUMNS.push([tableName + '.' + column.Name + ' < ' + column.Alias + ' >', column.SNO, column.Alias,column.PropType,column.RefNo,column.KeyType,column.DataType]);
                   }
           };
 
          function readyDat");
            WriteLiteral(@"aProcess(){
               buildTableStr();
                zmutil.getJson(""SysPickList"", ""getDataList"", { }, function (rnobj) {
                   window.PickList.push(['', '']);
                   for (var i = 0; i < rnobj.PLs.length; i++) {
                       window.PickList.push([rnobj.PLs[i].Name, rnobj.PLs[i].SNO]);
                   }
                   
                   var content=initbill();
                   $(""#centergrid"").html(content);
               });
            }

           function fastBillCategorySelectChanged(obj){
               fastBill.CategorySelectChanged.apply(obj);
               //alert(obj);
           }
           </script>






");
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n\r\n\r\n\r\n           <script type=\"text/javascript\"> \r\n\r\n               var CategoryStringList=");
#nullable restore
                Write(Html.Raw(ViewData["CategoryStringList"]));
#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n               zmutil.selectResetOption(\'e_Category\', CategoryStringList, null);    \r\n               \r\n\r\n               var SysSettingKeyValueStr=");
#nullable restore
                Write(Html.Raw(ViewData["SysSettingKeyValueStr"]));
#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n               zmutil.selectResetOption(\'e_AppNO\', SysSettingKeyValueStr, null);    \r\n\r\n               \r\n\r\n     var vueRes=   ManageVue(PageFormCommon({\r\n  data() {\r\n    return {\r\n           menuInfo: ");
#nullable restore
                Write(Html.Raw(ViewData["MenuStringList"]));
#line default
#line hidden
#nullable disable
                WriteLiteral(",\r\n                    edtype: \"add\",\r\n                    formAppNO: \"\",\r\n                    typeKey :\"fastbill\",\r\n                    formData: {}\r\n    }\r\n  },\r\nmounted(){\r\n                var that = this;\r\n                that.formData = that.setFormDataCommon({\r\n                });\r\n                that.formData.PackageNo=PackageNo;\r\n    readyDataProcess();\r\n},\r\n            computed: {\r\n                isPage: function () {\r\n                    var that = this;\r\n                    return true;\r\n                },\r\n    \r\n  },\r\n            methods: {\r\n                setFormAppNo:function(AppNO){\r\n                    var that = this;\r\n                    that.formAppNO = AppNO;\r\n                }\r\n\r\n            }\r\n        }));\r\n\r\n        function getVueRes(){\r\n            return vueRes;\r\n        }\r\n        var ele_Category = rselect(\"e_Category\");\r\n\r\n        fastBill.CategorySelectChangedEle(ele_Category);\r\n    </script>\r\n");
            }
            );
            WriteLiteral("\r\n\r\n                        <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doSave()\">\r\n                         保存\r\n                        </el-button>\r\n                        <el-button type=\"button\" class=\"do-add\" onclick=\"doCancel()\">\r\n                         取消\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n           <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\"  label-width=\"130px\"  class=\"zm-form\">\r\n\r\n<el-form-item class=\"form-group\"      label=\"表单名称Code\"  prop=\"Name\">\r\n\r\n          <input type=\"text\" id=\"e_Name\"");
                BeginWriteAttribute("value", " value=\"", 22376, "\"", 22401, 1);
#nullable restore
                WriteAttributeValue("", 22384, ViewData["Name"], 22384, 17, false);
#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                WriteLiteral(" class=\"frame-input form-control\" _checkvalue=\"noempty\" _checklengthmax=\"100\" />\r\n             </el-form-item> \r\n     <el-form-item class=\"form-group\"      label=\"表单标题\"  prop=\"Remark\">\r\n               <input type=\"text\" id=\"e_Remark\"");
                BeginWriteAttribute("value", " value=\"", 22635, "\"", 22672, 1);
#nullable restore
                WriteAttributeValue("", 22643, ViewData["Remark"], 22643, 29, false);
#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                WriteLiteral("  class=\"frame-input form-control\"  _checklengthmax=\"500\" />\r\n     </el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"业务类别\"  prop=\"Category\">\r\n    <select id=\"e_Category\" class=\"form-control frame-select\" onchange=\"fastBillCategorySelectChanged(this)\"></select>\r\n              </el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"角色终端\"  prop=\"Category\">\r\n    <select id=\"e_AppNO\" class=\"form-control frame-select\" disabled=\"disabled\"></select>\r\n                       </el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"默认母板\"  prop=\"MasterNO\">\r\n                         <select id=\"e_MasterNO\" class=\"form-control frame-select\"></select>\r\n                    </el-form-item>\r\n        ");
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "16551a9ddf00d9e1d4c0626038ea76cc012ca6e3f6a55fca3aa2746a5d590bd033760", async() => {
                return;
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
#nullable restore
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_1.Value;
#line default
#line hidden
#nullable disable
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_1);
#nullable restore
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;
#line default
#line hidden
#nullable disable
            __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral(@"


    <div  id=""centergrid"" class=""centergrid""> </div>
    



    </el-form>
    
    </div>    
    
    
    
    <el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-center"">


                        <el-button type=""primary"" class=""do-add"" onclick=""doSave()"">
                         保存
                        </el-button>
                        <el-button type=""button"" class=""do-add"" onclick=""doCancel()"">
                         取消
                        </el-button>
                   </el-button-group>
  </el-col>
</el-row>
");
        }
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
