/*
 * View models for editing how part families and their sizes map to plan, profile and section label
 * styles, arranged as a tree of domain, families and sizes. Each level keeps an observable
 * view-model collection in step with the settings list it wraps, so every add, remove and reorder
 * is applied to both lists. DomainVM.UpdateFromCatalog walks the given catalog families and adds
 * any that are missing. It then hands each family a part, which the family swaps through every
 * size to read that size's name and description. Both levels then reorder their entries to match
 * catalog order. A family shows a style only when all its sizes agree, and setting the style
 * pushes it down to every size.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.AutoCAD.DatabaseServices;
using System.Linq;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Extensions;
using System.Windows.Input;
using TELBEZO.Wpf.Shared.Commands;
using System.ComponentModel;
using System.Windows.Threading;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    /// <summary>
    /// Root of the tree; families and sizes read the style lists and default styles through their
    /// Parent links.
    /// </summary>
    internal class DomainVM : CivilViewModelBase
    {
        public DomainVM(string name, IList<FamilyMapping> mappings, List<string> planStyles, string defaultPlanStyle, List<string> profileStyles, string defaultProfileStyle, List<string> sectionStyles, string defaultSectionStyle)
            : base(Commands.CivilAddIn, "Domain", null)
        {
            Name = name;
            PlanStyles = planStyles;
            DefaultPlanStyle = defaultPlanStyle;
            ProfileStyles = profileStyles;
            DefaultProfileStyle = defaultProfileStyle;
            SectionStyles = sectionStyles;
            DefaultSectionStyle = defaultSectionStyle;
            // Families is built in the same order as mappings, so positions in the two lists start
            // aligned.
            Families = new ObservableCollection<FamilyVM>(mappings.Select(f => new FamilyVM(f, this)));
            FamilyMappings = mappings;
            AddCommand = new AddInRelayCommand(AddExecute);
        }
        public string Name { get; }
        public List<string> PlanStyles { get; }
        public string DefaultPlanStyle { get; }
        public List<string> ProfileStyles { get; }
        public string DefaultProfileStyle { get; }
        public List<string> SectionStyles { get; }
        public string DefaultSectionStyle { get; }
        public IList<FamilyMapping> FamilyMappings { get; }
        public ObservableCollection<FamilyVM> Families { get; }
        public ICommand AddCommand { get; }

        /// <summary>
        /// Adds a mapping for each catalog family not already present, matching names while
        /// ignoring case. Each family then refreshes its sizes using part, and imported families
        /// are moved to the front in import order. When part is null the method returns without
        /// changes, because sizes can only be read by swapping that part.
        /// </summary>
        internal void UpdateFromCatalog(Transaction trans, ObjectIdCollection familyIds, Part part)
        {
            if (part is null)
                return;
            var importedFamilyNames = new List<string>();
            foreach (ObjectId id in familyIds)
            {
                // The family object is disposed in the finally block after each iteration,
                // including when the lookup or the size update throws.
                var family = trans.Get<PartFamily>(id);
                try
                {
                    importedFamilyNames.Add(family.Name);
                    var vm = Families.FirstOrDefault(f => f.Name.Equals(family.Name, StringComparison.InvariantCultureIgnoreCase));
                    if (vm is null)
                    {
                        var mapping = new FamilyMapping() { Name = family.Name };
                        vm = new FamilyVM(mapping, this);
                        FamilyMappings.Add(mapping);
                        Families.Add(vm);
                    }
                    vm.UpdateFromCatalog(trans, family, part);
                }
                finally { family?.Dispose(); }
            }

            // Sort by order of Import
            foreach (var change in Families.Select(f => new { Family = f, Index = importedFamilyNames.IndexOf(f.Name) }).Where(f => f.Index >= 0).OrderBy(f => f.Index).ToList())
            {
                // Entries are handled in ascending import index, so lower slots are filled first.
                // With imports [B, A] and Families [A, C, B], B moves to 0 giving [B, A, C], then
                // A moves to 1, and families that were not imported stay after them.
                // FamilyMappings receives the same moves so positions in both lists keep matching.
                Families.Remove(change.Family);
                Families.Insert(change.Index, change.Family);
                FamilyMappings.Remove(change.Family.Family);
                FamilyMappings.Insert(change.Index, change.Family.Family);
            }
        }

        /// <summary>
        /// Picks the first NewFamilyN not already in use, using a case-sensitive compare; with
        /// NewFamily1 and NewFamily2 present it yields NewFamily3. The new family is added to both
        /// lists.
        /// </summary>
        private void AddExecute(object obj)
        {
            // find some name that doesn't exist
            string name;
            var mapping = new FamilyMapping();
            int i = 0;
            do
            {
                i++;
                name = $"NewFamily{i}";
            } while (Families.Any(f => f.Name.Equals(name)));
            mapping.Name = name;
            Families.Add(new FamilyVM(mapping, this));
            FamilyMappings.Add(mapping);
        }

    }

    /// <summary>
    /// Wraps one FamilyMapping; Sizes mirrors Family.Sizes entry for entry.
    /// </summary>
    internal class FamilyVM : CivilViewModelBase
    {
        private readonly DomainVM Parent;
        public FamilyMapping Family { get; }
        public FamilyVM(FamilyMapping family, DomainVM parent)
            : base(Commands.CivilAddIn, "Family", null)
        {
            Parent = parent; Family = family;
            Sizes = new ObservableCollection<SizeVM>(family.Sizes.Select(m => new SizeVM(m, this)));
            // Subscribing lets a change in any size refresh the family's aggregated Plan and
            // Profile.
            foreach (var vm in Sizes)
                vm.PropertyChanged += Size_PropertyChanged;
            RemoveCommand = new AddInRelayCommand(RemoveExecute);
            AddCommand = new AddInRelayCommand(AddExecute);
        }

        /// <summary>
        /// When a size's Plan or Profile changes, this raises the matching "PlanOptions" or
        /// "ProfileOptions" notification. It then assigns null to the family property of the same
        /// name through reflection; the setter treats null as no change and only raises
        /// PropertyChanged, so bindings re-read the aggregated value. A Section change passes
        /// through with no action.
        /// </summary>
        private void Size_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(Plan):
                case nameof(Profile):
                    RaisePropertyChanged(e.PropertyName + "Options");
                    this.GetType().GetProperty(e.PropertyName).SetValue(this, null);
                    break;
            }
        }

        public List<string> PlanStyles => Parent.PlanStyles;
        public List<string> ProfileStyles => Parent.ProfileStyles;
        public List<string> SectionStyles => Parent.SectionStyles;

        public string Plan
        {
            // Returns the shared plan style when every size has the same one, otherwise null. An
            // empty Sizes list also yields null, because Distinct produces no values.
            get => Sizes.Select(s => s.Plan).Distinct().Count() == 1 ? Sizes.FirstOrDefault()?.Plan : null;
            set
            {
                // Re-raising on an unchanged value or on null only refreshes the binding; null
                // stands for mixed values, so it is never pushed down to the sizes.
                if (value == Plan) { RaisePropertyChanged("Plan"); return; }
                if (value == null) { RaisePropertyChanged("Plan"); return; }

                foreach (var size in Sizes)
                {
                    // The handler is detached while writing so the per-size notifications don't
                    // each trigger the reflection reset and Options notifications.
                    size.PropertyChanged -= Size_PropertyChanged;
                    size.Plan = value;
                    size.PropertyChanged += Size_PropertyChanged;
                }
            }
        }
        public string Profile
        {
            // Same aggregation rule as Plan, applied to the profile style.
            get => Sizes.Select(s => s.Profile).Distinct().Count() == 1 ? Sizes.FirstOrDefault()?.Profile : null;
            set
            {
                if (value == Profile) { RaisePropertyChanged("Profile"); return; }
                if (value == null) { RaisePropertyChanged("Profile"); return; }

                foreach (var size in Sizes)
                {
                    size.PropertyChanged -= Size_PropertyChanged;
                    size.Profile = value;
                    size.PropertyChanged += Size_PropertyChanged;
                }
            }
        }
        public string Section
        {
            // Same aggregation rule as Plan, applied to the section style.
            get => Sizes.Select(s => s.Section).Distinct().Count() == 1 ? Sizes.FirstOrDefault()?.Section : null;
            set
            {
                if (value == Section) { RaisePropertyChanged("Section"); return; }
                if (value == null) { RaisePropertyChanged("Section"); return; }
                foreach (var size in Sizes)
                {
                    size.PropertyChanged -= Size_PropertyChanged;
                    size.Section = value;
                    size.PropertyChanged += Size_PropertyChanged;
                }
            }
        }
        public string Name { get => Family.Name; set { Family.Name = value; RaisePropertyChanged("Name"); } }
        public ObservableCollection<SizeVM> Sizes { get; }
        public ICommand AddCommand { get; }
        private void AddExecute(object obj)
        {
            // find some name that doesn't exist
            string name;
            // A new size starts with the domain's default plan and profile styles; its name is
            // chosen as NewSizeN in the same way DomainVM picks new family names.
            var mapping = new SizeMapping() { Style = Parent.DefaultPlanStyle, ProfileStyle = Parent.DefaultProfileStyle };
            int i = 0;
            do
            {
                i++;
                name = $"NewSize{i}";
            } while (Sizes.Any(f => f.Name.Equals(name)));
            mapping.Name = name;
            mapping.Description = $"NewDescription";
            mapping.PropertyChanged += Size_PropertyChanged;
            Sizes.Add(new SizeVM(mapping, this));
            Family.Sizes.Add(mapping);
        }
        public ICommand RemoveCommand { get; }
        /// <summary>
        /// Removes this family from both of the parent's lists so they stay aligned.
        /// </summary>
        private void RemoveExecute(object obj)
        {
            Parent.Families.Remove(this);
            Parent.FamilyMappings.Remove(Family);
        }

        /// <summary>
        /// For each non-null size id, swaps part to that family and size so that its Description
        /// and PartSizeName describe it, then records the (name, description) pair. A mapping with
        /// the domain defaults is added when no size matches both the name, ignoring case, and the
        /// exact description. part is left on the last size it was swapped to.
        /// </summary>
        internal void UpdateFromCatalog(Transaction trans, PartFamily family, Part part)
        {
            var importedSizeNames = new List<Tuple<string, string>>();
            for (int i = 0; i < family.PartSizeCount; i++)
            {
                var name = "";
                var description = "";
                ObjectId id = family[i];
                if (!id.IsNull)
                {
                    part.SwapPartFamilyAndSize(family.Id, id);
                    description = part.Description;
                    try
                    {
                        name = part.PartSizeName;
                    }
                    catch
                    {
                        // When PartSizeName throws, a Structure falls back to its description as
                        // the name; any other part type skips the size, so it is neither recorded
                        // nor added.
                        if (part is Structure structure)
                            name = structure.Description;
                        else
                            continue;
                    }
                    importedSizeNames.Add(Tuple.Create(name, description));
                    if (!Sizes.Any(s => s.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase) && s.Description.Equals(description)))
                    {
                        var mapping = new SizeMapping(name, description, Parent.DefaultPlanStyle, Parent.DefaultProfileStyle, Parent.DefaultSectionStyle);
                        var size = new SizeVM(mapping, this);
                        size.PropertyChanged += Size_PropertyChanged;
                        Sizes.Add(size);
                        Family.Sizes.Add(mapping);
                    }

                }
            }

            // Sort by order of Import
            int position = 0;
            // Sizes matched by exact name and description move, in import order, to consecutive
            // positions starting at 0. With imports [(S2,d),(S1,d)] and Sizes [S1,S3,S2], S2 moves
            // to 0 giving [S2,S1,S3], then S1 moves to 1. A running position is used rather than
            // the import index, so gaps from unmatched imports don't push an insert out of range.
            foreach (var change in Sizes.Select(s => new { Size = s, Index = importedSizeNames.IndexOf(Tuple.Create(s.Name, s.Description)) }).Where(f => f.Index >= 0).OrderBy(f => f.Index).ToList())
            {
                int index = Sizes.IndexOf(change.Size);
                if (index != -1)
                {
                    Sizes.Remove(change.Size);
                    Sizes.Insert(position, change.Size);
                }
                // Sort mappings
                int mappingIndex = Family.Sizes.IndexOf(change.Size.Mapping);
                if (mappingIndex != -1)
                {
                    Family.Sizes.Remove(change.Size.Mapping);
                    // Math.Min clamps the insert when Family.Sizes holds fewer entries than this
                    // position.
                    Family.Sizes.Insert(Math.Min(position, Family.Sizes.Count), change.Size.Mapping);
                }
                position++;
            }
        }
    }

    /// <summary>
    /// Wraps one SizeMapping, with Plan mapping to the mapping's Style. Each setter writes straight
    /// through to the mapping and raises its own name, which FamilyVM listens to.
    /// </summary>
    internal class SizeVM : CivilViewModelBase
    {
        public FamilyVM Parent { get; }
        public SizeMapping Mapping { get; }
        public SizeVM(SizeMapping mapping, FamilyVM parent)
            : base(Commands.CivilAddIn, "Size", null)
        {
            Mapping = mapping; Parent = parent;
            RemoveCommand = new AddInRelayCommand(RemoveExecute);
        }
        /// <summary>
        /// The style lists come from the domain by way of the family.
        /// </summary>
        public List<string> PlanStyles => Parent.PlanStyles;
        public List<string> ProfileStyles => Parent.ProfileStyles;
        public List<string> SectionStyles => Parent.SectionStyles;

        public string Name { get => Mapping.Name; set { Mapping.Name = value; RaisePropertyChanged("Name"); } }
        public string Description { get => Mapping.Description; set { Mapping.Description = value; RaisePropertyChanged("Description"); } }
        public string Profile { get => Mapping.ProfileStyle; set { Mapping.ProfileStyle = value; RaisePropertyChanged("Profile"); } }
        public string Section { get => Mapping.SectionStyle; set { Mapping.SectionStyle = value; RaisePropertyChanged("Section"); } }
        public string Plan { get => Mapping.Style; set { Mapping.Style = value; RaisePropertyChanged("Plan"); } }

        public ICommand RemoveCommand { get; }
        /// <summary>
        /// Removes this size from both of the family's lists so they stay aligned.
        /// </summary>
        private void RemoveExecute(object obj)
        {
            Parent.Sizes.Remove(this);
            Parent.Family.Sizes.Remove(Mapping);
        }
    }
}
