/*
 * Holds a generated CSS entry for a component: its name, alias, owner number, the component's JSON
 * text and the CSS built from it. Create or Initialize fills these from a ComponentAttr, and
 * SaveBindingsJson and LoadBindingsJson round-trip all five values under fixed keys after the base
 * fields.
 */
using Core;
using Attributes;
using Core2;
using Newtonsoft.Json.Linq;

namespace QuanoTec.Design;

//  css属性类
public class pageCssAttr : BaseAttr
{
    public string info=string.Empty, name = string.Empty, alias = string.Empty,css = string.Empty;
    public int owner=0;

    /// <summary>
    /// In this method and in LoadBindingsJson, the JObject parameter hides the int field of the
    /// same name, so this.owner refers to the field and owner to the JSON object.
    /// </summary>
    internal override void SaveBindingsJson(JObject owner, PreCompileWrapper options)
    {
        base.SaveBindingsJson(owner, options);

        JsonHelper2.AddString(options, this.info  , owner, ResourceKeys.ajdo());
        JsonHelper2.AddString(options, this.name   , owner, ResourceKeys.ajsv());
        JsonHelper2.AddString(options, this.alias , owner, ResourceKeys.apls());
        JsonHelper2.AddString(options, this.css    , owner, ResourceKeys.apwy());
        JsonHelper2.AddInt(options, this.owner    , owner, ResourceKeys.awzc());
    }

    /// <summary>
    /// 加载属性
    /// </summary>
    internal override void LoadBindingsJson(JObject owner, PreCompileWrapper options)
    {
        base.LoadBindingsJson(owner, options);
        this.info= JsonHelper2.GetString(options, owner, ResourceKeys.ajdo());
        this.name= JsonHelper2.GetString(options, owner, ResourceKeys.ajsv());
        this.alias = JsonHelper2.GetString(options, owner, ResourceKeys.apls());
        this.css = JsonHelper2.GetString(options, owner, ResourceKeys.apwy());
        this.owner = JsonHelper2.GetInt(options, owner, ResourceKeys.awzc());
    }

    /// <summary>
    /// Builds a new instance and fills it through Initialize. Owner defaults to 0 when not given.
    /// </summary>
    internal static pageCssAttr Create(ComponentAttr component,string name, string alias,int owner=0)
    {        
        pageCssAttr cssAttr = new pageCssAttr();

        cssAttr.Initialize(component ,name,alias, owner);

        return cssAttr;
    }
    /// <summary>
    /// Here owner is an int parameter that is copied into the field. The component is dereferenced
    /// directly, so a null component throws before info or css is set.
    /// </summary>
    internal void Initialize(
        ComponentAttr component, string name, string alias, int owner = 0)
    {
        this.name = name;
        this.alias = alias;
        this.owner = owner;
        this.info = component.ToJsonText();
        // The CSS text is built from the same name and component whose JSON is stored in info.
        this.css = PageBuilder.BuildComponentCss(name, component);

    }
}
