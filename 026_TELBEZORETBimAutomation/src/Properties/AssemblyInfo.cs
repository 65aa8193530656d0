using System.Runtime.CompilerServices;

// The tests start the API behind the add-in's environment and sign-in as the App does.
[assembly: InternalsVisibleTo("TELBEZO.Tests")]
