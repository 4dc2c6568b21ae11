/*
 * Upload designer that adds a storage directory setting to the upload base. The value round-trips
 * through the tag JSON under one key and is rendered as an attribute only when it differs from its
 * initial default.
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
    /// 可设存储目录的文件上传
    /// </summary>
    class PathUploadDesigner : PageGeneration.UploadDesignerBase
    {
        /// <summary>
        /// 文件存储目录
        /// </summary>
        internal string MyFileSaveName = Consts.aqbk();

        internal PathUploadDesigner()
        {
        }

        #region "其余标签属性"

        /// <summary>
        /// 【重载】扩展标签全局属性附加
        /// </summary>
        /// <returns></returns>
        internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject jdata, Core.PreCompileWrapper tagData)
        {
            base.SaveBindingsJson(jdata, tagData);

            // The directory is saved even when it still holds its default.
            Core.JsonHelper2.AddString(tagData,
                this.MyFileSaveName,
                jdata,
                Consts.bvuu());
        }

        /// <summary>
        /// 【重载】扩展标签解析器
        /// </summary>
        /// <param name="jdata"></param>
        /// <param name="tagData"></param>
        internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject jdata, Core.PreCompileWrapper tagData)
        {
            base.LoadBindingsJson(jdata, tagData);

            // The loaded value replaces the initializer default.
            this.MyFileSaveName = Core.JsonHelper2.GetString(tagData,
                jdata,
                Consts.bvuu());
        }

        /// <summary>
        ///  【重载】创建钩子插件JavaScript文件
        /// </summary>
        /// <param name="sw">构建器</param>
        internal override void OnRenderAfter(App.Codegen.HtmlPageWriter sw)
        {
            // An empty directory or one equal to the initializer default writes no attribute, so
            // the attribute appears only for a changed setting.
            if (!string.IsNullOrEmpty(MyFileSaveName) && MyFileSaveName != Consts.aqbk()) {
                sw.CurrentWriter().WriteQuotedAttribute(Consts.bvuu(), MyFileSaveName, true);//文件存储目录
            }

			// The base call comes after the directory attribute, so that attribute precedes the
			// value, binding and size attributes the upload base writes.
			base.OnRenderAfter(sw);
        }
        #endregion
    }
}
