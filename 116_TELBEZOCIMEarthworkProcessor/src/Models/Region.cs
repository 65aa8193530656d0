/*
 * Describes one drawing entity (a lightweight polyline, a Civil 3D feature line or a survey
 * figure) as an earthwork region. A region carries layer and style text, cut and fill factors,
 * display strings for cut, fill, net and stripping volume, and its vertices. Create picks the
 * concrete subclass from the entity's exact runtime class, using a transaction the caller
 * supplies. The protected constructor sets the factors and stripping depth from the UserSettings
 * singleton and sets the volume strings to a not-available text. GetRegionSubgradeDepth turns an
 * AutoCAD point collection into the Points list and reports either one depth or a multiple-depth
 * marker, and UpdatePoints can later set every point to one Z.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.EarthworkProcessor.Converters;
using TELBEZO.CIM.EarthworkProcessor.Resources;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.EarthworkProcessor.Models
{
    [JsonObject(MemberSerialization.OptOut)]
    [JsonConverter(typeof(OverrideRegionJsonConverter))]
    internal abstract class Region : IDisposable
    {
        /// <summary>
        /// An AutoCAD handle identifies the entity inside its drawing database.
        /// </summary>
        private Handle _handle;

        private string _name;

        private string _displayName;

        private string _layerName;

        private string _layerDescription;

        private string _styleName;

        private string _styleDescription;

        private string _subgradeDepth;

        private double _cutFactor;

        private double _fillFactor;

        /// <summary>
        /// Cut, fill, net and stripping volume are held as display text rather than numbers, so
        /// "not available" can sit in the same field as a result.
        /// </summary>
        private string _cut;

        private string _fill;

        private string _net;

        private double _strippingDepth;

        private string _strippingVolume;

        private bool _includeLabel;

        private bool _includeShade;

        private double _area;

        private Point3d _centroid;

        /// <summary>
        /// The serializable copy of the vertices. The AutoCAD collection below is a separate
        /// object, and changing one does not change the other.
        /// </summary>
        private List<Points> _points;

        private Point3dCollection _point3DCollection;

        protected internal bool IsClosed;

        public Handle Handle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _handle;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _handle = value;
            }
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _name = value;
            }
        }

        public string DisplayName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _displayName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _displayName = value;
            }
        }

        public string LayerName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _layerName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _layerName = value;
            }
        }

        public string LayerDescription
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _layerDescription;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _layerDescription = value;
            }
        }

        public string StyleName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _styleName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _styleName = value;
            }
        }

        public string StyleDescription
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _styleDescription;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _styleDescription = value;
            }
        }

        public string SubgradeDepth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _subgradeDepth;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _subgradeDepth = value;
            }
        }

        public double CutFactor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _cutFactor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _cutFactor = value;
            }
        }
        public double FillFactor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _fillFactor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _fillFactor = value;
            }
        }

        public string Cut
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _cut;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _cut = value;
            }
        }

        public string Fill
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _fill;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _fill = value;
            }
        }
        public string Net
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _net;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _net = value;
            }
        }

        public double StrippingDepth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _strippingDepth;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _strippingDepth = value;
            }
        }

        public string StrippingVolume
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _strippingVolume;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _strippingVolume = value;
            }
        }

        public bool IncludeLabel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _includeLabel;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _includeLabel = value;
            }
        }

        public bool IncludeShade
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _includeShade;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _includeShade = value;
            }
        }

        /// <summary>
        /// JsonIgnore keeps Area out of Json.NET's default contract for this type.
        /// </summary>
        [JsonIgnore]
        public double Area
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _area;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _area = value;
            }
        }

        internal Point3d Centroid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _centroid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _centroid = value;
            }
        }

        public List<Points> Points
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _points;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _points = value;
            }
        }

        internal Point3dCollection Point3DCollection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _point3DCollection;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _point3DCollection = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Region Create(Transaction trans, ObjectId objectId)
        {
            // RXClass equality checks the exact runtime class, so only these three entity types
            // are recognized. The transaction and id are handed to the matching subclass
            // constructor.
            if (objectId.ObjectClass.Equals(RXClass.GetClass(typeof(Polyline))))
            {
                return new PolylineRegion(trans, objectId);
            }
            else if (objectId.ObjectClass.Equals(RXClass.GetClass(typeof(FeatureLine))))
            {
                return new FeatureLineRegion(trans, objectId);
            }
            else if (objectId.ObjectClass.Equals(RXClass.GetClass(typeof(SurveyFigure))))
            {
                return new SurveyFiguresRegion(trans, objectId);
            }
            // Any other entity class gives null, so callers must check the result before using it.
            return null;
        }

        internal abstract Region Clone(bool isNew);

        internal abstract void OverrideSubgradeDepth(double overrideSubgradeDepth);

        internal abstract FilterCriteria GetFilterCriteria(Transaction trans, ObjectId objId);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void UpdatePoints(double depth)
        {
            // Points must already be set, for example by GetRegionSubgradeDepth, because a foreach
            // over a null list throws. Only this list changes; Point3DCollection keeps its
            // original Z values.
            foreach (Points points in Points)
            {
                points.Z = depth;
            }
        }

        internal abstract double GetBulgeAt(int index);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal String GetRegionSubgradeDepth(Point3dCollection point3dCollection)
        {
            // Each call replaces Points with a new list built from the collection. The caller's
            // collection is not stored.
            List <Points> points = new List<Points>();
            List<double> z = new List<double>();
            foreach (Point3d pnt in point3dCollection)
            {
                z.Add(pnt.Z);
                points.Add(new Points { X = pnt.X, Y = pnt.Y, Z = pnt.Z });
            }
            Points = points;
            // Distinct uses exact double equality. For example, Z values 2, 2, 2 give one distinct
            // value and return "2", while 2 and 2.0000001 count as two values. An empty collection
            // gives a count of 0 and also returns the multiple-depth text, so the 0 from
            // FirstOrDefault is never reached.
            if (z.Distinct().Count() != 1)
            {
                return DisplayUI.MultipleSubgradeDepth;
            }
            else
            {
                // double.ToString formats with the current culture, so the decimal separator
                // depends on the machine's settings.
                return z.FirstOrDefault().ToString();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Tells the runtime not to run a finalizer for this instance. This method releases
            // nothing else.
            GC.SuppressFinalize(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Region()
        {
            _name = string.Empty;
            _displayName = string.Empty;
            // The factors and stripping depth are copied from the settings singleton once, when
            // the region is built. Later changes to the settings do not affect regions that
            // already exist.
            _cutFactor = UserSettings.Instance.EarthworkProcessorSettings.CutFactor;
            _fillFactor = UserSettings.Instance.EarthworkProcessorSettings.FillFactor;
            // The result strings start as the not-available text, not null, until values are
            // computed. SubgradeDepth, layer and style fields stay null, while Name and
            // DisplayName start empty.
            _cut = DisplayUI.NotAvailable;
            _fill = DisplayUI.NotAvailable;
            _net = DisplayUI.NotAvailable;
            _strippingDepth = UserSettings.Instance.EarthworkProcessorSettings.StrippingDepth;
            _strippingVolume = DisplayUI.NotAvailable;
        }
    }
}
