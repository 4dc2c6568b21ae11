/*
 * A child-container model whose rendered tag is the custom name stored through SetCustomName and
 * read back by GetTargetTag. Its empty value comes from a resource key, and bind attributes are
 * written by the base class unchanged.
 */
using System.Collections.Generic;

namespace App.Wrappers {
    /// <summary>
    /// 自定义组件类。
    /// </summary>
    internal class CustomComponent : DataAccess.ChildContainerModel {

        /// <summary>
        /// 模型的XML标签鉴别符，静态普通模型变量。
        /// </summary>
        internal const string CustomLabel = "自定义组件";

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetEmptyValue() {
            return Core2.ResourceKeys.CustomEmptyValue();
        }

        /// <summary>
        /// This stays null until SetCustomName runs, so GetTargetTag returns null before then.
        /// </summary>
        private string customName;

        /// <summary>
        /// 初始化构造函数。
        /// </summary>
        internal CustomComponent() {
            //设置：控件所用的XML标签
            this.SetTagStyle( QuanoTec.Design.ModelTagStyle.CustomCompontent );
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal string GetCustomName() {
            return this.customName;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal void SetCustomName(string c) {
            this.customName = c;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetTargetTag() {
            return this.GetCustomName();
        }

        internal override void WriteBindAttributes(QuanoTec.Sys.GenCode.UiTransWriter c, Dictionary<string, object> e) {
            base.WriteBindAttributes(c, e);
        }
    }
}
