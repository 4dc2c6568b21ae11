/*
 * Script constructor for RequestTokenObject, where each constructed object holds a fresh
 * RequestToken. Initialize installs six hidden prototype methods, three of them with MemberNote
 * documentation metadata. The record methods ignore their arguments and the target. Each returns a
 * new wrapper: a VariableStore through VariableStoreConstructor, or a RequestState through
 * HolderConstructor. Binding unwraps a RequestWrapper from the first argument and hands its
 * request to the target token object.
 */
namespace Constructors
{
	using Bindings;
	using Core2;
	using Storage;
	using System;
	using DallaRen.Expressions;
	using DallaRen.Native;
	
	internal class RequestTokenConstructor : JsConstructor
	{
		/// <summary>
		/// Describes the class for documentation. Name and type both equal ClassName, the package
		/// is the framework one, and the note text comes from ResourceKeys.
		/// </summary>
		internal override ClassNote GetClassNote()
		{
			ClassNote note = new ClassNote()
			{
				Name = ClassName,
				Type = ClassName
			};
			note.SetTypePackageFramework();
			note.Note = ResourceKeys.RequestTokenNote();
			return note;
		}
		
		internal RequestTokenConstructor(IGlobal g) : base(g)
		{
			SetFunctionName(ClassName);
			DefineProperty(JsFunction.PrototypeKey, g.ObjectClass.Construct(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
		}
		
		internal override void Initialize(IGlobal g)
		{
			JsObject prototype = GetPrototype();
			// The note declares one request parameter, which BindRequest reads from ps[0].
			prototype.DefineNamedProperty(ResourceKeys.SetRequestKey(), g.FunctionClass.CreateFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(this.BindRequest)), new MemberNote() { Type = ResourceKeys.BindRequestType(), Note = ResourceKeys.BindRequestNote(), Parameters = new(){new ParameterNote(){Name = ResourceKeys.RequestParamName(), Type = ResourceKeys.RequestTypeName(), TypePackage = ResourceKeys.FrameworkPackage(), Note = ResourceKeys.RequestParamNote()}}}, PropertyAttributes.DontEnum);
			// Declared with an empty parameter list. Its type and return note describe a store.
			prototype.DefineNamedProperty(ResourceKeys.CountRecordsKey(), g.FunctionClass.CreateFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(this.CountRecords)), new MemberNote() { Type = ResourceKeys.StoreTypeName(), TypePackage = ResourceKeys.FrameworkPackage(), Note = ResourceKeys.CountRecordsNote(), Parameters = new(), ReturnNote = ResourceKeys.StoreNote()}, PropertyAttributes.DontEnum);
			// The note documents three parameters, each typed and described from ResourceKeys: a
			// store followed by two strings.
			prototype.DefineNamedProperty(ResourceKeys.ListRecordsKey(), g.FunctionClass.CreateFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(this.ListRecords)), new MemberNote() { Type = ResourceKeys.StoreTypeName(), TypePackage = ResourceKeys.FrameworkPackage(), Note = ResourceKeys.ListRecordsNote(), Parameters = new(){new ParameterNote(){Name = ResourceKeys.StoreParamName(), Type = ResourceKeys.StoreTypeName(), TypePackage = ResourceKeys.FrameworkPackage(), Note = ResourceKeys.StoreNote()}, new ParameterNote(){Name = ResourceKeys.FirstTextParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.FirstTextParamNote()}, new ParameterNote(){Name = ResourceKeys.SecondTextParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.SecondTextParamNote()}}, ReturnNote = ResourceKeys.StoreNote()}, PropertyAttributes.DontEnum);
			// FindItem, GetStringValue and ReturnThis are registered without a MemberNote.
			prototype.DefineNamedProperty(ResourceKeys.FindItemKey(), g.FunctionClass.CreateFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(this.FindItem)), PropertyAttributes.DontEnum);
			prototype.DefineNamedProperty(ResourceKeys.GetStringValueKey(), g.FunctionClass.CreateFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(this.GetStringValue)), PropertyAttributes.DontEnum);
			prototype.DefineNamedProperty(ResourceKeys.ReturnThisKey(), g.FunctionClass.CreateFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(this.ReturnThis)), PropertyAttributes.DontEnum);
		}
		
		/// <summary>
		/// Gives back the constructor object itself, not thisObj.
		/// </summary>
		internal virtual JsInstance ReturnThis(JsDictionaryObject thisObj, JsInstance[] ps)
		{
			return this;
		}
		
		/// <summary>
		/// Ignores thisObj and ps, and wraps a new RequestState in a holder bound to Global.
		/// </summary>
		internal virtual JsInstance GetStringValue(JsDictionaryObject thisObj, JsInstance[] ps)
		{
			return HolderConstructor.CreateHolder(Global, new RequestState());
		}
		
		/// <summary>
		/// Each call builds a separate VariableStore instance and wraps it for Global. ListRecords
		/// and CountRecords below return the same shape.
		/// </summary>
		internal virtual JsInstance FindItem(JsDictionaryObject thisObj, JsInstance[] ps)
		{
			return VariableStoreConstructor.CreateWithStore(Global, new VariableStore());
		}
		
		internal virtual JsInstance ListRecords(JsDictionaryObject thisObj, JsInstance[] ps)
		{
			return VariableStoreConstructor.CreateWithStore(Global, new VariableStore());
		}
		
		internal virtual JsInstance CountRecords(JsDictionaryObject thisObj, JsInstance[] ps)
		{
			return VariableStoreConstructor.CreateWithStore(Global, new VariableStore());
		}
		
		internal virtual JsInstance BindRequest(JsDictionaryObject thisObj, JsInstance[] ps)
		{
			RequestTokenObject target = thisObj as RequestTokenObject;
			// thisObj must be a RequestTokenObject and ps[0] must carry a RequestWrapper. A null
			// from either as cast throws on the member access.
			target.SetRequest((ps[0].NativeValue() as RequestWrapper).Request);
			return this;
		}
		
		internal RequestTokenObject CreateToken()
		{
			return new RequestTokenObject(GetPrototype());
		}
		
		/// <summary>
		/// ps, memTypes and visitor are not used. Every script construction goes through
		/// CreateToken.
		/// </summary>
		internal override JsObject Construct(JsInstance[] ps, MemType[] memTypes, IZmScriptVisitor visitor)
		{
			return this.CreateToken();
		}
		
		internal static string ClassName = ResourceKeys.RequestTokenClassName();
	}
}
