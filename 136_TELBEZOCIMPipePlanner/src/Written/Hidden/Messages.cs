// Texts of the edit view model's progress and error messages, hidden under obfuscated names; the real texts are
// not in the tree, so each gives a stand-in text made from its name alone.
namespace TELBEZO.CIM.PipePlanner
{
    internal static class Messages
    {
        internal static string MCLAEOLANPLHPKCCKKFDLJFHHLAAIOGBNCMK => nameof(MCLAEOLANPLHPKCCKKFDLJFHHLAAIOGBNCMK);
        internal static string NEGCKANAJOBLLNOAFOHENDFFOCIDFJFFIHLA => nameof(NEGCKANAJOBLLNOAFOHENDFFOCIDFJFFIHLA);
        internal static string MPANGHJPFKJFIKFOCKOGBDLEECJFABFKEBLE => nameof(MPANGHJPFKJFIKFOCKOGBDLEECJFABFKEBLE);
        internal static string CGNAIEENBGMJDFHAMOBPGGKKNFJGOLIIDAAL => nameof(CGNAIEENBGMJDFHAMOBPGGKKNFJGOLIIDAAL);
        internal static string MKCAALLEHHGIHGOFGDGMBNIAGDHPPCBPHODF => nameof(MKCAALLEHHGIHGOFGDGMBNIAGDHPPCBPHODF);
    }
}
