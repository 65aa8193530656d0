namespace TELBEZO.CIM.StyleManager.ViewModels.Windows
{
    /// <summary>A sub-category item of the style tree (written from its caller, the window, which keeps its selection).</summary>
    public class StyleSubCategoryType
    {
        public bool IsSubCategorySelected { get; set; }
    }
}
