namespace TELBEZO.Revit.FamilyPreviewGeneratorUI
{
    /// <summary>
    /// Accessor of the hidden strings the settings control reads by id; the real texts are not in the tree.
    /// Each id gives a stand-in text made from the id alone.
    /// </summary>
    internal class LanguageManager
    {
        private static readonly LanguageManager instance = new LanguageManager();

        public static LanguageManager GetInstance() => instance;

        public string ConvertString(int id) => id.ToString();
    }
}
