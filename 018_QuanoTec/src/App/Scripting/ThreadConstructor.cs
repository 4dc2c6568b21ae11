/*
 * Exposes a thread helper to scripts as a constructor with two static native functions and an
 * empty prototype. The first function passes an integer to ZmThread.sleepSecond. The second
 * bundles the script callback, the message holder and this constructor into a WaitState, then
 * hands WaitState.HandleCallback to ZmThread.sleepWhileNotOk as a CommonInterfaceFunction.
 * Whenever native code invokes that delegate, the current ZmReturnMsg is wrapped for scripts and
 * the script callback chooses the message to return; any result that is not a message becomes an
 * error message. WrapThread and CreateThread let native code wrap an existing ZmThread in a
 * ThreadObject.
 */
using System;
using System.Collections.Generic;

using DallaRen.Native;
using DallaRen.Expressions;

using com.jalvanix.ixritec.appcom.common.framework;


using App.Wrappers;
using Containers;
using Annotations;
using Core2;

using QuanoTec.Toolkit.TalreLio.common.framework;

namespace App.Scripting{

	/**
	framework.ZmThread 线程控制类
	*/
	internal class ThreadConstructor : JsConstructor
	{
		/// <summary>
		/// Static so that CreateThread can find the registered instance through g.GetInstance under
		/// the same name the function is given.
		/// </summary>
		internal static string ClassName = ResourceKeys.bzix();
		//构造方法 
		internal ThreadConstructor(IGlobal g)
			:base( g )
		{
			SetFunctionName(ClassName);

			//增加属性
			{//增加静态方法

				
		// Both functions are defined on the constructor itself rather than on the prototype, so
		// scripts call them without creating an instance. Their notes take parameter names and
		// types from resource keys.
		this.DefineFunctionProperty(
		ResourceKeys.bzip(),
		g.FunctionClass.CreateNativeFunction<JsDictionaryObject>( ScriptSleep),
		new MemberNote() {
			Type = ResourceKeys.ahxr(),
			TypePackage = ResourceKeys.ajcs(),
			Note = ResourceKeys.bziq(),Parameters = new System.Collections.Generic.List<ParameterNote>
			{
				new ParameterNote() { Name = ResourceKeys.bebs(), Type = ResourceKeys.ajad(), Note = ResourceKeys.byrh()}
			}
			,ReturnNote = ResourceKeys.ahpr(),},
		PropertyAttributes.DontEnum
		);
				
		this.DefineFunctionProperty(
		ResourceKeys.bzir(),
		g.FunctionClass.CreateNativeFunction<JsDictionaryObject>( ScriptSleepWhileNotOk),
		new MemberNote() {
			Type = ResourceKeys.ahxr(),
			TypePackage = ResourceKeys.ajcs(),
			Note = ResourceKeys.bzis(),Parameters = new System.Collections.Generic.List<ParameterNote>
			{
				new ParameterNote() { Name = ResourceKeys.bebs(), Type = ResourceKeys.ajad(), Note = ResourceKeys.bzit()},
				new ParameterNote() { Name = ResourceKeys.bziu(), Type = ResourceKeys.ajad(), Note = ResourceKeys.bziv()},
				new ParameterNote() { Name = ResourceKeys.bkvv(), Type = ResourceKeys.aqon(), Note = ResourceKeys.bkvy()},
				new ParameterNote() { Name = ResourceKeys.awhq(), Type = ResourceKeys.bune(), Note = ResourceKeys.bziw()}
			}
			,ReturnNote = ResourceKeys.ahpr(),},
		PropertyAttributes.DontEnum
		);
				
				// Set after the static functions; nothing is ever added to this prototype.
				this.DefineProperty(
					JsFunction.PrototypeKey,
                    g.ObjectClass.CreateWithConstructor(this),
					PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
			}			
		}

		internal override ClassNote GetClassNote()
		{
			var jsclass_note = new ClassNote()
			{
				Name = ClassName,
				Type = ClassName,
			};
			
			jsclass_note.SetTypePackageFramework();
			jsclass_note.Note = ResourceKeys.bzio();
			return jsclass_note;
		}

		//构造属性
		internal override void Initialize(IGlobal g)
		{
			// Only reads the prototype; no methods are added to it.
			GetPrototype();
		}

		internal ThreadObject CreateInstance()
		{
			return new ThreadObject(GetPrototype());
		}

		internal ThreadObject WrapThread(ZmThread data)
		{
			return new ThreadObject(data, GetPrototype());
		}

		/// <summary>
		/// The arguments are ignored; each construction wraps a newly created ZmThread.
		/// </summary>
		internal override JsObject Construct( JsInstance[] __args
						, MemType[] __memtypes, IZmScriptVisitor V)
		{
			return CreateInstance();
		}

		/// <summary>
		/// The result of GetInstance is cast with as, so a ThreadConstructor must be registered
		/// under ClassName before this is called.
		/// </summary>
		internal static ThreadObject CreateThread(IGlobal g, com.jalvanix.ixritec.appcom.common.framework.ZmThread data)
		{
			return (g.GetInstance(ClassName) as ThreadConstructor).WrapThread(data);
		}

		/// <summary>
		/// Only the first argument is used, converted with ToInt32. The function returns this
		/// constructor rather than a result.
		/// </summary>
		private JsInstance ScriptSleep( JsDictionaryObject thiz
				, JsInstance[] __args)
		{
						com.jalvanix.ixritec.appcom.common.framework.ZmThread.sleepSecond(__args[0].ToInt32());

			return this;

		}
		private JsInstance ScriptSleepWhileNotOk( JsDictionaryObject thiz
				, JsInstance[] __args)
		{
		
			// The state lives in its own object so that the delegate passed to native code carries
			// the callback, the holder and the owner with it.
			WaitState state = new WaitState();
			state.Owner = this;
								
						int seconds = __args[0].ToInt32();
						int times = __args[1].ToInt32();
						// Both the third and the fourth arguments are cast with as. Holder is
						// dereferenced below for its ReturnMsg, so the third argument must be a
						// ReturnMsgObject.
						state.Holder = __args[2] as ReturnMsgObject;
						state.Callback = __args[3] as JsFunction;
						
						// Passes seconds, times, the holder's native message and the delegate, in
						// that order. The script function returns only after this call returns.
						com.jalvanix.ixritec.appcom.common.framework.ZmThread.sleepWhileNotOk(seconds, times, state.Holder.ReturnMsg, new CommonInterfaceFunction(state.HandleCallback));

			return this;

		}

		private sealed class WaitState 
		{
			public JsFunction Callback;
			public ReturnMsgObject Holder;
			public ThreadConstructor Owner;
			
			/// <summary>
			/// previous is not used. The script callback receives the holder first and the wrapped
			/// current message second.
			/// </summary>
			internal ZmReturnMsg HandleCallback( ZmReturnMsg previous,  ZmReturnMsg current)
			{
				
				ReturnMsgObject message = MessageClass.GetMessage( Owner.Global, current);
				JsInstance result = Owner.Call( Callback, new JsInstance[]{Holder , message});
				// A script result that is not a ReturnMsgObject, null included, is replaced with
				// an error message built from a resource key.
				if(result != null && result is ReturnMsgObject) {

					return (result as ReturnMsgObject).ReturnMsg;
				}
				return ZmReturnMsg.ErrorMsg(ResourceKeys.bzrd());
			}
			
		}
	}
}
