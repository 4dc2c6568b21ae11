/*
 * Declares a dictionary type that maps string keys to string values and adds no members of its
 * own.
 */
namespace Core

{
    using System.Collections.Generic;

    internal class StringMap : Dictionary<string, string>
    {

    }

}
