/*
 * Script-side wrapper around a ZmObjectList held as the base ListObject's items. Items go to
 * scripts through the global object class's Wrap, and values from scripts pass through the base
 * ListObject conversion unchanged.
 */
using System; using System.Collections.Generic; using System.Linq; using System.Text; using com.jalvanix.ixritec.appcom.common.framework; using System.Collections; using System.Runtime.CompilerServices; using Bindings; using DallaRen.Expressions; using DallaRen.Native;
using App.Wrappers;

namespace App.Literals;

internal class ObjectListObject : ListObject
{
    internal ObjectListObject(JsObject prototype) : base(prototype)
    {

    }


    internal ObjectListObject(ZmObjectList iList , JsObject prototype) : base(prototype)
    {
        this.SetObjectList(iList);
    }

    /// <summary>
    /// Installs a fresh, empty ZmObjectList as the items.
    /// </summary>
    protected override void InitializeItems()
    {
        this.SetObjectList(new ZmObjectList());
    }

    [SpecialName]
    internal virtual ZmObjectList ObjectList()
    {
        return this.GetItems() as ZmObjectList;
    }


    [SpecialName]
    internal virtual void SetObjectList(ZmObjectList iList)
    {
        base.SetItems(iList);
    }


    /// <summary>
    /// Depends on SetGlobal having been called, which ObjectListClass does before it returns any
    /// instance.
    /// </summary>
    internal override JsInstance ToScriptValue(object? self)
    {
        return this.GetGlobal().ObjectClass.Wrap(self);
    }


    internal override object? ToNativeValue(JsInstance? self)
    {
        return base.ToNativeValue(self);
    }
}
