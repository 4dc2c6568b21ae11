/*
 * Models a data view element that adds only a data name to the base control's JSON and renders no
 * content of its own.
 */
using Newtonsoft.Json.Linq;
using App.Codegen;
using CodeGen.Pages;
using Core;
using Core2;
using QuanoTec.Design;

namespace PageGeneration
{
    internal class DataViewDesigner : ControlDesignModel
    {
        /// <summary>
        /// Data name saved and loaded under the DataName key; it stays empty until loaded.
        /// </summary>
        internal string dewdataname = ResourceKeys.Empty();

        internal DataViewDesigner()
        {
        }

        /// <summary>
        /// 实例化一个设计对象并取得配置表格中所有属性
        /// </summary>
        /// <returns>返回配置表格中属性和值</returns>
        internal static DataViewDesigner GetDataDesigner()
        {
            // The as cast returns null if the registry creates a different model for this tag
            // style.
            DataViewDesigner getDesigner = ModelRegistry2.Instance.CreateModelFor(ModelTagStyle.vdataDesigner) as DataViewDesigner;
            return getDesigner;
        }

        /// <summary>
        /// 让代码生成器直接获取标签类型的内置变量
        /// </summary>
        /// <returns>如果子类override的此方法，则设计的类型中，内置变量名必然相同</returns>
        internal override string GetTagName()
        {
            return ResourceKeys.DataViewTag();
        }

        /// <summary>
        /// 带有前缀可能不一样的属性
        /// </summary>
        /// <param name="json"></param>
        /// <param name="context"></param>
        internal override void SaveBindingsJson(JObject json, PreCompileWrapper context)
        {
            // Writes the base properties first, then the data name; LoadBindingsJson reads the
            // same key back after its own base load.
            base.SaveBindingsJson(json, context);
            JsonHelper2.AddString(context, dewdataname, json, ResourceKeys.DataName());
        }

        /// <summary>
        /// 带有前缀可能不一样的属性 
        /// </summary>
        /// <param name="json"></param>
        /// <param name="context"></param>
        internal override void LoadBindingsJson(JObject json, PreCompileWrapper context)
        {
            base.LoadBindingsJson(json, context);
            dewdataname = JsonHelper2.GetString(context, json, ResourceKeys.DataName());
        }

        /// <summary>
        /// Left empty, so this element adds no body content when the page is written.
        /// </summary>
        internal override void RenderContent(HtmlPageWriter writer)
        {
        }
    }
}
