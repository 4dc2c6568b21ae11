/*
 * Manages the constant items of pick lists and builds their item tree for the client. Add, delete,
 * read and update pass SysPickListConst models to the PickListConstService singleton and answer
 * with JSON flags, records or collected error text. getDataTree fetches a pick list through
 * PickListService, seeds a synthetic root item tied to that list, and lets the service load the
 * root's children. It then converts the tree recursively through makeItem into nested JSON
 * objects.
 */
using System.Data.SqlClient;
using System.Text;
using QuanoTec.Util.Com;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Security.Cryptography;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.GenCode;
using QuanoTec.WebStart.Controllers;
using Services;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.StoreImpl;

namespace QuanoTec.WebApp.Service
{
    [DesignRoute("SysPickListConst/[action].aspx")]
    public class SysPickListConstController : WebAppServiceBase
    {
        public void addData()
        {
            StringBuilder sbError = new StringBuilder();
            QuanoTec.Sys.Model.SysPickListConst model = new QuanoTec.Sys.Model.SysPickListConst();
            if (ModelFromPostData(model, ref sbError))
            {
                // SNO is set after parsing, so a posted key never survives.
                model.SNO = QuanoTec.Sys.Global.AppEnvironment.NewGuidString();
                // A missing item note is stored as "0" rather than null or empty; updateData
                // applies no such default.
                if (string.IsNullOrEmpty(model.ItemNote))
                {
                    model.ItemNote = "0";
                }
                if (QuanoTec.Sys.Service.BasicInstance<PickListConstService>.Instance.AddRecord(CurrentSession.GetRunEnv(), model, ref sbError))
                {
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
            QuanoTec.Sys.Model.SysPickListConst model = new QuanoTec.Sys.Model.SysPickListConst() { SNO = id };
            // An empty id skips RemoveRecord and returns failure with no message.
            if (!string.IsNullOrEmpty(id) && QuanoTec.Sys.Service.BasicInstance<PickListConstService>.Instance.RemoveRecord(CurrentSession.GetRunEnv(), model, ref sbError))
            {
                JSON.WriteResponse(Context, true);
            }
            else
            {
                JSON.WriteResponseWithBuilder(Context, false, sbError);
            }
        }

        public void getData(string id)
        {
            StringBuilder sbError = new StringBuilder();
            QuanoTec.Sys.Model.SysPickListConst model = new QuanoTec.Sys.Model.SysPickListConst() { SNO = id };
            if (!string.IsNullOrEmpty(id))
            {
                QuanoTec.Sys.Model.SysPickListConst dt = null;
                if (QuanoTec.Sys.Service.BasicInstance<PickListConstService>.Instance.FetchRecord(CurrentSession.GetRunEnv(), model, out dt, ref sbError))
                {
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
        public void getDataTree()
        {
            StringBuilder sbError = new StringBuilder();
            QuanoTec.Sys.Model.SysPickList df = new QuanoTec.Sys.Model.SysPickList();
            // The post is parsed into a SysPickList, and that list's SNO identifies whose items
            // are loaded.
            if (ModelFromPostData(df, ref sbError))
            {
                SysPickList dt = null;
                if (BasicInstance<PickListService>.Instance.FetchRecord(CurrentSession.GetRunEnv(), df, out dt, ref sbError))
                {
                    // The root is synthetic rather than stored: ItemName holds the list SNO, SNO
                    // is the fixed SysCategory.YimsMenuRname, and Name comes from the fetched
                    // list.
                    var model = new SysPickListConst() { ItemName = df.SNO, SNO = SysCategory.YimsMenuRname, Name = dt.Name };
                    // LoadChildren fills model.children in place. makeItem then walks that tree.
                    BasicInstance<PickListConstService>.Instance.LoadChildren(CurrentSession.GetRunEnv(), model, ref sbError);
                    // The boolean from LoadChildren isn't checked. The tree is written as it
                    // stands, and any errors LoadChildren appended stay in sbError unsent.
                    var item = makeItem(model,dt);
                    JSON.WriteResponseWithData(Context, true, item);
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

        /// <summary>
        /// Recursively turns an item and its children into JSON. The same pick list e is reused at
        /// every level, so all nodes share its SecondaryCategory as their default note. Recursion
        /// depth equals tree depth, and each node's children must be non-null, since foreach over
        /// null throws.
        /// </summary>
        JSON makeItem(SysPickListConst c, SysPickList e)
        {
            string n = e.SecondaryCategory;
            // When an item has a label, the note becomes LeftExtText, then the label, then
            // RightExtText; for example, label L yields LeftExtText + "L" + RightExtText. Without
            // a label the note stays the list's SecondaryCategory.
            if (!string.IsNullOrEmpty(c.ItemLabel))
            {
                n = ZmNameSpace.LeftExtText;
                n += c.ItemLabel;
                n += ZmNameSpace.RightExtText;
            }

            // Node identity, name and note go at the top level, while the item's value, code, row
            // number, label, key and note are nested under DataIns.
            var ret = new JSON().AddString(ZmStrNameSpace.ja, c.SNO).
                AddString(ZmStrNameSpace.jb, c.Name).
                AddString(ZmStrNameSpace.ENote, n).
                AddObject(ZmStrNameSpace.DataIns,new JSON().AddString(ZmFieldNames.ValueFieldInt, c.Value).AddString(ZmFieldNames.ERNO, c.ItemCode).AddInt(ZmFieldNames.JsonNodePath,c.RowNo).AddString(ZmFieldNames.NativeNodePath, c.ItemLabel).AddString(ZmFieldNames.IconPathFormId, c.ItemKey).AddString(Core2.ResourceKeys.bjbw(), c.ItemNote));
            var arr = new List<JSON>();
            foreach (var item in c.children)
            {
                arr.Add(makeItem(item,e));
            }
            // Children are added last under the literal key "children", as an empty array for
            // leaves.
            ret.AddArray("children", arr);
            return ret;
        }

        public void updateData()
        {
            StringBuilder sbError = new StringBuilder();
            QuanoTec.Sys.Model.SysPickListConst model = new QuanoTec.Sys.Model.SysPickListConst();
            // The update is skipped when parsing fails.
            if (ModelFromPostData(model, ref sbError) && QuanoTec.Sys.Service.BasicInstance<PickListConstService>.Instance.UpdateRecord(CurrentSession.GetRunEnv(), model, ref sbError))
            {
                JSON.WriteResponse(Context, true);
            }
            else
            {
                JSON.WriteResponseWithBuilder(Context, false, sbError);
            }
        }
    }
}
