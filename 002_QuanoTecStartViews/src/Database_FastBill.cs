/*
 * Renders an admin page that turns one table's columns into a form definition and posts it to the
 * server. ExecuteAsync sets the page title, menu key and layout. It then writes an inline script
 * that embeds server-supplied JSON from ViewData: a category-to-app map, master data per app, and
 * the table description. After that come a Scripts section that fills the category and app selects
 * and creates the page's Vue instance, and then the form markup. When the Vue instance mounts,
 * readyDataProcess flattens the table into window.COLUMNS, loads the pick lists and renders one
 * editable row per column into centergrid. doSave reads the header inputs and those rows in their
 * current order and posts them as JSON with cmd=fastbill.
 */
namespace QuanoTec.StartViews
{
    /// <summary>
    /// The model type is object and is never read; every value the page uses comes from ViewData,
    /// either written as text or as raw JSON.
    /// </summary>
    public class Database_FastBill : RazorViewBase<object>
    {
        /// <summary>
        /// The section script calls readyDataProcess, fastBill.CategorySelectChangedEle and other
        /// globals. All of them are defined in the body script block below, so that block must have
        /// run before the section script executes.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewData["Title"] = "快速生成表单";
            ViewData["MenuKey"] = "Table";
            Layout = "../Shared/_Manage.cshtml";
            // A missing or empty PackageNo becomes "". The script variable PackageNo is then an
            // empty string, which mounted copies into formData.PackageNo and doSave sends as
            // form.PackageNo.
            string PackageNo = ViewData["PackageNo"] as string;
            if (string.IsNullOrEmpty(PackageNo))
            {
                PackageNo = "";
            }
            WriteLiteral("\r\n");
            // The shared page-form script partial is written ahead of this page's own style and
            // script block.
            PartialView(new Shared_PageFormCommonScript());
            // edtype, billId, preId and curData are declared here as page globals. billId receives
            // the same sno value that doSave later puts into the post query string.
            WriteLiteral(@"
        <style type=""text/css"">
        .fastbilltable {
            width:99%;
            border:1px solid #eee;
            margin:10px 0.5%;
        }
        .fasttd{
            min-width:120px;
        }
      
    </style>
    <script type=""text/javascript"">

        var edtype=""update"";
        var billId=""");
            // The record key sno is written twice: here into billId, and again into the query
            // string that doSave builds.
            Write(ViewData["sno"]);
            WriteLiteral(@""";
    var PackageNo = """);
            // PackageNo is written between quotes, which makes it a string literal in the page
            // script.
            Write(PackageNo);
            // doCancel only goes back in browser history; nothing on the page is saved or reset.
            WriteLiteral(@""";
        var preId=""id_"";
		var curData={};
        function doCancel(){
            window.history.back()
        }
        fastBill= {};
        fastBill.CategorySysStringList=");
            // CategorySysStringList is a raw JSON object keyed by category value, whose entries
            // are app numbers. CategorySelectChangedEle looks up the selected category, writes the
            // matching app number into e_AppNO and calls AppNOSelectChanged so the master select
            // follows. If the value is empty or unmapped, the app select is left as it was.
            // CategorySelectChanged takes the select from this rather than its argument, so it has
            // to be invoked through apply, as fastBillCategorySelectChanged does.
            Write(Html.Raw(ViewData["CategorySysStringList"]));
            WriteLiteral(@";
        fastBill.CategorySelectChanged=function(el){
            var thatSelect=this;
            fastBill.CategorySelectChangedEle(thatSelect);
            
            
        };
        fastBill.CategorySelectChangedEle=function(el){
            var thatSelect=el;
            var val=thatSelect.value;
            if(val&&val!=""""){
                var appno=fastBill.CategorySysStringList[val];
                if(appno&&appno!="""")
                {
                    var dom = rselect(""e_AppNO"");
                    dom.value=appno;
                    fastBill.AppNOSelectChanged();
                }
            }
            
            
        };
        fastBill.MasterInfo=");
            // MasterInfo is raw JSON that GetMasterInfo walks with for-in, returning the first
            // entry whose AppNO matches. If nothing matches, it returns [[],[]], whose Val and
            // MasterNO are undefined. Callers then get no master options (AppNOSelectChanged) or
            // loop over nothing (setMasterDataByInfo).
            Write(Html.Raw(ViewData["MasterDataValueString"]));
            WriteLiteral(@";
        fastBill.TableStr=");
            // TableStr is a raw JSON object carrying Name, SNO, JoinTableSNO, JoinTableName and
            // Columns. Each column supplies Name, SNO, Alias, PropType, RefNo, KeyType and
            // DataType, and buildTableStr reads all of these.
            Write(Html.Raw(ViewData["TableStr"]));
            // GGetFieldText takes the text between the first "." and the "<". For example, "T.Name
            // < N >" has "." at 1 and "<" at 7, so substring(2, 6) gives "Name". Text without both
            // marks comes back unchanged. moveUp10 starts at the previous row and steps back up to
            // nine more before inserting in front of it, moving the row ten places up. moveDown10
            // steps forward up to ten more, so inserting before that row moves it ten places down.
            // Both stop early at the table ends. swapNode records both next siblings before moving
            // anything, and appends when a sibling is null.
            WriteLiteral(@";
        fastBill.GetMasterInfo=function(AppNO){
            for(var i in fastBill.MasterInfo){
                var info=fastBill.MasterInfo[i];
                if(info.AppNO==AppNO){
                    return info;
                }
            }
            return [[],[]];
        };
        fastBill.AppNOSelectChanged=function(){
            var AppNO=rselect(""e_AppNO"").value;
        var vueRes = getVueRes();
        vueRes.setFormAppNo(AppNO);
            var masterinfo=fastBill.GetMasterInfo(AppNO);
            zmutil.selectResetOptionLabelValue('e_MasterNO', masterinfo.Val, masterinfo.MasterNO);
        };
        function toolshtmlEncode(val){
            if (val === undefined || val === null) {
                return val;
            }
            return String(val).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;').replace(/""/g, '&quot;').replace(/'/g, '&#39;');
        }
        window.PickList = [];
       
        function GBuilderSelectHtml(items, vname, vclass,dvalue) {
            var str = '<select class=""frame-select cke_dialog_ui_input_select"" name=""' + vname + '""  vclass=""' + vclass + '"" >';
            for (var i = 0; i < items.length; i++) {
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
                return GGetFormDisplayTitle();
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
                this.swapNode(_cr, _cr.nextSibling);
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
                while (i++ < 11 && node.nextSibling) {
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
        FastbillDeisigner.buildContrlHtml = function (clumncount, layoutType, controlid, controltext, controlType, controlPickList) {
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
                if (controlType == 'PickList') {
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
               var item=list[index];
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
            form.AddMenuParent = form.AddMenuParentSno;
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
            form.fields=fields;
            var str=JSON.stringify(form);
            var t = ""cmd=fastbill&sno=");
            // doSave reads Name, Category, AppNO, MasterNO and Remark. setMasterDataByInfo copies
            // generateType from the chosen master entry. The AddMenu and PackageNo values come
            // from the Vue formData. AddMenuParent holds the parent text, except when AddMenuType
            // is "2", where it holds the parent sno. The four field lists are matched by index,
            // one entry per row in current DOM order, so moving or deleting rows changes the saved
            // fields. The same lists feed onOk, which pads an odd cell count with one empty cell.
            Write(ViewData["sno"]);
            // The request body is form-encoded as cmd=fastbill&sno=…&type=…&json=…. Only the JSON
            // part goes through encodeURIComponent.
            WriteLiteral("&type=");
            // type is written into the query string exactly as ViewData holds it.
            Write(ViewData["type"]);
            // On success, the response body is parsed as JSON and its msg is shown; a transport
            // error shows a fixed failure alert. In initbill, rows start at index 1 to skip the
            // placeholder, and AppId, CreateDateTime and UpdateDateTime are filtered out. PropType
            // NameValues, Reference or RefNameValues gives picklist with RefNo preselected.
            // KeyType 1 or 2 gives vdata with no delete link. Otherwise DataType picks the
            // control: TEXT gives textarea, INT, NUMERIC, BIGINT or DECIMAL give inputnumber,
            // DATETIME and DATE give their date controls, and anything else stays inputtext.
            WriteLiteral(@"&json="" + encodeURIComponent(str);
            $.ajax({
                type: ""post"",
                url: ""/dsn/page_op.aspx"",
                data: t,
                error: function () {
                    alert(""快速生成表单失败"", !1);
                },
                success: function (t) {
                    var strt=JSON.parse(t);
                    alert(strt.msg);
                }
            });
         
            return true;
        }
        function onOk() {
            //當按下ok鈕時,將上方定義的元件值取出來，利用insertHtml
            var stitle = this.getValueOf('code', 'stitle');    //將組好的字串插入ckeditor的內容中
            var clumncount = 1 * this.getValueOf('code', 'clumncount');
            var layoutType = this.getValueOf('code', 'layoutType');
            var fixwidth = this.getValueOf('code', 'fixwidth');
            var table = rselect(""fastbilltable"");
            var controlidlist = $getArrayByName(""controlid"", ""input"", table);
            var controltextlist = $getArrayByName(""controltext"", ""input"", table);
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
                htm = htm + '<div _type=""fitcell"" class=""fitcell"">';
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
                                                      ['图片上传', 'ctrimage'],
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
                        continue;
                    }
                    var curCtr=""inputtext"";
                    var curPickList="""";
                    var PropType=window.COLUMNS[i][3];
                    var RefNo=window.COLUMNS[i][4];
                    var KeyType=window.COLUMNS[i][5];
                    var DataType=window.COLUMNS[i][6];
                    var deleteBtn = ""&nbsp;|&nbsp;<a href=\""javascript:void(0)\"" onclick=\""return FastbillDeisigner.DeleteCrData(this)\"">删除</a>"";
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
                    }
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
                    chtml = chtml + ""<tr class='fasttr'><td class='fasttd'><a href=\""javascript:void(0)\"" onclick=\""return FastbillDeisigner.moveUp(this)\"">上移</a>&nbsp;|&nbsp;<a href=\""javascript:void(0)\"" onclick=\""return FastbillDeisigner.moveDown(this)\"">下移</a>|&nbsp;<a href=\""javascript:void(0)\"" onclick=\""return FastbillDeisigner.moveUp10(this)\"">上移10</a>&nbsp;|&nbsp;<a href=\""javascript:void(0)\"" onclick=\""return FastbillDeisigner.moveDown10(this)\"">下移10</a>""+deleteBtn+""</td><td class='fasttd'>""
                        + toolshtmlEncode(fieldName) + ""<input type=\""hidden\""  name=\""controlid\"" vclass=\""""
                        + toolshtmlEncode(window.COLUMNS[i][1]) + ""\"" value=\""""
                        + toolshtmlEncode(window.COLUMNS[i][1]) + ""\"" /></td><td class='fasttd'><input type=\""text\"" class=\""frame-input cke_dialog_ui_input_text\"" name=\""controltext\"" vclass=\""""
                        + toolshtmlEncode(window.COLUMNS[i][1]) + ""\"" value=\""""
                        + toolshtmlEncode(window.COLUMNS[i][2]) + ""\"" /></td><td class='fasttd'>""
                        + GBuilderSelectHtml(ControlTypeData, ""controlType"", toolshtmlEncode(window.COLUMNS[i][1]),curCtr) + ""</td><td  class='fasttd'>""
                        + GBuilderSelectHtml(window.PickList, ""controlPickList"", toolshtmlEncode(window.COLUMNS[i][1]),curPickList)
                        + ""</td></tr>"";
                }
                chtml = chtml + ""</tbody></table></div>"";
            return chtml;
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
 
          function readyDataProcess(){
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
           }
           </script>






");
            // The Scripts section fills the category and app selects, creates the Vue instance,
            // and then syncs the app and master selects to the category shown first.
            DefineSection("Scripts", async () =>
            {
                WriteLiteral(@"



           <script type=""text/javascript""> 

               var CategoryStringList=");
                // selectResetOption is given null as the selection, so e_Category keeps whichever
                // option comes first.
                Write(Html.Raw(ViewData["CategoryStringList"]));
                WriteLiteral(@";
               zmutil.selectResetOption('e_Category', CategoryStringList, null);    
               

               var SysSettingKeyValueStr=");
                // e_AppNO is rendered disabled, so its value is set only through the category
                // mapping. jQuery val still reads it in doSave.
                Write(Html.Raw(ViewData["SysSettingKeyValueStr"]));
                WriteLiteral(@";
               zmutil.selectResetOption('e_AppNO', SysSettingKeyValueStr, null);    

               

     var vueRes=   ManageVue(PageFormCommon({
  data() {
    return {
           menuInfo: ");
                // In mounted, buildTableStr runs first so window.COLUMNS is ready. The pick lists
                // are then fetched, and window.PickList gets an empty ['',''] option first.
                // initbill renders into centergrid only inside that callback, because every row's
                // dictionary select is built from window.PickList. Until then the grid is empty
                // and doSave finds no rows.
                Write(Html.Raw(ViewData["MenuStringList"]));
                // getVueRes returns vueRes, which is assigned only when this section script runs.
                // AppNOSelectChanged and doSave call it, so both depend on the section having
                // executed. The trailing CategorySelectChangedEle call applies the initial
                // category so AppNO and MasterNO start out consistent.
                WriteLiteral(@",
                    edtype: ""add"",
                    formAppNO: """",
                    typeKey :""fastbill"",
                    formData: {}
    }
  },
mounted(){
                var that = this;
                that.formData = that.setFormDataCommon({
                });
                that.formData.PackageNo=PackageNo;
    readyDataProcess();
},
            computed: {
                isPage: function () {
                    var that = this;
                    return true;
                },
    
  },
            methods: {
                setFormAppNo:function(AppNO){
                    var that = this;
                    that.formAppNO = AppNO;
                }

            }
        }));

        function getVueRes(){
            return vueRes;
        }
        var ele_Category = rselect(""e_Category"");

        fastBill.CategorySelectChangedEle(ele_Category);
    </script>
");
            });
            // The top button bar calls the same doSave and doCancel as the bottom bar. Both are
            // plain onclick handlers, not Vue bindings.
            WriteLiteral(@"

                        <el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">


                        <el-button type=""primary"" class=""do-add"" onclick=""doSave()"">
                         保存
                        </el-button>
                        <el-button type=""button"" class=""do-add"" onclick=""doCancel()"">
                         取消
                        </el-button>
                   </el-button-group>
  </el-col>
</el-row>

           <div class=""zm-form-wrapper"">
              
    <el-form ref=""formData"" :model=""formData""  label-width=""130px""  class=""zm-form"">

<el-form-item class=""form-group""      label=""表单名称Code""  prop=""Name"">

          <input type=""text"" id=""e_Name""");
            // The Name value from ViewData is written into the value attribute. _checkvalue and
            // _checklengthmax declare non-empty and at most 100 characters.
            WriteLiteral(" value=\"");
            Write(ViewData["Name"]);
            WriteLiteral("\"");
            WriteLiteral(@" class=""frame-input form-control"" _checkvalue=""noempty"" _checklengthmax=""100"" />
             </el-form-item> 
     <el-form-item class=""form-group""      label=""表单标题""  prop=""Remark"">
               <input type=""text"" id=""e_Remark""");
            // Remark declares a maximum length of 500 and, unlike Name, has no non-empty rule.
            WriteLiteral(" value=\"");
            Write(ViewData["Remark"]);
            WriteLiteral("\"");
            // Only e_Category reacts to changes; it passes itself so the handler can be applied
            // with this bound. e_MasterNO is filled by AppNOSelectChanged from the master info of
            // the current app.
            WriteLiteral(@"  class=""frame-input form-control""  _checklengthmax=""500"" />
     </el-form-item> 
<el-form-item class=""form-group""      label=""业务类别""  prop=""Category"">
    <select id=""e_Category"" class=""form-control frame-select"" onchange=""fastBillCategorySelectChanged(this)""></select>
              </el-form-item> 
<el-form-item class=""form-group""      label=""角色终端""  prop=""Category"">
    <select id=""e_AppNO"" class=""form-control frame-select"" disabled=""disabled""></select>
                       </el-form-item> 
<el-form-item class=""form-group""      label=""默认母板""  prop=""MasterNO"">
                         <select id=""e_MasterNO"" class=""form-control frame-select""></select>
                    </el-form-item>
        ");
            // The shared page-form partial is rendered inside the form, between the master select
            // and the field grid.
            PartialView(new Shared_PageFormCommon());
            // centergrid stays empty until readyDataProcess injects the fastbilltable grid, whose
            // inputs doSave reads.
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
    }
}
