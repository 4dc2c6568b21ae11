/*
 * An export model that always renders under a fixed tag from resource keys. It registers that tag
 * as a component each time GetTargetTag is asked.
 */
namespace App.Wrappers {
    /// <summary>
    /// 导出报表类。
    /// </summary>
    internal class ExportXlsComponent : DataAccess.ChildContainerModel {

        /// <summary>
        /// 初始化构造函数。
        /// </summary>
        internal ExportXlsComponent() {
            //设置：控件所用的XML标签
            this.SetTagStyle(QuanoTec.Design.ModelTagStyle.ExportXls);
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string GetTargetTag() {

            // Registration happens on every call, not once per instance.
            this.RegisterComponent(Core2.ResourceKeys.ExportXlsTag());
            //返回：模型的类型代号
            return Core2.ResourceKeys.ExportXlsTag();
        }

    }
}
