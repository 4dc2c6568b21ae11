/*
 * Exposes a native ZmSorterList to scripts as a list object. SorterListWrapper keeps the list as
 * the base ListObject's items and converts elements in both directions. Native sorters go out
 * through SorterConstructor.CreateFromSorter, and SorterWrapper values come back as their
 * ZmSorter, with any other value left to the base conversion. SorterListConstructor registers the
 * script type and builds empty or wrapping instances on its prototype. It also adds two prototype
 * functions that append an ascending or a descending sort field by name and then return the
 * constructor.
 */
using System;
using System.Collections.Generic;
using App.Scripting;
using App.Wrappers;
using Containers;
using com.jalvanix.ixritec.appcom.common.framework;
using DallaRen.Expressions;
using DallaRen.Native;

namespace Containers
{
    using a = Core2;
    class SorterListWrapper : ListObject
    {
        //构造函数可以传一个jsobj
        internal SorterListWrapper(JsObject c) : base(c)
        {
            // A new, empty ZmSorterList becomes the item store, so lists created from script start
            // empty.
            SetSorterList(new com.jalvanix.ixritec.appcom.common.framework.ZmSorterList());
        }

        //构造函数可以传IList
        internal SorterListWrapper(com.jalvanix.ixritec.appcom.common.framework.ZmSorterList c, JsObject e) : base(e)
        {

            // The given list is used directly as the item store, so elements added through the
            // wrapper go into it.
            SetSorterList(c);
        }


        /// <summary>
        /// Installs a new ZmSorterList as the items instead of what the base would create, so the
        /// cast in GetSorterList finds the expected type.
        /// </summary>
        protected override void InitializeItems()
        {
            SetSorterList(new com.jalvanix.ixritec.appcom.common.framework.ZmSorterList());

        }

        internal virtual com.jalvanix.ixritec.appcom.common.framework.ZmSorterList GetSorterList()
        {
            // The as cast gives null if the items were replaced by something other than a
            // ZmSorterList.
            return GetItems() as com.jalvanix.ixritec.appcom.common.framework.ZmSorterList;
        }

        internal virtual void SetSorterList(com.jalvanix.ixritec.appcom.common.framework.ZmSorterList c)
        {
            SetItems(c);
        }


        internal override JsInstance ToScriptValue(object c)
        {
            // Wraps each native element through the registered sorter constructor; an element that
            // is not a ZmSorter reaches CreateFromSorter as null.
            return SorterConstructor.CreateFromSorter(GetGlobal(), c as com.jalvanix.ixritec.appcom.common.framework.ZmSorter);
        }

        internal override object ToNativeValue(JsInstance i)
        {
            // Unwraps script sorters to the native object they hold, so a sorter added from script
            // is the same instance the list stores.
            if (i is SorterWrapper)
            {
                var wrapper = i as SorterWrapper;
                return wrapper.GetSorter();
            }
            return base.ToNativeValue(i);
        }

    }
}

namespace Annotations
{
    using a = Core2;
    class SorterListConstructor : ListConstructor
    {
        /// <summary>
        /// Script type name, and also the key CreateFromList uses to find the registered
        /// constructor.
        /// </summary>
        internal static string TypeName = a.NativeStrings.banq();
        internal override ClassNote GetClassNote()
        {
            var note = new ClassNote() { Name = TypeName, Type = TypeName };
            note.SetTypePackageFramework();
            note.Note = a.NativeStrings.bzxj();
            return note;
        }

        internal SorterListConstructor(IGlobal global) : base(global)
        {
            SetFunctionName(TypeName);
            DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.New(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }


        internal override void Initialize(IGlobal c)
        {
            // Base list setup runs before the sorter-specific functions are added to the same
            // prototype.
            base.Initialize(c);
            var func = GetPrototype();
            // Registers IndexOf2 with a member note describing one parameter; despite its name,
            // the function appends an ascending sort field.
            func.DefineNamedProperty(a.NativeStrings.bzxk(), c.FunctionClass.New<JsDictionaryObject>(IndexOf2), new MemberNote()
            {
                Type = a.NativeStrings.ahxr(),
                Note = a.NativeStrings.bzxl(),
                Parameters =
                                        new System.Collections.Generic.List<ParameterNote>()
                                        {
                                                    new DallaRen.Native.ParameterNote(){Name=a.NativeStrings.bogz(),Type=a.NativeStrings.aipx(),Note=a.NativeStrings.avje() }
                                        }
            }, PropertyAttributes.DontEnum);

            // Registers GetStringValue with the same kind of note; despite its name, the function
            // appends a descending sort field.
            func.DefineNamedProperty(a.NativeStrings.bzxm(), c.FunctionClass.New<JsDictionaryObject>(GetStringValue), new MemberNote()
            {
                Type = a.NativeStrings.ahxr(),
                Note = a.NativeStrings.bzxn(),
                Parameters =
                                        new System.Collections.Generic.List<ParameterNote>()
                                        {
                                                    new DallaRen.Native.ParameterNote(){Name=a.NativeStrings.bogz(),Type=a.NativeStrings.aipx(),Note=a.NativeStrings.avje() }
                                        }
            }, PropertyAttributes.DontEnum);
           
        }


        /// <summary>
        /// Takes the first argument as text, calls AddDesc on the underlying list and returns the
        /// constructor, not the list. It needs a SorterListWrapper receiver and at least one
        /// argument.
        /// </summary>
        internal virtual JsInstance GetStringValue(JsDictionaryObject jsobj, JsInstance[] paraobj)
        {
            var list = jsobj as SorterListWrapper;
            var desc = paraobj[0].NativeValue().ToString();
            list.GetSorterList().AddDesc(desc);
            return this;
        }
        /// <summary>
        /// Same shape as GetStringValue, but it calls AddAsc, so the field sorts ascending.
        /// </summary>
        internal virtual JsInstance IndexOf2(JsDictionaryObject jsobj, JsInstance[] paraobj)
        {
            var list = jsobj as SorterListWrapper;
            var asc = paraobj[0].NativeValue().ToString();
            list.GetSorterList().AddAsc(asc);
            return this;
        }

        /// <summary>
        /// Both script construction and this method give an empty list on the constructor's
        /// prototype.
        /// </summary>
        [System.Runtime.CompilerServices.PreserveBaseOverrides]
        internal virtual SorterListWrapper CreateEmpty()
        {
            return new SorterListWrapper(GetPrototype());
        }

        internal override JsObject Construct(JsInstance[] c, MemType[] e, IZmScriptVisitor i)
        {
            return CreateEmpty();
        }

        internal static SorterListWrapper CreateFromList(IGlobal global, com.jalvanix.ixritec.appcom.common.framework.ZmSorterList tmp)
        {
            // Native callers wrap an existing list by finding the constructor registered under
            // TypeName; the list is held as given.
            return (global.GetInstance(TypeName) as SorterListConstructor).CreateWrapper(tmp);
        }

        internal SorterListWrapper CreateWrapper(com.jalvanix.ixritec.appcom.common.framework.ZmSorterList c)
        {
            return new SorterListWrapper(c, GetPrototype());
        }

    }
}
