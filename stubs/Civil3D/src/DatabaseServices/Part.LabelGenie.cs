// Stand-in for Autodesk.Civil.DatabaseServices.Part: the section views that show it (kept with the part) and its
// first drawing in a profile view (LabelGenie).
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract partial class Part
    {
        public List<ObjectId> SectionViewIds { get; set; } = new List<ObjectId>();

        public ObjectIdCollection GetSectionViewsDisplayingMe() => new ObjectIdCollection(SectionViewIds.ToArray());

        [JsonIgnore]
        public ObjectId ProfileViewPartId => CivilData.Objects<ProfileViewPart>(Database)
            .Where(p => !p.IsErased && p.ModelPartId == ObjectId).Select(p => p.ObjectId).FirstOrDefault();
    }
}
