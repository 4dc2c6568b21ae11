/*
 * Container model for an operate bar. Its three action fields and its extra attribute are turned
 * into bindings just before writing. GetTargetTag records its tag through AddBottomUseOutput
 * rather than AddUseOutput. WriteBindAttributes adds a display binding, two two-way bindings and a
 * single-quoted binding for whichever of these values are non-empty, and then lets the base write.
 */
using System.Collections.Generic;
using Core2;
using HtmlAgilityPack;
using ChildContainerModel = DataAccess.ChildContainerModel;
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;

namespace Widgets;

//
// 操作栏 ZmOperates
//
internal class OperateBar : ChildContainerModel
{
    /// <summary>
    /// ExtraAttr is internal and is assigned directly, while the three action fields go through
    /// their setters. Null or empty values in any of the four produce no binding.
    /// </summary>
    internal string ExtraAttr;//按钮向左偏移量
    private string firstAction;//中间按钮显示内容
    private string secondAction;//中间按钮ico
    private string thirdAction;//回调函数

    internal OperateBar()
        : base()
    {
        SetTagStyle(ModelTagStyle.ZmOperates);
    }

    /// <summary>
    /// 中间按钮内容
    /// </summary>
    public string GetFirstAction()
    {
        return firstAction;
    }

    internal void SetFirstAction(string action)
    {
        firstAction = action;
    }

    /// <summary>
    /// 中间按钮图标
    /// </summary>
    public string GetSecondAction()
    {
        return secondAction;
    }

    internal void SetSecondAction(string action)
    {
        secondAction = action;
    }

    /// <summary>
    /// 回调函数名称
    /// </summary>
    public string GetThirdAction()
    {
        return thirdAction;
    }

    internal void SetThirdAction(string action)
    {
        thirdAction = action;
    }

    override internal string GetTargetTag()
    {
        AddBottomUseOutput(ResourceKeys.ascw());
        return ResourceKeys.ascw();
    }

    internal override void WriteBindAttributes(UiTransWriter writer, Dictionary<string, object> data)
    {
        // All four bindings are added before base.WriteBindAttributes runs. The third action comes
        // first, as a display binding. The first and second actions follow as two-way bindings
        // under auzo and axjw. ExtraAttr comes last, under bsmd.
        if (!string.IsNullOrEmpty(GetThirdAction()))
        {
            AddDisplayBinding(GetThirdAction());
        }
        if (!string.IsNullOrEmpty(GetFirstAction()))
        {
            AddTwoWayBinding(ResourceKeys.auzo(), GetFirstAction());
        }
        if (!string.IsNullOrEmpty(GetSecondAction()))
        {
            AddTwoWayBinding(ResourceKeys.axjw(), GetSecondAction());
        }
        if (!string.IsNullOrEmpty(ExtraAttr))
        {
            AppendBinding(ResourceKeys.bsmd(), ExtraAttr, AttributeValueQuote.SingleQuote);
        }
        base.WriteBindAttributes(writer, data);
    }
}
