namespace TELBEZO.CIM.LayerBoss
{
    public partial class Commands
    {
        /// <summary>Debugging aids the export form may turn on; a release build has none.</summary>
        internal static void InitDebugStuff()
        {
        }
    }
}
