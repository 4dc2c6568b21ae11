/*
 * A command-button model over BaseDesignModel that also implements ICmdbuttonDesigner. Its public
 * setters let outside code fill in text, type, effect, colours, classes, font and width data. Each
 * setting round-trips through JSON under one resource key per field, and the rendered fields reuse
 * that key as their attribute name. OnRenderAfter runs the base first. It then writes each string
 * only when non-empty, the disabled binding through WriteBinding, and Width and mwidth as integer
 * attributes. height and showAction are saved and loaded but never rendered by this class.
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
    class CmdButtonDesignModel : QuanoTec.Design.BaseDesignModel, ICmdbuttonDesigner
    {
        /// <summary>
        /// 标题
        /// </summary>
        internal const string DisplayName = "命令按钮";
        /// <summary>
        /// The default 50 holds until LoadBindingsJson overwrites it with whatever GetInt returns
        /// for the akes key.
        /// </summary>
        internal int height = 50;
        internal string showText = ResourceKeys.ahpr();
        internal string showAction = ResourceKeys.ahpr();
        internal string fontname = ResourceKeys.ahpr();
        internal string fontclass = ResourceKeys.ahpr();
        internal string fontunicode = ResourceKeys.ahpr();
        internal string fontcolor = ResourceKeys.ahpr();
        internal string itype = ResourceKeys.ahpr();
        internal string ddtype = ResourceKeys.ahpr();
        internal string effect = ResourceKeys.ahpr();
        internal string lclass = ResourceKeys.ahpr();
        internal string rclass = ResourceKeys.ahpr();
        internal string irclass = ResourceKeys.ahpr();
        internal string itclass = ResourceKeys.ahpr();
        internal string bcolor = ResourceKeys.ahpr();
        internal string dcolor = ResourceKeys.ahpr();
        internal string TextColor = ResourceKeys.ahpr();
        internal string WidthType = ResourceKeys.ahpr();
        /// <summary>
        /// Width and mwidth start at 0 and change only in LoadBindingsJson or setWidthInfo.
        /// </summary>
        internal int Width;
        /// <summary>
        /// setDisabled loads script into this existing instance, while LoadBindingsJson replaces
        /// the instance altogether.
        /// </summary>
        internal QuanoTec.Design.BoolBindingAttr disabled = new QuanoTec.Design.BoolBindingAttr();
        internal int mwidth;
        internal override void SaveBindingsJson(JObject jarr, PreCompileWrapper pro)
        {
            base.SaveBindingsJson(jarr, pro);
            // LoadBindingsJson reads these keys in a different order, so values are matched by
            // key, not by position.
            JsonHelper2.AddInt(pro, height, jarr, ResourceKeys.akes());
            JsonHelper2.AddString(pro, showAction, jarr, ResourceKeys.bjnp());
            JsonHelper2.AddString(pro, showText, jarr, ResourceKeys.bepl());
            JsonHelper2.AddString(pro, fontname, jarr, ResourceKeys.brak());
            JsonHelper2.AddString(pro, fontclass, jarr, ResourceKeys.bral());
            JsonHelper2.AddString(pro, fontunicode, jarr, ResourceKeys.bram());
            JsonHelper2.AddString(pro, fontcolor, jarr, ResourceKeys.bran());
            JsonHelper2.AddInt(pro, Width, jarr, ResourceKeys.braw());
            JsonHelper2.AddString(pro, ddtype, jarr, ResourceKeys.brax());
            JsonHelper2.AddString(pro, itype, jarr, ResourceKeys.bjwc());
            JsonHelper2.AddInt(pro, mwidth, jarr, ResourceKeys.bray());
            JsonHelper2.AddString(pro, lclass, jarr, ResourceKeys.braz());
            JsonHelper2.AddString(pro, rclass, jarr, ResourceKeys.badj());
            JsonHelper2.AddString(pro, effect, jarr, ResourceKeys.bpet());
            JsonHelper2.AddString(pro, irclass, jarr, ResourceKeys.brba());
            JsonHelper2.AddString(pro, bcolor, jarr, ResourceKeys.brbb());
            JsonHelper2.AddString(pro, itclass, jarr, ResourceKeys.brbc());
            JsonHelper2.AddString(pro, dcolor, jarr, ResourceKeys.brbd());
            JsonHelper2.AddString(pro, WidthType, jarr, ResourceKeys.brbe());
            JsonHelper2.AddString(pro, TextColor, jarr, ResourceKeys.brbf());
            JsonHelper2.AddAttrAlways(pro, disabled, jarr, ResourceKeys.bown());
        }
        internal override void LoadBindingsJson(JObject jarr, PreCompileWrapper pro)
        {
            base.LoadBindingsJson(jarr, pro);
            height = JsonHelper2.GetInt(pro, jarr, ResourceKeys.akes());
            showText = JsonHelper2.GetString(pro, jarr, ResourceKeys.bepl());
            showAction = JsonHelper2.GetString(pro, jarr, ResourceKeys.bjnp());
            fontname = JsonHelper2.GetString(pro, jarr, ResourceKeys.brak());
            fontclass = JsonHelper2.GetString(pro, jarr, ResourceKeys.bral());
            fontunicode = JsonHelper2.GetString(pro, jarr, ResourceKeys.bram());
            fontcolor = JsonHelper2.GetString(pro, jarr, ResourceKeys.bran());
            Width = JsonHelper2.GetInt(pro, jarr, ResourceKeys.braw());
            itype = JsonHelper2.GetString(pro, jarr, ResourceKeys.bjwc());
            ddtype = JsonHelper2.GetString(pro, jarr, ResourceKeys.brax());
            mwidth = JsonHelper2.GetInt(pro, jarr, ResourceKeys.bray());
            effect = JsonHelper2.GetString(pro, jarr, ResourceKeys.bpet());
            lclass = JsonHelper2.GetString(pro, jarr, ResourceKeys.braz());
            rclass = JsonHelper2.GetString(pro, jarr, ResourceKeys.badj());
            irclass = JsonHelper2.GetString(pro, jarr, ResourceKeys.brba());
            itclass = JsonHelper2.GetString(pro, jarr, ResourceKeys.brbc());
            bcolor = JsonHelper2.GetString(pro, jarr, ResourceKeys.brbb());
            dcolor = JsonHelper2.GetString(pro, jarr, ResourceKeys.brbd());
            TextColor = JsonHelper2.GetString(pro, jarr, ResourceKeys.brbf());
            WidthType = JsonHelper2.GetString(pro, jarr, ResourceKeys.brbe());
            disabled = QuanoTec.Design.BoolBindingAttr.ReadFrom(pro, jarr, ResourceKeys.bown());
        }
        public void setDisabled(string pdisabled)
        {
            // Null, empty and three specific resource values are ignored, leaving disabled as it
            // was; any other string is loaded as script. For example, passing the value of
            // ResourceKeys.ahvp() changes nothing.
            if (!string.IsNullOrEmpty(pdisabled) && pdisabled != ResourceKeys.ahvp() && pdisabled != ResourceKeys.bjim() && pdisabled != ResourceKeys.bjsl())
            {

                disabled.LoadScript(pdisabled);
            }
        }
        public void setDdtype(string pddtype)
        {
           ddtype=pddtype;
        }
        public void setEffect(string peffect)
        {
            effect = peffect;
        }
        public void setItype(string pitype)
        {
            itype = pitype;
        }
        public void setText(string ptext)
        {
            showText=ptext;
        }
        /// <summary>
        /// WidthType is stored even when it is empty or null, but the two numbers are parsed only
        /// when pwtype is non-empty.
        /// </summary>
        public void setWidthInfo(string pwtype, string pawidth, string pmwidth)
        {
            WidthType=pwtype;
            if (!string.IsNullOrEmpty(pwtype))
            {
                // Convert.ToInt32 returns 0 for null, throws FormatException for non-numeric text
                // and throws OverflowException beyond the int range. Both widths are guarded by
                // pwtype, not by their own value, so an empty pawidth with a set pwtype gives
                // FormatException.
                Width = Convert.ToInt32(pawidth);
            }
        
            if (!string.IsNullOrEmpty(pwtype))
            {
                mwidth = Convert.ToInt32(pmwidth);
            }
        
        }
        public void setColorInfo(string pbgcolor, string pbdcolor, string ptcolor)
        {
            // These are plain assignments with no validation; any value, including null, is stored
            // as given.
            bcolor = pbgcolor;
            dcolor = pbdcolor;
            TextColor = ptcolor;
        }
        public void setClassInfo(string pcls, string pbcls, string picls, string ptcls)
        {
            // The arguments cross over: pcls is stored in rclass and pbcls in lclass, so argument
            // order does not match field names.
            rclass = pcls;
            lclass = pbcls;
            irclass = picls;
            itclass = ptcls;
        }
        public void setfontInfo(string pfontname, string pfontclass, string pfontunicode, string pfontcolor)
        {
            fontname = pfontname;
            fontclass = pfontclass;
            fontunicode = pfontunicode;
            fontcolor = pfontcolor;
        }

        internal override List<string> GetClassList()
        {
            List<String>li=new List<string>();
            li.AddRange(base.GetClassList());
            // The prefix plus Order is added to a copy of the base classes, with no duplicate
            // check. Order 4 adds the prefix followed by "4".
            string pp=ResourceKeys.bjta() +Order.ToString();
            li.Add(pp);
            return li;
        }
        internal override string GetTagName()
        {
            return ResourceKeys.avtw();
        }
        /// <summary>
        /// 从json到生成代码
        /// </summary>
        /// <param name="pnode"></param>
        internal override void OnRenderAfter(HtmlPageWriter pnode)
        {
            // Unlike most of these models, the base output is written first, ahead of every
            // attribute below.
            base.OnRenderAfter(pnode);
           
           
            // In these calls the value comes before the key, the reverse of the
            // WriteAttributeIfNotEmpty calls in LabelDesignModel. Swapping the arguments here
            // would write the key as the value.
            pnode.CurrentWriter().WriteAttributeIfNotEmptySwapped(showText, ResourceKeys.bepl());
            pnode.CurrentWriter().WriteAttributeIfNotEmptySwapped(itype, ResourceKeys.bjwc());
            pnode.CurrentWriter().WriteAttributeIfNotEmptySwapped(fontname, ResourceKeys.brak());
            pnode.CurrentWriter().WriteAttributeIfNotEmptySwapped(fontclass, ResourceKeys.bral());
            pnode.CurrentWriter().WriteAttributeIfNotEmptySwapped(fontunicode, ResourceKeys.bram());
            pnode.CurrentWriter().WriteAttributeIfNotEmptySwapped(fontcolor, ResourceKeys.bran());
            pnode.CurrentWriter().WriteAttributeIfNotEmptySwapped(ddtype, ResourceKeys.brax());
            pnode.CurrentWriter().WriteAttributeIfNotEmptySwapped(effect, ResourceKeys.bpet());
            pnode.CurrentWriter().WriteAttributeIfNotEmptySwapped(lclass, ResourceKeys.braz());
            pnode.CurrentWriter().WriteAttributeIfNotEmptySwapped(rclass, ResourceKeys.badj());
            pnode.CurrentWriter().WriteAttributeIfNotEmptySwapped(irclass, ResourceKeys.brba());
            pnode.CurrentWriter().WriteAttributeIfNotEmptySwapped(itclass, ResourceKeys.brbc());
            pnode.CurrentWriter().WriteAttributeIfNotEmptySwapped(bcolor, ResourceKeys.brbb());
            pnode.CurrentWriter().WriteAttributeIfNotEmptySwapped(TextColor, ResourceKeys.brbf());
            pnode.CurrentWriter().WriteAttributeIfNotEmptySwapped(dcolor, ResourceKeys.brbd());
            // disabled is written between the colour attributes and the width data; output order
            // follows these lines, not the save order.
            WriteBinding(pnode,ResourceKeys.bjmo(),disabled,ResourceKeys.ahvp());
            pnode.CurrentWriter().WriteAttributeIfNotEmptySwapped(WidthType, ResourceKeys.brbe());
            // The two integer widths go through WriteIntAttribute instead of the non-empty string
            // check used above.
            pnode.CurrentWriter().WriteIntAttribute(Width, ResourceKeys.braw());
            pnode.CurrentWriter().WriteIntAttribute(mwidth, ResourceKeys.bray());

        }
        /// <summary>
        /// 取得编辑器
        /// </summary>
        /// <returns></returns>
        internal static CmdButtonDesignModel GetInstance()
        {
            // Yields null if the registry creates another type for cmdbuttonDesigner.
            return ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.cmdbuttonDesigner) as CmdButtonDesignModel;


        }
    }
}
