// Members the call sites in all parts use, one line a member.
// These classes hide the project's own strings; they are not in the tree, so each member returns its own name.
namespace QuanoTec.WebStart.Controllers
{
    public static partial class View_Names
    {
        public static readonly string additionalFlag = "additionalFlag";
        public static readonly string additionalFlag1 = "additionalFlag1";
        public static readonly string allDefaultFields = "allDefaultFields";
        public static readonly string AppNo = "AppNo";
        public static readonly string appno = "appno";
        public static readonly string bindingValue = "bindingValue";
        public static readonly string calias = "calias";
        public static readonly string Category = "Category";
        public static readonly string CategoryNo = "CategoryNo";
        public static readonly string categoryno = "categoryno";
        public static readonly string chsName = "chsName";
        public static readonly string cname = "cname";
        public static readonly string create = "create";
        public static readonly string Database = "Database";
        public static readonly string databaseNo = "databaseNo";
        public static readonly string defFunName = "defFunName";
        public static readonly string defPageCName = "defPageCName";
        public static readonly string dftCtl = "dftCtl";
        public static readonly string edType = "edType";
        public static readonly string entityName = "entityName";
        public static readonly string EnumType = "EnumType";
        public static readonly string fid = "fid";
        public static readonly string flagIsCreate = "flagIsCreate";
        public static readonly string flagName = "flagName";
        public static readonly string formEntity = "formEntity";
        public static readonly string getMaster = "getMaster";
        public static readonly string getMenu = "getMenu";
        public static readonly string gridItems = "gridItems";
        public static readonly string id = "id";
        public static readonly string isFromFun = "isFromFun";
        public static readonly string isNewUX = "isNewUX";
        public static readonly string isSystem = "isSystem";
        public static readonly string Items = "Items";
        public static readonly string kym = "kym";
        public static readonly string kym_pid = "kym_pid";
        public static readonly string message = "message";
        public static readonly string packageNo = "packageNo";
        public static readonly string parentMenu_subData = "parentMenu_subData";
        public static readonly string pid = "pid";
        public static readonly string popupID = "popupID";
        public static readonly string properyName = "properyName";
        public static readonly string queryAppNo = "queryAppNo";
        public static readonly string strTitle = "strTitle";
        public static readonly string sysSetTable = "sysSetTable";
        public static readonly string Table = "Table";
        public static readonly string viewCodeLevel = "viewCodeLevel";
        public static readonly string viewCodeType = "viewCodeType";
    }

    public static partial class CT
    {
        public static readonly string Alias = "Alias";
        public static readonly string CM = "CM";
        public static readonly string CO = "CO";
        public static readonly string Colon = "Colon";
        public static readonly string CQ = "CQ";
        public static readonly string Description = "Description";
        public static readonly string Empty = "Empty";
        public static readonly string Enable = "Enable";
        public static readonly string Exchange = "Exchange";
        public static readonly string FormNo = "FormNo";
        public static readonly string LM = "LM";
        public static readonly string Name = "Name";
        public static readonly string PackageNo = "PackageNo";
        public static readonly string SetOrder = "SetOrder";
        public static readonly string Swap = "Swap";
        public static readonly string True = "True";
        public static readonly string Visible = "Visible";
    }

    public static partial class Names
    {
        public static readonly string bjxq = "bjxq";
        public static readonly string dh = "dh";
        public static readonly string Dot = "Dot";
        public static readonly string Empty = "Empty";
        public static readonly string moban = "moban";
        public static readonly string plqry = "plqry";
        public static readonly string qysjq = "qysjq";
        public static readonly string reakh = "reakh";
        public static readonly string salkh = "salkh";
        public static readonly string slakh = "slakh";
        public static readonly string yfzpageld = "yfzpageld";
        public static readonly string yhh = "yhh";
        public static readonly string yifuzhiqyq = "yifuzhiqyq";
    }

    public static partial class EditType
    {
        public static readonly string create = "create";
        public static readonly string CreateType = "CreateType";
        public static readonly string FormFun = "FormFun";
        public static readonly string FreeFun = "FreeFun";
        public static readonly string ReportFun = "ReportFun";
    }

    public static partial class Texts
    {
        public static readonly string fidError = "fidError";
        public static readonly string kjyAppNo = "kjyAppNo";
        public static readonly string x = "x";
        public static readonly string xy = "xy";
        public static readonly string yjsjbyjbxxpzcwWW = "yjsjbyjbxxpzcwWW";
    }

    public static partial class TableFields
    {
        public static readonly string IsPortalSource = "IsPortalSource";
        public static readonly string Name = "Name";
        public static readonly string PortalClassName = "PortalClassName";
        public static readonly string SecBKRefSQL = "SecBKRefSQL";
        public static readonly string SecBKType = "SecBKType";
        public static readonly string ServerSQL = "ServerSQL";
    }

    public static partial class CTK
    {
        public static readonly string display = "display";
        public static readonly string id = "id";
        public static readonly string tableNo = "tableNo";
    }

    public static partial class FCode
    {
        public static readonly string EnterpriseHomePageCode = "EnterpriseHomePageCode";
    }

    public static partial class UcConst
    {
        public static readonly string SubDocPath = "SubDocPath";
    }

    public static partial class SysConst
    {
        public static readonly string appindex = "appindex";
        public static readonly string Data = "Data";
        public static readonly string Filename = "Filename";
        public static readonly string funkeyindex = "funkeyindex";
        public static readonly string gentypeindex = "gentypeindex";
        public static readonly string gid = "gid";
        public static readonly string imgfiles = "imgfiles";
        public static readonly string imguploads = "imguploads";
        public static readonly string info = "info";
        public static readonly string masterindex = "masterindex";
        public static readonly string modeltype = "modeltype";
        public const string ROLE_NAME_ADMIN = "ROLE_NAME_ADMIN";
        public static readonly string status = "status";
        public static readonly string stringValue = "stringValue";
        public static readonly string success = "success";
    }

    public static partial class GlobalKeyHelper
    {
        public static readonly string AppCommonCss = "AppCommonCss";
        public static readonly string AppCommonJs = "AppCommonJs";
        public static readonly string AppDefaultCss = "AppDefaultCss";
        public static readonly string CustomComponent = "CustomComponent";
        public static readonly string CustomComponentStyle = "CustomComponentStyle";
    }

    public static partial class config
    {
        public static readonly string _configid_ = "_configid_";
        public static readonly string _CONST_ = "_CONST_";
        public static readonly string _CONST_1 = "_CONST_1";
        public static readonly string _copyright_ = "_copyright_";
        public static readonly string _editype_ = "_editype_";
        public static readonly string _freepageinCN_ = "_freepageinCN_";
        public static readonly string _id_ = "_id_";
        public static readonly string _licensedend_ = "_licensedend_";
        public static readonly string _licensedstart_ = "_licensedstart_";
        public static readonly string _licensedto_ = "_licensedto_";
        public static readonly string _licenseid_ = "_licenseid_";
        public static readonly string _licenseistrial_ = "_licenseistrial_";
        public static readonly string _licensetype_ = "_licensetype_";
        public static readonly string _licenseuser_ = "_licenseuser_";
        public static readonly string _loadtype_ = "_loadtype_";
        public static readonly string _logo_ = "_logo_";
        public static readonly string _maindb_ = "_maindb_";
        public static readonly string _modifyno_get = "_modifyno_get";
        public static readonly string _operate_ = "_operate_";
        public static readonly string _pagetype_ = "_pagetype_";
        public static readonly string _popupID_ = "_popupID_";
        public static readonly string _query_fail_ = "_query_fail_";
        public static readonly string _setdb_ = "_setdb_";
        public static readonly string _setlist_ = "_setlist_";
        public static readonly string _settable_ = "_settable_";
        public static readonly string _stencilfile_ = "_stencilfile_";
        public static readonly string _stencillist_ = "_stencillist_";
        public static readonly string _userpermissions_ = "_userpermissions_";
        public static readonly string _请选择操作 = "_请选择操作";
        public static readonly string _购买自定义_专业报表服务_ = "_购买自定义_专业报表服务_";
        public static readonly string CardPageType = "CardPageType";
        public static readonly string ReportPageType = "ReportPageType";
    }
}
