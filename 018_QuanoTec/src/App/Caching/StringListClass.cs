/*
 * Exposes string lists to scripts. The constructor's Initialize adds two prototype methods: one
 * joins the receiver's strings with a separator, and the other sorts them in place. Both handlers
 * cast the receiver to StringListObject and work on its ZmStringList. WrapListIn finds this
 * constructor by ClassName so native code can hand lists to scripts with the shared prototype.
 */
using System; using System.Collections.Generic; using System.Linq; using System.Text; using com.jalvanix.ixritec.appcom.common.framework; using DallaRen.Native; using System.Collections; using DallaRen.Expressions; using Bindings;
using App.Literals;
using App.Scripting;
using Core2;

namespace App.Caching;

internal class StringListClass : ListConstructor
{
    internal override ClassNote GetClassNote()
    {
        var cn = new ClassNote
        {
            Name = ClassName,
            Type = ClassName
        };

        cn.SetTypePackageFramework();
        cn.Note = ResourceKeys.bzuk();
        return cn;
    }



    internal StringListClass(IGlobal rt) : base(rt)
    {
        this.SetFunctionName(ResourceKeys.aqhd());
        this.DefineProperty(JsFunction.PrototypeKey, rt.ObjectClass.CreatePrototype(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
    }


    internal override void Initialize(IGlobal rt)
    {
        base.Initialize(rt);

        var jsObject = this.GetPrototype();

        // Registered without a MemberNote, unlike the entry below; the IndexOf2 handler performs a
        // join.
        jsObject.DefineNamedProperty(ResourceKeys.aqhq(), rt.FunctionClass.New<JsDictionaryObject>(this.IndexOf2), PropertyAttributes.DontEnum);

        jsObject.DefineNamedProperty(ResourceKeys.bzul(), rt.FunctionClass.New<JsDictionaryObject>(this.GetStringValue), new MemberNote
        {
            Type = ResourceKeys.ahxr(),
            Note = ResourceKeys.bzum(),
            Parameters = new()
        }, PropertyAttributes.DontEnum);
    }


    /// <summary>
    /// Sorts the receiver's strings in place through SortString and returns the constructor object;
    /// args is not read.
    /// </summary>
    internal virtual JsInstance GetStringValue(JsDictionaryObject _, JsInstance[] args)
    {
        (_ as StringListObject).StringList().SortString();

        return this;
    }

    /// <summary>
    /// Joins the receiver's strings using args[0], stringified from its native value, as the
    /// separator, and returns the result as a new script string.
    /// </summary>
    internal virtual JsInstance IndexOf2(JsDictionaryObject _, JsInstance[] args)
    {
        var self = _ as StringListObject;
        var s = args[0].NativeValue().ToString();
        return this.Global.StringClass.New(self.StringList().Join(s));

    }


    /// <summary>
    /// SetGlobal is needed before use because StringListObject creates script strings through the
    /// global's string class.
    /// </summary>
    internal override StringListObject CreateList()
    {
        var instance = new StringListObject(this.GetPrototype());
        instance.SetGlobal(this.Global);
        return instance;
    }


    internal StringListObject WrapList(ZmStringList list)
    {
        var result = new StringListObject(list, this.GetPrototype());
        result.SetGlobal(this.Global);
        return result;
    }


    internal override JsObject Construct(JsInstance?[] args, MemType?[] types, IZmScriptVisitor visitor)
    {
        return this.CreateList();
    }

    /// <summary>
    /// Looks up the constructor registered under ClassName and delegates to its WrapList.
    /// </summary>
    internal static StringListObject WrapListIn(IGlobal rt, ZmStringList list)
    {
        var classObject = rt.GetInstance(ClassName) as StringListClass;

        return classObject.WrapList(list);
    }

    internal static string ClassName = ResourceKeys.aqhd();
}
