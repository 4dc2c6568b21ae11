/*
 * Emits the script behind the component-picker dialog. ctrDlgExtData adds its two data fields, and
 * ctrDlgExtMethod adds its methods to objects that the host Vue page passes in and gets back.
 * ctrDlgFrameReady and ctrDlgFrameReturnData return true only for key 35 and false otherwise, so a
 * page-level dispatcher can try them in turn. The shared ctrDlgData object carries the child
 * window, its returned data and the caller's cdata between these calls.
 */
using System.Threading.Tasks;
using QuanoTec.Toolkit;

namespace QuanoTec.StartViews
{
    public class Shared_CtrSelectScript : RazorViewBase<object>
    {
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            Layout = null;
// ctrDlgSelectShow keeps the caller's cdata in ctrDlgData, and ctrDlgOk hands it back, with the
// returned data, to the pageConfig ref. A result other than ok still closes the dialog once
// saveIsOk passes. Clearing ctrDlgSrc on close unloads the iframe page.
WriteLiteral(@"    <script type=""text/javascript"">
        

          var ctrDlgData={
               key:35
           };

           function ctrDlgFrameReady(key, window) {
               if (key == ctrDlgData.key) { 
                   ctrDlgData.dlgWindow=window;
                   return true;
               }
              return false;
            };

function ctrDlgFrameReturnData(key, data) {
    if (key == ctrDlgData.key) {
        ctrDlgData.dlgRetData = data;
        return true;
    }
    return false;
};

function ctrDlgExtData(datas) {

    datas.ctrDlgActive = false;
    datas.ctrDlgSrc = """";
    return datas;
}

function ctrDlgExtMethod(methods) {

    methods.configSelectComponent = function(cdata) {
        var that = this;
        that.ctrDlgSelectShow( cdata);
    };

    methods.ctrDlgSelectShow = function(cdata) {
        var that = this;
        ctrDlgData.cdata = cdata;
        that.ctrDlgSrc = ""/ConfigTime/AllControlsSelect.aspx?popupID="" + ctrDlgData.key + ""&viewCodeType=0&level=2"";
        that.ctrDlgActive = true;
    }
        ;
    methods.ctrDlgClose = function() {
        var that = this;
        that.ctrDlgSrc = """";
        that.ctrDlgActive = false;
    }
        ;


    methods.onSelectConfigComponent = function(retData, inputData) {
        var that = this;
        that.$refs.pageConfig.onSelectConfigComponent(retData, inputData);

    };

    methods.ctrDlgOk = function() {
        var that = this;
        var childWin = ctrDlgData.dlgWindow;
        if (childWin.saveIsOk) {
            if (childWin.saveIsOk()) {
                console.log(ctrDlgData);
                var callbackData = ctrDlgData.dlgRetData;
                console.log(callbackData);
                if (callbackData && callbackData.result=='ok') {
                    that.onSelectConfigComponent(callbackData.data,ctrDlgData.cdata)
                }
                that.ctrDlgClose();
            }
        }
    };

       return methods;

}
    
    </script>");

        }
    }
}
