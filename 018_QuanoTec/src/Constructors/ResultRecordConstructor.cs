/*
 * Script constructor for ResultRecordObject that also carries a thumbnail function. That function
 * is defined directly on the constructor, not on its prototype, and its MemberNote documents five
 * parameters and a return value. Script construction gives an object holding a fresh
 * ThumbnailHelper. Native code can instead wrap an existing helper through the static WrapRecord.
 */
namespace Constructors
{
	using Annotations;
	using Bindings;
	using Core2;
	using Storage;
	using System;
	using DallaRen.Expressions;
	using DallaRen.Native;
	
	internal class ResultRecordConstructor : JsConstructor
	{
		/// <summary>
		/// Documentation metadata: name and type both equal ClassName, the package is the util one,
		/// and the note comes from ResourceKeys.
		/// </summary>
		internal override ClassNote GetClassNote()
		{
			ClassNote note = new ClassNote()
			{
				Name = ClassName,
				Type = ClassName
			};
			note.SetTypePackageUtil();
			note.Note = ResourceKeys.ResultRecordNote();
			return note;
		}
		
		internal ResultRecordConstructor(IGlobal g) : base(g)
		{
			SetFunctionName(ClassName);
			// The function is attached here, in the constructor body, before the prototype
			// property is defined on the next line.
			this.DefineFunctionProperty(ResourceKeys.CreateThumbnailKey(), g.FunctionClass.CreateFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(this.CreateResult)), new MemberNote() { Type = ResourceKeys.MessageTypeName(), Note = ResourceKeys.CreateThumbnailNote(), Parameters = new() {new ParameterNote(){Name = ResourceKeys.SourcePathParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.SourcePathParamNote()}, new ParameterNote(){Name = ResourceKeys.TargetPathParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.TargetPathParamNote()}, new ParameterNote(){Name = ResourceKeys.WidthParamName(), Type = ResourceKeys.IntTypeName(), Note = ResourceKeys.WidthParamNote()}, new ParameterNote(){Name = ResourceKeys.HeightParamName(), Type = ResourceKeys.IntTypeName(), Note = ResourceKeys.HeightParamNote()}, new ParameterNote(){Name = ResourceKeys.FormatParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.FormatParamNote()}}, ReturnNote = ResourceKeys.CreateThumbnailReturnNote()}, PropertyAttributes.DontEnum);
			DefineProperty(JsFunction.PrototypeKey, g.ObjectClass.Construct(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
		}
		
		internal JsInstance CreateResult(JsDictionaryObject thisObj, JsInstance[] ps)
		{
			// Arguments are read by position: source path, target path, width, height, format. At
			// least five are needed, since fewer makes the ps index throw.
			string source = ps[0].ToStr();
			string target = ps[1].ToStr();
			int width = ps[2].ToInt();
			int height = ps[3].ToInt();
			string format = ps[4].ToStr();
			// The work is done by the static ThumbnailHelper.CreateThumbnailResult, and its result
			// is wrapped as a script message through MessageClass. thisObj is not used.
			return MessageClass.GetMessage(Global, ThumbnailHelper.CreateThumbnailResult(source, target, width, height, format));
		}
		
		internal override void Initialize(IGlobal g)
		{
			GetPrototype();
		}
		
		internal ResultRecordObject CreateEmpty()
		{
			return new ResultRecordObject(GetPrototype());
		}
		
		internal ResultRecordObject WrapRecord(ThumbnailHelper helper)
		{
			return new ResultRecordObject(helper, GetPrototype());
		}
		
		/// <summary>
		/// Arguments are ignored, so a script-built record always starts with a new
		/// ThumbnailHelper.
		/// </summary>
		internal override JsObject Construct(JsInstance[] ps, MemType[] memTypes, IZmScriptVisitor visitor)
		{
			return this.CreateEmpty();
		}
		
		/// <summary>
		/// Resolves the constructor registered under ClassName and delegates to the instance
		/// overload. If another type is registered there, the cast yields null.
		/// </summary>
		internal static ResultRecordObject WrapRecord(IGlobal g, ThumbnailHelper helper)
		{
			return (g.GetInstance(ClassName) as ResultRecordConstructor).WrapRecord(helper);
		}
		
		internal static string ClassName = ResourceKeys.ResultRecordClassName();
	}
}
