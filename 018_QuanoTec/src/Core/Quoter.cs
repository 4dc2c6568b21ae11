/*
 * Wraps a string between two fixed resource strings, and holds an IsEnabled flag that callers can
 * set and read.
 */
namespace Core
{
    internal class Quoter
    {
        private bool isEnabled;

        internal bool IsEnabled
        {
            get { return this.isEnabled; }
            set { this.isEnabled = value; }
        }

        internal string Wrap(string text)
        {
            return Core2.ResourceKeys.axjs() + text + Core2.ResourceKeys.apxg();
        }
    }
}
