/*
 * Holds a layer's name and description together with settable Civil 3D attribute strings (point
 * group, object name and description, style, hatch pattern, site, pipe and pressure network) that
 * together describe one filter entry. Layer and LayerDesc are fixed when the object is built from
 * a LayerTableRecord. The other values start as null and are filled in afterwards through their
 * setters.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TELBEZO.C3D.Shared.Classes
{
    public class FilterCriteria
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FilterCriteria()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FilterCriteria(LayerTableRecord layer)
        {
            // Keeps only the text after the last '|', so an xref-dependent name such as
            // "Base|Road" becomes "Road". A name with no '|' is kept whole, because Split then
            // returns a single element. The name must not be null, since Split is called on it
            // directly.
            _layer = layer.Name.Split('|').Last();

            // The description is copied as a string at construction, so later edits to the layer
            // record are not reflected here.
            _layerDesc = layer.Description;
        }

        /// <summary>
        /// Readonly, so the stripped layer name cannot change after construction and no setter is
        /// offered.
        /// </summary>
        private readonly string _layer;
        public string Layer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _layer; }
        }

        private readonly string _layerDesc;
        public string LayerDesc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _layerDesc; }
        }

        /// <summary>
        /// From here on each value is a plain mutable field with a pass-through property. Nothing
        /// checks or normalises assigned values, and unset ones read as null.
        /// </summary>
        private string _rawDesc;
        public string RawDesc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _rawDesc; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _rawDesc = value; }
        }

        private string _fullDesc;
        public string FullDesc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _fullDesc; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _fullDesc = value; }
        }

        private string _pointGroup;
        public string PointGroup
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _pointGroup; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _pointGroup = value; }
        }

        private string _objectName;
        public string ObjectName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _objectName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _objectName = value; }
        }

        private string _objectDesc;
        public string ObjectDesc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _objectDesc; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _objectDesc = value; }
        }

        private string _objectStyle;
        public string ObjectStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _objectStyle; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _objectStyle = value; }
        }

        private string _hatchPattern;
        public string HatchPattern
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _hatchPattern; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _hatchPattern = value; }
        }

        private string _site;
        public string Site
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _site; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _site = value; }
        }

        private string _pipeNetwork;
        public string PipeNetwork
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _pipeNetwork; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _pipeNetwork = value; }
        }

        private string _pressureNetwork;
        public string PressureNetwork
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _pressureNetwork; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _pressureNetwork = value; }
        }
    }
}
