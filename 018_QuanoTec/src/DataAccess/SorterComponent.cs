/*
 * A sorter model built directly on BaseModel rather than a child container. It always renders the
 * sorter tag but registers it as a component only when the context produces component HTML. Its
 * ReactVargOutCheck adds tag, type and class entries to the given hash after the base entries, and
 * its empty value comes from a resource key.
 */
using System.Collections.Generic;

namespace DataAccess {
    /// <summary>
    /// 排序组件类。
    /// </summary>
    internal class SorterComponent : QuanoTec.Design.BaseModel {

        /// <summary>
        /// 模型的XML标签鉴别符，静态普通模型变量。
        /// </summary>
        internal const string SorterLabel = "排序组件";

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetEmptyValue() {
            return Core2.ResourceKeys.SorterEmptyValue();
        }

        /// <summary>
        /// 初始化构造函数。
        /// </summary>
        internal SorterComponent() {
            //设置：控件所用的XML标签
            this.SetTagStyle( QuanoTec.Design.ModelTagStyle.ctrsorter );
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetTargetTag() {
            // The sorter tag is returned either way; only the registration depends on component
            // HTML output.
            if (GetTransContext().IsComponentHtml) {
                //新版vue侧
                this.RegisterComponent(Core2.ResourceKeys.SorterTag());
            }
            //返回：模型的类型代号
            return Core2.ResourceKeys.SorterTag();
        }

        internal override void WriteAttribute(string c, string e, QuanoTec.Sys.GenCode.UiTransWriter i, Dictionary<string, object> l, HtmlAgilityPack.AttributeValueQuote n = HtmlAgilityPack.AttributeValueQuote.DoubleQuote) {
            // The quote style defaults to double quotes when callers omit it, and it is passed to
            // the base unchanged.
            base.WriteAttribute(c, e, i, l, n);
        }

        internal override void ReactVargOutCheck(com.jalvanix.ixritec.appcom.common.framework.ZmHash c) {
            base.ReactVargOutCheck(c);
            // These run after base.ReactVargOutCheck, so the hash already holds whatever the base
            // added before the three sorter entries go in.
            c.Set(Core2.ResourceKeys.HashTagKey(), Core2.ResourceKeys.SorterTag());
            c.Set(Core2.ResourceKeys.HashTypeKey(), Core2.ResourceKeys.SorterTypeValue());
            c.Set(Core2.ResourceKeys.HashClassKey(), Core2.ResourceKeys.SorterClassValue());
        }
    }
}
