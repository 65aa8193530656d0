// Stand-in for Autodesk.AutoCAD.Internal.CommandTypeFlags: what kind of command a name is (none when undefined).
using System;

namespace Autodesk.AutoCAD.Internal
{
    [Flags]
    public enum CommandTypeFlags
    {
        NoneCmd = 0,
        CoreCmd = 1,
        ArxCmd = 2
    }
}
