/*
 * Wraps one mutable string so callers can share and update it.
 */
namespace DataAccess2
{
    internal class TextHolder
    {
        internal string Text;

        internal TextHolder(string text)
        {
            this.Text = text;
        }
    }
}
