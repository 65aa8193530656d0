// The tests reach the commands' internal members.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("TELBEZO.Tests")]
