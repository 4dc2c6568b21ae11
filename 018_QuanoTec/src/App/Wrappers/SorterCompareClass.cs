/*
 * Exposes a native ZmSorter to the script engine. SorterWrapper holds one sorter as a script
 * object. SorterConstructor registers the script type and builds wrappers on its prototype, either
 * empty with a new sorter or around an existing sorter. It also adds two prototype functions that
 * write and read the sorter's FieldName. Native code reaches the constructor by its TypeName
 * through CreateFromSorter.
 */
using App.Wrappers;
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.framework;
using System;
using DallaRen.Expressions;
using DallaRen.Native;

namespace App.Wrappers
{
    class SorterWrapper : JsObject
    {
        ZmSorter sorter ;
        /// <summary>
        /// Used for script-side construction: the given object becomes the prototype and a new
        /// ZmSorter is attached, so the wrapper starts with its own sorter.
        /// </summary>
        internal SorterWrapper(JsObject c) : base(c)
        {
            this.SetSorter(new ZmSorter());
        }

        /// <summary>
        /// Holds the sorter it is given instead of creating one.
        /// </summary>
        internal SorterWrapper(ZmSorter c, JsObject e) : base(e)
        {
            SetSorter(c);
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal virtual ZmSorter GetSorter()
        {
            return sorter;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal virtual void SetSorter(ZmSorter c)
        {
            sorter = c;
        }

    }
}

namespace App.Scripting
{
    class SorterConstructor : JsConstructor
    {
        /// <summary>
        /// Script type name, and also the key CreateFromSorter uses to find the registered
        /// constructor through global.GetInstance.
        /// </summary>
        internal static string TypeName = Core2.ResourceKeys.banm();
        internal override ClassNote GetClassNote()
        {
            var note = new ClassNote() { Name = TypeName, Type = TypeName };
            note.SetTypePackageFramework();
            note.Note = Core2.ResourceKeys.bzgk();
            return note;
        }

        internal SorterConstructor(IGlobal global) : base(global)
        {
            SetFunctionName(TypeName);
            // Installs the prototype property as read-only, hidden from enumeration and
            // undeletable.
            DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.New(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }


        internal override void Initialize(IGlobal c)
        {
            var func = GetPrototype();
            // Both functions are added as non-enumerable prototype members, so a SorterWrapper on
            // this prototype can call them with itself as jsobj.
            func.DefineNamedProperty(Core2.ResourceKeys.bqdz(), c.FunctionClass.New<JsDictionaryObject>(GetValue), PropertyAttributes.DontEnum);
            func.DefineNamedProperty(Core2.ResourceKeys.bzfa(), c.FunctionClass.New<JsDictionaryObject>(GetStringValue), PropertyAttributes.DontEnum);
        }

        /// <summary>
        /// Despite its name, this is the setter: it takes the first argument's native value as
        /// text, assigns it to FieldName and returns the constructor rather than the wrapper. It
        /// needs a SorterWrapper receiver and at least one argument.
        /// </summary>
        internal virtual JsInstance GetStringValue(JsDictionaryObject jsobj, JsInstance[] paraobj)
        {
            var wrapper = jsobj as SorterWrapper;
            var sortstr = paraobj[0].NativeValue().ToString();

            wrapper.GetSorter().FieldName = sortstr;
            return this;
        }
        internal virtual JsInstance GetValue(JsDictionaryObject jsobj, JsInstance[] paraobj)
        {
            // Reads FieldName back as a script string, and needs a SorterWrapper receiver.
            return Global.StringClass.New((jsobj as SorterWrapper).GetSorter().FieldName);
        }

        internal SorterWrapper CreateEmpty()
        {
            return new SorterWrapper(GetPrototype());
        }

        /// <summary>
        /// Ignores every argument and returns an empty wrapper holding a new sorter.
        /// </summary>
        internal override JsObject Construct(JsInstance[] c, MemType[] e, IZmScriptVisitor i)
        {
            return CreateEmpty();
        }

        /// <summary>
        /// Lets native code wrap a sorter without holding the constructor;
        /// SorterListWrapper.ToScriptValue calls it for each element.
        /// </summary>
        internal static SorterWrapper CreateFromSorter(IGlobal global, ZmSorter sorter)
        {
            return (global.GetInstance(TypeName) as SorterConstructor).CreateWrapper(sorter);
        }
        internal SorterWrapper CreateWrapper(ZmSorter c)
        {
            return new SorterWrapper(c, GetPrototype());
        }

    }
}
