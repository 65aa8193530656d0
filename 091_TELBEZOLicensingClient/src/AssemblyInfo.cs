using System.Runtime.CompilerServices;

// The Revit application licensing shows its exceptions through this assembly's dialogs and
// raises its LicenseNotFoundException; the tests reach the forms behind the licence check.
[assembly: InternalsVisibleTo("TELBEZO.RET.AppLicensing")]
[assembly: InternalsVisibleTo("TELBEZO.Tests")]
