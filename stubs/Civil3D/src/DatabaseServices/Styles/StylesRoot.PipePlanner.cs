// Stand-in for Autodesk.Civil.DatabaseServices.Styles.StylesRoot: its parts lists.
namespace Autodesk.Civil.DatabaseServices.Styles
{
    public partial class StylesRoot
    {
        public PartsListCollection PartsListSet => new PartsListCollection(Db);
    }
}
