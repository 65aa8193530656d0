// Stand-in for Autodesk.Civil.ApplicationServices.CivilDocument (members PipeDesigner calls): profile views and settings.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;

namespace Autodesk.Civil.ApplicationServices
{
    public partial class CivilDocument
    {
        public ObjectIdCollection GetProfileViewIds() => CivilData.Ids<ProfileView>(Database);

        public SettingsRoot Settings => new SettingsRoot(Database);
    }
}
