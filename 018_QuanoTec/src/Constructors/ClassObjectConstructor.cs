/*
 * Script constructor for model objects: it registers a class name and description, builds a
 * prototype that carries a hidden data accessor and native methods with parameter notes, and
 * creates MainModelObject wrappers when a script constructs an instance or when native code wraps
 * an existing MainModel. Most native methods resolve their receiver to a MainModelObject through
 * GetWrapper, and the hash-based ones pass a HashObject argument's hash to the model or the
 * wrapper. LinkObjects hands one object's hash output to another by calling two of these methods
 * by name through the source's script visitor, which Construct supplies, and otherwise falls back
 * to CopyTo.
 */
using System.Collections.Generic;
using App.Caching;
using App.Wrappers;
using Bindings;
using com.jalvanix.ixritec.appcom.common.framework;
using Core2;
using DataAccess;
using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;
namespace Constructors;

internal class ClassObjectConstructor : JsConstructor
{
	/// <summary>
	/// Also the lookup key in GetWrapperForModel and the parameter type of the linking method, so
	/// it must match the name under which the global holds this constructor.
	/// </summary>
	internal static string ClassName = ResourceKeys.bqyl();

	internal override ClassNote GetClassNote()
	{
		ClassNote classNote = new ClassNote
		{
			Name = ClassName,
			Type = ClassName
		};
		classNote.SetTypePackageFramework();
		classNote.Note = ResourceKeys.bymx();
		return classNote;
	}

	internal ClassObjectConstructor(IGlobal global)
		: base(global)
	{
		SetFunctionName(ClassName);
		// The prototype is a fresh object whose constructor is this function; it is read-only,
		// hidden from enumeration and undeletable, and Initialize later hangs the script members
		// on it.
		DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
	}

	internal override void Initialize(IGlobal global)
	{
		JsObject jsObject = GetPrototype();
		JsObject jsObject2 = jsObject;
		// Accessor backed by GetTestExtData and SetTestExtData; like every member defined below it
		// is non-enumerable, so none of these members show up when scripts enumerate an instance.
		TypedAccessorDescriptor<JsDictionaryObject> descriptor = new TypedAccessorDescriptor<JsDictionaryObject>(global, jsObject, ResourceKeys.bopw(), GetTestExtData, SetTestExtData);
		descriptor.SetEnumerable(false);
		jsObject2.DefineOwnProperty(descriptor);
		jsObject.DefineNamedProperty(ResourceKeys.bkub(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(FormHashData), PropertyAttributes.DontEnum);
		jsObject.DefineNamedProperty(ResourceKeys.bktz(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ToHashData), PropertyAttributes.DontEnum);
		jsObject.DefineNamedProperty(ResourceKeys.ajat(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(LoadFromDb), new MemberNote
		{
			Type = ResourceKeys.ahxr(),
			Note = ResourceKeys.bymy(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = ResourceKeys.ajay(),
					Type = ResourceKeys.ajbc(),
					Note = ResourceKeys.bymz()
				}
			}
		}, PropertyAttributes.DontEnum);
		jsObject.DefineNamedProperty(ResourceKeys.ajau(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SaveToDb), new MemberNote
		{
			Type = ResourceKeys.ahxr(),
			Note = ResourceKeys.byna(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = ResourceKeys.ajay(),
					Type = ResourceKeys.ajbc(),
					Note = ResourceKeys.bymz()
				}
			}
		}, PropertyAttributes.DontEnum);
		jsObject.DefineNamedProperty(ResourceKeys.ajar(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ApplyDbKey), new MemberNote
		{
			Type = ResourceKeys.ahxr(),
			Note = ResourceKeys.bynb(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = ResourceKeys.ajay(),
					Type = ResourceKeys.ajbc(),
					Note = ResourceKeys.bync()
				}
			}
		}, PropertyAttributes.DontEnum);
		// This key and the one used for ApplyDbKey are the names LinkObjects looks up through the
		// visitor, so renaming either one changes what linking calls.
		jsObject.DefineNamedProperty(ResourceKeys.ajas(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ToJsonData), new MemberNote
		{
			Type = ResourceKeys.ahxr(),
			Note = ResourceKeys.bynd(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = ResourceKeys.ajay(),
					Type = ResourceKeys.ajbc(),
					Note = ResourceKeys.bync()
				}
			}
		}, PropertyAttributes.DontEnum);
		jsObject.DefineNamedProperty(ResourceKeys.byne(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(LinkObjects), new MemberNote
		{
			Type = ResourceKeys.ahxr(),
			Note = ResourceKeys.bynf(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = ResourceKeys.byng(),
					Type = ResourceKeys.bqyl(),
					Note = ResourceKeys.bynh()
				}
			}
		}, PropertyAttributes.DontEnum);
		jsObject.DefineNamedProperty(ResourceKeys.blox(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetInstanceByName), new MemberNote
		{
			Type = ResourceKeys.ahxr(),
			Note = ResourceKeys.bykg(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = ResourceKeys.aknj(),
					Type = ResourceKeys.aipx(),
					Note = ResourceKeys.avje()
				},
				new ParameterNote
				{
					Name = ResourceKeys.akni(),
					Type = ResourceKeys.ajaf(),
					Note = ResourceKeys.byiv()
				}
			}
		}, PropertyAttributes.DontEnum);
		jsObject.DefineNamedProperty(ResourceKeys.bupi(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetInstanceByName), new MemberNote
		{
			Type = ResourceKeys.ajaf(),
			Note = ResourceKeys.bykh(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = ResourceKeys.aknj(),
					Type = ResourceKeys.aipx(),
					Note = ResourceKeys.avje()
				}
			},
			ReturnNote = ResourceKeys.byki()
		}, PropertyAttributes.DontEnum);
		jsObject.DefineNamedProperty(ResourceKeys.blov(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetStringValue), new MemberNote
		{
			Type = ResourceKeys.aksv(),
			Note = ResourceKeys.bykj(),
			Parameters = new List<ParameterNote>
			{
				new ParameterNote
				{
					Name = ResourceKeys.aknj(),
					Type = ResourceKeys.aipx(),
					Note = ResourceKeys.avje()
				}
			},
			ReturnNote = ResourceKeys.bykk()
		}, PropertyAttributes.DontEnum);
	}

	/// <summary>
	/// Tries the value itself, then a ClassObject's fallback object, then a ClassConstructor's
	/// ParentObject, and returns null if none is a MainModelObject; the callers below dereference
	/// the result, so their dict must resolve.
	/// </summary>
	public static MainModelObject GetWrapper(JsInstance instance)
	{
		MainModelObject modelObject = instance as MainModelObject;
		if (modelObject == null && instance is ClassObject)
		{
			modelObject = (instance as ClassObject).GetFallbackObject() as MainModelObject;
		}
		if (modelObject == null && instance is ClassConstructor)
		{
			ClassConstructor classConstructor = instance as ClassConstructor;
			if (classConstructor != null)
			{
				modelObject = classConstructor.ParentObject as MainModelObject;
			}
		}
		return modelObject;
	}

	/// <summary>
	/// Returns undefined when dict is not a ClassObject; args[0] is read in either case, so one
	/// argument is required.
	/// </summary>
	internal virtual JsInstance GetInstanceByName(JsDictionaryObject dict, JsInstance[] args)
	{
		ClassObject classObject = dict as ClassObject;
		string name = args[0].ToStringValue();
		if (classObject != null)
		{
			return classObject.GetInstance(name);
		}
		return JsUndefined.Instance;
	}

	/// <summary>
	/// Returns a script boolean telling whether the ClassObject has a property named args[0], and
	/// false when dict is not a ClassObject.
	/// </summary>
	internal virtual JsInstance GetStringValue(JsDictionaryObject dict, JsInstance[] args)
	{
		ClassObject classObject = dict as ClassObject;
		string name = args[0].ToStringValue();
		bool found = false;
		if (classObject != null)
		{
			found = classObject.HasProperty(name);
		}
		return Global.BooleanClass.CreateBoolean(found);
	}

	internal virtual JsInstance SetInstanceByName(JsDictionaryObject dict, JsInstance[] args)
	{
		ClassObject classObject = dict as ClassObject;
		string name = args[0].ToStringValue();
		if (classObject != null)
		{
			classObject.SetInstance(name, args[1]);
		}
		// Returns the constructor, not dict, as do the other methods here that return this.
		return this;
	}

	internal virtual JsInstance LoadFromDb(JsDictionaryObject dict, JsInstance[] args)
	{
		MainModelObject modelObject = GetWrapper(dict);
		HashObject hashObject = args[0] as HashObject;
		// args[0] must be a HashObject whose hash goes to the model's fromDb; SaveToDb,
		// FormHashData and ToHashData follow the same pattern with toDb, FormHash and ToHash.
		modelObject.GetModel().fromDb(hashObject.GetHash());
		return this;
	}

	internal virtual JsInstance SaveToDb(JsDictionaryObject dict, JsInstance[] args)
	{
		MainModelObject modelObject = GetWrapper(dict);
		HashObject hashObject = args[0] as HashObject;
		modelObject.GetModel().toDb(hashObject.GetHash());
		return this;
	}

	internal virtual JsInstance ApplyDbKey(JsDictionaryObject dict, JsInstance[] args)
	{
		MainModelObject modelObject = GetWrapper(dict);
		// Unlike the db methods, this hands the hash to the wrapper's FromJsonData rather than to
		// the model.
		modelObject.FromJsonData((args[0] as HashObject).GetHash());
		return this;
	}

	internal virtual JsInstance LinkObjects(JsDictionaryObject dict, JsInstance[] args)
	{
		MainModelObject source = GetWrapper(dict);
		MainModelObject target = GetWrapper(args[0]);
		ClassObject classObject = dict as ClassObject;
		ClassObject classObject2 = args[0] as ClassObject;
		// When both ends are ClassObjects, a fresh hash is filled by calling the member registered
		// under ResourceKeys.ajas on the source and then passed to the member under
		// ResourceKeys.ajar on the target, both run through the source's visitor; otherwise
		// source.CopyTo(target) is used.
		if (classObject != null && classObject2 != null)
		{
			HashObject hashObject = App.Caching.HashScriptClass.WrapHash(Global, new ZmHash());
			InvokeMethod(source, classObject, new JsInstance[1] { hashObject }, ResourceKeys.ajas());
			InvokeMethod(source, classObject2, new JsInstance[1] { hashObject }, ResourceKeys.ajar());
		}
		else
		{
			source.CopyTo(target);
		}
		return this;
	}

	/// <summary>
	/// Result is set to target before visiting, so the PropertyExpression reads the named member
	/// from target; the function left in Result then runs with target as this, and the call's
	/// outcome is read back from Result. The model's visitor must be an ExecutionVisitor set
	/// beforehand, as Construct does.
	/// </summary>
	private JsInstance InvokeMethod(MainModelObject modelObject, ClassObject target, JsInstance[] args, string methodName)
	{
		PropertyExpression node = new PropertyExpression(methodName);
		modelObject.GetVisitor().Result = target;
		ExecutionVisitor executionVisitor = modelObject.GetVisitor() as ExecutionVisitor;
		executionVisitor.Visit(node);
		executionVisitor.ExecuteFunctionAndReturnResult(executionVisitor.Result as JsFunction, target, args);
		return executionVisitor.Result;
	}

	internal virtual JsInstance ToJsonData(JsDictionaryObject dict, JsInstance[] args)
	{
		MainModelObject modelObject = GetWrapper(dict);
		modelObject.toJsonData((args[0] as HashObject).GetHash());
		return this;
	}

	internal virtual JsInstance FormHashData(JsDictionaryObject dict, JsInstance[] args)
	{
		MainModelObject modelObject = GetWrapper(dict);
		HashObject hashObject = args[0] as HashObject;
		modelObject.GetModel().FormHash(hashObject.GetHash());
		return this;
	}

	internal virtual JsInstance ToHashData(JsDictionaryObject dict, JsInstance[] args)
	{
		MainModelObject modelObject = GetWrapper(dict);
		HashObject hashObject = args[0] as HashObject;
		modelObject.GetModel().ToHash(hashObject.GetHash());
		return this;
	}

	internal MainModelObject CreateWrapper()
	{
		return new MainModelObject(GetPrototype());
	}

	internal override JsObject Construct(JsInstance[] args, MemType[] types, IZmScriptVisitor visitor)
	{
		// args and types are ignored; the visitor stored here is the one InvokeMethod later uses,
		// and wrappers built by CreateWrapper(model) get none from this class.
		MainModelObject modelObject = CreateWrapper();
		modelObject.SetVisitor(visitor);
		return modelObject;
	}

	internal static MainModelObject GetWrapperForModel(IGlobal global, MainModel model)
	{
		// Finds this constructor in the global by ClassName, so it must already be registered
		// there.
		return (global.GetInstance(ClassName) as ClassObjectConstructor).CreateWrapper(model);
	}

	internal MainModelObject CreateWrapper(MainModel model)
	{
		return new MainModelObject(model, GetPrototype());
	}

	private JsInstance GetTestExtData(JsDictionaryObject dict)
	{
		// Each read wraps the model's current TestExtData hash in a new HashObject; the setter
		// below stores the unwrapped hash from a HashObject argument.
		return App.Caching.HashScriptClass.WrapHash(Global, GetWrapper(dict).GetModel().TestExtData);
	}

	private JsInstance SetTestExtData(JsDictionaryObject dict, JsInstance[] args)
	{
		GetWrapper(dict).GetModel().TestExtData = (args[0] as HashObject).GetHash();
		return this;
	}
}
