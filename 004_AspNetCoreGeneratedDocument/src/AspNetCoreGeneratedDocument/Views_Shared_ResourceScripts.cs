/*
 * Renders the script and styles for a resource-folder browser, written inline into the response. A
 * Vue instance created through ManageVue shows a folder tree beside the files of the clicked
 * folder. It lets the user add, rename, move and delete folders, upload, inspect and delete files,
 * and request text-to-image or text-to-video jobs whose results are saved into a folder.
 * ExecuteAsync first reads PathName, popupID and settings from ViewData, plus an app-wide flag,
 * and writes them into script variables ahead of the static markup. Every server call goes through
 * zmutil with the key SysResource and the current PathName. When popupID is above zero the page
 * works as a picker frame and returns the chosen file to its parent through the global saveIsOk.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Razor;

namespace AspNetCoreGeneratedDocument
{
    /// <summary>
    /// Razor page with a dynamic model; the script reads only ViewData values, the app-wide flag
    /// and the injected Html helper, never the model.
    /// </summary>
    internal sealed class Views_Shared_ResourceScripts : RazorPage<dynamic>
    {
        /// <summary>
        /// Output order equals call order, so each ViewData value must be written between the
        /// literal pieces that open and close its script statement.
        /// </summary>
        public override async Task ExecuteAsync()
        {
#nullable restore
#line 1 "E:\VS2022项目\test\QuanoTec.WebStart\Views\Shared\ResourceScripts.cshtml"
  
    var CultureTag=ViewData["CultureTag"] as string;
    // The as-cast yields null when the entry is missing or not a string, and Write of null emits
    // nothing, so the script then gets an empty PathName; the values static, customjs, customcss
    // and customfonts switch behaviour further down.
    var PathName=ViewData["PathName"] as string;
    // A bool prints as True or False, so lowering it gives the JavaScript literals true or false,
    // which are written unquoted into the Vue data below.
    var canGenImgAndVedio=QuanoTec.Sys.Global.AppEnvironment.CanGenImgAndVedio.ToString().ToLower();

#line default
#line hidden
#nullable disable
            // Opens the script block; the value written next completes the var popupID statement.
            WriteLiteral("\r\n    <script type=\"text/javascript\">\r\n        var popupID = ");
            // popupID is written unquoted into script, so it has to be numeric. isInIframe treats
            // any value above zero as running inside a popup frame. That value makes mounted hide
            // the frame and call frameReady, and it is the id that saveIsOk hands back through
            // frameReturnData. A missing popupID is written as null, a standalone page.
            Write(ViewData["popupID"] ?? "null");
            // The PathName value is placed between double quotes, so the script always receives it
            // as a string, for example var PathName="static";.
            WriteLiteral(";\r\n        var PathName=\"");
#nullable restore
#line 9 "E:\VS2022项目\test\QuanoTec.WebStart\Views\Shared\ResourceScripts.cshtml"
                 // Write HTML-encodes the string; plain folder-root names such as customjs pass
                 // through unchanged.
                 Write(PathName);

#line default
#line hidden
#nullable disable
            // settings is emitted as raw script, so ViewData["settings"] has to hold JavaScript
            // object text; GetFiles later reads its type array.
            WriteLiteral("\";\r\n\r\n        var settings = ");
#nullable restore
#line 11 "E:\VS2022项目\test\QuanoTec.WebStart\Views\Shared\ResourceScripts.cshtml"
                  // Html.Raw bypasses encoding so the object text lands verbatim; for example
                  // {type:["png","jpg"]} later makes GetFiles send filtertype png|jpg.
                  Write(Html.Raw(ViewData["settings"]));

#line default
#line hidden
#nullable disable
            // isInIframe multiplies by 1 so null becomes 0 and false, while a value like 3 gives
            // true. typeKey is the handler key passed to every zmutil call, and sres holds the Vue
            // instance so the global saveIsOk can reach it.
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
#nullable restore
#line 24 "E:\VS2022项目\test\QuanoTec.WebStart\Views\Shared\ResourceScripts.cshtml"
                        // Emits true or false unquoted, so canGenImgAndVedio in the Vue data is a
                        // real boolean.
                        Write(canGenImgAndVedio);

#line default
#line hidden
#nullable disable
            // curSelect holds the clicked tree node as {id, name}, itemfileList the entries built
            // by setFileItemData and itemfileSelected the clicked file; each dialog has its own
            // form object and visibility flag. formAiGenStatus moves through formInput, textGen,
            // getTask, finish, downfile and allfinish as the AI methods advance. mounted requests
            // getTreeAll, shows only the root's children, fills the move-to list from the whole
            // tree and loads root files with an empty id; the frame hiding and frameReady run
            // without waiting for that response.
            WriteLiteral(" ,\r\n          popupID:popupID,\r\n          PathName:PathName,\r\n          typeKey:typeKey,\r\n          //文件框里面的内容\r\n          itemfileList:[],\r\n          itemfileSelected:{},\r\n          curSelect:{},\r\n          formBillAdd:{\r\n              title:\"添加文件夹\",\r\n              name:\"\",\r\n              parentPath:\"\"\r\n          },\r\n          formBillEdit:{\r\n              title:\"修改文件夹名称\",\r\n              name:\"\",\r\n              sno:\"\"\r\n          },\r\n           formBillEditParent:{\r\n              title:\"移动到父节点下\",\r\n              name:\"\",\r\n              parentOptionList:[],\r\n              parentPath:\"\",\r\n              sno:\"\"\r\n          },\r\n           aiGenTypeOptions: [{\r\n                   value:\"text2image\",\r\n                   label:\"文本生成图片\"\r\n                },{\r\n                    value: \"text2video\",\r\n                    label: \"文本生成视频\"\r\n                }],\r\n                /**\r\n                 * \r\n                 * 生成视频的分辨率。默认值1280*720。其中，1280代表宽度，720代表高度。\r\n\r\n                    目前支持设置480P和720P两个档位的视频分辨率。模型支持的视频分辨率如下：\r\n\r\n                    wanx2.1-t2v-turbo： 支持 480P 和 720P 对应的所有分辨率。\r\n\r\n                    wanx2.1-t2v-plus： 仅支持 720P 对应的所有分辨率。\r\n\r\n                    480P档位：不同视频宽高比对应的分辨率如下：\r\n\r\n                    16:9：832*480\r\n\r\n                    9:16：480*832\r\n\r\n                    1:1：624*624\r\n\r\n                    720P档位：不同视频宽高比对应的分辨率如下：\r\n\r\n                    16:9：1280*720，默认值。\r\n\r\n                    9:16：720*1280\r\n\r\n                    1:1：960*960\r\n\r\n                    3:4：832*1088\r\n\r\n                    4:3：1088*832\r\n                 * \r\n                 */\r\n                templateSizeOptions: [{\r\n                    value: \"1280*720\",\r\n                    label: \"720P 16:9：1280*720\"\r\n                }, {\r\n                    value: \"720*1280\",\r\n                    label: \"720P 9:16：720*1280\"\r\n                }, {\r\n                    value: \"960*960\",\r\n                    label: \"720P 1:1：960*960\"\r\n                }, {\r\n                    value: \"832*1088\",\r\n                    label: \"720P 3:4：832*1088\"\r\n                }, {\r\n                    value: \"1088*832\",\r\n                    label: \"720P 4:3：1088*832\"\r\n                }, {\r\n                    value: \"832*480\",\r\n                    label: \"480P 16:9：832*480\"\r\n                }, {\r\n                    value: \"480*832\",\r\n                    label: \"480P 9:16：480*832\"\r\n                }, {\r\n                    value: \"624*624\",\r\n                    label: \"480P 1:1：624*624\"\r\n                }],\r\n                //ai文本生成状态 formInput录入状态  textGen 生成状态  getTask 等待任务状态 finish 生成完成状态 downfile 确定下载状态\r\n                formAiGenStatus:\"formInput\",\r\n                //生成提示文本\r\n                formAiGenMsg: \"\",\r\n                /**\r\n                 *  {\r\n                     \"\"orig_prompt\"\": \"\"一间有着精致窗户的花店，漂亮的木质门，摆放着花朵\"\",\r\n                     \"\"actual_prompt\"\": \"\"一间有着精致雕花窗户的花店，漂亮的深色木质门上挂着铜制把手。店内摆放着各式各样的鲜花，包括玫瑰、百合和向日葵，色彩鲜艳，生机勃勃。背景是温馨的室内场景，透过窗户可以看到街道。高清写实摄影，中景构图。\"\",\r\n                      \"\"url\"\": \"*.png\"\r\n                    }\r\n                 * \r\n                 */\r\n                aiImageResults:[],\r\n                aiVideoUrl:\"\",\r\n                formAiGen: {\r\n                    genType: \"text2image\",\r\n                    prompt: \"一间有着精致窗户的花店，漂亮的木质门，摆放着花朵\",\r\n                    negativePrompt: \"\",\r\n                    width: 1024,\r\n                    height: 1024,\r\n                    count:1,\r\n                    title: \"Ai文本生成\",\r\n                    templateSize: \"1280*720\",\r\n                    parentPath: \"\"\r\n                },\r\n           onlySelect:false,\r\n           dialogVisibleBillView:false,\r\n           dialogVisibleBillEditParent:false,\r\n           dialogVisibleBillEdit:false,\r\n           dialogVisibleBillAdd:false,\r\n                dialogVisibleAiGen: false,\r\n           ctrTrees:[],\r\n                        highlightCurrent: true,\r\n                        defaultProps: {\r\n                            children: 'children',\r\n                            label: 'label'\r\n                        }\r\n                    }\r\n  },\r\nmounted(){ \r\n    var that = this;\r\n    zmutil.getJson(typeKey, \"getTreeAll\", { PathName:that.PathName },  function (obj) {\r\n                console.log(obj);\r\n\t\t\t\tthat.ctrTrees=obj.children;\r\n                that.FillParentSelect(obj);\r\n                that.GetFiles(\"\");\r\n            });\r\n\r\n            if(isInIframe())\r\n            {\r\n                //隐藏框架的上 左 下\r\n                that.hideFrameDiv();\r\n\r\n                window.parent.frameReady(popupID, window);\r\n            }\r\n},\r\n computed: {\r\n            genTypeText2image: function () {\r\n                var that = this;\r\n                return that.formAiGen.genType == \"text2image\";\r\n            },\r\n     isCustomFonts:function(){\r\n         var that=this;\r\n         return that.PathName==\"customfonts\";\r\n     },\r\n            isStaticResource: function () {\r\n                var that = this;\r\n                return that.PathName == \"static\";\r\n            },\r\n      onlySelectText:function() {\r\n        var that=this;\r\n        if(that.onlySelect){\r\n            return \"切换到管理模式\";\r\n        }\r\n        else");
            // fileItemSelectStyle returns a function so the template can call it per item; only
            // the item whose id equals itemfileSelected.id gets the highlight, and an empty
            // selection highlights nothing. dlgWidth gives 30% dialogs on PC and 96% elsewhere.
            // doAiBack returns the AI dialog to its input state. doAiGen stops at once on an empty
            // prompt.
            WriteLiteral(@"{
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
                var genType =");
            // For text2image, isNaN coerces its argument, so a typed "800" passes; width and
            // height must each lie in 512..1440 inclusive, so 500 is rejected and 1440 accepted.
            WriteLiteral(@" that.formAiGen.genType;
                if (genType == ""text2image"") {
                    var width = that.formAiGen.width;
                    if (isNaN(width)) {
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
");
            // count must be 1..4 inclusive. For video, the chosen template such as "832*1088" is
            // split on * into width "832" and height "1088", stored back into formAiGen. The whole
            // formAiGen object is then posted to doAiGen, so those split values travel with it.
            WriteLiteral(@"                    if (isNaN(count)) {
                        that.$message(""数量需要填写数字！"");
                        return false;
                    }
                    var numcount = 1.0 * count;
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
                    if (rnobj.msgStatu");
            // On ok, msgContent carries the task id and the first status query is scheduled rather
            // than sent at once; any other reply shows the message and returns to input.
            // doAiQueryTask rereads genType from the form on every poll and posts it with the task
            // id to doAiQueryTask.
            WriteLiteral(@"s == ""ok"") {
                        var taskId = rnobj.msgContent;
                        that.doAiQueryTaskTimeOut(taskId);
                    }
                    else {
                        that.$message(rnobj.msgContent);
                        that.formAiGenStatus = ""formInput"";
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
                        if (genType == ""te");
            // ok stores the image results array or the video URL and moves to finish; PENDING or
            // RUNNING schedules another query; any other status reports failure and resets to
            // input. Polling ends only on ok or on another status, and stored results stay until a
            // later successful query overwrites them.
            WriteLiteral(@"xt2image"") {
                            that.aiImageResults = rnobj.results;
                        }
                        else {
                            that.aiVideoUrl = rnobj.msgContent;
                        }
                        that.formAiGenStatus = ""finish"";
                        that.formAiGenMsg = ""生成成功"";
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
");
            // Each query waits 5000 ms, so a job that finishes after about 30 s is asked roughly
            // six times. handleOpenAiGen requires a selected folder and stores its id as
            // parentPath, which decides where AiGenDone saves the results, then resets status and
            // message before showing the dialog.
            WriteLiteral(@"                var that = this;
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
                var sno = this.GetSNO();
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
                if (");
            // AiGenDone checks only the result field that matches the current genType: a non-empty
            // image array for text2image, a non-empty video URL otherwise. It then posts genType,
            // parentPath and both result fields to doAiDone.
            WriteLiteral(@"genType == ""text2image"") {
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
                that.formAiGenStatus = ""downfile"";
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
    ");
            // Success marks allfinish, closes the dialog and refreshes files; failure returns to
            // finish, so the user can retry saving without generating again. getPathNamePath gives
            // "/" plus PathName, e.g. /static, the URL root for thumbnails and returned file
            // paths. The local endWith is false for a null or empty suffix, an empty string or a
            // suffix longer than the string.
            WriteLiteral(@"                    that.formAiGenStatus = ""allfinish"";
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
                retu");
            // Only names ending in .png, .jpg, .gif or .jpeg, compared case-sensitively, get a
            // /PathName/id thumbnail; others keep the logo. Names over ten characters keep their
            // last ten after "...", so holiday_banner.png shows as ...banner.png. ext comes from
            // that shortened text after its last dot. eleid swaps every slash in the id for an
            // underscore, e.g. a/b.png becomes img_a_b.png, which saveIsOkInner uses to find the
            // image.
            WriteLiteral(@"rn false;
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
 ");
            // The selection is cleared whenever a new list arrives, so a file from the previous
            // folder can never be returned. GetSNO gives the clicked node id, or an empty string
            // before any node is clicked. EditParent copies that node into the move form and
            // blanks parentPath so a target must be picked.
            WriteLiteral(@"        }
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
");
            // EditParentDone posts SNO, Name and ParentPath to updateParent and reloads the page
            // in every case, since the callback ignores the reply. folderEdit needs a selected
            // folder and copies its id and name into the rename form.
            WriteLiteral(@"                SNO:that.formBillEditParent.sno,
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
            //    return f");
            // showIcons leaves this page for the icon selection page. infoitemclick records the
            // clicked file for delete, detail and return. GetFiles joins settings.type with |,
            // e.g. ["png","jpg"] gives png|jpg, and sends an empty filter when no type list
            // exists; the reply goes through setFileItemData.
            WriteLiteral(@"alse;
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
         ");
            // With a folder selected only its file list is fetched again; otherwise the page
            // reloads, which also rebuilds the tree. EditDone accepts a name only if it is
            // non-empty, passes zmutil.checkIsKey and is not flagged by
            // checkIsKeyWordToUnderScore, then posts updateData and reloads.
            WriteLiteral(@"   }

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
        //********************");
            // An empty parentPath marks a top-level folder; addSubFolder needs a selected folder
            // and uses its id as the parent. AddDone applies the same three name rules as EditDone
            // before posting addData.
            WriteLiteral(@"*   Add   ************************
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
             else if(zmutil.checkIsKeyWo");
            // Deleting a folder removes its files too, hence the confirm; after deleteData the
            // page reloads so the tree drops the node. DeleteFile first requires a selected file
            // id.
            WriteLiteral(@"rdToUnderScore(name)) {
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
           
             var that=thi");
            // After confirmation deleteDataFile runs and RefreshFilesOrLoad redraws only the file
            // list when a folder is selected. DetailFile likewise needs a selected file.
            WriteLiteral(@"s;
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
            if (");
            // The view dialog opens before the request returns; FillFileDetail then writes each
            // returned property into the element with id v_ plus its name, e.g. size into v_size,
            // skipping properties with no such element. FillParentSubSelect walks depth-first and
            // pushes every descendant id as both value and label, excluding the root, so root, a,
            // a/b gives [a, a/b].
            WriteLiteral(@"hasSelectSNO) {
                    that.handleOpenBillView();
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
                    ");
            // FillParentSelect replaces the move-to options with that list. For the static root a
            // file must be under 2 MiB, so exactly 2097152 bytes is rejected, and its MIME type
            // must contain image, video, json or text/plain. Clearing uploadFiles empties the
            // upload control after each rejection.
            WriteLiteral(@"});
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
  ");
            // customjs requires javascript in the reported MIME type and customcss requires css;
            // any other root, customfonts included, skips type checks, and an empty type fails
            // every contains test.
            WriteLiteral(@"              return;
            }
               var  isJson = fileType.indexOf('json') != -1;
               var isTxt = fileType.indexOf('text/plain') != -1;
                if (!isImage && !isVideo && !isJson && !isTxt) {
                that.$message('请选择图片,视频或相关静态文件!', '提示', {
                    type: 'error'
                });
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
                 ");
            // The upload goes to the folder id from GetSNO, the root when it is empty; both
            // callbacks clear the upload list and only success refreshes files. The open and close
            // handlers just flip the flags bound to each dialog.
            WriteLiteral(@"   type: 'error'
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
            that.RefreshFilesOrLoad();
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
            that.dia");
            // saveIsOkInner needs a selected file and builds its URL as /PathName/id.
            WriteLiteral(@"logVisibleBillEdit=false;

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
                    var itemurl=that.getPathNamePath()+""/");
            // When no element with the item's eleid exists, 100 by 100 is reported; otherwise the
            // image's intrinsic size is read, through naturalWidth where supported or a fresh
            // Image copy elsewhere.
            WriteLiteral(@"""+hasSelectSNO;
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
                            rw = myimage.naturalWidth;
                            rh = myimage.naturalHeight;
                        }
                    }
                    //alert(""""+rw+"",""+rh);
                    var citem={
                        fileId:hasSelectSNO,
                        fileWidth:rw,
                        fileHeight:rh, 
                        filePath:itemurl
           ");
            // The parent receives a one-element array tagged with popupID; true tells the caller a
            // file was returned, false that nothing was selected. handleFolderAddClick ignores
            // unknown commands. handleNodeClick assigns a new curSelect object built from the
            // node's id and label, then loads that folder's files.
            WriteLiteral(@"         };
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
                  consol");
            // saveIsOk is put on window so a parent frame can call it without knowing the Vue
            // instance, and it passes on saveIsOkInner's true or false. The styles that follow lay
            // out the two panels and the file tiles.
            WriteLiteral(@"e.log(curSelect);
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
             ");
            // The file area is fixed at 310px and scrolls vertically; each tile is 100 by 100 with
            // an 80 by 80 thumbnail and a 20px caption.
            WriteLiteral(@"margin-left:10px;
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
            margin-left:10px;");
            // Tiles without an image centre their placeholder text in the same 80 by 80 box. On
            // mobile the container stacks its panels in a column.
            WriteLiteral(@"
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

         .resource_");
            // On desktop the left panel takes 36% and this one 56%, and with 1% margins on every
            // side the row totals 96%; on mobile both panels become 96% wide.
            WriteLiteral(@"container_right{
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
        #region Razor Injected Helpers
        /// <summary>
        /// Razor's activator fills these RazorInject properties before ExecuteAsync runs; the
        /// private setters keep page code from replacing them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// Html is the helper this page uses, for Raw on the settings value.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
        #endregion
    }
}
#pragma warning restore 1591
