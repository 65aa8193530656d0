namespace TELBEZO
{
    /// <summary>Accessor of Resources.resx, as the resource designer writes one, and the add-in's art.</summary>
    internal static class Resources
    {
        private static readonly System.Resources.ResourceManager Manager = new System.Resources.ResourceManager("TELBEZO.Resources", typeof(Resources).Assembly);

        internal static string TE_LICENSE_ERRORMSG => Manager.GetString("TE_LICENSE_ERRORMSG");
        internal static string TE_ADDPIPESTRUCTURE_LEVELERROR => Manager.GetString("TE_ADDPIPESTRUCTURE_LEVELERROR");
        internal static string TE_NAMECHANGEDMSG => Manager.GetString("TE_NAMECHANGEDMSG");
        internal static string TE_CONTINUENAMECHANGEMSG => Manager.GetString("TE_CONTINUENAMECHANGEMSG");
        internal static string TXT_WARNING => Manager.GetString("TXT_WARNING");

        /// <summary>The export menu icon; the art is not in the tree, so it is blank.</summary>
        internal static System.Drawing.Image ExportLogo() => new System.Drawing.Bitmap(16, 16);
    }
}
