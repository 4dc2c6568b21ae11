/*
 * Script constructor for ByteArrayObject. Script construction yields an object with no buffer,
 * while native code wraps an existing byte[] through the static WrapBytes. When emitting for
 * WinCSharp or WinJava, the type name is replaced by a native byte-array type name taken from
 * ResourceKeys.
 */
namespace Constructors
{
	using Bindings;
	using Core2;
	using DallaRen;
	using DallaRen.Expressions;
	using DallaRen.Native;
	
	internal class ByteArrayConstructor2 : JsConstructor
	{
		internal ByteArrayConstructor2(IGlobal g) : base(g)
		{
			SetFunctionName(ResourceKeys.ByteArrayClassName());
			DefineProperty(JsFunction.PrototypeKey, g.ObjectClass.Construct(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
		}
		
		internal override void Initialize(IGlobal g)
		{
			GetPrototype();
		}
		
		internal ByteArrayObject CreateEmpty()
		{
			ByteArrayObject tmp = new ByteArrayObject(GetPrototype());
			// Without this, the object's global stays null, and reading or enumerating its bytes
			// would fail when boxing them.
			tmp.SetGlobal(Global);
			return tmp;
		}
		
		internal ByteArrayObject CreateFromBytes(byte[] value)
		{
			ByteArrayObject tmp = new ByteArrayObject(value, GetPrototype());
			tmp.SetGlobal(Global);
			return tmp;
		}
		
		internal override JsObject Construct(JsInstance[] ps, MemType[] memTypes, IZmScriptVisitor visitor)
		{
			return this.CreateEmpty();
		}
		
		internal static ByteArrayObject WrapBytes(IGlobal g, byte[] arg)
		{
			// Resolves the constructor registered under ClassName. If something of another type is
			// registered there, the cast yields null.
			return (g.GetInstance(ClassName) as ByteArrayConstructor2).CreateFromBytes(arg);
		}
		
		internal override void EmitName(OutBaseVisitor visitor)
		{
			if (visitor.OutLanguage == LanguageType.WinCSharp || visitor.OutLanguage == LanguageType.WinJava)
			{
				visitor.OutPutWriter.WriteString(ResourceKeys.ByteArrayNativeType());
				return;
			}
			base.EmitName(visitor);
		}
		
		internal static string ClassName = ResourceKeys.ByteArrayClassName();
	}
}
