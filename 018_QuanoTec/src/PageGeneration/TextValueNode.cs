/*
 * Holds one text value, persisted under akrw, and renders it as one of two fixed outputs.
 * BuildProperties offers aiey and aibb as the choices for that value, and SetDefaultValue and
 * SetAlternateValue store those same keys. GenerateBody maps the stored text back to one of two
 * output texts.
 */
using System.Collections.Generic;
using com.jalvanix.ixritec.appcom.common.framework;
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using Nodes;
using QuanoTec.Sys.GenCode;
using Core2;
using CodeGen.Pages;
using System;

namespace PageGeneration
{
    /// <summary>
    /// 去向 开始 结束
    /// </summary>
    class TextValueNode : NodeBase
    {
        
        private string valueText;
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        public string ValueText()
        {
            return this.valueText;
        }
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        public void ValueText(string c)
        {
            this.valueText = c;
        }
        
        internal override void OnLoadExtension(IGetData c)
        {
            base.OnLoadExtension(c);
            // Only a string is stored; the tail pass adds nothing to the base.
            this.ValueText(this.ReadString(c, ResourceKeys.akrw()));
        }
        
        internal override void OnSaveExtension(ISetData c)
        {
            base.OnSaveExtension(c);
            this.WriteString(c, ResourceKeys.akrw(), this.ValueText());
        }
        
        internal override void OnLoadTail(IGetData c)
        {
            base.OnLoadTail(c);
        }
        
        internal override void OnSaveTail(ISetData c)
        {
            base.OnSaveTail(c);
        }
        
        internal override void BuildProperties(CodeBlock c)
        {
            base.BuildProperties(c);
            c.Name(ResourceKeys.btth());
            c.Category(ResourceKeys.btti());
            c.Text(ResourceKeys.bttc());
            c.Fallback(ResourceKeys.bttd());
            c.HasSetter(false);
            c.HasGetter(false);
            c.HasInit(true);
            c.Init(ResourceKeys.aksv());
            c.AddDeclaration(new ClassDeclaration(ResourceKeys.ahpr(), false, ResourceKeys.ahpr(), new FieldEntry[]{new DictionaryField(ResourceKeys.aiey(), ResourceKeys.akrw(), new Dictionary<string, string>(){{ResourceKeys.aiey(), ResourceKeys.ahxn()},{ResourceKeys.aibb(), ResourceKeys.ahvp()}})}));
        }
        
        internal void SetDefaultValue()
        {
            // Stores aiey, the value GenerateBody compares against.
            this.ValueText(ResourceKeys.aiey());
        }
        
        internal void SetAlternateValue()
        {
            this.ValueText(ResourceKeys.aibb());
        }
        
        internal override void GenerateBody(LanguageWriter c, ItemCatalog e, WriteOptions i)
        {
            base.GenerateBody(c, e, i);
            string l;
            // The stored text is upper-cased and then compared with aiey. A match writes ahxn, and
            // every other value writes ahvp.
            l = this.EnsureText(this.ValueText()).ToUpper() == ResourceKeys.aiey() ? ResourceKeys.ahxn() : ResourceKeys.ahvp();
            c.WriteString(l);
        }
        
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        internal override string Kind
        {
        get
        {
            return ResourceKeys.aiym();
        }
        }
        
        internal override void BuildLayout(ScriptGenerator c)
        {
            base.BuildLayout(c);
            c.AddProperty(ResourceKeys.akrw(), ResourceKeys.ahpr());
        }
    }
}
