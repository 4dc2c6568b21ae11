/*
 * Script-side wrapper around a ZmStringList kept as the base ListObject's items. It turns each
 * item into a script string and offers a join for native callers.
 */
using System.Collections; using System.Runtime.CompilerServices; using com.jalvanix.ixritec.appcom.common.framework; using DallaRen.Native; using com.jalvanix.ixritec.appcom.common; using DallaRen.Expressions; using Bindings;
using App.Wrappers;

namespace App.Literals;

internal class StringListObject : ListObject
{
    internal StringListObject(JsObject prototype) : base(prototype)
    {

    }


    internal StringListObject(ZmStringList iList, JsObject prototype) : base(prototype)
    {
        this.SetStringList(iList);
    }


    protected override void InitializeItems()
    {
        this.SetStringList(new ZmStringList());
    }

    [SpecialName]
    internal virtual ZmStringList StringList()
    {
        return this.GetItems() as ZmStringList;
    }


    [SpecialName]
    internal virtual void SetStringList(ZmStringList iList)
    {
        base.SetItems(iList);
    }


    /// <summary>
    /// The as cast turns any item that is not a string into null before it reaches StringClass.New.
    /// </summary>
    internal override JsInstance ToScriptValue(object? self)
    {
        return this.GetGlobal().StringClass.New(self as string);
    }


    internal override object? ToNativeValue(JsInstance? self)
    {
        return base.ToNativeValue(self);
    }

    /// <summary>
    /// Native counterpart of the script join: it returns a plain string rather than a script
    /// string.
    /// </summary>
    internal string Join2(string s)
    {
        return this.StringList().Join(s);
    }
}
