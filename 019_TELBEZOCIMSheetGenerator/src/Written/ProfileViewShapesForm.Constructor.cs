// ProfileViewShapesForm (140's .Wizard piece): the constructor Commands calls (the drawing and the profile views picked
// before the window opens), written as the other forms' constructors are: the layout, the document, then the licence
// check, which throws when no licence is had (Commands does not report an exception whose message names licensing);
// the piece's accessors of the picked profile views; and the settings members its load, closing and runs call,
// written as 140's other ProfileViewShapesForm version (ProfileViewShapesForm.cs) loads and saves its settings.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;

namespace TELBEZO.CIM.SheetGenerator
{
    partial class ProfileViewShapesForm
    {
        private List<SheetGeneratorBaseDBObject> _selectedProfileViews;

        internal ProfileViewShapesForm(Document document, List<SheetGeneratorBaseDBObject> selectedProfileViews)
        {
            InitializeComponent();
            Document = document;
            _selectedProfileViews = selectedProfileViews ?? new List<SheetGeneratorBaseDBObject>();
            bool licensed = false;
            Common.InitializeLicensing(ref EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI, ref licensed, this);
            if (!licensed)
            {
                throw new Exception("Licensing: no licence was acquired.");
            }
        }

        private void SetSelectedProfileViews(List<SheetGeneratorBaseDBObject> selectedProfileViews) =>
            _selectedProfileViews = selectedProfileViews ?? new List<SheetGeneratorBaseDBObject>();
    }
}

namespace TELBEZO.CIM.SheetGenerator
{
    using System.Windows.Forms;

    partial class ProfileViewShapesForm
    {
        /// <summary>On load (after the lists are filled): the saved settings go into the controls (the drawing's general
        /// settings, the user's as defaults, and the user's profile view shape settings), and the window takes its last
        /// size and place when the user asked to remember them.</summary>
        private void DisplayExistingSettings()
        {
            var userSettings = UserSettings.GetInstance();
            LoadSettings(SheetGenerator.ReadGeneralSettingsFromDrawing(Document.Database, userSettings.GeneralSettings), userSettings.ProfileViewShapesSettings);
            if (userSettings.RememberLastProfileViewShapesFormWindowSizeAndPosition && !userSettings.ProfileViewShapesFormWindowSize.IsEmpty)
            {
                StartPosition = FormStartPosition.Manual;
                Location = userSettings.ProfileViewShapesFormWindowPosition;
                Size = userSettings.ProfileViewShapesFormWindowSize;
            }
        }

        /// <summary>The settings shown in the controls.</summary>
        private void LoadSettings(GeneralSettings generalSettings, ProfileViewShapesSettings settings)
        {
            ControlsHelpers.SetComboboxValue(MPIBFBKJGJEJEDPNILOOCKDHNHFPGECBADEL, settings.MatchAlignmentName, false);
            ControlsHelpers.SetComboboxValue(cmbPlanPrintAreaBlockName, generalSettings.PlanPrintAreaBlockName, true);
            ControlsHelpers.SetComboboxValue(cmbPlanViewshapeLayer, generalSettings.PlanViewshapeLayer, true);
            ControlsHelpers.SetComboboxValue(EPJCABHABIKMPKOHFONDJFNAFENNCOCJCFIK, generalSettings.ProfilePrintAreaBlockName, true);
            ControlsHelpers.SetComboboxValue(cmbProfilePrintAreaBlockLayer, generalSettings.ProfilePrintAreaBlockLayer, true);
            ControlsHelpers.SetComboboxValue(KGMNIIGPCFCJCCIAGADMPNAKDICMGLAIJEGO, generalSettings.ProfileViewshapeLayer, true);
            ControlsHelpers.SetComboboxValue(HAFONJDPAGELKDKBOCEBFPLMADNEJPOIIILF, settings.MaskingBlockName, false);
            ControlsHelpers.SetComboboxValue(cmbMaskingBlockLayer, settings.MaskingBlockLayer, true);
            HMOEJLHMJJOHFNBBNCEAMEIJHCNBIJLDIIOM.Text = settings.ViewportScale;
            rdiAlignWithPlanMatchline.Checked = settings.PositioningAlignWithPlanMatchline;
            rdiCentered.Checked = settings.PositioningCentered;
            rdiOffsetFromInsertionPoint.Checked = settings.PositioningOffsetFromInsertionPointOfProfileView;
            tbxDistanceToAlign.Text = settings.DistanceToAlign;
            tbxXOffset.Text = settings.XOffset;
            tbxYOffset.Text = settings.YOffset;
            cbxMaskingOverBufferArea.Checked = settings.MaskingOverBufferArea;
            tbxMaskingHorizontalOffset.Text = settings.MaskingHorizontalOffset;
        }

        /// <summary>On closing: the controls' settings are kept for the next time (the general ones also in the
        /// drawing), with the window's size and place.</summary>
        private void SaveSettings()
        {
            var userSettings = UserSettings.GetInstance();
            userSettings.ProfileViewShapesSettings = GetProfileViewShapesSettings(out GeneralSettings generalSettings);
            userSettings.GeneralSettings = generalSettings;
            if (WindowState == FormWindowState.Normal)
            {
                userSettings.ProfileViewShapesFormWindowPosition = Location;
                userSettings.ProfileViewShapesFormWindowSize = Size;
            }
            userSettings.WriteSettings();
            using (Document.LockDocument())
            {
                SheetGenerator.StoreGeneralSettingsInDrawing(Document.Database, generalSettings);
            }
        }

        /// <summary>The settings a run uses, as the controls show them: the user's general settings with the window's
        /// blocks and layers, and the profile view shape settings.</summary>
        private ProfileViewShapesSettings GetProfileViewShapesSettings(out GeneralSettings generalSettings)
        {
            generalSettings = UserSettings.GetInstance().GeneralSettings;
            generalSettings.PlanPrintAreaBlockName = cmbPlanPrintAreaBlockName.Text;
            generalSettings.PlanViewshapeLayer = cmbPlanViewshapeLayer.Text;
            generalSettings.ProfilePrintAreaBlockName = EPJCABHABIKMPKOHFONDJFNAFENNCOCJCFIK.Text;
            generalSettings.ProfilePrintAreaBlockLayer = cmbProfilePrintAreaBlockLayer.Text;
            generalSettings.ProfileViewshapeLayer = KGMNIIGPCFCJCCIAGADMPNAKDICMGLAIJEGO.Text;
            return new ProfileViewShapesSettings
            {
                MatchAlignmentName = MPIBFBKJGJEJEDPNILOOCKDHNHFPGECBADEL.Text,
                MaskingBlockName = HAFONJDPAGELKDKBOCEBFPLMADNEJPOIIILF.Text,
                MaskingBlockLayer = cmbMaskingBlockLayer.Text,
                ViewportScale = HMOEJLHMJJOHFNBBNCEAMEIJHCNBIJLDIIOM.Text,
                PositioningAlignWithPlanMatchline = rdiAlignWithPlanMatchline.Checked,
                PositioningCentered = rdiCentered.Checked,
                PositioningOffsetFromInsertionPointOfProfileView = rdiOffsetFromInsertionPoint.Checked,
                DistanceToAlign = tbxDistanceToAlign.Text,
                XOffset = tbxXOffset.Text,
                YOffset = tbxYOffset.Text,
                MaskingOverBufferArea = cbxMaskingOverBufferArea.Checked,
                MaskingHorizontalOffset = tbxMaskingHorizontalOffset.Text
            };
        }
    }
}
