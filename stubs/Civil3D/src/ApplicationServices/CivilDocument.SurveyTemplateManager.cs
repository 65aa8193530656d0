// Stand-in for Autodesk.Civil.ApplicationServices.CivilDocument: its styles.
using Autodesk.Civil.DatabaseServices.Styles;

namespace Autodesk.Civil.ApplicationServices
{
    public partial class CivilDocument
    {
        public StylesRoot Styles => new StylesRoot(Database);
    }
}
