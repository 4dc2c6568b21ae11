/*
 * Checks web socket setting records and stamps their timestamps, then hands them to the data layer
 * through DALInstance. Add and update run the same three checks in order and stop at the first
 * failure. Problems are reported as localized lines appended to sbrMsg, not thrown.
 */
using System;
using System.Text;
using Services;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Util.Com;

namespace QuanoTec.Sys.Service
{
	public class SysSetWebSocketService : BasicCoreBase<SysSetWebSocket, SysSetWebSocketService, SysSetWebSocketDal>
	{
		internal override bool AddRecord(string cultureTag, SysSetWebSocket webSocket, ref StringBuilder sbrMsg)
		{
			// The null check runs first, so reading SerialNo and Name never touches a null entity.
			// With || only the first failing rule adds a message.
			if (!InputValidator.RequireNotNull(cultureTag, webSocket, Core2.ResourceKeys.WebSocketEntityName(), ref sbrMsg) || !InputValidator.RequireNonEmpty(cultureTag, webSocket.SerialNo, Core2.ResourceKeys.WebSocketSerialNoName(), ref sbrMsg) || !InputValidator.RequireValue(cultureTag, webSocket.Name, Core2.ResourceKeys.NameCaption(), ref sbrMsg))
			{
				return false;
			}
			webSocket.EditTime = new DateTime?(DateTime.Now);
			webSocket.CreatedTime = new DateTime?(DateTime.Now);
			return DALInstance.Add(webSocket, ref sbrMsg);
		}

		internal override bool UpdateRecord(string cultureTag, SysSetWebSocket webSocket, ref StringBuilder sbrMsg)
		{
			if (!InputValidator.RequireNotNull(cultureTag, webSocket, Core2.ResourceKeys.WebSocketEntityName(), ref sbrMsg) || !InputValidator.RequireNonEmpty(cultureTag, webSocket.SerialNo, Core2.ResourceKeys.WebSocketSerialNoName(), ref sbrMsg) || !InputValidator.RequireValue(cultureTag, webSocket.Name, Core2.ResourceKeys.NameCaption(), ref sbrMsg))
			{
				return false;
			}
			// Only EditTime is refreshed here. CreatedTime keeps whatever value the incoming
			// object carries.
			webSocket.EditTime = new DateTime?(DateTime.Now);
			return DALInstance.Update(webSocket, ref sbrMsg);
		}

		public SysSetWebSocketService()
		{
		}
	}
}
