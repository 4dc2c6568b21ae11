/*
 * A child-container model that applies a fixed tag style and a preset value text in its
 * constructor.
 */
namespace App.Wrappers {
    /// <summary>
    /// 自适应容器类。
    /// </summary>
    internal class FitDivComponent : DataAccess.ChildContainerModel {

        /// <summary>
        /// 初始化构造函数。
        /// </summary>
        internal FitDivComponent() {
            //设置：控件所用的XML标签
            this.SetTagStyle(QuanoTec.Design.ModelTagStyle.FitDiv);
            this.SetValueText(Core2.ResourceKeys.FitDivValue());
        }

    }
}
