// Stand-in for Autodesk.Civil.DatabaseServices.ProfilePVICollection: a layout profile's PVIs in order of station;
// removing one joins the tangents on either side.
namespace Autodesk.Civil.DatabaseServices
{
    public class ProfilePVICollection
    {
        private readonly Profile _profile;

        internal ProfilePVICollection(Profile profile) { _profile = profile; }

        public int Count => _profile.Vertices.Count;

        public ProfilePVI this[int index] => new ProfilePVI(_profile, index);

        public void RemoveAt(int index)
        {
            _profile.Database?.Touch(_profile);
            _profile.Vertices.RemoveAt(index);
        }
    }
}
