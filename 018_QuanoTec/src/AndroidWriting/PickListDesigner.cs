/*
 * Designer model for picking from a dictionary, built on the upload base. It keeps a root code, a
 * leaf-only flag and a data binding value, saves all three to the tag JSON and reads them back.
 * After the base rendering, the root code is emitted through WriteScript and the other two values
 * through WriteAttribute.
 */
using HtmlAgilityPack;
using QuanoTec;
using QuanoTec.Design;
using QuanoTec.Sys;
using QuanoTec.Sys.GenCode;
using Consts = Core2.ResourceKeys;

namespace AndroidWriting
{
    /// <summary>
    /// 字典选取
    /// </summary>
    class PickListDesigner : PageGeneration.UploadDesignerBase
    {
        internal const string DictionaryLabel = "字典选择";
        internal const string PickListDesignerName = "picklistDesigner";

        /// <summary>
        /// 绑定字典根节点的code码
        /// </summary>
        internal string MyRootCode = string.Empty;

        /// <summary>
        /// 是否仅叶子节点
        /// </summary>
        internal string MyOnlyLeaf = string.Empty;

        /// <summary>
        /// 数据绑定
        /// </summary>
        internal string DictionaryValue = Consts.akjy();

        internal PickListDesigner()
        {
        }

        #region

        /// <summary>
        /// 【重载】扩展标签全局属性附加
        /// </summary>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject jdata, Core.PreCompileWrapper tagData)
        {
            base.SaveBindingsJson(jdata, tagData);
            // Keys here match LoadBindingsJson and OnRenderAfter one for one.
            Core.JsonHelper2.AddString(tagData,
                this.MyRootCode,
                jdata,
                Consts.aijc());
            Core.JsonHelper2.AddString(tagData,
                this.MyOnlyLeaf,
                jdata,
                Consts.bvuv());
            // This is the same key that TagDesignerBase and DesignerBase use for their data
            // fields.
            Core.JsonHelper2.AddString(tagData,
                 this.DictionaryValue,
                 jdata,
                 Consts.btif());
        }

        /// <summary>
        /// 【重载】扩展标签解析器
        /// </summary>
        /// <param name="jdata"></param>
        /// <param name="tagData"></param>
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject jdata, Core.PreCompileWrapper tagData)
        {
            base.LoadBindingsJson(jdata, tagData);

            // The root code and the leaf flag take whatever GetString returns. DictionaryValue
            // instead passes its initializer value as the fallback argument to GetStringOrDefault.
            this.MyRootCode = Core.JsonHelper2.GetString(tagData,
                jdata,
                Consts.aijc());
            this.MyOnlyLeaf = Core.JsonHelper2.GetString(tagData,
                jdata,
                Consts.bvuv());
            this.DictionaryValue = Core.JsonHelper2.GetStringOrDefault(tagData,
                jdata,
                Consts.btif(),
                Consts.akjy());
        }

        #endregion

        /// <summary>
        ///  【重载】创建钩子插件JavaScript文件
        /// </summary>
        /// <param name="sw">构建器</param>
        internal override void OnRenderAfter(App.Codegen.HtmlPageWriter sw)
        {
            // The upload base writes its attributes first, so the three values below follow them.
            base.OnRenderAfter(sw);//要最前执行

            // Only the root code goes through WriteScript; the leaf flag and the data binding use
            // WriteAttribute.
            this.WriteScript(sw, Consts.aijc(), MyRootCode);
            this.WriteAttribute(sw, Consts.bvuv(), MyOnlyLeaf);
            this.WriteAttribute(sw, Consts.btif(), DictionaryValue);
        }

        /// <summary>
        /// 控件名称
        /// </summary>
        /// <returns></returns>
        internal override string GetTagName()
        {
            return Consts.alho();
        }

        /// <summary>
        /// 控件逻辑设计对象
        /// </summary>
        /// <returns></returns>
        internal static PickListDesigner GetDesigner()
        {
            // The as cast yields null if the registry returns another type.
            var obj = Core.ModelRegistry2.Instance.CreateModelFor(Consts.bnqn());
            return obj as PickListDesigner;
        }
    }
}
