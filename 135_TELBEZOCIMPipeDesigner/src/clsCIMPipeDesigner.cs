/*
 * Declares only enumerations with no logic, whose members take implicit integer values counting
 * from zero in declaration order.
 */
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.PipeDesigner
{
    public enum ConstantMethod
    {
        DropConstant,
        FactorConstant
    }

    public enum DesignMethod
    {
        SlopesMatchInverts,
        SlopesMatchCrowns,
        Elevations
    }

    internal enum PipeEnd
    {
        Start,
        End
    }

    public enum PipeMethod
    {
        PipeInvert,
        PipeCrown,
        PipeTop
    }
    
    public enum StructureMethod
    {
        StructureInvert,
        StructureSump
    }

    /// <summary>
    /// None is the zero member, so it is the value an unassigned UserCommand field holds by
    /// default.
    /// </summary>
    internal enum UserCommand
    {
        None,
        PickObjects,
        ApplyChanges,
        InvalidSelection
    }
}
