using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TELBEZO.CIM.EarthworkProcessor.Models;

namespace TELBEZO.CIM.EarthworkProcessor.Wrappers
{
    /// <summary>
    /// The members of an earthwork set the processor, its table and export call (written from those callers): the
    /// set's totals as numbers, a field's value by name, and other names of the set's own members.
    /// </summary>
    internal partial class EarthworkSetWrapper
    {
        internal bool IsValid() => CanRun;

        internal EarthworkSet CloneModel(bool isNew) => Clone(isNew);

        /// <summary>Recalculates the regions of the sets and announces their totals.</summary>
        internal void CalculateTotals(List<EarthworkSetWrapper> earthworkSets)
        {
            foreach (var earthworkSet in earthworkSets)
            {
                foreach (var region in earthworkSet.Regions)
                {
                    region.Calculate();
                }

                earthworkSet.OnPropertyChanged(null);
            }
        }

        /// <summary>Labels are asked for, for the set or for one of its regions.</summary>
        internal bool EnableLabel => IncludeLabel || Regions.Any(r => r.IncludeLabel);

        internal double TotalCut => Sum(r => r.Cut);
        internal double TotalFill => Sum(r => r.Fill);
        internal double TotalArea => Area ?? 0;

        /// <summary>Net of the regions (fill less cut); null while no region has one.</summary>
        internal double? NetVolume => Regions.Any(r => Number(r.Net).HasValue) ? Sum(r => r.Net) : (double?)null;

        /// <summary>The material cut, the stripped topsoil with it, and the material filled.</summary>
        internal double TotalCutMaterial => TotalCut + Sum(r => r.StrippingVolume);
        internal double TotalFillMaterial => TotalFill;

        /// <summary>The cut left over to take off site, the fill to bring on site, and the cut used on site.</summary>
        internal double TotalOffsiteCut => System.Math.Max(0, TotalCut - TotalFill);
        internal double TotalOffsiteFill => System.Math.Max(0, TotalFill - TotalCut);
        internal double? TotalOnsiteCut => Regions.Count == 0 ? (double?)null : System.Math.Min(TotalCut, TotalFill);

        /// <summary>
        /// The text of a field of the set by its key: the proposed and existing surfaces by their mass keys, any other
        /// by the property of that name; null when the set has no such field.
        /// </summary>
        internal string GetPropertyValue(string fieldName)
        {
            if (fieldName == nameof(Strings.MassProposed)) return ProposedSurface?.DisplayValue;
            if (fieldName == nameof(Strings.MassExisting)) return ExistingSurface?.DisplayValue;
            var value = fieldName == null ? null : GetType().GetProperty(fieldName)?.GetValue(this);
            return value is double number ? number.ToString(CultureInfo.CurrentCulture) : value?.ToString();
        }

        /// <summary>Shows the model's regions again (after they were re-read from the drawing).</summary>
        internal void ResetRegionDisplay()
        {
            var regions = Model.Regions.ToList();
            Regions.Clear();
            foreach (var region in regions)
            {
                Regions.Add(new RegionWrapper(region));
            }
        }

        private double Sum(System.Func<RegionWrapper, string> value) => Regions.Sum(r => Number(value(r)) ?? 0);

        private static double? Number(string text) => double.TryParse(text, out double number) ? number : (double?)null;
    }
}
