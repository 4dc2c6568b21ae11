/*
 * Writes a script defining PageFormCommon, which adds menu-related computed values and methods to
 * a Vue options object and returns that same object. It first runs PackageCommon on the object, so
 * both sets of members end up on one component.
 */
namespace QuanoTec.StartViews
{
    public class Shared_PageFormCommonScript : RazorViewBase<object>
    {
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            Layout = null;
            // Emitted first because PageFormCommon calls PackageCommon, and setFormDataCommon ends
            // by returning setPackageDataCommon.
            PartialView(new Shared_PackageCommonScript());
            // optionsMenu and optionsMenuAdd look up the first menuInfo entry whose AppNO matches:
            // formAppNO for fastbill and SysSetForm, formData.AppNO otherwise. SysFreePage skips
            // the lookup. optionsMenuAdd always starts with an empty-value automatic option, so
            // with no match it holds just that one. AddMenuType is coerced with 1*, so the string
            // 2 also counts.
            WriteLiteral("""

    <script type="text/javascript">
    function PageFormCommon(vobj) {

        PackageCommon(vobj);
        vobj.computed.optionsMenu = function () {
            var that = this;
            if (that.typeKey == "SysFreePage"){
                return that.menuInfo;
            }
            var curApp = (that.typeKey == "fastbill" || (that.typeKey == "SysSetForm")) ? that.formAppNO : that.formData.AppNO;
            for (var i in that.menuInfo) {
                var info = that.menuInfo[i];
                if (info.AppNO == curApp) {
                    return info.Val;
                }
            }
            return [];
        };
        vobj.computed.optionsMenuAdd = function () {
            var that = this;
            var list=[];
            if (that.typeKey == "SysFreePage") {
                    list= that.menuSubInfo;
            }
            else{
                var curApp = (that.typeKey == "fastbill" || (that.typeKey == "SysSetForm")) ? that.formAppNO : that.formData.AppNO;
                for (var i in that.menuInfo) {
                var info = that.menuInfo[i];
                    if (info.AppNO == curApp) {
                    list = info.Sub;
                    break;
                }
            }
            }
            var menuList = list;
            var ary=[];
            ary.push({
                value: '', label: '自动'
            });
            for (var item of menuList) {
                ary.push(item);
            }
            return ary;
        };
        vobj.computed.menutypeIsParent = function () {
            var that = this;
            return 1 * that.formData.AddMenuType == 2;
        };
        vobj.computed.menutypeIsParentText = function () {
            var that = this;
            return 1 * that.formData.AddMenuType == 4;
        };

        vobj.computed.isEdtypeAdd = function () {
            var that = this;
            return that.edtype == "add";
        };
        vobj.methods.checkPageFormCommonData = function () {
            var that = this;
            return true;
        };

        vobj.methods.setFormDataCommon = function (formData) {
            var that = this;
            formData.AddMenuType=0;
            formData.AddMenuParentSno= '';
            formData.AddMenuParentText= '';
            formData.MenuKey='';
            formData.DataFun = 0;
            formData.DataFunCfg = '';
            return that.setPackageDataCommon(formData);
        };
    

        return vobj;
    }
    </script>

""");
        }
    }
}
