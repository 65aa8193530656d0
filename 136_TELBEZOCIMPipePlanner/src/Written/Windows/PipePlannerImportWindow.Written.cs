namespace TELBEZO.CIM.PipePlanner
{
    /// <summary>
    /// The open import window, under the names its callers use (the commands clear it when they end).
    /// </summary>
    public partial class PipePlannerImportWindow
    {
        internal static PipePlannerImportWindow s_Instance
        {
            get => Instance;
            set => Instance = value;
        }

        internal static PipePlannerImportWindow GetInstance() => Instance;

        internal static PipePlannerImportWindow GetCurrentWindow() => Instance;
    }
}
