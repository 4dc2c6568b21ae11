/*
 * Manages connector records on SysSetConnector/{action}.aspx through the shared ConnectorService
 * instance, and also reads the SysInitData.SysSetConnectorDic cache. doOpen inserts a copy of a
 * cached connector into the store. getData reads either the cache or the store, and for secure
 * stored connectors it attaches the cached counterpart. debugFun evaluates one function of a
 * posted connector without saving it. Updates and debug runs check the UserName, Title and
 * Extension scripts with ScriptValidator.ParserJs before doing anything else.
 */
namespace QuanoTec.WebApp.Service
{
	[QuanoTec.WebStart.Controllers.DesignRoute("SysSetConnector/[action].aspx")]
	public class SysSetConnectorController : QuanoTec.WebApp.Service.WebAppServiceBase
	{
		/// <summary>
		/// Returns the generated SerialNo so the client can address the new record.
		/// </summary>
		public void addData()
		{
			var sbError = new System.Text.StringBuilder();
			var model = new QuanoTec.Sys.Model.SysSetConnector();
			if (ModelFromPostData(model, ref sbError))
			{
				model.SerialNo = QuanoTec.Sys.Global.AppEnvironment.NewGuidString();
				if (ValidateConnector(model, false, sbError) && QuanoTec.Sys.Service.BasicInstance<Services.ConnectorService>.Instance.AddRecord(CurrentSession.GetCultureId(), model, ref sbError))
				{
					QuanoTec.Util.Com.JSON.WriteResponseWithData(Context, true, new QuanoTec.Util.Com.JSON()
						.AddString(Core2.ResourceKeys.akms(), model.SerialNo)
					);
					return;
				}
			}
			QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbError);
		}
		private bool ValidateConnector(QuanoTec.Sys.Model.SysSetConnector connector, bool isUpdate, System.Text.StringBuilder errors)
		{
			return true;
		}
		/// <summary>
		/// Only ids present in the cache are accepted. For any other id the failure response
		/// carries an empty sbError.
		/// </summary>
		public void doOpen(string id)
		{
			var sbError = new System.Text.StringBuilder();
			if (QuanoTec.Sys.Global.SysInitData.SysSetConnectorDic.ContainsKey(id))
			{
 
				var model = new QuanoTec.Sys.Model.SysSetConnector()
				{
					SerialNo = id,
				};
				QuanoTec.Sys.Model.SysSetConnector sysConnector;
				// The return value of FetchRecord is ignored and only sysConnector is inspected. A
				// fetched row with a non-empty Name stops the action with a fixed message, before
				// any insert.
				QuanoTec.Sys.Service.BasicInstance<Services.ConnectorService>.Instance.FetchRecord(CurrentSession.GetCultureId(), model, out sysConnector, ref sbError);
				if (sysConnector != null && sysConnector.Name != null && sysConnector.Name.Length > 0)
				{
					QuanoTec.Util.Com.JSON.WriteResponseWithMessage(Context, false, Core2.ResourceKeys.brku());
					return;
				}
				// Works on the copy returned by GetConnectorCopy, marks it secure and sets
				// UserName, Title, Extension and Address to the same resource value before
				// inserting it. If the insert fails, a fixed message is sent instead of sbError.
				var vModelData = QuanoTec.Sys.Global.SysInitData.GetConnectorCopy(id);
				vModelData.SetIsSecure(true);
				vModelData.UserName = Core2.ResourceKeys.ahpr();
				vModelData.Title = Core2.ResourceKeys.ahpr();
				vModelData.Extension = Core2.ResourceKeys.ahpr();
				vModelData.Address = Core2.ResourceKeys.ahpr();
				if (QuanoTec.Sys.Service.BasicInstance<Services.ConnectorService>.Instance.AddRecord(CurrentSession.GetCultureId(), vModelData, ref sbError))
				{
					QuanoTec.Util.Com.JSON.WriteResponseWithData(Context, true, new QuanoTec.Util.Com.JSON()
						.AddString(Core2.ResourceKeys.akms(), vModelData.SerialNo)
					);
				}
				else
				{
					QuanoTec.Util.Com.JSON.WriteResponseWithMessage(Context, false, Core2.ResourceKeys.brkv());
				}
				return;
			}
			else
			{
				QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbError);
			}
		}
		public void deleteData(string id)
		{
			var sbError = new System.Text.StringBuilder();
			var model = new QuanoTec.Sys.Model.SysSetConnector()
			{
				SerialNo = id,
			};
			if (!string.IsNullOrEmpty(id) && QuanoTec.Sys.Service.BasicInstance<Services.ConnectorService>.Instance.RemoveRecord(CurrentSession.GetCultureId(), model, ref sbError))
			{
				QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
			}
			else
			{
				QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbError);
			}
		}
		/// <summary>
		/// When issys is true, only the cache is read and the store is never queried. An id missing
		/// from the cache then falls through to the error response with an empty sbError.
		/// </summary>
		public void getData(string id, bool issys = false)
		{
			var sbError = new System.Text.StringBuilder();
			var vModelData = new QuanoTec.Sys.Model.SysSetConnector()
			{
				SerialNo = id,
			};
			if (!string.IsNullOrEmpty(id))
			{
				if (issys)
				{
					if (QuanoTec.Sys.Global.SysInitData.SysSetConnectorDic.ContainsKey(id))
					{
 
						var vMap = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                        QuanoTec.Sys.Global.SysInitData.SysSetConnectorDic[id].WriteData(vMap);
 
						QuanoTec.Util.Com.JSON.WriteResponseWithHash(Context, true, vMap);
						return;
					}
				}
				else
				{
					QuanoTec.Sys.Model.SysSetConnector vQueryData;
					if (QuanoTec.Sys.Service.BasicInstance<Services.ConnectorService>.Instance.FetchRecord(CurrentSession.GetCultureId(), vModelData, out vQueryData, ref sbError))
					{
						// For a secure stored connector whose id is also in the cache,
						// refConnector is set from ResolveConnector using the current global
						// before WriteData runs.
						if (vQueryData.GetIsSecure())
						{
							if (QuanoTec.Sys.Global.SysInitData.SysSetConnectorDic.ContainsKey(id))
							{
								var vModelData2 = QuanoTec.Sys.Global.SysInitData.ResolveConnector(QuanoTec.Sys.Global.AppEnvironment.CurGlobal, id);
								vQueryData.refConnector = vModelData2;
							}
						}
 
						var vMap = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
                        vQueryData.WriteData(vMap);
 
						QuanoTec.Util.Com.JSON.WriteResponseWithHash(Context, true, vMap);
						return;
					}
				}
			}
			QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbError);
		}
		/// <summary>
		/// Evaluates function funName on the posted connector without storing it. A caught
		/// exception sends its message as the result with a true flag, and a bind failure sends a
		/// fixed resource message, also with true. Only a script-validation failure sends false.
		/// </summary>
		public void debugFun(string funName)
		{
			var sbError = new System.Text.StringBuilder();
			var model = new QuanoTec.Sys.Model.SysSetConnector();
			if (ModelFromPostData(model, ref sbError))
			{
				if (!ValidateScripts(model, sbError))
				{
					QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbError);
					return;
				}
				try
				{
					var parameter = new com.jalvanix.ixritec.appcom.common.framework.ZmHashList();
					var returnValue = new com.jalvanix.ixritec.appcom.common.framework.ZmHashList();
					// CollectConnectorLists fills the parameter and return lists for funName, and
					// EvaluateFormula then uses them. Its result is converted with
					// JsonConverter2.ToJsonValue before it is written.
					Services.ConnectorService.CollectConnectorLists(model, funName, parameter, returnValue);
					object functionResult = DataAccess2.JsonConverter2.ToJsonValue(Services.ConnectorService.EvaluateFormula(CurrentSession.GetCultureId(), model, funName, parameter, returnValue, ref sbError));
					QuanoTec.Util.Com.JSON.WriteResponseObject(Context, true, Core2.ResourceKeys.ahpr(), functionResult, Core2.ResourceKeys.ahpr());
				}
				catch (System.Exception ex)
				{
					QuanoTec.Util.Com.JSON.WriteResponseObject(Context, true, Core2.ResourceKeys.ahpr(), ex.Message, Core2.ResourceKeys.ahpr());
				}
			}
			else
			{
				QuanoTec.Util.Com.JSON.WriteResponseObject(Context, true, Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.brkw(), Core2.ResourceKeys.ahpr());
				return;
			}
		}
		/// <summary>
		/// Checks UserName, Title and Extension in that order, each with its own label key and the
		/// connector Name. The first failure stops the rest, so at most one script's errors are
		/// appended per call.
		/// </summary>
		private bool ValidateScripts(QuanoTec.Sys.Model.SysSetConnector connector, System.Text.StringBuilder errors)
		{
			if (!Storage.ScriptValidator.ParserJs(connector.UserName, connector.Name, 1, Core2.ResourceKeys.brkx(), errors))
			{
				return false;
			}
			if (!Storage.ScriptValidator.ParserJs(connector.Title, connector.Name, 1, Core2.ResourceKeys.brky(), errors))
			{
				return false;
			}
			if (!Storage.ScriptValidator.ParserJs(connector.Extension, connector.Name, 1, Core2.ResourceKeys.brkz(), errors))
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Steps run in short-circuit order: bind, script check, connector check, then update. No
		/// later step runs once an earlier one fails.
		/// </summary>
		public void updateData()
		{
			var sbError = new System.Text.StringBuilder();
			var model = new QuanoTec.Sys.Model.SysSetConnector();
			if (ModelFromPostData(model, ref sbError) && ValidateScripts(model, sbError) && ValidateConnector(model, true, sbError) && QuanoTec.Sys.Service.BasicInstance<Services.ConnectorService>.Instance.UpdateRecord(CurrentSession.GetCultureId(), model, ref sbError))
			{
				QuanoTec.Util.Com.JSON.WriteResponse(Context, true);
			}
			else
			{
				QuanoTec.Util.Com.JSON.WriteResponseWithBuilder(Context, false, sbError);
			}
		}
	}
}
