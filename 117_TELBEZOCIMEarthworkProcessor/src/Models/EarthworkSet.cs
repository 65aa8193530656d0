/*
 * Describes one earthwork comparison between a proposed and an existing surface: its filter
 * choice, its cut, fill, net and stripping text, its regions, and its style and breakline
 * settings. Area is derived from the regions, and UpdateRegionCutFillNet blanks each region's
 * results. Clone either keeps the identity or, with IsNew, produces a fresh set with a new Id and
 * empty totals. It copies settings and regions through their own Clone methods while sharing the
 * surface lookups.
 */
using TELBEZO.CIM.EarthworkProcessor.DataProvider;
using TELBEZO.CIM.EarthworkProcessor.Enums;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.EarthworkProcessor.Models
{
    [JsonObject(MemberSerialization.OptOut)]
    class EarthworkSet
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public LookupItem ProposedSurface { get; set; }
        public LookupItem ExistingSurface { get; set; }
        public FilterSelectionEnum SelectedFilterOption { get; set; }
        public FilterSettings FilterSettings { get; set; }
        public string Cut { get; set; }
        public string Fill { get; set; }
        public string Net { get; set; }
        public string StrippingVolume { get; set; }
        public bool IncludeLabel { get; set; }
        public bool IncludeShade { get; set; }
        public List<Region> Regions { get; set; }
        public bool MatchDefault { get; set; }
        public SurfacesStyles SurfacesStyles { get; set; }
        public BreaklineSettings BreaklineSettings { get; set; }
        public bool IsExpanded { get; set; }

        /// <summary>
        /// Computed from the regions and kept out of JSON. For regions of area 10 and 15 it gives
        /// 25, and with no regions it gives null rather than 0.
        /// </summary>
        [JsonIgnore]
        public double? Area
        {
            get
            {
                if (Regions.Count > 0)
                    return Regions.Select(r => r.Area).Sum();

                return null;
            }
        }

        internal void UpdateRegionCutFillNet()
        {
            foreach (var region in Regions)
            {
                // Empties the stripping, fill, net and cut text of each region, leaving the set's
                // own totals untouched.
                region.StrippingVolume = region.Fill = region.Net = region.Cut = string.Empty;
            }
        }

        /// <summary>
        /// Surface lookups are assigned rather than cloned, while filter, style, breakline and
        /// region data go through their own Clone methods, and IsNew is passed on to each region.
        /// Stripping volume is copied even when IsNew blanks cut, fill and net.
        /// </summary>
        internal EarthworkSet Clone(bool IsNew = false)
        {
            return new EarthworkSet
            {
                Id = IsNew ? Guid.NewGuid().ToString() : this.Id,
                Name = this.Name,
                ProposedSurface = this.ProposedSurface,
                ExistingSurface = this.ExistingSurface,
                SelectedFilterOption = this.SelectedFilterOption,
                FilterSettings = this.FilterSettings.Clone(),
                Regions = this.Regions.Select(item => item.Clone(IsNew)).ToList(),
                Cut = IsNew ? string.Empty : this.Cut,
                Fill = IsNew ? string.Empty : this.Fill,
                Net = IsNew ? string.Empty : this.Net,
                StrippingVolume = this.StrippingVolume,
                IncludeLabel = this.IncludeLabel,
                IncludeShade = this.IncludeShade,
                MatchDefault = this.MatchDefault,
                SurfacesStyles = this.SurfacesStyles.Clone(),
                BreaklineSettings = this.BreaklineSettings.Clone(),
                IsExpanded = this.IsExpanded,
            };
        }

        public EarthworkSet()
        {
            Id = Guid.NewGuid().ToString();
            // Both surfaces start as a default handle shown as "<None>".
            ProposedSurface = new LookupItem { Handle = default(Autodesk.AutoCAD.DatabaseServices.Handle), DisplayValue = "<None>" };
            ExistingSurface = new LookupItem { Handle = default(Autodesk.AutoCAD.DatabaseServices.Handle), DisplayValue = "<None>" };
            SelectedFilterOption = FilterSelectionEnum.BySelection;
            FilterSettings = new FilterSettings();
            Cut = string.Empty;
            Fill = string.Empty;
            Net = string.Empty;
            StrippingVolume = string.Empty;
            Regions = new List<Region>();
            MatchDefault = true;
            // Styles and breaklines are built from the current user settings, so a new set takes
            // whatever is stored there at creation.
            SurfacesStyles = new SurfacesStyles(UserSettings.Instance.EarthworkProcessorSettings.SurfacesStyles);
            BreaklineSettings = new BreaklineSettings(UserSettings.Instance.EarthworkProcessorSettings.BreaklineSettings);
        }
    }
}
