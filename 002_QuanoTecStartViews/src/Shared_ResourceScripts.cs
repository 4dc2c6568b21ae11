/*
 * Renders a resource-library page as a script block holding a Vue component for a folder tree and
 * a file grid, then a style block. ExecuteAsync reads popupID, PathName and settings from
 * ViewData, plus an environment flag for AI generation, and writes them into JavaScript variables
 * that the component's data and methods read later. In the browser, mounting loads the folder
 * tree, fills the move-to-parent options and lists the root files. Clicking a tree node sets
 * curSelect and reloads the grid; sub-folder adds, renames, moves, deletes and opening AI
 * generation each require that selection. An AI flow moves formAiGenStatus from input through task
 * submission, five-second polling and saving results into the selected folder, and in popup mode
 * window.saveIsOk hands the selected file to the parent window.
 */
using QuanoTec.Toolkit;
using System;
using System.Threading.Tasks;

namespace QuanoTec.StartViews
{
    /// <summary>
    ///元素库脚本
    /// </summary>
    public class Shared_ResourceScripts:RazorViewBase<object>
	{
#pragma warning disable 1998
/// <summary>
/// Output is produced strictly in call order, so each Write of a server value must sit between the
/// literal fragments that surround it in the script, e.g. popupID between "var popupID = " and ";".
/// </summary>
public override async Task ExecuteAsync()
		{
var Lang=ViewData["CultureTag"];
// The "as" cast turns a non-string value into null. PathName names the resource root sent with
// every server call, and it selects the upload checks (static, customjs, customcss) and the
// computed flags (customfonts, static).
var PathName=ViewData["PathName"] as string;
// bool.ToString gives "True" or "False"; lowercasing turns these into the JavaScript literals true
// and false, which are later written unquoted into canGenImgAndVedio.
var bcanAi = QuanoTec.Sys.Global.AppEnvironment.CanGenImgAndVedio.ToString().ToLower();
        WriteLiteral("\r\n    <script type=\"text/javascript\">\r\n        var popupID = ");

            // When ViewData has no popupID, the text null is written, so isInIframe computes
            // 1*null = 0, which is not above 0, and the page runs standalone; a value of 3 gives 3
            // > 0 and turns on iframe mode.
            Write(ViewData["popupID"] ?? "null");

        WriteLiteral(";\r\n        var PathName=\"");

            // PathName is written between double quotes, so it reaches the script as a string
            // literal.
            Write(PathName);

        WriteLiteral("\";\r\n\r\n        var settings = ");

            // settings is written raw, so it must already be a JavaScript expression such as a
            // JSON object. GetFiles reads settings.type as an array and joins it with '|', e.g.
            // ["png","jpg"] becomes "png|jpg".
            Write(Html.Raw(ViewData["settings"]));

        // typeKey "SysResource" is the first argument of every zmutil call below, and the
        // component is stored on sres.myVue so the global saveIsOk function can reach it later.
        WriteLiteral(@";
        function isInIframe(){
            return (1*popupID)>0;
        }
        var debug = false;
        var typeKey=""SysResource"";
        var sres={};


sres.myVue = ManageVue({
  data() {
       return {
          canGenImgAndVedio: ");

            // The lowercased flag lands here as a bare boolean in the component data.
            Write(bcanAi);

        // itemfileSelected is the clicked grid file; an empty object means none, so checks test
        // its id. curSelect is the clicked tree node with id and name. Each formBill object backs
        // one dialog, and aiGenTypeOptions chooses image or video generation.
        WriteLiteral(@" ,
          popupID:popupID,
          PathName:PathName,
          typeKey:typeKey,
          //文件框里面的内容
          itemfileList:[],
          itemfileSelected:{},
          curSelect:{},
          formBillAdd:{
              title:""添加文件夹"",
              name:"""",
              parentPath:""""
          },
          formBillEdit:{
              title:""修改文件夹名称"",
              name:"""",
              sno:""""
          },
           formBillEditParent:{
              title:""移动到父节点下"",
              name:"""",
              parentOptionList:[],
              parentPath:"""",
              sno:""""
          },
           aiGenTypeOptions: [{
                   value:""text2image"",
                   label:""文本生成图片""
                },{
                    value: ""text2video"",
                    label: ""文本生成视频""
                }],
                /**
                 * 
                 * 生成视频的分辨率。默认值");

        // Each templateSizeOptions value is a "width*height" string; for video generation doAiGen
        // splits it at '*', so "832*480" sets width "832" and height "480" as strings, not
        // numbers.
        WriteLiteral(@"1280*720。其中，1280代表宽度，720代表高度。

                    目前支持设置480P和720P两个档位的视频分辨率。模型支持的视频分辨率如下：


                    wanx2.1-t2v-turbo： 支持 480P 和 720P 对应的所有分辨率。

                    wanx2.1-t2v-plus： 仅支持 720P 对应的所有分辨率。

                    480P档位：不同视频宽高比对应的分辨率如下：

                    16:9：832*480

                    9:16：480*832

                    1:1：624*624

                    720P档位：不同视频宽高比对应的分辨率如下：

                    16:9：1280*720，默认值。

                    9:16：720*1280

                    1:1：960*960

                    3:4：832*1088

                    4:3：1088*832
                 * 
                 */
                templateSizeOptions: [{
                    value: ""1280*720"",
                    label: ""720P 16:9：1280*720""
                }, {
                    value: ""720*1280"",
                    label: ""720P 9:16：720*1280""
                }, {
                    value: ""960*960"",
                   ");

        // The list holds eight sizes: five at 720P and three at 480P.
        WriteLiteral(@" label: ""720P 1:1：960*960""
                }, {
                    value: ""832*1088"",
                    label: ""720P 3:4：832*1088""
                }, {
                    value: ""1088*832"",
                    label: ""720P 4:3：1088*832""
                }, {
                    value: ""832*480"",
                    label: ""480P 16:9：832*480""
                }, {
                    value: ""480*832"",
                    label: ""480P 9:16：480*832""
                }, {
                    value: ""624*624"",
                    label: ""480P 1:1：624*624""
                }],
                //ai文本生成状态 formInput录入状态  textGen 生成状态  getTask 等待任务状态 finish 生成完成状态 downfile 确定下载状态
                formAiGenStatus:""formInput"",
                //生成提示文本
                formAiGenMsg: """",
                /**
                 *  {
                     """"orig_prompt"""": """"一间有着精致窗户的花店，漂亮的木质门，摆放着花朵"""",
                     """"actual_prompt"""": """"一间有着精致雕花窗户的花店，漂亮的深色木质门上挂着铜制把手。店内摆放着各式各样的鲜花，包括玫瑰、百合和向日葵，色彩鲜艳，生机勃勃。背景是温馨的室内场景，透过窗户可以看到街道。高清写实摄影，中景构图。"""",
                      """"url"""": ""*.png""
                    }
                 * 
                 */
                aiImageResult");

        // aiImageResults receives rnobj.results for images, and aiVideoUrl receives msgContent for
        // video. The formAiGen defaults of 1024 by 1024 and count 1 pass the checks in doAiGen;
        // parentPath is filled from the selected folder when the dialog opens. Besides the states
        // listed above, AiGenDone also sets "allfinish". defaultProps tells the tree which node
        // fields hold children and label.
        WriteLiteral(@"s:[],
                aiVideoUrl:"""",
                formAiGen: {
                    genType: ""text2image"",
                    prompt: ""一间有着精致窗户的花店，漂亮的木质门，摆放着花朵"",
                    negativePrompt: """",
                    width: 1024,
                    height: 1024,
                    count:1,
                    title: ""Ai文本生成"",
                    templateSize: ""1280*720"",
                    parentPath: """"
                },
           onlySelect:false,
           dialogVisibleBillView:false,
           dialogVisibleBillEditParent:false,
           dialogVisibleBillEdit:false,
           dialogVisibleBillAdd:false,
                dialogVisibleAiGen: false,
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
				that.ctrTrees");

        // The tree arrives asynchronously: its children become the tree roots, the whole response
        // feeds FillParentSelect, and GetFiles("") lists files with an empty id. The iframe branch
        // runs without waiting for it, so the parent's frameReady may be called before the tree
        // loads; the parent page must define frameReady.
        WriteLiteral(@"=obj.children;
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
            genTypeText2image: function () {
                var that = this;
                return that.formAiGen.genType == ""text2image"";
            },
     isCustomFonts:function(){
         var that=this;
         return that.PathName==""customfonts"";
     },
            isStaticResource: function () {
                var that = this;
                return that.PathName == ""static"";
            },
      onlySelectText:function() {
        var that=this;
        if(that.onlySelect){
            return ""切换到管理模式"";
        }
        else{
            return ""切换到选择模式"";
        }
      },
      fileItemSelectStyle:function(){
  ");

        // fileItemSelectStyle returns a function so the template can call it per item; only the
        // item whose id equals itemfileSelected.id gets the highlight colour. dlgWidth gives 30%
        // when window.isPc() is true, otherwise 96%.
        WriteLiteral(@"         var that=this; 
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
            doAiBack: function () {
                var that = this;
                that.formAiGenStatus = ""formInput"";
                that.formAiGenMsg = """";
            },
            doAiGen: function () {
                var that = this;
                var prompt = that.formAiGen.prompt;
                if (prompt == """") {
                    that.$message(""提示词不能为空！"");
                    return false;
                }
                var genType = that.formAiGen.genType;
                if (genType == ""text2image"") {
                    var width = that.formAiGen.width;
                    if (isNa");

        // For images, width, height and count pass an isNaN test and are then converted with 1.0*,
        // with width and height kept within 512 to 1440 inclusive. Traces: "1024" passes; "300"
        // fails the range; "abc" fails isNaN; "" passes isNaN but becomes 0 and fails the range.
        WriteLiteral(@"N(width)) {
                        that.$message(""宽度需要填写数字！"");
                        return false;
                    }
                    var numWidth = 1.0 * width;
                    if (numWidth < 512 || numWidth > 1440) {
                        that.$message(""宽度需要在512到1440之间！"");
                        return false;
                    }
                    var height = that.formAiGen.height;
                    if (isNaN(height)) {
                        that.$message(""高度需要填写数字！"");
                        return false;
                    }
                    var numheight = 1.0 * height;
                    if (numheight < 512 || numheight > 1440) {
                        that.$message(""高度需要在512到1440之间！"");
                        return false;
                    }
                    var count = that.formAiGen.count;
                    if (isNaN(count)) {
                        that.$message(""数量需要填写数字！"");
                        return false;
                    }
      ");

        // count must fall within 1 to 4. Video skips these checks and overwrites width and height
        // from the chosen template. The whole formAiGen object is then posted, and on "ok"
        // msgContent is taken as the task id and the first poll is scheduled.
        WriteLiteral(@"              var numcount = 1.0 * count;
                    if (numcount < 1 || numcount > 4) {
                        that.$message(""数量需要在1到4之间！"");
                        return false;
                    }
                }
                else {
                    var templateSize = that.formAiGen.templateSize;
                    var sizeArray = templateSize.split(""*"");
                    that.formAiGen.width = sizeArray[0];
                    that.formAiGen.height = sizeArray[1];
                }
                that.formAiGenStatus = ""textGen"";
                that.formAiGenMsg = ""正在添加文本生成任务..."";
                var data = that.formAiGen;
                zmutil.postJson(typeKey, ""doAiGen"", { PathName: that.PathName }, data, function (rnobj) {
                    console.log(rnobj);
                    if (rnobj.msgStatus == ""ok"") {
                        var taskId = rnobj.msgContent;
                        that.doAiQueryTaskTimeOut(taskId);
                    }
                    else {
                        that.$message(rnobj.msgContent);
                   ");

        // A failed submit returns the dialog to formInput. doAiQueryTask reads genType from the
        // form at query time and sends it with the task id, so the result branch follows the
        // form's current type.
        WriteLiteral(@"     that.formAiGenStatus = ""formInput"";
                        that.formAiGenMsg = """";
                    }
                });
            },
            doAiQueryTask: function (taskId) {
                var that = this;
                var genType = that.formAiGen.genType;
                var data = {
                    genType: genType,
                    taskId: taskId
                };
                that.formAiGenStatus = ""getTask"";
                that.formAiGenMsg = ""正在查询任务生成进度..."";
                zmutil.postJson(typeKey, ""doAiQueryTask"", { PathName: that.PathName }, data, function (rnobj) {
                    console.log(rnobj);
                    if (rnobj.msgStatus == ""ok"") {
                        if (genType == ""text2image"") {
                            that.aiImageResults = rnobj.results;
                        }
                        else {
                            that.aiVideoUrl = rnobj.msgContent;
                        }
                        that.formAiGenStatus = ""finish"";
            ");

        // "ok" stores results and stops. PENDING or RUNNING schedules another query, with no limit
        // on how many times, and any other status stops polling and returns to input.
        // doAiQueryTaskTimeOut waits 5000 ms before each query.
        WriteLiteral(@"            that.formAiGenMsg = ""生成成功"";
                    }
                    else if (rnobj.msgStatus == ""PENDING"" || rnobj.msgStatus == ""RUNNING"") {
                        that.formAiGenStatus = ""getTask"";
                        that.formAiGenMsg = ""当前任务正在排队中，请稍后..."";
                        //任务正在生成中
                        that.doAiQueryTaskTimeOut(taskId);
                    }
                    else {
                        that.$message(""查询生成任务失败！""+rnobj.msgContent);
                        that.formAiGenStatus = ""formInput"";
                        that.formAiGenMsg = """";
                    }
                });
            },
            doAiQueryTaskTimeOut: function (taskId) {
                var that = this;
                setTimeout(function () {
                    that.doAiQueryTask(taskId);
                }, 5000);
            },
            handleCloseAiGen: function () {
                var that = this;
                that.dialogVisibleAiGen = false;

            },
            handleOpenAiGen: function () {
                var that = this;
          ");

        // The selected folder id becomes parentPath, where AiGenDone saves the output. Opening
        // resets status and message but leaves earlier aiImageResults and aiVideoUrl as they were.
        WriteLiteral(@"      var sno = this.GetSNO();
                if (!sno) {
                    that.$message(""请选择一个文件夹！"");
                    return false;
                }
                that.formAiGen.title = ""Ai文本生成"";
                that.formAiGen.parentPath = sno;
                that.formAiGenStatus = ""formInput"";
                that.formAiGenMsg = """";

                that.dialogVisibleAiGen = true;
                //that.doAiQueryTask(""123456"");
            },
            AiGenDone: function () {
                var that = this;
                var genType = that.formAiGen.genType;
                if (genType == ""text2image"") {
                    if ((!that.aiImageResults) || that.aiImageResults.length == 0) {
                        that.$message(""没有要下载图片！"");
                        return false;
                    }
                }
                else {
                    if (!that.aiVideoUrl) {
                        that.$message(""没有要下载的视频！"");
                        return false;
                    }
                }
                that.formAiGenStatus = ""downfile"";");

        // Both result fields are sent together with genType and parentPath. On success the dialog
        // closes and the grid refreshes; on failure the status falls back to "finish" so the
        // download can be tried again.
        WriteLiteral(@"
                    //生成提示文本
                that.formAiGenMsg = ""正在下载ai生成的文件，请稍后！"";
                var data = {
                    genType: that.formAiGen.genType,
                    parentPath: that.formAiGen.parentPath,
                    aiVideoUrl: that.aiVideoUrl,
                    aiImageResults: that.aiImageResults
                };
                zmutil.postJson(typeKey, ""doAiDone"", { PathName: that.PathName }, data, function (rnobj) {
                    if (rnobj.msgStatus == ""ok"") {
                        that.formAiGenStatus = ""allfinish"";
                        that.formAiGenMsg = ""下载成功"";
                        that.handleCloseAiGen();
                        that.RefreshFilesOrLoad();
                    }
                    else {
                        that.$message(""文件下载失败！"" + rnobj.msgContent);
                        that.formAiGenStatus = ""finish"";
                        that.formAiGenMsg = ""下载失败"";
                    }

                });
            },
    getPathNamePath:function () {
        var that=");

        // getPathNamePath prefixes PathName with '/', e.g. "static" gives "/static", the base of
        // thumbnail and returned file URLs. endWith returns false for an empty suffix, an empty
        // source or a suffix longer than the source, then compares the tail case-sensitively, so
        // "a.PNG" keeps the default logo.
        WriteLiteral(@"this;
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
            ");

        // Names over 10 characters are cut to "..." plus the last 10, so "background_main.png"
        // shows as "...d_main.png". ext comes from the shortened text after its last dot; a name
        // with no dot yields "." plus the whole text. eleid replaces each '/' with '_', so
        // "a/b.png" becomes "img_a_b.png", the element id that saveIsOkInner looks up. Each reload
        // clears the file selection. GetSNO returns curSelect.id or ''.
        WriteLiteral(@"    var extlist=txt.split(""."");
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
            that.formBillEditParent.parentPath=");

        // EditParent fills the move dialog from the selected folder and clears parentPath so a
        // parent has to be picked. EditParentDone refuses an empty parent, posts SNO, Name and
        // ParentPath to updateParent, and reloads the page whatever the response.
        WriteLiteral(@""""";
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
             that.fo");

        // folderEdit copies the selected folder's id and name into the rename dialog. showIcons
        // navigates to the icon page with no selection needed, and infoitemclick records the
        // clicked grid item.
        WriteLiteral(@"rmBillEdit.name=that.curSelect[""name""];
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
");

        // The filter string and folder id go with the request, and the response is handed to
        // setFileItemData. RefreshFilesOrLoad re-lists the selected folder, or reloads the whole
        // page when none is selected. EditDone checks the name in this order: empty,
        // zmutil.checkIsKey, then zmutil.checkIsKeyWordToUnderScore.
        WriteLiteral(@"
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
                SNO:that.formBillEdit.sn");

        // The rename posts Name and SNO to updateData and reloads the page. addTopFolder uses an
        // empty parentPath, while addSubFolder requires a selection and uses its id; AddDone
        // repeats the same three name checks.
        WriteLiteral(@"o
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
         ");

        // A new folder is posted with its ParentPath. Folder deletion needs both a selection and a
        // confirm, and it sends the id to deleteData through getJson before reloading.
        WriteLiteral(@"       return false;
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
              locat");

        // DeleteFile needs a selected file and a confirm; afterwards RefreshFilesOrLoad re-lists
        // only the current folder. DetailFile has the same selection check on the file id.
        WriteLiteral(@"ion.reload();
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
                   ");

        // The view dialog opens before the request so the detail fields exist when FillFileDetail
        // runs. That method writes each response property as text into the element rselect finds
        // for "v_" plus the property name, and it skips keys with no match. FillParentSubSelect
        // walks depth-first and adds every descendant but not the root, using each id as both
        // value and label: children A (with child B) and C give A, B, C.
        WriteLiteral(@" that.handleOpenBillView();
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
            var list=[];");

        // Each call builds a fresh list, so the options fully replace the old ones. Upload checks
        // depend on PathName and look at substrings of the browser's MIME type. For static,
        // file.size/1024/1024 < 2 rejects 2,097,152 bytes and accepts 2,097,151. A rejection
        // empties the upload widget's list.
        WriteLiteral(@"
            that.FillParentSubSelect(obj,list);
            that.formBillEditParent.parentOptionList=list;
        },
    fileToUploadChange: function (params) {
        console.log(params);
        var that = this;
        var self = this,
            file = params.file,
            fileType = file.type,
            file_url = self.$refs.resource_upload.uploadFiles[0].url;


        if (that.PathName == ""static"") {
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
               var  isJson = fileType.indexOf('json') != -1;
               var isTxt = fileType.indexOf('text/plain') != -1;
                if (!isImage && !isVideo && !isJson && !isTxt) {
                that.$message('请选择图片,视频或相关静态文件!', '提示', {
                    type: 'error'
                ");

        // customjs needs "javascript" in the MIME type and customcss needs "css"; any other
        // PathName uploads with no check. The target path is the selected folder id, or '' when
        // none is selected.
        WriteLiteral(@"});
                self.$refs.resource_upload.uploadFiles = [];
                return;
            }
        }
        else if (that.PathName == ""customjs"") {
            var isJs = fileType.indexOf('javascript') != -1;
            if (!isJs) {

                that.$message('请选择javascript文件!', '提示', {
                    type: 'error'
                });
                self.$refs.resource_upload.uploadFiles = [];
                return;
            }
        }
        else if (that.PathName == ""customcss"") {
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
        zmutil.uploadFile(""SysResource"", ""uploadData"", {
            PathName: that.PathName,
            path: sno
        }, file, function (rdata) {
            that.$message(""上传成功"");
            self.$refs.resource_upload.uploadFiles = [];
    ");

        // The upload list is emptied on both success and failure, and a success refreshes the
        // grid. Each dialog's open and close handlers only flip its visibility flag.
        WriteLiteral(@"        that.RefreshFilesOrLoad();
        }, function () {
            self.$refs.resource_upload.uploadFiles = [];
            that.$message(""上传失败"");
        });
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
    handleOp");

        // Called through window.saveIsOk when the page runs in a popup. It needs a selected file
        // and builds its URL from the PathName prefix and id. Width and height stay 100 by 100
        // when no element carries the item's eleid; otherwise they are read from the image.
        WriteLiteral(@"enBillView:function(){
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
                    if (myimage) {
                        if (typeof myimage.naturalWidth == ""undefined"") {
                            // IE 6/7/8
                            var i = new Image();
                            i.src = myimage.src;
                            rw = i.width;
                            rh = i.height;
                        }
                        else {
                            // HTML5 browsers
                            rw = my");

        // The parent's frameReturnData receives popupID and a one-element array, and true is
        // returned. handleFolderAddClick dispatches only the two command strings shown and ignores
        // any other.
        WriteLiteral(@"image.naturalWidth;
                            rh = myimage.naturalHeight;
                        }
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
                  cur");

        // A new curSelect is built from the node's id and label, and the label becomes the name
        // used by the rename and move dialogs before the files are listed. saveIsOk is set on
        // window so the parent frame can call it.
        WriteLiteral(@"Select[""id""]=data.id;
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
             ma");

        // Both toolbars are 40 px flex rows with a bottom border, and the file grid wraps its
        // tiles inside a fixed 310 px height that scrolls vertically.
        WriteLiteral(@"rgin-left:10px;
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
            .infoitem");

        // Each tile is 100 by 100 with an 80 by 80 thumbnail area; tiles without an image centre
        // their text in that area instead.
        WriteLiteral(@":hover {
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
   ");

        // On desktop the columns take 36% and 56% with 1% margins; under device_mobile the
        // container stacks vertically and each column takes 96%.
        WriteLiteral(@"     }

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
#pragma warning restore 1998
    }
}
