/*
 * Extends ParamInfo with a display Label alongside the inherited name and required flag; it only
 * stores values.
 */
using DataAccess2;

namespace App.Localization
{
    internal class NamedParamInfo : ParamInfo
    {
        private string label;

        internal NamedParamInfo()
        {

        }

        internal string Label { get => label; set => label = value; }

        internal NamedParamInfo(string label, string name, bool isRequired) : base(name, isRequired)
        {
            this.Label = label;
        }
    }
}
