/*
 * Exposes an address-book connector to scripts as a constructor whose shared prototype carries
 * nine non-enumerable string accessors and seven native functions. The constructor creates the
 * prototype, and Initialize then fills it; every instance made by Construct, CreateConnector or
 * CreateWrapper is built on that one prototype. Each accessor reads or writes one string property
 * of the IAddressBookConnector returned by the instance's GetAddressBookConnector(), so scripts
 * act on the host object directly. Host code goes through CreateFor, which finds the registered
 * constructor by ClassName and wraps a given connector. Construct builds an instance without one
 * and attaches only the visitor and mem types.
 */
namespace Constructors
{
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using DallaRen.Native;
	using DallaRen.Expressions;
	using System.Collections.Generic;
	using com.jalvanix.ixritec.appcom.common.framework;
	using QuanoTec.Sys.Formula;
	using App.Wrappers;
	using DataAccess;
	using ResourceKeys = Core2.ResourceKeys;

	internal class ConnectorConstructor : JsConstructor
	{
		/// <summary>
		/// Taken from a resource key and used as both Name and Type in the class note, and as the
		/// lookup key in CreateFor.
		/// </summary>
		internal static string ClassName = ResourceKeys.bkrw();

		/// <summary>
		/// Returns a fresh note on each call, with Name and Type both set to ClassName and the note
		/// text taken from a resource key.
		/// </summary>
		internal override ClassNote GetClassNote()
		{
			ClassNote c = new ClassNote()
			{
				Name = ClassName,
				Type = ClassName
			};
			c.SetTypePackageFramework();
			c.Note = ResourceKeys.byij();
			return c;
		}

		internal ConnectorConstructor(IGlobal c) : base(c)
		{
			// The function name comes from the same resource key as ClassName.
			SetFunctionName(ResourceKeys.bkrw());
			// The prototype is read-only, hidden from enumeration and undeletable. Every instance
			// built by CreateConnector or CreateWrapper is created on it.
			DefineProperty(JsFunction.PrototypeKey, c.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
		}

		/// <summary>
		/// Works on the prototype created in the constructor. The locals obj, obj1, jsObject and
		/// the rest are all aliases of c1, so every definition lands on that same prototype object.
		/// </summary>
		internal override void Initialize(IGlobal c)
		{
			JsObject c1 = GetPrototype();
			JsObject obj = c1;
			// Each of the nine accessors follows the same three steps: build a descriptor typed to
			// AddressBookJsObject that pairs a getter and setter from below, make it
			// non-enumerable, and define it on the prototype. Because of the type parameter, the
			// getter and setter receive the instance as AddressBookJsObject.
			TypedAccessorDescriptor<AddressBookJsObject> clientIdDescriptor = new TypedAccessorDescriptor<AddressBookJsObject>(c, c1, ResourceKeys.bmvl(), GetClientId, SetClientId);
			clientIdDescriptor.SetEnumerable(false);
			obj.DefineOwnProperty(clientIdDescriptor);
			JsObject obj1 = c1;
			TypedAccessorDescriptor<AddressBookJsObject> clientSecretDescriptor = new TypedAccessorDescriptor<AddressBookJsObject>(c, c1, ResourceKeys.bmvn(), GetClientSecret, SetClientSecret);
			clientSecretDescriptor.SetEnumerable(false);
			obj1.DefineOwnProperty(clientSecretDescriptor);
			JsObject jsObject = c1;
			TypedAccessorDescriptor<AddressBookJsObject> corpIdDescriptor = new TypedAccessorDescriptor<AddressBookJsObject>(c, c1, ResourceKeys.byik(), GetCorpId, SetCorpId);
			corpIdDescriptor.SetEnumerable(false);
			jsObject.DefineOwnProperty(corpIdDescriptor);
			JsObject obj2 = c1;
			TypedAccessorDescriptor<AddressBookJsObject> redirectUriDescriptor = new TypedAccessorDescriptor<AddressBookJsObject>(c, c1, ResourceKeys.bmvr(), GetRedirectUri, SetRedirectUri);
			redirectUriDescriptor.SetEnumerable(false);
			obj2.DefineOwnProperty(redirectUriDescriptor);
			JsObject jsObject1 = c1;
			TypedAccessorDescriptor<AddressBookJsObject> verificationTokenDescriptor = new TypedAccessorDescriptor<AddressBookJsObject>(c, c1, ResourceKeys.byil(), GetVerificationToken, SetVerificationToken);
			verificationTokenDescriptor.SetEnumerable(false);
			jsObject1.DefineOwnProperty(verificationTokenDescriptor);
			JsObject obj3 = c1;
			TypedAccessorDescriptor<AddressBookJsObject> encryptKeyDescriptor = new TypedAccessorDescriptor<AddressBookJsObject>(c, c1, ResourceKeys.byim(), GetEncryptKey, SetEncryptKey);
			encryptKeyDescriptor.SetEnumerable(false);
			obj3.DefineOwnProperty(encryptKeyDescriptor);
			JsObject obj4 = c1;
			TypedAccessorDescriptor<AddressBookJsObject> addressBookSecretDescriptor = new TypedAccessorDescriptor<AddressBookJsObject>(c, c1, ResourceKeys.byin(), GetAddressBookSecret, SetAddressBookSecret);
			addressBookSecretDescriptor.SetEnumerable(false);
			obj4.DefineOwnProperty(addressBookSecretDescriptor);
			JsObject jsObject2 = c1;
			TypedAccessorDescriptor<AddressBookJsObject> connectorNameDescriptor = new TypedAccessorDescriptor<AddressBookJsObject>(c, c1, ResourceKeys.bxpu(), GetConnectorName, SetConnectorName);
			connectorNameDescriptor.SetEnumerable(false);
			jsObject2.DefineOwnProperty(connectorNameDescriptor);
			JsObject obj5 = c1;
			TypedAccessorDescriptor<AddressBookJsObject> subKeyDescriptor = new TypedAccessorDescriptor<AddressBookJsObject>(c, c1, ResourceKeys.bxpt(), GetSubKey, SetSubKey);
			subKeyDescriptor.SetEnumerable(false);
			obj5.DefineOwnProperty(subKeyDescriptor);
			// The native functions below are defined with DontEnum and carry a MemberNote
			// describing their type, parameters and return value. The notes are only metadata:
			// this one documents one parameter, but ReturnThisForAddressBookSecret reads no
			// arguments.
			c1.DefineNamedProperty(ResourceKeys.byio(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ReturnThisForAddressBookSecret), new MemberNote()
			{
				Type = ResourceKeys.aksv(),
				Note = ResourceKeys.byip(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = ResourceKeys.apys(),
						Type = ResourceKeys.ajss(),
						Note = ResourceKeys.bkxa()
					}
				},
				ReturnNote = ResourceKeys.bxgx()
			}, PropertyAttributes.DontEnum);
			c1.DefineNamedProperty(ResourceKeys.byiq(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ReturnThisForConnectorName), new MemberNote()
			{
				Type = ResourceKeys.aksv(),
				Note = ResourceKeys.byir(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = ResourceKeys.ajwg(),
						Type = ResourceKeys.awut(),
						Note = ResourceKeys.aljg()
					}
				},
				ReturnNote = ResourceKeys.bxgx()
			}, PropertyAttributes.DontEnum);
			// The note documents two parameters, yet GetNewCollection ignores args and returns a
			// new empty list.
			c1.DefineNamedProperty(ResourceKeys.byis(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetNewCollection), new MemberNote()
			{
				Type = ResourceKeys.byit(),
				TypePackage = ResourceKeys.ajcs(),
				Note = ResourceKeys.byiu(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = ResourceKeys.bkzg(),
						Type = ResourceKeys.aipx(),
						Note = ResourceKeys.avje()
					},
					new ParameterNote()
					{
						Name = ResourceKeys.akni(),
						Type = ResourceKeys.awut(),
						Note = ResourceKeys.byiv()
					}
				},
				ReturnNote = ResourceKeys.byiw()
			}, PropertyAttributes.DontEnum);
			// Has the same list-creating behavior as the previous function, but is documented with
			// an empty parameter list.
			c1.DefineNamedProperty(ResourceKeys.byix(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetNewList), new MemberNote()
			{
				Type = ResourceKeys.byit(),
				TypePackage = ResourceKeys.ajcs(),
				Note = ResourceKeys.byiy(),
				Parameters = new List<ParameterNote>(),
				ReturnNote = ResourceKeys.byiw()
			}, PropertyAttributes.DontEnum);
			// Documented with two list parameters and no return note. The bound method reads
			// neither argument and returns the constructor.
			c1.DefineNamedProperty(ResourceKeys.byiz(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ClearListThenReturnThis), new MemberNote()
			{
				Type = ResourceKeys.ahxr(),
				Note = ResourceKeys.byja(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = ResourceKeys.byjb(),
						Type = ResourceKeys.byit(),
						TypePackage = ResourceKeys.ajcs(),
						Note = ResourceKeys.byjc()
					},
					new ParameterNote()
					{
						Name = ResourceKeys.byjd(),
						Type = ResourceKeys.byit(),
						TypePackage = ResourceKeys.ajcs(),
						Note = ResourceKeys.byje()
					}
				}
			}, PropertyAttributes.DontEnum);
			// This function and the next return the same resource string, whatever arguments are
			// passed.
			c1.DefineNamedProperty(ResourceKeys.byjf(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetEmptyText), new MemberNote()
			{
				Type = ResourceKeys.aipx(),
				Note = ResourceKeys.bjab(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = ResourceKeys.bjac(),
						Type = ResourceKeys.aipx(),
						Note = ResourceKeys.bjad()
					},
					new ParameterNote()
					{
						Name = ResourceKeys.aknj(),
						Type = ResourceKeys.aipx(),
						Note = ResourceKeys.bjae()
					}
				},
				ReturnNote = ResourceKeys.bjaf()
			}, PropertyAttributes.DontEnum);
			c1.DefineNamedProperty(ResourceKeys.byjg(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetStringValue), new MemberNote()
			{
				Type = ResourceKeys.aipx(),
				Note = ResourceKeys.bjam(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = ResourceKeys.bjai(),
						Type = ResourceKeys.aipx(),
						Note = ResourceKeys.bjaj()
					}
				},
				ReturnNote = ResourceKeys.bjak()
			}, PropertyAttributes.DontEnum);
			// Shares the parameter notes of the collection function above, but the bound
			// ReturnThis returns the constructor object.
			c1.DefineNamedProperty(ResourceKeys.byjh(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(ReturnThis), new MemberNote()
			{
				Type = ResourceKeys.ahxr(),
				TypePackage = ResourceKeys.ajcs(),
				Note = ResourceKeys.byji(),
				Parameters = new List<ParameterNote>()
				{
					new ParameterNote()
					{
						Name = ResourceKeys.bkzg(),
						Type = ResourceKeys.aipx(),
						Note = ResourceKeys.avje()
					},
					new ParameterNote()
					{
						Name = ResourceKeys.akni(),
						Type = ResourceKeys.awut(),
						Note = ResourceKeys.byiv()
					}
				}
			}, PropertyAttributes.DontEnum);
		}

		/// <summary>
		/// Returns this constructor object, not target, and ignores both arguments. The other
		/// ReturnThis methods and every setter below return the same object.
		/// </summary>
		internal virtual JsInstance ReturnThis(JsDictionaryObject target, JsInstance[] args)
		{
			return this;
		}

		/// <summary>
		/// Ignores target and args. The result is a new script string built from resource key ahpr,
		/// the same as GetEmptyText.
		/// </summary>
		internal virtual JsInstance GetStringValue(JsDictionaryObject target, JsInstance[] args)
		{
			return Global.StringClass.CreateString(ResourceKeys.ahpr());
		}

		internal virtual JsInstance GetEmptyText(JsDictionaryObject target, JsInstance[] args)
		{
			return Global.StringClass.CreateString(ResourceKeys.ahpr());
		}

		/// <summary>
		/// Reads neither target nor args, and its result is always the constructor object.
		/// </summary>
		internal virtual JsInstance ClearListThenReturnThis(JsDictionaryObject target, JsInstance[] args)
		{
			ZmModelList<object> zmModelLists = new ZmModelList<object>();
			return this;
		}

		internal virtual JsInstance GetNewList(JsDictionaryObject target, JsInstance[] args)
		{
			// Each call wraps a brand-new empty ZmModelList, so two calls never return the same
			// list. GetNewCollection below behaves the same way.
			return Annotations.ModelListConstructor.CreateListInstance(Global, new ZmModelList<object>());
		}

		internal virtual JsInstance GetNewCollection(JsDictionaryObject target, JsInstance[] args)
		{
			return Annotations.ModelListConstructor.CreateListInstance(Global, new ZmModelList<object>());
		}

		internal virtual JsInstance ReturnThisForAddressBookSecret(JsDictionaryObject target, JsInstance[] args)
		{
			return this;
		}

		internal virtual JsInstance ReturnThisForConnectorName(JsDictionaryObject target, JsInstance[] args)
		{
			return this;
		}

		/// <summary>
		/// Builds an instance on the shared prototype without passing a connector.
		/// CreateWrapper below is the method that binds a given one.
		/// </summary>
		internal AddressBookJsObject CreateConnector()
		{
			return new AddressBookJsObject(GetPrototype());
		}

		/// <summary>
		/// Binds the given connector to a new instance on the shared prototype. CreateFor is the
		/// static entry that reaches this method through the registered constructor.
		/// </summary>
		internal AddressBookJsObject CreateWrapper(IAddressBookConnector c)
		{
			return new AddressBookJsObject(c, GetPrototype());
		}

		/// <summary>
		/// Used for script construction. The arguments in c are never read, and the instance gets
		/// no connector. After creation, only the visitor i and the mem types e are attached.
		/// </summary>
		internal override JsObject Construct(JsInstance[] c, MemType[] e, IZmScriptVisitor i)
		{
			AddressBookJsObject addressBook = CreateConnector();
			addressBook.SetScriptVisitor(i);
			addressBook.SetMemTypes(e);
			return addressBook;
		}

		/// <summary>
		/// Looks up the instance registered under ClassName in the global. The as-cast yields null
		/// if that entry is not a ConnectorConstructor, and calling CreateWrapper on null then
		/// throws NullReferenceException.
		/// </summary>
		internal static AddressBookJsObject CreateFor(IGlobal c, IAddressBookConnector e)
		{
			return (c.GetInstance(ClassName) as ConnectorConstructor).CreateWrapper(e);
		}

		/// <summary>
		/// Reads the connector's current ClientId on each access and wraps it as a new script
		/// string. Nothing is cached, so a host-side change shows up on the next read. Every getter
		/// below works the same way.
		/// </summary>
		private JsInstance GetClientId(AddressBookJsObject c)
		{
			return Global.StringClass.CreateString(c.GetAddressBookConnector().ClientId);
		}

		/// <summary>
		/// Stores the first argument, passed through ToStringValue(), directly on the connector. Extra
		/// arguments are ignored. The same pattern holds for every setter below.
		/// </summary>
		private JsInstance SetClientId(AddressBookJsObject c, JsInstance[] e)
		{
			// If e is empty, e[0] throws IndexOutOfRangeException. The return value is the
			// constructor, not the instance c.
			c.GetAddressBookConnector().ClientId = e[0].ToStringValue();
			return this;
		}

		private JsInstance GetClientSecret(AddressBookJsObject c)
		{
			return Global.StringClass.CreateString(c.GetAddressBookConnector().ClientSecret);
		}

		private JsInstance SetClientSecret(AddressBookJsObject c, JsInstance[] e)
		{
			c.GetAddressBookConnector().ClientSecret = e[0].ToStringValue();
			return this;
		}

		private JsInstance GetCorpId(AddressBookJsObject c)
		{
			return Global.StringClass.CreateString(c.GetAddressBookConnector().CorpId);
		}

		private JsInstance SetCorpId(AddressBookJsObject c, JsInstance[] e)
		{
			c.GetAddressBookConnector().CorpId = e[0].ToStringValue();
			return this;
		}

		private JsInstance GetRedirectUri(AddressBookJsObject c)
		{
			// Like every getter here, it reads through GetAddressBookConnector() at call time
			// rather than holding a copy on the wrapper.
			return Global.StringClass.CreateString(c.GetAddressBookConnector().RedirectUri);
		}

		private JsInstance SetRedirectUri(AddressBookJsObject c, JsInstance[] e)
		{
			c.GetAddressBookConnector().RedirectUri = e[0].ToStringValue();
			return this;
		}

		private JsInstance GetVerificationToken(AddressBookJsObject c)
		{
			return Global.StringClass.CreateString(c.GetAddressBookConnector().VerificationToken);
		}

		private JsInstance SetVerificationToken(AddressBookJsObject c, JsInstance[] e)
		{
			c.GetAddressBookConnector().VerificationToken = e[0].ToStringValue();
			return this;
		}

		private JsInstance GetEncryptKey(AddressBookJsObject c)
		{
			return Global.StringClass.CreateString(c.GetAddressBookConnector().EncryptKey);
		}

		private JsInstance SetEncryptKey(AddressBookJsObject c, JsInstance[] e)
		{
			// Applies no check or transformation beyond ToStringValue(), so whatever string form
			// the argument yields is stored as the EncryptKey.
			c.GetAddressBookConnector().EncryptKey = e[0].ToStringValue();
			return this;
		}

		private JsInstance GetAddressBookSecret(AddressBookJsObject c)
		{
			return Global.StringClass.CreateString(c.GetAddressBookConnector().AddressBookSecret);
		}

		private JsInstance SetAddressBookSecret(AddressBookJsObject c, JsInstance[] e)
		{
			// Replaces the whole AddressBookSecret value in one assignment; nothing is merged with
			// the previous value.
			c.GetAddressBookConnector().AddressBookSecret = e[0].ToStringValue();
			return this;
		}

		private JsInstance GetConnectorName(AddressBookJsObject c)
		{
			return Global.StringClass.CreateString(c.GetAddressBookConnector().ConnectorName);
		}

		private JsInstance SetConnectorName(AddressBookJsObject c, JsInstance[] e)
		{
			c.GetAddressBookConnector().ConnectorName = e[0].ToStringValue();
			return this;
		}

		private JsInstance GetSubKey(AddressBookJsObject c)
		{
			// This getter has the same form as the eight above and wraps SubKey as a new script
			// string.
			return Global.StringClass.CreateString(c.GetAddressBookConnector().SubKey);
		}

		private JsInstance SetSubKey(AddressBookJsObject c, JsInstance[] e)
		{
			// This is the last of the nine setters. Like the others, it replaces the value
			// outright and returns the constructor.
			c.GetAddressBookConnector().SubKey = e[0].ToStringValue();
			return this;
		}
	}
}
