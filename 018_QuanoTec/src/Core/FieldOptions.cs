/*
 * Serializable holder of three per-field settings (an enabled flag, a label text and a help text),
 * exposed through plain getter and setter methods.
 */
using System;

namespace Core
{
    [Serializable]
    class FieldOptions
    {
        /// <summary>
        /// Starts false; the two texts start as empty strings rather than null.
        /// </summary>
        private bool isEnabled;
        private string labelText = string.Empty;
        private string helpText = string.Empty;

        internal bool GetIsEnabled()
        {
            return isEnabled;
        }
        internal void SetIsEnabled(bool value)
        {
            isEnabled = value;
        }
        internal string GetLabelText()
        {
            return labelText;
        }
        internal void SetLabelText(string value)
        {
            labelText = value;
        }
        internal string GetHelpText()
        {
            return helpText;
        }
        internal void SetHelpText(string value)
        {
            helpText = value;
        }
    }
}
