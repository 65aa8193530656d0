// AutoCAD stand-in: the Civil 3D stand-in reads the drawing's objects directly.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Autodesk.Civil")]
