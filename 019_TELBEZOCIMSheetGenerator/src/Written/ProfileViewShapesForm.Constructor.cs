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
