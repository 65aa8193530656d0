namespace TELBEZO.CIM.DataWizard.Properties
{
    /// <summary>The add-in's texts its files read (from Resources.resx beside this file).</summary>
    internal partial class Resources
    {
        /// <summary>The name the current drawing goes by among the sources (the xrefs go by their block names).</summary>
        internal static string DATABASE_NAME_THIS_DRAWING => ResourceManager.GetString("DATABASE_NAME_THIS_DRAWING", Culture);

        /// <summary>What joins an xref's name and the names within it ("Site|C-ROAD").</summary>
        internal static string SIG_SECTION_PATH_DELIM => ResourceManager.GetString("SIG_SECTION_PATH_DELIM", Culture);
    }
}
