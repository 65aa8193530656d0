// Accessor of the hidden strings the callers read by id; the real texts are not in the tree.
// Each id gives a stand-in text made from the id alone.
namespace X4vckRISblwYfhcLu1
{
    internal static class yMs8kGHnxK8u8PsnAJ
    {
        internal static string BINNAHLPPFNKPLKFJJNPCFBGGGOIKJPBMGBM(int id) { return id.ToString(); }
    }
}
