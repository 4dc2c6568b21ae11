namespace App.Codegen
{
    /// <summary>
    /// Switches for the attribute groups ApplyComponentAttributes writes. CreateDefault turns every
    /// group on; a model's OnConfigure turns off the groups it does not want.
    /// </summary>
    internal class FeatureFlags
    {
        internal bool OptionOne;
        internal bool OptionTwo;
        internal bool OptionThree;
        internal bool OptionFour;
        internal bool OptionFive;
        internal bool OptionSix;
        internal bool OptionSeven;
        internal bool OptionEight;
        internal bool OptionNine;

        internal static FeatureFlags CreateDefault()
        {
            return new FeatureFlags
            {
                OptionOne = true,
                OptionTwo = true,
                OptionThree = true,
                OptionFour = true,
                OptionFive = true,
                OptionSix = true,
                OptionSeven = true,
                OptionEight = true,
                OptionNine = true
            };
        }
    }
}
