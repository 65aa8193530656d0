// The tests reach LayerBoss's internal commands, forms and helpers behind its licence check.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("TELBEZO.Tests")]
