using TELBEZO.C3D.Shared;

namespace TELBEZO.CIM.PipePlanner
{
    /// <summary>
    /// The add-in that Initialize builds, under the other names its callers read it by.
    /// </summary>
    public partial class Commands
    {
        internal static CivilAddIn AddIn => CivilAddInInstance;
        internal static CivilAddIn CivilAddIn => CivilAddInInstance;
        internal static CivilAddIn AddInManager => CivilAddInInstance;

        internal static CivilAddIn GetAddIn() => CivilAddInInstance;

        internal static CivilAddIn GetModelConfigData() => CivilAddInInstance;
    }
}
