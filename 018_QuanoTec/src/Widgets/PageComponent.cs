/*
 * Container model for the pagination component. It has a fixed description as value text, and its
 * tag is recorded through AddUseOutput. The node is written only for native targets.
 */
using System.Collections.Generic;
using Core2;
using ChildContainerModel = DataAccess.ChildContainerModel;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;

namespace Widgets;

//
// 分页组件 UiPage
//
internal class PageComponent : ChildContainerModel
{
    internal const string TypeLabel = "分页组件";

    override internal string GetEmptyValue()
    {
        return ResourceKeys.awau();
    }

    internal PageComponent()
        : base()
    {
        SetTagStyle(ModelTagStyle.UiPage);
        SetValueText(ResourceKeys.avui());// 描述
    }

    override internal string GetTargetTag()
    {
        AddUseOutput(ResourceKeys.avdt());
        return ResourceKeys.avdt();
    }

    override internal void WriteNode(UiTransWriter writer
        , Dictionary<string, object> data)
    {
        // For any other target nothing is written. For native targets the script type is switched
        // before the base writes the node, so the base writes under the bout script type.
        if (GetTransContext().IsNativeHtml)
        {
            SetScriptType(ResourceKeys.bout());//切换到脚本类型
            base.WriteNode(writer, data);
        }
    }
}
