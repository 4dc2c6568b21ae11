/*
 * Declares an empty subclass of ConverterBase that adds no members.
 */
using Core;


namespace App.Localization
{
    internal class ConverterExtension : ConverterBase
    {
    }
}
