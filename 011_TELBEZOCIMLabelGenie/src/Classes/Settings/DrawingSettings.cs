/*
 * Holds per-drawing labeling options that are saved as JSON and edited through property-change
 * notifications from SettingsBase. The options cover which drawings to process, the labeling and
 * viewport modes, the labeling layer and the checked items kept per layout key.
 * CreateDatabaseManager turns the drawing-selection flags into a DatabaseManager. Two static
 * helpers walk the active document's xref graph depth-first to find a node by name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.ViewModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using StyleFormattingMethods = TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.StyleFormattingMethods;

using TELBEZO.C3D.Shared.Classes;
namespace TELBEZO.CIM.LabelGenie.Classes.Settings
{
    /// <summary>
    /// Only members marked JsonProperty are written and read by Newtonsoft.Json.
    /// </summary>
    [JsonObject]
    internal class DrawingSettings : SettingsBase
    {
        private bool _IncludeCurrentDrawing;
        private bool _IncludeXrefs;
        private bool _IncludeAdditionalDrawings;
        /// <summary>
        /// Readonly so the same collection instance lives for the object's lifetime, and bindings
        /// to it stay valid.
        /// </summary>
        private readonly ObservableCollection<string> _AdditionalDrawings;
        private LabelingType _labelingType;
        private ViewportType _viewportType;
        private string _labelingLayer;
        private Dictionary<string, List<CheckedItem>> _checkedLayouts;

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

        [JsonProperty]
        public ObservableCollection<string> AdditionalDrawings
        {
            get => _AdditionalDrawings;
            // Copies the incoming items into the existing collection rather than replacing it, so
            // deserialization and callers refill one instance. Change events come from the
            // collection itself, not RaisePropertyChanged. A null value throws in the foreach.
            set
            {
                _AdditionalDrawings.Clear();
                foreach (var item in value)
                {
                    _AdditionalDrawings.Add(item);
                }
            }
        }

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
            internal set
            {
                _labelingLayer = value;
                RaisePropertyChanged(nameof(LabelingLayer));
            }
        }
        
        [JsonProperty]
        public Dictionary<string, List<CheckedItem>> CheckedLayouts
        {
            get => _checkedLayouts;
            // Replaces the whole dictionary reference; edits made to the inner lists raise no
            // notification.
            set
            {
                _checkedLayouts = value;
                RaisePropertyChanged(nameof(CheckedLayouts));
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatabaseManager CreateDatabaseManager()
        {
            // The additional paths are passed only when IncludeAdditionalDrawings is set. For
            // example, with the flag false and two paths in the list, the manager gets an empty
            // array and the list is kept for later.
            var dbOptions = new DatabaseManager(IncludeCurrentDrawing, IncludeAdditionalDrawings ? AdditionalDrawings : (IEnumerable<string>)new string[0]);
            return dbOptions;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static XrefGraphNode FindXrefNode(string name)
        {
            // Passing false builds the graph for the host drawing without including ghost nodes.
            var xGraph = Application.DocumentManager.CurrentDocument.Database.GetHostDwgXrefGraph(false);
            
            // Starts at index 1, skipping node 0, and searches each remaining node's subtree in
            // turn until the first match.
            for (int i = 1; i < xGraph.NumNodes; i++)
            {
                var node = xGraph.GetXrefNode(i);
                var found = to(name, node);
                
                if (found != null)
                    return found;
            }

            return null;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DrawingSettings()
        {
            _IncludeCurrentDrawing = true;
            _AdditionalDrawings = new ObservableCollection<string>();
            _labelingLayer = StyleFormattingMethods.GetLabelGenieLabelingLayerName();
            _checkedLayouts = new Dictionary<string, List<CheckedItem>>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static XrefGraphNode to(string toFind, XrefGraphNode node)
        {
            // The comparison is ordinal and case-sensitive, so a name differing only in case is
            // not matched.
            if (node.Name.Equals(toFind))
            {
                return node;
            }

            for (int j = 0; j < node.NumOut; j++)
            {
                // Outgoing edges that are not XrefGraphNode instances are skipped, not followed.
                if (!(node.Out(j) is XrefGraphNode nextChild))
                    continue;

                // Depth-first recursion returns the first match found along any child branch,
                // before the next sibling is tried.
                var found = to(toFind, nextChild);

                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }
}
