/*
 * Backs a filter dialog by editing the FilterSettings copy returned from existFilter.Clone() and
 * exposing it through Settings. The four commands pass a field name or FilterFields value into
 * reflection, which picks the FilterProperty on Settings with that name. The Select commands
 * append the value currently picked through RegionInfoDataProvider to its Include or Exclude
 * pattern text. The Expand commands open a detail dialog over that text, with OwnerWindow as
 * owner. GetFilteredRegions then queries the base drawing with Settings and keeps the closed
 * regions in FilteredRegions.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.EarthworkProcessor.DataProvider;
using TELBEZO.CIM.EarthworkProcessor.Enums;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.Windows;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

namespace TELBEZO.CIM.EarthworkProcessor.ViewModels
{
    internal class FilterViewModel : ViewModelBase, IDisposable
    {
        #region private members
        RegionInfoDataProvider _regionInfoDataProvider;
        Window _filterWin;
        ObservableCollection<String> _allSites;
        FilterSettings _filterSettings;
        List<Models.Region> _tempFilteredRegions;
        bool _isOk;
        #endregion

        public ObservableCollection<String> AllSites
        {
            get { return _allSites; }
            set
            {
                _allSites = value;
                OnPropertyChanged("AllSites");
            }
        }
        public FilterSettings Settings
        {
            get { return _filterSettings; }
        }
        public List<Models.Region> FilteredRegions
        {
            get { return _tempFilteredRegions; }
            private set
            {
                _tempFilteredRegions = value;
            }
        }

        /// <summary>
        /// Return true if user pressed OK to accept the filters
        /// </summary>
        public bool IsOK
        {
            get { return _isOk; }
            private set
            {
                _isOk = value;
            }
        }

        
        public ICommand SelectToIncludeCommand { get; private set;}

        public ICommand SelectToExcludeCommand {get; private set;}
        
        public ICommand ExpandToIncludeCommand { get; private set; }

        public ICommand ExpandToExcludeCommand {get; private set;}


        public FilterViewModel(FilterSettings existFilter)
        {
            // IsOK starts true, and only GetFilteredRegions clears it, when a matched region is
            // not closed.
            IsOK = true;
            // The commands below edit this object, not existFilter, and Settings returns this same
            // object.
            _filterSettings = existFilter.Clone();
            _regionInfoDataProvider = new RegionInfoDataProvider();
            AllSites = _regionInfoDataProvider.GetSiteCodeList();

            // Each command passes its parameter straight through: the Select handlers cast it to
            // FilterFields, and the Expand handlers use its ToString() as a property name.
            SelectToIncludeCommand = new RelayCommand((e) => SelectAddToInclude(e));
            SelectToExcludeCommand = new RelayCommand((e) => SelectAddToExclude(e));
            ExpandToIncludeCommand = new RelayCommand((e) => ExpandAddToInclude(e));
            ExpandToExcludeCommand = new RelayCommand((e) => ExpandAddToExclude(e));
            
        }

        private void ExpandAddToInclude(object e)
        {
            string filterProp = e.ToString();
            // The parameter text must name a property of Settings that holds a FilterProperty. Its
            // Include text is shown in the dialog and replaced only when the dialog returns true.
            var filter = this.Settings.GetType().GetProperty(filterProp).GetValue(this.Settings) as FilterSettings.FilterProperty;
            //WPF window expand
            string newPatterns;
            if (FilterDetailWindow.ShowFilterDetailDialog(new FilterDetailViewModel(filter.Include, OwnerWindow), out newPatterns))
            {
                filter.Include = newPatterns;
            }
        }
        private void ExpandAddToExclude(object e)
        {
            string filterProp = e.ToString();
            // Same lookup as the include case, but the dialog edits and writes back the Exclude
            // text.
            var filter = this.Settings.GetType().GetProperty(filterProp).GetValue(this.Settings) as FilterSettings.FilterProperty;
            //WPF window expand
            string newPatterns;
            if (FilterDetailWindow.ShowFilterDetailDialog(new FilterDetailViewModel(filter.Exclude, OwnerWindow), out newPatterns))
            {
                filter.Exclude = newPatterns;
            }
        }

        private void SelectAddToInclude(object e)
        {
            // The parameter must be a boxed FilterFields value, or the cast throws.
            FilterFields detailViewType = (FilterFields)e;
            //get selected text and save
            var detailItem = _regionInfoDataProvider.GetDetailItem(detailViewType);
            if (detailItem == null)
                return; //nothing is selected

            // The enum member's name is used as a property name on both Settings and the selected
            // detail item, so each FilterFields member used here needs a same-named property on
            // both types.
            var filterProp = this.Settings.GetType().GetProperty(detailViewType.ToString()).GetValue(this.Settings) as FilterSettings.FilterProperty;
            var filter = detailItem.GetType().GetProperty(detailViewType.ToString()).GetValue(detailItem) as string;
            // Blank or whitespace Include text is replaced outright. Otherwise the value is
            // appended after a ';' unless MatchPatterns already reports a match. For example, "A1"
            // plus a selection of "B2" gives "A1;B2".
            if (string.IsNullOrWhiteSpace(filterProp.Include))
            {
                filterProp.Include = filter;
            }
            else {
                if (!FilterSettings.FilterProperty.MatchPatterns(filterProp.Include, filter))
                {
                    filterProp.Include += ";" + filter;
                }
            }

        }

        private void SelectAddToExclude(object e)
        {
            FilterFields detailViewType = (FilterFields)e;
            //get selected text and save
            var detailItem = _regionInfoDataProvider.GetDetailItem(detailViewType);
            if (detailItem == null)
                return; //nothing is selected

            var filterProp = this.Settings.GetType().GetProperty(detailViewType.ToString()).GetValue(this.Settings) as FilterSettings.FilterProperty;
            var filter = detailItem.GetType().GetProperty(detailViewType.ToString()).GetValue(detailItem) as string;
            // Mirrors the include logic for the Exclude pattern list.
            if (string.IsNullOrWhiteSpace(filterProp.Exclude))
            {
                filterProp.Exclude = filter;
            }
            else
            {
                if (!FilterSettings.FilterProperty.MatchPatterns(filterProp.Exclude, filter))
                {
                    filterProp.Exclude += ";" + filter;
                }
            }
        }

        /// <summary>
        /// Gets all the filtered regions based on Filter settings
        /// </summary>
        internal void GetFilteredRegions()
        {
            //open database and transaction
            Database db = EarthworkProcessor.GetBaseDrawingDocument().Database;
            // One transaction serves both the query and Region.Create, so the ObjectIds are opened
            // in the same transaction. It is disposed without a Commit call, since nothing here
            // writes.
            using (var trans = db.TransactionManager.StartTransaction())
            {
                //filter the regions for region lists display
                ObjectId[] matchedRegions = EarthworkProcessor.QueryRegionsWithFilters(db, trans, Settings);
                // A null result leaves FilteredRegions as it was, which is null on a fresh
                // instance.
                if (matchedRegions != null)
                {
                    List<Models.Region> converted = new List<Models.Region>();
                    foreach(var r in matchedRegions){
                        Models.Region reg = Models.Region.Create(trans, r);
                        // Null results from Region.Create are skipped silently. An open region is
                        // left out and clears IsOK, but the loop still collects the remaining
                        // closed regions.
                        if (reg != null)
                        {
                            if (reg.IsClosed)
                            {
                                converted.Add(reg);
                            }
                            else { 
                                IsOK = false; //Not close region, it cannot be added
                            }
                        }
                    }
                    // The list is replaced as a whole. The setter raises no property change.
                    FilteredRegions = converted;
                   
                }
            }
        }
        
        /// <summary>
        /// Window object that owns the filter detail dialogs
        /// </summary>
        public Window OwnerWindow
        {
            get { return _filterWin; }
            set { _filterWin = value; }
        }
      
        #region IDisposable Members

        /// <summary>
        /// Only suppresses finalization. The class holds no handles of its own to release here.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
