// AutoCAD stand-in: the Civil 3D and Map 3D stand-ins read the drawing's objects directly.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Autodesk.Civil")]
[assembly: InternalsVisibleTo("Autodesk.Gis.Map")]
