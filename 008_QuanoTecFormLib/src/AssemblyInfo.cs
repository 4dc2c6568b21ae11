using System.Runtime.CompilerServices;

// The tests drive the windows' models (internal classes) the way MainWin does.
[assembly: InternalsVisibleTo("Program.Tests")]
