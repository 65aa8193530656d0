/*
 * Holds the per-drawing options that decide which drawings get labeled and how, as
 * JSON-serializable properties that raise a change notification when assigned. The ctor sets the
 * labeling layer to a default and the layout map to an empty dictionary, so neither starts null.
 * CreateDatabaseManager turns the inclusion flags and the list of additional drawings into a
 * DatabaseManager. Two private static helpers search the current document's xref graph depth-first
 * for a node by name.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.ViewModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings
{
    [JsonObject]
    internal class DrawingSettings : SettingsBase
    {
        #region Ctor

        /// <summary>
        /// Instantiate the settings object
        /// </summary>
        public DrawingSettings()
        {
            // Starts from the shared default layer. Afterward only code in this assembly can
            // change it, through the internal setter.
            _labelingLayer = StyleFormattingMethods.DefaultLabelingLayer;
            // Starts empty rather than null, so callers can look up or add layouts without a null
            // check.
            _checkedLayouts = new Dictionary<string, List<CheckedItem>>();
        }

        #endregion Ctor

        #region Properties

        #region private Fields

        /// <summary>
        /// The current drawing is included by default, while the xref and additional-drawing flags
        /// start false.
        /// </summary>
        private bool _IncludeCurrentDrawing = true;
        private bool _IncludeXrefs;
        private bool _IncludeAdditionalDrawings;
        /// <summary>
        /// One collection instance lasts for the object's whole life, because the
        /// AdditionalDrawings setter refills it instead of swapping it.
        /// </summary>
        private readonly ObservableCollection<string> _AdditionalDrawings = new ObservableCollection<string>();
        private LabelingType _labelingType;
        private ViewportType _viewportType;
        private string _labelingLayer;
        private Dictionary<string, List<CheckedItem>> _checkedLayouts;

        #endregion private Fields

        [JsonProperty]
        public bool IncludeCurrentDrawing
        {
            get => _IncludeCurrentDrawing;
            set
            {
                _IncludeCurrentDrawing = value;
                RaisePropertyChanged(nameof(IncludeCurrentDrawing));
            }
        }

        [JsonProperty]
        public bool IncludeXrefs
        {
            get => _IncludeXrefs;
            set
            {
                _IncludeXrefs = value;
                RaisePropertyChanged(nameof(IncludeXrefs));
            }
        }

        [JsonProperty]
        public bool IncludeAdditionalDrawings
        {
            get => _IncludeAdditionalDrawings;
            set
            {
                _IncludeAdditionalDrawings = value;
                RaisePropertyChanged(nameof(IncludeAdditionalDrawings));
            }
        }

        /// <summary>
        /// Assigning clears the existing collection and then copies the given items into it, so
        /// anyone holding the collection keeps seeing the current list. For example, assigning
        /// ["a.dwg","b.dwg"] over ["c.dwg"] leaves the same instance holding a.dwg and b.dwg.
        /// </summary>
        [JsonProperty]
        public ObservableCollection<string> AdditionalDrawings
        {
            get => _AdditionalDrawings;
            set
            {
                _AdditionalDrawings.Clear();
                foreach (var val in value)
                {
                    _AdditionalDrawings.Add(val);
                }
            }
        }

        /// <summary>
        /// StringEnumConverter stores the enum by member name rather than by number. Renaming a
        /// LabelingType member therefore stops older saved settings from reading back, while
        /// reordering the members does not.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public LabelingType LabelingType
        {
            get => _labelingType;
            set
            {
                _labelingType = value;
                RaisePropertyChanged(nameof(LabelingType));
            }
        }

        /// <summary>
        /// Stored by member name, for the same reason as LabelingType.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public ViewportType ViewportType
        {
            get => _viewportType;
            set
            {
                _viewportType = value;
                RaisePropertyChanged(nameof(ViewportType));
            }
        }

        [JsonProperty]
        public string LabelingLayer
        {
            get => _labelingLayer;
            internal set { _labelingLayer = value; RaisePropertyChanged(nameof(LabelingLayer)); }
        }

        /// <summary>
        /// Unlike AdditionalDrawings, assigning here replaces the dictionary reference itself.
        /// </summary>
        [JsonProperty]
        public Dictionary<string, List<CheckedItem>> CheckedLayouts
        {
            get => _checkedLayouts;
            set { _checkedLayouts = value; RaisePropertyChanged(nameof(CheckedLayouts)); }
        }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Create a database manager based on the settings
        /// </summary>
        /// <returns></returns>
        public DatabaseManager CreateDatabaseManager()
        {
            IEnumerable<string> additionalDrawings;
            // When additional drawings are turned off, the manager gets an empty sequence. Entries
            // still held in AdditionalDrawings are then ignored but not cleared.
            if (IncludeAdditionalDrawings)
            {
                // Passes the AdditionalDrawings collection itself; no snapshot is taken here.
                additionalDrawings = AdditionalDrawings;
            }
            else
            {
                additionalDrawings = new string[0];
            }

            return new DatabaseManager(IncludeCurrentDrawing, additionalDrawings);
        }

        #endregion

        #region Helper

        /// <summary>
        /// Finds the xref node corresponding to the given name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private static XrefGraphNode FindXrefNode(string name)
        {
            // Node 0 of the host drawing's xref graph is the host itself. Because the loop starts
            // at 1, only xrefs are searched and the host is never returned.
            var xrefGraph = Application.DocumentManager.CurrentDocument.Database.GetHostDwgXrefGraph(false);
            for (var i = 1; i < xrefGraph.NumNodes; i++)
            {
                var node = xrefGraph.GetXrefNode(i);

                // Each top-level node's subtree is searched completely before the next node is
                // tried. The first hit wins, and null is returned when no node matches.
                var found = Find(name, node);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// recursive method to traverse the xref node tree and find the first matching node
        /// </summary>
        /// <param name="toFind"></param>
        /// <param name="node"></param>
        /// <returns></returns>
        private static XrefGraphNode Find(string toFind, XrefGraphNode node)
        {
            // string.Equals makes the match exact and case-sensitive, so "Site" does not match
            // "SITE".
            if (node.Name.Equals(toFind))
            {
                return node;
            }
            // The search is depth-first and pre-order: a node is tested before its children, and
            // children are visited in order of their Out index.
            for (var i = 0; i < node.NumOut; i++)
            {
                var childNode = node.Out(i) as XrefGraphNode;
                var found = Find(toFind, childNode);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
        #endregion Helper
    }
}
