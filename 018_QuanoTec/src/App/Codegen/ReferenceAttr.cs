/*
 * Carries a navigation model and a layout attribute and writes both into the binding JSON under
 * the buttons and extra keys, reading each back from the same key after the base class has done
 * its part.
 */
using Newtonsoft.Json.Linq;
using QuanoTec.Design;
using Core;
using Consts = Core2.ResourceKeys;
using Models;

namespace App.Codegen
{
    /*按钮容器模型定义
     */
    internal class ReferenceAttr : BaseAttr
    {        
        internal SiteNavModel sectionAttr = new SiteNavModel();        
        internal LayoutAttr extraAttr = new LayoutAttr();
        internal override void SaveBindingsJson(JObject modelInfo, PreCompileWrapper c)
        {
            base.SaveBindingsJson(modelInfo, c);            
            // The keys used here must match those in LoadBindingsJson, or a saved value will not
            // be read back.
            JsonHelper2.AddAttrAlways(c, sectionAttr, modelInfo, Consts.const_buttons_name);            
            JsonHelper2.AddAttrAlways(c, extraAttr, modelInfo, Consts.const_extra_name);
        }

        internal override void LoadBindingsJson(JObject modelInfo, PreCompileWrapper c)
        {
            base.LoadBindingsJson(modelInfo, c);            
            // Both fields take GetAttr's result as it comes; no empty default is put in its place
            // here.
            sectionAttr =  JsonHelper2.GetAttr<SiteNavModel>(c, modelInfo, Consts.const_buttons_name);            
            extraAttr = JsonHelper2.GetAttr<LayoutAttr>(c, modelInfo, Consts.const_extra_name);

        }
    }
}
