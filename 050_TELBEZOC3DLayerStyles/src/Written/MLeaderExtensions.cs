using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.C3D.LayerStyles.Extensions
{
    public static class MLeaderExtensions
    {
        /// <summary>The text a multileader shows ("" when it has none).</summary>
        public static string Contents(this MLeader leader)
        {
            return leader.MText?.Text ?? string.Empty;
        }
    }
}
