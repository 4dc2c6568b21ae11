/*
 * Exposes a WebSocket class to the script engine. The constructor sets up a prototype, a registrar
 * and a static session lookup. Initialize then fills that prototype with functions that forward
 * calls to the WebSocketBase behind each script object. Every prototype function finds its target
 * through AsSocketObject, so it works on a WebSocketObject and on a ClassObject whose fallback
 * object is one. Initialize reads the prototype and binder made in the constructor, so it must run
 * after construction.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using System;
using System.Collections.Generic;
using System.Net.WebSockets;
using App.Wrappers;
using DallaRen.Expressions;
using DallaRen.Native;

namespace App.Scripting
{
	internal class WebSocketConstructor: JsConstructor,DataAccess2.IClassConstructor
	{
		/// <summary>
		/// Satisfies IClassConstructor by resolving the holder the same way the prototype functions
		/// do, including the ClassObject fallback.
		/// </summary>
		public DataAccess2.IDbProviderHolder GetHolder(JsDictionaryObject i) => AsSocketObject(i);
		/// <summary>
		/// Used both as the name in this class's note and as the key under which GetSocketObject
		/// looks the constructor up on the global.
		/// </summary>
		internal static string ClassName = Core2.ResourceKeys.blbe();
		internal override ClassNote GetClassNote()
		{
			ClassNote note = new ClassNote() { Name = ClassName, Type = ClassName };
			note.SetTypePackageFramework();
			note.Note = Core2.ResourceKeys.bzcg();
			return note;
		}
		DataAccess2.ConnectorRegistrar binder;
		internal DataAccess2.ConnectorRegistrar GetBinder()
		{
			return binder;
		}
		internal void SetBinder(DataAccess2.ConnectorRegistrar p)
		{
			binder = p;
		}
		internal WebSocketConstructor(IGlobal globalObject):base(globalObject)
		{
			SetFunctionName(Core2.ResourceKeys.blbe());
			// The prototype must exist before Initialize runs, because Initialize reads it through
			// GetPrototype and adds every instance function to it.
			DefineProperty(JsFunction.PrototypeKey, globalObject.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
			SetBinder(new DataAccess2.ConnectorRegistrar(this));
			// Defined on the constructor itself rather than on the prototype, so scripts call it
			// without an instance; both arguments go to FindConnectSessions.
			DefineFunctionProperty(Core2.ResourceKeys.bzch(), globalObject.FunctionClass.CreateNativeFunction<JsDictionaryObject>(FindConnectSessions), new MemberNote() { Type = Core2.ResourceKeys.ajaw(), Note = Core2.ResourceKeys.bzci(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.ResourceKeys.aknj(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bzcj() }, new ParameterNote() { Name = Core2.ResourceKeys.akni(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bzck() } }, ReturnNote = Core2.ResourceKeys.bzcl() }, PropertyAttributes.DontEnum);
		}

		internal override void Initialize(IGlobal globalObject)
		{
			JsObject jsObject = GetPrototype();
			
			GetBinder().Register(globalObject, jsObject);
			// Both this property and the next are bound to ReturnSelf, which ignores its target
			// and arguments.
			jsObject.DefineNamedProperty(Core2.ResourceKeys.blbn(), globalObject.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ReturnSelf), new MemberNote() { Type = Core2.ResourceKeys.ahxr(), Note = Core2.ResourceKeys.bzcm(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.ResourceKeys.ajsv(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bzcn() } } }, PropertyAttributes.DontEnum);
			jsObject.DefineNamedProperty(Core2.ResourceKeys.blbo(), globalObject.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ReturnSelf), new MemberNote() { Type = Core2.ResourceKeys.ahxr(), Note = Core2.ResourceKeys.bzcm(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.ResourceKeys.ajsv(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bzcn() } } }, PropertyAttributes.DontEnum);
			// Each forwarding function casts its first argument to a HashObject, passes that
			// object's hash to the matching call on the socket, and returns the constructor rather
			// than the target object.
			jsObject.DefineNamedProperty(Core2.ResourceKeys.bzco(), globalObject.FunctionClass.CreateNativeFunction<JsDictionaryObject>((env, parameters) =>
			{
				WebSocketObject p = AsSocketObject(env);
				Bindings.HashObject hash = parameters[0] as Bindings.HashObject;
				p.GetWebSocket().onSocketOpen(hash.GetHash());
				return this;
			}), new MemberNote() { Type = Core2.ResourceKeys.ahxr(), Note = Core2.ResourceKeys.bzcp(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.ResourceKeys.blbh(), Type = Core2.ResourceKeys.ajbc(), Note = Core2.ResourceKeys.blbi() } } }, PropertyAttributes.DontEnum);
			jsObject.DefineNamedProperty(Core2.ResourceKeys.bzcq(), globalObject.FunctionClass.CreateNativeFunction<JsDictionaryObject>((env, parameters) =>
			{
				WebSocketObject p = AsSocketObject(env);
				Bindings.HashObject hash = parameters[0] as Bindings.HashObject;
				p.GetWebSocket().onSocketClose(hash.GetHash());
				return this;
			}), new MemberNote() { Type = Core2.ResourceKeys.ahxr(), Note = Core2.ResourceKeys.bzcr(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.ResourceKeys.blbh(), Type = Core2.ResourceKeys.ajbc(), Note = Core2.ResourceKeys.blbi() } } }, PropertyAttributes.DontEnum);
			jsObject.DefineNamedProperty(Core2.ResourceKeys.asmi(), globalObject.FunctionClass.CreateNativeFunction<JsDictionaryObject>((env, parameters) =>
			{
				WebSocketObject o = AsSocketObject(env);
				Bindings.HashObject hash = parameters[0] as Bindings.HashObject;
				// The second argument is converted to a string with ToStringValue() before it is passed on.
				string s = parameters[1].ToStringValue();
				o.GetWebSocket().onTextMessage(hash.GetHash(), s);
				return this;
			}), new MemberNote() { Type = Core2.ResourceKeys.ahxr(), Note = Core2.ResourceKeys.blbk(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.ResourceKeys.blbh(), Type = Core2.ResourceKeys.ajbc(), Note = Core2.ResourceKeys.blbi() }, new ParameterNote() { Name = Core2.ResourceKeys.alfm(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.blbj() } } }, PropertyAttributes.DontEnum);
			// Unlike the three functions above, this one calls sendTextMessage instead of one of
			// the on-handlers.
			jsObject.DefineNamedProperty(Core2.ResourceKeys.bzcs(), globalObject.FunctionClass.CreateNativeFunction<JsDictionaryObject>((env, parameters) =>
			{
				WebSocketObject o = AsSocketObject(env);
				Bindings.HashObject hash = parameters[0] as Bindings.HashObject;
				string s = parameters[1].ToStringValue();
				o.GetWebSocket().sendTextMessage(hash.GetHash(), s);
				return this;
			}), new MemberNote() { Type = Core2.ResourceKeys.ahxr(), Note = Core2.ResourceKeys.bzct(), Parameters = new List<ParameterNote>() { new ParameterNote() { Name = Core2.ResourceKeys.blbh(), Type = Core2.ResourceKeys.ajbc(), Note = Core2.ResourceKeys.blbi() }, new ParameterNote() { Name = Core2.ResourceKeys.alfm(), Type = Core2.ResourceKeys.aipx(), Note = Core2.ResourceKeys.bzcu() } } }, PropertyAttributes.DontEnum);
		}

		/// <summary>
		/// Returns the constructor instance, not the target, so a call through an instance yields
		/// the constructor.
		/// </summary>
		internal virtual JsInstance ReturnSelf(JsDictionaryObject target, JsInstance[] parameters)
		{
			return this;
		}

		/// <summary>
		/// Accepts a WebSocketObject or a ClassObject holding one as its fallback; a fallback of
		/// another type gives null, and any other target makes the second cast null so the
		/// GetFallbackObject call throws.
		/// </summary>
		WebSocketObject AsSocketObject(JsDictionaryObject p)
		{
			WebSocketObject d = p as WebSocketObject;
			if (d == null)
			{
				d = (p as ClassObject).GetFallbackObject() as WebSocketObject;
			}
			return d;
		}

		/// <summary>
		/// Converts both arguments to strings, asks WebSocketBase for the matching connected
		/// sessions and wraps the returned list for scripts using this constructor's Global.
		/// </summary>
		JsInstance FindConnectSessions(JsDictionaryObject target, JsInstance[] parameters)
		{
			string name = parameters[0].ToStringValue();
			string value = parameters[1].ToStringValue();
			return App.Caching.HashListClass.WrapListIn(Global, WebSocketBase.FindConnectSessionByStringValue(name, value));
		}

		internal WebSocketObject CreateObject()=>new WebSocketObject(GetPrototype());

		internal WebSocketObject CreateSocketObject(WebSocketBase classz)
		{
			return new WebSocketObject(classz, GetPrototype());
		}

		/// <summary>
		/// Script-side construction ignores args and only records the visitor and member types on a
		/// fresh instance from CreateObject.
		/// </summary>
		internal override JsObject Construct(JsInstance[] args, MemType[] types, IZmScriptVisitor visitor)
		{
			WebSocketObject socket = CreateObject();
			socket.SetVisitor(visitor);
			socket.SetMemTypes(types);
			return socket;
		}
		/// <summary>
		/// Lets native code wrap a WebSocketBase for scripts; the global must hold this constructor
		/// under ClassName, otherwise the cast yields null and the call throws.
		/// </summary>
		internal static WebSocketObject GetSocketObject(IGlobal globalObject, WebSocketBase classz)
		{
			return (globalObject.GetInstance(ClassName) as WebSocketConstructor).CreateSocketObject(classz);
		}
	}

}
