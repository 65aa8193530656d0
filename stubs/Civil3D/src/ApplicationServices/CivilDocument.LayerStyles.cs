// Stand-in for Autodesk.Civil.ApplicationServices.CivilDocument: its settings.
using Autodesk.Civil.Settings;

namespace Autodesk.Civil.ApplicationServices
{
    public partial class CivilDocument
    {
        public SettingsRoot Settings => new SettingsRoot(Database);
    }
}
