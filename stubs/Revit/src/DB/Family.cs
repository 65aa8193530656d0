// Stand-in for Revit's Autodesk.Revit.DB.Family: a loadable family.
using System;

namespace Autodesk.Revit.DB
{
    public partial class Family : Element
    {
    }
}
