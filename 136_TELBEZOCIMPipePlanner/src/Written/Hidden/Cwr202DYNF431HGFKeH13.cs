// Accessor of the hidden strings the edit view model reads by id; the real texts are not in the tree.
// Each id gives a stand-in text made from the id alone.
namespace TELBEZO.CIM.PipePlanner
{
    internal static class Cwr202DYNF431HGFKeH13
    {
        internal static string Ooh04WAEAO4Qg7ZTt127(int id) { return id.ToString(); }
    }
}
