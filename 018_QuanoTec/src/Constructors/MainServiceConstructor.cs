/*
 * Script constructor for MainServiceWrapper: it names itself by ServiceName, gives itself a
 * read-only, undeletable prototype, and builds wrappers around a new MainService when a script
 * constructs one or around an existing service through WrapService.
 */
using App.Wrappers;
using com.jalvanix.ixritec.appcom.common.framework;
using Core2;
using DallaRen.Expressions;
using DallaRen.Native;
namespace Constructors;

internal class MainServiceConstructor : JsConstructor
{
	internal static string ServiceName = ResourceKeys.byni();

	internal MainServiceConstructor(IGlobal global)
		: base(global)
	{
		SetFunctionName(ServiceName);
		DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
	}

	internal override void Initialize(IGlobal global)
	{
		// The prototype is fetched but nothing is defined on it.
		GetPrototype();
	}

	internal MainServiceWrapper CreateServiceWrapper()
	{
		return new MainServiceWrapper(GetPrototype());
	}

	internal override JsObject Construct(JsInstance[] args, MemType[] types, IZmScriptVisitor visitor)
	{
		return CreateServiceWrapper();
	}

	internal static MainServiceWrapper WrapService(IGlobal global, MainService service)
	{
		// Requires this constructor to be registered in the global under ServiceName.
		return (global.GetInstance(ServiceName) as MainServiceConstructor).CreateWrapper(service);
	}

	internal MainServiceWrapper CreateWrapper(MainService service)
	{
		return new MainServiceWrapper(service, GetPrototype());
	}
}
