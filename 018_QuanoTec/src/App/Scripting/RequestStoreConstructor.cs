/*
 * Exposes a request-store class to scripts, whose instances are RequestStoreObject wrappers around
 * a Storage.VerificationCodeHandler. The constructor names itself and creates a read-only
 * prototype. Initialize then hangs three native functions on that prototype, each paired with a
 * MemberNote that describes its parameters and return value. Each native function casts its
 * receiver to RequestStoreObject, converts the script arguments to native values and forwards to
 * the wrapper, which forwards to the handler. Host code that already owns a handler reaches the
 * same prototype through GetObject, which looks the constructor up by its registered class name.
 */
using System;
using System.Collections.Generic;
using DallaRen.Expressions;
using DallaRen.Native;

namespace App.Scripting
{
    class RequestStoreConstructor : JsConstructor
    {
        /// <summary>
        /// Builds the descriptive metadata for the class. Name and type are both the class-name
        /// key, and SetTypePackageUtil assigns the package before the note text is set.
        /// </summary>
        internal override ClassNote GetClassNote()
        {
            var note = new ClassNote()
            {
                Name = RequestStoreConstructor.StoreClassName,
                Type = RequestStoreConstructor.StoreClassName,
            };
            note.SetTypePackageUtil();
            note.Note = Core2.ResourceKeys.bzbu();
            return note;
        }

        /// <summary>
        /// Serves both as the script-visible function name and as the key GetObject passes to
        /// IGlobal.GetInstance, so the two only match because they share this one field.
        /// </summary>
        static internal string StoreClassName = Core2.ResourceKeys.bnkd();

        internal RequestStoreConstructor(IGlobal gb) : base(gb)
        {
            this.SetFunctionName(RequestStoreConstructor.StoreClassName);
            // The prototype gets this constructor as its constructor and is read-only, hidden from
            // enumeration and undeletable. GetPrototype in Initialize, CreateObject and
            // CreateWrapper all rely on it existing once this constructor has run.
            this.DefineProperty(JsFunction.PrototypeKey, gb.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        internal override void Initialize(IGlobal global)
        {
            var proto = this.GetPrototype();
            // ReadValue takes one argument. Every function registered here is DontEnum, so
            // enumerating an instance from script does not list them.
            proto.DefineNamedProperty(Core2.ResourceKeys.bktj(), global.FunctionClass.CreateNativeFunction(new Func<JsDictionaryObject, JsInstance[], JsInstance>(this.ReadValue)), new MemberNote()
            {
                Type = Core2.ResourceKeys.aipx(),
                Note = Core2.ResourceKeys.bzbv(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = Core2.ResourceKeys.aiip(),
                        Type = Core2.ResourceKeys.ajad(),
                        Note = Core2.ResourceKeys.bzbw(),
                    },
                },
                ReturnNote = Core2.ResourceKeys.bzbx(),
            }, PropertyAttributes.DontEnum);

            // The script function bound here runs GetStringValue, which stores a request rather
            // than returning a string. Its two parameters are an id and a request wrapper.
            proto.DefineNamedProperty(Core2.ResourceKeys.bnke(), global.FunctionClass.CreateNativeFunction(new Func<JsDictionaryObject, JsInstance[], JsInstance>(this.GetStringValue)), new MemberNote()
            {
                Type = Core2.ResourceKeys.ahxr(),
                Note = Core2.ResourceKeys.bzby(),

                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = Core2.ResourceKeys.ajup(),
                        Type = Core2.ResourceKeys.aipx(),
                        Note = Core2.ResourceKeys.bzbz(),
                    },

                    new ParameterNote()
                    {
                        Name = Core2.ResourceKeys.bzca(),
                        Type = Core2.ResourceKeys.aqge(),
                        TypePackage = Core2.ResourceKeys.ajcs(),
                        Note = Core2.ResourceKeys.bzcb(),
                    },
                },
            }, PropertyAttributes.DontEnum);

            proto.DefineNamedProperty(Core2.ResourceKeys.bzcc(), global.FunctionClass.CreateNativeFunction(new Func<JsDictionaryObject, JsInstance[], JsInstance>(this.ReadTuple)), new MemberNote()
            {
                Type = Core2.ResourceKeys.bwrs(),
                Note = Core2.ResourceKeys.bzcd(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = Core2.ResourceKeys.ajup(),
                        Type = Core2.ResourceKeys.aipx(),
                        Note = Core2.ResourceKeys.bzbz(),
                    },

                    new ParameterNote()
                    {
                        Name = Core2.ResourceKeys.bzca(),
                        Type = Core2.ResourceKeys.aqge(),
                        TypePackage = Core2.ResourceKeys.ajcs(),
                        Note = Core2.ResourceKeys.bzcb(),
                    },
                },
                ReturnNote = Core2.ResourceKeys.bzce(),
            }, PropertyAttributes.DontEnum);
        }

        /// <summary>
        /// Requires the receiver to be a RequestStoreObject. The first argument's native value goes
        /// through Convert.ToInt32, so a script number 7.0 becomes 7 and 2.5 becomes 2 under
        /// banker's rounding. The handler's string result comes back as a script string.
        /// </summary>
        internal virtual JsInstance ReadValue(JsDictionaryObject this_value, JsInstance[] args)
        {
            var instance = this_value as App.Wrappers.RequestStoreObject;
            var str = instance.ReadString(Convert.ToInt32(args[0].NativeValue()));
            return this.Global.StringClass.CreateString(str);
        }

        /// <summary>
        /// Writes rather than reads. The first argument is turned into text, and the second must be
        /// a Bindings.RequestWrapper whose Request is handed to WriteRequest. The return value is
        /// this constructor, not the receiver.
        /// </summary>
        internal virtual JsInstance GetStringValue(JsDictionaryObject this_value, JsInstance[] args)
        {
            var instance = this_value as App.Wrappers.RequestStoreObject;
            var request_id = args[0].NativeValue().ToString();
            var request_data = args[1] as Bindings.RequestWrapper;
            instance.WriteRequest(request_id, request_data.Request);
            return this;
        }       

        /// <summary>
        /// Takes the same id and request pair as GetStringValue, but returns the handler's string
        /// and byte-array tuple wrapped by RequestWrapperConstructor.CreateRequestWrapper.
        /// </summary>
        internal virtual JsInstance ReadTuple(JsDictionaryObject this_value, JsInstance[] args)
        {
            var instance = this_value as App.Wrappers.RequestStoreObject;
            string request_id = args[0].NativeValue().ToString();
            var request_data = args[1] as Bindings.RequestWrapper;
            var log_tuple = instance.ReadTuple(request_id, request_data.Request);
            return Constructors.RequestWrapperConstructor.CreateRequestWrapper(this.Global, log_tuple);
        }

        /// <summary>
        /// The wrapper's one-argument constructor makes a new handler, so each script-side
        /// construction gets its own store.
        /// </summary>
        internal App.Wrappers.RequestStoreObject CreateObject()
        {
            return new App.Wrappers.RequestStoreObject(this.GetPrototype());
        }

        /// <summary>
        /// Script arguments, their types and the visitor are ignored; construction always goes
        /// through CreateObject.
        /// </summary>
        internal override JsObject Construct(JsInstance[] Args, MemType[] ArgsTypes, IZmScriptVisitor visitor)
        {
            return this.CreateObject();
        }

        /// <summary>
        /// Requires a RequestStoreConstructor registered under StoreClassName in the given global.
        /// The caller's handler is wrapped, not replaced.
        /// </summary>
        static internal App.Wrappers.RequestStoreObject GetObject(IGlobal gb, Storage.VerificationCodeHandler value)
        {
            return (gb.GetInstance(RequestStoreConstructor.StoreClassName) as RequestStoreConstructor).CreateWrapper(value);
        }

        /// <summary>
        /// Wraps the caller's handler instead of creating one, and shares the same prototype, so
        /// scripts see the same three functions.
        /// </summary>
        internal App.Wrappers.RequestStoreObject CreateWrapper(Storage.VerificationCodeHandler value)
        {
            return new App.Wrappers.RequestStoreObject(value, this.GetPrototype());
        }
    }
}
