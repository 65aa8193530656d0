using System.Runtime.CompilerServices;

// The tests reach RevitService, the view models and the application's start behind the licence check.
[assembly: InternalsVisibleTo("TELBEZO.Tests")]
