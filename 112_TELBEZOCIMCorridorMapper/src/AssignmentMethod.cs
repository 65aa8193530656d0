/*
 * Lists two assignment methods, numbered from 1, so the enum's default value 0 names neither of
 * them.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.CorridorMapper;

namespace TELBEZO.CIM.CorridorMapper
{
    public enum AssignmentMethod
    { Reference = 1, Mirror = 2 }
}
