using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("CIM Corridor Mapper 2023")]
[assembly: AssemblyDescription("CIM Corridor Mapper 2023.")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Example Engineering")]
[assembly: AssemblyProduct("")]
[assembly: AssemblyCopyright("Copyright © Example Engineering 2023")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Setting ComVisible to false makes the types in this assembly not visible 
// to COM components.  If you need to access a type in this assembly from 
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//
[assembly: AssemblyVersion("21.0.0.0")]
[assembly: AssemblyFileVersion("21.0.0.0")]
