/*
 * Holds a display name, a parent line's handle and display name, a station format string, a
 * selection flag, and two collections of station values, one given and one calculated. The
 * properties are plain get/set pairs that raise no notice when a value is replaced; only edits
 * inside the two collections are observable.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace TELBEZO.CIM.AutoGrader
{
    public class ParentLineStationObject
    {
        string _displayName;
        Handle _handle;
        string _lineDisplayName;
        public string DisplayName {
            get { return _displayName; }
            set {_displayName = value;}
        }
        public  Handle ParentLineHandle
        {
            get { return _handle; }
            set { _handle = value; }
        }

        public string ParentLineDisplayName
        {
            get { return _lineDisplayName; }
            set { _lineDisplayName = value; }
        }
        string _stationFormat;
        public string StationFormat
        {
            get { return _stationFormat; }
            set { _stationFormat = value; }
        }
        ObservableCollection<double> _stationValues;
        public ObservableCollection<double> StationValues
        {
            get { return _stationValues; }
            set { _stationValues = value; }
        }
        ObservableCollection<double> _calculatedStationValues;
        public ObservableCollection<double> CalculatedStationValues
        {
            get { return _calculatedStationValues; }
            set { _calculatedStationValues = value;}
        }
        bool _isSelected;
        public bool IsSelected 
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }
        /// <summary>
        /// Returns DisplayName, which stays null until it is set.
        /// </summary>
        public override string ToString()
        {
            return this.DisplayName;
        }
        /// <summary>
        /// Starts both collections empty, so callers can add stations without a null check; a
        /// setter can still replace either one with null.
        /// </summary>
        public ParentLineStationObject()
        {
            _stationValues = new ObservableCollection<double>();
            _calculatedStationValues = new ObservableCollection<double>();
        }
    }
}
