/*
 * Makes ZmQueryCondition available to scripts as a constructor whose prototype methods read and
 * write the condition held by a QueryConditionObject. Initialize registers ten non-enumerable
 * methods, each bound to one handler here. The handlers cast the script 'this' to
 * QueryConditionObject and work on its condition: getters wrap a condition value as a script
 * string, and setters assign from the first argument and return the constructor. Objects come from
 * Construct with an empty condition, or from CreateFor, which wraps an existing ZmQueryCondition
 * through the registered constructor.
 */
using DallaRen.Native;
using System;
using System.Data;
using App.Wrappers;
using com.jalvanix.ixritec.appcom.common.framework;
using System.Collections.Generic;
namespace App.Scripting
{
	internal class QueryConditionConstructor:DallaRen.Native.JsConstructor
	{
		/// <summary>
		/// Read from resources once; it serves as the function name, the description name and the
		/// key CreateFor uses to find this constructor.
		/// </summary>
		internal static string QueryConditionClassName = Core2.ResourceKeys.banl();
		
		internal override DallaRen.Native.ClassNote GetClassNote()
		{
			// Builds a fresh description on every call and puts it in the framework package,
			// unlike the QR class, which uses the util package.
			DallaRen.Native.ClassNote classNote = new DallaRen.Native.ClassNote();
			classNote.Name = QueryConditionConstructor.QueryConditionClassName;
			classNote.Type = QueryConditionConstructor.QueryConditionClassName;
			classNote.SetTypePackageFramework();
			classNote.Note = Core2.ResourceKeys.bzex();
			return classNote;
		}
		
		internal QueryConditionConstructor(DallaRen.Native.IGlobal c)
			: base(c)
		{
			this.SetFunctionName(QueryConditionConstructor.QueryConditionClassName);
			// The prototype is read-only, non-enumerable and non-deletable; Initialize and both
			// Create methods rely on it being set here.
			base.DefineProperty(DallaRen.Native.JsFunction.PrototypeKey, c.ObjectClass.New(this), DallaRen.Native.PropertyAttributes.ReadOnly | DallaRen.Native.PropertyAttributes.DontEnum | DallaRen.Native.PropertyAttributes.DontDelete);
		}
		internal override void Initialize(DallaRen.Native.IGlobal c)
		{
			// Every method below goes on this one prototype, so all condition objects share them.
			DallaRen.Native.JsObject e = this.GetPrototype();
			// Read-side method with no parameters, bound to GetQuery, which returns the
			// condition's FieldName.
			e.DefineNamedProperty(Core2.ResourceKeys.bqdz(), c.FunctionClass.New<DallaRen.Native.JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(this.GetQuery)), new DallaRen.Native.MemberNote
			{
				Type = Core2.ResourceKeys.ahxr(),
				Note = Core2.ResourceKeys.bzey(),
				Parameters = new List<DallaRen.Native.ParameterNote>(),
				ReturnNote = Core2.ResourceKeys.bzez()
			}, DallaRen.Native.PropertyAttributes.DontEnum);
			// Write-side method with one parameter, bound to GetStringValue, which despite its
			// name assigns FieldName.
			e.DefineNamedProperty(Core2.ResourceKeys.bzfa(), c.FunctionClass.New<DallaRen.Native.JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(this.GetStringValue)), new DallaRen.Native.MemberNote
			{
				Type = Core2.ResourceKeys.ahxr(),
				Note = Core2.ResourceKeys.bzfb(),
				Parameters = new List<DallaRen.Native.ParameterNote>(new DallaRen.Native.ParameterNote[]
				{
					new DallaRen.Native.ParameterNote
					{
						// The parameter entries only describe the argument for scripts; the
						// handlers read e[0] themselves.
						Name = Core2.ResourceKeys.akni(),
						Type = Core2.ResourceKeys.aipx(),
						Note = Core2.ResourceKeys.avje()
					}
				})
			}, DallaRen.Native.PropertyAttributes.DontEnum);
			// Getter and setter for Relation follow, then the same pair for ValueString and for
			// ValueStringEnd, each setter taking one argument.
			e.DefineNamedProperty(Core2.ResourceKeys.bzfc(), c.FunctionClass.New<DallaRen.Native.JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(this.GetRelation)), new DallaRen.Native.MemberNote
			{
				Type = Core2.ResourceKeys.ahxr(),
				Note = Core2.ResourceKeys.bzfd(),
				Parameters = new List<DallaRen.Native.ParameterNote>(),
				ReturnNote = Core2.ResourceKeys.bzfe()
			}, DallaRen.Native.PropertyAttributes.DontEnum);
			e.DefineNamedProperty(Core2.ResourceKeys.bzff(), c.FunctionClass.New<DallaRen.Native.JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(this.SetRelation)), new DallaRen.Native.MemberNote
			{
				Type = Core2.ResourceKeys.ahxr(),
				Note = Core2.ResourceKeys.bzfg(),
				Parameters = new List<DallaRen.Native.ParameterNote>(new DallaRen.Native.ParameterNote[]
				{
					new DallaRen.Native.ParameterNote
					{
						Name = Core2.ResourceKeys.akni(),
						Type = Core2.ResourceKeys.aipx(),
						Note = Core2.ResourceKeys.bzfh()
					}
				})
			}, DallaRen.Native.PropertyAttributes.DontEnum);
			// ValueString and ValueStringEnd form a pair of values on the condition, each with its
			// own getter and setter.
			e.DefineNamedProperty(Core2.ResourceKeys.bzfi(), c.FunctionClass.New<DallaRen.Native.JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(this.GetValueString)), new DallaRen.Native.MemberNote
			{
				Type = Core2.ResourceKeys.ahxr(),
				Note = Core2.ResourceKeys.bzfj(),
				Parameters = new List<DallaRen.Native.ParameterNote>(),
				ReturnNote = Core2.ResourceKeys.bzfk()
			}, DallaRen.Native.PropertyAttributes.DontEnum);
			e.DefineNamedProperty(Core2.ResourceKeys.bzfl(), c.FunctionClass.New<DallaRen.Native.JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(this.SetValueString)), new DallaRen.Native.MemberNote
			{
				Type = Core2.ResourceKeys.ahxr(),
				Note = Core2.ResourceKeys.bzfm(),
				Parameters = new List<DallaRen.Native.ParameterNote>(new DallaRen.Native.ParameterNote[]
				{
					new DallaRen.Native.ParameterNote
					{
						Name = Core2.ResourceKeys.akni(),
						Type = Core2.ResourceKeys.aipx(),
						Note = Core2.ResourceKeys.bzfn()
					}
				})
			}, DallaRen.Native.PropertyAttributes.DontEnum);
			e.DefineNamedProperty(Core2.ResourceKeys.bzfo(), c.FunctionClass.New<DallaRen.Native.JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(this.GetValueStringEnd)), new DallaRen.Native.MemberNote
			{
				Type = Core2.ResourceKeys.ahxr(),
				Note = Core2.ResourceKeys.bzfp(),
				Parameters = new List<DallaRen.Native.ParameterNote>(),
				ReturnNote = Core2.ResourceKeys.bzfq()
			}, DallaRen.Native.PropertyAttributes.DontEnum);
			e.DefineNamedProperty(Core2.ResourceKeys.bzfr(), c.FunctionClass.New<DallaRen.Native.JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(this.SetValueStringEnd)), new DallaRen.Native.MemberNote
			{
				Type = Core2.ResourceKeys.ahxr(),
				Note = Core2.ResourceKeys.bzfs(),
				Parameters = new List<DallaRen.Native.ParameterNote>(new DallaRen.Native.ParameterNote[]
				{
					new DallaRen.Native.ParameterNote
					{
						Name = Core2.ResourceKeys.akni(),
						Type = Core2.ResourceKeys.aipx(),
						Note = Core2.ResourceKeys.bzft()
					}
				})
			}, DallaRen.Native.PropertyAttributes.DontEnum);
			// The last two methods take no arguments and return the condition's no-quote forms
			// from getValueStringNoQuote and getValueStringEndNoQuote; there is no setter for
			// them.
			e.DefineNamedProperty(Core2.ResourceKeys.bqeb(), c.FunctionClass.New<DallaRen.Native.JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(this.GetValueStringNoQuote)), new DallaRen.Native.MemberNote
			{
				Type = Core2.ResourceKeys.ahxr(),
				Note = Core2.ResourceKeys.bzfu(),
				Parameters = new List<DallaRen.Native.ParameterNote>(),
				ReturnNote = Core2.ResourceKeys.bzfv()
			}, DallaRen.Native.PropertyAttributes.DontEnum);
			e.DefineNamedProperty(Core2.ResourceKeys.bzfw(), c.FunctionClass.New<DallaRen.Native.JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(this.GetValueStringEndNoQuote)), new DallaRen.Native.MemberNote
			{
				Type = Core2.ResourceKeys.ahxr(),
				Note = Core2.ResourceKeys.bzfx(),
				Parameters = new List<DallaRen.Native.ParameterNote>(),
				ReturnNote = Core2.ResourceKeys.bzfy()
			}, DallaRen.Native.PropertyAttributes.DontEnum);
		}
		/// <summary>
		/// Assigns the first argument to FieldName, reading it through NativeValue().ToString()
		/// rather than AsString() as the other setters do. It returns the constructor, not the
		/// condition object.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance GetStringValue(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
		{
			App.Wrappers.QueryConditionObject condition = (object)c as App.Wrappers.QueryConditionObject;
			string i = e[0].NativeValue().ToString();
			condition.GetCondition().FieldName = i;
			return this;
		}
		internal virtual DallaRen.Native.JsInstance GetQuery(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
		{
			// Pairs with GetStringValue: it reads back the FieldName that method stores.
			return this.Global.StringClass.New(((object)c as App.Wrappers.QueryConditionObject).GetCondition().FieldName);
		}
		
		internal App.Wrappers.QueryConditionObject CreateEmpty()
		{
			// A new, empty ZmQueryCondition goes with this object, so scripts fill it in through
			// the setters.
			return new App.Wrappers.QueryConditionObject(this.GetPrototype());
		}
		internal App.Wrappers.QueryConditionObject CreateFrom(com.jalvanix.ixritec.appcom.common.framework.ZmQueryCondition c)
		{
			// Wraps the given condition without copying it, so script setters change the same
			// ZmQueryCondition the caller holds.
			return new App.Wrappers.QueryConditionObject(c, this.GetPrototype());
		}
		internal static App.Wrappers.QueryConditionObject CreateFor(DallaRen.Native.IGlobal c, com.jalvanix.ixritec.appcom.common.framework.ZmQueryCondition e)
		{
			// Finds this constructor in the global by class name, so native code can hand a
			// condition to scripts with the shared prototype.
			return ((object)c.GetInstance(QueryConditionConstructor.QueryConditionClassName) as QueryConditionConstructor).CreateFrom(e);
		}
		
		internal override DallaRen.Native.JsObject Construct(DallaRen.Native.JsInstance[] c, DallaRen.Expressions.MemType[] e, DallaRen.Expressions.IZmScriptVisitor i)
		{
			// Constructor arguments are ignored; every script-created condition starts empty.
			return this.CreateEmpty();
		}
		private DallaRen.Native.JsInstance GetRelation(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
		{
			return this.Global.StringClass.New(((object)c as App.Wrappers.QueryConditionObject).GetCondition().Relation);
		}
		private DallaRen.Native.JsInstance SetRelation(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
		{
			((object)c as App.Wrappers.QueryConditionObject).GetCondition().Relation = e[0].AsString();
			// Returning the constructor matches the other setters, so none of them returns the
			// condition object for chaining.
			return this;
		}
		private DallaRen.Native.JsInstance GetValueString(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
		{
			return this.Global.StringClass.New(((object)c as App.Wrappers.QueryConditionObject).GetCondition().ValueString);
		}
		private DallaRen.Native.JsInstance SetValueString(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
		{
			((object)c as App.Wrappers.QueryConditionObject).GetCondition().ValueString = e[0].AsString();
			return this;
		}
		private DallaRen.Native.JsInstance GetValueStringEnd(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
		{
			return this.Global.StringClass.New(((object)c as App.Wrappers.QueryConditionObject).GetCondition().ValueStringEnd);
		}
		private DallaRen.Native.JsInstance SetValueStringEnd(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
		{
			((object)c as App.Wrappers.QueryConditionObject).GetCondition().ValueStringEnd = e[0].AsString();
			return this;
		}
		private DallaRen.Native.JsInstance GetValueStringNoQuote(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
		{
			// The no-quote text comes from the condition itself; this method only wraps it as a
			// script string.
			return this.Global.StringClass.New(((object)c as App.Wrappers.QueryConditionObject).GetCondition().getValueStringNoQuote());
		}
		private DallaRen.Native.JsInstance GetValueStringEndNoQuote(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
		{
			return this.Global.StringClass.New(((object)c as App.Wrappers.QueryConditionObject).GetCondition().getValueStringEndNoQuote());
		}
	}
}
