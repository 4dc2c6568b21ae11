/*
 * Container model for a popup window. It sets the window tag style, supplies its own empty value,
 * and registers a module output each time its target tag is asked for. Its binding and empty-hook
 * overrides only call the base.
 */
using System.Collections.Generic;
using QuanoTec.Design;
using HtmlAgilityPack;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.GenCode;
using DallaRen;


namespace Widgets
{
    internal class PopupWindowWidget : DataAccess.ChildContainerModel
    {
        internal const string PopupTitle = "弹出窗口";

        internal override string GetEmptyValue() => Core2.ResourceKeys.avdq();

        internal PopupWindowWidget()
        {
            SetTagStyle(ModelTagStyle.ZmWindow);
        }

        internal override string GetTargetTag()
        {
            // AddModuleOutput runs on every call, before the same key is returned.
            AddModuleOutput(Core2.ResourceKeys.avdp());
            return Core2.ResourceKeys.avdp();
        }

        internal override void WriteBindAttributes(UiTransWriter c, Dictionary<string, object> e)
        {
            base.WriteBindAttributes(c, e);
        }

        internal override void WriteEmptyHook(UiTransWriter c, Dictionary<string, object> e)
        {
            base.WriteEmptyHook(c, e);
        }

    }
}
