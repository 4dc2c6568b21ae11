/*
 * Exposes HTTP helpers to the script engine as functions on one native constructor object. The
 * constructor registers each C# handler as a non-enumerable function property with documentation
 * metadata, then installs a prototype. Each handler reads positional script arguments and unwraps
 * HashObject and ReturnMsgObject wrappers into native ZmHash and ZmReturnMsg values. It then calls
 * one static HttpUtil method and rewraps the result as a script string, hash or message. The two
 * async handlers route a native completion delegate back into a script callback. Script-side
 * construction produces an HttpUtilObject bound to this constructor's prototype.
 */
using System;
using System.Collections.Generic;
using DallaRen.Native;
using DallaRen;
using DallaRen.Expressions;
using QuanoTec.Toolkit.TalreLio.common.framework;
using com.jalvanix.ixritec.appcom.common.framework;
using System.Reflection;
using System.Numerics;

namespace Constructors
{
    /// <summary>
    /// Native script constructor whose function properties are the script-visible HTTP API.
    /// Instances made through Construct or CreateFromHttpUtil all share the prototype defined at
    /// the end of the instance constructor.
    /// </summary>
    internal class HttpScriptConstructor : DallaRen.Native.JsConstructor
    {
        /// <summary>
        /// Name under which the class is registered and looked up in a global. It is assigned in
        /// the static constructor, so it is set before GetClassNote, the instance constructor or
        /// GetHttpUtilObject can read it.
        /// </summary>
        internal static readonly string ClassName;

        /// <summary>
        /// Builds the class-level metadata record, using ClassName as both Name and Type and
        /// attaching a note taken from the resource keys.
        /// </summary>
        internal override DallaRen.Native.ClassNote GetClassNote()
        {
            DallaRen.Native.ClassNote cn = new DallaRen.Native.ClassNote() { Name = ClassName, Type = ClassName };
            cn.SetTypePackageUtil();
            cn.Note = Core2.ResourceKeys.bwjm();
            return cn;
        }
        /// <summary>
        /// Wires every script-callable function onto this constructor object. Each handler reads
        /// its arguments by position, so the order of ParameterNote entries in each MemberNote
        /// should match the param indexes the handler reads; change both together.
        /// </summary>
        internal HttpScriptConstructor(DallaRen.Native.IGlobal global) : base(global)
        {

            // Gives the function object the same name the global uses to look this class up in
            // GetHttpUtilObject.
            this.SetFunctionName(ClassName);
            // Each registration pairs a resource-key property name with a native function wrapping
            // a handler below and a MemberNote describing type, note, parameters and return.
            // DontEnum keeps these properties out of script enumeration of the constructor.
            this.DefineFunctionProperty(Core2.ResourceKeys.bwjn(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(UrlDecodeText), new DallaRen.Native.MemberNote() { Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bwjo(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.ajxu(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bwjp() } }, ReturnNote = Core2.ResourceKeys.bwjq() }, DallaRen.Native.PropertyAttributes.DontEnum);
            this.DefineFunctionProperty(Core2.ResourceKeys.bnbr(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(UrlEncodeText), new DallaRen.Native.MemberNote() { Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bwjr(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.ajxu(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bwjs() } }, ReturnNote = Core2.ResourceKeys.bwjt() }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Metadata lists six parameters, two plain values followed by four hash-typed entries,
            // matching the param[0] to param[5] reads in SendRequestFull.
            this.DefineFunctionProperty(Core2.ResourceKeys.bwju(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SendRequestFull), new DallaRen.Native.MemberNote() { Type = Core2.ResourceKeys.aqon(), Note = Core2.ResourceKeys.bwjv(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.akqh(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bwjw() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.ajxu(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bwjx() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.akil(), Type = Core2.ResourceKeys.ajbc(), TypePackage = Core2.ResourceKeys.ajcs(), Note = Core2.ResourceKeys.bwjy() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.akqk(), Type = Core2.ResourceKeys.ajbc(), TypePackage = Core2.ResourceKeys.ajcs(), Note = Core2.ResourceKeys.bwjz() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.aket(), Type = Core2.ResourceKeys.ajbc(), TypePackage = Core2.ResourceKeys.ajcs(), Note = Core2.ResourceKeys.bwka() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.akqj(), Type = Core2.ResourceKeys.ajbc(), TypePackage = Core2.ResourceKeys.ajcs(), Note = Core2.ResourceKeys.bwkb() } }, ReturnNote = Core2.ResourceKeys.bwkc() }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Same six parameters as the synchronous full request, plus two more: a message object
            // and a callback. This matches SendRequestAsync reading param[6] as a ReturnMsgObject
            // and param[7] as a JsFunction.
            this.DefineFunctionProperty(Core2.ResourceKeys.bwkd(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SendRequestAsync), new DallaRen.Native.MemberNote() { Type = Core2.ResourceKeys.aqon(), Note = Core2.ResourceKeys.bwke(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.akqh(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bwjw() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.ajxu(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bwjx() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.akil(), Type = Core2.ResourceKeys.ajbc(), TypePackage = Core2.ResourceKeys.ajcs(), Note = Core2.ResourceKeys.bwjy() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.akqk(), Type = Core2.ResourceKeys.ajbc(), TypePackage = Core2.ResourceKeys.ajcs(), Note = Core2.ResourceKeys.bwjz() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.aket(), Type = Core2.ResourceKeys.ajbc(), TypePackage = Core2.ResourceKeys.ajcs(), Note = Core2.ResourceKeys.bwka() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.akqj(), Type = Core2.ResourceKeys.ajbc(), TypePackage = Core2.ResourceKeys.ajcs(), Note = Core2.ResourceKeys.bwkb() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.bkvv(), Type = Core2.ResourceKeys.aqon(), Note = Core2.ResourceKeys.bwkf() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.awhq(), Type = Core2.ResourceKeys.bune(), Note = Core2.ResourceKeys.bwkg() } }, ReturnNote = Core2.ResourceKeys.bwkh() }, DallaRen.Native.PropertyAttributes.DontEnum);
            // The by-config pair takes a single config hash first. The async variant adds the same
            // message and callback parameters as the full async request, in the same order.
            this.DefineFunctionProperty(Core2.ResourceKeys.bung(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SendRequestByConfig), new DallaRen.Native.MemberNote() { Type = Core2.ResourceKeys.aqon(), Note = Core2.ResourceKeys.bwki(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.akpm(), Type = Core2.ResourceKeys.ajbc(), Note = Core2.ResourceKeys.bwkj() } }, ReturnNote = Core2.ResourceKeys.bwkc() }, DallaRen.Native.PropertyAttributes.DontEnum);
            this.DefineFunctionProperty(Core2.ResourceKeys.bunf(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SendRequestByConfigAsync), new DallaRen.Native.MemberNote() { Type = Core2.ResourceKeys.aqon(), Note = Core2.ResourceKeys.bwkk(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.akpm(), Type = Core2.ResourceKeys.ajbc(), Note = Core2.ResourceKeys.bwkj() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.bkvv(), Type = Core2.ResourceKeys.aqon(), Note = Core2.ResourceKeys.bwkf() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.awhq(), Type = Core2.ResourceKeys.bune(), Note = Core2.ResourceKeys.bwkg() } }, ReturnNote = Core2.ResourceKeys.bwkh() }, DallaRen.Native.PropertyAttributes.DontEnum);
            this.DefineFunctionProperty(Core2.ResourceKeys.bwkl(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SendRequestWithBody), new DallaRen.Native.MemberNote() { Type = Core2.ResourceKeys.aqon(), Note = Core2.ResourceKeys.bwkm(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.ajxu(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bwjx() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.akil(), Type = Core2.ResourceKeys.ajbc(), TypePackage = Core2.ResourceKeys.ajcs(), Note = Core2.ResourceKeys.bwjy() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.akqk(), Type = Core2.ResourceKeys.ajbc(), TypePackage = Core2.ResourceKeys.ajcs(), Note = Core2.ResourceKeys.bwkn() } }, ReturnNote = Core2.ResourceKeys.bwko() }, DallaRen.Native.PropertyAttributes.DontEnum);
            this.DefineFunctionProperty(Core2.ResourceKeys.bumz(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SendRequestWithParams), new DallaRen.Native.MemberNote() { Type = Core2.ResourceKeys.aqon(), Note = Core2.ResourceKeys.bwkp(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.ajxu(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bwjx() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.akil(), Type = Core2.ResourceKeys.ajbc(), TypePackage = Core2.ResourceKeys.ajcs(), Note = Core2.ResourceKeys.bwjy() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.bwkq(), Type = Core2.ResourceKeys.ajbc(), TypePackage = Core2.ResourceKeys.ajcs(), Note = Core2.ResourceKeys.bwkr() } }, ReturnNote = Core2.ResourceKeys.bwko() }, DallaRen.Native.PropertyAttributes.DontEnum);
            this.DefineFunctionProperty(Core2.ResourceKeys.buna(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SendRequestWithHeaders), new DallaRen.Native.MemberNote() { Type = Core2.ResourceKeys.aqon(), Note = Core2.ResourceKeys.bwks(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.ajxu(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bwjx() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.akil(), Type = Core2.ResourceKeys.ajbc(), TypePackage = Core2.ResourceKeys.ajcs(), Note = Core2.ResourceKeys.bwjy() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.bwkt(), Type = Core2.ResourceKeys.ajbc(), TypePackage = Core2.ResourceKeys.ajcs(), Note = Core2.ResourceKeys.bwku() } }, ReturnNote = Core2.ResourceKeys.bwko() }, DallaRen.Native.PropertyAttributes.DontEnum);
            this.DefineFunctionProperty(Core2.ResourceKeys.bunb(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(ConfigGetValue), new DallaRen.Native.MemberNote() { Type = Core2.ResourceKeys.aqon(), Note = Core2.ResourceKeys.bwkv(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.ajxu(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bwjx() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.akil(), Type = Core2.ResourceKeys.ajbc(), TypePackage = Core2.ResourceKeys.ajcs(), Note = Core2.ResourceKeys.bwjy() } }, ReturnNote = Core2.ResourceKeys.bwkw() }, DallaRen.Native.PropertyAttributes.DontEnum);
            // The two response readers each take one message-typed parameter. That parameter is
            // the ReturnMsgObject that the request functions hand back to scripts.
            this.DefineFunctionProperty(Core2.ResourceKeys.bwkx(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetResponseJson), new DallaRen.Native.MemberNote() { Type = Core2.ResourceKeys.ajbc(), Note = Core2.ResourceKeys.bwky(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.blel(), Type = Core2.ResourceKeys.aqon(), TypePackage = Core2.ResourceKeys.ajcs(), Note = Core2.ResourceKeys.bwkz() } }, ReturnNote = Core2.ResourceKeys.bwla() }, DallaRen.Native.PropertyAttributes.DontEnum);
            this.DefineFunctionProperty(Core2.ResourceKeys.bwlb(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetResponseText), new DallaRen.Native.MemberNote() { Type = Core2.ResourceKeys.ajbc(), Note = Core2.ResourceKeys.bwlc(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.blel(), Type = Core2.ResourceKeys.aqon(), TypePackage = Core2.ResourceKeys.ajcs(), Note = Core2.ResourceKeys.bwkz() } }, ReturnNote = Core2.ResourceKeys.bwld() }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Functions from here to the end of the list edit an existing config hash in place.
            // Their handlers all return the constructor itself rather than a new value.
            this.DefineFunctionProperty(Core2.ResourceKeys.bunc(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CopyHeaderToConfig), new DallaRen.Native.MemberNote() { Type = Core2.ResourceKeys.ahxr(), Note = Core2.ResourceKeys.bwle(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.akpm(), Type = Core2.ResourceKeys.ajbc(), Note = Core2.ResourceKeys.bwkj() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.aket(), Type = Core2.ResourceKeys.ajbc(), TypePackage = Core2.ResourceKeys.ajcs(), Note = Core2.ResourceKeys.bwka() } }, ReturnNote = Core2.ResourceKeys.ahpr() }, DallaRen.Native.PropertyAttributes.DontEnum);
            this.DefineFunctionProperty(Core2.ResourceKeys.bwlf(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CopyConfigToConfig), new DallaRen.Native.MemberNote() { Type = Core2.ResourceKeys.ahxr(), Note = Core2.ResourceKeys.bwlg(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.akpm(), Type = Core2.ResourceKeys.ajbc(), Note = Core2.ResourceKeys.bwkj() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.akqj(), Type = Core2.ResourceKeys.ajbc(), TypePackage = Core2.ResourceKeys.ajcs(), Note = Core2.ResourceKeys.bwkb() } }, ReturnNote = Core2.ResourceKeys.ahpr() }, DallaRen.Native.PropertyAttributes.DontEnum);
            // The three key/value setters share one shape: config hash, key, then value. They
            // differ only in which HttpUtil setter the handler calls.
            this.DefineFunctionProperty(Core2.ResourceKeys.boec(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(HeaderSetKeyValues), new DallaRen.Native.MemberNote() { Type = Core2.ResourceKeys.ahxr(), Note = Core2.ResourceKeys.bwlh(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.akpm(), Type = Core2.ResourceKeys.ajbc(), Note = Core2.ResourceKeys.bwkj() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.aknj(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bwli() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.akni(), Type = Core2.ResourceKeys.ajaf(), Note = Core2.ResourceKeys.bwlj() } }, ReturnNote = Core2.ResourceKeys.ahpr() }, DallaRen.Native.PropertyAttributes.DontEnum);
            this.DefineFunctionProperty(Core2.ResourceKeys.brbi(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(QuerySetKeyValues), new DallaRen.Native.MemberNote() { Type = Core2.ResourceKeys.ahxr(), Note = Core2.ResourceKeys.bwlk(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.akpm(), Type = Core2.ResourceKeys.ajbc(), Note = Core2.ResourceKeys.bwkj() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.aknj(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bwll() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.akni(), Type = Core2.ResourceKeys.ajaf(), Note = Core2.ResourceKeys.bwlm() } }, ReturnNote = Core2.ResourceKeys.ahpr() }, DallaRen.Native.PropertyAttributes.DontEnum);
            this.DefineFunctionProperty(Core2.ResourceKeys.bwln(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(ConfigSetKeyValues), new DallaRen.Native.MemberNote() { Type = Core2.ResourceKeys.ahxr(), Note = Core2.ResourceKeys.bwlo(), Parameters = new System.Collections.Generic.List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.akpm(), Type = Core2.ResourceKeys.ajbc(), Note = Core2.ResourceKeys.bwkj() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.aknj(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bwlp() }, new DallaRen.Native.ParameterNote() { Name = Core2.ResourceKeys.akni(), Type = Core2.ResourceKeys.ajaf(), Note = Core2.ResourceKeys.bwlq() } }, ReturnNote = Core2.ResourceKeys.ahpr() }, DallaRen.Native.PropertyAttributes.DontEnum);
            // The prototype is created from this constructor and marked ReadOnly, DontEnum and
            // DontDelete, so scripts cannot replace or remove it. CreateHttpUtil and
            // CreateFromHttpUtil attach instances to it through GetPrototype.
            this.DefineProperty(DallaRen.Native.JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), DallaRen.Native.PropertyAttributes.ReadOnly | DallaRen.Native.PropertyAttributes.DontEnum | DallaRen.Native.PropertyAttributes.DontDelete);
        }
        /// <summary>
        /// Sets a key in the config section of the hash passed as the first argument. param[0] must
        /// be a HashObject, otherwise the as-cast yields null and GetHash throws
        /// NullReferenceException.
        /// </summary>
        internal DallaRen.Native.JsInstance ConfigSetKeyValues(DallaRen.Native.JsDictionaryObject javaScriptThis, DallaRen.Native.JsInstance[] param)
        {
            Bindings.HashObject arg_0 = param[0] as Bindings.HashObject;
            string arg_1 = param[1].ToStringValue();
            // NativeValue converts the script value to a plain .NET object, so the value reaches
            // HttpUtil untyped. That lets numbers, strings or other values pass through unchanged
            // by this layer.
            object arg_2 = param[2].NativeValue();
            // Works on the ZmHash obtained from GetHash on the wrapper. Any change HttpUtil makes
            // to that hash is what the script sees afterwards through the same HashObject.
            com.jalvanix.ixritec.appcom.common.framework.HttpUtil.ConfigSetConfigKeyValues(arg_0.GetHash(), arg_1, arg_2);
            // Returns the constructor object, not javaScriptThis or the hash, so a script can
            // chain further calls on it.
            return this;
        }
        /// <summary>
        /// Same argument handling as ConfigSetKeyValues, routed to the query setter of HttpUtil.
        /// </summary>
        internal DallaRen.Native.JsInstance QuerySetKeyValues(DallaRen.Native.JsDictionaryObject javaScriptThis, DallaRen.Native.JsInstance[] param)
        {
            Bindings.HashObject arg_0 = param[0] as Bindings.HashObject;
            string arg_1 = param[1].ToStringValue();
            object arg_2 = param[2].NativeValue();
            com.jalvanix.ixritec.appcom.common.framework.HttpUtil.ConfigSetQueryKeyValues(arg_0.GetHash(), arg_1, arg_2);
            return this;
        }
        /// <summary>
        /// Same argument handling as ConfigSetKeyValues, routed to the header setter of HttpUtil.
        /// </summary>
        internal DallaRen.Native.JsInstance HeaderSetKeyValues(DallaRen.Native.JsDictionaryObject javaScriptThis, DallaRen.Native.JsInstance[] param)
        {
            Bindings.HashObject arg_0 = param[0] as Bindings.HashObject;
            string arg_1 = param[1].ToStringValue();
            object arg_2 = param[2].NativeValue();
            com.jalvanix.ixritec.appcom.common.framework.HttpUtil.ConfigSetHeaderKeyValues(arg_0.GetHash(), arg_1, arg_2);
            return this;
        }
        /// <summary>
        /// Takes two hashes, the target config first and the source second, matching the metadata
        /// order. It passes both unwrapped hashes to SetConfigToConfig.
        /// </summary>
        internal DallaRen.Native.JsInstance CopyConfigToConfig(DallaRen.Native.JsDictionaryObject javaScriptThis, DallaRen.Native.JsInstance[] param)
        {
            Bindings.HashObject arg_0 = param[0] as Bindings.HashObject;
            Bindings.HashObject arg_1 = param[1] as Bindings.HashObject;
            // Both arguments must be HashObject instances; a missing or differently typed argument
            // makes the cast null and GetHash throws.
            com.jalvanix.ixritec.appcom.common.framework.HttpUtil.SetConfigToConfig(arg_0.GetHash(), arg_1.GetHash());
            return this;
        }
        /// <summary>
        /// Same two-hash shape as CopyConfigToConfig, but calls SetHeaderToConfig with the header
        /// hash as the second argument.
        /// </summary>
        internal DallaRen.Native.JsInstance CopyHeaderToConfig(DallaRen.Native.JsDictionaryObject javaScriptThis, DallaRen.Native.JsInstance[] param)
        {
            Bindings.HashObject arg_0 = param[0] as Bindings.HashObject;
            Bindings.HashObject arg_1 = param[1] as Bindings.HashObject;
            com.jalvanix.ixritec.appcom.common.framework.HttpUtil.SetHeaderToConfig(arg_0.GetHash(), arg_1.GetHash());
            return this;
        }
        /// <summary>
        /// Reads the body of a request result as text. param[0] must be the ReturnMsgObject
        /// returned by one of the request functions.
        /// </summary>
        internal DallaRen.Native.JsInstance GetResponseText(DallaRen.Native.JsDictionaryObject javaScriptThis, DallaRen.Native.JsInstance[] param)
        {
            // Unwraps the native ZmReturnMsg from the script message and lets HttpUtil extract the
            // string, which is then wrapped as a script string.
            string arg_0 = com.jalvanix.ixritec.appcom.common.framework.HttpUtil.GetResponseString((param[0] as Containers.ReturnMsgObject).ReturnMsg);
            return Global.StringClass.CreateString(arg_0);
        }
        /// <summary>
        /// Like GetResponseText, but the result comes back from HttpUtil as a ZmHash. WrapHash
        /// turns it into a script hash bound to this constructor's Global.
        /// </summary>
        internal DallaRen.Native.JsInstance GetResponseJson(DallaRen.Native.JsDictionaryObject javaScriptThis, DallaRen.Native.JsInstance[] param)
        {
            com.jalvanix.ixritec.appcom.common.framework.ZmHash arg_0 = com.jalvanix.ixritec.appcom.common.framework.HttpUtil.GetResponseJsonHash((param[0] as Containers.ReturnMsgObject).ReturnMsg);
            return App.Caching.HashScriptClass.WrapHash(Global, arg_0);
        }
        /// <summary>
        /// Looks up a config by the string in param[0] together with the hash in param[1]. The
        /// resulting ZmHash is returned as a script hash.
        /// </summary>
        internal DallaRen.Native.JsInstance ConfigGetValue(DallaRen.Native.JsDictionaryObject javaScriptThis, DallaRen.Native.JsInstance[] param)
        {
            // ToString is used here, while the key/value setters use ToStringValue. The two calls
            // are left as written, and either conversion may be used on purpose.
            string arg_0 = param[0].ToString();
            Bindings.HashObject arg_1 = param[1] as Bindings.HashObject;
            com.jalvanix.ixritec.appcom.common.framework.ZmHash __result = com.jalvanix.ixritec.appcom.common.framework.HttpUtil.ConfigGet(arg_0, arg_1.GetHash());
            return App.Caching.HashScriptClass.WrapHash(Global, __result);
        }
        /// <summary>
        /// Despite the name, this handler only calls BuildJsonPostConfig and returns the hash it
        /// produces. Scripts pass that hash on to SendRequestByConfig or the config setters.
        /// </summary>
        internal DallaRen.Native.JsInstance SendRequestWithParams(DallaRen.Native.JsDictionaryObject javaScriptThis, DallaRen.Native.JsInstance[] param)
        {
            string arg_0 = param[0].ToString();
            Bindings.HashObject arg_1 = param[1] as Bindings.HashObject;
            Bindings.HashObject arg_2 = param[2] as Bindings.HashObject;
            // Argument order is string, first hash, second hash, forwarded unchanged to the
            // builder. The result is wrapped rather than sent.
            com.jalvanix.ixritec.appcom.common.framework.ZmHash __result = com.jalvanix.ixritec.appcom.common.framework.HttpUtil.BuildJsonPostConfig(arg_0, arg_1.GetHash(), arg_2.GetHash());
            return App.Caching.HashScriptClass.WrapHash(Global, __result);
        }
        /// <summary>
        /// Same shape as SendRequestWithParams but calls BuildFormPostConfig, so the two functions
        /// differ only in which builder produces the config hash.
        /// </summary>
        internal DallaRen.Native.JsInstance SendRequestWithHeaders(DallaRen.Native.JsDictionaryObject javaScriptThis, DallaRen.Native.JsInstance[] param)
        {
            string arg_0 = param[0].ToString();
            Bindings.HashObject arg_1 = param[1] as Bindings.HashObject;
            Bindings.HashObject arg_2 = param[2] as Bindings.HashObject;
            com.jalvanix.ixritec.appcom.common.framework.ZmHash __result = com.jalvanix.ixritec.appcom.common.framework.HttpUtil.BuildFormPostConfig(arg_0, arg_1.GetHash(), arg_2.GetHash());
            return App.Caching.HashScriptClass.WrapHash(Global, __result);
        }
        /// <summary>
        /// Same shape again, using BuildPostConfig. The script-side name registered for this
        /// handler comes from a different resource key than its siblings.
        /// </summary>
        internal DallaRen.Native.JsInstance SendRequestWithBody(DallaRen.Native.JsDictionaryObject javaScriptThis, DallaRen.Native.JsInstance[] param)
        {
            string arg_0 = param[0].ToString();
            Bindings.HashObject arg_1 = param[1] as Bindings.HashObject;
            Bindings.HashObject arg_2 = param[2] as Bindings.HashObject;
            com.jalvanix.ixritec.appcom.common.framework.ZmHash __result = com.jalvanix.ixritec.appcom.common.framework.HttpUtil.BuildPostConfig(arg_0, arg_1.GetHash(), arg_2.GetHash());
            return App.Caching.HashScriptClass.WrapHash(Global, __result);
        }
        /// <summary>
        /// Runs a request described entirely by one config hash, the kind the builder functions
        /// above return.
        /// </summary>
        internal DallaRen.Native.JsInstance SendRequestByConfig(DallaRen.Native.JsDictionaryObject javaScriptThis, DallaRen.Native.JsInstance[] param)
        {
            // The ZmReturnMsg from RequestByConfig is wrapped by MessageClass.GetMessage. The
            // script therefore receives a ReturnMsgObject that GetResponseText and GetResponseJson
            // accept.
            com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg __result = com.jalvanix.ixritec.appcom.common.framework.HttpUtil.RequestByConfig((param[0] as Bindings.HashObject).GetHash());
            return Annotations.MessageClass.GetMessage(Global, __result);
        }
        /// <summary>
        /// Synchronous request from explicit parts: two strings, then four hashes, forwarded in the
        /// same order to HttpUtil.Request.
        /// </summary>
        internal DallaRen.Native.JsInstance SendRequestFull(DallaRen.Native.JsDictionaryObject javaScriptThis, DallaRen.Native.JsInstance[] param)
        {
            string arg_0 = param[0].ToString();
            string arg_1 = param[1].ToString();
            Bindings.HashObject arg_2 = param[2] as Bindings.HashObject;
            Bindings.HashObject arg_3 = param[3] as Bindings.HashObject;
            Bindings.HashObject arg_4 = param[4] as Bindings.HashObject;
            Bindings.HashObject arg_5 = param[5] as Bindings.HashObject;
            // All four hash arguments are dereferenced through GetHash, so each must be present as
            // a HashObject even if the script has nothing to put in it.
            com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg __result = com.jalvanix.ixritec.appcom.common.framework.HttpUtil.Request(arg_0, arg_1, arg_2.GetHash(), arg_3.GetHash(), arg_4.GetHash(), arg_5.GetHash());
            return Annotations.MessageClass.GetMessage(Global, __result);
        }
        /// <summary>
        /// Converts the first argument with ToString, URL-decodes it through HttpUtil and returns a
        /// new script string.
        /// </summary>
        internal DallaRen.Native.JsInstance UrlDecodeText(DallaRen.Native.JsDictionaryObject javaScriptThis, DallaRen.Native.JsInstance[] param)
        {
            return Global.StringClass.CreateString(com.jalvanix.ixritec.appcom.common.framework.HttpUtil.UrlDecode(param[0].ToString()));
        }
        /// <summary>
        /// Mirror of UrlDecodeText using HttpUtil.UrlEncode; the input goes through the same
        /// ToString conversion.
        /// </summary>
        internal DallaRen.Native.JsInstance UrlEncodeText(DallaRen.Native.JsDictionaryObject javaScriptThis, DallaRen.Native.JsInstance[] param)
        {
            return Global.StringClass.CreateString(com.jalvanix.ixritec.appcom.common.framework.HttpUtil.UrlEncode(param[0].ToString()));
        }
        /// <summary>
        /// Creates a script instance with no native HttpUtil supplied, attached to this
        /// constructor's prototype.
        /// </summary>
        internal Bindings.HttpUtilObject CreateHttpUtil()
        {
            return new Bindings.HttpUtilObject(GetPrototype());
        }
        /// <summary>
        /// Wraps an existing native HttpUtil in a script instance on the same prototype, so native
        /// code can hand one to scripts.
        /// </summary>
        internal Bindings.HttpUtilObject CreateFromHttpUtil(com.jalvanix.ixritec.appcom.common.framework.HttpUtil param0)
        {
            return new Bindings.HttpUtilObject(param0, GetPrototype());
        }
        /// <summary>
        /// Script-side construction ignores all arguments, member types and the visitor. Every
        /// construction produces a fresh instance from CreateHttpUtil.
        /// </summary>
        internal override DallaRen.Native.JsObject Construct(DallaRen.Native.JsInstance[] __param, DallaRen.Expressions.MemType[] __memType, DallaRen.Expressions.IZmScriptVisitor __visitor)
        {
            return CreateHttpUtil();
        }
        /// <summary>
        /// Static entry point for native code. It finds this constructor in the given global by
        /// ClassName and wraps the supplied HttpUtil.
        /// </summary>
        internal static Bindings.HttpUtilObject GetHttpUtilObject(DallaRen.Native.IGlobal __global, com.jalvanix.ixritec.appcom.common.framework.HttpUtil __param)
        {
            // Requires that the global holds an HttpScriptConstructor under ClassName. Any other
            // instance makes the as-cast null and the call throws NullReferenceException.
            return (((__global.GetInstance(ClassName)) as HttpScriptConstructor)).CreateFromHttpUtil(__param);
        }
        /// <summary>
        /// Initialization only calls GetPrototype and discards the result, so any work GetPrototype
        /// does on first call happens here rather than on first construction.
        /// </summary>
        internal override void Initialize(DallaRen.Native.IGlobal __global)
        {
            GetPrototype();
        }
        /// <summary>
        /// Runs once before the first use of the type and fixes ClassName from the resource keys.
        /// </summary>
        static HttpScriptConstructor()
        {
            ClassName = Core2.ResourceKeys.bkpn();
        }
        /// <summary>
        /// Asynchronous form of SendRequestFull. The first six arguments are handled exactly as
        /// there, followed by a message object and a script callback.
        /// </summary>
        private DallaRen.Native.JsInstance SendRequestAsync(DallaRen.Native.JsDictionaryObject javaScriptThis, DallaRen.Native.JsInstance[] param)
        {
            string arg_0 = param[0].ToString();
            string arg_1 = param[1].ToString();
            Bindings.HashObject arg_2 = param[2] as Bindings.HashObject;
            Bindings.HashObject arg_3 = param[3] as Bindings.HashObject;
            Bindings.HashObject arg_4 = param[4] as Bindings.HashObject;
            Bindings.HashObject arg_5 = param[5] as Bindings.HashObject;
            // The message object supplied by the script is unwrapped for RequestAsync. The same
            // wrapper is also passed back to the callback as its first argument.
            Containers.ReturnMsgObject arg_6 = param[6] as Containers.ReturnMsgObject;
            // The callback must be a JsFunction. If it is not, the cast gives null and that null
            // is what gets passed to Call.
            DallaRen.Native.JsFunction callback_0 = param[7] as DallaRen.Native.JsFunction;
            // The delegate receives two native messages. It converts the second into a script
            // message and lets the script callback decide the native result.
            com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg __result = com.jalvanix.ixritec.appcom.common.framework.HttpUtil.RequestAsync(arg_0, arg_1, arg_2.GetHash(), arg_3.GetHash(), arg_4.GetHash(), arg_5.GetHash(), arg_6.ReturnMsg, delegate (com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg param0, com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg param1)
            {
                // Wraps the native completion message so the script callback receives a
                // ReturnMsgObject it can pass to GetResponseText or GetResponseJson.
                Containers.ReturnMsgObject param1_0 = Annotations.MessageClass.GetMessage(Global, param1);
                // The callback is invoked with the original message wrapper first and the
                // completion message second, matching the order scripts see in both async
                // functions.
                DallaRen.Native.JsInstance callbackResult = Call(callback_0, new DallaRen.Native.JsInstance[] { arg_6, param1_0 });
                // Only a ReturnMsgObject returned by the callback is accepted as the result.
                // Returning nothing, a string or a hash falls through to the error message below.
                if (callbackResult != null && callbackResult is Containers.ReturnMsgObject)
                {
                    return (callbackResult as Containers.ReturnMsgObject).ReturnMsg;
                }
                // The fallback is an error ZmReturnMsg built from a fixed resource key. A callback
                // that forgets to return a message therefore still yields a defined result.
                return com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg.ErrorMsg(Core2.ResourceKeys.bzrd());
            });
            // The immediate return value of RequestAsync is wrapped the same way as a synchronous
            // result, so scripts handle both in one form.
            return Annotations.MessageClass.GetMessage(Global, __result);
        }
        /// <summary>
        /// Asynchronous form of SendRequestByConfig. It reads a config hash, a message object and a
        /// callback from param[0] to param[2].
        /// </summary>
        private DallaRen.Native.JsInstance SendRequestByConfigAsync(DallaRen.Native.JsDictionaryObject javaScriptThis, DallaRen.Native.JsInstance[] param)
        {
            Bindings.HashObject arg_0 = param[0] as Bindings.HashObject;
            Containers.ReturnMsgObject arg_1 = param[1] as Containers.ReturnMsgObject;
            DallaRen.Native.JsFunction callback_0 = param[2] as DallaRen.Native.JsFunction;
            // The completion delegate mirrors the one in SendRequestAsync. It wraps the second
            // native message, calls the script callback and unwraps a returned ReturnMsgObject.
            com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg __result = com.jalvanix.ixritec.appcom.common.framework.HttpUtil.RequestByConfigAsync(arg_0.GetHash(), arg_1.ReturnMsg, delegate (com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg param0, com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg param1)
            {
                Containers.ReturnMsgObject param1_0 = Annotations.MessageClass.GetMessage(Global, param1);
                // Passes the script's own message wrapper back first, so the callback sees the
                // same object it supplied when starting the request.
                DallaRen.Native.JsInstance callbackResult = Call(callback_0, new DallaRen.Native.JsInstance[] { arg_1, param1_0 });
                if (callbackResult != null && callbackResult is Containers.ReturnMsgObject)
                {
                    return (callbackResult as Containers.ReturnMsgObject).ReturnMsg;
                }
                return com.jalvanix.ixritec.appcom.common.framework.ZmReturnMsg.ErrorMsg(Core2.ResourceKeys.bzrd());
            });
            // Wraps whatever RequestByConfigAsync returns immediately. The callback's return value
            // is handled separately, inside the delegate above.
            return Annotations.MessageClass.GetMessage(Global, __result);
        }
    }
}
