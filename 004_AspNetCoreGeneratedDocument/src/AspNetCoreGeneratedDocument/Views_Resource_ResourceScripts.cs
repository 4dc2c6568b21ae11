/*
 * Renders the script and style part of a resource-folder manager page. It writes three ViewData
 * values into JavaScript variables, then emits a client-side component that shows a folder tree
 * and the files of the selected folder. Through it the user can add, rename, move and delete
 * folders, and upload, inspect and delete files. All server work runs in the browser:
 * zmutil.getJson and zmutil.postJson calls carry typeKey "SysResource", an action name and the
 * PathName value, and one XMLHttpRequest handles uploads. Inside a popup frame (popupID above
 * zero) the page reports to its parent window and returns the picked file through window.saveIsOk,
 * while disabling warning 1591 silences missing XML-doc warnings on the public members.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Razor.TagHelpers;
    /// <summary>
    /// The identifier metadata ties this class to the view path
    /// /Views/Resource/ResourceScripts.cshtml, which is how the view engine finds it by name;
    /// CreateNewOnMetadataUpdate makes hot reload build a new type rather than patch this one.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Resource/ResourceScripts.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Resource_ResourceScripts : Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        /// <summary>
        /// Writes everything in one pass with no branching: the script variables from ViewData, the
        /// component, window.saveIsOk, a stylesheet link and a style block. Each Write sits between
        /// a literal that opens a var statement and one that closes it with a semicolon, so the
        /// order must not change. In the style block the two panes take 36% and 56% width plus 1%
        /// margin on every side, 96% in all, and a device_mobile ancestor stacks them at 96% each.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            var cultureTag = ViewData["CultureTag"] as string;
            // The as cast yields null when the key is missing or holds a non-string; that null
            // becomes an empty string when it is serialized below.
            var PathName = ViewData["PathName"] as string;
            // popupID ties the page to a parent window. isInIframe tests it, mounted passes it to
            // window.parent.frameReady, and saveIsOkInner passes it to
            // window.parent.frameReturnData with an array holding the chosen file's id, natural
            // width and height, and its /PathName/id path. The parent reaches saveIsOkInner
            // through the global window.saveIsOk defined at the end of the script, which shows a
            // message and returns false when no file tile is selected.
            WriteLiteral("\r\n    <script type=\"text/javascript\">\r\n        var popupID = ");
            // Json.Serialize turns the value into a JavaScript literal, so a string id arrives
            // quoted. isInIframe multiplies it by 1: "3" gives 3 and so true, while a missing
            // value serializes to null, 1*null is 0, and the page behaves as a standalone page.
            Write(Json.Serialize(ViewData["popupID"]));
            // PathName picks the resource root. Every zmutil call and the upload request send it,
            // and image previews and returned paths are built as "/" + PathName + "/" + id. The
            // upload handler applies type checks only when it is static, customjs or customcss.
            WriteLiteral(";\r\n        var PathName=");
            // Falling back to an empty string keeps the statement valid as PathName="" instead of
            // leaving a null where the script expects a string.
            Write(Json.Serialize(PathName ?? ""));
            // settings is read only by GetFiles, which sends settings.type joined with "|" as
            // filtertype, so ["png","jpg"] becomes "png|jpg"; without settings.type the filter is
            // an empty string.
            WriteLiteral(";\r\n\r\n        var settings = ");
            // Html.Raw writes the value without encoding, so ViewData["settings"] must already be
            // text forming a complete JavaScript expression, and settings.type, when set, must be
            // an array so that join exists.
            Write(Html.Raw(ViewData["settings"]));
            // curSelect holds the id and name of the tree node last clicked and stays empty until
            // then, so every folder action that calls GetSNO stops with a message first.
            // itemfileSelected is the clicked file tile and is cleared each time the file list is
            // replaced. The three formBill objects back the add, rename and move dialogs. AddDone
            // and EditDone test the name for empty, then zmutil.checkIsKey, then
            // zmutil.checkIsKeyWordToUnderScore, stopping at the first failure, and every folder
            // change reloads the page once the server replies. This literal breaks inside a word
            // the next one completes, so the two writes must stay adjacent.
            WriteLiteral(";\r\n        function isInIframe(){\r\n            return (1*popupID)>0;\r\n        }\r\n        var debug = false;\r\n        var typeKey=\"SysResource\";\r\n        var sres={};\r\n\r\n\r\nsres.myVue = ManageVue({\r\n  data() {\r\n       return {\r\n          popupID:popupID,\r\n          PathName:PathName,\r\n          typeKey:typeKey,\r\n          //文件框里面的内容\r\n          itemfileList:[],\r\n          itemfileSelected:{},\r\n          curSelect:{},\r\n          formBillAdd:{\r\n              title:\"添加文件夹\",\r\n              name:\"\",\r\n              parentPath:\"\"\r\n          },\r\n          formBillEdit:{\r\n              title:\"修改文件夹名称\",\r\n              name:\"\",\r\n              sno:\"\"\r\n          },\r\n           formBillEditParent:{\r\n              title:\"移动到父节点下\",\r\n              name:\"\",\r\n              parentOptionList:[],\r\n              parentPath:\"\",\r\n              sno:\"\"\r\n          },\r\n           onlySelect:false,\r\n           dialogVisibleBillView:false,\r\n           dialogVisibleBillEditParent:false,\r\n           dialogVisibleBillEdit:false,\r\n           dial");
            // mounted loads the full tree for PathName once, and the root's children feed the tree
            // view. FillParentSelect walks the same result depth-first into a flat list of move
            // targets whose value and label are both the node id, and GetFiles("") lists the
            // root's files. In a popup it hides the surrounding frame parts before calling
            // window.parent.frameReady, so the parent can later call saveIsOk. isCustomFonts is
            // true only when PathName is exactly "customfonts".
            WriteLiteral(@"ogVisibleBillAdd:false,
           ctrTrees:[],
                        highlightCurrent: true,
                        defaultProps: {
                            children: 'children',
                            label: 'label'
                        }
                    }
  },
mounted(){ 
    var that = this;
    zmutil.getJson(typeKey, ""getTreeAll"", { PathName:that.PathName },  function (obj) {
                console.log(obj);
				that.ctrTrees=obj.children;
                that.FillParentSelect(obj);
                that.GetFiles("""");
            });

            if(isInIframe())
            {
                //隐藏框架的上 左 下
                that.hideFrameDiv();

                window.parent.frameReady(popupID, window);
            }
},
 computed: {
     isCustomFonts:function(){
         var that=this;
         return that.PathName==""customfonts"";
     },
      onlySelectText:function() {
        var that=this;
        if(that.onlySelect){
            return ""切换到管理模式"";");
            // setFileItemData makes each file a tile. Names ending in lowercase .png, .jpg, .gif
            // or .jpeg preview from /PathName/id, and names over 10 characters keep their last 10
            // behind "...", so "background_image.png" shows "..._image.png". ext is the text after
            // the last dot, and eleid turns every "/" in the id into "_". Under static an upload
            // must be an image or video under 2 MB, so 2,097,152 bytes is refused. A successful
            // upload calls RefreshFilesOrLoad, which relists the selected folder, or reloads the
            // page when GetSNO returns "".
            WriteLiteral(@"
        }
        else{
            return ""切换到选择模式"";
        }
      },
      fileItemSelectStyle:function(){
           var that=this; 
          return function(item){
              if(that.itemfileSelected&&that.itemfileSelected.id&&that.itemfileSelected.id==item.id){
                  return {
                      backgroundColor:""#ADC6D9""
                  };
              }
               return {};
          };
      },
       dlgWidth: function () {
                    return window.isPc()? ""30%"" : ""96%"";
                }
 },
methods: {
    getPathNamePath:function () {
        var that=this;
        var PathName=that.PathName;
            return '/'+PathName;
        },
    setFileItemData:function(obj){
        var that=this;
        var endWith=function (orgstr,str){
            var that=this;
            if(str==null||str==""""||orgstr.length==0||str.length>orgstr.length)
                return false;
            if(orgstr.substring(orgstr.length-str.length)==str)
                return true;
            else
                return false;
            return true;
        };
        var itemlist=[];
         for(var index in obj.list){
                var item=obj.list[index];
                var imgurl=""../Images/Logo.jpg"";
                var isImg=false;
                if(endWith(item.text,"".png"")||endWith(item.text,"".jpg"")||endWith(item.text,"".gif"")||endWith(item.text,"".jpeg"")){
                    imgurl=this.getPathNamePath()+""/""+item.id;
                    isImg=true
                }
                var txt = item.text;
                if (txt.length > 10) {
                    txt = ""..."" + txt.substr(txt.length - 10);
                }
                var extlist=txt.split(""."");
                var ext="".""+extlist[extlist.length-1];
                itemlist.push({
                    id:item.id,
                    eleid: ""img_""+item.id.replace(/\//g,""_""),
                    txt:txt,
                    isImg:isImg,
                    ext:ext,
                    url:imgurl
                });
         }
         console.log(itemlist);
         that.itemfileSelected={};
         that.itemfileList=itemlist;
    },
     GetSNO:function () {
         var that=this;
           if (that.curSelect[""id""]) {
                return that.curSelect.id;
            }
            return '';
        },
        EditParent : function (obj) {
            var that=this;
            var sno = this.GetSNO();
            if(!sno){
                that.$message(""请选择一个文件夹！"");
                return false;
            }
            that.formBillEditParent.sno=sno;
            that.formBillEditParent.name=that.curSelect[""name""];
            that.formBillEditParent.parentPath="""";
            that.handleOpenBillEditParent(); 
        },
        EditParentDone : function (obj) {
            var that=this;
             var name=that.formBillEditParent.parentPath;
             if(name==""""){
                 that.$message(""没有选择父节点！"");
                return false;
             }
            data={
                SNO:that.formBillEditParent.sno,
                Name:that.formBillEditParent.name,
                ParentPath:that.formBillEditParent.parentPath
            };
            zmutil.postJson(typeKey,  ""updateParent"", {PathName:that.PathName}, data, function (rnobj) {
                location.reload();
            });
        },
        //********************   Edit   ************************
        folderEdit : function (obj) {
            var that=this;
            var sno = this.GetSNO();
            if(!sno){
                that.$message(""请选择一个文件夹！"");
                return false;
            }
             var that=this;
             that.formBillEdit.sno=sno;
             that.formBillEdit.name=that.curSelect[""name""];
            that.handleOpenBillEdit();
        },
        showIcons : function (obj) {
            var that=this;
            //var sno = this.GetSNO();
            //if(!sno){
            //    that.$message(""请选择一个文件夹！"");
            //    return false;
            //}
            // var that=this;
            // that.formBillEdit.sno=sno;
            // that.formBillEdit.name=that.curSelect[""name""];
            
             location.href=""/ConfigTime/IconSelect.aspx"";
        },
        
         infoitemclick:function(item) {
              var that=this;
            that.itemfileSelected=item;
        }
        ,
        GetFiles:function(sno){
            var that=this;
            var filtertype="""";
            if(settings.type){
                filtertype=settings.type.join('|');
            }

            zmutil.getJson(typeKey, ""getFiles"", {PathName:that.PathName, id:sno,filtertype:filtertype},  function (obj) {
  

                that.setFileItemData(obj);

            });
        },
        RefreshFilesOrLoad : function ()
        {
            var id = this.GetSNO();
            if (id != """") {
                this.GetFiles(id);
            }
            else {
                location.reload();
            }

        },
        TreeClick : function (node) {
            var sno = node[""id""];
            this.GetFiles(sno);
           
        },
        EditDone : function () {

             var that=this;
             var name=that.formBillEdit.name;
             if(name==""""){
                 that.$message(""名称不能为空！"");
                return false;
             }
             else if(!zmutil.checkIsKey(name)){
                 that.$message(""名称不符合规范！"");
                return false;
             }
              else if(zmutil.checkIsKeyWordToUnderScore(name)) {
                    that.$message(""名称不能是系统保留关键词！"");
                    return false;
                }
            var data={
                Name:that.formBillEdit.name,
                SNO:that.formBillEdit.sno
            };
            zmutil.postJson(typeKey,  ""updateData"", {PathName:that.PathName}, data, function (rnobj) {
                location.reload();
            });
        },
        //********************   Add   ************************
        addTopFolder : function () {
             var that=this;
              that.formBillAdd.title=""添加顶级文件夹"";
              that.formBillAdd.parentPath="""";
            that.handleOpenBillAdd();
        },
        addSubFolder : function (obj) {
             var that=this;
            var sno = this.GetSNO();
            if(!sno){
                that.$message(""请选择一个文件夹！"");
                return false;
            }
            that.formBillAdd.title=""添加子文件夹"";
             that.formBillAdd.parentPath=sno;
            that.handleOpenBillAdd();
        },
        AddDone : function () {
             var that=this;
             var name=that.formBillAdd.name;
             if(name==""""){
                 that.$message(""名称不能为空！"");
                return false;
             }
             else if(!zmutil.checkIsKey(name)){
                 that.$message(""名称不符合规范！"");
                return false;
             }
             else if(zmutil.checkIsKeyWordToUnderScore(name)) {
                    that.$message(""名称不能是系统保留关键词！"");
                    return false;
                }
            var data={
                Name:that.formBillAdd.name,
                ParentPath:that.formBillAdd.parentPath
            };
            zmutil.postJson(typeKey,  ""addData"", {PathName:that.PathName}, data,  function (rnobj) {
                location.reload();
            });
        },
        folderDelete : function (obj) {
             var that=this;
             var sno = this.GetSNO();
            if(!sno){
                that.$message(""请选择一个文件夹！"");
                return false;
            }
            if (!confirm(""删除该文件夹将会连同该文件夹下面的文件一起删除，会影响到使用该文件的地方，确定要删除吗?"")) {
                return;
            }
             zmutil.getJson(typeKey, ""deleteData"", {PathName:that.PathName, id:sno},  function (obj) {
              location.reload();
            });
        },
        DeleteFile : function (obj) {
           
             var that=this;
            if(!(that.itemfileSelected.id)){
                that.$message(""没有选中的文件！"");
                return false;
            }
            var selectitem=that.itemfileSelected;
            var hasSelectSNO =that.itemfileSelected.id;

            if (hasSelectSNO) {
                if (!confirm('删除文件会影响到使用该文件的地方，确定要删除吗?')) {
                    return;
                }
                 zmutil.getJson(typeKey, ""deleteDataFile"", {PathName:that.PathName, id:hasSelectSNO},  function (obj) {
  
                that.RefreshFilesOrLoad();

            });
            }
            else {
                that.$message(""没有选中的文件！"");
            }
            
        },
        DetailFile : function () {
            var that=this;
            if(!(that.itemfileSelected.id)){
                that.$message(""没有选中的文件！"");
                return false;
            }
            var selectitem=that.itemfileSelected;
            var hasSelectSNO =that.itemfileSelected.id;
            if (hasSelectSNO) {

               zmutil.getJson(typeKey, ""getDetailFile"", {PathName:that.PathName, id:hasSelectSNO}, function (rnobj) {

                    that.FillFileDetail(rnobj);

                });
            }
            else {
                that.$message(""没有选中的文件！"");
            }

        },
        
        FillFileDetail : function (rnobj) {
            var that=this;
            for (var o in rnobj) {
                var dom = rselect(""v_"" + o);
                if (dom) {
                    dom[""innerText""] = """" + rnobj[o];
                }

            }
            that.handleOpenBillView();
        },
        FillParentSubSelect : function (obj,list){
            if(obj.children)
            {
                for(var index in  obj.children)
                {
                    var item=obj.children[index];
                    list.push({
                        value:item.id,
                        label:item.id,
                    });
                    this.FillParentSubSelect(item,list);
                }
            }
        },
        FillParentSelect : function (obj){
            var that=this;
            var list=[];
            that.FillParentSubSelect(obj,list);
            that.formBillEditParent.parentOptionList=list;
        },
         fileToUploadChange:function(params) {
               console.log(params);
            var that=this;
            var self = this,
		file = params.file,
		fileType = file.type,
        file_url = self.$refs.resource_upload.uploadFiles[0].url;


        if(that.PathName==""static"")
        {
		var isImage = fileType.indexOf('image') != -1,
		isVideo = fileType.indexOf('video') != -1;
		var isLt2M = file.size / 1024 / 1024 < 2;
		if (!isLt2M) {
			that.$message('上传图片或视频大小不能超过 2MB!', '提示', {
				type: 'error'
			});
			self.$refs.resource_upload.uploadFiles = [];
			return;
		}
		if (!isImage && !isVideo) {
			that.$message('请选择图片或视频!', '提示', {
				type: 'error'
			});
			self.$refs.resource_upload.uploadFiles = [];
			return;
        }
        }
        else if(that.PathName==""customjs""){
            var isJs = fileType.indexOf('javascript') != -1;
            if (!isJs) {

			that.$message('请选择javascript文件!', '提示', {
				type: 'error'
			});
			self.$refs.resource_upload.uploadFiles = [];
			return;
            }
        }
         else if(that.PathName==""customcss""){
             var isCss = fileType.indexOf('css') != -1;
            if (!isCss) {

			that.$message('请选择css文件!', '提示', {
				type: 'error'
			});
			self.$refs.resource_upload.uploadFiles = [];
			return;
            }
        }



            var sno = that.GetSNO();
            var fileToUpload = rselect(""fileToUpload"");
            var fd = new FormData();//创建表单数据对象
             fd.append('file', file);//将文件添加到表单数据中
            var xhr = new XMLHttpRequest();
            xhr.addEventListener(""load"", function (evt) {
                var rdata = eval(evt.target.responseText);
                if (rdata.result) {
                    that.$message(""上传成功"");
                    self.$refs.resource_upload.uploadFiles = [];
                    that.RefreshFilesOrLoad();
                }
                else {
                    that.$message(rdata.Message)
                }
            }, false);
            xhr.addEventListener(""error"", function (evt) {
                self.$refs.resource_upload.uploadFiles = [];
                that.$message(""上传失败"");
            }, false);
            xhr.open(""POST"", '/SysResource/uploadData.aspx?PathName='+that.PathName+'&path=' + sno);
            xhr.send(fd);
        },
       handleCloseBillEditParent:function(){
         var that = this;
            that.dialogVisibleBillEditParent=false;

    },
    handleOpenBillEditParent:function(){
         var that = this;
            that.dialogVisibleBillEditParent=true;

    },
       handleCloseBillEdit:function(){
         var that = this;
            that.dialogVisibleBillEdit=false;

    },
    handleOpenBillEdit:function(){
         var that = this;
            that.dialogVisibleBillEdit=true;

    },
       handleCloseBillAdd:function(){
         var that = this;
            that.dialogVisibleBillAdd=false;

    },
    handleOpenBillAdd:function(){
         var that = this;
            that.dialogVisibleBillAdd=true;

    },
    handleCloseBillView:function(){
         var that = this;
            that.dialogVisibleBillView=false;

    },
    handleOpenBillView:function(){
         var that = this;
            that.dialogVisibleBillView=true;

    },
    saveIsOkInner:function(){
        var that=this;
            if(!(that.itemfileSelected.id)){
                that.$message(""没有选中的文件！"");
                return false;
            }
            var selectitem=that.itemfileSelected;
            var hasSelectSNO =that.itemfileSelected.id;
            if (hasSelectSNO) {
                 var itemurl=that.getPathNamePath()+""/""+hasSelectSNO;
                    var rw=100;
                    var rh=100;
                    var myimage =document.getElementById(selectitem.eleid);
                    if (typeof myimage.naturalWidth == ""undefined"") {
                        // IE 6/7/8
                        var i = new Image();
                        i.src = myimage.src;
                         rw = i.width;
                         rh = i.height;
                    }
                    else {
                        // HTML5 browsers
                         rw = myimage.naturalWidth;
                         rh = myimage.naturalHeight;
                    }
                    //alert(""""+rw+"",""+rh);
                    var citem={
                        fileId:hasSelectSNO,
                        fileWidth:rw,
                        fileHeight:rh, 
                        filePath:itemurl
                    };
	                window.parent.frameReturnData(popupID, [citem]);
                    return true;
            }
            else {
                that.$message(""没有选中的文件！"");
                return false;
            }
            return false;
    },
     handleFolderAddClick:function(cmd){
     var that = this;
                        console.log(cmd);
                        if(cmd==""addSubFolder""){
                            that.addSubFolder();
                        }
                        else if(cmd==""addTopFolder""){
                             that.addTopFolder();
                        }


    },
        handleNodeClick(data) {
                        var that = this;
                        console.log(data);
                        var curSelect={};
                  curSelect[""id""]=data.id;
                  curSelect[""name""]=data.label;
                  that.curSelect=curSelect;
                  that.TreeClick(curSelect);
                  console.log(curSelect);
                  //$("".cur-select-value"").html(curSelect[""name""]);
        }
  }
});





  window.saveIsOk = function () {
      return sres.myVue.saveIsOkInner();
        
       };
    </script>
    <link rel=""stylesheet"" href=""/Style/element-extend.css?v=2021021611165"">
    <style type=""text/css"">
       .device_pc .fkw_dlg .el-dialog{
            position:relative;
        }
        .resource_left_top,.resource_right_top {
            display:flex;
            flex-direction:row;
            height:40px;
            border-bottom: #ADC6D9 1px solid;
        }
         .resource_left_top_item {
             margin-top:5px;
             margin-left:10px;
             width:62px;
             height:28px;
        }
         .resource_right_top_item {
             margin-top:5px;
             margin-left:10px;
             width:62px;
             height:28px;
        }
        .resource_right_top_itemupload {
             margin-top:5px;
             margin-left:10px;
               width:62px;
               height:28px;
        }
        .resource_top_type{
             margin-top:10px;
             margin-left:5px;
             height:28px;
             color: #606266;
             font-size:12px;
        }
         .iform{
  width:65px;
  height:24px;
}
.iform .fileToUpload{
 width:65px;
  height:24px;
}
        
         .resource_right_info {
              display:flex;
            flex-direction:row;
            flex-wrap:wrap;
            height:310px;
            overflow-y:auto;
            overflow-x:hidden;
        }
        .infoitem {
              display:flex;
            flex-direction:column;
            width:100px;
            height:100px;
            margin-top:20px;
         margin-left:20px;
         cursor:pointer;
        }
            .infoitem:hover {
                border: 1px solid #ADC6D9;
                             
            }
        .infoitemtop {
            margin-left:10px;
            margin-right:10px;
            height:80px;
           width:80px;
        }

         .infoitem-noimg {
            margin-left:10px;
            margin-right:10px;
            height:80px;
           width:80px;
           display:flex;
           flex-direction:row;
           justify-content:center;
           align-items:center;
        }

        .infoitem-noimg-txt{
             color: #606266;
             font-size:24px;
        }

         .infoitembottom {
              margin-left:10px;
             height:20px;
        }

        .resource_container{
            display:flex;
            flex-direction:row;
        }

        .device_mobile .resource_container {
            flex-direction:column;
        }

         .resource_container_left{
             border: 1px solid #ebeef5;
             margin:1%;
            width:36%

        }

        .device_mobile .resource_container_left {
           width:96%
        }

         .resource_container_right{
             border: 1px solid #ebeef5;
             margin:1%;
            width:56%
        }

        .device_mobile .resource_container_right {
           width:96%
        }
    </style>
");
        }
        /// <summary>
        /// Filled in by the Razor view activator before ExecuteAsync runs, like the other
        /// RazorInject properties below; the private setter means other classes cannot assign it.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        /// <summary>
        /// ExecuteAsync uses Json to turn popupID and PathName into JavaScript literals inside the
        /// script.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// ExecuteAsync uses Html for Raw, which writes the settings value into the script without
        /// encoding.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
