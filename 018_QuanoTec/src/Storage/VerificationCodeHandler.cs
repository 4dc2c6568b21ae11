/*
 * Produces random verification codes and renders them as image bytes through an IDrawing service.
 * BuildRandomCode draws tokens from a comma-separated charset. The other methods pass a finished
 * code to GetDrawing, which resolves the service once and caches it in the field, and then either
 * return the bytes or write them into a request or response with a content type.
 */
using System;
using System.Security.Cryptography;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.plugin.drawing;




namespace Storage {
	internal class VerificationCodeHandler {
		
		private string charset = Core2.ResourceKeys.akeg();
		private int codeLength = 5;
		private IDrawing drawing;

		internal string GenerateCode() {
			
			// Passes a fixed length of four, so the CodeLength default does not apply to this
			// overload.
			return BuildRandomCode(4);
		}

		internal string GenerateCode(int length) {
			
			return BuildRandomCode(length);
		}

		internal void SendCode(string code, ZmActiveRequest request) {
			
			WriteCodeToRequest(code, request);
		}

		internal Tuple<string, byte[]> CreateCodeResult(string code, ZmActiveRequest request) {
			
			byte[] bytes = GetDrawing().GetVerificationCode(code);

			return new Tuple<string, byte[]>(Core2.ResourceKeys.akef(), bytes);
		}

		internal IDrawing GetDrawing() {
			if (drawing == null) {
				IDrawing service = HttpContextStatic.GetService(typeof(IDrawing)) as IDrawing;
				drawing = service;
			}

			return drawing;
		}

		internal void WriteCodeResponse(string code, ZmActiveContext context) {
			
			byte[] bytes = GetDrawing().GetVerificationCode(code);
			context.Response.ContentType = Core2.ResourceKeys.akef();

			context.Response.WriteBytes(bytes, 0, bytes.Length);
		}

		internal void WriteCodeToRequest(string code, ZmActiveRequest request) {
			
			byte[] bytes = GetDrawing().GetVerificationCode(code);
			request.SetContentType(Core2.ResourceKeys.ajjn());

			request.ResponseWriteBytes(bytes, 0, bytes.Length);
		}

		internal byte[] GetCodeBytes(string code) {
			
			return GetDrawing().GetVerificationCode(code);
		}

		internal string Charset {
			get {
				return charset;
			}
			set {
				charset = value;
			}
		}

		internal int CodeLength {
			get {
				return codeLength;
			}
			set {
				codeLength = value;
			}
		}

		internal string BuildRandomCode(int length) {
			
			// Zero means use CodeLength, which is 5 unless it has been set. A negative length
			// skips the loop and returns only the starting value.
			if (length == 0) {
				length = CodeLength;
			}
			string chars = Charset;

			// Each comma-separated token counts as one pick and may be several characters long;
			// for tokens A,B,C and length 2, two independent picks give one of nine codes, such as
			// CA.
			string[] parts = chars.Split(',');
			string code = Core2.ResourceKeys.ahpr();

			int index = -1;

			for (int i = 0; i < length; i++) {
				// The upper bound of GetInt32 is exclusive, so the index always stays inside
				// parts.
				index = RandomNumberGenerator.GetInt32(0, parts.Length);
				code += parts[index];
			}

			return code;
		}
	}
}
