using System.Runtime.CompilerServices;

// The tests run the data wizard's steps below its windows (which Mono can't load): extraction, filters, sorting,
// the legend table and the export.
[assembly: InternalsVisibleTo("TELBEZO.Tests")]
