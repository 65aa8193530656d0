namespace TELBEZO.CIM.FeatureLine2Alignment.Properties
{
    /// <summary>
    /// Accessor of Resources.resx, as the resource designer writes one, and the add-in's art. The art is not in the
    /// tree: each image is a blank placeholder, a new one each time it is read (as a resource manager gives them), so
    /// the split buttons can tell their menu items' images apart.
    /// </summary>
    internal class Resources
    {
        private static readonly System.Resources.ResourceManager Manager =
            new System.Resources.ResourceManager("TELBEZO.CIM.FeatureLine2Alignment.Properties.Resources", typeof(Resources).Assembly);

        internal static string frmLabelSetPointsBtnSettings => Manager.GetString("frmLabelSetPointsBtnSettings");
        internal static string frmNewLabelSetMinorStationPlsSelectMajorStation => Manager.GetString("frmNewLabelSetMinorStationPlsSelectMajorStation");

        internal static System.Drawing.Bitmap help => Blank();
        internal static System.Drawing.Bitmap CheckAll => Blank();
        internal static System.Drawing.Bitmap UncheckAll => Blank();

        // The images of the main window's split buttons and their menu items, under the names the window calls.
        internal static System.Drawing.Bitmap CreateNewImage() => Blank();
        internal static System.Drawing.Bitmap CopyImage() => Blank();
        internal static System.Drawing.Bitmap EditImage() => Blank();
        internal static System.Drawing.Bitmap PickFromDrawingImage() => Blank();
        internal static System.Drawing.Bitmap CreateNewSiteImage() => Blank();
        internal static System.Drawing.Bitmap PickSiteFromDrawingImage() => Blank();
        internal static System.Drawing.Bitmap BrowseFileImage() => Blank();

        private static System.Drawing.Bitmap Blank() => new System.Drawing.Bitmap(16, 16);
    }
}
