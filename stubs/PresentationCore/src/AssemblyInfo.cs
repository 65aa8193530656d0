// The version of the PresentationCore the callers were built against.
[assembly: System.Reflection.AssemblyVersion("4.0.0.0")]
