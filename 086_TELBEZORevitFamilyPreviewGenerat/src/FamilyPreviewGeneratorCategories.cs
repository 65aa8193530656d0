/*
 * Builds the two category lists shown by the family preview generator: categories already
 * assigned, read from the given data table, and categories still available to assign. Candidates
 * come from the dashboard data set, and only listed category IDs survive: some are offered
 * directly, and hosting categories are offered only through six generated hosting subcategories
 * that are not yet assigned. The available list is shown through a WPF collection view that sorts
 * by name and filters on the CategoriesFilter text. The view's sort and filter are set up in the
 * constructor before the lists are filled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using TELBEZO.Util;
using TELBEZO.Wpf.Shared.Collections;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.FamilyPreviewGeneratorData
{
    public class FamilyPreviewGeneratorCategories
    {
        /// <summary>
        /// Holds only what InterpretDataTable chose to offer, not every category from the dashboard
        /// data set.
        /// </summary>
        private ObservableRangeCollection<FamilyPreviewGeneratorCategory> _allCategories;
        /// <summary>
        /// Filled from the data table passed to the constructor; its IDs decide what is left out of
        /// the available list.
        /// </summary>
        private ObservableRangeCollection<FamilyPreviewGeneratorCategory> _checkedCategories;
        /// <summary>
        /// The default view returned by CollectionViewSource for the available collection, so other
        /// bindings to that same collection see the same sort and filter.
        /// </summary>
        private readonly ICollectionView _availableCategoriesView;
        private string _categoriesFilter;

        public ObservableRangeCollection<FamilyPreviewGeneratorCategory> AvailableCategories
        {
            get => _allCategories;
            private set => _allCategories = value;
        }

        public ObservableRangeCollection<FamilyPreviewGeneratorCategory> AssignedCategories
        {
            get => _checkedCategories;
            private set => _checkedCategories = value;
        }
        public ICollectionView AvailableCategoriesView => _availableCategoriesView;

        public string CategoriesFilter
        {
            get => _categoriesFilter;
            // The filter predicate reads this field each time it runs, so the view must be
            // refreshed for a new text to take effect.
            set
            {
                _categoriesFilter = value;
                AvailableCategoriesView?.Refresh();
            }
        }

        /// <summary>
        /// The view is configured before the collections are filled, so items added later are
        /// sorted and filtered as they arrive.
        /// </summary>
        public FamilyPreviewGeneratorCategories(FamilyPreviewGeneratorDS.CategoryDataTable dataTable)
        {
            AvailableCategories = new ObservableRangeCollection<FamilyPreviewGeneratorCategory>();
            AssignedCategories = new ObservableRangeCollection<FamilyPreviewGeneratorCategory>();

            _availableCategoriesView = CollectionViewSource.GetDefaultView(AvailableCategories);
            var sort = new SortDescription(nameof(FamilyPreviewGeneratorCategory.Name), ListSortDirection.Ascending);
            AvailableCategoriesView.SortDescriptions.Add(sort);
            // Case-insensitive substring match on the category name or on any subcategory name;
            // for example, the text "core" keeps a hosting parent named "Walls" because its
            // subcategory "Walls.Core" matches.
            AvailableCategoriesView.Filter = (c =>
            {
                // A null, empty or whitespace-only filter shows every available category.
                if (string.IsNullOrWhiteSpace(CategoriesFilter)) return true;

                string filterText = CategoriesFilter.ToLowerInvariant();
                if (c is FamilyPreviewGeneratorCategory si && ((si.Name != null && si.Name.ToLowerInvariant().Contains(filterText))
                    || (si.SubCategories != null && si.SubCategories.Any(sc => sc.Name != null && sc.Name.ToLowerInvariant().Contains(filterText)))))
                {
                    return true;
                }

                return false;
            });

            // Candidates must be loaded before the data table is read, since InterpretDataTable
            // filters them against the assigned entries.
            var categories = GetCategories();

            InterpretDataTable(categories, dataTable);
        }

        /// <summary>
        /// Copies only the ID and display name of each dashboard category, skipping obsolete ones
        /// and those that cannot be placed in a family file.
        /// </summary>
        private List<FamilyPreviewGeneratorCategory> GetCategories()
        {
            var categories = new List<FamilyPreviewGeneratorCategory>();

            var dashboardDS = Common.GetDashboardDataSet();

            foreach (var cat in dashboardDS.Category)
            {
                if (cat.IsObsolete) continue;
                if (!cat.IsFamilyFileCreatable) continue; // get out if category does not support placement in family

                categories.Add(new FamilyPreviewGeneratorCategory
                {
                    ID = cat.ID,
                    Name = cat.DisplayName,
                });

            }

            return categories;
        }

        /// <summary>
        /// Fills the assigned list first, then the available list, because every availability check
        /// compares against the assigned IDs.
        /// </summary>
        private void InterpretDataTable(List<FamilyPreviewGeneratorCategory> categories, FamilyPreviewGeneratorDS.CategoryDataTable dataTable)
        {
            // Each data table row is copied as is, keeping its hosting ID, parent category ID and
            // settings ID.
            foreach (var cat in dataTable)
            {
                var fpgCategory = new FamilyPreviewGeneratorCategory
                {
                    ID = cat.ID,
                    HostingID = cat.HostingID,
                    Name = cat.Name,
                    ParentCategoryID = cat.ParentCategoryID,
                    SettingsID = cat.SettingsID
                };

                AssignedCategories.Add(fpgCategory);
            }

            // Each candidate ends up in the available list at most once: through the direct list,
            // or as a hosting parent that still has subcategories left.
            foreach (var category in categories)
            {
                // A category already assigned is skipped entirely, including its generated
                // subcategories.
                if (AssignedCategories.Any(c => c.ID == category.ID)) continue;
                bool isHostableCategory = IsHostingCategory(category.ID);

                // Only IDs listed in IncludeCategory are offered directly; a candidate that is
                // neither listed there nor a hosting category is dropped.
                if (IncludeCategory(category.ID))
                    AvailableCategories.Add(category);

                // From here on only hosting categories continue.
                if (!isHostableCategory) continue;

                var subCategories = GetSubCategories(category);

                foreach (var subCat in subCategories)
                {
                    // A subcategory whose generated ID already appears among the assigned entries
                    // is not offered again.
                    if (AssignedCategories.Any(ac => ac.ID == subCat.ID)) continue;
                    category.SubCategories.Add(subCat);
                }

                // For example, if all six hosting subcategories of a wall category are already
                // assigned, the parent is not shown; if one is assigned, the parent appears with
                // the other five.
                if (category.SubCategories.Count <= 0) continue;
                AvailableCategories.Add(category);
            }
        }

        /// <summary>
        /// Returns true only for the fixed set of category IDs that are offered as plain,
        /// non-hosting entries.
        /// </summary>
        private bool IncludeCategory(int id)
        {
            switch (id)
            {
                case -2008165: //OST_TopSolidRoof
                case -2008128: //OST_PlaceHolderRoofs
                case -2008126: //OST_Roofs
                case -2008049: //OST_PlaceHolderParking
                case -2008010: //OST_Parking
                case -2003000: //OST_Topography
                case -2002000: //OST_Floors
                case -2001336: //OST_FloorsOverHang
                case -2000949: //OST_FloorFinish
                case -2000948: //OST_FloorFinishSurface
                case -2000909: //OST_Grids
                case -2000908:
                case -2000907:
                case -2000175: //OST_Furniture
                case -2000170: //OST_CurtainWallMullions
                case -2000127: //OST_PartMaterialOverrides - Parts were introduced in Revit 2014
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns true for IDs whose categories are offered through generated hosting
        /// subcategories instead of as plain entries.
        /// </summary>
        private bool IsHostingCategory(int id)
        {
            switch (id)
            {
                case -2008099: //OST_PlaceHolderWalls
                case -2008087: //OST_WallsStructure
                case -2008085: //OST_WallsFinish
                case -2008083: //OST_WallsExteriorFinish
                case -2008081: //OST_WallsInteriorFinish
                case -2008079: //OST_WallsRegionBased
                case -2008077: //OST_WallsRegionBasedStructure
                case -2008075: //OST_WallsRegionBasedFinish
                case -2008055: //OST_Site
                case -2009060: //OST_StructColumnsSurfaces
                case -2009030: //OST_ArchColumnsSurfaces
                case -2009013: //OST_StructColumns
                case -2008016: //OST_Site
                case -2008013: //OST_Columns
                case -2001370: //OST_DuctCurvesInsulationTags
                case -2001360: //OST_DuctInsulations
                case -2001354: //OST_DuctCenterLine
                case -2001350: //OST_DuctCurves
                case -2001330: //OST_DuctSystem
                case -2001320: //OST_Ductwork
                case -2001300: //OST_PipeCurvesInsulationTags
                case -2001260: //OST_PipeFittingsInsulationTags
                case -2001180: //OST_PipeInsulations
                case -2001160: //OST_PipeCenterline
                case -2001140: //OST_PipeCurves
                case -2001120: //OST_PipeSystem
                case -2001100: //OST_FabricationHangerAnnotation/OST_Pipework
                case -2001060: //OST_DuctFittingsInsulationTags
                case -2001040: //OST_FabricationHangerCenterline
                case -2001000: //OST_Conduit
                case -2000151: //OST_Topography Tags
                case -2000100: //OST_DuctTerminalFabricationHangerCenterline
                case -2000080: //OST_PipeFabricationHangerCenterline
                case -2000023: //OST_MasterWalls
                case -2000014: //OST_GenericModel
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Always returns six new entries, one per hosting ID from 0 to 5, named by appending a
        /// suffix to the parent's name and linked back through ParentCategoryID.
        /// </summary>
        private List<FamilyPreviewGeneratorCategory> GetSubCategories(FamilyPreviewGeneratorCategory cat)
        {
            var subCategories = new List<FamilyPreviewGeneratorCategory>
            {
                new FamilyPreviewGeneratorCategory
                {
                    // An ID is made by appending the sub-entry's HostingID digit to the parent
                    // ID's text, parsing the result and negating it. For example, a parent ID of
                    // -2008099 with HostingID 3 gives "-20080993", which becomes 20080993.
                    ParentCategoryID = cat.ID,
                    ID = -1 * int.Parse($"{cat.ID}3"),
                    HostingID = 3,
                    Name = cat.Name + ".Core"
                },
                new FamilyPreviewGeneratorCategory
                {
                    ParentCategoryID = cat.ID,
                    ID = -1 * int.Parse($"{cat.ID}5"),
                    HostingID = 5,
                    Name = cat.Name + ".Core.Face"
                },
                new FamilyPreviewGeneratorCategory
                {
                    ParentCategoryID = cat.ID,
                    ID = -1 * int.Parse($"{cat.ID}2"),
                    HostingID = 2,
                    Name = cat.Name + ".Exterior"
                },
                new FamilyPreviewGeneratorCategory
                {
                    ParentCategoryID = cat.ID,
                    ID = -1 * int.Parse($"{cat.ID}4"),
                    HostingID = 4,
                    Name = cat.Name + ".Exterior.Face"
                },
                new FamilyPreviewGeneratorCategory
                {
                    ParentCategoryID = cat.ID,
                    ID = -1 * int.Parse($"{cat.ID}0"),
                    HostingID = 0,
                    Name = cat.Name + ".Interior"
                },
                new FamilyPreviewGeneratorCategory
                {
                    ParentCategoryID = cat.ID,
                    ID = -1 * int.Parse($"{cat.ID}1"),
                    HostingID = 1,
                    Name = cat.Name + ".Interior.Face"
                }
            };

            return subCategories;
        }
    }
}
