/*
 * A label model over BaseDesignModel with six string settings and a show binding. Each is saved
 * and loaded under a key that OnRenderAfter also uses as the attribute name. Loading fills in a
 * default image name when Mode has one particular value and no image is stored. Rendering writes
 * Label and Mode as quoted attributes, and writes the other strings only when non-empty. The show
 * binding comes after them, then the base output. GetClassList adds the prefix-plus-Order class
 * only for a positive Order and only once.
 */
using QuanoTec.Module.DesignerModule;


using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json.Linq;
using Core;
using Core2;
using App.Codegen;

namespace CodeGen.Pages
{
    class LabelDesignModel : QuanoTec.Design.BaseDesignModel
    {
        public LabelDesignModel()
        {

        }
        /// <summary>
        /// 标签类型
        /// </summary>
        internal  string Label= ResourceKeys.ahpr();
        /// <summary>
        /// Like imgname, Source and Format, this is written as an attribute only when non-empty.
        /// </summary>
        internal string linkids = ResourceKeys.ahpr();
        /// <summary>
        /// 是否显示
        /// </summary>
        internal QuanoTec.Design.BoolBindingAttr show = new QuanoTec.Design.BoolBindingAttr();
        /// <summary>
        /// 标签内容
        /// </summary>
        internal string Mode = ResourceKeys.ahpr();
        /// <summary>
        /// 图片名称
        /// </summary>
        internal string imgname = ResourceKeys.ahpr();
        /// <summary>
        /// 选中class
        /// </summary>
        internal string Source = ResourceKeys.ahpr();
        internal string Format = ResourceKeys.ahpr();
        /// <summary>
        /// 编辑器唯一标识
        /// </summary>
        internal const int ModelCode = 500;
        /// <summary>
        /// 编辑器类型
        /// </summary>
        internal const string DesignerKey = "labelDesigner";
        /// <summary>
        /// 标题
        /// </summary>
        internal const string DisplayName = "标签label";
        /// <summary>
        /// 从设置
        /// </summary>
        /// <param name="jarr"></param>
        /// <param name="pro"></param>
        internal override void SaveBindingsJson(JObject jarr, PreCompileWrapper pro)
        {
            base.SaveBindingsJson(jarr, pro);
            // The save order differs from the load order; values are matched by key, so either
            // method can be reordered on its own.
            JsonHelper2.AddString(pro, Label, jarr, ResourceKeys.brap());
            JsonHelper2.AddString(pro, Mode, jarr, ResourceKeys.bepl());
            JsonHelper2.AddAttrAlways(pro, show, jarr, ResourceKeys.bnrh());
            JsonHelper2.AddString(pro, imgname, jarr, ResourceKeys.bnri());
            JsonHelper2.AddString(pro, Source, jarr, ResourceKeys.braq());
            JsonHelper2.AddString(pro, Format, jarr, ResourceKeys.brar());
            JsonHelper2.AddString(pro, linkids, jarr, ResourceKeys.bnrj());
        }
        /// <summary>
        /// 从json取
        /// </summary>
        /// <param name="jarr"></param>
        /// <param name="pro"></param>
        internal override void LoadBindingsJson(JObject jarr, PreCompileWrapper pro)
        {
            base.LoadBindingsJson(jarr, pro);
            Label = JsonHelper2.GetString(pro, jarr, ResourceKeys.brap());
            Mode = JsonHelper2.GetString(pro, jarr, ResourceKeys.bepl());
            Source = JsonHelper2.GetString(pro, jarr, ResourceKeys.braq());
            Format = JsonHelper2.GetString(pro, jarr, ResourceKeys.brar());
            linkids = JsonHelper2.GetString(pro, jarr, ResourceKeys.bnrj());
            // show is replaced by the result of ReadFrom rather than updated in place.
            show = QuanoTec.Design.BoolBindingAttr.ReadFrom(pro, jarr, ResourceKeys.bnrh());
            imgname=JsonHelper2.GetString(pro, jarr, ResourceKeys.bnri());
            
                // This runs after imgname is read, so a stored image name wins. When Mode equals
                // bras and no image is stored, imgname becomes brat; any other Mode keeps the
                // value as loaded.
                if (Mode == ResourceKeys.bras() && string.IsNullOrEmpty(imgname))
                {
                    imgname = ResourceKeys.brat();
                }
              
        }
        /// <summary>
        /// 取得恩活动的扩展内容
        /// </summary>
        /// <returns></returns>
        internal override List<string> GetClassList()
        {
            List<string> list = new List<string>();
            list.AddRange(base.GetClassList());
            // An Order of 0 or less adds nothing. Order 5 adds the prefix followed by "5", unless
            // the base list already contains it.
            if (Order > 0)
            {
                string pp = ResourceKeys.bjta() + Order.ToString();
                if (!list.Contains(pp))
                {
                    list.Add(pp);
                }
            }

            return list;
        }
        /// <summary>
        /// 从json转到生成代码
        /// </summary>
        /// <param name="pnode"></param>
        internal override void OnRenderAfter(HtmlPageWriter pnode)
        {
          
            // Label and Mode go through WriteQuotedAttribute without an emptiness check, unlike
            // the four fields that follow.
            pnode.CurrentWriter().WriteQuotedAttribute(ResourceKeys.brap(),Label,true);
            pnode.CurrentWriter().WriteQuotedAttribute(ResourceKeys.bepl(), Mode, true);
            pnode.CurrentWriter().WriteAttributeIfNotEmpty(ResourceKeys.bnri(), imgname);
            pnode.CurrentWriter().WriteAttributeIfNotEmpty(ResourceKeys.braq(), Source);
            pnode.CurrentWriter().WriteAttributeIfNotEmpty(ResourceKeys.brar(), Format);
            pnode.CurrentWriter().WriteAttributeIfNotEmpty(ResourceKeys.bnrj(), linkids);
            // The show binding is written after the plain attributes and before the base output.
            WriteBinding(pnode,ResourceKeys.bnrh(),show,ResourceKeys.ahvp());
            base.OnRenderAfter(pnode);
        }
        internal override string GetTagName()
        {
            return ResourceKeys.alls();
        }
        /// <summary>
        /// 编辑器的静态
        /// </summary>
        /// <returns></returns>
        internal static LabelDesignModel GetInstance()
        {
            // Yields null if the registry creates another type for this key.
            return ModelRegistry2.Instance.CreateModelFor(ResourceKeys.azzt()) as LabelDesignModel;
        }
    }
}
