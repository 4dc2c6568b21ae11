/*
 * Script-side wrapper around a ZmHashList, stored as the base ListObject's items and read back by
 * cast. Item conversion goes both ways: native ZmHash items are wrapped as script hashes, and
 * HashObject values are unwrapped to their hashes. The remaining methods forward to the native
 * list's join-by-key, nested-collect, insert and set-on-all operations.
 */
using System.Collections; using System.Runtime.CompilerServices; using com.jalvanix.ixritec.appcom.common.framework; using DallaRen.Native; using com.jalvanix.ixritec.appcom.common; using DallaRen.Expressions; using Bindings;
using App.Caching;
using App.Wrappers;

namespace App.Literals;

internal class HashListObject : ListObject
{
    internal HashListObject(JsObject prototype) : base(prototype)
    {

    }


    internal HashListObject(ZmHashList iList, JsObject prototype) : base(prototype)
    {
        this.SetHashList(iList);
    }

    /// <summary>
    /// Installs a fresh, empty ZmHashList as the items.
    /// </summary>
    protected override void InitializeItems()
    {
        this.SetHashList(new ZmHashList());
    }

    /// <summary>
    /// The as cast returns null if the items hold something other than a ZmHashList.
    /// </summary>
    [SpecialName]
    internal virtual ZmHashList HashList()
    {
        return this.GetItems() as ZmHashList;
    }


    [SpecialName]
    internal virtual void SetHashList(ZmHashList iList)
    {
        base.SetItems(iList);
    }


    /// <summary>
    /// An item that is not a ZmHash reaches WrapHash as null.
    /// </summary>
    internal override JsInstance ToScriptValue(object? self)
    {
        return HashScriptClass.WrapHash(this.GetGlobal(), self as ZmHash);
    }


    /// <summary>
    /// Hash wrappers are unwrapped here; every other value goes to the base conversion.
    /// </summary>
    internal override object? ToNativeValue(JsInstance? self)
    {
        if (self is HashObject hashObject)
        {
            return hashObject.GetHash();
        }

        return base.ToNativeValue(self);
    }

    internal void AddEntry(string path, ZmHashList newList, string appendHashPath, string newHashPath)
    {
        this.HashList().JoinByKey(path, newList, appendHashPath, newHashPath);
    }


    internal ZmHashList FindHashList(string path, string hashPath, string sortType)
    {
        return this.HashList().CollectNestedLists(path, hashPath, sortType);
    }


    internal void InsertAt(int i, ZmHash hash)
    {
        this.HashList().Insert(i, hash);
    }


    internal void AddValue(string path, object val)
    {
        this.HashList().SetFieldOnAll(path, val);
    }
}
