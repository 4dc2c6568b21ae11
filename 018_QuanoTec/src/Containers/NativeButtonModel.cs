/*
 * Models a native button that always targets the normal button view and writes style, icon and
 * hint through InputModelBase's hooks. It does not override WriteLabel, so no label attribute is
 * written for it.
 */
namespace Containers
{
    /// <summary>
    /// 原生按钮
    /// </summary>
    internal class NativeButtonModel : App.Wrappers.InputModelBase
    {
        internal const string NativeButtonLabel = "原生按钮";
        internal override string GetEmptyValue() => Core2.ResourceKeys.NativeButtonCaption();
        internal NativeButtonModel()
        {
            SetValueText(Core2.ResourceKeys.NativeButtonSpec());
        }

        #region 转换事件
        // 类型描述
        internal override string GetTargetTag() => Core2.ResourceKeys.NormalButtonView();

        internal override void WriteMeta(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data)
        {
            WriteStringAttribute(Core2.ResourceKeys.StyleAttr(), Style, writer, data);
            WriteStringAttribute(Core2.ResourceKeys.IconAttr(), Icon, writer, data);
        }

        /// <summary>
        /// Only the hint is written here; WriteMeta above handles style and icon.
        /// </summary>
        internal override void WriteExtra(QuanoTec.Sys.GenCode.UiTransWriter writer, System.Collections.Generic.Dictionary<string, object> data)
        {
            WriteStringAttribute(Core2.ResourceKeys.HintAttr(), Hint, writer, data);
        }
        #endregion
    }
}
