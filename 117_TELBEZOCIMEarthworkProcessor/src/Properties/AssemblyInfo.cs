// The tests reach the processor's internal members.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("TELBEZO.Tests")]
