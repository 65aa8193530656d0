/*
 * Holds checkbox state for twelve vertex kinds as bool properties that raise change notifications,
 * plus CheckAll and CheckNone summary flags. The check-all and check-none handlers set all twelve
 * flags together. The check-changed handler recomputes the summary flags after a single box
 * changes. Vertices is a dictionary view of the same twelve flags, keyed by Tags constants.
 * UpdateVerticesDictionary copies the properties into a new dictionary, and UpdateBoolPropFromDict
 * copies a dictionary back into the properties and summary flags. Exceptions in the handlers are
 * passed to the add-in's exception handler instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELBEZO.C3D.Shared.ViewModels;
using System.Windows.Input;
using System.Windows;
using TELBEZO.AutoCAD.Storage;
using TELBEZO.Data;
using TELBEZO.AutoCAD.Storage.LandXMLStorage;
using TELBEZO.Wpf.Shared;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;


namespace TELBEZO.CIM.AutoGrader
{
    public class PerpendicularVerticesViewModel : CivilViewModelBase
    {
        #region Properties
        /// <summary>
        /// Backing fields for the three command properties. Nothing in this class assigns them, so
        /// each getter returns null until a caller sets the property.
        /// </summary>
        ICommand checkAllCommand;
        ICommand checkNoneCommand;
        ICommand checkChangedCommand;

        public ICommand CheckAllCommand
        {
            get { return checkAllCommand; }
            set { checkAllCommand = value; }
        }

        public ICommand CheckNoneCommand
        {
            get { return checkNoneCommand; }
            set { checkNoneCommand = value; }
        }

        public ICommand CheckChangedCommand
        {
            get { return checkChangedCommand; }
            set { checkChangedCommand = value; }
        }

        #region Vertices

        /// <summary>
        /// Maps each vertex tag constant to whether that kind is checked. The setter replaces the
        /// whole dictionary and notifies, so changing an entry in place raises no notification.
        /// </summary>
        private Dictionary<string, bool> _vertices;

        public Dictionary<string, bool> Vertices
        {
            get { return _vertices; }
            set
            {
                _vertices = value;
                RaisePropertyChanged("Vertices");
            }
        }
        #endregion

        #region Check All

        /// <summary>
        /// Summary flag that OnCheckChanged and UpdateBoolPropFromDict set true when every flag or
        /// entry they examine is true. Setting it does not itself change any of the twelve vertex
        /// flags.
        /// </summary>
        private bool _checkAll;

        public bool CheckAll
        {
            get { return _checkAll; }
            set
            {
                _checkAll = value;
                RaisePropertyChanged("CheckAll");
            }
        }
        #endregion

        #region Check None

        /// <summary>
        /// Summary flag that OnCheckChanged and UpdateBoolPropFromDict set true when every flag or
        /// entry they examine is false. Like CheckAll, its setter leaves the vertex flags
        /// untouched.
        /// </summary>
        private bool _checkNone;

        public bool CheckNone
        {
            get { return _checkNone; }
            set
            {
                _checkNone = value;
                RaisePropertyChanged("CheckNone");
            }
        }
        #endregion

        #region PointOfIntersection
        /// <summary>
        /// Each vertex flag follows the same pattern: the setter stores the value and raises
        /// PropertyChanged with a name string. That string must match the property name, or
        /// bindings to it will not refresh.
        /// </summary>
        private bool _pointOfIntersection;

        public bool PointOfIntersection
        {
            get { return _pointOfIntersection; }
            set
            {
                _pointOfIntersection = value;
                RaisePropertyChanged("PointOfIntersection");
            }
        }

        #endregion

        #region ThroughPoints
        private bool _throughPoints;

        public bool ThroughPoints
        {
            get { return _throughPoints; }
            set
            {
                _throughPoints = value;
                RaisePropertyChanged("ThroughPoints");
            }
        }

        #endregion

        #region BeginofObject
        private bool _beginofObject;

        public bool BeginofObject
        {
            get { return _beginofObject; }
            set
            {
                _beginofObject = value;
                RaisePropertyChanged("BeginofObject");
            }
        }

        #endregion

        #region EndofObject
        private bool _endofObject;

        public bool EndofObject
        {
            get { return _endofObject; }
            set
            {
                _endofObject = value;
                RaisePropertyChanged("EndofObject");
            }
        }

        #endregion

        #region PointofCurvature
        private bool _pointofCurvature;

        public bool PointofCurvature
        {
            get { return _pointofCurvature; }
            set
            {
                _pointofCurvature = value;
                RaisePropertyChanged("PointofCurvature");
            }
        }

        #endregion

        #region PointofTangency
        private bool _pointofTangency;

        public bool PointofTangency
        {
            get { return _pointofTangency; }
            set
            {
                _pointofTangency = value;
                RaisePropertyChanged("PointofTangency");
            }
        }

        #endregion

        #region PointofCompoundCurvature
        private bool _pointofCompoundCurvature;

        public bool PointofCompoundCurvature
        {
            get { return _pointofCompoundCurvature; }
            set
            {
                _pointofCompoundCurvature = value;
                RaisePropertyChanged("PointofCompoundCurvature");
            }
        }

        #endregion

        #region PointofReverseCurvature
        private bool _pointofReverseCurvature;

        public bool PointofReverseCurvature
        {
            get { return _pointofReverseCurvature; }
            set
            {
                _pointofReverseCurvature = value;
                RaisePropertyChanged("PointofReverseCurvature");
            }
        }

        #endregion

        #region HighPoints
        private bool _highPoints;

        public bool HighPoints
        {
            get { return _highPoints; }
            set
            {
                _highPoints = value;
                RaisePropertyChanged("HighPoints");
            }
        }
        #endregion

        #region LowPoints
        private bool _lowPoints;

        public bool LowPoints
        {
            get { return _lowPoints; }
            set
            {
                _lowPoints = value;
                RaisePropertyChanged("LowPoints");
            }
        }
        #endregion

        #region CurveMidPoints
        private bool _curveMidPoints;

        public bool CurveMidPoints
        {
            get { return _curveMidPoints; }
            set
            {
                _curveMidPoints = value;
                RaisePropertyChanged("CurveMidPoints");
            }
        }
        #endregion

        #region LineMidPoints
        private bool _lineMidPoints;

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
        #endregion

        #region Commands

        #region CheckAll Command Handler
        /// <summary>
        /// Sets all twelve vertex flags true and clears CheckNone. CheckAll itself is not assigned
        /// here, and the parameter is ignored.
        /// </summary>
        private void OnCheckAll(object c)
        {
            // An exception thrown by any setter or change listener is shown through the add-in's
            // ExceptionHandler with the caption "Check All". Flags already set before the throw
            // keep their new values.
            try
            {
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
            catch (Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex, "Check All", null);
            }
        }
        #endregion

        #region CheckNone Command Handler
        /// <summary>
        /// Mirror of OnCheckAll. It clears CheckAll and all twelve vertex flags but does not assign
        /// CheckNone, and the parameter is ignored.
        /// </summary>
        private void OnCheckNone(object c)
        {
            try
            {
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
            catch (Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex, "Check None", null);
            }
        }
        #endregion

        #region CheckChanged Command Handler
        /// <summary>
        /// Runs after one vertex box changes, reading c as that box's new checked state. The
        /// summary flags are recomputed from the twelve properties, so those must already hold the
        /// new value. If c is null or not a boxed bool, the cast throws and the exception goes to
        /// the handler with the caption "Check Changed".
        /// </summary>
        private void OnCheckChanged(object c)
        {
            try
            {
                if ((bool) c)
                {
                    // A box becoming checked means not all boxes are clear, so CheckNone is
                    // cleared. CheckAll turns on only once every flag is true, for example when
                    // eleven were already checked and this is the twelfth. Otherwise CheckAll is
                    // left as it was.
                    CheckNone = false;

                    if (PointOfIntersection && ThroughPoints && BeginofObject && EndofObject
                        && PointofCurvature && PointofTangency && PointofCompoundCurvature && PointofReverseCurvature
                        && HighPoints && LowPoints && CurveMidPoints && LineMidPoints)
                    {
                        CheckAll = true;
                    }
                }
                else
                {
                    // A box becoming unchecked means not all boxes are checked, so CheckAll is
                    // cleared. CheckNone turns on only if this was the last checked flag.
                    CheckAll = false;

                    if (!PointOfIntersection && !ThroughPoints && !BeginofObject && !EndofObject &&
                        !PointofCurvature && !PointofTangency && !PointofCompoundCurvature &&
                        !PointofReverseCurvature &&
                        !HighPoints && !LowPoints && !CurveMidPoints && !LineMidPoints)
                    {
                        CheckNone = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex, "Check Changed", null);
            }
        }
        #endregion

        #endregion

        #region Method
        /// <summary>
        /// Copies each Vertices entry into its matching property while tracking whether every value
        /// was true or every value was false. Vertices must be non-null, or the Count access
        /// throws.
        /// </summary>
        private void UpdateBoolPropFromDict()
        {
            bool allTrue = true;
            bool allFalse = true;
            // Keys and Values of the same Dictionary enumerate in matching order, so ElementAt(i)
            // on each gives a key and its own value. Each ElementAt call walks the sequence from
            // the start.
            for (int i = 0; i < Vertices.Count; i++)
            {
                string key = Vertices.Keys.ElementAt(i);
                bool value = Vertices.Values.ElementAt(i);

                if(value)
                {
                    allFalse = false;
                }
                else
                {
                    allTrue = false;
                }
                // Every key must equal one of the twelve Tags constants. Any other key throws
                // NotImplementedException, which is not caught here, and flags set from earlier
                // entries keep their new values.
                switch (key)
                {
                    case Tags.LABELTAG_POINTOFINTERSECTION:
                        PointOfIntersection = value;
                        break;
                    case Tags.LABELTAG_THROUGHPOINT:
                        ThroughPoints = value;
                        break;
                    case Tags.LABELTAG_BEGINOFCURVE:
                        BeginofObject = value;
                        break;
                    case Tags.LABELTAG_ENDOFCURVE:
                        EndofObject = value;
                        break;
                    case Tags.LABELTAG_PC:
                        PointofCurvature = value;
                        break;
                    case Tags.LABELTAG_PT:
                        PointofTangency = value;
                        break;
                    case Tags.LABELTAG_PCC:
                        PointofCompoundCurvature = value;
                        break;
                    case Tags.LABELTAG_PRC:
                        PointofReverseCurvature = value;
                        break;
                    case Tags.LABELTAG_HIGHPOINTS:
                        HighPoints = value;
                        break;
                    case Tags.LABELTAG_LOWPOINTS:
                        LowPoints = value;
                        break;
                    case Tags.LABELTAG_CURVEMIDDLECUT:
                        CurveMidPoints = value;
                        break;
                    case Tags.LABELTAG_LINEMIDDLECUT:
                        LineMidPoints = value;
                        break;
                    default:
                        throw new NotImplementedException();
                }
            }
            // With mixed values neither summary flag changes; for example, intersection true and
            // through points false leaves CheckAll and CheckNone as they were. When every value is
            // true, only CheckAll is set and CheckNone is not cleared. An empty dictionary leaves
            // both allTrue and allFalse true, so it takes this branch and sets CheckAll.
            if (allTrue)
            {
                CheckAll = true;
                return;
            }
            if(allFalse)
            {
                CheckNone = true;
            }
        }

        /// <summary>
        /// Builds a new dictionary from the twelve flags and assigns it to Vertices, so one change
        /// notification covers the whole set. Its keys are exactly the ones the switch in
        /// UpdateBoolPropFromDict handles, so feeding the result back through that method never
        /// reaches the default case.
        /// </summary>
        public void UpdateVerticesDictionary()
        {
            // The collection initializer calls Add for each pair, which would throw
            // ArgumentException if two of these tag constants had the same value.
            Dictionary<string, bool> dict = new Dictionary<string, bool>
            {
                {Tags.LABELTAG_POINTOFINTERSECTION, PointOfIntersection },
                {Tags.LABELTAG_THROUGHPOINT, ThroughPoints},
                {Tags.LABELTAG_BEGINOFCURVE, BeginofObject},
                {Tags.LABELTAG_ENDOFCURVE, EndofObject},
                {Tags.LABELTAG_PC, PointofCurvature},
                {Tags.LABELTAG_PT, PointofTangency},
                {Tags.LABELTAG_PCC, PointofCompoundCurvature},
                {Tags.LABELTAG_PRC, PointofReverseCurvature},
                {Tags.LABELTAG_HIGHPOINTS, HighPoints},
                {Tags.LABELTAG_LOWPOINTS, LowPoints},
                {Tags.LABELTAG_CURVEMIDDLECUT, CurveMidPoints},
                {Tags.LABELTAG_LINEMIDDLECUT, LineMidPoints},
             };
            Vertices = dict;
        }
        #endregion
    }
}
