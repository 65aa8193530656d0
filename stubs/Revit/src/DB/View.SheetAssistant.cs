// Stand-in for Revit's Autodesk.Revit.DB.View (members SheetAssistant calls): its outline on a sheet and duplicating it.
using System.Linq;
using Newtonsoft.Json;

namespace Autodesk.Revit.DB
{
    public partial class View
    {
        private BoundingBoxUV outline;

        /// <summary>The view's extent on paper in feet, as written in the document file (empty when absent); a sheet's is its size.</summary>
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public BoundingBoxUV Outline
        {
            get => outline ?? new BoundingBoxUV(0, 0, 0, 0);
            set => outline = value;
        }

        public bool ShouldSerializeOutline() => outline != null;

        /// <summary>
        /// Adds a copy of the view, not placed on any sheet, named "NAME Copy N" with the first N no view has; with
        /// detailing, each element the view owns is copied into it too; as dependent, it depends on this view.
        /// </summary>
        public ElementId Duplicate(ViewDuplicateOption duplicateOption)
        {
            if (this is ViewSheet || IsTemplate) throw new Exceptions.InvalidOperationException("The view cannot be duplicated.");
            View copy = Document.AddCopy(this);
            int number = 1;
            while (Document.Elements.OfType<View>().Any(v => v.Name == Name + " Copy " + number)) number++;
            copy.Name = Name + " Copy " + number;
            if (duplicateOption == ViewDuplicateOption.AsDependent) copy.PrimaryViewId = Id;
            if (duplicateOption == ViewDuplicateOption.WithDetailing)
            {
                foreach (Element owned in Document.Elements.Where(e => e.OwnerViewId == Id).ToList())
                    Document.AddCopy(owned).OwnerViewId = copy.Id;
            }
            return copy.Id;
        }
    }
}
