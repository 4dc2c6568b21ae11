/*
 * Exposes a string-to-string hash to scripts as a constructor whose prototype carries three native
 * methods. Each method casts its receiver to StringHashObject and forwards the first argument to
 * that wrapper, turned into a string through NativeValue().ToString(). Script construction always
 * starts with an empty store. CreateFromHash looks up the registered constructor by ClassName and
 * wraps an existing ZmStr2StrHash, so native code and scripts work on the same store. The
 * prototype object is created in the constructor and given its methods later, in Initialize.
 */
using System;
using System.Collections.Generic;

using DallaRen.Native;
using DallaRen.Expressions;

using com.jalvanix.ixritec.appcom.common.framework;

using App.Wrappers;
using Core2;

namespace App.Scripting{

	/**
	framework.StrHash
	 key-value 存储列表
	*/
	internal class StringHashConstructor : JsConstructor
	{
		/// <summary>
		/// Kept static so that CreateFromHash can find the registered instance through
		/// g.GetInstance under the same name the function is given.
		/// </summary>
		internal static string ClassName = ResourceKeys.banr();
		//构造方法 
		internal StringHashConstructor(IGlobal g)
			:base( g )
		{
			SetFunctionName(ClassName);

			//增加属性
			{
				// The prototype is read-only, hidden from enumeration and undeletable, and is made
				// with this constructor as its constructor. CreateInstance and CreateWrapper both
				// hand it to new objects.
				this.DefineProperty(
					JsFunction.PrototypeKey,
                    g.ObjectClass.CreateWithConstructor(this),
					PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
			}			
		}

		/// <summary>
		/// Both the name and the type of the documentation note are ClassName, and the note is
		/// placed in the framework package.
		/// </summary>
		internal override ClassNote GetClassNote()
		{
			var jsclass_note = new ClassNote()
			{
				Name = ClassName,
				Type = ClassName,
			};
			
			jsclass_note.SetTypePackageFramework();
			jsclass_note.Note = ResourceKeys.bzik();
			return jsclass_note;
		}

		//构造属性
		internal override void Initialize(IGlobal g)
		{
			// Only the first method gets a MemberNote with parameter and return notes; the other
			// two are registered with attributes only. All three are DontEnum, so they stay out of
			// property enumeration.
			JsObject p = GetPrototype();			
					p.DefineNamedProperty(
					ResourceKeys.bkra(),
					g.FunctionClass.CreateNativeFunction<JsDictionaryObject>( ScriptIndexOf),
					new MemberNote() {
						Type = ResourceKeys.ajad(),
						Note = ResourceKeys.bzil(),Parameters = new System.Collections.Generic.List<ParameterNote>
						{
							new ParameterNote() { Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bzim()}
						}
						,ReturnNote = ResourceKeys.bzin(),},
					PropertyAttributes.DontEnum
					);
					
					p.DefineNamedProperty(
					ResourceKeys.ajbf(),
					g.FunctionClass.CreateNativeFunction<JsDictionaryObject>( ScriptAddPair),
					PropertyAttributes.DontEnum
					);
					
					p.DefineNamedProperty(
					ResourceKeys.ajbg(),
					g.FunctionClass.CreateNativeFunction<JsDictionaryObject>( ScriptContainsKey),
					PropertyAttributes.DontEnum
					);
					
		}

		/// <summary>
		/// Returns a script boolean. The key is the string form of the first argument's native
		/// value.
		/// </summary>
		private JsInstance ScriptContainsKey( JsDictionaryObject thiz
				, JsInstance[] __args)
		{
						StringHashObject _this = thiz as StringHashObject;
return Global.BooleanClass.CreateBoolean(_this.HasKey(__args[0].NativeValue().ToString()));

		}
		/// <summary>
		/// The first two arguments are both stringified before they are added. The call returns
		/// this constructor, not the hash object.
		/// </summary>
		internal virtual JsInstance ScriptAddPair( JsDictionaryObject thiz
				, JsInstance[] __args)
		{
						StringHashObject _this = thiz as StringHashObject;
						string key = __args[0].NativeValue().ToString();
						string value = __args[1].NativeValue().ToString();
					
			_this.AddPair( key, value);
			return this;

		}
		/// <summary>
		/// Whatever GetInt gives for the key comes back as a script number; its result for an
		/// absent key is decided by ZmStr2StrHash.
		/// </summary>
		internal virtual JsInstance ScriptIndexOf( JsDictionaryObject thiz
				, JsInstance[] __args)
		{
						StringHashObject _this = thiz as StringHashObject;
return Global.NumberClass.CreateNumber(_this.GetIndex(__args[0].NativeValue().ToString()));

		}
		internal StringHashObject CreateInstance()
		{
			return new StringHashObject(GetPrototype());
		}

		/// <summary>
		/// The arguments, member types and visitor are ignored, so every script construction gets a
		/// new, empty store.
		/// </summary>
		internal override JsObject Construct( JsInstance[] __args
						, MemType[] __memtypes, IZmScriptVisitor V)
		{
			return CreateInstance();
		}

		/// <summary>
		/// The result of GetInstance is cast with as, so a StringHashConstructor must be registered
		/// under ClassName before this is called.
		/// </summary>
		internal static StringHashObject CreateFromHash(IGlobal g, ZmStr2StrHash data)
		{
			return (g.GetInstance(ClassName) as StringHashConstructor).CreateWrapper(data);
		}

		internal StringHashObject CreateWrapper(ZmStr2StrHash data)
		{
			return new StringHashObject(data,GetPrototype());
		}
	}
}
