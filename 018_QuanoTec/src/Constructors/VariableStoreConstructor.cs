/*
 * Registers the script-visible type behind VariableStoreObject. The constructor names the function
 * and gives it a prototype, and Initialize attaches the native methods to that prototype.
 * Construct and CreateWithStore then produce instances linked to it. Each native method receives
 * the script's this as a JsDictionaryObject, casts it to VariableStoreObject and passes the call
 * on to the wrapper, which writes into its VariableStore.
 */
using System;
using System.Collections.Generic;

using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using TalreLio.connector;
using QuanoTec.Sys.Formula;
using DallaRen.Native;

using DallaRen;
using DallaRen.Expressions;
using Bindings;
using Storage;
using NoteStrings = Core2.NoteStrings;

namespace Constructors
{
    internal class VariableStoreConstructor : JsConstructor
    {
        /// <summary>
        /// TypeName is both the script function name and the key CreateWithStore uses to find this
        /// constructor in the global scope, so changing it affects both.
        /// </summary>
        internal static string TypeName = NoteStrings.mg_object_name_ibot;

        internal override ClassNote GetClassNote()
        {
            ClassNote ret = new ClassNote { Name = TypeName, Type = TypeName };
            ret.SetTypePackageWebpage();

            ret.Note = NoteStrings.mg_object_note_ibot;
            return ret;
        }

        internal VariableStoreConstructor(IGlobal globalScope) : base(globalScope)
        {
            this.SetFunctionName(TypeName);
            // The prototype is a new plain object linked back to this constructor, marked
            // read-only, non-enumerable and non-deletable, so scripts cannot replace or remove it.
            this.DefineProperty(JsFunction.PrototypeKey, globalScope.ObjectClass.CreateWithConstructor(this), DallaRen.Native.PropertyAttributes.ReadOnly | DallaRen.Native.PropertyAttributes.DontEnum | DallaRen.Native.PropertyAttributes.DontDelete);
        }

        internal override void Initialize(IGlobal globalScope)
        {
            JsObject proto = this.GetPrototype();

            // The set and setVariable script methods are registered with identical notes and both
            // end in VariableStore.SetEntry; DontEnum keeps them out of property enumeration.
            proto.DefineNamedProperty(NoteStrings.mg_script_set, globalScope.FunctionClass.CreateNativeFunction<JsDictionaryObject>(StoreVariableCall),
            new MemberNote { Type = NoteStrings.mg_type_xthis, Note = NoteStrings.mg_object_function_set, Parameters = new List<ParameterNote> {
                new ParameterNote { Name = NoteStrings.mg_key_name , Type =  NoteStrings.mg_type_string , Note = NoteStrings.mg_object_function_has_param1 },
                new ParameterNote { Name = NoteStrings.mg_key_value , Type =  NoteStrings.mg_params_type_any , Note = NoteStrings.mg_object_function_has_param2 },
            } },
            PropertyAttributes.DontEnum);


            proto.DefineNamedProperty(NoteStrings.mg_script_setVariable, globalScope.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetVariableCall),
            new MemberNote { Type = NoteStrings.mg_type_xthis, Note = NoteStrings.mg_object_function_set, Parameters = new List<ParameterNote> {
                new ParameterNote { Name = NoteStrings.mg_key_name , Type =  NoteStrings.mg_type_string , Note = NoteStrings.mg_object_function_has_param1 },
                new ParameterNote { Name = NoteStrings.mg_key_value , Type =  NoteStrings.mg_params_type_any , Note = NoteStrings.mg_object_function_has_param2 },
            } },
            PropertyAttributes.DontEnum);


            // has returns a script boolean, not the receiver as the setters do.
            proto.DefineNamedProperty(NoteStrings.mg_script_has, globalScope.FunctionClass.CreateNativeFunction<JsDictionaryObject>(VariableExists),
            new MemberNote { Type = NoteStrings.mg_type_success , Note = NoteStrings.mg_object_function_has , Parameters = new List<ParameterNote> {
                new ParameterNote { Name = NoteStrings.mg_key_name , Type =  NoteStrings.mg_type_string , Note = NoteStrings.mg_object_function_has_param1 },
            }, ReturnNote = NoteStrings.mg_object_function_has_return },
            PropertyAttributes.DontEnum);


            // destroy is bound to GetStringValue, which returns the receiver and leaves the store
            // unchanged.
            proto.DefineNamedProperty(NoteStrings.mg_Script_destroy, globalScope.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetStringValue),
            new MemberNote { Type = NoteStrings.mg_type_xthis, Note = NoteStrings.mg_object_function_destroy, Parameters = new List<ParameterNote> {
                new ParameterNote { Name = NoteStrings.mg_key_filename , Type =  NoteStrings.mg_type_string , Note = NoteStrings.mg_object_function_destroy },
            } },
            PropertyAttributes.DontEnum);
        }

        /// <summary>
        /// The as cast gives null when this is not a VariableStoreObject, and args[0] must exist;
        /// in either case the call throws instead of returning false.
        /// </summary>
        internal virtual JsInstance VariableExists(JsDictionaryObject _this, JsInstance[] args)
        {
            VariableStoreObject target = _this as VariableStoreObject;
            bool ret = target.HasVariable(args[0].ToStringValue());
            return Global.BooleanClass.CreateBoolean(ret);
        }

        internal virtual JsInstance GetStringValue(JsDictionaryObject _this, JsInstance[] args)
        {
            return _this;
        }

        /// <summary>
        /// The value is stored as the JsInstance itself, with no conversion to a CLR value;
        /// returning _this lets script calls chain, e.g. s.setVariable('a', 1).has('a').
        /// </summary>
        internal virtual JsInstance SetVariableCall(JsDictionaryObject _this, JsInstance[] args)
        {
            VariableStoreObject target = _this as VariableStoreObject;
            string name = args[0].ToStringValue();
            object o2 = args[1];
            target.SetVariable(name, o2);
            return _this;
        }

        /// <summary>
        /// Same steps as SetVariableCall, through StoreVariable; at least two arguments are
        /// required.
        /// </summary>
        internal virtual JsInstance StoreVariableCall(JsDictionaryObject _this, JsInstance[] args)
        {
            VariableStoreObject target = _this as VariableStoreObject;
            string name = args[0].ToStringValue();
            object o2 = args[1];
            target.StoreVariable(name, o2);
            return _this;
        }

        internal VariableStoreObject CreateObject()
        {
            return new VariableStoreObject(this.GetPrototype());
        }

        /// <summary>
        /// Arguments, types and visitor are ignored; every construction yields an object with a
        /// new, empty store.
        /// </summary>
        internal override JsObject Construct(JsInstance[] args , MemType[] types, DallaRen.Expressions.IZmScriptVisitor visitor )
        {
            return CreateObject();
        }

        /// <summary>
        /// Finds the constructor registered under TypeName and replaces the new object's store with
        /// the given one, so the caller and the script share that store instance. If nothing of
        /// this type is registered under that name, the cast gives null and the call throws.
        /// </summary>
        internal static VariableStoreObject CreateWithStore( IGlobal global , VariableStore _store)
        {
            VariableStoreObject ret = (global.GetInstance(TypeName) as VariableStoreConstructor).CreateObject();
            ret.Store = _store;

            return ret;
        }
    }
}
