/*
 * Models a template block whose tag is avse for every target except WeiXinHtml.
 */
namespace Widgets;

using Core2;
using DataAccess;
using QuanoTec.Design;
using System.Runtime.CompilerServices;
using DallaRen;

internal class TemplateBlock2 : ChildContainerModel
{
    internal const string TemplateBlockLabel = "模板块";

    [SpecialName]
    internal override string GetEmptyValue()
    {
        return ResourceKeys.avzl();
    }

    internal TemplateBlock2()
    {
        SetTagStyle(ModelTagStyle.TemplateBlock);
    }

    /// <summary>
    /// IsComponentHtml is tested first, so a context where it holds gets avse whatever its
    /// Language. Only a non-component WeiXinHtml context reaches avsf.
    /// </summary>
    [SpecialName]
    internal override string GetTargetTag()
    {
        if (GetTransContext().IsComponentHtml)
        {
            return ResourceKeys.avse();
        }
        if (GetTransContext().Language == LanguageType.UniAppHtml)
        {
            return ResourceKeys.avse();
        }
        if (GetTransContext().Language == LanguageType.WeiXinHtml)
        {
            return ResourceKeys.avsf();
        }
        return ResourceKeys.avse();
    }
}
