/*
 * Wraps one pipe network mapping as a bindable view model and splits it into a pipe domain and a
 * structure domain. Each DomainVM is built from the mapping's family list plus the plan, profile
 * and section label style names and defaults held in PipeMappingVM's static properties. Those
 * statics are only assigned in PipeMappingVM's constructor, so one must be built before any
 * PartsListVM. UpdateFromCatalog passes the catalog's family ids for each domain type, with a
 * sample part, to the matching DomainVM.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using NCatalog = Autodesk.Civil.DatabaseServices.Styles.PartsList;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
    internal class PartsListVM : CivilViewModelBase
    {
        #region Private Fields

        /// <summary>
        /// Backing field for SelectedDomain; the constructor sets it, so it is only null while
        /// construction is still running.
        /// </summary>
        private DomainVM _SelectedDomain;

        #endregion

        #region Public Constructors

        public PartsListVM(PipeNetworkMapping mapping) :
            base(TELBEZO.CIM.LabelGenie.Commands.CivilAddIn, "Parts List", null)
        {
            Mapping = mapping;
            PipeDomain = new DomainVM("Pipes", mapping.PipeFamilies, PipeMappingVM.PlanPipeStyleNames, PipeMappingVM.DefaultPlanPipeStyleName, PipeMappingVM.ProfilePipeStyleNames, PipeMappingVM.DefaultProfilePipeStyleName, PipeMappingVM.SectionPipeStyleNames, PipeMappingVM.DefaultSectionPipeStyleName);
            StructureDomain = new DomainVM("Structures", mapping.StructureFamilies, PipeMappingVM.PlanStructureStyleNames, PipeMappingVM.DefaultPlanStructureStyleName, PipeMappingVM.ProfileStructureStyleNames, PipeMappingVM.DefaultProfileStructureStyleName, PipeMappingVM.SectionStructureStyleNames, PipeMappingVM.DefaultSectionStructureStyleName);

            Domains = new ObservableCollection<DomainVM>
            {
                PipeDomain,
                StructureDomain
            };

            // Domains always holds exactly two entries with pipes first, so a new instance starts
            // on the pipe domain.
            SelectedDomain = Domains.First();
        }

        #endregion Public Constructors

        #region Public Properties

        public DomainVM PipeDomain { get; }

        public DomainVM StructureDomain { get; }

        public PipeNetworkMapping Mapping { get; }

        public string Name
        {
            get
            {
                return Mapping.Name;
            }
            set
            {
                // The name is written straight into the mapping; PipeMappingVM sorts its lists by
                // it and matches imported parts lists against it.
                Mapping.Name = value;
                RaisePropertyChanged(nameof(Name));
            }
        }

        public ObservableCollection<DomainVM> Domains { get; }

        public DomainVM SelectedDomain
        {
            get
            {
                return _SelectedDomain;
            }
            set
            {
                _SelectedDomain = value;
                RaisePropertyChanged(nameof(SelectedDomain));
            }
        }

        #endregion Public Methods

        /// <summary>
        /// The pipe or structure may be null when the importer could not create a sample part; each
        /// is passed on unchanged to its domain.
        /// </summary>
        internal void UpdateFromCatalog(Transaction trans, NCatalog partsList, Autodesk.Civil.DatabaseServices.Pipe pipe, Autodesk.Civil.DatabaseServices.Structure structure)
        {
            PipeDomain.UpdateFromCatalog(trans, partsList.GetPartFamilyIdsByDomain(Autodesk.Civil.DatabaseServices.DomainType.Pipe), pipe);
            StructureDomain.UpdateFromCatalog(trans, partsList.GetPartFamilyIdsByDomain(Autodesk.Civil.DatabaseServices.DomainType.Structure), structure);
        }
    }
}
