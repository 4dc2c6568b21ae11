/*
 * Exposes object lists to scripts through a constructor that creates empty ObjectListObject
 * instances or wraps existing ZmObjectList values on its own prototype. Unlike the hash-list
 * constructor, it defines no prototype methods of its own, so any script-visible list methods come
 * from the base ListConstructor. WrapListIn is how native code hands a ZmObjectList to scripts.
 */
using System; using System.Collections.Generic; using System.Linq; using System.Text; using com.jalvanix.ixritec.appcom.common.framework; using DallaRen.Native; using DallaRen.Expressions;
using App.Literals;
using App.Scripting;
using Core2;

namespace App.Caching;

internal class ObjectListClass : ListConstructor
{
    internal override ClassNote GetClassNote()
    {
        var cn = new ClassNote
        {
            Name = ClassName,
            Type = ClassName
        };

        cn.SetTypePackageFramework();
        cn.Note = ResourceKeys.bzuj();
        return cn;
    }



    internal ObjectListClass(IGlobal rt) : base(rt)
    {
        this.SetFunctionName(ResourceKeys.bamz());
        this.DefineProperty(JsFunction.PrototypeKey, rt.ObjectClass.CreatePrototype(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
    }


    /// <summary>
    /// Only base initialization does work here; the prototype is fetched but nothing is defined on
    /// it.
    /// </summary>
    internal override void Initialize(IGlobal rt)
    {
        base.Initialize(rt);

        var jsObject = this.GetPrototype();
    }


    /// <summary>
    /// The global is set at once because ObjectListObject converts items through the global's
    /// object class.
    /// </summary>
    internal override ObjectListObject CreateList()
    {
        var instance = new ObjectListObject(this.GetPrototype());
        instance.SetGlobal(this.Global);
        return instance;
    }


    internal ObjectListObject WrapList(ZmObjectList list)
    {
        var result = new ObjectListObject(list, this.GetPrototype());
        result.SetGlobal(this.Global);
        return result;
    }


    /// <summary>
    /// Arguments are ignored; a construction from script always yields an empty list.
    /// </summary>
    internal override JsObject Construct(JsInstance?[] args, MemType?[] types, IZmScriptVisitor visitor)
    {
        return this.CreateList();
    }

    /// <summary>
    /// Looks up the constructor registered under ClassName and delegates to its WrapList.
    /// </summary>
    internal static ObjectListObject WrapListIn(IGlobal rt, ZmObjectList list)
    {
        var classObject = rt.GetInstance(ClassName) as ObjectListClass;

        return classObject.WrapList(list);
    }

    internal static string ClassName = ResourceKeys.bamz();
}
