/*
 * Renders the markup for a resource-management page: a folder tree on the left with add, rename or
 * icon, delete and move buttons, and a file grid on the right with upload, AI generation, delete
 * and detail buttons. After these come dialogs for file details, moving a folder, renaming, adding
 * a folder and AI image or video generation, then a small style block. The server side only
 * streams fixed text and the localized labels it looks up with the culture tag from ViewData. Open
 * dialogs, tree data, uploads and AI form state are driven by Vue and Element UI bindings that
 * refer to methods and data supplied by whatever Vue instance mounts this markup.
 */
namespace QuanoTec.StartViews
{
    using System;
    using System.Threading.Tasks;
    using System.Text.Encodings.Web;
    using System.Web;
    using QuanoTec.Sys.Resources;

    /// <summary>
    /// The model type is object and no model is ever read; the only input the view uses is the
    /// CultureTag entry in ViewData.
    /// </summary>
    public class Shared_ResourceHtml : RazorViewBase<System.Object>
    {
        /// <summary>
        /// Writes the whole page in one pass and contains no await. Fixed markup goes out through
        /// WriteLiteral and localized labels through Write. The chunks together form one HTML
        /// document only when they are written in exactly this order.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()

        {
 // The as cast yields null, rather than throwing, when the entry is missing or is not a string,
 // and that value is passed unchanged to every Lang.GetString call below.
 string @cultureTag =  ViewData["CultureTag"] as string;
            // Left panel: the dropdown sends the command addSubFolder or addTopFolder to
            // handleFolderAddClick, and isCustomFonts swaps the rename button for an icons button.
            // The two joined strings split a class name mid-word, so neither half can be edited
            // alone. The literal stops inside the upload control's :show-file-list attribute,
            // which the next chunk completes.
            WriteLiteral("<div class=\"wrapper wrapper-content\">\r\n    <div class=\"resource_container\">\r\n        <div class=\"resource_container_left\" id=\"ResourceTree\">\r\n            <div class=\"resource_left_top\">\r\n                <span class=\"resource_top_type\">文件夹操作:</span>\r\n                 <el-dropdown  v-on:command=\"handleFolderAddClick\">\r\n                    <el-button  size=\"mini\" class=\"btn btn-default resource_left_top_item\">\r\n                        添加<i class=\"el-icon-arrow-down el-icon--right\"></i>\r\n                    </el-button>\r\n                    <el-dropdown-menu slot=\"dropdown\" >\r\n    <el-dropdown-item command=\"addSubFolder\">添加子文件夹</el-dropdown-item>\r\n    <el-dropdown-item command=\"addTopFolder\">添加顶层文件夹</el-dropdown-item>\r\n  </el-dropdown-menu>\r\n</el-dropdown>\r\n                    <el-button  v-if=\"isCustomFonts\" size=\"mini\" class=\"btn btn-default resource_left_top_item\" v-on:click=\"showIcons()\">\r\n                        图标\r\n                    </el-button>\r\n                    <el-button  v-else size=\"mini\" class=\"btn btn-default resou" +
                    "rce_left_top_item\" v-on:click=\"folderEdit()\">\r\n                        改名\r\n                    </el-button>\r\n\r\n                     <el-button  size=\"mini\" class=\"btn btn-default resource_left_top_item\"  v-on:click=\"folderDelete()\">\r\n                        删除\r\n                    </el-button>\r\n                    <el-button  size=\"mini\" class=\"btn btn-default resource_left_top_item\"  v-on:click=\"EditParent()\">\r\n                        移动\r\n                    </el-button>\r\n            </div>\r\n          <el-tree :data=\"ctrTrees\"   :props=\"defaultProps\" ref=\"ctrtree\" \r\n            :highlight-current=\"highlightCurrent\" \r\n            v-on:node-click=\"handleNodeClick\" node-key=\"id\" ></el-tree>\r\n        </div>\r\n           <div class=\"resource_container_right\">\r\n            <div class=\"resource_right_top\">\r\n                <span class=\"resource_top_type\">文件操作:</span>\r\n <el-upload\r\n                ref=\"resource_upload\" \r\n  class=\"resource-upload-file\"\r\n   action=\"/test\"\r\n    :show-file-list");
            // Opens with the value of :show-file-list begun in the previous chunk. The
            // :http-request handler replaces Element UI's default upload request, and :limit of 1
            // allows one selected file at a time. The AI button appears only when both
            // canGenImgAndVedio and isStaticResource are true. Each file tile shows an img when
            // item.isImg is set, and otherwise a box with item.ext, for example a docx file shows
            // its extension instead of a picture.
            WriteLiteral("=\"false\"\r\n  :http-request=\"fileToUploadChange\"\r\n  :limit=\"1\">\r\n  <el-button size=\"mini\"  type=\"button\" class=\"resource_right_top_itemupload\">上传</el-button>\r\n</el-upload>\r\n                <el-button size=\"mini\" v-if=\"canGenImgAndVedio&&isStaticResource\" class=\"resource_right_top_item\" v-on:click=\"handleOpenAiGen()\">Ai生成</el-button>\r\n                <el-button size=\"mini\" class=\"resource_right_top_item\" v-on:click=\"DeleteFile()\">删除</el-button>\r\n                <el-button size=\"mini\" class=\"resource_right_top_item\" v-on:click=\"DetailFile()\">详情</el-button>\r\n            </div>\r\n            <div class=\"resource_right_info\">\r\n                <div class=\"infoitem\" name=\"infoitem\"  v-for=\"item in itemfileList\" :style=\"fileItemSelectStyle(item)\"  hasselect=\"0\" v-on:click=\"infoitemclick(item)\">\r\n                    <img v-if=\"item.isImg\" :id=\"item.eleid\" class=\"infoitemtop\" :src=\"item.url\"/>\r\n                    <div v-else class=\"infoitem-noimg\">\r\n                        <span class=\"infoitem-noimg-txt\">{{item.ext}}</span>\r\n    ");
            // Closes the file grid, the right panel and the two-column container, then leaves the
            // BillView el-dialog start tag open so its title attribute can be written next.
            WriteLiteral(@"                </div>
                    <span  class=""infoitembottom"">{{item.txt}}</span>
                </div>
            </div>
        </div>
    </div>
</div>


    <!--View START-->
        <el-dialog id=""BillView""");
            // The title attribute is produced in three steps, begin, value and end, which must run
            // in this order with nothing written between them, or the start tag comes out broken.
            BeginWriteAttribute("title", "\r\n  title=\"", 3375, "\"", 3467, 1);
// The title is the localized _Detail text for the current culture tag, and it is the only
// server-computed attribute value on the page.
WriteAttributeValue("", 3386, QuanoTec.Sys.Resources.Lang.GetString(@cultureTag, "_Detail"), 3386, 81, false);

            // Ends the title attribute; the following literal continues the same el-dialog start
            // tag with its Vue bindings.
            EndWriteAttribute();
            // BillView opens and closes through dialogVisibleBillView and handleCloseBillView. The
            // detail paragraphs carry ids such as v_Name and v_Extension but have no Vue binding,
            // so nothing in this markup fills them.
            WriteLiteral("\r\n  :visible.sync=\"dialogVisibleBillView\"\r\n  :width=\"dlgWidth\"\r\n  class=\"fkw_dlg\"\r\n  :before-close=\"handleCloseBillView\">\r\n            <form  class=\"form-horizontal\">\r\n             <div class=\"form-group\"  >\r\n                <label class=\"col-sm-2 control-label\">\r\n                    ");
               // The localized _Name label is written into the label body; the same key labels the
               // name field in all four of the detail, move, rename and add dialogs.
               Write(QuanoTec.Sys.Resources.Lang.GetString(@cultureTag, "_Name"));

            // Extension, path and size rows; unlike the name row, their labels are fixed text and
            // are not localized.
            WriteLiteral(@"
                </label>
                <div class=""col-sm-10"">
                <p class=""form-control-static"" id=""v_Name""></p>
             </div></div> 
            <div class=""form-group""  >
                <label class=""col-sm-2 control-label"">扩展名 </label>
                <div class=""col-sm-10"">
                <p class=""form-control-static"" id=""v_Extension"">
                  </p>
                                        </div></div> 
            <div class=""form-group""  >
                <label class=""col-sm-2 control-label"">
                    路径 </label>
                <div class=""col-sm-10"">
                <p class=""form-control-static""  id=""v_DirectoryName"">
                     </p>
                                      </div></div> 
            <div class=""form-group""  >
                <label class=""col-sm-2 control-label"">
                    大小 </label>
                <div class=""col-sm-10"">
                <p class=""form-control-static"" id=""v_Length"">
              ");
            // Creation, last-write and last-access rows; this chunk stops in the whitespace of the
            // last-access cell and the next chunk closes it.
            WriteLiteral(@"        </p>
                                       </div></div> 
            <div class=""form-group""  >
                <label class=""col-sm-2 control-label"">
                    创建时间 </label>
                <div class=""col-sm-10"">
                <p class=""form-control-static""  id=""v_CreationTime"">
                      </p>
                                        </div></div> 
            <div class=""form-group""  >
                <label class=""col-sm-2 control-label"">
                    修改时间 </label>
                <div class=""col-sm-10"">
                <p class=""form-control-static""  id=""v_LastWriteTime"">
                     </p>
                                        </div></div> 
            <div class=""form-group""  >
                <label class=""col-sm-2 control-label"">
                    最后访问 </label>
                <div class=""col-sm-10"">
                <p class=""form-control-static"" id=""v_LastAccessTime"">
                  </p>
                                       ");
            // Ends BillView, whose single footer button only closes it, and starts BillEditParent.
            // Its name input is bound one way with :value and is disabled, so this dialog shows
            // the name but cannot change it.
            WriteLiteral(@" </div>
           </div> 
            </form>
      <span slot=""footer"" class=""dialog-footer"">
    <el-button v-on:click=""handleCloseBillView"">取 消</el-button>
  </span>
</el-dialog>


       <el-dialog id=""BillEditParent""
  :title=""formBillEditParent.title""
  :visible.sync=""dialogVisibleBillEditParent""
  :width=""dlgWidth""
  class=""fkw_dlg""
  :before-close=""handleCloseBillEditParent"">
            <form  class=""form-horizontal"">
             <div class=""form-group""  >
                <label class=""col-sm-2 control-label""> 
                    ");
               // Localized _Name label for the move dialog.
               Write(QuanoTec.Sys.Resources.Lang.GetString(@cultureTag, "_Name"));

            // The select binds formBillEditParent.parentPath, and each option's value from
            // parentOptionList becomes the chosen path. EditParentDone confirms. The literal ends
            // partway through the cancel handler's name.
            WriteLiteral(@"
                </label>
                <div class=""col-sm-10"">
                    <input id=""p_Name"" type=""text"" :value=""formBillEditParent.name"" class=""form-control"" disabled=""disabled"" _checkvalue=""noempty"" _checklengthmax=""100"" />
                 </div></div> 
            <div class=""form-group""  >
                <label class=""col-sm-2 control-label"">
                    父节点
                </label>
                <div class=""col-sm-10"">

                    <el-select id=""p_ParentPath"" v-model=""formBillEditParent.parentPath"" placeholder=""请选择"">
    <el-option
      v-for=""item in formBillEditParent.parentOptionList""
      :key=""item.value""
      :label=""item.label""
      :value=""item.value"">
    </el-option>

  </el-select>
                   </div>
           </div> 
            </form>
                <span slot=""footer"" class=""dialog-footer"">
                    <el-button type=""primary""  v-on:click=""EditParentDone()"">确 定</el-button>
    <el-button v-on:click=""handleClose");
            // Starts with the tail of handleCloseBillEditParent. BillEdit, the rename dialog,
            // binds the name two ways with v-model and is centred, unlike the move dialog, where
            // the name is read-only.
            WriteLiteral(@"BillEditParent"">取 消</el-button>
  </span>
</el-dialog>


        <el-dialog id=""BillEdit""
    :title=""formBillEdit.title""
  :visible.sync=""dialogVisibleBillEdit""
  :width=""dlgWidth""
  class=""fkw_dlg""
  :center=""true""
  :before-close=""handleCloseBillEdit"">
            <form  class=""form-horizontal"">
             <div class=""form-group""  >
                <label class=""col-sm-2 control-label""> ");
               // Localized _Name label for the rename dialog.
               Write(QuanoTec.Sys.Resources.Lang.GetString(@cultureTag, "_Name"));

            // EditDone confirms the rename. BillAdd then opens with its title taken from
            // formBillAdd.title and its visibility from dialogVisibleBillAdd.
            WriteLiteral(@"
                </label>
                <div class=""col-sm-10"">
                    <input id=""e_Name"" type=""text"" v-model=""formBillEdit.name"" class=""form-control""  />
                </div>
           </div> 
            </form>
                <span slot=""footer"" class=""dialog-footer"">
                     <el-button type=""primary""  v-on:click=""EditDone()"">确 定</el-button>
                    <el-button v-on:click=""handleCloseBillEdit"">取 消</el-button>
  </span>
</el-dialog>

  
<el-dialog id=""BillAdd""
  :title=""formBillAdd.title""
  :visible.sync=""dialogVisibleBillAdd""
  :width=""dlgWidth""
  class=""fkw_dlg""
  :before-close=""handleCloseBillAdd"">
            <form  class=""form-horizontal"">
             <div class=""form-group""  >
                <label class=""col-sm-2 control-label""> ");
               // Localized _Name label for the add dialog.
               Write(QuanoTec.Sys.Resources.Lang.GetString(@cultureTag, "_Name"));

            // AddDone confirms the add. The AiGen body switches on formAiGenStatus: 'formInput'
            // shows the form, 'finish' shows the results, and any other value shows the text of
            // formAiGenMsg. The generation type uses a native select over aiGenTypeOptions, and
            // this chunk ends partway through its option tag.
            WriteLiteral(@"
              </label>
                <div class=""col-sm-10"">
                    <input id=""a_Name"" type=""text"" v-model=""formBillAdd.name"" class=""form-control"" />
                 </div>
           </div> 
            </form>
                <span slot=""footer"" class=""dialog-footer"">
             <el-button type=""primary""  v-on:click=""AddDone()"">确 定</el-button>
            <el-button v-on:click=""handleCloseBillAdd"">取 消</el-button>
  </span>
</el-dialog>

<el-dialog id=""AiGen""
           :title=""formAiGen.title""
           :visible.sync=""dialogVisibleAiGen""
           :width=""dlgWidth""
           class=""fkw_dlg""
           :before-close=""handleCloseAiGen"">
    <div class=""ai-dialog-content"">
        <el-form v-if=""formAiGenStatus=='formInput'"" ref=""formAiGen"" :model=""formAiGen"" label-width=""120px"" class=""zm-form"">
            <el-form-item class=""form-group"" id=""fg_genType"" label=""生成类型"" prop=""genType"">
                <select v-model=""formAiGen.genType"" id='id_genType' class='zm-form-select-control frame-select'>
                    <opt");
            // The prompt field is always shown. Negative prompt, width, height and count appear
            // only when genTypeText2image is true, while the template-size select appears only
            // when it is false, so the two groups never show together.
            WriteLiteral(@"ion v-for=""item in aiGenTypeOptions""
                            :key=""item.value""
                            :label=""item.label""
                            :value=""item.value"">
                        {{item.label}}
                    </option>
                </select>
            </el-form-item>
            <el-form-item class=""form-group"" label=""提示词"" prop=""prompt"">
                <el-input v-model=""formAiGen.prompt"" id=""id_prompt"" type=""textarea"" :rows=""2"" class=""zm-form-input-control "" placeholder=""请输入提示词，必填项"" />
            </el-form-item>
            <el-form-item class=""form-group"" v-if=""genTypeText2image"" label=""反向提示词"" prop=""negativePrompt"">
                <el-input v-model=""formAiGen.negativePrompt"" id=""id_negativePrompt"" type=""text"" class=""zm-form-input-control "" placeholder=""反向提示词，可不填写"" />
            </el-form-item>
            <el-form-item class=""form-group"" v-if=""genTypeText2image"" label=""宽度"" prop=""width"">
                ");
            // The width tooltip states a range of 512 to 1440 pixels, but the input is plain text
            // and nothing in this markup enforces the range.
            WriteLiteral(@"<template slot=""label"">
                    <span>
                        宽度
                        <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                            <i class=""el-icon-question""></i>
                            <div slot=""content"">
                                <p>图像宽度像素范围为512到1440</p>
                            </div>
                        </el-tooltip>
                    </span>
                </template>
                <el-input v-model=""formAiGen.width"" id=""id_width"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"" />
            </el-form-item>
            <el-form-item class=""form-group"" v-if=""genTypeText2image"" label=""高度"" prop=""height"">
                <template slot=""label"">
                    <span>
                        高度
                        <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                            <i class=""el-icon-question""></i>
                            <div slot=""content""");
            // Same pattern for height, followed by the template-size select over
            // templateSizeOptions for the other generation type.
            WriteLiteral(@">
                                <p>图像高度像素范围为512到1440</p>
                            </div>
                        </el-tooltip>
                    </span>
                </template>
                <el-input v-model=""formAiGen.height"" id=""id_height"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"" />
            </el-form-item>
            <el-form-item class=""form-group"" v-if=""!genTypeText2image"" id=""fg_templateSize"" label=""生成尺寸"" prop=""templateSize"">
                <select v-model=""formAiGen.templateSize"" id='id_templateSize' class='zm-form-select-control frame-select'>
                    <option v-for=""item in templateSizeOptions""
                            :key=""item.value""
                            :label=""item.label""
                            :value=""item.value"">
                        {{item.label}}
                    </option>
                </select>
            </el-form-item>
            <el-form-item class=""form-group"" v-if=""genTypeText2image"" ");
            // The count tooltip states one to four images, again not enforced here. In the finish
            // state with text-to-image, there is one tab for each entry in aiImageResults,
            // labelled with a zero-based index, so three results give tabs numbered 0, 1 and 2.
            WriteLiteral(@"label=""图片数量"" prop=""count"">
                <template slot=""label"">
                    <span>
                        图片数量
                        <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                            <i class=""el-icon-question""></i>
                            <div slot=""content"">
                                <p>一次生成的图片数量，一个到四个</p>
                            </div>
                        </el-tooltip>
                    </span>
                </template>
                <el-input v-model=""formAiGen.count"" id=""id_count"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"" />
            </el-form-item>
        </el-form>
        <div v-else-if=""formAiGenStatus=='finish'"" class=""ai-dialog-content-item"">
            <el-tabs v-if=""genTypeText2image"" class=""ai-dialog-content-img-list"">
                <el-tab-pane v-for=""(item, index) in aiImageResults"" :key=""index"" :label=""'图片'+index"" class=""ai-dialog-content-img-item"">
                  ");
            // Each tab shows its image with a preview list holding only its own url, plus the
            // actual_prompt text. For the other generation type, a single video player shows
            // aiVideoUrl. The footer mirrors the three body states; in 'formInput' it offers
            // doAiGen and cancel.
            WriteLiteral(@"  <el-image :src=""item.url"" :preview-src-list=""[item.url]"" :alt=""item.actual_prompt"" class=""ai-dialog-content-img-item-img""></el-image>
                    <span class=""ai-dialog-content-img-item-txt"">{{item.actual_prompt}}</span>
                </el-tab-pane>
            </el-tabs>
            <div v-else class=""ai-dialog-content-video-box"">
                <video :src=""aiVideoUrl"" controls class=""ai-dialog-content-video""></video>
            </div>
        </div>
        <div v-else class=""ai-dialog-content-item"">
            <span class=""ai-dialog-content-item-msg"">{{formAiGenMsg}}</span>
        </div>
    </div>
    <div slot=""footer"" class=""dialog-footer"">
        <div v-if=""formAiGenStatus=='formInput'"" class=""ai-dialog-footer"">
            <el-button type=""primary"" v-on:click=""doAiGen()"">生 成</el-button>
            <el-button v-on:click=""handleCloseAiGen"">取 消</el-button>
        </div>
        <div v-else-if=""formAiGenStatus=='finish'"" class=""ai-dialog-footer"">
            <el-butto");
            // In 'finish' the footer offers AiGenDone, doAiBack and cancel, and in any other
            // status only cancel, so a request still in progress can only be dismissed. The style
            // block that follows applies only to the AI dialog classes.
            WriteLiteral(@"n type=""primary"" v-on:click=""AiGenDone()"">确 定</el-button>
            <el-button type=""primary"" v-on:click=""doAiBack()"">返 回</el-button>
            <el-button v-on:click=""handleCloseAiGen"">取 消</el-button>
        </div>
        <div v-else class=""ai-dialog-footer"">
            <el-button v-on:click=""handleCloseAiGen"">取 消</el-button>
        </div>
    </div>
</el-dialog>

<style type=""text/css"">
    .ai-dialog-content-item{
        display: flex;
        flex-direction: column;
        align-items: center;
    }

    .ai-dialog-content-item-msg{
        margin-top: 20px;
        color:#666666;
        font-weight:bold;
        font-size:24px;
        text-align:center;
    }
    .ai-dialog-content-video-box{
        display: flex;
        flex-direction: column;
        align-items: center;
    }

    .ai-dialog-content-video{
        width:100%;
    }
    .ai-dialog-content-img-item{
        display:flex;
        flex-direction:column;
        align-items:center;
    }

");
            // Generated images are drawn at 60 percent of the tab's width and height, and the
            // prompt text is shown below them in small grey type.
            WriteLiteral(@"    .ai-dialog-content-img-item-img{
         margin-bottom:10px;
         width:60%;
         height:60%;
    }
    .ai-dialog-content-img-item-txt{
        color:#666666;
        font-size:12px;
    }

</style>

");
        }
        /// <summary>
        /// The constructor does nothing; everything the page depends on is read from ViewData when
        /// ExecuteAsync runs.
        /// </summary>
        public Shared_ResourceHtml()
        {
        }
    }
}
