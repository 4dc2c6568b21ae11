/*
 * Script constructor for ActiveRequestObject. Construct ignores its arguments and returns an
 * object on the shared prototype, with a fresh RequestHandler. Initialize adds one hidden
 * prototype method, which takes a wrapped request from the first argument and hands it to the
 * target object's handler.
 */
namespace Constructors
{
	using Bindings;
	using Core2;
	using System;
	using DallaRen.Expressions;
	using DallaRen.Native;
	
	internal class ActiveRequestConstructor : JsConstructor
	{
		internal ActiveRequestConstructor(IGlobal g) : base(g)
		{
			SetFunctionName(ClassName);
			DefineProperty(JsFunction.PrototypeKey, g.ObjectClass.Construct(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
		}
		
		internal override void Initialize(IGlobal g)
		{
			GetPrototype().DefineNamedProperty(ResourceKeys.SetRequestKey(), g.FunctionClass.CreateFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(this.CopyRequest)), PropertyAttributes.DontEnum);
		}
		
		internal virtual JsInstance CopyRequest(JsDictionaryObject thisObj, JsInstance[] ps)
		{
			ActiveRequestObject target = thisObj as ActiveRequestObject;
			// thisObj must be an ActiveRequestObject and ps[0] must carry a RequestWrapper. A null
			// from either as cast throws on the member access. The call returns the constructor,
			// not the target.
			target.SetRequest((ps[0].NativeValue() as RequestWrapper).Request);
			return this;
		}
		
		internal ActiveRequestObject CreateObject()
		{
			return new ActiveRequestObject(GetPrototype());
		}
		
		internal override JsObject Construct(JsInstance[] ps, MemType[] memTypes, IZmScriptVisitor visitor)
		{
			return this.CreateObject();
		}
		
		/// <summary>
		/// This name is also passed to SetFunctionName in the constructor.
		/// </summary>
		internal static string ClassName = ResourceKeys.ActiveRequestClassName();
	}
}
