using System.Runtime.CompilerServices;

// The tests run the swap and the window's checks behind the licence check.
[assembly: InternalsVisibleTo("TELBEZO.Tests")]
