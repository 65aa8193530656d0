using TELBEZO.CIM.PipePlanner.ViewModels;

namespace TELBEZO.CIM.PipePlanner
{
    /// <summary>
    /// The open edit window, under the names its callers use (the commands clear it when they end).
    /// </summary>
    public partial class PipePlannerEditWindow
    {
        internal static PipePlannerEditWindow s_Instance
        {
            get => Instance;
            set => Instance = value;
        }

        internal static PipePlannerEditWindow GetInstance() => Instance;
    }
}
