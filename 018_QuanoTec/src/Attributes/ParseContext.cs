/*
 * Extends the parse wrapper with a ParseState plus source and cursor strings.
 */
using Core;

namespace Attributes;

internal class ParseContext : PreCompileWrapper
{
    public ParseState State { get; set; }

    public string Source { get; set; }

    public string Cursor { get; set; }
}
