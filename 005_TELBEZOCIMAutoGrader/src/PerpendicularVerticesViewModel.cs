/*
 * Backs a vertex-selection dialog with twelve boolean flags, one per vertex type, plus the summary
 * flags CheckAll and CheckNone. The constructor copies a name-to-bool dictionary into the flags,
 * and UpdateVerticesDictionary writes them back into a new dictionary under the same twelve names.
 * Three relay commands keep the summary flags consistent: two set or clear every vertex flag, and
 * CheckChanged recomputes the summaries after one flag changes. Each setter raises a
 * property-changed notification under its own property name so bindings refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Commands;
using TELBEZO.Wpf.Shared.Handles;

namespace TELBEZO.CIM.AutoGrader
{
    public class PerpendicularVerticesViewModel : CivilViewModelBase
    {
        #region Private Fields

        /// <summary>
        /// These commands are created once in the constructor; their setters exist, but nothing in
        /// this class reassigns them.
        /// </summary>
        private ICommand _checkAllCommand;
        private ICommand _checkNoneCommand;
        private ICommand _checkChangedCommand;

        /// <summary>
        /// Holds the map passed to the constructor until UpdateVerticesDictionary replaces it with
        /// a rebuilt one.
        /// </summary>
        private Dictionary<string, bool> _vertices;
        /// <summary>
        /// These are stored values, not computed from the twelve vertex flags; only the command
        /// methods and SetValuesForCheckBoxes update them.
        /// </summary>
        private bool _checkAll;
        private bool _checkNone;
        /// <summary>
        /// There is one backing field per vertex type, and each maps to a fixed key string in
        /// SetValuesForCheckBoxes and UpdateVerticesDictionary.
        /// </summary>
        private bool _pointOfIntersection;
        private bool _throughPoints;
        private bool _beginofObject;
        private bool _endofObject;
        private bool _pointofCurvature;
        private bool _pointofTangency;
        private bool _pointofCompoundCurvature;
        private bool _pointofReverseCurvature;
        private bool _highPoints;
        private bool _lowPoints;
        private bool _curveMidPoints;
        private bool _lineMidPoints;

        #endregion

        #region Constructor

        public PerpendicularVerticesViewModel(Dictionary<string, bool> vertices)
            : base(Commands.CivilAddIn, "Perpendicular Vertices", new Win32WinFormWrapper(MainWindow.Instance))
        {
            // Vertices must be assigned before SetValuesForCheckBoxes runs, because that method
            // iterates it. A null dictionary makes the Count read throw, and an unrecognised key
            // throws NotImplementedException; both escape the constructor.
            Vertices = vertices;
            CheckAllCommand = new AddInRelayCommand(CheckAllBoxes);
            CheckNoneCommand = new AddInRelayCommand(UncheckAllBoxes);
            CheckChangedCommand = new AddInRelayCommand(CheckChanged);
            SetValuesForCheckBoxes();
        }
        #endregion

        #region Public Properties

        public ICommand CheckAllCommand
        {
            get => _checkAllCommand;
            set => _checkAllCommand = value;
        }
        public ICommand CheckNoneCommand
        {
            get => _checkNoneCommand;
            set => _checkNoneCommand = value;
        }
        public ICommand CheckChangedCommand
        {
            get => _checkChangedCommand;
            set => _checkChangedCommand = value;
        }
        public Dictionary<string, bool> Vertices
        {
            get { return _vertices; }
            set
            {
                _vertices = value;
                RaisePropertyChanged("Vertices");
            }
        }
        public bool CheckAll
        {
            get { return _checkAll; }
            set
            {
                _checkAll = value;
                RaisePropertyChanged("CheckAll");
            }
        }
        public bool CheckNone
        {
            get { return _checkNone; }
            set
            {
                _checkNone = value;
                RaisePropertyChanged("CheckNone");
            }
        }
        public bool PointOfIntersection
        {
            get { return _pointOfIntersection; }
            set
            {
                _pointOfIntersection = value;
                RaisePropertyChanged("PointOfIntersection");
            }
        }
        public bool ThroughPoints
        {
            get { return _throughPoints; }
            set
            {
                _throughPoints = value;
                RaisePropertyChanged("ThroughPoints");
            }
        }
        public bool BeginofObject
        {
            get { return _beginofObject; }
            set
            {
                _beginofObject = value;
                RaisePropertyChanged("BeginofObject");
            }
        }
        public bool EndofObject
        {
            get { return _endofObject; }
            set
            {
                _endofObject = value;
                RaisePropertyChanged("EndofObject");
            }
        }
        public bool PointofCurvature
        {
            get { return _pointofCurvature; }
            set
            {
                _pointofCurvature = value;
                RaisePropertyChanged("PointofCurvature");
            }
        }
        public bool PointofTangency
        {
            get { return _pointofTangency; }
            set
            {
                _pointofTangency = value;
                RaisePropertyChanged("PointofTangency");
            }
        }
        public bool PointofCompoundCurvature
        {
            get { return _pointofCompoundCurvature; }
            set
            {
                _pointofCompoundCurvature = value;
                RaisePropertyChanged("PointofCompoundCurvature");
            }
        }
        public bool PointofReverseCurvature
        {
            get { return _pointofReverseCurvature; }
            set
            {
                _pointofReverseCurvature = value;
                RaisePropertyChanged("PointofReverseCurvature");
            }
        }
        public bool HighPoints
        {
            get { return _highPoints; }
            set
            {
                _highPoints = value;
                RaisePropertyChanged("HighPoints");
            }
        }
        public bool LowPoints
        {
            get { return _lowPoints; }
            set
            {
                _lowPoints = value;
                RaisePropertyChanged("LowPoints");
            }
        }
        public bool CurveMidPoints
        {
            get { return _curveMidPoints; }
            set
            {
                _curveMidPoints = value;
                RaisePropertyChanged("CurveMidPoints");
            }
        }
        public bool LineMidPoints
        {
            get { return _lineMidPoints; }
            set
            {
                _lineMidPoints = value;
                RaisePropertyChanged("LineMidPoints");
            }
        }
        #endregion

        #region Cmd Methods
        private void CheckAllBoxes(object obj)
        {
            try
            {
                // Clears CheckNone and sets all twelve vertex flags true; CheckAll itself is not
                // written here. An exception from any setter is caught and shown through the
                // add-in's exception handler instead of reaching the UI.
                CheckNone = false;
                PointOfIntersection = true;
                ThroughPoints = true;
                BeginofObject = true;
                EndofObject = true;
                PointofCurvature = true;
                PointofTangency = true;
                PointofCompoundCurvature = true;
                PointofReverseCurvature = true;
                HighPoints = true;
                LowPoints = true;
                CurveMidPoints = true;
                LineMidPoints = true;
            }
            catch (Exception exception)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(exception, "checking all boxes");
            }
        }
        private void UncheckAllBoxes(object obj)
        {
            try
            {
                // Mirrors CheckAllBoxes: clears CheckAll and sets every vertex flag false, but
                // leaves CheckNone unwritten.
                CheckAll = false;
                PointOfIntersection = false;
                ThroughPoints = false;
                BeginofObject = false;
                EndofObject = false;
                PointofCurvature = false;
                PointofTangency = false;
                PointofCompoundCurvature = false;
                PointofReverseCurvature = false;
                HighPoints = false;
                LowPoints = false;
                CurveMidPoints = false;
                LineMidPoints = false;
            }
            catch (Exception exception)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(exception, "unchecking all boxes");
            }
        }
        private void CheckChanged(object obj)
        {
            try{
                // The parameter is cast to bool, so it must be a boxed bool; anything else, null
                // included, throws and is reported by the handler below. The branch is chosen by
                // this parameter rather than by reading the flags, so it has to equal the new
                // state of the flag that changed.
                if ((bool)obj)
                {
                    // A flag turned on means not everything is unchecked. CheckAll is raised only
                    // when this change completes the set, for example when eleven flags were
                    // already true and the twelfth is now true; otherwise CheckAll keeps its
                    // previous value.
                    CheckNone = false;
                    if (PointOfIntersection && ThroughPoints && BeginofObject && EndofObject && PointofCurvature && PointofTangency && PointofCompoundCurvature && PointofReverseCurvature 
                        && HighPoints && LowPoints && CurveMidPoints && LineMidPoints)
                    {
                        CheckAll = true;
                    }
                }
                else
                {
                    // A flag turned off means not everything is checked, so CheckAll drops;
                    // CheckNone is raised only when every flag is now false.
                    CheckAll = false;
                    if (!PointOfIntersection && !ThroughPoints && !BeginofObject && !EndofObject && !PointofCurvature && !PointofTangency && !PointofCompoundCurvature && !PointofReverseCurvature
                        && !HighPoints && !LowPoints && !CurveMidPoints && !LineMidPoints)
                    {
                        CheckNone = true;
                    }
                }
            }
            catch (Exception exception)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(exception, "changing check");
            }
        }
        #endregion

        #region Methods
        private void SetValuesForCheckBoxes()
        {
            // Both summaries start true, and each entry can clear one of them: a true value clears
            // allUnChecked, and a false value clears allChecked. For example, {"Point of
            // Intersection": true, "High Points": false} clears both, so neither CheckAll nor
            // CheckNone is set. An empty dictionary leaves both true, and because allChecked is
            // tested first, it sets CheckAll.
            bool allChecked = true;
            bool allUnChecked = true;

            for (int i = 0; i < Vertices.Count; i++)
            {
                // Key and value are read at the same index from Keys and Values, which a
                // Dictionary enumerates in matching order, so each pair stays aligned.
                var key = Vertices.Keys.ElementAt(i);
                var value = Vertices.Values.ElementAt(i);
                if (value)
                {
                    allUnChecked = false;
                }
                else
                {
                    allChecked = false;
                }
                // Keys must match these twelve strings exactly, including case and spacing, and
                // any other key throws NotImplementedException. A key absent from the dictionary
                // leaves its flag at the default false.
                switch (key)
                {
                    case "Point of Intersection":
                        PointOfIntersection = value;
                        break;
                    case "Through Points":
                        ThroughPoints = value;
                        break;
                    case "Begin of Object":
                        BeginofObject = value;
                        break;
                    case "End of Object":
                        EndofObject = value;
                        break;
                    case "Point of Curvature":
                        PointofCurvature = value;
                        break;
                    case "Point of Tangency":
                        PointofTangency = value;
                        break;
                    case "Point of Compound Curvature":
                        PointofCompoundCurvature = value;
                        break;
                    case "Point of Reverse Curvature":
                        PointofReverseCurvature = value;
                        break;
                    case "High Points":
                        HighPoints = value;
                        break;
                    case "Low Points":
                        LowPoints = value;
                        break;
                    case "Curve Mid Points":
                        CurveMidPoints = value;
                        break;
                    case "Line Mid Points":
                        LineMidPoints = value;
                        break;
                    default:
                        throw new NotImplementedException();
                }
            }

            // The summary flags are only set true here, never false; since this runs from the
            // constructor, both start false and at most one of them becomes true.
            if (allChecked)
            {
                CheckAll = true;
            }
            else if (allUnChecked)
            {
                CheckNone = true;
            }
        }
        public void UpdateVerticesDictionary()
        {
            // These key strings must stay identical to the cases in SetValuesForCheckBoxes so that
            // a dictionary written here can be read back by a new instance. The map always holds
            // all twelve keys, even if the input held fewer.
            Dictionary<string, bool> temp = new Dictionary<string, bool>
            {
                { "Point of Intersection", PointOfIntersection },
                { "Through Points", ThroughPoints },
                { "Begin of Object", BeginofObject},
                { "End of Object", EndofObject },
                { "Point of Curvature", PointofCurvature },
                { "Point of Tangency", PointofTangency },
                { "Point of Compound Curvature", PointofCompoundCurvature },
                { "Point of Reverse Curvature", PointofReverseCurvature },
                { "High Points", HighPoints },
                { "Low Points", LowPoints },
                { "Curve Mid Points", CurveMidPoints },
                { "Line Mid Points", LineMidPoints }
            };

            // Assigning a new dictionary leaves the caller's original dictionary unchanged and
            // raises the Vertices notification, so callers must read Vertices after this call to
            // get the current selection.
            Vertices = temp;
        }
        #endregion
    }
}
