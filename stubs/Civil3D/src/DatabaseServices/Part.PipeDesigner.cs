// Stand-in for Autodesk.Civil.DatabaseServices.Part (members PipeDesigner calls): its kind, size and rule set, the rules it
// overrides and the profile views that draw it.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public abstract partial class Part
    {
        public PartType PartType { get; set; }
        public string PartSizeName { get; set; } = string.Empty;
        public string RuleSetStyleName { get; set; } = string.Empty;

        /// <summary>Whether the part's own rule values take the place of its rule set's.</summary>
        public bool OverrideRuleSet { get; set; }

        /// <summary>The NetworkRule objects whose values the part overrides.</summary>
        public List<ObjectId> OverriddenRuleIds { get; set; } = new List<ObjectId>();

        public ObjectIdCollection GetOverriddenRuleIds() => new ObjectIdCollection(OverriddenRuleIds.ToArray());

        /// <summary>The profile views holding a ProfileViewPart of this part.</summary>
        public ObjectIdCollection GetProfileViewsDisplayingMe() =>
            new ObjectIdCollection(CivilData.Objects<ProfileViewPart>(Database).Where(p => !p.IsErased && p.ModelPartId == ObjectId)
                                                                               .Select(p => p.ProfileViewId).Distinct().ToArray());
    }
}
