using System.Runtime.CompilerServices;

// The tests run LabelGenie's checks and its labelling below its windows (which Mono can't load): the providers'
// wiring, labels made and updated on a drawing, the settings kept and read back, and the override parts.
[assembly: InternalsVisibleTo("TELBEZO.Tests")]
