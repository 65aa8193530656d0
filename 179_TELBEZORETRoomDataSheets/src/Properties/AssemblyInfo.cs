using System.Runtime.CompilerServices;

// UserListBox and RevitElevationMarker are internal; the tree's test project checks them.
[assembly: InternalsVisibleTo("TELBEZO.Tests")]
