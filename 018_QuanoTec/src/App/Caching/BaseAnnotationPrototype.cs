/*
 * Defines script-visible annotation types, each built from three parts: an empty model class, a
 * wrapper object that joins a model to a prototype, and a constructor class derived from
 * ConstructorBase. Each constructor registers its function name and a locked prototype property,
 * builds wrappers through Construct, CreateObject or CreateWrapper, and can be looked up by name
 * from the globals through WrapFromGlobal. The main logic is in the overrides of
 * WriteAnnotationName, WriteAnnotationBlock and WriteParams. They check visitor.OutLanguage to
 * decide, per annotation, whether to write nothing, write fixed text, add using entries, relabel
 * the annotation, or rewrite, filter and trim the argument list before handing off to the base
 * writer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DallaRen.Native;
using DallaRen.Expressions;
using Bindings;
using App.Localization;
using App.Literals;
using App.Caching;
namespace App.Caching
{
	/// <summary>
	/// Script constructor registered under RootName whose objects are JavaInstanceWrapper instances
	/// sharing its prototype; under WinJava it writes its block with a substitute annotation, and
	/// under any other language it writes no block.
	/// </summary>
	internal class BaseAnnotationPrototype : Constructors.ConstructorBase
	{
		internal BaseAnnotationPrototype(global::DallaRen.Native.IGlobal globals) : base(globals)
		{
			this.SetFunctionName(BaseAnnotationPrototype.RootName);
			// The prototype comes from ObjectClass.CreateWithConstructor(this) and is marked
			// ReadOnly, DontEnum and DontDelete, so scripts cannot reassign, list or remove it;
			// every constructor class here repeats this two-step setup after naming the function.
			this.DefineProperty(global::DallaRen.Native.JsFunction.PrototypeKey, globals.ObjectClass.CreateWithConstructor(this), global::DallaRen.Native.PropertyAttributes.ReadOnly | global::DallaRen.Native.PropertyAttributes.DontEnum | global::DallaRen.Native.PropertyAttributes.DontDelete);
		}
		internal override void Initialize(global::DallaRen.Native.IGlobal globals)
		{
			// The returned prototype is discarded; only the effect of calling GetPrototype during
			// initialization matters here.
			this.GetPrototype();
		}
		internal App.Literals.JavaInstanceWrapper CreateObject()
		{
			// Gives the wrapper a model created by its own one-argument constructor, not one
			// supplied by the caller.
			return new App.Literals.JavaInstanceWrapper(this.GetPrototype());
		}
		/// <summary>
		/// Ignores args, types and visitor, so every script construction yields a fresh object with
		/// a default model whatever arguments are passed.
		/// </summary>
		internal override DallaRen.Native.JsObject Construct(DallaRen.Native.JsInstance[] args, global::DallaRen.Expressions.MemType[] types, global::DallaRen.Expressions.IZmScriptVisitor visitor)
		{
			return this.CreateObject();
		}
		/// <summary>
		/// Finds the constructor registered under RootName and wraps the given data with its
		/// prototype; if GetInstance returns null or an object of another type, the as-cast gives
		/// null and the CreateWrapper call throws NullReferenceException.
		/// </summary>
		internal static App.Literals.JavaInstanceWrapper WrapFromGlobal(global::DallaRen.Native.IGlobal globals, global::App.Localization.JavaInstanceData data)
		{
			return (globals.GetInstance(BaseAnnotationPrototype.RootName) as BaseAnnotationPrototype).CreateWrapper(data);
		}
		internal App.Literals.JavaInstanceWrapper CreateWrapper(global::App.Localization.JavaInstanceData data)
		{
			return new App.Literals.JavaInstanceWrapper(data, this.GetPrototype());
		}
		/// <summary>
		/// Only WinJava output writes anything: a using entry, then a block for a new annotation
		/// instead of the passed one, whose label and data are ignored; for every other language
		/// the method returns without writing.
		/// </summary>
		internal override void WriteAnnotationBlock(global::DallaRen.OutBaseVisitor visitor, global::DallaRen.Expressions.Annotation annotation, DallaRen.Native.JsInstance[] args)
		{
			if (visitor.OutLanguage == global::DallaRen.LanguageType.WinJava)
			{
				visitor.WriteUsingData(Core2.ResourceKeys.bkmd());
				// Only the label is set on the substitute, so nothing else from the incoming
				// annotation reaches the base writer, while args are passed through unchanged.
				global::DallaRen.Expressions.Annotation replacement = new global::DallaRen.Expressions.Annotation();
				replacement.SetLabel(Core2.ResourceKeys.bklx());
				base.WriteAnnotationBlock(visitor, replacement, args);
			}
		}
		/// <summary>
		/// Static and read when the class is first used; the same resource key also supplies the
		/// substitute label in WriteAnnotationBlock.
		/// </summary>
		internal static string RootName = Core2.ResourceKeys.bklx();
	}
}
namespace App.Localization
{
	/// <summary>
	/// Holds no state beyond ScriptHostBase; it exists so the wrapper has a typed model.
	/// </summary>
	internal class EmptyAnnotationModel : DataAccess2.ScriptHostBase
	{
		public EmptyAnnotationModel()
		{
		}
	}
}
namespace App.Literals
{
	/// <summary>
	/// Script object that binds an EmptyAnnotationModel to a prototype; the one-argument
	/// constructor creates a default model, while the two-argument one stores whatever model is
	/// passed, including null.
	/// </summary>
	internal class EmptyAnnotationObject : Bindings.ScriptObjectBase
	{
		private App.Localization.EmptyAnnotationModel model;
		internal EmptyAnnotationObject(DallaRen.Native.JsObject prototype) : base(prototype)
		{
			// Assigns through the virtual property, so a subclass override of Model runs during
			// construction.
			this.Model = new App.Localization.EmptyAnnotationModel();
		}
		internal EmptyAnnotationObject(App.Localization.EmptyAnnotationModel model, global::DallaRen.Native.JsObject prototype) : base(prototype)
		{
			this.Model = model;
		}
		internal virtual App.Localization.EmptyAnnotationModel Model
		{
			get
			{
				return this.model;
			}
			set
			{
				this.model = value;
			}
		}
	}
}
namespace App.Caching
{
	/// <summary>
	/// Constructor for an annotation that produces no output block in any language; object creation
	/// and lookup follow the same pattern as the other constructors.
	/// </summary>
	internal class EmptyAnnotationPrototype : Constructors.ConstructorBase
	{
		internal EmptyAnnotationPrototype(global::DallaRen.Native.IGlobal globals) : base(globals)
		{
			this.SetFunctionName(EmptyAnnotationPrototype.EmptyName);
			this.DefineProperty(global::DallaRen.Native.JsFunction.PrototypeKey, globals.ObjectClass.CreateWithConstructor(this), global::DallaRen.Native.PropertyAttributes.ReadOnly | global::DallaRen.Native.PropertyAttributes.DontEnum | global::DallaRen.Native.PropertyAttributes.DontDelete);
		}
		internal override void Initialize(global::DallaRen.Native.IGlobal globals)
		{
			this.GetPrototype();
		}
		internal App.Literals.EmptyAnnotationObject CreateObject()
		{
			return new App.Literals.EmptyAnnotationObject(this.GetPrototype());
		}
		internal override DallaRen.Native.JsObject Construct(DallaRen.Native.JsInstance[] args, global::DallaRen.Expressions.MemType[] types, global::DallaRen.Expressions.IZmScriptVisitor visitor)
		{
			return this.CreateObject();
		}
		internal static App.Literals.EmptyAnnotationObject WrapFromGlobal(global::DallaRen.Native.IGlobal globals, global::App.Localization.EmptyAnnotationModel data)
		{
			return (globals.GetInstance(EmptyAnnotationPrototype.EmptyName) as EmptyAnnotationPrototype).CreateWrapper(data);
		}
		internal App.Literals.EmptyAnnotationObject CreateWrapper(global::App.Localization.EmptyAnnotationModel data)
		{
			return new App.Literals.EmptyAnnotationObject(data, this.GetPrototype());
		}
		/// <summary>
		/// Empty on purpose of the code's effect: the base writer is never called, so neither the
		/// block nor anything it would write appears for this annotation.
		/// </summary>
		internal override void WriteAnnotationBlock(global::DallaRen.OutBaseVisitor visitor, global::DallaRen.Expressions.Annotation annotation, DallaRen.Native.JsInstance[] args)
		{
		}
		internal static string EmptyName = Core2.ResourceKeys.auzs();
	}
}
namespace App.Localization
{
	/// <summary>
	/// Model with no members of its own, used only to type the wrapper.
	/// </summary>
	internal class CSharpAnnotationModel : DataAccess2.ScriptHostBase
	{
		public CSharpAnnotationModel()
		{
		}
	}
}
namespace App.Literals
{
	/// <summary>
	/// Wrapper pairing a CSharpAnnotationModel with the prototype handed in by
	/// CSharpAnnotationPrototype.
	/// </summary>
	internal class CSharpAnnotationObject2 : Bindings.ScriptObjectBase
	{
		private App.Localization.CSharpAnnotationModel model;
		internal CSharpAnnotationObject2(DallaRen.Native.JsObject prototype) : base(prototype)
		{
			this.Model = new App.Localization.CSharpAnnotationModel();
		}
		internal CSharpAnnotationObject2(App.Localization.CSharpAnnotationModel model, global::DallaRen.Native.JsObject prototype) : base(prototype)
		{
			this.Model = model;
		}
		internal virtual App.Localization.CSharpAnnotationModel Model
		{
			get
			{
				return this.model;
			}
			set
			{
				this.model = value;
			}
		}
	}
}
namespace App.Caching
{
	internal class CSharpAnnotationPrototype : Constructors.ConstructorBase
	{
		internal CSharpAnnotationPrototype(global::DallaRen.Native.IGlobal globals) : base(globals)
		{
			this.SetFunctionName(CSharpAnnotationPrototype.CSharpName);
			this.DefineProperty(global::DallaRen.Native.JsFunction.PrototypeKey, globals.ObjectClass.CreateWithConstructor(this), global::DallaRen.Native.PropertyAttributes.ReadOnly | global::DallaRen.Native.PropertyAttributes.DontEnum | global::DallaRen.Native.PropertyAttributes.DontDelete);
		}
		internal override void Initialize(global::DallaRen.Native.IGlobal globals)
		{
			this.GetPrototype();
		}
		internal App.Literals.CSharpAnnotationObject2 CreateObject()
		{
			return new App.Literals.CSharpAnnotationObject2(this.GetPrototype());
		}
		internal override DallaRen.Native.JsObject Construct(DallaRen.Native.JsInstance[] args, global::DallaRen.Expressions.MemType[] types, global::DallaRen.Expressions.IZmScriptVisitor visitor)
		{
			return this.CreateObject();
		}
		internal static App.Literals.CSharpAnnotationObject2 WrapFromGlobal(global::DallaRen.Native.IGlobal globals, global::App.Localization.CSharpAnnotationModel data)
		{
			return (globals.GetInstance(CSharpAnnotationPrototype.CSharpName) as CSharpAnnotationPrototype).CreateWrapper(data);
		}
		internal App.Literals.CSharpAnnotationObject2 CreateWrapper(global::App.Localization.CSharpAnnotationModel data)
		{
			return new App.Literals.CSharpAnnotationObject2(data, this.GetPrototype());
		}
		/// <summary>
		/// WinCSharp replaces the base name with a using entry plus a fixed string written straight
		/// to CurWriter; WinJava adds a different using entry and keeps the base name; any other
		/// language uses the base behaviour unchanged.
		/// </summary>
		internal override void WriteAnnotationName(global::DallaRen.OutBaseVisitor visitor, global::DallaRen.Expressions.Annotation annotation)
		{
			if (visitor.OutLanguage == global::DallaRen.LanguageType.WinCSharp)
			{
				visitor.WriteUsingData(Core2.ResourceKeys.bwrn());
				visitor.CurWriter.WriteString(Core2.ResourceKeys.bzuv());
			}
			else if (visitor.OutLanguage == global::DallaRen.LanguageType.WinJava)
			{
				visitor.WriteUsingData(Core2.ResourceKeys.bzuw());
				base.WriteAnnotationName(visitor, annotation);
			}
			else
			{
				base.WriteAnnotationName(visitor, annotation);
			}
		}
		/// <summary>
		/// Used both for SetFunctionName and for the globals lookup in WrapFromGlobal, so both must
		/// keep the same key.
		/// </summary>
		internal static string CSharpName = Core2.ResourceKeys.bjbb();
	}
}
namespace App.Localization
{
	/// <summary>
	/// Typed model with no state beyond its base.
	/// </summary>
	internal class ValidatedAnnotationModel : DataAccess2.ScriptHostBase
	{
		public ValidatedAnnotationModel()
		{
		}
	}
}
namespace App.Literals
{
	/// <summary>
	/// Wrapper pairing a ValidatedAnnotationModel with the prototype; the default constructor
	/// creates its own model.
	/// </summary>
	internal class ValidatedAnnotationObject : Bindings.ScriptObjectBase
	{
		private App.Localization.ValidatedAnnotationModel model;
		internal ValidatedAnnotationObject(DallaRen.Native.JsObject prototype) : base(prototype)
		{
			this.Model = new App.Localization.ValidatedAnnotationModel();
		}
		internal ValidatedAnnotationObject(App.Localization.ValidatedAnnotationModel model, global::DallaRen.Native.JsObject prototype) : base(prototype)
		{
			this.Model = model;
		}
		internal virtual App.Localization.ValidatedAnnotationModel Model
		{
			get
			{
				return this.model;
			}
			set
			{
				this.model = value;
			}
		}
	}
}
namespace App.Caching
{
	internal class ValidatedAnnotationPrototype : Constructors.ConstructorBase
	{
		/// <summary>
		/// Maps a normalized second argument to the value written for WinJava; several keys share a
		/// target (two map to the first target, four to the second, two to the third). WriteParams
		/// looks keys up after lowercasing and trimming, so only keys stored in that form can
		/// match. It is a public per-instance field, so changes to it affect later writes from this
		/// constructor.
		/// </summary>
		public Dictionary<string, string> ValueAliases = new Dictionary<string, string>()
		{
			{Core2.ResourceKeys.bzux(), Core2.ResourceKeys.bzuy()},
			{Core2.ResourceKeys.bzuz(), Core2.ResourceKeys.bzuy()},
			{Core2.ResourceKeys.bzva(), Core2.ResourceKeys.bzvb()},
			{Core2.ResourceKeys.bzvc(), Core2.ResourceKeys.bzvb()},
			{Core2.ResourceKeys.bzvd(), Core2.ResourceKeys.bzvb()},
			{Core2.ResourceKeys.ajjn(), Core2.ResourceKeys.bzvb()},
			{Core2.ResourceKeys.bzve(), Core2.ResourceKeys.bzvf()},
			{Core2.ResourceKeys.ajjl(), Core2.ResourceKeys.bzvf()}
		};
		internal ValidatedAnnotationPrototype(global::DallaRen.Native.IGlobal globals) : base(globals)
		{
			this.SetFunctionName(ValidatedAnnotationPrototype.ValidatedName);
			this.DefineProperty(global::DallaRen.Native.JsFunction.PrototypeKey, globals.ObjectClass.CreateWithConstructor(this), global::DallaRen.Native.PropertyAttributes.ReadOnly | global::DallaRen.Native.PropertyAttributes.DontEnum | global::DallaRen.Native.PropertyAttributes.DontDelete);
		}
		internal override void Initialize(global::DallaRen.Native.IGlobal globals)
		{
			this.GetPrototype();
		}
		internal App.Literals.ValidatedAnnotationObject CreateObject()
		{
			return new App.Literals.ValidatedAnnotationObject(this.GetPrototype());
		}
		internal override DallaRen.Native.JsObject Construct(DallaRen.Native.JsInstance[] args, global::DallaRen.Expressions.MemType[] types, global::DallaRen.Expressions.IZmScriptVisitor visitor)
		{
			return this.CreateObject();
		}
		internal static App.Literals.ValidatedAnnotationObject WrapFromGlobal(global::DallaRen.Native.IGlobal globals, global::App.Localization.ValidatedAnnotationModel data)
		{
			return (globals.GetInstance(ValidatedAnnotationPrototype.ValidatedName) as ValidatedAnnotationPrototype).CreateWrapper(data);
		}
		internal App.Literals.ValidatedAnnotationObject CreateWrapper(global::App.Localization.ValidatedAnnotationModel data)
		{
			return new App.Literals.ValidatedAnnotationObject(data, this.GetPrototype());
		}
		/// <summary>
		/// Under WinCSharp the whole block is skipped when args is null, or when there is exactly
		/// one StringObject argument whose value is null, empty, or only whitespace and double
		/// quotes; otherwise, and in every other language, the base writer runs.
		/// </summary>
		internal override void WriteAnnotationBlock(global::DallaRen.OutBaseVisitor visitor, global::DallaRen.Expressions.Annotation annotation, DallaRen.Native.JsInstance[] args)
		{
			if (visitor.OutLanguage == global::DallaRen.LanguageType.WinCSharp)
			{
				if (args == null)
				{
					return;
				}
				// With two or more arguments, or with one argument that is not a StringObject,
				// nothing is checked and the block is written.
				if (args.Length == 1)
				{
					Bindings.StringObject value = args[0] as Bindings.StringObject;
					if (value != null)
					{
						// Example: a value of two double-quote characters trims to an empty string
						// and suppresses the block, while a quoted single letter trims to that
						// letter and lets the block through.
						if (value.NativeValue() == null || string.IsNullOrEmpty(value.NativeValue().ToString()) || string.IsNullOrEmpty(value.NativeValue().ToString().Trim().Trim('\"')))
						{
							return;
						}
					}
				}
			}
			base.WriteAnnotationBlock(visitor, annotation, args);
		}
		/// <summary>
		/// Same three-way pattern as the C# annotation name: WinCSharp writes a using entry and
		/// fixed text in place of the name, WinJava adds a using entry before the base name, other
		/// languages use the base name.
		/// </summary>
		internal override void WriteAnnotationName(global::DallaRen.OutBaseVisitor visitor, global::DallaRen.Expressions.Annotation annotation)
		{
			if (visitor.OutLanguage == global::DallaRen.LanguageType.WinCSharp)
			{
				visitor.WriteUsingData(Core2.ResourceKeys.bwrn());
				visitor.CurWriter.WriteString(Core2.ResourceKeys.bzvg());
			}
			else if (visitor.OutLanguage == global::DallaRen.LanguageType.WinJava)
			{
				visitor.WriteUsingData(Core2.ResourceKeys.bzvh());
				base.WriteAnnotationName(visitor, annotation);
			}
			else
			{
				base.WriteAnnotationName(visitor, annotation);
			}
		}
		/// <summary>
		/// Rewrites arguments before the base writer sees them. A first StringObject argument
		/// containing both braces is changed in place through AssignValue, so the caller's instance
		/// keeps the new value. A second argument is aliased and prefixed under WinJava, and
		/// dropped in every other language. Null or empty args reach the base unchanged.
		/// </summary>
		internal override void WriteParams(global::DallaRen.OutBaseVisitor visitor, global::DallaRen.Expressions.Annotation annotation, DallaRen.Native.JsInstance[] args)
		{
			if (args != null)
			{
				if (args.Length != 0)
				{
					Bindings.StringObject value = args[0] as Bindings.StringObject;
					if (value != null && value.NativeValue() != null)
					{
						string text = value.NativeValue().ToString();
						// Both braces must be present somewhere in the text; their order and
						// pairing are not checked before the text is parsed.
						if (text.Contains('{') && text.Contains('}'))
						{
							// Parses the text into segments for the current output language and
							// joins them back into one string, so the result depends on
							// OutLanguage.
							string rendered = global::Core.ScriptPattern.JoinSegments(global::Core.ScriptPattern.ParseSegments(text, visitor.OutLanguage, false));
							value.AssignValue(rendered);
						}
					}
				}
				if (args.Length > 1)
				{
					if (visitor.OutLanguage == global::DallaRen.LanguageType.WinJava)
					{
						Bindings.StringObject kind = args[1] as Bindings.StringObject;
						if (kind != null && kind.NativeValue() != null)
						{
							// Example: a raw value of a double-quoted Abc with surrounding spaces
							// becomes Abc after Trim, abc after ToLower, then loses its double and
							// single quotes, leaving abc as the lookup key.
							string key = kind.NativeValue().ToString().Trim().ToLower().Trim('\"').Trim('\'');
							// On a miss the second argument keeps its original text, quotes and
							// case included.
							if (this.ValueAliases.ContainsKey(key))
							{
								kind.AssignValue(this.ValueAliases[key]);
							}
						}
						// Prefixing runs after aliasing, so the lookup sees the unprefixed key. It
						// applies whether or not an alias matched, and to args[0] whatever its
						// type, so args[0] and args[1] need non-null native values here.
						args[0].AssignValue(Core2.ResourceKeys.bzvi() + args[0].NativeValue().ToString());
						args[1].AssignValue(Core2.ResourceKeys.bzvj() + args[1].NativeValue().ToString());
						visitor.WriteUsingData(Core2.ResourceKeys.bzvk());
					}
					else
					{
						// Only the local reference is replaced; the caller's array still holds
						// every argument, and the base writer receives just the first.
						args = new DallaRen.Native.JsInstance[] {args[0]};
					}
				}
			}
			base.WriteParams(visitor, annotation, args);
		}
		/// <summary>
		/// Name key used both for SetFunctionName and for the WrapFromGlobal lookup.
		/// </summary>
		internal static string ValidatedName = Core2.ResourceKeys.aize();
	}
}
namespace App.Localization
{
	/// <summary>
	/// Typed model with no state of its own.
	/// </summary>
	internal class NonCSharpAnnotationModel : DataAccess2.ScriptHostBase
	{
		public NonCSharpAnnotationModel()
		{
		}
	}
}
namespace App.Literals
{
	/// <summary>
	/// Wrapper pairing a NonCSharpAnnotationModel with the prototype.
	/// </summary>
	internal class NonCSharpAnnotationObject : Bindings.ScriptObjectBase
	{
		private App.Localization.NonCSharpAnnotationModel model;
		internal NonCSharpAnnotationObject(DallaRen.Native.JsObject prototype) : base(prototype)
		{
			this.Model = new App.Localization.NonCSharpAnnotationModel();
		}
		internal NonCSharpAnnotationObject(App.Localization.NonCSharpAnnotationModel model, global::DallaRen.Native.JsObject prototype) : base(prototype)
		{
			this.Model = model;
		}
		internal virtual App.Localization.NonCSharpAnnotationModel Model
		{
			get
			{
				return this.model;
			}
			set
			{
				this.model = value;
			}
		}
	}
}
namespace App.Caching
{
	/// <summary>
	/// Constructor for an annotation that is written in every output language except WinCSharp.
	/// </summary>
	internal class NonCSharpAnnotationPrototype : Constructors.ConstructorBase
	{
		internal NonCSharpAnnotationPrototype(global::DallaRen.Native.IGlobal globals) : base(globals)
		{
			this.SetFunctionName(NonCSharpAnnotationPrototype.NonCSharpName);
			this.DefineProperty(global::DallaRen.Native.JsFunction.PrototypeKey, globals.ObjectClass.CreateWithConstructor(this), global::DallaRen.Native.PropertyAttributes.ReadOnly | global::DallaRen.Native.PropertyAttributes.DontEnum | global::DallaRen.Native.PropertyAttributes.DontDelete);
		}
		internal override void Initialize(global::DallaRen.Native.IGlobal globals)
		{
			this.GetPrototype();
		}
		internal App.Literals.NonCSharpAnnotationObject CreateObject()
		{
			return new App.Literals.NonCSharpAnnotationObject(this.GetPrototype());
		}
		internal override DallaRen.Native.JsObject Construct(DallaRen.Native.JsInstance[] args, global::DallaRen.Expressions.MemType[] types, global::DallaRen.Expressions.IZmScriptVisitor visitor)
		{
			return this.CreateObject();
		}
		internal static App.Literals.NonCSharpAnnotationObject WrapFromGlobal(global::DallaRen.Native.IGlobal globals, global::App.Localization.NonCSharpAnnotationModel data)
		{
			return (globals.GetInstance(NonCSharpAnnotationPrototype.NonCSharpName) as NonCSharpAnnotationPrototype).CreateWrapper(data);
		}
		internal App.Literals.NonCSharpAnnotationObject CreateWrapper(global::App.Localization.NonCSharpAnnotationModel data)
		{
			return new App.Literals.NonCSharpAnnotationObject(data, this.GetPrototype());
		}
		/// <summary>
		/// For WinCSharp the base block is never called, so no name, parameters or other block
		/// output appear.
		/// </summary>
		internal override void WriteAnnotationBlock(global::DallaRen.OutBaseVisitor visitor, global::DallaRen.Expressions.Annotation annotation, DallaRen.Native.JsInstance[] args)
		{
			if (visitor.OutLanguage != global::DallaRen.LanguageType.WinCSharp)
			{
				base.WriteAnnotationBlock(visitor, annotation, args);
			}
		}
		/// <summary>
		/// Checks WinCSharp on its own rather than relying on the block override, so a name written
		/// through another path is still suppressed; WinJava additionally gets a using entry.
		/// </summary>
		internal override void WriteAnnotationName(global::DallaRen.OutBaseVisitor visitor, global::DallaRen.Expressions.Annotation annotation)
		{
			if (visitor.OutLanguage != global::DallaRen.LanguageType.WinCSharp)
			{
				if (visitor.OutLanguage == global::DallaRen.LanguageType.WinJava)
				{
					visitor.WriteUsingData(Core2.ResourceKeys.bzvl());
					base.WriteAnnotationName(visitor, annotation);
				}
				else
				{
					base.WriteAnnotationName(visitor, annotation);
				}
			}
		}
		internal static string NonCSharpName = Core2.ResourceKeys.boag();
	}
}
namespace App.Localization
{
	internal class JavaOnlyAnnotationModel : DataAccess2.ScriptHostBase
	{
		public JavaOnlyAnnotationModel()
		{
		}
	}
}
namespace App.Literals
{
	/// <summary>
	/// Wrapper pairing a JavaOnlyAnnotationModel with the prototype.
	/// </summary>
	internal class JavaOnlyAnnotationObject : Bindings.ScriptObjectBase
	{
		private App.Localization.JavaOnlyAnnotationModel model;
		internal JavaOnlyAnnotationObject(DallaRen.Native.JsObject prototype) : base(prototype)
		{
			this.Model = new App.Localization.JavaOnlyAnnotationModel();
		}
		internal JavaOnlyAnnotationObject(App.Localization.JavaOnlyAnnotationModel model, global::DallaRen.Native.JsObject prototype) : base(prototype)
		{
			this.Model = model;
		}
		internal virtual App.Localization.JavaOnlyAnnotationModel Model
		{
			get
			{
				return this.model;
			}
			set
			{
				this.model = value;
			}
		}
	}
}
namespace App.Caching
{
	/// <summary>
	/// Constructor for an annotation whose block appears only in WinJava output.
	/// </summary>
	internal class JavaOnlyAnnotationPrototype : Constructors.ConstructorBase
	{
		internal JavaOnlyAnnotationPrototype(global::DallaRen.Native.IGlobal globals) : base(globals)
		{
			this.SetFunctionName(JavaOnlyAnnotationPrototype.JavaOnlyName);
			this.DefineProperty(global::DallaRen.Native.JsFunction.PrototypeKey, globals.ObjectClass.CreateWithConstructor(this), global::DallaRen.Native.PropertyAttributes.ReadOnly | global::DallaRen.Native.PropertyAttributes.DontEnum | global::DallaRen.Native.PropertyAttributes.DontDelete);
		}
		internal override void Initialize(global::DallaRen.Native.IGlobal globals)
		{
			this.GetPrototype();
		}
		internal App.Literals.JavaOnlyAnnotationObject CreateObject()
		{
			return new App.Literals.JavaOnlyAnnotationObject(this.GetPrototype());
		}
		internal override DallaRen.Native.JsObject Construct(DallaRen.Native.JsInstance[] args, global::DallaRen.Expressions.MemType[] types, global::DallaRen.Expressions.IZmScriptVisitor visitor)
		{
			return this.CreateObject();
		}
		internal static App.Literals.JavaOnlyAnnotationObject WrapFromGlobal(global::DallaRen.Native.IGlobal globals, global::App.Localization.JavaOnlyAnnotationModel data)
		{
			return (globals.GetInstance(JavaOnlyAnnotationPrototype.JavaOnlyName) as JavaOnlyAnnotationPrototype).CreateWrapper(data);
		}
		internal App.Literals.JavaOnlyAnnotationObject CreateWrapper(global::App.Localization.JavaOnlyAnnotationModel data)
		{
			return new App.Literals.JavaOnlyAnnotationObject(data, this.GetPrototype());
		}
		/// <summary>
		/// For WinJava a using entry is written before the base block; for every other language the
		/// method writes nothing.
		/// </summary>
		internal override void WriteAnnotationBlock(global::DallaRen.OutBaseVisitor visitor, global::DallaRen.Expressions.Annotation annotation, DallaRen.Native.JsInstance[] args)
		{
			if (visitor.OutLanguage == global::DallaRen.LanguageType.WinJava)
			{
				visitor.WriteUsingData(Core2.ResourceKeys.bzvm());
				base.WriteAnnotationBlock(visitor, annotation, args);
			}
		}
		internal static string JavaOnlyName = Core2.ResourceKeys.akkc();
	}
}
namespace App.Localization
{
	/// <summary>
	/// Typed model with no state of its own.
	/// </summary>
	internal class ParameterAnnotationModel : DataAccess2.ScriptHostBase
	{
		public ParameterAnnotationModel()
		{
		}
	}
}
namespace Containers
{
	/// <summary>
	/// Wrapper pairing a ParameterAnnotationModel with the prototype.
	/// </summary>
	internal class ParameterAnnotationObject : Bindings.ScriptObjectBase
	{
		private App.Localization.ParameterAnnotationModel model;
		internal ParameterAnnotationObject(DallaRen.Native.JsObject prototype) : base(prototype)
		{
			this.Model = new App.Localization.ParameterAnnotationModel();
		}
		internal ParameterAnnotationObject(App.Localization.ParameterAnnotationModel model, global::DallaRen.Native.JsObject prototype) : base(prototype)
		{
			this.Model = model;
		}
		internal virtual App.Localization.ParameterAnnotationModel Model
		{
			get
			{
				return this.model;
			}
			set
			{
				this.model = value;
			}
		}
	}
}
namespace App.Caching
{
	/// <summary>
	/// Constructor that rewrites its annotation's label and, under WinJava, its arguments before
	/// delegating to the base block writer.
	/// </summary>
	internal class ParameterAnnotationPrototype : Constructors.ConstructorBase
	{
		internal ParameterAnnotationPrototype(global::DallaRen.Native.IGlobal globals) : base(globals)
		{
			this.SetFunctionName(ParameterAnnotationPrototype.ParameterName);
			this.DefineProperty(global::DallaRen.Native.JsFunction.PrototypeKey, globals.ObjectClass.CreateWithConstructor(this), global::DallaRen.Native.PropertyAttributes.ReadOnly | global::DallaRen.Native.PropertyAttributes.DontEnum | global::DallaRen.Native.PropertyAttributes.DontDelete);
		}
		internal override void Initialize(global::DallaRen.Native.IGlobal globals)
		{
			this.GetPrototype();
		}
		internal Containers.ParameterAnnotationObject CreateObject()
		{
			return new Containers.ParameterAnnotationObject(this.GetPrototype());
		}
		internal override DallaRen.Native.JsObject Construct(DallaRen.Native.JsInstance[] args, global::DallaRen.Expressions.MemType[] types, global::DallaRen.Expressions.IZmScriptVisitor visitor)
		{
			return this.CreateObject();
		}
		internal static Containers.ParameterAnnotationObject WrapFromGlobal(global::DallaRen.Native.IGlobal globals, global::App.Localization.ParameterAnnotationModel data)
		{
			return (globals.GetInstance(ParameterAnnotationPrototype.ParameterName) as ParameterAnnotationPrototype).CreateWrapper(data);
		}
		internal Containers.ParameterAnnotationObject CreateWrapper(global::App.Localization.ParameterAnnotationModel data)
		{
			return new Containers.ParameterAnnotationObject(data, this.GetPrototype());
		}
		/// <summary>
		/// SetLabel changes the annotation object passed in, so the new label stays on it after
		/// this call returns. WinJava and WinCSharp get different labels, and any other language
		/// keeps the original label and arguments.
		/// </summary>
		internal override void WriteAnnotationBlock(global::DallaRen.OutBaseVisitor visitor, global::DallaRen.Expressions.Annotation annotation, DallaRen.Native.JsInstance[] args)
		{
			if (visitor.OutLanguage == global::DallaRen.LanguageType.WinJava)
			{
				// The WinJava label uses the same resource key as
				// GroupedAnnotationPrototype.GroupedName.
				annotation.SetLabel(Core2.ResourceKeys.ajan());
				// Every argument supplied by the script is discarded under WinJava and replaced
				// with one fixed string argument; the caller's array is not modified.
				args = new DallaRen.Native.JsInstance[] {new Bindings.StringObject(Core2.ResourceKeys.bzuu())};
			}
			else if (visitor.OutLanguage == global::DallaRen.LanguageType.WinCSharp)
			{
				annotation.SetLabel(Core2.ResourceKeys.ajao());
			}
			base.WriteAnnotationBlock(visitor, annotation, args);
		}
		internal static string ParameterName = Core2.ResourceKeys.ajaq();
	}
}
namespace App.Localization
{
	/// <summary>
	/// Typed model with no state of its own.
	/// </summary>
	internal class GroupedAnnotationModel : DataAccess2.ScriptHostBase
	{
		public GroupedAnnotationModel()
		{
		}
	}
}
namespace Containers
{
	/// <summary>
	/// Wrapper pairing a GroupedAnnotationModel with the prototype.
	/// </summary>
	internal class GroupedAnnotationObject : Bindings.ScriptObjectBase
	{
		private App.Localization.GroupedAnnotationModel model;
		internal GroupedAnnotationObject(DallaRen.Native.JsObject prototype) : base(prototype)
		{
			this.Model = new App.Localization.GroupedAnnotationModel();
		}
		internal GroupedAnnotationObject(App.Localization.GroupedAnnotationModel model, global::DallaRen.Native.JsObject prototype) : base(prototype)
		{
			this.Model = model;
		}
		internal virtual App.Localization.GroupedAnnotationModel Model
		{
			get
			{
				return this.model;
			}
			set
			{
				this.model = value;
			}
		}
	}
}
namespace App.Caching
{
	/// <summary>
	/// Constructor whose parameters go through FilterParams, which keeps, drops or rewrites each
	/// named argument according to its name and the output language; under WinCSharp, one of those
	/// names also triggers an extra annotation ahead of the block.
	/// </summary>
	internal class GroupedAnnotationPrototype : Constructors.ConstructorBase
	{
		internal GroupedAnnotationPrototype(global::DallaRen.Native.IGlobal globals) : base(globals)
		{
			this.SetFunctionName(GroupedAnnotationPrototype.GroupedName);
			this.DefineProperty(global::DallaRen.Native.JsFunction.PrototypeKey, globals.ObjectClass.CreateWithConstructor(this), global::DallaRen.Native.PropertyAttributes.ReadOnly | global::DallaRen.Native.PropertyAttributes.DontEnum | global::DallaRen.Native.PropertyAttributes.DontDelete);
		}
		internal override void Initialize(global::DallaRen.Native.IGlobal globals)
		{
			this.GetPrototype();
		}
		internal Containers.GroupedAnnotationObject CreateObject()
		{
			return new Containers.GroupedAnnotationObject(this.GetPrototype());
		}
		internal override DallaRen.Native.JsObject Construct(DallaRen.Native.JsInstance[] args, global::DallaRen.Expressions.MemType[] types, global::DallaRen.Expressions.IZmScriptVisitor visitor)
		{
			return this.CreateObject();
		}
		internal static Containers.GroupedAnnotationObject WrapFromGlobal(global::DallaRen.Native.IGlobal globals, global::App.Localization.GroupedAnnotationModel data)
		{
			return (globals.GetInstance(GroupedAnnotationPrototype.GroupedName) as GroupedAnnotationPrototype).CreateWrapper(data);
		}
		internal Containers.GroupedAnnotationObject CreateWrapper(global::App.Localization.GroupedAnnotationModel data)
		{
			return new Containers.GroupedAnnotationObject(data, this.GetPrototype());
		}
		/// <summary>
		/// Unlike the other name overrides, the WinCSharp branch writes fixed text with no using
		/// entry; WinJava adds a using entry before the base name.
		/// </summary>
		internal override void WriteAnnotationName(global::DallaRen.OutBaseVisitor visitor, global::DallaRen.Expressions.Annotation annotation)
		{
			if (visitor.OutLanguage == global::DallaRen.LanguageType.WinCSharp)
			{
				visitor.CurWriter.WriteString(Core2.ResourceKeys.aikz());
			}
			else if (visitor.OutLanguage == global::DallaRen.LanguageType.WinJava)
			{
				visitor.WriteUsingData(Core2.ResourceKeys.bzvn());
				base.WriteAnnotationName(visitor, annotation);
			}
			else
			{
				base.WriteAnnotationName(visitor, annotation);
			}
		}
		/// <summary>
		/// args must be non-null here because Length is read before anything else. Under WinCSharp
		/// with two or more arguments, FilterParams runs only to set hasMarker and its list is
		/// discarded. If the marker name is found, a separate annotation holding fixed text is
		/// written and ended with a newline before the normal block.
		/// </summary>
		internal override void WriteAnnotationBlock(global::DallaRen.OutBaseVisitor visitor, global::DallaRen.Expressions.Annotation annotation, DallaRen.Native.JsInstance[] args)
		{
			if (visitor.OutLanguage == global::DallaRen.LanguageType.WinCSharp && args.Length > 1)
			{
				bool hasMarker = false;
				// In WinCSharp this pass leaves the items unchanged: the marker branch continues
				// before AssignValue, and the other rewrite happens only under WinJava.
				this.FilterParams(visitor, annotation, args, ref hasMarker);
				if (hasMarker)
				{
					visitor.VisitAnnotationBegin();
					visitor.CurWriter.WriteString(Core2.ResourceKeys.bzvo());
					visitor.VisitAnnotationEnd();
					visitor.CurWriter.WriteLine();
				}
			}
			base.WriteAnnotationBlock(visitor, annotation, args);
		}
		/// <summary>
		/// Every element is cast to StringObject by the foreach, so any other element type throws
		/// InvalidCastException. Items with a null native value are dropped. The name is the whole
		/// string value when there is no '=', and otherwise the trimmed text before the first '='.
		/// Matched names are kept, dropped or rewritten; any other name is dropped. hasMarker is
		/// only ever set to true, never reset.
		/// </summary>
		private System.Collections.Generic.List<DallaRen.Native.JsInstance> FilterParams(global::DallaRen.OutBaseVisitor visitor, global::DallaRen.Expressions.Annotation annotation, DallaRen.Native.JsInstance[] args, ref bool hasMarker)
		{
			System.Collections.Generic.List<DallaRen.Native.JsInstance> result = new List<DallaRen.Native.JsInstance>();
			foreach (Bindings.StringObject item in args)
			{
				if (item.NativeValue() != null)
				{
					string text = item.NativeValue().ToString();
					string name = Core2.ResourceKeys.ahpr();
					if (!text.Contains('='))
					{
						// A bare argument with an empty string value is dropped before any name
						// check.
						if (string.IsNullOrEmpty(item.GetStringValue()))
						{
							continue;
						}
						name = item.GetStringValue();
					}
					else
					{
						text = text.Trim();
						// Only parts[0] and parts[1] are used, so for a=b=c the name is a and the
						// text is b; a leading '=' gives an empty name, which matches none of the
						// branches below.
						string[] parts = text.Split('=');
						name = parts[0].Trim();
						text = parts[1].Trim();
					}
					if (name == Core2.ResourceKeys.aizf())
					{
						// Kept unchanged, with its original text, including any '=' and value.
						result.Add(item);
					}
					else if (name == Core2.ResourceKeys.ajcb() || name == Core2.ResourceKeys.ahqd())
					{
						continue;
					}
					else if (name == Core2.ResourceKeys.ajcc())
					{
						// hasMarker is set before the language check, so WinCSharp still reports
						// the marker even though the item itself is dropped there.
						hasMarker = true;
						if (visitor.OutLanguage != global::DallaRen.LanguageType.WinJava)
						{
							continue;
						}
						visitor.WriteUsingData(Core2.ResourceKeys.bzvp());
						// The item's whole value is replaced by the name plus a fixed suffix, so
						// whatever followed '=' is discarded.
						item.AssignValue(name + Core2.ResourceKeys.bzvq());
						result.Add(item);
					}
					else if (name == Core2.ResourceKeys.bkug())
					{
						if (visitor.OutLanguage == global::DallaRen.LanguageType.WinJava)
						{
							// Rebuilt as name, separator and value with surrounding double quotes
							// removed; outside WinJava this item is silently dropped.
							item.AssignValue(name + Core2.ResourceKeys.ahyg() + text.Trim('\"'));
							result.Add(item);
						}
					}
				}
			}
			return result;
		}
		/// <summary>
		/// args must be non-null. A single argument skips filtering and reaches the base writer as
		/// given, while two or more are replaced by the filtered list. The marker flag is ignored
		/// here because WriteAnnotationBlock handles it.
		/// </summary>
		internal override void WriteParams(global::DallaRen.OutBaseVisitor visitor, global::DallaRen.Expressions.Annotation annotation, DallaRen.Native.JsInstance[] args)
		{
			if (args.Length > 1)
			{
				bool hasMarker = false;
				args = this.FilterParams(visitor, annotation, args, ref hasMarker).ToArray();
			}
			base.WriteParams(visitor, annotation, args);
		}
		/// <summary>
		/// Also used as the WinJava label in ParameterAnnotationPrototype, so changing this key
		/// changes what that label refers to.
		/// </summary>
		internal static string GroupedName = Core2.ResourceKeys.ajan();
	}
}
namespace App.Localization
{
	/// <summary>
	/// Typed model with no state of its own.
	/// </summary>
	internal class OrderedAnnotationModel : DataAccess2.ScriptHostBase
	{
		public OrderedAnnotationModel()
		{
		}
	}
}
namespace Containers
{
	/// <summary>
	/// Wrapper pairing an OrderedAnnotationModel with a prototype, following the same
	/// two-constructor pattern as the other annotation objects.
	/// </summary>
	internal class OrderedAnnotationObject : Bindings.ScriptObjectBase
	{
		private App.Localization.OrderedAnnotationModel model;
		internal OrderedAnnotationObject(DallaRen.Native.JsObject prototype) : base(prototype)
		{
			this.Model = new App.Localization.OrderedAnnotationModel();
		}
		internal OrderedAnnotationObject(App.Localization.OrderedAnnotationModel model, global::DallaRen.Native.JsObject prototype) : base(prototype)
		{
			this.Model = model;
		}
		internal virtual App.Localization.OrderedAnnotationModel Model
		{
			get
			{
				return this.model;
			}
			set
			{
				this.model = value;
			}
		}
	}
}
