/*
 * Holds an editable copy of a FilterSettings model's filter values and selected object handles for
 * a view model, and moves them back to a model. The Initialize overrides receive the model and
 * assign each wrapper property through its setter, so each assignment raises a change
 * notification. The site list is loaded from AutoGrader.GetSiteAndBenches rather than from the
 * model. Edits then stay in the wrapper's fields until UpdateFilterSettingsModel writes them into
 * the wrapped Model, or ConvertFromFilterSettingsWrapperToModel builds a separate FilterSettings
 * from them.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using static TELBEZO.C3D.Shared.Classes.FilterSettings;

using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.AutoGrader;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// This class wraps the FilterSettings model.
    /// The wrapper may hold a combination of view model properties, model properties, or properties to
    /// support the view model.
    /// </summary>
    public class FilterSettingsWrapper : ModelWrapper<FilterSettings>
    {
        #region Constructors

        /// <summary>
        /// Constructs the wrapper using the passed in FilterSettings model.
        /// </summary>
        /// <param name="model">The underlying model.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FilterSettingsWrapper(FilterSettings model) : base(model)
        {
        }

        #endregion Constructors

        #region Initialization Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitializeSimpleProperties(FilterSettings model)
        {
            // Each assignment goes through a property setter and raises one PropertyChanged.
            // Several wrapper names differ from the model members they read: LayerDescription
            // reads LayerDesc, Name reads ObjectName, ObjectDescription reads ObjectDesc and Style
            // reads ObjectStyle.
            Layer = model.Layer;
            LayerDescription = model.LayerDesc;
            Name = model.ObjectName;
            ObjectDescription = model.ObjectDesc;
            Style = model.ObjectStyle;
            Site = model.Site;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitializeCollectionProperties(FilterSettings model)
        {
            // The site list does not come from the model, so wrappers built from different
            // FilterSettings get the same site set. The Sort on the next line needs this call to
            // return a non-null list.
            AllSites = AutoGrader.GetSiteAndBenches();
            // Sorts in place with the default string comparer after the setter has already raised
            // its notification, so the reordering itself raises none. For example, Site B, Site A
            // ends as Site A, Site B.
            AllSites.Sort();

            // The explicit cast does not copy, so the wrapper holds the very list instance the
            // getter returned. A value that is not a List<Handle> throws InvalidCastException,
            // while null passes through as null.
            ManuallySelectedFeatureLines = (List<Handle>)model.ManuallySelectedObjects;
            FilterSelectedFeatureLines = (List<Handle>)model.FilterSelectedObjects;
        }

        /// <summary>
        /// No nested wrappers are built here, so this override is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InitializeComplexProperties(FilterSettings model)
        {
        }

        #endregion Initialization Methods

        #region Public Properties
        public FilterProperty Layer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return layer; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                layer = value;
                // Raises the notification on every assignment, even when the new value equals the
                // old one; the other setters follow the same pattern.
                RaisePropertyChanged(nameof(Layer));
            }
        }

        public FilterProperty LayerDescription
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return layerDescription; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                layerDescription = value;
                RaisePropertyChanged(nameof(LayerDescription));
            }
        }

        /// <summary>
        /// Exposed as Name but stored in objectName and mapped to the model's ObjectName.
        /// </summary>
        public FilterProperty Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return objectName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                objectName = value;
                RaisePropertyChanged(nameof(Name));
            }
        }

        public FilterProperty ObjectDescription
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return objectDescription; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                objectDescription = value;
                RaisePropertyChanged(nameof(ObjectDescription));
            }
        }

        public FilterProperty Style
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return objectStyle; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                objectStyle = value;
                RaisePropertyChanged(nameof(Style));
            }
        }

        public FilterProperty Site
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return site; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                site = value;
                RaisePropertyChanged(nameof(Site));
            }
        }

        /// <summary>
        /// Filled during initialization from AutoGrader rather than from the model, and neither
        /// wrapping method writes it back.
        /// </summary>
        public List<string> AllSites
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return allSites; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                allSites = value;
                RaisePropertyChanged(nameof(AllSites));
            }
        }
            
        /// <summary>
        /// Kept apart from FilterSelectedFeatureLines: each list is read from and written back to
        /// its own model member, ManuallySelectedObjects and FilterSelectedObjects.
        /// </summary>
        public List<Handle> ManuallySelectedFeatureLines
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return manuallySelectedFeatureLines; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                manuallySelectedFeatureLines = value;
                RaisePropertyChanged(nameof(ManuallySelectedFeatureLines));
            }
        }

        public List<Handle> FilterSelectedFeatureLines
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return filterSelectedFeatureLines; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                filterSelectedFeatureLines = value;
                RaisePropertyChanged(nameof(FilterSelectedFeatureLines));
            }
        }

        #endregion Public Properties

        #region Private Fields

        private FilterProperty layer;
        private FilterProperty layerDescription;

        private FilterProperty objectName;
        private FilterProperty objectDescription;
        private FilterProperty objectStyle;
        private FilterProperty site;

        private List<string> allSites;

        private List<Handle> manuallySelectedFeatureLines;
        private List<Handle> filterSelectedFeatureLines;

        #endregion Private Fields

        #region Wrapping methods

        /// <summary>
        /// Builds a new FilterSettings from the current wrapper values and leaves wrapper.Model as
        /// it was; AllSites is not carried over. The handle lists are passed as the wrapper's own
        /// instances, so the new model and the wrapper may refer to the same lists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static FilterSettings ConvertFromFilterSettingsWrapperToModel(FilterSettingsWrapper wrapper)
        {
            var settings = new FilterSettings
            {
                Layer = wrapper.Layer,
                LayerDesc = wrapper.LayerDescription,
                ObjectName = wrapper.Name,
                ObjectDesc = wrapper.ObjectDescription,
                ObjectStyle = wrapper.Style,
                Site = wrapper.Site,

                ManuallySelectedObjects = wrapper.ManuallySelectedFeatureLines,
                FilterSelectedObjects = wrapper.FilterSelectedFeatureLines
            };
            return settings;
        }

        /// <summary>
        /// Updates the underlying model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateFilterSettingsModel(FilterSettingsWrapper wrapper)
        {
            // Writes the wrapper's values back into the model it was built from, in place, so
            // other holders of that model object see the edits. As with conversion, AllSites stays
            // only on the wrapper.
            wrapper.Model.Layer = wrapper.Layer;
            wrapper.Model.LayerDesc = wrapper.LayerDescription;
            wrapper.Model.ObjectName = wrapper.Name;
            wrapper.Model.ObjectDesc = wrapper.ObjectDescription;
            wrapper.Model.ObjectStyle = wrapper.Style;
            wrapper.Model.Site = wrapper.Site;

            wrapper.Model.ManuallySelectedObjects = wrapper.ManuallySelectedFeatureLines;
            wrapper.Model.FilterSelectedObjects = wrapper.FilterSelectedFeatureLines;
        }

        #endregion Wrapping methods
    }
}
