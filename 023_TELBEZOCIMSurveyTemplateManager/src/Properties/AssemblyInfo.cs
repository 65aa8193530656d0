// Lets the test project reach the work behind the licence check.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("TELBEZO.Tests")]
