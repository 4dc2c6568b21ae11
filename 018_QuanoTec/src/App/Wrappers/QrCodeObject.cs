/*
 * Holds the QrCodeGenerator behind one script QR code object. It is built either with a new
 * generator, for script construction, or with one handed in by native code, and WriteQrCode passes
 * the text and the request straight to that generator.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using DataAccess2;
using DallaRen;
using DallaRen.Native;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Nodes;
using DallaRen.Expressions;
namespace App.Wrappers
{
	internal class QrCodeObject:DallaRen.Native.JsObject
	{
		private DataAccess2.QrCodeGenerator generator;
		internal QrCodeObject(DallaRen.Native.JsObject c)
			: base(c)
		{
			// Each object built from a prototype alone gets its own generator, so objects never
			// share one.
			this.SetGenerator(new DataAccess2.QrCodeGenerator());
		}
		internal QrCodeObject(DataAccess2.QrCodeGenerator c, DallaRen.Native.JsObject e)
			: base(e)
		{
			this.SetGenerator(c);
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal virtual DataAccess2.QrCodeGenerator GetGenerator()
		{
			return this.generator;
		}
		[System.Runtime.CompilerServices.SpecialName]
		internal virtual void SetGenerator(DataAccess2.QrCodeGenerator c)
		{
			this.generator = c;
		}
		internal string GetText(int c)
		{
			return null;
		}
		internal void WriteQrCode(string c, com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest e)
		{
			// Sends the text and request on to the generator unchanged; the generator writes the
			// response.
			this.GetGenerator().WriteQrCode(c, e);
		}
	}
}
