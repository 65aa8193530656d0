// ProfileViewShapesForm (140's .2 pair): the constructor Commands calls (the drawing and the profile views picked
// before the window opens), written as the other forms' constructors are: the layout, the document, then the licence
// check, which throws when no licence is had (Commands does not report an exception whose message names licensing);
// and the pieces' accessor of the picked profile views.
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

        private List<SheetGeneratorBaseDBObject> FHFLAIJHPOIFGHEHPKGKHNKAFAGDLOOHJNDI() => _selectedProfileViews;

        private void DODLHDLNLELHHNADIOKFBOIILMNBPANFGBIJ(List<SheetGeneratorBaseDBObject> selectedProfileViews) =>
            _selectedProfileViews = selectedProfileViews ?? new List<SheetGeneratorBaseDBObject>();
    }
}

namespace TELBEZO.CIM.SheetGenerator
{
    using System.Windows.Forms;

    partial class ProfileViewShapesForm
    {
        /// <summary>On load: the window takes its last size and place when the user asked to remember them.</summary>
        private void MMBOEICBGPKAHNOEBODKJEFPMBEBEIEAJIJO()
        {
            var userSettings = UserSettings.GetInstance();
            if (userSettings.RememberLastProfileViewShapesFormWindowSizeAndPosition && !userSettings.ProfileViewShapesFormWindowSize.IsEmpty)
            {
                StartPosition = FormStartPosition.Manual;
                Location = userSettings.ProfileViewShapesFormWindowPosition;
                Size = userSettings.ProfileViewShapesFormWindowSize;
            }
        }

        /// <summary>On closing: the window's size and place are kept for the next time.</summary>
        private void FMOBOCJIPGHLAHPPOPDEFNODKOODLLMPKKPF()
        {
            var userSettings = UserSettings.GetInstance();
            userSettings.ProfileViewShapesFormWindowPosition = Location;
            userSettings.ProfileViewShapesFormWindowSize = Size;
            userSettings.WriteSettings();
        }

        /// <summary>The settings a run uses: the drawing's general settings (the user's as defaults) and the user's
        /// profile view shape settings.</summary>
        private ProfileViewShapesSettings PAHHPFLEEGGOBGJGIEACOICNLFJHDGAPFIGM(out GeneralSettings generalSettings)
        {
            generalSettings = SheetGenerator.ReadGeneralSettingsFromDrawing(Document.Database, UserSettings.GetInstance().GeneralSettings);
            return UserSettings.GetInstance().ProfileViewShapesSettings;
        }
    }
}
