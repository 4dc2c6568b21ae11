/*
 * Holds a small table-format attribute: two integer sizes, a title and four boolean flags. It
 * serialises them into a JSON object after the base class fields, and reads them back through the
 * matching typed getters under the same keys.
 */
using Core;
using Newtonsoft.Json.Linq;

using QuanoTec.Design;
using Core2;

namespace App.Codegen;

internal class FormatAttr : BaseAttr
{
    public int Columns, Rows;
    public string Title = string.Empty;
    public bool Visible, Enabled, Bordered, Sortable;

    /// <summary>
    /// 写入属性
    /// </summary>
    internal override void  SaveBindingsJson(JObject owner, PreCompileWrapper options)
    {
        base.SaveBindingsJson(owner, options);
        // Columns uses key aqbm, which ChartAttr uses for Weight. Keys only have to be unique
        // within one object.
        JsonHelper2.AddInt(options, this.Columns, owner, ResourceKeys.aqbm());
        JsonHelper2.AddInt(options, this.Rows, owner, ResourceKeys.awcx());        
        JsonHelper2.AddString(options, this.Title, owner, ResourceKeys.aqbx());     
        // The flags go through AddBool and are read back with GetBool. Sortable's key awcz carries
        // an integer in other attribute classes.
        JsonHelper2.AddBool(options, this.Visible, owner, ResourceKeys.apfj());     
        JsonHelper2.AddBool(options, this.Enabled, owner, ResourceKeys.atwf());     
        JsonHelper2.AddBool(options, this.Bordered, owner, ResourceKeys.awcy());     
        JsonHelper2.AddBool(options, this.Sortable, owner, ResourceKeys.awcz());       


    }

    /// <summary>
    /// 加载属性
    /// </summary>
    internal override void LoadBindingsJson(JObject owner, PreCompileWrapper options)
    {
        base.LoadBindingsJson(owner, options);
        this.Columns = JsonHelper2.GetInt(options, owner, ResourceKeys.aqbm());
        this.Rows = JsonHelper2.GetInt(options, owner, ResourceKeys.awcx());

        this.Title = JsonHelper2.GetString(options, owner, ResourceKeys.aqbx());

        // Each boolean is read with the same key it was written under, so a round trip keeps all
        // four flags.
        this.Visible = JsonHelper2.GetBool(options, owner, ResourceKeys.apfj());

        this.Enabled = JsonHelper2.GetBool(options, owner, ResourceKeys.atwf());

        this.Bordered = JsonHelper2.GetBool(options, owner, ResourceKeys.awcy());

        this.Sortable = JsonHelper2.GetBool(options, owner, ResourceKeys.awcz());


    }
}
