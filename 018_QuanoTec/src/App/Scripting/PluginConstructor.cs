/*
 * Exposes a reflected plugin class to scripts as a constructor function, driven by the
 * ZmPluginClassNote it is given. The constructor puts static members on the constructor itself,
 * and Initialize puts instance members on the prototype. Each script call goes through a small
 * binder object to InvokeMember, which converts the script arguments to native values, calls the
 * MethodInfo through reflection and converts the result back. Construct creates the native object
 * with Activator and wraps it in a ValueObject tied to this prototype. InvokeMember later unwraps
 * that ValueObject to find the instance to call.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.Formula;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using DallaRen.Native;
using System.Linq;
using System.Security.Cryptography;
namespace App.Scripting
{
	internal class PluginConstructor:DallaRen.Native.JsConstructor
	{
		/// <summary>
		/// Holds the plugin class description that supplies the name, the member list and the Type
		/// used to build instances; set once in the constructor.
		/// </summary>
		private QuanoTec.Sys.Formula.ZmPluginClassNote classNote;
		
		internal override DallaRen.Native.ClassNote GetClassNote()
		{
			// Reports the ClassInfo held inside the plugin note, so the script-facing description
			// comes from the plugin metadata.
			return GetPluginClassNote().ClassInfo;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		internal QuanoTec.Sys.Formula.ZmPluginClassNote GetPluginClassNote()
		{
			return this.classNote;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal void SetClassNote(QuanoTec.Sys.Formula.ZmPluginClassNote c)
		{
			this.classNote = c;
		}
		internal PluginConstructor(DallaRen.Native.IGlobal c, QuanoTec.Sys.Formula.ZmPluginClassNote e)
			: base(c)
		{
			this.SetClassNote(e);
			// Names the function after the plugin class, so scripts see the class under
			// ClassInfo.Name.
			this.SetFunctionName(this.GetPluginClassNote().ClassInfo.Name);
			// Creates the prototype object as read-only, non-enumerable and non-deletable;
			// Initialize and WrapInstance read it back through GetPrototype.
			base.DefineProperty(DallaRen.Native.JsFunction.PrototypeKey, c.ObjectClass.New(this), DallaRen.Native.PropertyAttributes.ReadOnly | DallaRen.Native.PropertyAttributes.DontEnum | DallaRen.Native.PropertyAttributes.DontDelete);
			using (List<QuanoTec.Sys.Formula.ZmPluginMemberNote>.Enumerator enumerator = this.GetPluginClassNote().MemberList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					// A new binder is created on each pass so each script function keeps its own
					// member note, instead of all of them sharing the last one in the list.
					PluginConstructor.StaticMemberBinder binder = new PluginConstructor.StaticMemberBinder();
					binder.owner = this;
					binder.memberNote = enumerator.Current;
					// Only static members are bound here, onto the constructor; non-static ones
					// are skipped and left for Initialize.
					if (binder.memberNote.IsStatic)
					{
						this.DefineFunctionProperty(binder.memberNote.MemberNoteInfo.Name, c.FunctionClass.New<DallaRen.Native.JsDictionaryObject>(binder.Invoke), binder.memberNote.MemberNoteInfo, DallaRen.Native.PropertyAttributes.DontEnum);
					}
				}
			}
		}
		/// <summary>
		/// Mirrors the constructor loop with the opposite filter: non-static members become
		/// prototype functions, so every script instance shares them through the prototype.
		/// </summary>
		internal override void Initialize(DallaRen.Native.IGlobal c)
		{
			DallaRen.Native.JsObject e = this.GetPrototype();
			using (List<QuanoTec.Sys.Formula.ZmPluginMemberNote>.Enumerator enumerator = this.GetPluginClassNote().MemberList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					PluginConstructor.InstanceMemberBinder binder = new PluginConstructor.InstanceMemberBinder();
					binder.owner = this;
					binder.memberNote = enumerator.Current;
					if (!binder.memberNote.IsStatic)
					{
						e.DefineNamedProperty(binder.memberNote.MemberNoteInfo.Name, c.FunctionClass.New<DallaRen.Native.JsDictionaryObject>(binder.Invoke), binder.memberNote.MemberNoteInfo, DallaRen.Native.PropertyAttributes.DontEnum);
					}
				}
			}
		}
		
		private DallaRen.Native.JsInstance InvokeMember(QuanoTec.Sys.Formula.ZmPluginMemberNote c, DallaRen.Native.JsDictionaryObject e, DallaRen.Native.JsInstance[] i)
		{
			List<object> l = new List<object>();
			int n = 0;
			// Converts one argument per declared parameter, by position. With two parameters and
			// one argument, n=1 meets i.Length 1 and throws; with three arguments only the first
			// two are used.
			foreach (ParameterNote current in c.MemberNoteInfo.Parameters)
			{
				if (i == null || i.Length <= n)
				{
					// The message is a resource string followed by the member name; null arguments
					// count as none.
					throw new Exception(Core2.ResourceKeys.bzet() + c.MemberNoteInfo.Name);
				}
				l.Add(this.ConvertToNative(current.Type, i[n]));
				n++;
			}
			object o = null;
			// For instance members the target comes from the script 'this' object; static members
			// keep o as null, which reflection requires for static methods.
			if (!c.IsStatic)
			{
				o = this.GetValueObject(e).Value;
			}
			// Any exception thrown by the plugin method comes back wrapped in a
			// TargetInvocationException from MethodInfo.Invoke.
			object p = c.Methodinfo.Invoke(o, l.ToArray());
			return this.ConvertToScript(this.Global, c.MemberNoteInfo.Type, p);
		}
		private DallaRen.Native.JsInstance ConvertToScript(DallaRen.Native.IGlobal c, string e, object i)
		{
			// Type keys are matched in lower case, so the declared type's casing does not matter.
			string l = e.ToLower();
			if (l == Core2.ResourceKeys.aizl())
			{
				return c.StringClass.New((i == null) ? null : i.ToString());
			}
			if (l == Core2.ResourceKeys.ahwb() || l == Core2.ResourceKeys.awbq() || l == Core2.ResourceKeys.aiik())
			{
				// A null native result becomes 0 here, not a script null; the long and double
				// branches do the same and the boolean branch gives false.
				return c.IntClass.CreateInstance((i == null) ? 0 : Convert.ToInt32(i));
			}
			if (l == Core2.ResourceKeys.ahwg() || l == Core2.ResourceKeys.boqf())
			{
				return c.LongClass.CreateInstance((i == null) ? 0L : Convert.ToInt64(i));
			}
			if (l == Core2.ResourceKeys.ahvj())
			{
				return c.DoubleClass.CreateInstance((i == null) ? 0.0 : Convert.ToDouble(i));
			}
			if (l == Core2.ResourceKeys.aizj() || l == Core2.ResourceKeys.ahuu())
			{
				return c.BooleanClass.New(i != null && Convert.ToBoolean(i));
			}
			if (l == Core2.ResourceKeys.akno())
			{
				return c.ObjectClass.Wrap(i);
			}
			if (l == Core2.ResourceKeys.boqg())
			{
				return App.Caching.HashScriptClass.WrapHash(c, i as ZmHash);
			}
			if (l == Core2.ResourceKeys.boqh())
			{
				return App.Caching.HashListClass.WrapListIn(c, i as ZmHashList);
			}
			if (l == Core2.ResourceKeys.boqi())
			{
				return App.Caching.StringListClass.WrapListIn(c, i as ZmStringList);
			}
			// Type keys that match no branch give a null script value.
			return null;
		}
		private object ConvertToNative(string c, DallaRen.Native.JsInstance e)
		{
			string i = c.ToLower();
			if (i == Core2.ResourceKeys.aizl())
			{
				return e.AsString();
			}
			// For this key the argument is ignored and null is passed to the native method.
			if (i == Core2.ResourceKeys.ahxr())
			{
				return null;
			}
			if (i == Core2.ResourceKeys.ahwb() || i == Core2.ResourceKeys.awbq() || i == Core2.ResourceKeys.aiik())
			{
				return e.AsInt();
			}
			if (i == Core2.ResourceKeys.ahwg() || i == Core2.ResourceKeys.boqf())
			{
				return e.AsLong();
			}
			if (i == Core2.ResourceKeys.ahvj())
			{
				return e.AsDouble();
			}
			if (i == Core2.ResourceKeys.aizj() || i == Core2.ResourceKeys.ahuu())
			{
				return e.AsBoolean();
			}
			if (i == Core2.ResourceKeys.boqg())
			{
				return ((object)e as Bindings.HashObject).GetHash();
			}
			if (i == Core2.ResourceKeys.boqh())
			{
				return ((object)e as App.Literals.HashListObject).HashList();
			}
			if (i == Core2.ResourceKeys.boqi())
			{
				return ((object)e as App.Literals.StringListObject).StringList();
			}
			// Types with no branch pass the engine's own native value through.
			return e.NativeValue();
		}
		private App.Wrappers.ValueObject GetValueObject(DallaRen.Native.JsDictionaryObject c)
		{
			// The script 'this' is either the ValueObject itself or a ClassObject whose fallback
			// object is the ValueObject.
			App.Wrappers.ValueObject valueObject = (object)c as App.Wrappers.ValueObject;
			if (valueObject == null)
			{
				valueObject = ((object)c as DallaRen.Native.ClassObject).GetFallbackObject() as App.Wrappers.ValueObject;
			}
			return valueObject;
		}
		internal App.Wrappers.ValueObject WrapInstance(object c)
		{
			return new App.Wrappers.ValueObject(c, GetPrototype());
		}
		internal override DallaRen.Native.JsObject Construct(DallaRen.Native.JsInstance[] c, DallaRen.Expressions.MemType[] e, DallaRen.Expressions.IZmScriptVisitor i)
		{
			// Needs a public parameterless constructor on the plugin type; the script arguments in
			// c are not passed on.
			object l = Activator.CreateInstance(this.GetPluginClassNote().TypeInfo);
			App.Wrappers.ValueObject n = this.WrapInstance(l);
			n.Visitor = i;
			// Stores the visitor and member types on the new wrapper before it is returned to the
			// script.
			n.SetMemTypes(e);
			return n;
		}
		private sealed class StaticMemberBinder
		{
			public QuanoTec.Sys.Formula.ZmPluginMemberNote memberNote;
			public PluginConstructor owner;
			public StaticMemberBinder()
			{
			}
			internal DallaRen.Native.JsInstance Invoke(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
			{
				return this.owner.InvokeMember(this.memberNote, c, e);
			}
		}
		private sealed class InstanceMemberBinder
		{
			public QuanoTec.Sys.Formula.ZmPluginMemberNote memberNote;
			public PluginConstructor owner;
			public InstanceMemberBinder()
			{
			}
			internal DallaRen.Native.JsInstance Invoke(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
			{
				return this.owner.InvokeMember(this.memberNote, c, e);
			}
		}
	}
}
