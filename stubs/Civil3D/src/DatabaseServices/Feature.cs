// Stand-in for Autodesk.Civil.DatabaseServices.Feature: a Civil object that may belong to a site.
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract class Feature : Entity
    {
        public ObjectId SiteId { get; set; }

        /// <summary>Name of the site, or null when the object has none.</summary>
        [JsonIgnore]
        public string SiteName => SiteId.IsValid ? ((Site)SiteId.GetObject(OpenMode.ForRead)).Name : null;
    }
}
