using System.Runtime.CompilerServices;

// The tests reach the add-in's internal classes (the styles' reader and the settings) behind its licence check.
[assembly: InternalsVisibleTo("TELBEZO.Tests")]
