/*
 * Models a single-list container whose only behaviour beyond the base container is its output tag.
 */
namespace Widgets;

using Core2;
using DataAccess;
using QuanoTec.Design;
using System.Runtime.CompilerServices;

internal class SingleList : ChildContainerModel
{
    internal SingleList()
    {
        SetTagStyle(ModelTagStyle.SingleList);
    }

    /// <summary>
    /// Records aryt as a used output on every call, then returns it as the tag.
    /// </summary>
    [SpecialName]
    internal override string GetTargetTag()
    {
        AddUseOutput(ResourceKeys.aryt());
        return ResourceKeys.aryt();
    }
}
