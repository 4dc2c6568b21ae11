/*
 * Script constructor that exposes QueryParameters to the script engine through
 * QueryParametersObject wrappers. The constructor installs the prototype, and Initialize then
 * attaches five native functions and one Data accessor to it. Every wrapper made by CreateObject,
 * CreateWrapper or Construct takes that prototype, so all of them share these members. Each native
 * function reads one part of the wrapped QueryParameters and returns it wrapped by another class's
 * helper.
 */
using System;
using System.Collections.Generic;
using DallaRen.Expressions;
using DallaRen.Native;
using com.jalvanix.ixritec.appcom.common.framework;
using App.Wrappers;
using DataAccess2;
using Annotations;
namespace Constructors
{
	/// <summary>
	///<see cref="QueryParameters">QueryParameters</see>构造器
	///</summary>
	///<see cref="QueryParameters">QueryParameters</see>
	internal class ListConstructor : DallaRen.Native.JsConstructor
	{
		internal override DallaRen.Native.ClassNote GetClassNote()
		{
			// Name and Type both take ClassName, and the note text comes from the resource keys.
			var n = new DallaRen.Native.ClassNote
			{
				Name = ClassName,
				Type = ClassName,
			};

			n.SetTypePackageFramework();

			n.Note = Core2.ResourceKeys.bloh();
			return n;
		}

		/// <summary>
		/// The same value is passed to SetFunctionName and used as the lookup key in
		/// CreateFromGlobal.
		/// </summary>
		internal static string ClassName = Core2.ResourceKeys.azmh();

		internal ListConstructor(DallaRen.Native.IGlobal scriptGlobal) : base(scriptGlobal)
		{
			SetFunctionName(ClassName);
			// The prototype is created with this constructor attached and is marked read-only,
			// non-enumerable and non-deletable, so script cannot replace or remove it.
			DefineProperty(DallaRen.Native.JsFunction.PrototypeKey, scriptGlobal.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
		}

		internal override void Initialize(DallaRen.Native.IGlobal scriptGlobal)
		{
			// Every member below goes on the shared prototype rather than on instances, and each
			// one is DontEnum so it stays out of property enumeration.
			var t = GetPrototype();
			t.DefineNamedProperty(Core2.ResourceKeys.bpwv(), scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetQueryConditions),
				new DallaRen.Native.MemberNote
				{
					Type = Core2.ResourceKeys.bank(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.bwsz(),
					Parameters = new List<DallaRen.Native.ParameterNote>(),
					ReturnNote = Core2.ResourceKeys.bwta()
				}, PropertyAttributes.DontEnum);
			t.DefineNamedProperty(Core2.ResourceKeys.bpww(), scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(this.GetPager),
				new DallaRen.Native.MemberNote
				{
					Type = Core2.ResourceKeys.bann(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.bwth(),
					Parameters = new List<DallaRen.Native.ParameterNote>(),
					ReturnNote = Core2.ResourceKeys.bkza()
				}, PropertyAttributes.DontEnum);
			// Bound to GetStringValue, which returns a sorter list from EnsureSorters. This is the
			// only entry whose note lists a parameter.
			t.DefineNamedProperty(Core2.ResourceKeys.aufi(), scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetStringValue),
				new DallaRen.Native.MemberNote
				{
					Type = Core2.ResourceKeys.banm(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.bwtc(),
					Parameters = new List<DallaRen.Native.ParameterNote>() { new DallaRen.Native.ParameterNote{ Name = Core2.ResourceKeys.bwtd(), Type = Core2.ResourceKeys.bwte(), Note = Core2.ResourceKeys.bwtf() } },
					ReturnNote = Core2.ResourceKeys.bkzb()
				}, PropertyAttributes.DontEnum);
			// Shares the type and note keys of the GetPager entry but wraps
			// QueryParameters.GetPager() rather than GetPagerCopy().
			t.DefineNamedProperty(Core2.ResourceKeys.bqbl(), scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetFilteredPager),
				new DallaRen.Native.MemberNote
				{
					Type = Core2.ResourceKeys.bann(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.bwth(),
					Parameters = new List<DallaRen.Native.ParameterNote>(),
					ReturnNote = Core2.ResourceKeys.bkza()
				}, PropertyAttributes.DontEnum);
			t.DefineNamedProperty(Core2.ResourceKeys.bqdn(), scriptGlobal.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(GetHash),
				new DallaRen.Native.MemberNote
				{
					Type = Core2.ResourceKeys.ajbc(),
					TypePackage = Core2.ResourceKeys.ajcs(),
					Note = Core2.ResourceKeys.byop(),
					Parameters = new List<DallaRen.Native.ParameterNote>(),
					ReturnNote = Core2.ResourceKeys.byoq()
				}, PropertyAttributes.DontEnum);
			var descriptorOwner = t;

			{
				// Data is an accessor property: reading it calls GetData and assigning it calls
				// SetData.
				var n = new DataAccess.TypedAccessorDescriptor<App.Wrappers.QueryParametersObject>(scriptGlobal, t, Core2.ResourceKeys.byor(),
					this.GetData,
				this.SetData);
				n.SetEnumerable(false);
				descriptorOwner.DefineOwnProperty(n);
			}
		}

		internal virtual JsInstance GetPager(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
		{
			// A target that is not a QueryParametersObject becomes null through the as cast, so
			// this access throws NullReferenceException; the same holds for each native function
			// here.
			var to = ((target as App.Wrappers.QueryParametersObject).QueryParameters.GetPagerCopy());
			return Annotations.PagerConstructor.WrapPager(Global, to);
		}
		internal virtual JsInstance GetStringValue(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
		{


			var to = (target as App.Wrappers.QueryParametersObject);
			ZmSorterList r;
			// Only the first two arguments are used, as strings: called with (a, b, c) it passes
			// [a, b]. With one argument or none it passes an empty array, so a single argument is
			// ignored.
			if (args != null && args.Length > 1)
			{
				r = to.QueryParameters.EnsureSorters(new[] { args[0].ToStringValue(), args[1].ToStringValue() });
			}
			else
			{
				r = to.QueryParameters.EnsureSorters(Array.Empty<string>());
			}
			return SorterListConstructor.CreateFromList(Global, r);
		}
		internal virtual JsInstance GetFilteredPager(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
		{
			var to = ((target as App.Wrappers.QueryParametersObject).QueryParameters.GetPager());
			return Annotations.PagerConstructor.WrapPager(Global, to);
		}
		internal virtual JsInstance GetHash(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
		{
			var to = ((target as App.Wrappers.QueryParametersObject).QueryParameters.GetExtraData());
			return App.Caching.HashScriptClass.WrapHash(Global, to);
		}
		internal virtual JsInstance GetQueryConditions(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args)
		{
			var to = ((target as App.Wrappers.QueryParametersObject).QueryParameters.GetQueryConditions());
			return Annotations.ConditionListClass.WrapConditionList(Global, to);
		}

		internal App.Wrappers.QueryParametersObject CreateObject()
		{
			return new App.Wrappers.QueryParametersObject(GetPrototype());
		}

		/// <summary>
		/// The arguments, memory types and visitor are all ignored, so script construction always
		/// yields a wrapper from the one-argument QueryParametersObject constructor.
		/// </summary>
		internal override DallaRen.Native.JsObject Construct(DallaRen.Native.JsInstance[] arguments, DallaRen.Expressions.MemType[] memType, IZmScriptVisitor visitor)
		{
			return CreateObject();
		}

		internal static App.Wrappers.QueryParametersObject CreateFromGlobal(DallaRen.Native.IGlobal scriptGlobal, QueryParameters c)
		{
			// If the instance registered under ClassName is not a ListConstructor, the cast yields
			// null and the call throws.
			return (scriptGlobal.GetInstance(ClassName) as ListConstructor).CreateWrapper(c);
		}

		internal App.Wrappers.QueryParametersObject CreateWrapper(QueryParameters o)
		{
			return new App.Wrappers.QueryParametersObject(o, GetPrototype());
		}
		#region 属性
		private DallaRen.Native.JsInstance GetData(App.Wrappers.QueryParametersObject target)
		{
			return App.Caching.HashScriptClass.WrapHash(Global, target.QueryParameters.Data);
		}
		private DallaRen.Native.JsInstance SetData(App.Wrappers.QueryParametersObject target, DallaRen.Native.JsInstance[] args)
		{
			// At least one argument is required, and it must be a HashObject; otherwise the index
			// or the null cast throws.
			target.QueryParameters.Data = (args[0] as Bindings.HashObject).GetHash();
			return this;
		}
		#endregion
	}
}
