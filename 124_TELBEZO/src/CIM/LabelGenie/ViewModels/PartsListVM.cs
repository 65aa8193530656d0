/*
 * View models for editing how pipe and structure part families are mapped. PartsListVM wraps a
 * PipeNetworkMapping settings object and builds two DomainVM instances from its family lists and
 * from lists and defaults held on PipeMappingVM, then selects the first one. UpdateFamilies opens
 * each part family of a parts list inside the caller's transaction. It adds a mapping for any
 * family not yet known, updates each family, and reorders the family list to follow the parts
 * list. Each add and reorder in DomainVM is applied both to the FamilyVM collection and to the
 * FamilyMapping list it wraps, so the two stay in step.
 */
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TELBEZO.CIM.LabelGenie.Extensions;
using Autodesk.Civil.DatabaseServices.Styles;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    class PartsListVM : ViewModelBase
    {
        private readonly TELBEZO.CIM.LabelGenie.Classes.Settings.PipeNetworkMapping settings;
        private readonly DomainVM pipeDomain;
        private readonly DomainVM structDomain;

        private readonly ObservableCollection<DomainVM> _domains;
        private DomainVM _selectedDomain;

        public PartsListVM(TELBEZO.CIM.LabelGenie.Classes.Settings.PipeNetworkMapping wizardSettings)
        {
            settings = wizardSettings;

            // The two domains differ only in their display name, their source family list and the
            // PipeMappingVM members passed in. The structure domain uses the Structure-prefixed
            // members.
            pipeDomain = new DomainVM("Pipes", wizardSettings.PipeFamilies, PipeMappingVM.LeaderLines, PipeMappingVM.ProfilePlantStyle, PipeMappingVM.ProfileSectionStyle, PipeMappingVM.SectionPlantStyle, PipeMappingVM.PlantSectionStyle, PipeMappingVM.CrossingPipeProfileStyle);
            structDomain = new DomainVM("Structures", wizardSettings.StructureFamilies, PipeMappingVM.StructureLeaderLines, PipeMappingVM.StructureProfilePlantStyle, PipeMappingVM.StructureProfileSectionStyle, PipeMappingVM.StructureSectionPlantStyle, PipeMappingVM.StructurePlantSectionStyle, PipeMappingVM.StructureCrossingPipeProfileStyle);

            _domains = new ObservableCollection<DomainVM>()
            {
                pipeDomain, structDomain
            };
            // First() is the pipe domain, so the view starts on pipes.
            SelectedDomain = Domains.First();
        }

        public PipeNetworkMapping WizardSettings => settings;
        public DomainVM PipeDomain => pipeDomain;
        public DomainVM StructDomain => structDomain;

        public string Name
        {
            get { return WizardSettings.Name; }
            // The name is stored on the settings object itself, so there is no local copy to keep
            // in sync.
            set { WizardSettings.Name = value; RaisePropertyChanged("Name"); }
        }

        public ObservableCollection<DomainVM> Domains
        {
            get { return _domains; }
        }

        public DomainVM SelectedDomain
        {
            get { return _selectedDomain; }
            set
            {
                _selectedDomain = value;
                RaisePropertyChanged("SelectedDomain");
            }
        }

        internal void UpdateFamilies(Transaction tr, PartsList partsList, Pipe pipe, Structure structure)
        {
            // Each domain receives only the family ids of its own DomainType, along with the
            // sample part of that kind.
            PipeDomain.UpdateFamilies(tr, partsList.GetPartFamilyIdsByDomain(DomainType.Pipe), pipe);
            StructDomain.UpdateFamilies(tr, partsList.GetPartFamilyIdsByDomain(DomainType.Structure), structure);
        }
    }

    class DomainVM : ViewModelBase
    {
        private readonly string _name;
        private readonly List<string> _planStyles;
        private readonly string _defaultPlanStyle;
        private readonly List<string> _profileStyles;
        private readonly string _defaultProfileStyle;
        private readonly List<string> _leaderLines;
        private readonly string _defaultLeaderLine;
        private readonly IList<FamilyMapping> familiesMap;
        private readonly ObservableCollection<FamilyVM> _families;
        private readonly System.Windows.Input.ICommand _addCommand;

        public DomainVM(string name, IList<FamilyMapping> _map, List<string> planStyles, string defaultPlanStyle, List<string> profileStyles, string defaultProfilePlantStyle, List<string> leaderLines, string defaultLeaderLine)
        {
            _name = name;
            _planStyles = planStyles;
            _defaultPlanStyle = defaultPlanStyle;
            _profileStyles = profileStyles;
            _defaultProfileStyle = defaultProfilePlantStyle;
            _leaderLines = leaderLines;
            _defaultLeaderLine = defaultLeaderLine;
            // Each FamilyVM gets a back-reference to this domain and is built in the same order as
            // the mapping list.
            _families = new ObservableCollection<FamilyVM>(_map.Select(k => new FamilyVM(k, this)));
            // The list passed in is kept as a reference, not copied, so the adds and reorders
            // below act on that list.
            familiesMap = _map;
            // The command parameter is ignored by AddFamily.
            _addCommand = new RelayCommand(AddFamily);
        }

        public string Name
        {
            get { return _name; }
        }

        public List<string> PlanStyles
        {
            get { return _planStyles; }
        }
        public string DefaultPlanStyle
        {
            get { return _defaultPlanStyle; }
        }
        public List<string> ProfileStyles
        {
            get { return _profileStyles; }
        }
        public string DefaultProfileStyle
        {
            get { return _defaultProfileStyle; }
        }
        public List<string> LeaderLines
        {
            get { return _leaderLines; }
        }
        public string DefaultLeaderLine
        {
            get { return _defaultLeaderLine; }
        }
        public IList<FamilyMapping> DomainFamilyMaps => familiesMap;

        public ObservableCollection<FamilyVM> Families
        {
            get { return _families; }
        }

        public System.Windows.Input.ICommand AddCommand => _addCommand;

        internal void UpdateFamilies(Transaction tr, ObjectIdCollection partFamilyIds, Part part)
        {
            var importedFamilyNames = new List<String>();

            foreach (ObjectId id in partFamilyIds)
            {
                // The family is opened read-only through the caller's transaction, so the caller
                // must keep that transaction open during this loop.
                var family = tr.GetObject<PartFamily>(id, OpenMode.ForRead);
                try 
                {
                    importedFamilyNames.Add(family.Name);

                    // The match ignores case, so a family "Concrete" updates an existing entry
                    // "concrete" instead of creating a duplicate.
                    var match = Families.FirstOrDefault(f => f.Name.Equals(family.Name, StringComparison.InvariantCultureIgnoreCase));
                    if (match == null)
                    {
                        // The new mapping carries only the family name until UpdateFamily fills
                        // it.
                        var newfamilyMap = new FamilyMapping() { Name = family.Name };
                        match = new FamilyVM(newfamilyMap, this);
                        DomainFamilyMaps.Add(newfamilyMap);
                        Families.Add(match);
                    }
                    match.UpdateFamily(tr, family, part);
                }
                finally 
                {
                    // Disposal sits in finally so the opened family is released even if
                    // UpdateFamily throws.
                    family?.Dispose();
                }
            }

            // ToList takes a snapshot first, because the collection is changed inside the loop.
            // Items are moved in ascending import index. For example, with imported [B, A] and
            // Families [A, C, B], B goes to 0 and then A to 1, giving [B, A, C]. Families not in
            // the parts list end up after the imported ones.
            foreach (var item in Families
                .Select(f => new { Family = f, Index = importedFamilyNames.IndexOf(f.Name) })
                .Where(f => f.Index >= 0)
                .OrderBy(f => f.Index)
                .ToList())
            {
                Families.Remove(item.Family);
                Families.Insert(item.Index, item.Family);

                // The same move is made on the mapping list, so the saved order matches the
                // displayed order.
                DomainFamilyMaps.Remove(item.Family.FamilyMapping);
                DomainFamilyMaps.Insert(item.Index, item.Family.FamilyMapping);
            }
        }

        private void AddFamily(object obj)
        {
            var map = new FamilyMapping();
            string name;
            int count = 0;

            // This picks the lowest unused "LabelN". For example, if Label1 and Label2 exist, the
            // new family becomes Label3. The name comparison is case-sensitive.
            do
            {
                count++;
                name = $"Label{count}";
            }
            while (Families.Any(f => f.Name.Equals(name)));

            map.Name = name;
            Families.Add(new FamilyVM(map, this));
            DomainFamilyMaps.Add(map);
        }
    }
}
