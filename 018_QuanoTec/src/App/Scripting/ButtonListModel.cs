/*
 * Models a horizontal button list whose title-bar type drives both its children and its own
 * output. WriteNode first pushes the list's title-bar type into each OperateButtonModel child and
 * then writes the node, so SetTitleBarType has to be called before writing for the children to
 * pick it up. WriteBindAttributes then adds a styles attribute built from a fixed prefix plus the
 * lowercased type name.
 */
namespace App.Scripting
{
    internal class ButtonListModel : Containers.HorizontalLayout
    {
        internal const string ListLabel = "按钮列表";
        /// <summary>
        /// Read by GetTargetTag, WriteNode and WriteBindAttributes; only SetTitleBarType changes
        /// it.
        /// </summary>
        private QuanoTec.Sys.Core.GTitleBarType titleBarType;
        internal override string GetEmptyValue() => Core2.ResourceKeys.ButtonListCaption();
        internal QuanoTec.Sys.Core.GTitleBarType GetTitleBarType() => titleBarType;
        internal void SetTitleBarType(QuanoTec.Sys.Core.GTitleBarType type)
        {
            titleBarType = type;
        }
        internal ButtonListModel()
        {
            // 父类
            SetTagStyle(QuanoTec.Design.ModelTagStyle.ButtonList);

            // 初始
            SetValueText(Core2.ResourceKeys.ButtonListTitle());
        }
        /// <summary>
        /// A MainList title bar records the main-title tag as a used component and returns it. Every
        /// other type keeps the base tag.
        /// </summary>
        internal override string GetTargetTag()
        {
            if (GetTitleBarType() == QuanoTec.Sys.Core.GTitleBarType.MainList)
            {
                RegisterComponent(Core2.ResourceKeys.ButtonListMainTitle());
                return Core2.ResourceKeys.ButtonListMainTitle();
            }

            return base.GetTargetTag();
        }
        internal override void WriteNode(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data)
        {
            // 模板孩子
            foreach (QuanoTec.Design.BaseModel child in Children)
            {
                // Children of other types are left untouched. The push runs on every write, so a
                // later type change reaches the children on the next write.
                if (child is OperateButtonModel)
                {
                    (child as OperateButtonModel).SetTitleBarType(GetTitleBarType());
                }
            }

            base.WriteNode(writer, data);
        }
        internal override void WriteBindAttributes(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data)
        {
            base.WriteBindAttributes(writer, data);

            // Example: a title-bar type named MainList yields the effect prefix followed by
            // mainlist as the attribute value.
            WriteAttribute(Core2.ResourceKeys.ButtonListStyles(), Core2.ResourceKeys.ButtonListEffectPrefix() + GetTitleBarType().ToString().ToLower(), writer, data, HtmlAgilityPack.AttributeValueQuote.DoubleQuote);
        }
    }
}
