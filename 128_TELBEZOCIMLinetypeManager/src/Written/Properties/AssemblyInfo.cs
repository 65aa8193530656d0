using System.Runtime.CompilerServices;

// The tests build the view models up to the licence check and read and import linetype files behind it.
[assembly: InternalsVisibleTo("TELBEZO.Tests")]
