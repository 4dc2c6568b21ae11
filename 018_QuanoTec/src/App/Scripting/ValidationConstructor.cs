/*
 * Exposes string validation checks to scripts as a global named ValidUtil. The constructor sets a
 * read-only prototype, then registers six native predicates on the constructor object, each with a
 * MemberNote for tooling. Each predicate reads only its first argument and converts it to a
 * string. It passes that string to the matching static ValidUtil method and returns the bool as a
 * script Boolean from Global.BooleanClass, ignoring any extra arguments. Construct and
 * CreateWithValidator produce ValidUtilObject instances over the shared prototype, and the latter
 * also attaches an existing ValidUtil.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using DallaRen.Native;
using DallaRen.Expressions;
using com.jalvanix.ixritec.appcom.common.util;
using System.Runtime.CompilerServices;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Net.Http.Headers;
using App.Wrappers;

namespace App.Scripting
{
	/// <summary>
	/// ValidUtil(Utility):字符验证相关工具
	/// </summary>
	internal class ValidationConstructor : DallaRen.Native.JsConstructor
	{
		/// <summary>
		/// Reused as the function name, in the class note and as the lookup key in
		/// CreateWithValidator, so these stay in step through this one field.
		/// </summary>
		internal static readonly string ClassName = "ValidUtil";

		#region New
		/// <summary>
		/// Describes the class for tooling: name and type are ValidUtil, it is filed under the
		/// utility package, and the note repeats the name.
		/// </summary>
		internal override DallaRen.Native.ClassNote GetClassNote()
		{
			DallaRen.Native.ClassNote note = new DallaRen.Native.ClassNote();
			note.Name = ClassName;
			note.Type = ClassName;
			note.SetTypePackageUtil();
			note.Note = "ValidUtil";
			
			return note;
		}
		#endregion

		#region 构造函数
		internal ValidationConstructor(DallaRen.Native.IGlobal global) : base(global)
		{
			SetFunctionName(ClassName);

			// Defined before the functions and marked read-only, non-enumerable and non-deletable,
			// so every instance built from GetPrototype shares one prototype that scripts cannot
			// replace or delete.
			DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);

			#region functions
			
			#region 字符验证
			#region isNumber
			// Only isNumber is bound through the delegate shape that also receives argument types,
			// and only its note sets a TypePackage; the other five use the two-parameter shape.
			DefineFunctionProperty("isNumber", global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], MemType[], DallaRen.Native.JsInstance>(CheckNumber)), new DallaRen.Native.MemberNote(){ Type = "bool", TypePackage = Core2.ResourceKeys.ajcs(), Note = "验证是否为数字", Parameters = new List<DallaRen.Native.ParameterNote>(new DallaRen.Native.ParameterNote[]{ new DallaRen.Native.ParameterNote(){ Name = "val", Type = "string", Note = "需要验证的字符"}  }), ReturnNote="数字或中文" }, PropertyAttributes.DontEnum);
			#endregion isNumber

			#region isNormalChar
			// This and the remaining registrations share one pattern: a single string parameter
			// val whose note, like the return note, comes from resource keys.
			DefineFunctionProperty("isNormalChar", global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(CheckNormalChar)), new DallaRen.Native.MemberNote(){ Type = "bool", Note = "验证是否只为数字字符或英文", Parameters = new List<DallaRen.Native.ParameterNote>(new DallaRen.Native.ParameterNote[]{ new DallaRen.Native.ParameterNote(){ Name = "val", Type = "string", Note = Core2.ResourceKeys.byxr()}  }), ReturnNote=Core2.ResourceKeys.awol() }, PropertyAttributes.DontEnum);
			#endregion isNormalChar

			#region IsChineseCommon
			// The exposed name is capitalised here and in IsNullOrChineseCommon, unlike the other
			// four; scripts call each by the name exactly as registered.
			DefineFunctionProperty("IsChineseCommon", global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(CheckChineseCommon)), new DallaRen.Native.MemberNote(){ Type = "bool", Note = "验证是不是全是常见汉字范围的汉字", Parameters = new List<DallaRen.Native.ParameterNote>(new DallaRen.Native.ParameterNote[]{ new DallaRen.Native.ParameterNote(){ Name = "val", Type = "string", Note = Core2.ResourceKeys.byxr()}  }), ReturnNote=Core2.ResourceKeys.awol() }, PropertyAttributes.DontEnum);
			#endregion IsChineseCommon

			#region IsNullOrChineseCommon
			// Its note says it also accepts an empty value; that test happens inside
			// ValidUtil.IsNullOrChineseCommon, after the argument has been turned into a string.
			DefineFunctionProperty("IsNullOrChineseCommon", global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(CheckNullOrChineseCommon)), new DallaRen.Native.MemberNote(){ Type = "bool", Note = "验证是不是为空,或全是常见汉字范围的汉字", Parameters = new List<DallaRen.Native.ParameterNote>(new DallaRen.Native.ParameterNote[]{ new DallaRen.Native.ParameterNote(){ Name = "val", Type = "string", Note = Core2.ResourceKeys.byxr()}  }), ReturnNote=Core2.ResourceKeys.awol() }, PropertyAttributes.DontEnum);
			#endregion IsNullOrChineseCommon

			#region isNormalCharOrComma
			DefineFunctionProperty("isNormalCharOrComma", global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(CheckNormalCharOrComma)), new DallaRen.Native.MemberNote(){ Type = "bool", Note = "验证是不是标点", Parameters = new List<DallaRen.Native.ParameterNote>(new DallaRen.Native.ParameterNote[]{ new DallaRen.Native.ParameterNote(){ Name = "val", Type = "string", Note = Core2.ResourceKeys.byxr()}  }), ReturnNote=Core2.ResourceKeys.awol() }, PropertyAttributes.DontEnum);
			#endregion isNormalCharOrComma

			#region isNormalCharOrVertical
			DefineFunctionProperty("isNormalCharOrVertical", global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(CheckNormalCharOrVertical)), new DallaRen.Native.MemberNote(){ Type = "bool", Note = "自定义规则(验证数字、英文、竖线这三种字符)", Parameters = new List<DallaRen.Native.ParameterNote>(new DallaRen.Native.ParameterNote[]{ new DallaRen.Native.ParameterNote(){ Name = "val", Type = "string", Note = Core2.ResourceKeys.byxr()}  }), ReturnNote=Core2.ResourceKeys.awol() }, PropertyAttributes.DontEnum);
			#endregion isNormalCharOrVertical
			#endregion
			#endregion
			
		}
		#endregion 构造函数

		#region ValidUtil函数创建

		#region isNormalCharOrVertical
		/// <summary>
		/// Reads only param[0] and converts it here, so a non-string script value is tested by its
		/// string form.
		/// </summary>
		internal DallaRen.Native.JsInstance CheckNormalCharOrVertical(DallaRen.Native.JsDictionaryObject owner, DallaRen.Native.JsInstance[] param)
		{
			bool res = ValidUtil.isNormalCharOrVertical(param[0].ToStringValue());
			return Global.BooleanClass.CreateBoolean(res);
		}
		#endregion

		#region isNormalCharOrComma
		/// <summary>
		/// Converts argument 0 to a string, runs the ValidUtil check and wraps the bool as a script
		/// Boolean, the same steps as every handler in this class.
		/// </summary>
		internal DallaRen.Native.JsInstance CheckNormalCharOrComma(DallaRen.Native.JsDictionaryObject owner, DallaRen.Native.JsInstance[] param)
		{
			bool res = ValidUtil.isNormalCharOrComma(param[0].ToStringValue());
			return Global.BooleanClass.CreateBoolean(res);
		}
		#endregion

		#region isNormalChar
		internal DallaRen.Native.JsInstance CheckNormalChar(DallaRen.Native.JsDictionaryObject owner, DallaRen.Native.JsInstance[] param)
		{
			bool res = ValidUtil.isNormalChar(param[0].ToStringValue());
			return Global.BooleanClass.CreateBoolean(res);
		}
		#endregion

		#region isNumber
		/// <summary>
		/// paramTypes is in the signature to match the delegate registered for isNumber; the body
		/// does not read it.
		/// </summary>
		internal DallaRen.Native.JsInstance CheckNumber(DallaRen.Native.JsDictionaryObject owner, DallaRen.Native.JsInstance[] param, MemType[] paramTypes)
		{
			bool res = ValidUtil.isNumber(param[0].ToStringValue());
			return Global.BooleanClass.CreateBoolean(res);
		}
		#endregion

		#region IsChineseCommon
		/// <summary>
		/// Private, unlike the other handlers; scripts reach it only through the delegate bound in
		/// the constructor.
		/// </summary>
		private DallaRen.Native.JsInstance CheckChineseCommon(DallaRen.Native.JsDictionaryObject owner, DallaRen.Native.JsInstance[] param)
		{
			bool res = ValidUtil.IsChineseCommon(param[0].ToStringValue());
			return Global.BooleanClass.CreateBoolean(res);
		}
		#endregion

		#region IsNullOrChineseCommon
		/// <summary>
		/// Argument 0 passes through ToStringValue before the null-or-empty test, so what counts as
		/// empty is decided on the converted string.
		/// </summary>
		private DallaRen.Native.JsInstance CheckNullOrChineseCommon(DallaRen.Native.JsDictionaryObject owner, DallaRen.Native.JsInstance[] param)
		{
			bool res = ValidUtil.IsNullOrChineseCommon(param[0].ToStringValue());
			return Global.BooleanClass.CreateBoolean(res);
		}
		#endregion
		#endregion

		/// <summary>
		/// Only calls GetPrototype and discards the result.
		/// </summary>
		internal override void Initialize(DallaRen.Native.IGlobal global) {
			GetPrototype();
		}

		#region 实例创建
		internal ValidUtilObject CreateInstance()
		{
			return new ValidUtilObject(GetPrototype());
		}

		/// <summary>
		/// Ignores arguments, types and visitor; each script construction yields a new
		/// ValidUtilObject on the shared prototype.
		/// </summary>
		internal override DallaRen.Native.JsObject Construct(DallaRen.Native.JsInstance[] args, MemType[] argsTypes, IZmScriptVisitor visitor)
		{
			return CreateInstance();
		}
		#endregion

		#region 导出ValidUtil的构造函数，用以创建新实例
		internal static ValidUtilObject CreateWithValidator(DallaRen.Native.IGlobal global, ValidUtil wrappedInstance)
		{
			// Looks up the registered ValidUtil constructor by name; if the lookup does not return
			// a ValidationConstructor, the as cast yields null and the following call throws.
			ValidUtilObject wrapper = (global.GetInstance(ClassName) as ValidationConstructor).CreateInstance();
			// The given ValidUtil is attached only after the wrapper exists, so the returned
			// object carries it from here on.
			wrapper.SetValidUtil(wrappedInstance);
			return wrapper;
		}
		#endregion
	}
}
