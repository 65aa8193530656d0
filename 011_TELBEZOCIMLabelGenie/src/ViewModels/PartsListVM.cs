/*
 * View model for one pipe network parts list that pairs a PipeNetworkMapping with one DomainVM for
 * pipes and one for structures. Name reads and writes the mapping directly and raises a change
 * notification, as SelectedDomain does. AddFamilies splits the parts list's family ids by domain
 * type and passes each set to its DomainVM.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using SM = Autodesk.Civil.DatabaseServices.Styles;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
	[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Dana's Commands")]
	[SuppressMessage("Style", "IDE0050:Convert to tuple", Justification = "Compiler not helpful")]
	internal class PartsListVM : CivilViewModelBase
	{
		private readonly DomainVM _pipes;
		private readonly DomainVM _structures;
		private readonly PipeNetworkMapping _pipeNetworkMapping;
		private readonly ObservableCollection<DomainVM> _domains;
		private DomainVM _selectedDomain;

		public DomainVM Pipes => this._pipes;

		public DomainVM Structures => this._structures;

		public PipeNetworkMapping PipeNetworkMapping => this._pipeNetworkMapping;

		/// <summary>
		/// There is no backing field: the mapping holds the name, so edits go straight into the
		/// settings.
		/// </summary>
		public string Name { get => _pipeNetworkMapping.Name; set { this._pipeNetworkMapping.Name = value; base.RaisePropertyChanged(nameof(Name)); } }

		public ObservableCollection<DomainVM> Domains => this._domains;

		public DomainVM SelectedDomain { get => this._selectedDomain; set { this._selectedDomain = value; base.RaisePropertyChanged(nameof(SelectedDomain)); } }

		internal void AddFamilies(Transaction transaction, SM.PartsList structuresPartsList, Autodesk.Civil.DatabaseServices.Pipe acadPipe, Autodesk.Civil.DatabaseServices.Structure acadStructure)
		{
			// Pipe-domain ids are paired with the pipe part and structure-domain ids with the
			// structure part. A null part makes that domain's call return without reading
			// anything.
			this.Pipes.AddFamilies(transaction, structuresPartsList.GetPartFamilyIdsByDomain(Autodesk.Civil.DatabaseServices.DomainType.Pipe), acadPipe);
			this.Structures.AddFamilies(transaction, structuresPartsList.GetPartFamilyIdsByDomain(Autodesk.Civil.DatabaseServices.DomainType.Structure), acadStructure);
		}
	}
}
