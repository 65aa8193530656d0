/*
 * Keeps an observable list of PartsListVM wrappers in step with the caller's collection of
 * PipeNetworkMapping settings, so every add, remove or import changes both together. Add creates a
 * mapping under the first free "Parts List N" name, and Remove drops the selected one and moves
 * the selection to a neighbour. Import builds a temporary pipe network holding one sample pipe and
 * one sample structure. It then walks every parts list in the drawing, finds or creates the
 * mapping with the same name, fills it through PartsListVM.SetData, and aborts the transaction so
 * the drawing is left unchanged.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using TELBEZO.CIM.LabelGenie.Classes.Attributes;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Properties;
using TELBEZO.CIM.LabelGenie.Utilities;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
  class PipeMappingVM : CivilViewModelBase
  {
    /// <summary>
    /// Supplied and owned by the caller; this class only adds to and removes from it, mirroring
    /// each change in PartsLists.
    /// </summary>
    readonly ICollection<PipeNetworkMapping> _pipeNetworkMappings;
    public PipeMappingVM(ICollection<PipeNetworkMapping> pipeNetworkMappings)
    {
      _pipeNetworkMappings = pipeNetworkMappings;
      AddCommand = new AddInRelayCommand(AddClick, AddCanExecute);
      RemoveCommand = new AddInRelayCommand(RemoveClick, RemoveCanExecute);
      ImportCommand = new AddInRelayCommand(ImportClick);

      // One wrapper per existing mapping, in the collection's own order; the list is re-sorted
      // only after an add or an import.
      PartsLists = new ObservableCollection<PartsListVM>(_pipeNetworkMappings.Select(m => new PartsListVM(m)));
    }
    public ObservableCollection<PartsListVM> PartsLists { get; }
    PartsListVM _selectedPartsList;
    public PartsListVM SelectedPartsList
    {
      get { return _selectedPartsList; }
      set
      {
        _selectedPartsList = value;
        RaisePropertyChanged(nameof(SelectedPartsList));
      }
    }
    public static List<string> PropertyBlacklist { get; private set; }
    public static List<string> PartsListSetsBlacklist { get; private set; }
    public static List<string> PartsListsBlacklist { get; private set; }
    public static List<string> PartsListStylesBlacklist { get; private set; }
    public static List<string> PropStylesFellowsBlacklist { get; private set; }
    public static List<string> LabelStylesBlacklist { get; private set; }

    public static string PipeNotProf { get; private set; }
    public static string StrcNotProf { get; private set; }
    public static string LblLookupFrnName { get; private set; }
    public static string CriteriaLookupFrnName { get; private set; }
    public static string PipeRuleSet { get; private set; }
    public static string StrcRuleSet { get; private set; }
    public ICommand AddCommand { get; }
    void AddClick(object o)
    {
      // get unique mapping name
      PipeNetworkMapping newMapping = new PipeNetworkMapping();
      // Counts up until a name is free: with "Parts List 1" and "Parts List 2" present, the loop
      // ends at "Parts List 3". This check is case-sensitive, unlike the import's name lookup.
      int counter = 0;
      string name;
      do
      {
        ++counter;
        name = $"Parts List {counter}";
      } while (PartsLists.Any(f => f.Name.Equals(name)));
      newMapping.Name = name;

      // add to viewmodel collection and settings collection
      PartsLists.Add(new PartsListVM(newMapping));
      // Re-sorts by name so the new entry does not stay at the end of the list.
      PartsLists.SwapList(PartsLists.OrderBy(p => p.Name).ToList());
      _pipeNetworkMappings.Add(newMapping);
    }
    bool AddCanExecute(object o)
    {
      string name = (string)o;

      // True when no mapping has this name, ignoring case; the command parameter must be a string
      // or the cast throws.
      return _pipeNetworkMappings.All(m => !m.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase));
    }
    public ICommand RemoveCommand { get; }
    void RemoveClick(object o)
    {
      PartsListVM l = SelectedPartsList;
      // Index taken before removal so the selection can move to the item that slides into that
      // slot. Removing index 2 of 3 leaves 2 items, and Math.Min(2, 1) selects index 1.
      int selectedIndex = PartsLists.IndexOf(l);
      PartsLists.Remove(l);
      _pipeNetworkMappings.Remove(l.GetMapping());

      if (PartsLists.Count > 0)
      {
        SelectedPartsList = PartsLists[Math.Min(selectedIndex, PartsLists.Count - 1)];
      }
    }
    bool RemoveCanExecute(object o)
    {
      // Keeps the command disabled without a selection, because RemoveClick uses SelectedPartsList
      // without a null check.
      return !(SelectedPartsList == null);
    }
    public ICommand ImportCommand { get; }
    void ImportClick(object _)
    {
      Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument.Database;
      CivilDocument doc = CivilApplication.ActiveDocument;

      try
      {
        // The finally block clears this even when the import throws.
        ShowProgress = true;
        Progress.IsIndeterminate = true;

        using (Transaction trans = db.TransactionManager.StartTransaction())
        {
          string name = "_Temp_".Replace(" ", "");
          ObjectId networkId = Network.Create(doc, ref name);
          // The drawing's first parts list supplies the sample pipe and structure families; First
          // throws if the drawing has no parts lists.
          ObjectId partsListId = doc.Styles.PartsListSet.First();
          using (Network network = trans.GetObject<Network>(networkId, OpenMode.ForWrite))
          using (PartsList partsList = trans.GetObject<PartsList>(partsListId, OpenMode.ForRead))
          using (PartFamily pipeFamily = partsList.GetPartFamilyIdsByDomain(DomainType.Pipe).Count > 0 ? trans.GetObject<PartFamily>(partsList.GetPartFamilyIdsByDomain(DomainType.Pipe)[0], OpenMode.ForRead) : null)
          using (PartFamily structFamily = partsList.GetPartFamilyIdsByDomain(DomainType.Structure).Count > 0 ? trans.GetObject<PartFamily>(partsList.GetPartFamilyIdsByDomain(DomainType.Structure)[0], OpenMode.ForRead) : null)
          {
            // Set before parts are added so the first family and size can be placed in the
            // network.
            network.PartsListId = partsListId;

            ObjectId pipeId = ObjectId.Null;
            Pipe pipe = null;
            try
            {
              // Adds a short sample pipe from the first family's first size. A missing family or a
              // failed add is swallowed, leaving pipe null.
              network.AddLinePipe(pipeFamily.Id, pipeFamily[0], new LineSegment3d(Point3d.Origin, Point3d.Origin + new Vector3d(1.0, 1.0, 1.0)), ref pipeId, false);
              pipe = trans.GetObject<Pipe>(pipeId, OpenMode.ForWrite);
            }
            catch
            {
            }
            ObjectId structId = ObjectId.Null;
            Structure struc = null;
            try
            {
              // Same pattern for the structure: on any failure struc stays null and the import
              // goes on.
              network.AddStructure(structFamily.Id, structFamily[0], Point3d.Origin, 0.0, ref structId, false);
              struc = trans.GetObject<Structure>(structId, OpenMode.ForWrite);
            }
            catch
            { 
            }
            // A using block accepts null, so a part that failed to be created is simply not
            // disposed.
            using (pipe)
            using (struc)
            {
              // One progress step per parts list, advanced at the end of each loop pass.
              Progress.Count = doc.Styles.PartsListSet.Count;
              foreach (ObjectId partsListSetId in doc.Styles.PartsListSet)
              {
                PartsList importPL = trans.GetObject<PartsList>(partsListSetId, OpenMode.ForRead);
                try
                {
                  // Matches by name ignoring case, so re-importing updates the existing mapping
                  // instead of adding a duplicate.
                  PartsListVM l = PartsLists.FirstOrDefault(p => p.Name.Equals(importPL.Name, StringComparison.InvariantCultureIgnoreCase));
                  if (l == null)
                  {
                    PipeNetworkMapping m = new PipeNetworkMapping { Name = importPL.Name };
                    l = new PartsListVM(m);
                    _pipeNetworkMappings.Add(m);
                    PartsLists.Add(l);
                  }

                  // Points the temporary network at the parts list being read before SetData
                  // receives the sample pipe and structure.
                  network.PartsListId = partsListSetId;
                  l.SetData(trans, importPL, pipe, struc);
                }
                finally
                {
                  // Disposed even when SetData throws, so each opened parts list is released.
                  importPL?.Dispose();
                }

                Progress.ProgressChanged(null);
              }
            }
            // Rolls back the temporary network and its parts, so only the mappings in memory keep
            // the imported data.
            trans.Abort();
          }
        }
      }
      finally
      {
        ShowProgress = false;
      }

      // Re-sorts by name because newly imported mappings were appended at the end.
      PartsLists.SwapList(PartsLists.OrderBy(p => p.Name).ToList());
      if (SelectedPartsList == null)
      {
        // Keeps an existing selection; otherwise selects the first entry, or null if the list is
        // empty.
        SelectedPartsList = PartsLists.FirstOrDefault();
      }
    }
    bool _showProgress;
    public bool ShowProgress
    {
      get { return _showProgress; }
      set
      {
        _showProgress = value;
        RaisePropertyChanged(nameof(ShowProgress));
      }
    }
    /// <summary>
    /// Shared with the view; ImportClick sets its count and reports one step per parts list.
    /// </summary>
    public ProgressNotifier Progress { get; } = new ProgressNotifier();
  }
}
