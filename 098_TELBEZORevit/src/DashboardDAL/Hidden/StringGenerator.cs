// Accessor of the hidden strings the text note functions read by name; the real texts are not in the tree.
// Each name gives a stand-in text made from the name alone.
namespace TELBEZO.Revit.DashboardDAL
{
    internal static class StringGenerator
    {
        internal static string GeneratedString(string id) { return id; }
    }
}

namespace TELBEZO.Revit.DashboardDAL.Controls
{
    internal static class ResourcesRevit
    {
        internal static class THCOLPFLMPPFMBAKNCALFFBMBDPDCPFFDDHB
        {
            internal const string NJHENLBFKGLEFINFPNCBMHKADOPFNAFEOOOADELAOBCAEMEMBJGCNMPGGCCFIMIFLGPPKRQJ0en = "NJHENLBFKGLEFINFPNCBMHKADOPFNAFEOOOADELAOBCAEMEMBJGCNMPGGCCFIMIFLGPPKRQJ0en";
            internal const string JDIIOCPOHIMKPPEIADENKHKNMKGBIICJNGFG12en = "JDIIOCPOHIMKPPEIADENKHKNMKGBIICJNGFG12en";
        }
    }
}
