using System.Runtime.CompilerServices;

// The tests call the engine and the windows below the licence check.
[assembly: InternalsVisibleTo("TELBEZO.Tests")]
