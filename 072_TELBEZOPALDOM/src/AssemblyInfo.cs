using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Id general de l'ensamblat. Modifica aquests valors
// per canviar l'informació associada amb un ensamblat.
[assembly: AssemblyTitle("TELBEZO.PAL.DOM")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("")]
[assembly: AssemblyProduct("TELBEZO.PAL.DOM")]
[assembly: AssemblyCopyright("Copyright ©  2011")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// La configuració de ComVisible a false fa que els tipus d'aquest ensamblat
// siguin invisibles per als components COM. Si es necessita accedir a un tipus d'aquest
// ensamblat per COM, estableixi l'atribut ComVisible a true per
// a aquest tipus
[assembly: ComVisible(false)]

//En iniciar, el següent GUID serà per a la ID de la biblioteca de tipus expostada si aquest projecte s'exposa a COM
[assembly: Guid("88022f94-b799-482f-9d4d-b678c9b27edc")]

// La informació de la versió d'un ensamblat està formada pels quatre valors següents:
//
//      Versió principal
//      Versió secundària
//      Número de compilació
//      Revisió
//
[assembly: AssemblyVersion("1.0.0.0")]
