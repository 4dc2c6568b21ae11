/*
 * Holds parse data: a list of error strings plus the current path, key and segment.
 */
using System.Collections.Generic;

namespace Core;

internal class ParseState
{
    public List<string> errors = new List<string>();

    internal string Path { get; set; }

    internal string Key { get; set; }

    internal ModelFactory Segment { get; set; }
}
