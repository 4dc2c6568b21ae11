/*
 * Registers the script-side XmlHelper class. The constructor names the function, then adds two
 * static native functions, one turning an XML string into a wrapped hash and one turning a hash
 * into an XML string, and attaches descriptive notes for documentation. It also sets a prototype
 * object tied to this constructor. Script construction and the static GetXmlHelper both produce
 * XmlHelperObject instances built on that prototype.
 */
using System.Collections.Generic;
using App.Caching;
using Bindings;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;

namespace Constructors
{
	internal class XmlHelperConstructor : JsConstructor
	{
		/// <summary>
		/// Builds the class description shown for this type, using ClassName for both name and
		/// type.
		/// </summary>
		internal override ClassNote GetClassNote()
		{
			ClassNote classNote = new ClassNote
			{
				Name = ClassName,
				Type = ClassName
			};
			classNote.SetTypePackageUtil();
			classNote.Note = Core2.ResourceKeys.XmlHelperClassNote();
			return classNote;
		}

		internal XmlHelperConstructor(IGlobal global)
			: base(global)
		{
			SetFunctionName(ClassName);
			// Both functions are flagged DontEnum, so enumerating the constructor does not list
			// them.
			DefineFunctionProperty(Core2.ResourceKeys.XmlToHashName(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetStringValue), new MemberNote
			{
				Type = Core2.ResourceKeys.HashTypeName(),
				TypePackage = Core2.ResourceKeys.HashTypePackage(),
				Note = Core2.ResourceKeys.XmlToHashMemberNote(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote
					{
						Name = Core2.ResourceKeys.XmlParameterName(),
						Type = Core2.ResourceKeys.StringTypeName(),
						Note = Core2.ResourceKeys.XmlToHashXmlParameter()
					}
				},
				ReturnNote = Core2.ResourceKeys.ToHashReturn()
			}, PropertyAttributes.DontEnum);
			DefineFunctionProperty(Core2.ResourceKeys.HashToXmlName(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(HashToXmlFunction), new MemberNote
			{
				Type = Core2.ResourceKeys.StringTypeName(),
				Note = Core2.ResourceKeys.HashToXmlMemberNote(),
				Parameters = new List<ParameterNote>
				{
					new ParameterNote
					{
						Name = Core2.ResourceKeys.HashParameterName(),
						Type = Core2.ResourceKeys.HashTypeName(),
						TypePackage = Core2.ResourceKeys.HashTypePackage(),
						Note = Core2.ResourceKeys.HashParameterNote()
					}
				},
				ReturnNote = Core2.ResourceKeys.ToStringReturn()
			}, PropertyAttributes.DontEnum);
			// The prototype is read-only, non-enumerable and non-deletable, so scripts cannot
			// replace it.
			DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
		}

		/// <summary>
		/// The first argument must be a HashObject, since the cast throws otherwise. The whole
		/// generated XML text is lowercased, tag names and values alike.
		/// </summary>
		internal JsInstance HashToXmlFunction(JsDictionaryObject thisObject, JsInstance[] arguments)
		{
			string text = XmlHelper.HashToXml(((HashObject)arguments[0]).GetHash());
			return Global.StringClass.CreateString(text.ToLower());
		}

		internal override void Initialize(IGlobal global)
		{
			GetPrototype();
		}

		/// <summary>
		/// Backs the XML-to-hash function: it parses the first argument's string form and returns
		/// the hash wrapped for script use.
		/// </summary>
		internal JsInstance GetStringValue(JsDictionaryObject thisObject, JsInstance[] arguments)
		{
			ZmHash zmHash = XmlHelper.XmlToHash(arguments[0].ToString());
			return App.Caching.HashScriptClass.WrapHash(Global, zmHash);
		}

		internal XmlHelperObject CreateXmlHelperObject()
		{
			return new XmlHelperObject(GetPrototype());
		}

		internal XmlHelperObject WrapXmlHelper(XmlHelper helper)
		{
			return new XmlHelperObject(helper, GetPrototype());
		}

		/// <summary>
		/// Parameters and generic arguments are ignored, so every construction yields an object
		/// with a new XmlHelper.
		/// </summary>
		internal override JsObject Construct(JsInstance[] parameters, MemType[] genericArguments, IZmScriptVisitor visitor)
		{
			return CreateXmlHelperObject();
		}

		/// <summary>
		/// Needs this constructor registered in the global under ClassName; otherwise the as-cast
		/// yields null and the call throws.
		/// </summary>
		internal static XmlHelperObject GetXmlHelper(IGlobal global, XmlHelper helper)
		{
			return (global.GetInstance(ClassName) as XmlHelperConstructor).WrapXmlHelper(helper);
		}

		/// <summary>
		/// Read once from resources when the class is first used, and shared as the registration
		/// key, function name and note name.
		/// </summary>
		internal static string ClassName = Core2.ResourceKeys.XmlHelperClassName();
	}
}
