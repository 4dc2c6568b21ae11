/*
 * Supplies fixed CSS property names, a few CSS values, and HTML tag and attribute names as
 * compile-time string constants, so rendering code writes and compares these names from one place.
 * The only behaviour is WrapWithCssPrefix, which places a name between two strings returned by
 * ResourceKeys methods; ResourceKeys here is an alias for the Core2 type. Every constant is an
 * exact, case-sensitive literal, so editing one changes every output or comparison that uses it.
 */
using ResourceKeys = Core2.ResourceKeys;

namespace Core;

/// <summary>
/// Holds only CSS names: the box properties (padding, margin and border, each with its per-side
/// forms), box-shadow, sizing, background, colour and font properties, plus three display values.
/// </summary>
internal class CssNames
{
	internal const string PaddingTop = "padding-top";

	internal const string PaddingRight = "padding-right";

	internal const string PaddingBottom = "padding-bottom";

	internal const string PaddingLeft = "padding-left";

	internal const string Padding = "padding";

	internal const string Margin = "margin";

	internal const string MarginTop = "margin-top";

	internal const string MarginRight = "margin-right";

	internal const string MarginBottom = "margin-bottom";

	internal const string MarginLeft = "margin-left";

	internal const string Display = "display";

	internal const string Border = "border";

	internal const string BorderTop = "border-top";

	internal const string BorderRight = "border-right";

	internal const string BorderBottom = "border-bottom";

	internal const string BorderLeft = "border-left";

	internal const string BorderStyle = "border-style";

	internal const string BorderWidth = "border-width";

	internal const string BorderColor = "border-color";

	internal const string BoxShadow = "box-shadow";

	/// <summary>
	/// From here through FlexValue the strings are property values, not property names; they are
	/// what goes on the right-hand side of display, for example.
	/// </summary>
	internal const string NoneValue = "none";

	internal const string BlockValue = "block";

	internal const string FlexValue = "flex";

	internal const string Width = "width";

	internal const string Height = "height";

	internal const string BackgroundImage = "background-image";

	internal const string BackgroundRepeat = "background-repeat";

	internal const string BackgroundPosition = "background-position";

	internal const string BackgroundSize = "background-size";

	internal const string Background = "background";

	internal const string BackgroundColor = "background-color";

	internal const string Color = "color";

	internal const string FontFamily = "font-family";

	internal const string TextAlign = "text-align";

	internal const string FontSize = "font-size";

	internal const string LineHeight = "line-height";

	internal const string FontWeight = "font-weight";

	internal const string FontStyle = "font-style";

	internal const string TextDecoration = "text-decoration";

	/// <summary>
	/// Returns the first ResourceKeys string, then name, then the second. A null name adds nothing,
	/// because string concatenation treats null as empty, so the result is just the two resource
	/// strings joined.
	/// </summary>
	internal static string WrapWithCssPrefix(string name)
	{
		return ResourceKeys.axhx() + name + ResourceKeys.apqo();
	}
}
/// <summary>
/// Mixes HTML tag and attribute names with a few mixed-case names such as Button, Img, StackPanel,
/// WrapPanel and Window. Casing matters: TitleCaseButton and ButtonTag are different strings under
/// == comparison.
/// </summary>
internal class HtmlNames
{
	internal const string DivTag = "div";

	internal const string ViewTag = "view";

	internal const string PickerTag = "picker";

	internal const string InputTag = "input";

	internal const string LabelTag = "label";

	internal const string TextAreaTag = "textarea";

	internal const string ButtonTag = "button";

	internal const string IFrameTag = "iframe";

	internal const string RichEditorTag = "richeditor";

	internal const string TitleCaseButton = "Button";

	internal const string SelectTag = "select";

	internal const string UnorderedListTag = "ul";

	internal const string ListItemTag = "li";

	internal const string ItalicTag = "i";

	internal const string BoldTag = "b";

	internal const string Heading1Tag = "h1";

	internal const string Heading2Tag = "h2";

	internal const string Heading3Tag = "h3";

	internal const string Heading4Tag = "h4";

	internal const string Heading5Tag = "h5";

	internal const string Heading6Tag = "h6";

	internal const string Heading7Tag = "h7";

	internal const string AnchorTag = "a";

	internal const string ObjectTag = "object";

	internal const string SpanTag = "span";

	internal const string CapitalImg = "Img";

	internal const string ImageTag = "image";

	internal const string TextTag = "text";

	/// <summary>
	/// From Id through Placeholder the constants are attribute names rather than tag names.
	/// </summary>
	internal const string Id = "id";

	internal const string Name = "name";

	internal const string Href = "href";

	internal const string CssClass = "class";

	internal const string Title = "title";

	internal const string Target = "target";

	internal const string Source = "src";

	internal const string AlternateText = "alt";

	internal const string Mode = "mode";

	internal const string Style = "style";

	internal const string MaxLength = "maxlength";

	internal const string Value = "value";

	internal const string Placeholder = "placeholder";

	internal const string StackPanelName = "StackPanel";

	internal const string WrapPanelName = "WrapPanel";

	internal const string WindowName = "Window";
}
