/*
 * Configures an HtmlPageWriter for the WeiXinHtml language; setting Language in its constructor is
 * its only change.
 */
using App.Codegen;
using DallaRen;

namespace Models;

internal class WeiXinHtmlRenderer : HtmlPageWriter
{
	internal WeiXinHtmlRenderer()
	{
		Language = LanguageType.WeiXinHtml;
	}
}
