/*
 * Holds one string. HasText is false while that string is null or empty, including before SetText
 * is first called.
 */
namespace Services
{
    internal class TextHolder
    {
        private string _text;

        internal string GetText()
        {
            return _text;
        }

        internal void SetText(string text)
        {
            _text = text;
        }

        internal bool HasText()
        {
            return !string.IsNullOrEmpty(GetText());
        }
    }
}
