/*
 * A Lottie animation model whose rendered tag depends on the translation context. Component HTML
 * uses a Vue tag; otherwise a plain tag is used and also added to module output. The empty value
 * comes from a resource key, and bind attributes and the empty hook are left to the base class.
 */
using System.Collections.Generic;

namespace App.Wrappers {
    /// <summary>
    /// Lottie动画类。
    /// </summary>
    internal class LottieComponent : DataAccess.ChildContainerModel {

        /// <summary>
        /// 模型的XML标签鉴别符，静态普通模型变量。
        /// </summary>
        internal const string LottieLabel = "lottie动画";

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetEmptyValue() {
            return Core2.ResourceKeys.LottieEmptyValue();
        }

        /// <summary>
        /// 初始化构造函数。
        /// </summary>
        internal LottieComponent() {
            //设置：控件所用的XML标签
            this.SetTagStyle(QuanoTec.Design.ModelTagStyle.ctrlottie);
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetTargetTag() {

            if (GetTransContext().IsComponentHtml) {

                // Returning here skips AddModuleOutput, so component HTML output never records the
                // module.
                return Core2.ResourceKeys.LottieVueTag();
            }

            this.AddModuleOutput(Core2.ResourceKeys.LottieTag());
            //返回：模型的类型代号
            return Core2.ResourceKeys.LottieTag();
        }

        internal override void WriteBindAttributes(QuanoTec.Sys.GenCode.UiTransWriter c, Dictionary<string, object> e) {
            base.WriteBindAttributes(c, e);
        }

        internal override void WriteEmptyHook(QuanoTec.Sys.GenCode.UiTransWriter c, Dictionary<string, object> e) {
            base.WriteEmptyHook(c, e);
        }
    }
}
