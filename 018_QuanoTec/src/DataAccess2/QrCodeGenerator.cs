/*
 * Writes a QR code image for a text into a request's response. It looks up the IDrawing service on
 * first use and keeps it for later calls, sets the response content type, then writes all the
 * bytes that GenerateQRCode returns for the text.
 */
using com.jalvanix.ixritec.plugin.drawing;
using com.jalvanix.ixritec.appcom.common.framework;
namespace DataAccess2
{
	internal class QrCodeGenerator
	{
		private com.jalvanix.ixritec.plugin.drawing.IDrawing drawing;
		[System.Runtime.CompilerServices.SpecialName]
		internal com.jalvanix.ixritec.plugin.drawing.IDrawing GetDrawing()
		{
            // The lookup runs only while no service is cached; if GetService returns null, nothing
            // is kept and the next call tries again.
            if (this.drawing == null)
			{
				com.jalvanix.ixritec.plugin.drawing.IDrawing java_drawing = com.jalvanix.ixritec.appcom.common.framework.HttpContextStatic.GetService(typeof(com.jalvanix.ixritec.plugin.drawing.IDrawing)) as com.jalvanix.ixritec.plugin.drawing.IDrawing;
                this.drawing = java_drawing;
			}
            return this.drawing;
		}
		internal void WriteQrCode(string c, com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest e)
		{
			this.WriteQrCodeBytes(c, e);
		}
		internal void WriteQrCodeBytes(string c, com.jalvanix.ixritec.appcom.common.framework.ZmActiveRequest e)
		{
			// The content type is set before any bytes are written to the response.
			e.SetContentType(Core2.ResourceKeys.ajjn());
			byte[] array = this.GetDrawing().GenerateQRCode(c);
			// Writes the whole array, from offset 0 for its full length, in a single call.
			e.ResponseWriteBytes(array, 0, array.Length);
		}
	}
}
