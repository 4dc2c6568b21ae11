/*
 * Script-side object holding a MainService for the engine; the one-argument constructor creates a
 * fresh service, the other wraps one supplied by the caller.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using DallaRen.Native;
namespace App.Wrappers;

internal class MainServiceWrapper : JsObject
{
	private MainService service;

	internal MainServiceWrapper(JsObject prototype)
		: base(prototype)
	{
		SetService(new MainService());
	}

	internal MainServiceWrapper(MainService service, JsObject prototype)
		: base(prototype)
	{
		SetService(service);
	}

	internal virtual MainService GetService()
	{
		return service;
	}

	internal virtual void SetService(MainService value)
	{
		service = value;
	}
}
