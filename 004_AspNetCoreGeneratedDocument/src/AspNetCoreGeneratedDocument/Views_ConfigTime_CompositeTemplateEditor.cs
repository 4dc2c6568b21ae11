/*
 * Renders a popup editor page for a composite template's settings as Element UI selects inside a
 * Vue app, mostly as fixed markup and script. ExecuteAsync reads the popup id and a type string
 * from ViewData and writes them into the script as globals. The script loads earlier settings from
 * the parent window's `_compositeTemplateContent` if present, and otherwise starts from defaults.
 * Computed properties then pick which fields show, their labels and their options from
 * `formData.cttype`. The parent window drives the page through `frameReady` on load and the
 * `saveIsOk`/`customIsOk` hooks, which send the serialized settings back through
 * `frameReturnData`.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    
    /// <summary>
    /// Class to produce the strongly typed view of /Views/ConfigTime/CompositeTemplateEditor.cshtml
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/ConfigTime/CompositeTemplateEditor.cshtml")]
    [System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute()]
    internal sealed class Views_ConfigTime_CompositeTemplateEditor : Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #line hidden
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole page into the response in one pass, as literal markup with three values
        /// spliced in. The WriteLiteral and Write calls append to one output stream in call order.
        /// That is why a literal may end mid-word (such as "v-" followed by "model"), and why the
        /// calls must not be reordered or split differently.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // Leading newline before the markup, written before any of the view's own statements
            // run.
            WriteLiteral("\r\n");
            
            #line 3 "code/WebStart/Views/ConfigTime/CompositeTemplateEditor.cshtml"
  
    // Relative layout path, resolved from this view's folder, so the editor renders inside the
    // shared design-management layout.
    Layout = "../Shared/_DesignManageLayout.cshtml";
    // Read with `as string`, so a missing or non-string entry gives null rather than an exception;
    // neither this nor MainDomain is written into the markup below.
    var CultureTag = ViewData["CultureTag"] as string;
    var MainDomain = ViewData["MainDomain"] as string;
    // May be null; the later Write of a null string outputs nothing, which leaves the script's
    // `ctype` as an empty string literal.
    var ctype = ViewData["ctype"] as string;
    // Unboxing cast: a missing entry throws NullReferenceException and any value that is not a
    // boxed int throws InvalidCastException, so the caller must always put an int under "popupID".
    int popupID = (int)ViewData["popupID"];
    // ViewData is shared with the layout for this render, so the flag set here is visible to the
    // layout and to anything it renders afterwards.
    ViewData["IsServer"] = true;

#line default
#line hidden
            // Start of the form whose controls bind to `formData`. Every select uses the same
            // option pattern: key and value come from `sno` and the visible text from `alias`, so
            // `formData` always stores the `sno`, never the label. `cttype` drives nearly every
            // computed property below; `subtype` takes its options from the computed
            // `subtypeList`, so both the list and its labels change with the selected type.
            WriteLiteral(@"
<div id=""app"" class=""popupTabBody"">
    <el-form ref=""formData"" :model=""formData"" label-width=""120px"" class=""zm-form dlg-content"">
        <el-form-item class=""form-group"" label=""模板类型"" prop=""cttype"">
            <el-select v-model=""formData.cttype"" id='id_cttype' class='zm-form-select-control'>
                <el-option v-for=""item in cttypeItemList""
                           :key=""item.sno""
                           :label=""item.alias""
                           :value=""item.sno"">
                </el-option>
            </el-select>
        </el-form-item>
        <el-form-item class=""form-group"" label=""子类型"" prop=""subtype"">
            <el-select v-model=""formData.subtype"" id='id_subtype' class='zm-form-select-control'>
                <el-option v-for=""item in subtypeList""
                           :key=""item.sno""
                           :label=""item.alias""
                           :value=""item.sno"">
                </el-option>
            </el-select>
        </el-form-item>");
            // The parent-background select shows for every type. `mutitype` is hidden only when
            // `mutitypeShow` is false, and its value feeds `mcountShow` and `paramOneShow`.
            // `v-show` only hides a field, so a hidden select keeps its value in `formData` and
            // that value is still saved.
            WriteLiteral(@"

        <el-form-item class=""form-group"" label=""父容器背景"" prop=""pbg"">
            <el-select v-model=""formData.pbg"" id='id_pbg' class='zm-form-select-control'>
                <el-option v-for=""item in pbgList""
                           :key=""item.sno""
                           :label=""item.alias""
                           :value=""item.sno"">
                </el-option>
            </el-select>
        </el-form-item>

        <el-form-item class=""form-group"" v-show=""mutitypeShow"" label=""多条"" prop=""mutitype"">
            <el-select v-model=""formData.mutitype"" id='id_mutitype' class='zm-form-select-control'>
                <el-option v-for=""item in mutitypeItemList""
                           :key=""item.sno""
                           :label=""item.alias""
                           :value=""item.sno"">
                </el-option>
            </el-select>
        </el-form-item>
        <el-form-item class=""form-group"" v-show=""mcountShow"" label=""数量"" prop=""mcount"">
            <el-select v-");
            // The count select lists 1 to 16 items, or 1 to 4 for `indexCard`, from `mcountList`.
            // The paramOne to paramFive slots are generic: each has a computed Show, Label and
            // List, so one slot means different settings for different template types.
            WriteLiteral(@"model=""formData.mcount"" id='id_mcount' class='zm-form-select-control'>
                <el-option v-for=""item in mcountList""
                           :key=""item.sno""
                           :label=""item.alias""
                           :value=""item.sno"">
                </el-option>
            </el-select>
        </el-form-item>

        <el-form-item v-show=""paramOneShow"" class=""form-group"" :label=""paramOneLabel"" prop=""paramOne"">
            <el-select v-model=""formData.paramOne"" id='id_paramOne' class='zm-form-select-control'>
                <el-option v-for=""item in paramOneList""
                           :key=""item.sno""
                           :label=""item.alias""
                           :value=""item.sno"">
                </el-option>
            </el-select>
        </el-form-item>


        <el-form-item v-show=""paramTwoShow"" class=""form-group"" :label=""paramTwoLabel"" prop=""paramTwo"">
            <el-select v-model=""formData.paramTwo"" id='id_paramTwo' class='zm-form-se");
            // paramTwo is visible for `smallIconText` and `bannerTitle`; paramThree starts here
            // with the same visibility rule.
            WriteLiteral(@"lect-control'>
                <el-option v-for=""item in paramTwoList""
                           :key=""item.sno""
                           :label=""item.alias""
                           :value=""item.sno"">
                </el-option>
            </el-select>
        </el-form-item>

        <el-form-item v-show=""paramThreeShow"" class=""form-group"" :label=""paramThreeLabel"" prop=""paramThree"">
            <el-select v-model=""formData.paramThree"" id='id_paramThree' class='zm-form-select-control'>
                <el-option v-for=""item in paramThreeList""
                           :key=""item.sno""
                           :label=""item.alias""
                           :value=""item.sno"">
                </el-option>
            </el-select>
        </el-form-item>


        <el-form-item v-show=""paramFourShow"" class=""form-group"" :label=""paramFourLabel"" prop=""paramFour"">
            <el-select v-model=""formData.paramFour"" id='id_paramFour' class='zm-form-select-control'>
                <el-o");
            // paramFour and paramFive appear only for `bannerTitle`. The `pcmg` margin select
            // begins here; `isMgShow` keeps it visible for every type.
            WriteLiteral(@"ption v-for=""item in paramFourList""
                           :key=""item.sno""
                           :label=""item.alias""
                           :value=""item.sno"">
                </el-option>
            </el-select>
        </el-form-item>


        <el-form-item v-show=""paramFiveShow"" class=""form-group"" :label=""paramFiveLabel"" prop=""paramFive"">
            <el-select v-model=""formData.paramFive"" id='id_paramFive' class='zm-form-select-control'>
                <el-option v-for=""item in paramFiveList""
                           :key=""item.sno""
                           :label=""item.alias""
                           :value=""item.sno"">
                </el-option>
            </el-select>
        </el-form-item>


        <el-form-item v-show=""isMgShow"" class=""form-group"" label=""电脑端留白"" prop=""pcmg"">
            <el-select v-model=""formData.pcmg"" id='id_pcmg' class='zm-form-select-control'>
                <el-option v-for=""item in pcmgList""
                           :key=""item.");
            // The mobile margin select needs both `isMgShow` and `isMgMbShow`, so it hides for
            // `avatarBlock` while the PC margin stays. The `outmg` select stores the numeric `sno`
            // 0, 1 or 2 from `outmgList`.
            WriteLiteral(@"sno""
                           :label=""item.alias""
                           :value=""item.sno"">
                </el-option>
            </el-select>
        </el-form-item>

        <el-form-item v-show=""isMgShow&&isMgMbShow"" class=""form-group"" label=""移动端留白"" prop=""mobimg"">
            <el-select v-model=""formData.mobimg"" id='id_mobimg' class='zm-form-select-control'>
                <el-option v-for=""item in mobimgList""
                           :key=""item.sno""
                           :label=""item.alias""
                           :value=""item.sno"">
                </el-option>
            </el-select>
        </el-form-item>

        <el-form-item v-show=""isMgShow"" class=""form-group"" label=""留白方式"" prop=""outmg"">
            <el-select v-model=""formData.outmg"" id='id_outmgg' class='zm-form-select-control'>
                <el-option v-for=""item in outmgList""
                           :key=""item.sno""
                           :label=""item.alias""
                           :value=""i");
            // The `smg` select hides only for `avatarBlock`. The last select writes
            // `formData.runAt` with "c" or "s" and shows only for `smallIconText` and
            // `bannerTitle`.
            WriteLiteral(@"tem.sno"">
                </el-option>
            </el-select>
        </el-form-item>


        <el-form-item v-show=""isSmgShow"" class=""form-group"" label=""子外边距"" prop=""smg"">
            <el-select v-model=""formData.smg"" id='id_smg' class='zm-form-select-control'>
                <el-option v-for=""item in smgList""
                           :key=""item.sno""
                           :label=""item.alias""
                           :value=""item.sno"">
                </el-option>
            </el-select>
        </el-form-item>


        <el-form-item v-show=""runAtShow"" class=""form-group"" label=""渲染"" prop=""outmg"">
            <el-select v-model=""formData.runAt"" id='id_runAt' class='zm-form-select-control'>
                <el-option v-for=""item in runAtList""
                           :key=""item.sno""
                           :label=""item.alias""
                           :value=""item.sno"">
                </el-option>
            </el-select>
        </el-form-item>
    </el-form>

</");
            // Closes the markup and opens the script. `popupID` is written without quotes, so it
            // becomes a JavaScript number; the C# int cast above keeps it numeric.
            WriteLiteral("div>\r\n<script type=\'text/javascript\'>\r\n    var popupID=");
            
            #line 141 "code/WebStart/Views/ConfigTime/CompositeTemplateEditor.cshtml"
             // Write HTML-encodes its argument; for an int that is just its digits.
             Write(popupID);

#line default
#line hidden
            // Ends the number statement and opens a double-quoted string literal that the next
            // Write fills.
            WriteLiteral(";\r\n    var ctype = \"");
            
            #line 142 "code/WebStart/Views/ConfigTime/CompositeTemplateEditor.cshtml"
            // HTML-encoded by Write, so the string lands in the script in its encoded form, and
            // null becomes "".
            Write(ctype);

#line default
#line hidden
            // Loads settings from the parent window. If `_compositeTemplateContent` is truthy and
            // has a "}" after its first character, it is parsed and replaces the defaults as a
            // whole, with `isModify` set true; empty, undefined or brace-free input keeps the
            // defaults. Keys missing from the stored JSON are not filled in from the defaults.
            // Malformed JSON makes JSON.parse throw, which stops the script before the Vue app
            // exists. The Vue instance then mounts on `#app` with this object as `formData`.
            WriteLiteral("\";\r\n    var srcJsonContent = window.parent._compositeTemplateContent;\r\n    co" +
"nsole.log(srcJsonContent);\r\n    var isModify = false;\r\n    var formDa" +
"ta = {\r\n        cttype: \"layoutContainer\",\r\n        subtype: \"default\"" +
",\r\n        pbg: \"default\",\r\n        mutitype: \"muti\",\r\n        pcmg:1" +
"0,\r\n        mobimg:10,\r\n        outmg:0,\r\n        mcount:4,\r\n        sm" +
"g: 10,\r\n        paramOne:\"default\",\r\n        paramTwo: \"default\",\r\n     " +
"   paramThree: \"default\",\r\n        paramFour: \"default\",\r\n        para" +
"mFive: \"default\",\r\n        runAt: \"c\"\r\n    };\r\n    if (srcJsonContent && " +
"srcJsonContent.indexOf(\"}\") > 0) {\r\n        isModify = true;\r\n        fo" +
"rmData = JSON.parse(srcJsonContent);\r\n    }\r\n    console.log(isModify);" +
"\r\n    console.log(formData);\r\n   var vueApp = new Vue({\r\n        el: " +
"\"#app\",\r\n        data: {\r\n            popupID:popupID,\r\n            isMod" +
"ify: isModify,\r\n            formData: formData,\r\n            srcJsonCon" +
"tent: srcJsonContent,\r\n            ctype: ctype,\r\n            cttypeItemL" +
"ist:[\r\n                {");
            // The seven template types, whose `sno` values are the strings the computed properties
            // compare `cttype` against. `mutitypeItemList` holds the two keys "muti" and "one";
            // only "muti" turns on the count field and, for layoutContainer/bannerTitle, paramOne.
            WriteLiteral(@"
                    sno: ""layoutContainer"",
                    alias: ""布局容器"",
                },
                {
                    sno: ""indexCard"",
                    alias: ""指标卡"",
                 },
                {
                    sno: ""iconTextBtn"",
                    alias: ""图文按钮"",
                },
                {
                    sno: ""articleCate"",
                    alias: ""文档分类"",
                },
                {
                    sno: ""avatarBlock"",
                    alias: ""头像展示块"",
                },
                {
                    sno: ""smallIconText"",
                    alias: ""小图文"",
                },
                {
                    sno: ""bannerTitle"",
                    alias: ""标题卡片"",
                }
            ],
            mutitypeItemList: [
                {
                    sno: ""muti"",
                    alias: ""多条"",
                },
                {
                    sno: ""one"",
                   ");
            // The `outmg` and `runAt` option lists are static, unlike the type-dependent lists
            // further down. `isSmgShow` is the first computed property. Like the rest, it reads
            // `this.formData.cttype`, so Vue re-evaluates it whenever the type select changes.
            WriteLiteral(@" alias: ""单条"",
                }
            ],
            outmgList: [
                {
                    sno: 0,
                    alias: ""外边距"",
                },
                {
                    sno: 1,
                    alias: ""内边距"",
                },
                {
                    sno: 2,
                    alias: ""外部已经留白"",
                }
            ], runAtList: [
                {
                    sno: ""c"",
                    alias: ""客户端"",
                },
                {
                    sno: ""s"",
                    alias: ""服务端"",
                }
            ]

        }, 
       computed: {
            isSmgShow: function () {
                var that = this;
                var cttype = that.formData.cttype;
                if (cttype == ""avatarBlock"") {
                    return false;
                }
                return true;
            },
           runAtShow: function () {
               var that = this;
      ");
            // `runAtShow` is true for `smallIconText` and `bannerTitle`, and false for every other
            // type. `isMgShow` returns true for every type. `isMgMbShow` hides only the mobile
            // margin, and only for `avatarBlock`. `smgList` starts by pushing the multiples of 5
            // so that they head the dropdown.
            WriteLiteral(@"         var cttype = that.formData.cttype;
               if (cttype == ""smallIconText"" || cttype == ""bannerTitle"") {
                   return true;
               }
               return false;
           },
           isMgShow: function () {
               var that = this;
               var cttype = that.formData.cttype;
               return true;
           },
            isMgMbShow: function () {
                var that = this;
                var cttype = that.formData.cttype;
                if (cttype == ""avatarBlock"") {
                    return false;
                }
                return true;
            },
            smgList: function () {
                var that = this;
                var items = [];
                items.push({
                    sno: 5,
                    alias: ""5qpx"",
                });
                items.push({
                    sno: 10,
                    alias: ""10qpx"",
                });
                items.push({
   ");
            // Continues the fixed multiples of 5, from 15 up to 75.
            WriteLiteral(@"                 sno: 15,
                    alias: ""15qpx"",
                });
                items.push({
                    sno: 20,
                    alias: ""20qpx"",
                });
                items.push({
                    sno: 25,
                    alias: ""25qpx"",
                });
                items.push({
                    sno: 30,
                    alias: ""30qpx"",
                });
                items.push({
                    sno: 35,
                    alias: ""35qpx"",
                });
                items.push({
                    sno: 40,
                    alias: ""40qpx"",
                });
                items.push({
                    sno: 45,
                    alias: ""45qpx"",
                });
                items.push({
                    sno: 50,
                    alias: ""50qpx"",
                });
                items.push({
                    sno: 55,
                    alias: ""55qpx"",
                ");
            // The loop adds every value from 1 to 75 that is not a multiple of 5. Skipping `index
            // % 5 == 0` keeps the list free of duplicates: 15 multiples plus 60 others make
            // exactly 75 options. `pcmgList` and `mobimgList` share `getMgList`, and only the
            // `isPc` flag differs.
            WriteLiteral(@"});
                items.push({
                    sno: 60,
                    alias: ""60qpx"",
                });
                items.push({
                    sno: 65,
                    alias: ""65qpx"",
                });
                items.push({
                    sno: 70,
                    alias: ""70qpx"",
                });
                items.push({
                    sno: 75,
                    alias: ""75qpx"",
                });
                for (var index = 1; index <= 75; index++) {
                    if (index %5==0) {
                        continue;
                    }
                    items.push({
                        sno: index,
                        alias: """" + index + ""qpx"",
                    });
                }
                return items;
            },
           pcmgList: function () {
               var that = this;
               return that.getMgList(true);
           },
           mobimgList: function () {
       ");
            // `mcountList` builds options 1..maxCount with the number as both key and label;
            // `indexCard` caps it at 4, every other type at 16. A count picked above 4 under
            // another type stays in `formData` after switching to `indexCard`, even though no
            // option shows it. `mutitypeShow` is false only for `avatarBlock`.
            WriteLiteral(@"        var that = this;
               return that.getMgList(false);
           },
           mcountList: function () {
               var that = this;
               var items = [];
               var maxCount = 16;
                var cttype = that.formData.cttype;
                if (cttype == ""indexCard"") {
                    maxCount = 4;
                }
               for (var index = 1; index <= maxCount; index++) {
                   items.push({
                       sno: index,
                       alias: """" + index + """",
                   });
               }
               return items;
           },
            mutitypeShow: function () {
                var that = this;
                var cttype = that.formData.cttype;
                if (cttype == ""avatarBlock"") {
                    return false;
                }
                return true;
            },
            mcountShow: function () {
                var that = this;
                var cttype = that.f");
            // `mcountShow` returns false outright for layoutContainer, bannerTitle and
            // avatarBlock; for the other types it follows `mutitype`. Example: iconTextBtn with
            // "muti" shows the count, and with "one" hides it. `paramOneShow` is true for
            // smallIconText and indexCard; for layoutContainer and bannerTitle it is true only
            // when `mutitype` is "muti".
            WriteLiteral(@"ormData.cttype;
                if (cttype == ""layoutContainer"" || cttype == ""bannerTitle"") {
                     return false;
                }
                else if (cttype == ""avatarBlock"") {
                    return false;
                }
                var mutitype = that.formData.mutitype;
                return mutitype=='muti';
            },
           paramOneShow: function () {
               var that = this;
               var cttype = that.formData.cttype;
               if (cttype == ""smallIconText"") {
                   return true;
               }
               else if (cttype == ""layoutContainer"" || cttype == ""bannerTitle"") {
                   var mutitype = that.formData.mutitype;
                   return mutitype == 'muti';
               }
                else if (cttype == ""indexCard"") {
                    return true;
                }
               return false;
           },
           paramTwoShow: function () {
               var that = this;");
            // paramTwo and paramThree share one rule: shown for `smallIconText` or `bannerTitle`.
            // paramFour and paramFive show for `bannerTitle` alone, so articleCate, avatarBlock
            // and iconTextBtn show no param slots at all.
            WriteLiteral(@"
               var cttype = that.formData.cttype;
               if (cttype == ""smallIconText"") {
                   return true;
               }
                else if (cttype == ""bannerTitle"") {
                    return true;
                }
               return false;
           },
           paramThreeShow: function () {
               var that = this;
               var cttype = that.formData.cttype;
               if (cttype == ""smallIconText"") {
                   return true;
               }
               else if (cttype == ""bannerTitle"") {
                   return true;
               }
               return false;
           },
            paramFourShow: function () {
                var that = this;
                var cttype = that.formData.cttype;
                if (cttype == ""bannerTitle"") {
                    return true;
                }
                return false;
            },
            paramFiveShow: function () {
                var that = th");
            // The label functions follow the same type branches as the matching Show functions.
            // Any type not matched falls back to a generic numbered label, which only appears
            // while the slot itself is hidden.
            WriteLiteral(@"is;
                var cttype = that.formData.cttype;
                 if (cttype == ""bannerTitle"") {
                    return true;
                }
                return false;
            },
           paramOneLabel: function () {
               var that = this;
               var cttype = that.formData.cttype;
               if (cttype == ""smallIconText"") {
                   return ""元素对齐"";
               }
               else if (cttype == ""layoutContainer"" || cttype == ""bannerTitle"") {
                   return ""布局方式"";
               }
                else if (cttype == ""indexCard"") {
                    return ""移动端"";
                }
               return ""参数1"";
           },
           paramTwoLabel: function () {
               var that = this;
               var cttype = that.formData.cttype;
               if (cttype == ""smallIconText"") {
                   return ""图标/图片"";
               }
                else if (cttype == ""bannerTitle"") {
                    retu");
            // paramThree to paramFive labels; each returns its generic fallback for every type
            // except the ones listed.
            WriteLiteral(@"rn ""标题栏左侧"";
                }
               return ""参数2"";
           },
           paramThreeLabel: function () {
               var that = this;
               var cttype = that.formData.cttype;
               if (cttype == ""smallIconText"") {
                   return ""图大小"";
               }
                else if (cttype == ""bannerTitle"") {
                    return ""标题栏右侧"";
                }
               return ""参数3"";
           },
            paramFourLabel: function () {
                var that = this;
                var cttype = that.formData.cttype;
                if (cttype == ""bannerTitle"") {
                    return ""边框"";
                }
                return ""参数4"";
            },
            paramFiveLabel: function () {
                var that = this;
                var cttype = that.formData.cttype;
                if (cttype == ""bannerTitle"") {
                    return ""圆角"";
                }
                return ""参数5"";
            },
           ");
            // Each param list always begins with the key "default", so the initial `formData`
            // value "default" always matches the first option; only its label changes with the
            // type. For layoutContainer and bannerTitle, `pushMutiLayOut` appends 23 layout keys
            // into this array, giving 24 options. smallIconText adds "left" and indexCard adds
            // "two".
            WriteLiteral(@"paramOneList: function () {
               var that = this;
               var cttype = that.formData.cttype;
               var items = [];
               var defaultAlias = ""默认"";
               if (cttype == ""smallIconText"") {
                   defaultAlias = ""居中对齐"";
               }
                else if (cttype == ""indexCard"") {
                    defaultAlias = ""每行一个"";
                }
               items.push({
                   sno: ""default"",
                   alias: defaultAlias,
               });
               if (cttype == ""smallIconText"") {
                   items.push({
                       sno: ""left"",
                       alias: ""左对齐"",
                   });
               }
               else if (cttype == ""layoutContainer"" || cttype == ""bannerTitle"") {
                   that.pushMutiLayOut(items);
               }
                else if (cttype == ""indexCard"") {
                    items.push({
                        sno: ""two"",
                  ");
            // paramTwoList gives two options for smallIconText ("default", "image") and for
            // bannerTitle ("default", "icon"); every other type gets "default" only.
            WriteLiteral(@"      alias: ""每行两个"",
                    });
                }
               return items;
           },
           paramTwoList: function () {
               var that = this;
               var cttype = that.formData.cttype;
               var items = [];
               var defaultAlias = ""默认"";
               if (cttype == ""smallIconText"") {
                   defaultAlias = ""图标"";
               }
                else if (cttype == ""bannerTitle"") {
                    defaultAlias = ""默认无""
                }
               items.push({
                   sno: ""default"",
                   alias: defaultAlias,
               });
               if (cttype == ""smallIconText"") {

                   items.push({
                       sno: ""image"",
                       alias: ""图片"",
                   });
               }
                else if (cttype == ""bannerTitle"") {

                    items.push({
                        sno: ""icon"",
                        alias: ""显示图标"",
");
            // paramThreeList adds "small" and "big" for smallIconText, and "alink", "icon" and
            // "text" for bannerTitle. The "icon" key also appears in paramTwoList but is stored in
            // a separate field.
            WriteLiteral(@"                    });
                }
               return items;
           },
           paramThreeList: function () {
               var that = this;
               var cttype = that.formData.cttype;
               var items = [];
               var defaultAlias = ""默认"";
               if (cttype == ""bannerTitle"") {
                   defaultAlias = ""默认无""
               }
               items.push({
                   sno: ""default"",
                   alias: defaultAlias,
               });
               if (cttype == ""smallIconText"") {
                   items.push({
                       sno: ""small"",
                       alias: ""小图"",
                   });
                   items.push({
                       sno: ""big"",
                       alias: ""大图"",
                   });
               }
               else if (cttype == ""bannerTitle"") {
                   items.push({
                       sno: ""alink"",
                       alias: ""链接"",
               ");
            // paramFourList for bannerTitle has "default" plus "noborder"; every other type gets
            // only "default".
            WriteLiteral(@"    });
                   items.push({
                       sno: ""icon"",
                       alias: ""图标"",
                   });
                   items.push({
                       sno: ""text"",
                       alias: ""文字"",
                   });
               }
               return items;
           },
            paramFourList: function () {
                var that = this;
                var cttype = that.formData.cttype;
                var items = [];
                var defaultAlias = ""默认"";
                if (cttype == ""bannerTitle"") {
                    defaultAlias = ""有边框""
                }
                items.push({
                    sno: ""default"",
                    alias: defaultAlias,
                });
               if (cttype == ""bannerTitle"") {
                    items.push({
                        sno: ""noborder"",
                        alias: ""无边框"",
                    });
                }
                return items;
           ");
            // paramFiveList adds "radius" only for bannerTitle. `subtypeList` begins with the same
            // pattern: "default" first, with a type-specific label.
            WriteLiteral(@" },
            paramFiveList: function () {
                var that = this;
                var cttype = that.formData.cttype;
                var items = [];
                var defaultAlias = ""默认"";
                if (cttype == ""bannerTitle"") {
                    defaultAlias = ""默认无""
                }
                items.push({
                    sno: ""default"",
                    alias: defaultAlias,
                });
                if (cttype == ""bannerTitle"") {
                    items.push({
                        sno: ""radius"",
                        alias: ""有圆角"",
                    });
                }
                return items;
            },
           subtypeList: function () {
               var that = this;
               var items = [];
               var cttype = that.formData.cttype;
               //iconTextBtn
               var defaultAlias = ""默认"";
               if (cttype == ""iconTextBtn"") {
                   defaultAlias = ""上图下文"";
         ");
            // Second subtype option per type: "single" for indexCard, "avatarIsIcon" for
            // avatarBlock, "leftIconRightText" for iconTextBtn, "subHorizontal" for
            // layoutContainer/bannerTitle. articleCate and smallIconText get "default" alone.
            WriteLiteral(@"      }
               else if (cttype == ""layoutContainer"" || cttype == ""bannerTitle"") {
                   defaultAlias = ""子元素垂直"";
               }

               items.push({
                   sno: ""default"",
                   alias: defaultAlias,
               });
               if (cttype == ""indexCard"") {
                   items.push({
                       sno: ""single"",
                       alias: ""简洁"",
                   });
               }
                else if (cttype == ""avatarBlock"") {
                    items.push({
                        sno: ""avatarIsIcon"",
                        alias: ""头像使用图标"",
                    });
                }
               else if (cttype == ""iconTextBtn"") {
                   items.push({
                       sno: ""leftIconRightText"",
                       alias: ""左图右文"",
                   });
               }
               else if (cttype == ""layoutContainer"" || cttype == ""bannerTitle"") {
                   items.pus");
            // `pbgList` gives the same two keys, "default" and "nowhite", for every type.
            // `pushMutiLayOut` changes the array it is given and returns nothing, so the caller
            // must pass the list it is building.
            WriteLiteral(@"h({
                       sno: ""subHorizontal"",
                       alias: ""子元素水平"",
                   });
               }
       

               return items;
           }

            ,
           pbgList: function () {
               var that = this;
               var items = [];
               var cttype = that.formData.cttype;
               var defaultAlias = ""白色背景"";
               items.push({
                   sno: ""default"",
                   alias: defaultAlias,
               });
               items.push({
                    sno: ""nowhite"",
                   alias: ""非白色背景"",
               });
               return items;
           }
       },
        methods: {
            pushMutiLayOut: function (items) {
                var that = this;
                items.push({
                    sno: ""p2m2"",
                    alias: ""水平两列移动垂直两行"",
                });
                items.push({
                    sno: ""p2"",
                    alias: ""水平两");
            // Continues the layout keys; push order is the order shown in the dropdown.
            WriteLiteral(@"列"",
                });
                items.push({
                    sno: ""p3m3"",
                    alias: ""水平三列移动垂直三行"",
                });
                items.push({
                    sno: ""p3"",
                    alias: ""水平三列"",
                });
                items.push({
                    sno: ""p3m2f"",
                    alias: ""水平三列首列二倍移动垂直两行"",
                });
                items.push({
                    sno: ""p3f"",
                    alias: ""水平三列首列二倍"",
                });
                items.push({
                    sno: ""p3m2l"",
                    alias: ""水平三列尾列二倍移动垂直两行"",
                });
                items.push({
                    sno: ""p3l"",
                    alias: ""水平三列尾列二倍"",
                });
                items.push({
                    sno: ""p4m4"",
                    alias: ""水平四列移动垂直四行"",
                });
                items.push({
                    sno: ""p4"",
                    alias: ""水平四列"",
               ");
            // More layout keys. The stored value is the short `sno` string, such as "p6m3", never
            // the label.
            WriteLiteral(@" });
                items.push({
                    sno: ""p4m2"",
                    alias: ""水平四列移动垂直两行"",
                });
                items.push({
                    sno: ""p5m5"",
                    alias: ""水平五列移动垂直五行"",
                });
                items.push({
                    sno: ""p5"",
                    alias: ""水平五列"",
                });
                items.push({
                    sno: ""p6m6"",
                    alias: ""水平六列移动垂直六行"",
                });
                items.push({
                    sno: ""p6"",
                    alias: ""水平六列"",
                });
                items.push({
                    sno: ""p6m2"",
                    alias: ""水平六列移动垂直两行"",
                });
                items.push({
                    sno: ""p6m3"",
                    alias: ""水平六列移动垂直三行"",
                });
                items.push({
                    sno: ""p7m7"",
                    alias: ""水平七列移动垂直七行"",
                });
                it");
            // Last layout keys, ending at "p8m4". `getMgList` then puts 0 and 10 at the top of the
            // margin list, plus 75 for PC, so common values come first.
            WriteLiteral(@"ems.push({
                    sno: ""p7"",
                    alias: ""水平七列"",
                });
                items.push({
                    sno: ""p8m8"",
                    alias: ""水平八列移动垂直八行"",
                });
                items.push({
                    sno: ""p8"",
                    alias: ""水平八列"",
                });
                items.push({
                    sno: ""p8m2"",
                    alias: ""水平八列移动垂直两行"",
                });
                items.push({
                    sno: ""p8m4"",
                    alias: ""水平八列移动垂直四行"",
                });

            },
            getMgList: function (isPc) {
                var that = this;
                var items = [];
                items.push({
                    sno: 0,
                    alias: ""不留白0qpx"",
                });
                items.push({
                    sno: 10,
                    alias: ""默认留白10qpx"",
                });
                if (isPc) {
                    items.");
            // The loop skips 10, and for PC also 75, because those values were already pushed
            // above; the list therefore never repeats a key. Mobile: 0, 10, then 1..75 without 10,
            // making 76 options. PC: 0, 10, 75, then 1..74 without 10, making 76, plus 80..150 in
            // steps of 5 (15 more), making 91. `save` starts here.
            WriteLiteral(@"push({
                        sno: 75,
                        alias: ""标准留白75qpx"",
                    });
                }
                for (var index = 1; index <= 75; index++) {
                    if (index == 10) { 
                        continue;
                    }
                    if (isPc&&index == 75) {
                        continue;
                    }
                    items.push({
                        sno: index,
                        alias: """" + index + ""qpx"",
                    });
                }
                if (isPc) {
                    for (var sindex = 80; sindex <= 150; sindex=sindex+5) {
                        items.push({
                            sno: sindex,
                            alias: """" + sindex + ""qpx"",
                        });
                    }
                }
                return items;
            },
            save: function (stype) {
                var that=this;
                    var obj = t");
            // `save` serializes all of `formData`, including values of hidden fields, into
            // `content` and hands `{result, stype, content}` to the parent's `frameReturnData`,
            // keyed by `popupID`. The parent calls `saveIsOk` or `customIsOk`, which tag the
            // result as "ok" or "gen". Once the DOM is ready, jQuery reports this window to the
            // parent through `frameReady`, so the parent can call these hooks.
            WriteLiteral(@"hat.formData;
                 var rdata={
                        result:""ok"",
                        stype:stype,
                        content: JSON.stringify(obj)
                 };
                  window.parent.frameReturnData(that.popupID, rdata);
                  return true;
            }
        }
   });

  window.saveIsOk = function () {
      return vueApp.save(""ok"");
 }

    window.customIsOk = function () {
        return vueApp.save(""gen"");
    }

  $(document).ready(function(){
         window.parent.frameReady(popupID, window);
    });
  
</script>
");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Set by the framework when the page is activated, before ExecuteAsync runs, like the
        /// other injected properties below.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        /// <summary>
        /// Injected URL helper for building links from page code.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        /// <summary>
        /// Injected helper for invoking view components from this page.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        /// <summary>
        /// Injected helper for serializing values to JSON inside the page.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// Injected HTML helper, typed to this page's dynamic model.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
