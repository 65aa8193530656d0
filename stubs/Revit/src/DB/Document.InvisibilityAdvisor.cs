// Stand-in for Revit's Autodesk.Revit.DB.Document (members InvisibilityAdvisor calls): the categories' line colours, the mass display override and whether it changed since opened.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        /// <summary>Line colours set on categories, by category id.</summary>
        public Dictionary<long, Color> CategoryLineColors { get; set; } = new Dictionary<long, Color>();

        public bool ShouldSerializeCategoryLineColors() => CategoryLineColors.Count > 0;

        public MassDisplayTemporaryOverrideType MassDisplayTemporaryOverride { get; set; }

        /// <summary>
        /// Whether the document holds unsaved changes: those of an open transaction, those committed since it was read
        /// or saved, or, where the document file says "IsModified": true, changes made after it was saved (never written).
        /// </summary>
        public bool IsModified
        {
            get => committedChanges || modifiedIds.Count > 0 || addedIds.Count > 0 || deletedIds.Count > 0;
            set => committedChanges = value;
        }

        public bool ShouldSerializeIsModified() => false;

        private bool committedChanges;
    }
}
