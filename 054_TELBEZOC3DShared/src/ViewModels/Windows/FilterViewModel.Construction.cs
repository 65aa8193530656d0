using System;
using System.Collections.Generic;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.Wpf.Shared.Commands;

namespace TELBEZO.C3D.Shared.ViewModels.Windows
{
    public partial class FilterViewModel
    {
        /// <summary>
        /// Picks the provider for the object types, wires the window's commands, keeps only the
        /// manually selected objects of those types and lists the drawing's sites.
        /// </summary>
        /// <param name="includeXrefs">Whether objects of attached drawings count too (the add-ins pass it; the providers
        /// read the current drawing's own objects).</param>
        public FilterViewModel(CivilAddIn civilAddIn, FilterSettings settings, List<Type> filterObjectTypes,
                               bool useSurveyPoints = false, bool addToSelection = false, bool allObjectsInExtent = false, bool includeXrefs = false)
            : base(civilAddIn, null)
        {
            CivilAddIn = civilAddIn;
            Settings = settings;
            FilterObjectTypes = filterObjectTypes;
            UseSurveyPoints = useSurveyPoints;
            AddToSelection = addToSelection;
            AllObjectsInExtent = allObjectsInExtent;
            _provider = GetProvider(filterObjectTypes);
            _isEnabled = new EnabledHelper(_provider);

            _selectInDrawingCommand = new RelayCommand(OnSelectInDrawingExecute);
            _clearManuallySelectedObjectsCommand = new RelayCommand(ClearManuallySelectedObjectsExecute);
            _byFilterSelectionCommand = new RelayCommand(ByFilterSelectionExecute);
            _clearAllFiltersCommand = new RelayCommand(ClearAllFiltersExecute);
            ExpandToIncludeCommand = new RelayCommand(OnExpandToIncludeExecute);
            ExpandToExcludeCommand = new RelayCommand(OnExpandToExcludeExecute);
            _addToIncludeCommand = new RelayCommand(AddToIncludeExecute);
            _addToExcludeCommand = new RelayCommand(AddToExcludeExecute);

            ConvertSelectionType();
            AllSites = GetAllSites();
        }
    }
}
