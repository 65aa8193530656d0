// Stand-in for Autodesk.Civil.DatabaseServices.Part (members PartsSwapper calls): the parts its network's parts list
// offers in its place, the switch to one of them, its connection to a corridor and its profile view. The stand-in's
// parts list owns its parts: they are parts whose owner is the parts list, kept out of model space.
using System;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract partial class Part
    {
        public bool ConnectToCorridor { get; set; }

        /// <summary>The first profile view that draws it (null when none does).</summary>
        [JsonIgnore]
        public ObjectId ProfileViewId
        {
            get
            {
                ObjectIdCollection views = GetProfileViewsDisplayingMe();
                return views.Count > 0 ? views[0] : ObjectId.Null;
            }
        }

        /// <summary>The parts of its own kind (pipes for a pipe, structures for a structure) in its network's parts list.</summary>
        public ObjectId[] GetAvailableParts()
        {
            ObjectId partsListId = NetworkId.IsValid ? ((Network)NetworkId.GetObject(OpenMode.ForRead)).PartsListId : ObjectId.Null;
            if (partsListId.IsNull) return new ObjectId[0];
            return CivilData.Objects<Part>(Database).Where(p => !p.IsErased && p.OwnerId == partsListId && p.GetType() == GetType())
                                                   .Select(p => p.ObjectId).ToArray();
        }

        /// <summary>Whether its parts list offers it a part to switch to.</summary>
        public bool IsSwappable() => GetAvailableParts().Length > 0;

        /// <summary>Takes the description, size and dimensions of an available part; its part data stays its own. The
        /// second argument is not used by the stand-in.</summary>
        public void SwitchPartType(ObjectId partId, bool flag)
        {
            if (!GetAvailableParts().Contains(partId)) throw new ArgumentException("The part is not in this part's parts list.");
            var part = (Part)partId.GetObject(OpenMode.ForRead);
            Description = part.Description;
            PartSizeName = part.PartSizeName;
            TakeDimensions(part);
        }

        protected virtual void TakeDimensions(Part part) { }
    }
}
