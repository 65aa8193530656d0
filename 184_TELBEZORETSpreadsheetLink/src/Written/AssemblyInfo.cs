using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("TELBEZO.Tests")]
