// Stand-in for Autodesk.Civil.DatabaseServices.ProfileView: the name of its alignment.
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class ProfileView
    {
        [JsonIgnore]
        public string AlignmentName => AlignmentId.IsValid ? ((Alignment)AlignmentId.GetObject(OpenMode.ForRead)).Name : string.Empty;
    }
}
