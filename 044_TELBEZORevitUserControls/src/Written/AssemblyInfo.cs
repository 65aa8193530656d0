using System.Runtime.CompilerServices;

// The filtering base control keeps its members internal (its derived controls call them); the tests drive them.
[assembly: InternalsVisibleTo("TELBEZO.Tests")]
