/*
 * Registers a script class for QR code objects under a name taken from resources, with a prototype
 * that has one method. That method takes a text value and a request wrapper and has the object's
 * QrCodeGenerator write the code into that request. Script objects come from Construct, with a
 * fresh generator, or from CreateFor, which finds the registered constructor through the global
 * and wraps a given generator.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using DataAccess2;
using DallaRen.Native;
using System;
using System.Collections.Generic;
namespace App.Scripting
{
	internal class QrCodeConstructor:DallaRen.Native.JsConstructor
	{
		/// <summary>
		/// The class name is read from resources once, when the class loads, and is used both as
		/// the function name and as the lookup key in CreateFor.
		/// </summary>
		internal static string QrCodeClassName = Core2.ResourceKeys.bnkg();
		
		internal override DallaRen.Native.ClassNote GetClassNote()
		{
			// A new description is built on every call, so changes to one returned note do not
			// carry over.
			DallaRen.Native.ClassNote classNote = new DallaRen.Native.ClassNote();
			classNote.Name = QrCodeConstructor.QrCodeClassName;
			classNote.Type = QrCodeConstructor.QrCodeClassName;
			classNote.SetTypePackageUtil();
			classNote.Note = Core2.ResourceKeys.bzeu();
			return classNote;
		}
		
		internal QrCodeConstructor(DallaRen.Native.IGlobal c)
			: base(c)
		{
			this.SetFunctionName(QrCodeConstructor.QrCodeClassName);
			base.DefineProperty(DallaRen.Native.JsFunction.PrototypeKey, c.ObjectClass.New(this), DallaRen.Native.PropertyAttributes.ReadOnly | DallaRen.Native.PropertyAttributes.DontEnum | DallaRen.Native.PropertyAttributes.DontDelete);
		}
		internal override void Initialize(DallaRen.Native.IGlobal c)
		{
			// The prototype gets a single non-enumerable method whose description lists two
			// parameters, in the order GetStringValue reads them: the text first, then the request
			// wrapper.
			this.GetPrototype().DefineNamedProperty(Core2.ResourceKeys.bnke(), c.FunctionClass.New<DallaRen.Native.JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(this.GetStringValue)), new DallaRen.Native.MemberNote
			{
				Type = Core2.ResourceKeys.ahxr(),
				Note = Core2.ResourceKeys.bzev(),
				Parameters = new List<DallaRen.Native.ParameterNote>(new DallaRen.Native.ParameterNote[]
				{
					new DallaRen.Native.ParameterNote
					{
						Name = Core2.ResourceKeys.ajup(),
						Type = Core2.ResourceKeys.aipx(),
						Note = Core2.ResourceKeys.bzew()
					},

					new DallaRen.Native.ParameterNote
					{
						Name = Core2.ResourceKeys.bzca(),
						Type = Core2.ResourceKeys.aqge(),
						TypePackage = Core2.ResourceKeys.ajcs(),
						Note = Core2.ResourceKeys.bzcb()
					}
				})
			}, DallaRen.Native.PropertyAttributes.DontEnum);
		}
		internal virtual DallaRen.Native.JsInstance GetStringValue(DallaRen.Native.JsDictionaryObject c, DallaRen.Native.JsInstance[] e)
		{
			App.Wrappers.QrCodeObject qrCode = (object)c as App.Wrappers.QrCodeObject;
			// The first argument is turned to text through its native value, whatever script type
			// it has.
			string i = e[0].NativeValue().ToString();
			Bindings.RequestWrapper l = (object)e[1] as Bindings.RequestWrapper;
			qrCode.WriteQrCode(i, l.Request);
			// Returns the constructor, not the QR object, so calls cannot be chained on the
			// object.
			return this;
		}
		
		internal App.Wrappers.QrCodeObject CreateEmpty()
		{
			return new App.Wrappers.QrCodeObject(this.GetPrototype());
		}
		
		internal override DallaRen.Native.JsObject Construct(DallaRen.Native.JsInstance[] c, DallaRen.Expressions.MemType[] e, DallaRen.Expressions.IZmScriptVisitor i)
		{
			return this.CreateEmpty();
		}
		/// <summary>
		/// Depends on the constructor being registered in the global under QrCodeClassName; the
		/// lookup result is cast to QrCodeConstructor.
		/// </summary>
		internal static App.Wrappers.QrCodeObject CreateFor(DallaRen.Native.IGlobal c, DataAccess2.QrCodeGenerator e)
		{
			return ((object)c.GetInstance(QrCodeConstructor.QrCodeClassName) as QrCodeConstructor).CreateWrapper(e);
		}
		internal App.Wrappers.QrCodeObject CreateWrapper(DataAccess2.QrCodeGenerator c)
		{
			return new App.Wrappers.QrCodeObject(c, this.GetPrototype());
		}
	}
}
