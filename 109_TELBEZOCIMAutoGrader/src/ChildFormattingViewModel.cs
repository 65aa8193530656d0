/*
 * Backs a dialog where the user picks a style, layer and site for each child feature line of a
 * grading operation. The first entry of ChildFeatureLines acts as the parent. SetMatchDefault and
 * SetupDefaults copy its style, layer and site onto lines flagged MatchDefault.
 * ListAllFeatureLinesStyles, ListAllLayers and ListAllSites rebuild the pick lists from AutoGrader
 * queries and read EnableMatchDefault and GradingType, so those two must be set before the lists
 * are built. GetDefaults reads the drawing's grading style and layer settings into the private
 * default fields, and a confirmed create-site or create-layer dialog refreshes the matching lists.
 */
namespace TELBEZO.CIM.AutoGrader
{
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.Civil.ApplicationServices;
    using Autodesk.Civil.DatabaseServices.Styles;
    using Autodesk.Civil.Settings;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Input;

    internal class ChildFormattingViewModel : C3D.Shared.ViewModels.CivilViewModelBase
    {
        /// <summary>
        /// Index 0 is treated as the parent line by SetMatchDefault and SetupDefaults, so the order
        /// of this collection matters.
        /// </summary>
        private ObservableCollection<ChildFeatureLineWrapper> childFeatureLines;
        private ChildFeatureLineWrapper selectedChildFeatureLine;
        /// <summary>
        /// Each Alt list is its main list plus the '-Default-' entry added when EnableMatchDefault
        /// is set; for TemplateInsertion grading the main list is replaced by the Alt list's
        /// contents.
        /// </summary>
        private ObservableCollection<string> styles;
        private ObservableCollection<string> altStyles;
        private ObservableCollection<string> layers;
        private ObservableCollection<string> altLayers;
        private ObservableCollection<string> sites;
        private ObservableCollection<string> altSites;
        private bool enableMatchDefault;
        private GradingTypeEnum gradingType;
        private string defaultStyle;
        private string defaultLayer;
        private string defaultSite;

        public ICommand SetMatchDefaultCommand { get; set; }

        public ICommand OpenCreateSiteCommand { get; set; }

        public ICommand OpenCreateLayerCommand { get; set; }

        public ObservableCollection<ChildFeatureLineWrapper> ChildFeatureLines
        {
            get
            {
                return childFeatureLines;
            }
            set
            {
                childFeatureLines = value;
                RaisePropertyChanged(nameof(ChildFeatureLines));
            }
        }

        public ChildFeatureLineWrapper SelectedChildFeatureLine
        {
            get { return selectedChildFeatureLine; }
            // Raises PropertyChanged only when a different wrapper is assigned, while the other
            // public setters raise on every assignment.
            set
            {
                if (selectedChildFeatureLine != value)
                {
                    selectedChildFeatureLine = value;
                    RaisePropertyChanged(nameof(SelectedChildFeatureLine));
                }
            }
        }

        public ObservableCollection<string> Styles
        {
            get
            {
                return styles;
            }
            set
            {
                styles = value;
                RaisePropertyChanged(nameof(Styles));
            }
        }

        public ObservableCollection<string> AltStyles
        {
            get
            {
                return altStyles;
            }
            set
            {
                altStyles = value;
                RaisePropertyChanged(nameof(AltStyles));
            }
        }

        public ObservableCollection<string> Layers
        {
            get
            {
                return layers;
            }
            set
            {
                layers = value;
                RaisePropertyChanged(nameof(Layers));
            }
        }

        public ObservableCollection<string> AltLayers
        {
            get
            {
                return altLayers;
            }
            set
            {
                altLayers = value;
                RaisePropertyChanged(nameof(AltLayers));
            }
        }

        public ObservableCollection<string> Sites
        {
            get
            {
                return sites;
            }
            set
            {
                sites = value;
                RaisePropertyChanged(nameof(Sites));
            }
        }

        public ObservableCollection<string> AltSites
        {
            get
            {
                return altSites;
            }
            set
            {
                altSites = value;
                RaisePropertyChanged(nameof(AltSites));
            }
        }

        /// <summary>
        /// These private properties raise no change notification; EnableMatchDefault and
        /// GradingType are read only while a pick list is rebuilt, so changing them affects the
        /// lists on the next ListAll call.
        /// </summary>
        private bool EnableMatchDefault
        {
            get
            { return enableMatchDefault; }
            set
            { enableMatchDefault = value; }
        }

        private GradingTypeEnum GradingType
        {
            get
            { return gradingType; }
            set
            { gradingType = value; }
        }

        private string DefaultStyle
        {
            get
            { return defaultStyle; }
            set
            { defaultStyle = value; }
        }

        private string DefaultLayer
        {
            get
            { return defaultLayer; }
            set
            { defaultLayer = value; }
        }

        private string DefaultSite
        {
            get
            { return defaultSite; }
            set
            { defaultSite = value; }
        }

        /// <summary>
        /// Applies match-default values to the selected line when its MatchDefault flag is set.
        /// </summary>
        private void SetMatchDefault(object obj)
        {
            try
            {
                // Clearing MatchDefault does nothing here: the line keeps whatever style, layer
                // and site it already has.
                if (SelectedChildFeatureLine.MatchDefault)
                {
                    // The parent has no line above it to match, so it takes the saved user
                    // settings; any other line copies the parent's current values.
                    if (SelectedChildFeatureLine == ChildFeatureLines[0])
                    {
                        SelectedChildFeatureLine.Style = UserSettings.Default.FeatureLineStyle;
                        SelectedChildFeatureLine.Layer = UserSettings.Default.FeatureLineLayer;
                        SelectedChildFeatureLine.Site = UserSettings.Default.FeatureLineSite;
                    }
                    else
                    {
                        var father = ChildFeatureLines[0];

                        SelectedChildFeatureLine.Style = father.Style;
                        SelectedChildFeatureLine.Layer = father.Layer;
                        SelectedChildFeatureLine.Site = father.Site;
                    }
                }
            }
            catch (Exception ex)
            {
                // A null selection or an empty ChildFeatureLines list throws inside the try and is
                // reported here instead of propagating.
                Commands.Instance.ExceptionHandler.Show(ex, "Error setting property");
            }
        }

        private void CreateSite(object obj)
        {
            try
            {
                CreateSiteWindow wind = new CreateSiteWindow();

                // ShowDialog returns a nullable bool, and only an explicit true refreshes Sites
                // and AltSites, so a cancelled or closed dialog leaves the lists as they were.
                if (wind.ShowDialog() == true)
                {
                    ListAllSites();
                }
            }
            catch (Exception ex)
            {
                Commands.Instance.ExceptionHandler.Show(ex, "Error creating new Site");
            }
        }

        private void CreateLayer(object obj)
        {
            try
            {
                CreateLayerWindow wind = new CreateLayerWindow();

                // As with sites, only a confirmed dialog rebuilds Layers and AltLayers.
                if (wind.ShowDialog() == true)
                {
                    ListAllLayers();
                }
            }
            catch (Exception ex)
            {
                Commands.Instance.ExceptionHandler.Show(ex, "Error creating new Layer");
            }
        }

        /// <summary>
        /// Each feature line style in the drawing is compared with the grading setting's style
        /// name, so DefaultStyle is set only to a name that exists and otherwise keeps its previous
        /// value.
        /// </summary>
        private void GetDefaults()
        {
            var doc = CivilApplication.ActiveDocument;
            string defaultStyleName = doc.Settings.GetSettings<SettingsGrading>().Styles.FeatureLineStyle.Value;

            foreach (ObjectId fLine in CivilApplication.ActiveDocument.Styles.FeatureLineStyles)
            {
                using (FeatureLineStyle objFeatureLineStyle = fLine.GetObject(OpenMode.ForRead) as FeatureLineStyle)
                {
                    if (objFeatureLineStyle.Name == defaultStyleName)
                    {
                        DefaultStyle = objFeatureLineStyle.Name;
                    }
                }
            }

            // The layer comes from the object layer setting for grading objects and is taken as
            // is, without a lookup in the layer table.
            SettingsObjectLayer oLayer = doc.Settings.DrawingSettings.ObjectLayerSettings.GetObjectLayerSetting(SettingsObjectLayerType.Grading);
            DefaultLayer = oLayer.LayerName;
            // '-None-' matches the first entry ListAllSites puts in both site lists.
            DefaultSite = "-None-";
        }

        /// <summary>
        /// Example: AutoGrader returns [B, A], so Styles becomes [A, B]; with EnableMatchDefault
        /// AltStyles becomes [-Default-, A, B], and for TemplateInsertion Styles is replaced by
        /// that same sequence.
        /// </summary>
        private void ListAllFeatureLinesStyles()
        {
            List<string> list = AutoGrader.FeatureLinesStyles();
            list.Sort();
            // The ObservableCollection constructor copies the list, so the Insert below changes
            // only AltStyles.
            Styles = new ObservableCollection<string>(list);

            list.Sort();
            if (EnableMatchDefault)
            {
                list.Insert(0, "-Default-");
            }
            AltStyles = new ObservableCollection<string>(list);

            if (GradingType == GradingTypeEnum.TemplateInsertion)
            {
                Styles = new ObservableCollection<string>(list);
            }
        }

        /// <summary>
        /// Both layer lists start with '-Default-' and '-Match-'. Example: layers [B, A] give
        /// Layers [-Default-, -Match-, A, B]; with EnableMatchDefault the '-Default-' inserted at
        /// index 2 yields AltLayers [-Default-, -Match-, -Default-, A, B].
        /// </summary>
        private void ListAllLayers()
        {
            List<string> list = AutoGrader.AllLayers();
            list.Sort();

            list.Insert(0, "-Default-");
            list.Insert(1, "-Match-");
            Layers = new ObservableCollection<string>(list);

            if (EnableMatchDefault)
            {
                list.Insert(2, "-Default-");
            }

            AltLayers = new ObservableCollection<string>(list);

            if (GradingType == GradingTypeEnum.TemplateInsertion)
            {
                Layers = new ObservableCollection<string>(list);
            }
        }

        /// <summary>
        /// Site lists always begin with '-None-'; with EnableMatchDefault '-Default-' goes second,
        /// so sites [S2, S1] give AltSites [-None-, -Default-, S1, S2].
        /// </summary>
        private void ListAllSites()
        {
            List<string> list = AutoGrader.AllSites();
            list.Sort();

            list.Insert(0, "-None-");
            Sites = new ObservableCollection<string>(list);

            if (EnableMatchDefault)
            {
                list.Insert(1, "-Default-");
            }

            AltSites = new ObservableCollection<string>(list);

            if (GradingType == GradingTypeEnum.TemplateInsertion)
            {
                Sites = new ObservableCollection<string>(list);
            }
        }

        /// <summary>
        /// Pushes the parent's choices down to every line flagged MatchDefault. ChildFeatureLines
        /// must hold at least one line, since index 0 is read outside any try. The parent is part
        /// of the loop too, and if flagged it is assigned its own values.
        /// </summary>
        public void SetupDefaults()
        {
            var father = ChildFeatureLines[0];

            foreach (var child in ChildFeatureLines)
            {
                if (child.MatchDefault)
                {
                    // For Perpendicular grading a parent value of '-Default-' is not copied, so
                    // the child keeps its own entry for that property: a parent Style of
                    // '-Default-' and Layer 'A' leave the child's style unchanged and set its
                    // layer to 'A'. Other grading types copy all three values, '-Default-'
                    // included.
                    if (GradingType == GradingTypeEnum.Perpendicular)
                    {
                        if (father.Style != "-Default-")
                        {
                            child.Style = father.Style;
                        }
                        if (father.Layer != "-Default-")
                        {
                            child.Layer = father.Layer;
                        }
                        if (father.Site != "-Default-")
                        {
                            child.Site = father.Site;
                        }
                    }
                    else
                    {
                        child.Style = father.Style;
                        child.Layer = father.Layer;
                        child.Site = father.Site;
                    }
                }
            }
        }
    }
}
