/*
 * Exposes a view-model class to scripts whose instances are ViewModelObject wrappers around a
 * ViewModelBase. The constructor names itself and builds a read-only prototype, and Initialize
 * registers five native functions on it, each described by a MemberNote. Two of them move data
 * between the view model and a script hash object. The other three get, test and set named
 * members, but only when the receiver is a DallaRen ClassObject; otherwise they fall back to
 * undefined, false or no change. Host code wraps an existing view model through GetObject, which
 * finds this constructor by its class name.
 */
using System;
using System.Collections.Generic;
using DallaRen.Expressions;
using DallaRen.Native;

namespace App.Scripting
{
    class ViewModelConstructor : JsConstructor
    {
        /// <summary>
        /// Same shape as the other class notes, but SetTypePackageFramework files this class under
        /// the framework package rather than util.
        /// </summary>
        internal override ClassNote GetClassNote()
        {
            var note = new ClassNote()
            {
                Name = ViewModelConstructor.ViewModelClassName,
                Type = ViewModelConstructor.ViewModelClassName,
            };
            note.SetTypePackageFramework();
            note.Note = Core2.ResourceKeys.bzcf();
            return note;
        }

        /// <summary>
        /// Used both as the function name and as the GetInstance lookup key in GetObject.
        /// </summary>
        static internal string ViewModelClassName = Core2.ResourceKeys.auzp();

        internal ViewModelConstructor(IGlobal gb) : base(gb)
        {
            this.SetFunctionName(ViewModelConstructor.ViewModelClassName);
            // Read-only, non-enumerable and undeletable. Every wrapper made here shares this
            // prototype and, with it, the functions Initialize adds.
            this.DefineProperty(JsFunction.PrototypeKey, gb.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        internal override void Initialize(IGlobal global)
        {
            var proto = this.GetPrototype();

            // FromJson and ToJson below share the same single-parameter description, since both
            // take one hash object.
            proto.DefineNamedProperty(Core2.ResourceKeys.ajar(), global.FunctionClass.CreateNativeFunction(new Func<JsDictionaryObject, JsInstance[], JsInstance>(this.FromJson)), new MemberNote()
            {
                Type = Core2.ResourceKeys.ahxr(),
                Note = Core2.ResourceKeys.bynb(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = Core2.ResourceKeys.ajay(),
                        Type = Core2.ResourceKeys.ajbc(),
                        Note = Core2.ResourceKeys.bync(),
                    },
                },
            }, PropertyAttributes.DontEnum);

            proto.DefineNamedProperty(Core2.ResourceKeys.ajas(), global.FunctionClass.CreateNativeFunction(new Func<JsDictionaryObject, JsInstance[], JsInstance>(this.ToJson)), new MemberNote()
            {
                Type = Core2.ResourceKeys.ahxr(),
                Note = Core2.ResourceKeys.bynd(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = Core2.ResourceKeys.ajay(),
                        Type = Core2.ResourceKeys.ajbc(),
                        Note = Core2.ResourceKeys.bync(),
                    },
                },
            }, PropertyAttributes.DontEnum);

            // SetValue takes a key and a value; GetValue and the presence test bound after it take
            // only the key.
            proto.DefineNamedProperty(Core2.ResourceKeys.blox(), global.FunctionClass.CreateNativeFunction(new Func<JsDictionaryObject, JsInstance[], JsInstance>(this.SetValue)), new MemberNote()
            {
                Type = Core2.ResourceKeys.ahxr(),
                Note = Core2.ResourceKeys.bykg(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = Core2.ResourceKeys.aknj(),
                        Type = Core2.ResourceKeys.aipx(),
                        Note = Core2.ResourceKeys.avje(),
                    },

                    new ParameterNote()
                    {
                        Name = Core2.ResourceKeys.akni(),
                        Type = Core2.ResourceKeys.ajaf(),
                        Note = Core2.ResourceKeys.byiv(),
                    },
                },
            }, PropertyAttributes.DontEnum);

            proto.DefineNamedProperty(Core2.ResourceKeys.bupi(), global.FunctionClass.CreateNativeFunction(new Func<JsDictionaryObject, JsInstance[], JsInstance>(this.GetValue)), new MemberNote()
            {
                Type = Core2.ResourceKeys.ajaf(),
                Note = Core2.ResourceKeys.bykh(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = Core2.ResourceKeys.aknj(),
                        Type = Core2.ResourceKeys.aipx(),
                        Note = Core2.ResourceKeys.avje(),
                    },
                },
                ReturnNote = Core2.ResourceKeys.byki(),
            }, PropertyAttributes.DontEnum);

            // This binding exposes GetStringValue, whose result is the boolean described on that
            // method.
            proto.DefineNamedProperty(Core2.ResourceKeys.blov(), global.FunctionClass.CreateNativeFunction(new Func<JsDictionaryObject, JsInstance[], JsInstance>(this.GetStringValue)), new MemberNote()
            {
                Type = Core2.ResourceKeys.aksv(),
                Note = Core2.ResourceKeys.bykj(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = Core2.ResourceKeys.aknj(),
                        Type = Core2.ResourceKeys.aipx(),
                        Note = Core2.ResourceKeys.avje(),
                    },
                },
                ReturnNote = Core2.ResourceKeys.bykk(),
            }, PropertyAttributes.DontEnum);
        }

        /// <summary>
        /// Converts the first argument to its string form and reads that member from a ClassObject
        /// receiver. Any other receiver yields undefined instead of an error.
        /// </summary>
        internal virtual JsInstance GetValue(JsDictionaryObject this_value, JsInstance[] args)
        {
            var instance = this_value as DallaRen.Native.ClassObject;
            string key = args[0].ToStringValue();
            if (instance != null)
                return instance.GetInstance(key);
            return JsUndefined.Instance;
        }

        /// <summary>
        /// Despite its name, this returns a boolean: the result of HasProperty for the
        /// key. It is false when the receiver is not a ClassObject.
        /// </summary>
        internal virtual JsInstance GetStringValue(JsDictionaryObject this_value, JsInstance[] args)
        {
            var instance = this_value as DallaRen.Native.ClassObject;
            string key = args[0].ToStringValue();
            bool success = false;
            if (instance != null)
                success = instance.HasProperty(key);
            return this.Global.BooleanClass.CreateBoolean(success);
        }

        /// <summary>
        /// Stores the second argument as given under the key on a ClassObject receiver; other
        /// receivers are left unchanged. Either way the constructor is returned, so chained calls
        /// continue from the constructor, not the receiver.
        /// </summary>
        internal virtual JsInstance SetValue(JsDictionaryObject this_value, JsInstance[] args)
        {
            var instance = this_value as DallaRen.Native.ClassObject;
            string key = args[0].ToStringValue();
            if (instance != null)
                instance.SetInstance(key, args[1]);
            return this;
        }

        /// <summary>
        /// Requires a ViewModelObject receiver and a Bindings.HashObject argument, whose underlying
        /// hash is passed to the view model's fromJsonData. The result is the constructor, not the
        /// view model.
        /// </summary>
        internal virtual JsInstance FromJson(JsDictionaryObject this_value, JsInstance[] args)
        {
            var instance = this_value as App.Wrappers.ViewModelObject;
            var data = args[0] as Bindings.HashObject;

            instance.GetViewModel().fromJsonData(data.GetHash());
            return this;
        }

        /// <summary>
        /// Mirrors FromJson with toJsonData. The caller's hash is handed in, so anything the view
        /// model writes is seen through that hash object rather than through the return value.
        /// </summary>
        internal virtual JsInstance ToJson(JsDictionaryObject this_value, JsInstance[] args)
        {
            var instance = this_value as App.Wrappers.ViewModelObject;
            var data = args[0] as Bindings.HashObject;

            instance.GetViewModel().toJsonData(data.GetHash());
            return this;
        }

        /// <summary>
        /// Wraps a newly created ViewModelBase, so each script construction starts from a fresh
        /// view model.
        /// </summary>
        internal App.Wrappers.ViewModelObject CreateObject()
        {
            return new App.Wrappers.ViewModelObject(this.GetPrototype());
        }

        /// <summary>
        /// Arguments are ignored; construction always goes through CreateObject.
        /// </summary>
        internal override JsObject Construct(JsInstance[] Args, MemType[] ArgsTypes, IZmScriptVisitor visitor)
        {
            return this.CreateObject();
        }

        /// <summary>
        /// Needs a ViewModelConstructor registered under ViewModelClassName. The given view model
        /// is stored in the wrapper as is, not copied.
        /// </summary>
        static internal App.Wrappers.ViewModelObject GetObject(IGlobal gb, com.jalvanix.ixritec.appcom.common.framework.ViewModelBase value)
        {
            return (gb.GetInstance(ViewModelConstructor.ViewModelClassName) as ViewModelConstructor).CreateWrapper(value);
        }

        internal App.Wrappers.ViewModelObject CreateWrapper(com.jalvanix.ixritec.appcom.common.framework.ViewModelBase value)
        {
            return new App.Wrappers.ViewModelObject(value, this.GetPrototype());
        }
    }
}
