/*
 * A map model that uses one tag for WeiXin and UniApp and another for every other target, with
 * awaj as its empty value.
 */
using Core2;
using DataAccess;
using QuanoTec.Design;
using DallaRen;

namespace Widgets;

internal class MapControl : DataAccess.ChildContainerModel
{
	internal const string MapLabel = "地图组件";

	internal override string GetEmptyValue()
	{
		return ResourceKeys.awaj();
	}

	internal MapControl()
	{
		SetTagStyle(ModelTagStyle.Map);
	}

	internal override string GetTargetTag()
	{
		if (GetTransContext().Language == LanguageType.WeiXinHtml || GetTransContext().Language == LanguageType.UniAppHtml)
		{
			return ResourceKeys.avtg();
		}
		return ResourceKeys.ajxi();
	}

	internal override void ReactVargOutCheck(com.jalvanix.ixritec.appcom.common.framework.ZmHash c)
	{
		// The third React entry reuses awaj, the same key GetEmptyValue returns.
		base.ReactVargOutCheck(c);
		c.Set(ResourceKeys.ajsv(), ResourceKeys.bskt());
		c.Set(ResourceKeys.badi(), ResourceKeys.bafs());
		c.Set(ResourceKeys.akso(), ResourceKeys.awaj());
	}
}
