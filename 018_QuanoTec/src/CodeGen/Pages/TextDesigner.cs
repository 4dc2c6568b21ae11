/*
 * Models a plain text element whose text is written verbatim as the element's content, with no
 * base content rendering. Width and Height are stored under the cols and rows keys and Text under
 * the default-value key. TableCellDesigner creates these directly for captions, icons and cell
 * values by setting Caption and Text and then calling RenderTo.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using QuanoTec.Design;
using Core;
using Core2;
using App.Codegen;
namespace CodeGen.Pages
{
    /// <summary>
    /// 简单文本
    /// </summary>
    internal class TextDesigner : BaseDesignModel
    {
        internal const int ViewMode = 291;
        internal const string TextDesignerKey = "textDesigner";
        internal const string TextLabel = "简单文本";

        #region ============序列化===============
        internal override void SaveBindingsJson(JObject jObject, PreCompileWrapper context)
        {
            base.SaveBindingsJson(jObject, context);
            JsonHelper2.AddInt(context, Width, jObject, ResourceKeys.Cols());
            JsonHelper2.AddInt(context, Height, jObject, ResourceKeys.Rows());
            JsonHelper2.AddString(context, Text, jObject, ResourceKeys.DefaultValueKey());
        }
        internal override void LoadBindingsJson(JObject jObject, PreCompileWrapper context)
        {
            base.LoadBindingsJson(jObject, context);
            Width = JsonHelper2.GetInt(context, jObject, ResourceKeys.Cols());
            Height = JsonHelper2.GetInt(context, jObject, ResourceKeys.Rows());
            Text = JsonHelper2.GetString(context, jObject, ResourceKeys.DefaultValueKey());
        }
        #endregion

        #region ===========属性编辑===========
        internal override List<string> GetClassList()
        {
            List<string> listAttr = new List<string>();
            listAttr.AddRange(base.GetClassList());
            // A positive Order adds one width class, e.g. Order 3 gives the width prefix followed
            // by "3"; the Contains check keeps it from appearing twice if the base list already
            // holds it, and an Order of 0 or below adds nothing.
            if (Order > 0)
            {
                string strAttr = ResourceKeys.WidthClassPrefix() + Order.ToString();
                if (!listAttr.Contains(strAttr))
                {
                    listAttr.Add(strAttr);
                }
            }
            return listAttr;
        }
        #endregion
        internal override void OnRenderAfter(HtmlPageWriter writer)
        {
            base.OnRenderAfter(writer);
        }
        internal override string GetTagName()
        {
            return ResourceKeys.Text();
        }
        internal override void OnRenderBefore(HtmlPageWriter writer)
        {
            // Writes Text without calling base.OnRenderBefore, so the raw text takes the place of
            // any base content step.
            writer.CurrentWriter().WriteString(Text);
        }
        internal static TextDesigner Instance()
        {
            return ModelRegistry2.Instance.CreateModelFor(ResourceKeys.TextDesignerName()) as TextDesigner;
        }

        //设置行列数
        internal int Width = 50;
        internal int Height = 7;

        internal string Text = ResourceKeys.Empty();
    }

}
