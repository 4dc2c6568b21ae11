/*
 * Exposes TCP and WebSocket request helpers to scripts as a global named TcpUtil. The constructor
 * attaches a read-only prototype and then registers three native functions on the constructor
 * object itself. Each function has a MemberNote that gives script tooling its parameter names,
 * types and notes. At call time each function reads its arguments by position and converts them to
 * .NET values. It passes them to the matching SocketUtil method and wraps the reply with
 * MessageClass.GetMessage. Instances made by Construct or CreateWithSocket share the prototype,
 * and CreateWithSocket also attaches an existing SocketUtil to the new wrapper.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json.Linq;
using DallaRen.Native;
using DallaRen.Expressions;
using com.jalvanix.ixritec.appcom.common.util;
using System.Runtime.CompilerServices;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Net.Http.Headers;
using com.jalvanix.ixritec.appcom.common.framework;
using App.Wrappers;
using Annotations;
using Bindings;

namespace App.Scripting
{
	/// <summary>
	/// TcpUtil(Utility):用于二次开发的Tcp相关工具类。
	/// </summary>
	internal class SocketConstructor : DallaRen.Native.JsConstructor
	{
		/// <summary>
		/// Used as the function name, in the class note and as the lookup key in CreateWithSocket,
		/// so all three stay in step through this one field.
		/// </summary>
		internal static readonly string ClassName = "TcpUtil";

		#region New
		/// <summary>
		/// Builds the class description for script tooling: name and type are both TcpUtil, it is
		/// filed under the utility package, and the note repeats the name.
		/// </summary>
		internal override DallaRen.Native.ClassNote GetClassNote() {
			DallaRen.Native.ClassNote note = new DallaRen.Native.ClassNote();
			note.Name = ClassName;
			note.Type = ClassName;
			note.SetTypePackageUtil();
			note.Note = "TcpUtil";
			
			return note;
		}
		#endregion

		#region 构造函数
		internal SocketConstructor(DallaRen.Native.IGlobal global) : base(global) {
			SetFunctionName(ClassName);

			// The prototype is defined before any function and marked read-only, non-enumerable
			// and non-deletable, so scripts cannot replace or remove the object that every
			// instance from GetPrototype shares.
			DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);

			#region functions
			#region TcpSendAndReceiveBytes
			// Unlike the other two, this delegate also receives the argument type array, matching
			// the signature of QueryTcpBytes; its message parameter is a byte array rather than a
			// string.
			DefineFunctionProperty("TcpSendAndReceiveBytes", global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], MemType[], DallaRen.Native.JsInstance>(QueryTcpBytes)), new DallaRen.Native.MemberNote(){ Type = "ZmTcpMsg", Note = "发送TCP并返回TCP信息(回复须为Byte)", Parameters = new List<DallaRen.Native.ParameterNote>(new DallaRen.Native.ParameterNote[]{ new DallaRen.Native.ParameterNote(){ Name = "host", Type = "string", Note = "IP或域名"}, new DallaRen.Native.ParameterNote(){ Name = "port", Type = "int", Note = "端口号"}, new DallaRen.Native.ParameterNote(){ Name = "msg", Type = Core2.ResourceKeys.ajbn(), Note = "发送的文字信息"}  }), ReturnNote="抓到tcp返回文字" }, PropertyAttributes.DontEnum);
			#endregion TcpSendAndReceiveBytes

			#region TcpSendAndReceiveText
			DefineFunctionProperty("TcpSendAndReceiveText", global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(QueryTcpText)), new DallaRen.Native.MemberNote(){ Type = "ZmTcpMsg", Note = "发送TCP并返回TCP信息(回复须为Text文本)", Parameters = new List<DallaRen.Native.ParameterNote>(new DallaRen.Native.ParameterNote[]{ new DallaRen.Native.ParameterNote(){ Name = "host", Type = "string", Note = "IP或域名"}, new DallaRen.Native.ParameterNote(){ Name = "port", Type = "int", Note = "端口号"}, new DallaRen.Native.ParameterNote(){ Name = "msg", Type = "string", Note = "发送的文字信息"}  }), ReturnNote="抓到TCP返回字节" }, PropertyAttributes.DontEnum);
			#endregion TcpSendAndReceiveText

			#region QueryWebSocketText
			// The exposed name, the description, and the first parameter's name and note come from
			// resource keys rather than literals; it takes two arguments, an address and a
			// message, and no port.
			DefineFunctionProperty(Core2.ResourceKeys.byxg(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(QueryWebSocketText)), new DallaRen.Native.MemberNote(){ Type = "ZmTcpMsg", Note = Core2.ResourceKeys.byxh(), Parameters = new List<DallaRen.Native.ParameterNote>(new DallaRen.Native.ParameterNote[]{ new DallaRen.Native.ParameterNote(){ Name = Core2.ResourceKeys.ajxu(), Type = "string", Note = Core2.ResourceKeys.byxi()}, new DallaRen.Native.ParameterNote(){ Name = "msg", Type = "string", Note = Core2.ResourceKeys.byxj()}  }), ReturnNote="抓到TCP返回字节" }, PropertyAttributes.DontEnum);
			#endregion QueryWebSocketText
			#endregion
			
		}
		#endregion 构造函数

		#region TcpUtil函数创建

		#region QueryWebSocketText
		/// <summary>
		/// Reads argument 0 as the address and argument 1 as the message, both converted to
		/// strings, and returns the SocketUtil reply wrapped as a script message object.
		/// </summary>
		internal DallaRen.Native.JsInstance QueryWebSocketText(DallaRen.Native.JsDictionaryObject owner, DallaRen.Native.JsInstance[] param) {
			string address = param[0].ToStringValue();
			string msg = param[1].ToStringValue();
			return MessageClass.GetMessage(Global, SocketUtil.QueryWebSocketText(address, msg));
		}
		#endregion

		#region QueryTcpText
		internal DallaRen.Native.JsInstance QueryTcpText(DallaRen.Native.JsDictionaryObject owner, DallaRen.Native.JsInstance[] param) {
			string host = param[0].ToStringValue();
			// The port goes through ToInt32, while host and message are read with ToStringValue.
			int port = param[1].ToInt32();
			string msg = param[2].ToStringValue();
			return MessageClass.GetMessage(Global, SocketUtil.QueryTcpText(host, port, msg));
		}
		#endregion

		#region QueryTcpBytes
		internal DallaRen.Native.JsInstance QueryTcpBytes(DallaRen.Native.JsDictionaryObject owner, DallaRen.Native.JsInstance[] param, MemType[] paramTypes) {
			string host = param[0].ToStringValue();
			int port = param[1].ToInt32();
			// The third argument is cast with as, and its raw bytes are what SocketUtil sends, so
			// scripts pass a byte array object here, not a string.
			ByteArrayObject msg = param[2] as ByteArrayObject;
			return MessageClass.GetMessage(Global, SocketUtil.QueryTcpBytes(host, port, msg.GetBytes()));
		}
		#endregion
		#endregion

		/// <summary>
		/// Only calls GetPrototype; the returned value is discarded.
		/// </summary>
		internal override void Initialize(DallaRen.Native.IGlobal global) {
			GetPrototype();
		}

		#region 实例创建
		internal SocketUtilObject CreateInstance()
		{
			return new SocketUtilObject(GetPrototype());
		}

		/// <summary>
		/// Script-side construction ignores its arguments, argument types and visitor, and returns
		/// a fresh instance on the shared prototype.
		/// </summary>
		internal override DallaRen.Native.JsObject Construct(DallaRen.Native.JsInstance[] args, MemType[] argsTypes, IZmScriptVisitor visitor)
		{
			return CreateInstance();
		}
		#endregion

		#region 导出TcpUtil的构造函数，用以创建新实例
		internal static SocketUtilObject CreateWithSocket(DallaRen.Native.IGlobal global, SocketUtil wrappedInstance)
		{
			// Finds the registered TcpUtil constructor through the global by name; if the lookup
			// does not return a SocketConstructor, the as cast yields null and the following call
			// throws.
			SocketUtilObject wrapper = (global.GetInstance(ClassName) as SocketConstructor).CreateInstance();
			// The given SocketUtil is attached only after the wrapper exists, so the returned
			// object carries it from here on.
			wrapper.SetSocketUtil(wrappedInstance);
			return wrapper;
		}
		#endregion
	}
}
