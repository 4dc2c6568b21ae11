/*
 * Shows a popup tree of namespaces or packages with their classes, and returns the clicked class
 * together with a name prefix from the server. A non-empty field value routes both the ready call
 * and the return call to parent functions named field + "DlgFrameReady" and field +
 * "DlgFrameReturnData". Otherwise the generic frameReady and frameReturnData are used. On mount
 * the package-to-class map from CodeTask getAllNamePackage is turned into a two-level tree.
 * Clicking a class sets curSelectData, which the save sends back.
 */
using QuanoTec.Toolkit;
namespace QuanoTec.StartViews
{
    /// <summary>
    /// Page class that writes the picker script and the tree markup.
    /// </summary>
    public class FlowDefine_NamePackageSelect : RazorViewBase<object>
    {
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewData["Title"] = "选择命名空间/包";
            ViewData["MenuKey"] = "CustomFonts";
            
            #nullable restore
#line 7 "/opt/quanotec/StartPlatform/Views/Flow/FlowDefine_NamePackageSelect.cshtml"
  
    Layout = "../Shared/_Manage.cshtml";
    var cultureTag = ViewData["CultureTag"];
    // "as string" yields null when the entry is missing or not a string. Writing null emits
    // nothing, so the script receives an empty string, which is falsy and selects the generic
    // parent callbacks.
    string field = ViewData["field"] as string;

#line default
#line hidden
#nullable disable

            DefineSection("Scripts", async() => {
                WriteLiteral(@"

    <script type=""text/javascript"">
        var popupID=");
                #nullable restore
#line 16 "/opt/quanotec/StartPlatform/Views/Flow/FlowDefine_NamePackageSelect.cshtml"
              Write(ViewData["popupID"]);

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var isCreate=");
                #nullable restore
#line 17 "/opt/quanotec/StartPlatform/Views/Flow/FlowDefine_NamePackageSelect.cshtml"
                Write(ViewData["isCreate"]);

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var rowIndex=");
                #nullable restore
#line 18 "/opt/quanotec/StartPlatform/Views/Flow/FlowDefine_NamePackageSelect.cshtml"
                Write(ViewData["rowIndex"]);

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var field = \'");
                #nullable restore
#line 19 "/opt/quanotec/StartPlatform/Views/Flow/FlowDefine_NamePackageSelect.cshtml"
                // field goes inside single quotes, so the script can build parent function names
                // from it.
                Write(field);

#line default
#line hidden
#nullable disable
                // curSelectData starts as {}, so a save fails until a class node is clicked.
                // defaultProps tells el-tree to read child nodes from children and node text from
                // label.
                WriteLiteral(@"';
        function isInIframe(){
            return (1*popupID)>0;
        }
        var sres={};

          

sres.myVue = ManageVue({
  data() {
       return {
          popupID:popupID,
          rowIndex:rowIndex,
          isCreate:(isCreate==1),
          curSelectData:{},
          allClassFunTreeData:[],
                    namePackagePre:"""",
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
                    if (field){
                        window.parent[field + ""DlgFrameReady""](popupID, window);
                    }
                    else{
                        window.parent.frameReady(popupID, window);
                    }
              
            }
                zmutil.getJson(""CodeTask"", ""getAllNamePackage"", {}, function (retObj) {
                    var namePackagePre = retObj.namePackagePre;
                    that.");
                // The for...in loop walks the keys of retObj.list as package names, and each key
                // becomes a top node. For example {"a.b":[{name:"X"}]} gives node "a.b" with one
                // child "X" whose package is "a.b". A package whose class list is empty or null
                // becomes a node with no children.
                WriteLiteral(@"namePackagePre = namePackagePre;
                    var parentTreeData = retObj.list;
                    //转换为treedata
                    var allClassFunTreeData = []
                    for (var package in parentTreeData) {
                        var newType = {
                            value: package,
                            label: package,
                            children: []
                        };
                        var ttypechildren = parentTreeData[package];
                        if (ttypechildren) {

                            for (var cls of ttypechildren) {
                                var newcls = {
                                    value: cls.name,
                                    label: cls.name,
                                    package: package,
                                    note: cls.note,
                                    type: cls.type,
                                    children: []
                                };
                                newType.children.push(ne");
                // curSelectDataParams formats each param as "name  note paramType" and joins them
                // with commas; it returns "" when there are no params.
                WriteLiteral(@"wcls);
                            }
                        }

                        allClassFunTreeData.push(newType);

                    }
                    that.allClassFunTreeData = allClassFunTreeData;
                });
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
 },
    methods: {
        checkSave: function() {
            var that = this;
                    if (!that.curSelectData.package) {
                        that.$message(""没有选中的函数！"");
                return false;
            }
            return true;
        },
        handleNodeClick(fun) {
            var that = this;
            console.log(fun);
                    if (fun.package) {
                that.");
                // Only class nodes carry package, so clicks on package nodes are ignored. This
                // keeps checkSave's package test equivalent to "a class is chosen".
                WriteLiteral(@"curSelectData = fun;
            }
        },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {
                var citem = {
                    result: ""ok"",
                    data: that.curSelectData,
                            namePackagePre: that.namePackagePre
                };
                        if (field) {
                            window.parent[field + ""DlgFrameReturnData""](popupID, citem);
                        }
                        else {
                                window.parent.frameReturnData(popupID, citem);
                        }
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
            flex-direction:row;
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
            });
            // The header shows the label, note and type of the current selection. It stays empty
            // until handleNodeClick sets curSelectData.
            WriteLiteral(@"


<div class=""zm-form-wrapper"">
    <div class=""cur_select_fun"">
        <div class=""cur_select_fun_left"">
            当前选择：
        </div>
        <div class=""cur_select_fun_right"">
            <span class=""cur_fun_title"">{{curSelectData.label}}</span>
            <span class=""cur_fun_type"">{{curSelectData.note}} {{curSelectData.type}}</span>

        </div>
    </div>
        <el-tree :data=""allClassFunTreeData"" :props=""defaultProps"" v-on:node-click=""handleNodeClick""></el-tree>
</div>
    
");
        }
    }
}
