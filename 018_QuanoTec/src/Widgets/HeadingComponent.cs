/*
 * Container model for an h2-style heading. It keeps its text in a private field with a getter and
 * a setter. The constructor sets the TitleText tag style. GetTargetTag returns ajtx for WeiXin and
 * auha for every other target, and registers no output.
 */
using Core2;
using ChildContainerModel = DataAccess.ChildContainerModel;
using QuanoTec.Design;

namespace Widgets;

//
// 标题h2 TitleText
//
internal class HeadingComponent : ChildContainerModel
{
    internal const string TypeLabel = "标题h2组件";
    private string headingText;//值

    internal HeadingComponent()
        : base()
    {
        SetTagStyle(ModelTagStyle.TitleText);
    }

    public string GetHeadingText()
    {
        return headingText;
    }

    internal void SetHeadingText(string text)
    {
        headingText = text;
    }

    override internal string GetTargetTag()
    {
        if (GetTransContext().IsWeiXinHtml)
        {
            return ResourceKeys.ajtx();
        }
        return ResourceKeys.auha();
    }
}
