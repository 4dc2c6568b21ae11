/*
 * Emits a style block and a script that add an icon picker and a class-style picker to a host Vue
 * page that edits an operation's settings. CommonOperateExtendVueData seeds the picker data
 * fields. CommonOperateManageVue attaches computed properties and methods to an options object
 * whose computed and methods members must already exist, and the host supplies formData,
 * plAllOperateGroupLists, commonOperateType and ptype. Each picker shows a dialog page in an
 * iframe, which reports its window through window.frameReady and its result through
 * window.frameReturnData, both keyed by the popupID in its URL. commonOperateLoad splits
 * formData.OpImage into four icon fields, and commonOperateSave joins them back.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QuanoTec.Toolkit;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// The output is one fixed literal, so it renders the same every time. The script assigns
    /// window.frameReady and window.frameReturnData outright, which replaces any earlier handlers
    /// on the page with ones that recognise only the two picker keys. The OK handlers rely on the
    /// dialog page having reported its window before OK is pressed. They close the dialog only when
    /// that window has a saveIsOk function and it returns true. The class-style OK copies the
    /// single fontColor into both TextCls and IconCls.
    /// </summary>
    public class Shared_CommonOperateScript : RazorViewBase<object>
    {
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            // With Layout cleared, this output renders as a bare fragment that can be placed
            // inside another page's markup.
            Layout = null;
// Each key field must equal the popupID in its dialog URL (9 for the class-style picker, 7 for the
// icon picker), or the returned window and data are dropped. OpImage is stored as
// font|class|unicode|colour. With font iconfont, class icon-a, no unicode and no colour, save
// writes iconfont|icon-a||, and it writes an empty string unless both font and class are set. Load
// splits only when a pipe appears after the first character. The group filter always keeps the
// entry with an empty value. In print mode it matches OperateType only, and for a form it further
// requires List with search or Edit with one.
WriteLiteral(@"
<style type=""text/css"">
    .divIconFile {
        display: flex;
        flex-direction: row;
        height: 70px;
    }

    .spanIconFile {
        font-size: 60px;
        margin: 5px;
    }

    .btnIconFile {
        margin-left: 20px;
    }

    .colorIconFile {
        margin-left: 20px;
        margin-top: 20px;
    }

    .ref-set-val {
        display: flex;
        flex-direction: row;
    }

    .ref-set-val-jt {
        margin-left: 10px;
        margin-right: 10px;
    }

    .prop-set-val-input {
        width: 150px;
    }

</style>


<script type=""text/javascript"">


    var clsStyleDlgData = {
        key:9
    };

    var fontDlgData = {
        key: 7
    };

    window.frameReady = function (key, window) {
        if (key == fontDlgData.key) {
            fontDlgData.fontDlgWindow = window;
        }
        else if (key == clsStyleDlgData.key) {
            clsStyleDlgData.clsStyleDlgWindow = window;
        }
    };
    window.frameReturnData = function (key, data) {
        if (key == fontDlgData.key) {
            fontDlgData.fontDlgRetData = data;
        }
        else if (key == clsStyleDlgData.key) {
            clsStyleDlgData.clsStyleDlgRetData = data;
        }
    };
    function CommonOperateExtendVueData(vdata) {
        vdata.clsStyleDlgSrc= """";
            vdata.clsStyleDlgActive= false;
                vdata.fontDlgSrc= """";
                    vdata.fontDlgActive= false;
                        vdata.colorIconFile= """";
                            vdata.fontNameIconFile= """";
                                vdata.ucodeIconFile= """";
          vdata.clsIconFile= """";
        return vdata;
    }

    function CommonOperateManageVue(vobj) {

        vobj.computed.hasPropKeyVal = function () {
            var that = this;
            return that.formData.PropType == 1;
        };
            vobj.computed.refKeyValTextValueBegin = function () {
            var that = this;
            return ""\"""";
            };
            vobj.computed.refKeyValTextTwo = function () {
            var that = this;
            return ""="";
            };
            vobj.computed.refKeyValTextValueEnd = function () {
            var that = this;
            return ""\"""";
            };

        vobj.computed.classIconFile = function () {
            var that = this;
            var clsArray = [];
            clsArray.push(""spanIconFile"");
            if (that.fontNameIconFile) {

                clsArray.push(that.fontNameIconFile);
            }
            if (that.clsIconFile) {

                clsArray.push(that.clsIconFile);
            }
            return clsArray;
        };
        vobj.computed.styleIconFile = function () {
            var that = this;
            var styles = {};
            if (that.colorIconFile) {
                styles.color = that.colorIconFile;
            }
            return styles;
        };
        vobj.computed.isIconTypeIcon = function () {
            var that = this;
            //""IconDefault"", ""IconText"", ""TextIcon"", ""Icon""
            return that.formData.IconType == ""IconDefault"" || that.formData.IconType == ""IconText""
                || that.formData.IconType == ""TextIcon"" || that.formData.IconType == ""Icon"";
        };
            vobj.computed.plAllOperateGroupOptions = function () {
                var that = this;
                var plAllOperateGroupLists = that.plAllOperateGroupLists;
                console.log(""plAllOperateGroupOptions"");
                console.log(plAllOperateGroupLists);
                var OperatePageType = that.formData.OperatePageType;
                var OperateType = that.formData.OperateType;
                //是否是打印
                var isPrint = that.isPrint;
                var options = [];
                for (var item of plAllOperateGroupLists) {
                    if (item.value) {

                        if (isPrint) {
                            if (item.OperateType == OperateType) {
                                if (that.ptype == 'form') {
                                    if (item.OperatePageType == ""List"" && that.formData.PageAction == ""search"") {
                                        options.push(item);
                                    }
                                    else if (item.OperatePageType == ""Edit"" && that.formData.PageAction == ""one"") {
                                        options.push(item);
                                    }
                                }
                                else {
                                        options.push(item);
                                    }
                            }
                        }
                        else {
                            if (item.OperatePageType == OperatePageType && item.OperateType == OperateType) {
                                options.push(item);
                            }
                        }
                    }
                    else {
                        //--无--
                        options.push(item);
                    }
                }
                console.log(options);
                return options;
            };

        vobj.computed.notGroup = function () {
            var that = this;
            return that.formData.GroupType == 0;
        };



        vobj.computed.isPrint = function () {
            var that = this;
            //commonOperateType operate,print,form,global
            return that.commonOperateType == ""print"";
        };
        vobj.computed.isConfigEdit = function () {
            var that = this;
            //commonOperateType operate,print,form,global
            return that.commonOperateType == ""form"" || that.commonOperateType == ""global"" || that.commonOperateType == ""subform"";;
        };
        vobj.computed.notConfigEdit = function () {
            var that = this;
            //commonOperateType operate,print,form,global
            return !that.isConfigEdit;
        };
        vobj.methods.clsStyleDlgSelectShow= function () {
            var that = this;
            that.clsStyleDlgSrc = ""/ConfigTime/ClsStyleSelect.aspx?popupID=9&stype=all"";
            that.clsStyleDlgActive = true;
        };

        vobj.methods.clsStyleDlgClose= function () {
            var that = this;
            that.clsStyleDlgActive = false;
        };
        vobj.methods.clsStyleDlgOk= function () {

            var that = this;
            var childWin = clsStyleDlgData.clsStyleDlgWindow;
            if (childWin.saveIsOk) {
                if (childWin.saveIsOk()) {
                    var fdata = clsStyleDlgData.clsStyleDlgRetData;
                    console.log(fdata);
                    that.formData.AllCls = fdata.value;
                    that.formData.OpClass = fdata.backgroundColor;
                    that.formData.BorderCls = fdata.borderColor;
                    that.formData.TextCls = fdata.fontColor;
                    that.formData.IconCls = fdata.fontColor;
                    that.clsStyleDlgClose();
                }
            }
        };

        vobj.methods.fontDlgSelectShow = function () {
            var that = this;
            that.fontDlgSrc = ""/ConfigTime/IconSelect.aspx?popupID=7&language=html&fromp=menu"";
            that.fontDlgActive = true;

        };
            vobj.methods.fontDlgClose = function () {
                var that = this;
                that.fontDlgActive = false;
            };
            vobj.methods.fontDlgOk = function () {

                var that = this;
                var childWin = fontDlgData.fontDlgWindow;
                if (childWin.saveIsOk) {
                    if (childWin.saveIsOk()) {

                        var fdata = fontDlgData.fontDlgRetData;
                        console.log(fdata);
                        that.fontNameIconFile = fdata.fontName;
                        that.ucodeIconFile = fdata.ucode;
                        that.clsIconFile = fdata.cls;
                        that.fontDlgClose();
                    }
                }

            };



        vobj.methods.commonOperateCheck = function (data) {
            var that = this;
            return true;
        };

        vobj.methods.commonOperateSave = function (data) {
            var that = this;
            if (that.fontNameIconFile && that.clsIconFile) {
                var clr = that.colorIconFile;
                if (clr == null || (!clr)) {
                    clr = """";
                }
                data.OpImage = that.fontNameIconFile + ""|"" + that.clsIconFile + ""|"" + that.ucodeIconFile + ""|"" + clr;
            }
            else {

                data.OpImage = """";
            }
        };
        vobj.methods.commonOperateLoad = function () {
            var that = this;
            if (that.formData.OpImage && that.formData.OpImage.indexOf('|') > 0) {

                var iarray = that.formData.OpImage.split('|');
                //""OpImage"": ""iconfont|icon-kehuguanli|\u0026#xe658;|#66FFFF"",
                that.colorIconFile = iarray[3];
                that.fontNameIconFile = iarray[0];
                that.ucodeIconFile = iarray[2];
                that.clsIconFile = iarray[1];

            }
        };
        return vobj;
}
    
    </script>");

        }
    }
}
