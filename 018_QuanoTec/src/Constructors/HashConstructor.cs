/*
 * Script constructor that exposes payment operations to scripts. Construction defines a read-only
 * prototype, and Initialize then places eight native functions on it. Each function casts its
 * target to PayScriptObject, unwraps the script arguments into strings, booleans, hashes or
 * requests, and forwards them to one payment method. Objects come either from Construct, which
 * gives a PayScriptObject with only the prototype, or from GetHashObject, which finds the
 * registered constructor by InstanceKey and wraps a given OnlinePayService.
 */
using System;
using Microsoft.VisualBasic;
using System.Web;
using DallaRen.Expressions;
using DallaRen.Native;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.db;
using System.Data;
using DataAccess2;
using Storage;
using Core;
using App.Wrappers;
using Bindings;

namespace Constructors
{
    internal class HashConstructor : DallaRen.Native.JsConstructor
    {
      internal HashConstructor(IGlobal scriptGlobal) : base(scriptGlobal)
      {
          // InstanceKey serves as the function name; GetHashObject also looks the constructor up
          // by this same key.
          SetFunctionName(InstanceKey);
          // The prototype is created with this constructor as its owner and cannot be reassigned,
          // deleted or enumerated.
          DefineProperty(JsFunction.PrototypeKey, scriptGlobal.ObjectClass.CreateWithConstructor(this),  PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);  
      }

        internal override void Initialize(IGlobal c)
        {
            // Needs the prototype defined by the constructor; every function is DontEnum, so
            // enumeration in scripts skips them.
            JsObject p = GetPrototype();
            p.DefineNamedProperty(Core2.ResourceKeys.bmzu(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(AddOptionalItem), PropertyAttributes.DontEnum);
            p.DefineNamedProperty(Core2.ResourceKeys.byob(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(AddEntry), PropertyAttributes.DontEnum);
            p.DefineNamedProperty(Core2.ResourceKeys.byoc(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(TryAddEntry), PropertyAttributes.DontEnum);
            p.DefineNamedProperty(Core2.ResourceKeys.byod(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(AddFlaggedEntry), PropertyAttributes.DontEnum);            
            p.DefineNamedProperty(Core2.ResourceKeys.byoe(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(AddFirstItem), PropertyAttributes.DontEnum);
            p.DefineNamedProperty(Core2.ResourceKeys.bmzw(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CreateHash), PropertyAttributes.DontEnum);
            p.DefineNamedProperty(Core2.ResourceKeys.bwzn(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetStringValue), PropertyAttributes.DontEnum);
            p.DefineNamedProperty(Core2.ResourceKeys.bnam(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(LoadHash), PropertyAttributes.DontEnum);
        }

        internal virtual JsInstance CreateHash(JsDictionaryObject target, JsInstance[] args)
        {
            PayScriptObject tpolEvent = target as PayScriptObject;
            // Needs at least three arguments, each turned into a string from its native value, and
            // a PayScriptObject target; the decrypted hash is wrapped as a script hash object.
            String first = args[0].NativeValue().ToString();
            String second = args[1].NativeValue().ToString();
            String third = args[2].NativeValue().ToString();
            return App.Caching.HashScriptClass.WrapHash(Global, tpolEvent.DecryptAesHash(first, second, third));
        }

        internal virtual JsInstance GetStringValue(JsDictionaryObject target, JsInstance[] args)
        {
            PayScriptObject tpolEvent = target as PayScriptObject;
            String first = args[0].NativeValue().ToString();
            String second = args[1].NativeValue().ToString();
            String third = args[2].NativeValue().ToString();
            // Same argument rules as CreateHash, but the decrypted result goes back to the script
            // as a string.
            return Global.StringClass.CreateString(tpolEvent.DecryptAes(first, second, third));
        }

        internal virtual JsInstance LoadHash(JsDictionaryObject target, JsInstance[] args)
        {
            PayScriptObject tpolEvent = target as PayScriptObject;
            // Passes the first argument as a string to ExchangeCodeForSession and wraps the
            // returned hash for the script.
            ZmHash result = tpolEvent.ExchangeCodeForSession(args[0].NativeValue().ToString());
            return App.Caching.HashScriptClass.WrapHash(Global, result);
        }

        internal virtual JsInstance AddFirstItem(JsDictionaryObject target, JsInstance[] args)
        {
            PayScriptObject payObject = target as PayScriptObject;
            // args[0] must be a RequestWrapper, whose underlying request is passed on; the call
            // returns this constructor, not the target object.
            payObject.RedirectWxCode((args[0] as RequestWrapper).Request);
            return this;
        }

        internal virtual JsInstance AddOptionalItem(JsDictionaryObject target, JsInstance[] args)
        {
            PayScriptObject payObject = target as PayScriptObject;
            // args[0] must be a HashObject, and its hash becomes the payment object's
            // configuration.
            payObject.SetConfig((args[0] as HashObject).GetHash());
            return this;
        }

        internal virtual JsInstance AddEntry(JsDictionaryObject target, JsInstance[] args)
        {
            PayScriptObject payObject = target as PayScriptObject;
            // Expects five arguments in this order: request wrapper, two strings and two hash
            // objects, all passed to PlaceUniOrder.
            RequestWrapper request = args[0] as RequestWrapper;
            String first = args[1].NativeValue().ToString();
            String second = args[2].NativeValue().ToString();
            HashObject firstHash = args[3] as HashObject;
            HashObject secondHash = args[4] as HashObject;
            payObject.PlaceUniOrder(request.Request, first, second, firstHash.GetHash(), secondHash.GetHash());
            return this;
        }

        internal virtual JsInstance TryAddEntry(JsDictionaryObject target, JsInstance[] args)
        {
            PayScriptObject payObject = target as PayScriptObject;
            RequestWrapper request = args[0] as RequestWrapper;
            String first = args[1].NativeValue().ToString();
            // Convert.ToBoolean reads the native value, so the string "true" gives true and the
            // number 0 gives false; the result of NotifyCheck goes back to the script as a
            // boolean.
            Boolean flag = Convert.ToBoolean(args[2].NativeValue());
            HashObject firstHash = args[3] as HashObject;
            HashObject secondHash = args[4] as HashObject;
            var result = payObject.NotifyCheck(request.Request, first, flag, firstHash.GetHash(), secondHash.GetHash());
            return Global.BooleanClass.CreateBoolean(result);
        }

        internal virtual JsInstance AddFlaggedEntry(JsDictionaryObject target, JsInstance[] args)
        {
            PayScriptObject payObject = target as PayScriptObject;
            RequestWrapper request = args[0] as RequestWrapper;
            String first = args[1].NativeValue().ToString();
            Boolean flag = Convert.ToBoolean(args[2].NativeValue());
            HashObject firstHash = args[3] as HashObject;
            HashObject secondHash = args[4] as HashObject;
            // Takes the same first five arguments as TryAddEntry plus a sixth boolean; the script
            // gets this constructor back, not any outcome of NotifyReturn.
            Boolean lastFlag = Convert.ToBoolean(args[5].NativeValue());
            
            payObject.NotifyReturn(request.Request, first, flag, firstHash.GetHash(), secondHash.GetHash(), lastFlag);
            return this;
        }

        internal PayScriptObject CreateHashObject()
        {
            return new PayScriptObject(GetPrototype());
        }

        internal override JsObject Construct(JsInstance[] args, MemType[] types, IZmScriptVisitor visitor)
        {
            // Arguments, types and visitor are ignored; each call gives a new PayScriptObject
            // built without a pay service.
            return CreateHashObject();
        }

        internal static PayScriptObject GetHashObject(DallaRen.Native.IGlobal scriptGlobal, OnlinePayService payService)
        {
            // The instance registered under InstanceKey must be a HashConstructor; otherwise the
            // as-cast gives null and the call fails.
            return (scriptGlobal.GetInstance(HashConstructor.InstanceKey) as HashConstructor).CreateWrapper(payService);
        }

        internal PayScriptObject CreateWrapper(OnlinePayService payService)
        {
            return new PayScriptObject(payService, GetPrototype());
        }
        /// <summary>
        /// Set from bmzt when the type is initialised, before any instance reads it.
        /// </summary>
        static internal String InstanceKey = Core2.ResourceKeys.bmzt();
 
    }
}
