/*
 * Handles one rename request. It reads the change type, the old and new names, a code-schema flag
 * and a direction from the posted form, then passes them with the culture tag to
 * ReNameTool.ExecReName.
 */
using System;
using System.Text;
using QuanoTec.AppTools;
using QuanoTec.Sys.Global;
using QuanoTec.Util.Com;
using QuanoTec.WebStart.Controllers;
using ZmHash = com.jalvanix.ixritec.appcom.common.framework.ZmHash;

namespace QuanoTec.WebApp.Service;

/// <summary>
/// 系统配置信息
/// </summary>
[DesignRoute("SysConfigTime/[action].aspx")]
public class SysConfigTimeController : WebAppServiceBase
{
	//	重命名数据
	public void reNameData()
	{
		StringBuilder message = new StringBuilder();
		ZmHash hash = HashFromPostData();
		string changeType = hash.GetStringValue("changeType");
		string orginName = hash.GetStringValue("oldBasNam");
		string newName = hash.GetStringValue("newBasNam");
		string isCodeSchemaNO = hash.GetStringValue("isCodeSchemaNO");
		string runDirection = hash.GetStringValue("runDirection");

		// Both parses ignore case. An unknown or missing value makes Enum.Parse throw instead of
		// producing a failure reply.
		ReNameBillType reNameBillType = Enum.Parse<ReNameBillType>(changeType, true);
		ReNameType reNameType = Enum.Parse<ReNameType>(runDirection, true);
		
		if (ReNameTool.ExecReName(AppEnvironment.CultureTag, reNameBillType, orginName, newName, isCodeSchemaNO, reNameType, message))
		{
			JSON.WriteResponse(Context, true);
			return;
		}

		JSON.WriteResponseWithBuilder(Context, false, message);
	}
}
