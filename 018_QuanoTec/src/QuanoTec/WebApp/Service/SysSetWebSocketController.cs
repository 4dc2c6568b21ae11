/*
 * Exposes add, delete, fetch, exec and update actions for SysSetWebSocket records as JSON
 * responses, each one calling the shared SysSetWebSocketService singleton with the session's
 * culture id. Every action follows the same shape: it collects messages in a StringBuilder, builds
 * or maps the model, calls the service, and writes a success response followed by an early return.
 * Any failure falls through to one closing response that carries the collected messages. The
 * actions read CurrentSession, which the base class's pre-init fills by default before an action
 * runs.
 */
using System.Text;
using Core2;
using QuanoTec.Sys.Service;
using QuanoTec.WebApp.PortalBase;
using QuanoTec.WebStart.Controllers;

namespace QuanoTec.WebApp.Service
{
    using Framework = com.jalvanix.ixritec.appcom.common.framework;
    [DesignRoute("SysSetWebSocket/[action].aspx")]
    public class SysSetWebSocketController : WebAppServiceBase
    {
        public void addData()
        {
            StringBuilder sbrMsg = new StringBuilder();
            var data = new Sys.Model.SysSetWebSocket();
            if (this.ModelFromPostData(data, ref sbrMsg))
            {
                // The serial number is generated on the server after mapping, so any SerialNo sent
                // in the posted JSON is overwritten.
                data.SerialNo = Sys.Global.AppEnvironment.NewGuidString();
                if (BasicInstance<Sys.Service.SysSetWebSocketService>.Instance.AddRecord(CurrentSession.GetCultureId(), data, ref sbrMsg))
                {
                    // The new serial number is returned under the Sno key, which is the only way
                    // the client learns the key for later get, delete or update calls.
                    Util.Com.JSON.WriteResponseWithData(Context, true, new Util.Com.JSON().AddString(ResourceKeys.Sno(), data.SerialNo));
                    return;
                }
            }
            // This is the single failure exit, reached when mapping fails or the service fails.
            // Mapping failure adds no text, so sbrMsg can be empty here.
            Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbrMsg);
        }

        public void deleteData(string id)
        {
            StringBuilder sbrMsg = new StringBuilder();
            var webSetWebSocket = new Sys.Model.SysSetWebSocket { SerialNo = id };
            // A null or empty id skips the service call and reaches the failure response with an
            // empty message.
            if (!string.IsNullOrEmpty(id))
            {
                if (BasicInstance<Sys.Service.SysSetWebSocketService>.Instance.RemoveRecord(CurrentSession.GetCultureId(), webSetWebSocket, ref sbrMsg))
                {
                    Util.Com.JSON.WriteResponse(Context, true);
                    return;
                }
            }
            Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbrMsg);
        }

        public void getData(string id)
        {
            StringBuilder sbrMsg = new StringBuilder();
            var webSetWebSocket = new Sys.Model.SysSetWebSocket { SerialNo = id };
            if (!string.IsNullOrEmpty(id))
            {
                Sys.Model.SysSetWebSocket result = null;
                if (BasicInstance<Sys.Service.SysSetWebSocketService>.Instance.FetchRecord(CurrentSession.GetCultureId(), webSetWebSocket, out result, ref sbrMsg))
                {
                    var hashResult = new Framework.ZmHash();
                    // WriteData copies the fetched record's fields into the hash, and the hash is
                    // serialized as the response body.
                    result.WriteData(hashResult);
                    Util.Com.JSON.WriteResponseWithHash(Context, true, hashResult);
                    return;
                }
            }
            Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbrMsg);
        }

        public void execWebSocket(string id)
        {
            StringBuilder sbrMsg = new StringBuilder();
            var data = new Sys.Model.SysSetWebSocket { SerialNo = id };
            if (!string.IsNullOrEmpty(id))
            {
                Sys.Model.SysSetWebSocket result = null;
                if (BasicInstance<Sys.Service.SysSetWebSocketService>.Instance.FetchRecord(CurrentSession.GetCultureId(), data, out result, ref sbrMsg))
                {
                    var hashResult = new Framework.ZmHash();
                    // Unlike getData, this also puts under the Message key any text that
                    // FetchRecord left in sbrMsg. That key is added before the record's fields are
                    // written.
                    hashResult.Add(ResourceKeys.Message(), sbrMsg.ToString());
                    result.WriteData(hashResult);
                    Util.Com.JSON.WriteResponseWithHash(Context, true, hashResult);
                    return;
                }
            }
            Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbrMsg);
        }

        public void updateData()
        {
            StringBuilder sbrMsg = new StringBuilder();
            var webSetWebSocket = new Sys.Model.SysSetWebSocket();
            if (this.ModelFromPostData(webSetWebSocket, ref sbrMsg))
            {
                // The mapped model goes straight to UpdateRecord without first fetching the stored
                // row or filtering fields, unlike SysUserController.updateData.
                if (BasicInstance<Sys.Service.SysSetWebSocketService>.Instance.UpdateRecord(CurrentSession.GetCultureId(), webSetWebSocket, ref sbrMsg))
                {
                    Util.Com.JSON.WriteResponse(Context, true);
                    return;
                }
            }
            Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbrMsg);
        }
    }
}
