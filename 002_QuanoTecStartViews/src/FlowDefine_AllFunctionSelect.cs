/*
 * Renders a function picker for a popup frame, under the _Manage layout with its script in the
 * Scripts section. It reads a type, class and function tree from window.parent.allClassFunTreeData
 * and copies it three levels deep, keeping only bottom-level entries flagged isfun. The result is
 * shown in an el-tree. Clicking a function node makes it the current selection, which is displayed
 * with its label, return type and parameter list. When the parent calls window.saveIsOk, the
 * selection goes back through frameReturnData, but only if a function was chosen.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    #line hidden
    using System.Threading.Tasks;
    using System.Runtime.CompilerServices;
    using System.Web;
    using QuanoTec.Toolkit;
    
    #line default
    #line hidden
    public class FlowDefine_AllFunctionSelect : RazorViewBase<dynamic>
    {
        /// <summary>
        /// Sets page metadata, registers the Scripts section as a callback, then writes the body
        /// markup.
        /// </summary>
        public override async Task ExecuteAsync()
        {

            
            #line 6 "Pages/FlowDefine/AllFunctionSelect.cshtml"
  
	ViewData["Title"]="函数选择";
	ViewData["MenuKey"] = "CustomFonts";
	Layout = "../Shared/_Manage.cshtml";
	var cultTag = ViewData["CultureTag"];
	
            
            #line default
            #line hidden

    // The section body runs up to the return below and emits one script block and one style block.
    DefineSection("Scripts", async () => {

WriteLiteral("\r\n\r\n    <script type=\"text/javascript\">\r\n        var popupID=");



            
            #line 16 "Pages/FlowDefine/AllFunctionSelect.cshtml"
     Write(ViewData["popupID"]);

            
            #line default
            #line hidden
WriteLiteral(";\r\n        var isCreate=");



            
            #line 17 "Pages/FlowDefine/AllFunctionSelect.cshtml"
     Write(ViewData["isCreate"]);

            
            #line default
            #line hidden
WriteLiteral(";\r\n        var rowIndex=");



            
            #line 18 "Pages/FlowDefine/AllFunctionSelect.cshtml"
     // rowIndex is written unquoted and stored in the Vue data next to popupID.
     Write(ViewData["rowIndex"]);

            
            #line default
            #line hidden
// The copy builds new type and class objects but pushes the function objects unchanged, so each
// function keeps every field the parent gave it. Example: a class with children f1 (isfun) and g
// (not isfun) becomes that class with children [f1]. A class with no isfun children still appears,
// with an empty list. parentTreeData is iterated with for...of without a check, so the parent must
// provide it.
WriteLiteral(@";
        function isInIframe(){
            return (1*popupID)>0;
        }
        var sres={};
        var parentTreeData=window.parent.allClassFunTreeData;
        //转换为treedata
         var allClassFunTreeData=[]
for (var ttype of parentTreeData) {
    var newType = {
        value: ttype.value,
        label: ttype.label,
        children: []
    };
    if (ttype.children) {

        for (var cls of ttype.children) {
            var newcls = {
                value: cls.value,
                label: cls.label,
                children: []
            };

            if (cls.children) {
                for (var fun of cls.children) {
                    if (fun.isfun) {
                        newcls.children.push(fun);
                    }
                }
            }

            newType.children.push(newcls);
        }
    }

    allClassFunTreeData.push(");
// curSelectDataParams formats each parameter as name, two spaces, note, one space, paramType, and
// join() puts commas between entries. Example: [{name:'a',note:'x',paramType:'int'}] gives 'a  x
// int'. With no params, the result is an empty string.
WriteLiteral(@"newType);

}
          

sres.myVue = ManageVue({
  data() {
       return {
          popupID:popupID,
          rowIndex:rowIndex,
          isCreate:(isCreate==1),
          curSelectData:{},
          allClassFunTreeData:allClassFunTreeData,
          defaultProps: {
            children: 'children',
            label: 'label'
        }
       };
  },
mounted(){ 
    var that = this;
            //that.initConditions();
            if(isInIframe())
            {
                //隐藏框架的上 左 下
                that.hideFrameDiv();
                window.parent.frameReady(popupID, window);
            }
},
 computed: {
        curSelectDataParams() {
            var that = this;
         if (that.curSelectData.params && that.curSelectData.params.length > 0) { 
             var list = [];
             for (var p of that.curSelectData.params) { 
                 list.push(p.name+""  ""+p.note+"" ""+p.paramType);

             }
             return list.join();
         }
         return """";
        }
 ");
// checkSave shows a message and refuses the save unless curSelectData has isfun. handleNodeClick
// ignores type and class nodes, so clicking one keeps the previous selection.
WriteLiteral(@"},
    methods: {
        checkSave: function() {
            var that = this;
            if (!that.curSelectData.isfun) { 
                 that.$message(""没有选中的函数！"");
                return false;
            }
            return true;
        },
        handleNodeClick(fun) {
            var that = this;
            console.log(fun);
            if (fun.isfun) {
                that.curSelectData = fun;
            }
        },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {
                var citem = {
                    result: ""ok"",
                    data: that.curSelectData,
                };
                window.parent.frameReturnData(popupID, citem);
                return true;
            }
            return false;
        }
    }
});


  window.saveIsOk = function () {
      return sres.myVue.saveIsOkInner();
       };
</script>
<style type=""text/css"">
    .icons_container{
          display:flex;
  ");
// On device_mobi, the current-selection row stacks vertically instead of side by side.
WriteLiteral(@"          flex-direction:row;
            flex-wrap:wrap;
    }
    .cur_select_fun{
        display:flex;
        flex-direction:row;
    }
    .device_mobi  .cur_select_fun{
        flex-direction:column;
    }

    .cur_select_fun_right{
         display:flex;
        flex-direction:column;
    }

</style>
");



        return;
    }
    );
// The header shows the selected function's label, its returnType with returnNote, and the
// formatted parameters. It stays blank until a function node is clicked.
WriteLiteral("\r\n\r\n\r\n<div class=\"zm-form-wrapper\">\r\n    <div class=\"cur_select_fun\">\r\n        <" +
"div class=\"cur_select_fun_left\">\r\n            当前选择：\r\n        </div" +
">\r\n        <div class=\"cur_select_fun_right\">\r\n            <span class=\"cur_" +
"fun_title\">{{curSelectData.label}}</span>\r\n            <span class=\"cur_fun_typ" +
"e\">{{curSelectData.returnType}} {{curSelectData.returnNote}}</span>\r\n           " +
" <span class=\"cur_fun_params\">{{curSelectDataParams}}</span>\r\n        </div>\r" +
"\n    </div>\r\n        <el-tree :data=\"allClassFunTreeData\" :props=\"defaultProps\"" +
" v-on:node-click=\"handleNodeClick\"></el-tree>\r\n</div>\r\n    \r\n");
        }
    }
}
#pragma warning restore 1591
