/*
 * Wraps markup that RazorViewBase.Write(HtmlString) copies to the output unencoded, unlike plain
 * strings; NewLine and Empty are shared instances.
 */
using System.IO;
using System;
namespace QuanoTec.StartViews
{
	public class HtmlString
	{
		private string _value = "";
		public HtmlString(string value)
		{
			this._value = value;
		}

		public static HtmlString NewLine { get; } = new HtmlString(Environment.NewLine);
		public static HtmlString Empty { get; } = new HtmlString(string.Empty);

		public void WriteTo(TextWriter stream)
		{
			stream.Write(_value);
		}
	}
}
