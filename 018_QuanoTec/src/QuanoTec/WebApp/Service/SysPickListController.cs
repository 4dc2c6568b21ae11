/*
 * Handles pick list definitions: record endpoints, a name list, a dependency query, and the
 * resolution of a dynamic pick list node into form-navigation values. Records go through the
 * PickListService singleton. For static lists, the constant items travel with the list: they are
 * saved through PickListConstService after an add or update, and loaded by category into
 * constItems on read. getDyPickListForms builds a generated-code context with LoadGenData, finds
 * the node named by plno, and writes a ZmHash whose XX entry reports which case applied.
 */
using System.Data.SqlClient;
using System.Text;
using QuanoTec.Util.Com;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys.Service;
using QuanoTec.WebStart.Controllers;
using Services;
using Utilities;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.StoreImpl;

namespace QuanoTec.WebApp.Service
{
    [DesignRoute("SysPickList/[action].aspx")]
    public class SysPickListController : WebAppServiceBase
    {
        public void addData()
        {
            StringBuilder sbError = new StringBuilder();
            QuanoTec.Sys.Model.SysPickList model = new QuanoTec.Sys.Model.SysPickList();
            if (ModelFromPostData(model, ref sbError))
            {
                // The GUID must be set before AddRecord, since SaveChildren below receives this
                // same model as the parent of the constant items.
                model.SNO = QuanoTec.Sys.Global.AppEnvironment.NewGuidString();
                if (QuanoTec.Sys.Service.BasicInstance<PickListService>.Instance.AddRecord(CurrentSession.GetRunEnv(), model, ref sbError))
                {
                    // Constant items are saved only after the list itself is stored, and only for
                    // static lists. The reply is success whatever SaveChildren returns.
                    if(model.PickListType == PickListType.Static)
                    {
                        QuanoTec.Sys.Service.BasicInstance<PickListConstService>.Instance.SaveChildren(CurrentSession.GetRunEnv(),model,model.constItems,ref sbError);
                    }
                    JSON.WriteResponse(Context, true);
                }
                else
                {
                    JSON.WriteResponseWithBuilder(Context, false, sbError);
                }
            }
            else
            {
                JSON.WriteResponseWithBuilder(Context, false, sbError);
            }
        }


        public void deleteData(string id)
        {
            StringBuilder sbError = new StringBuilder();
            QuanoTec.Sys.Model.SysPickList model = new QuanoTec.Sys.Model.SysPickList() { SNO = id };
            // Null or empty ids skip RemoveRecord and fail with an empty message.
            if (!string.IsNullOrEmpty(id) && QuanoTec.Sys.Service.BasicInstance<PickListService>.Instance.RemoveRecord(CurrentSession.GetRunEnv(), model, ref sbError))
            {
                JSON.WriteResponse(Context, true);
            }
            else
            {
                JSON.WriteResponseWithBuilder(Context, false, sbError);
            }
        }

        public void doQueryReference(string id)
        {
            StringBuilder sbError = new StringBuilder();
            QuanoTec.Sys.Model.SysPickList model = new QuanoTec.Sys.Model.SysPickList() { SNO = id };
            if (!string.IsNullOrEmpty(id))
            {
                QuanoTec.Sys.Model.SysPickList dt = null;
                if (QuanoTec.Sys.Service.BasicInstance<PickListService>.Instance.FetchRecord(CurrentSession.GetRunEnv(), model, out dt, ref sbError))
                {
                    // CollectDependencies takes the fetched list, not the id-only model. When its
                    // result is ok, that result is written whole as the hash.
                    var dr = BasicInstance<PickListService>.Instance.CollectDependencies(CurrentSession.GetRunEnv(), dt, sbError);


                    if (dr.IsStatusOk())
                    {

                        JSON.WriteResponseWithHash(Context, true, dr);
                        return;
                    }
                }
            }
            // This is reached by an empty id, a failed fetch, or a dependency result that isn't
            // ok; in the empty-id case sbError is empty.
            JSON.WriteResponseWithBuilder(Context, false, sbError);
        }


        public void getData(string id)
        {
            StringBuilder sbError = new StringBuilder();
            QuanoTec.Sys.Model.SysPickList model = new QuanoTec.Sys.Model.SysPickList() { SNO = id };
            if (!string.IsNullOrEmpty(id))
            {
                QuanoTec.Sys.Model.SysPickList dt = null;
                if (QuanoTec.Sys.Service.BasicInstance<PickListService>.Instance.FetchRecord(CurrentSession.GetRunEnv(), model, out dt, ref sbError))
                {
                    // For static lists, the constant items are looked up with the list id as
                    // ItemName and attached before WriteData, so they are on the model when it is
                    // serialized. If the lookup fails, the read still succeeds without them.
                    if (dt.PickListType == PickListType.Static)
                    {
                        List<SysPickListConst> dt9 = null;
                        if (BasicInstance<PickListConstService>.Instance.FindByCategory(CurrentSession.GetRunEnv(), new SysPickListConst() { ItemName = id }, out dt9, ref sbError))
                        {
                            dt.constItems = dt9;
                        }
                    }
                    var hash = new ZmHash();
                    dt.WriteData(hash);
                    JSON.WriteResponseWithHash(Context, true, hash);

                }
                else
                {
                    JSON.WriteResponseWithBuilder(Context, false, sbError);
                }
            }
            else
            {
                JSON.WriteResponseWithBuilder(Context, false, sbError);
            }
        }

        public void getDataList()
        {
            List<QuanoTec.Sys.Model.SysPickList> dt;
            StringBuilder sbError = new StringBuilder();
            // The list is read through the AddRecord overload that yields an out list.
            if (QuanoTec.Sys.Service.BasicInstance<PickListService>.Instance.AddRecord(CurrentSession.GetRunEnv(), out dt, ref sbError))
            {
                var arr = new List<JSON>();
                foreach (var item in dt)
                {
                    var kkk = new JSON();
                    kkk.AddString(SysPickListMeta.SNO, item.SNO);
                    // Each entry carries only the SNO and a display name made of Name, the
                    // splitter, then Alias. For example, Name Color and Alias Clr give Color, the
                    // splitter, then Clr.
                    kkk.AddString(ZmStrNameSpace.EName, item.Name + ZmNameSpace.StringNameAndAliasNameSplitter + item.Alias);
                    arr.Add(kkk);
                }
                var json = new JSON();
                // Entries are wrapped in one array under OOAA rather than sent as a bare list.
                json.AddArray(ZmStrNameSpace.OOAA, arr);
                JSON.WriteResponseWithData(Context, true, json);
            }
            else
            {
                JSON.WriteResponseWithBuilder(Context, false, sbError);
            }
        }

        public void getDataTree()
        {
            StringBuilder sbError = new StringBuilder();
            QuanoTec.Sys.Model.SysPickList model = new QuanoTec.Sys.Model.SysPickList();
            // Parses a posted list and calls UpdateRecord, like updateData, but without resaving
            // constant items.
            if (ModelFromPostData(model, ref sbError) && QuanoTec.Sys.Service.BasicInstance<PickListService>.Instance.UpdateRecord(CurrentSession.GetRunEnv(), model, ref sbError))
            {
                JSON.WriteResponse(Context, true);
            }
            else
            {
                JSON.WriteResponseWithBuilder(Context, false, sbError);
            }
        }
        public void getDyPickListForms(string plno,string ftype,string field)
        {
            StringBuilder sbError = new StringBuilder();
            LoadGenData dataload = new LoadGenData();
            
            string RelativePath = ZmPageNameSpaceBase.AppCodePageServiceNameSpave;
            // The context is built for GenUIType.ZmCode under the app-code page service namespace
            // path, and plno is looked up in its context info.
            var dd = dataload.CreateContext(CurrentSession.GetRunEnv(), QuanoTec.Sys.GenCode.GenUIType.ZmCode, RelativePath, sbError);
            var sl = dd.GetContextInfo().FindNode(plno);
            var rs = new ZmHash();
            // XX starts as KSQ and keeps that value only when a non-root node has a selected row.
            // The branches below overwrite it with KSQS, KSQSM or KSQSMX, and the response is
            // flagged success in every case.
            rs.Add(ZmStrNameSpace.XX, ZmStrNameSpace.KSQ);
            if (sl != null)
            {
                if (!sl.IsRoot)
                {
                    var namespaceDot = sl.Category;
                    var rname = sl.SqlText;
                    var formid = sl.DisplayField;
                    // Within this branch, the namespace SNO, category name and form id all come
                    // from the node's selected row, replacing the Category, SqlText and
                    // DisplayField values read above.
                    if (sl.HasSelectedRow)
                    {
                        namespaceDot = sl.SelectedValue;
                        rname = sl.SelectedTitle;
                        formid = sl.SelectedIcon;
                        // mode and loadon default to Lc and take the matching setting's effective
                        // and display names only when a setting with that SNO exists.
                        var mode = ZmPageNameSpaceBase.Lc;
                        var loadon = ZmPageNameSpaceBase.Lc;

                        var newdir = dd.FindSettingBySno(namespaceDot);


                        if (newdir != null)
                        {
                            mode = newdir.GetEffectiveName();
                            loadon = newdir.GetDisplayName();
                        }
                        var code = ZmPageNameSpaceBase.Lc;
                        var catName = ZmPageNameSpaceBase.Lc;
                        // code and catName both default to Lc and both take the category's
                        // ResolvedName when one is found, so EMode and the namespace's category
                        // part agree.
                        var fd = dd.FindCategory(rname);
                        if (fd != null)
                        {
                            code = fd.ResolvedName;
                            catName = fd.ResolvedName;
                        }
                        // The namespace parts are joined in the order loadon, catName, formid,
                        // using StringNameSpaceDot.
                        var namespaceDot2 = ZmNameSpace.JoinNotEmpty(ZmNameSpace.StringNameSpaceDot, new string[] { loadon, catName, formid });
                        rs.Add(ZmStrNameSpace.ENamespace, namespaceDot2);
                        rs.Add(ZmStrNameSpace.Iasasaasas, mode);
                        rs.Add(ZmStrNameSpace.EMode, code);
                        rs.Add(ZmStrNameSpace.EFormId, formid);
                        rs.Add(ZmStrNameSpace.OOOpopopdopma, "");
                        //基本表格字段控制
                        var fieldName = field;
                        // For a column link, field holds a column SNO and is replaced by the
                        // column's Name when the fetch succeeds. For other link types, or when the
                        // fetch fails, the raw field is used.
                        if (ftype == QuanoTec.Sys.GenCode.GenUILinkedType.column)
                        {
                            SysSetColumn colmdl = null;
                            if (BasicInstance<ColumnService>.Instance.FetchRecord(CurrentSession.GetRunEnv(), new SysSetColumn() { SNO = field }, out colmdl, ref sbError))
                            {
                                fieldName=colmdl.Name;
                            }
                        }
                        rs.Add(ZmStrNameSpace.aOGfield, CaseConverter.LowerFirstLetter(fieldName));
                    }
                    else
                    {
                        rs.SetValue(ZmStrNameSpace.XX, ZmStrNameSpace.KSQS);
                    }
                }
                else
                {
                    rs.SetValue(ZmStrNameSpace.XX, ZmStrNameSpace.KSQSM);
                }
            }
            else
            {
                rs.SetValue(ZmStrNameSpace.XX, ZmStrNameSpace.KSQSMX);
            }
            JSON.WriteResponseWithHash(Context, true, rs);


        }

        public void updateData()
        {
            StringBuilder sbError = new StringBuilder();
            QuanoTec.Sys.Model.SysPickList model = new QuanoTec.Sys.Model.SysPickList();
            if (ModelFromPostData(model, ref sbError) && QuanoTec.Sys.Service.BasicInstance<PickListService>.Instance.UpdateRecord(CurrentSession.GetRunEnv(), model, ref sbError))
            {
                // Constant items are resaved only after a successful update of a static list; as
                // in addData, the outcome of SaveChildren doesn't change the success reply.
                if (model.PickListType == PickListType.Static)
                {
                    QuanoTec.Sys.Service.BasicInstance<PickListConstService>.Instance.SaveChildren(CurrentSession.GetRunEnv(), model, model.constItems, ref sbError);
                }
                JSON.WriteResponse(Context, true);
            }
            else
            {
                JSON.WriteResponseWithBuilder(Context, false, sbError);
            }
        }
    }
}
