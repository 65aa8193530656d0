using System;
using System.IO;
using Xunit;

namespace TELBEZO.Tests.Acad
{
    /// <summary>SDSW started the way the README starts it: the host example loads the add-in from its own folder and runs the command on a drawing.</summary>
    [Collection("Acad")]
    public class AcadHostTests
    {
        [Fact]
        public void HostRunsSdsw_WhichStopsAtItsLicenceCheck_AndLeavesTheDrawingAsItWas()
        {
            // The add-in runs from its own build folder, beside its ProductData.pdd and LicensingSettings.txt.
            var (text, saved) = AcadHostRun.Run("145_TELBEZOCIMSurveySweeper/bin/Debug/TELBEZO.CIM.SurveySweeper.dll", "SDSW", "Acad/survey.json",
                "pickfirst: 100 101", "dialog: OK", "dialog: OK", "dialog: OK", "dialog: OK");

            Assert.Contains("Command: SDSW", text);
            Assert.Contains("1686\n918", text);
            Assert.Contains("\"Handle\": 100", saved);
            Assert.Contains("\"Handle\": 101", saved);
        }

        [Fact]
        public void TheVersionOptionSetsWhatTheHostReports_WhichSurveyTemplateManagersCheckRefusesBefore25_0()
        {
            var (text, _) = AcadHostRun.Run("023_TELBEZOCIMSurveyTemplateManager/bin/Debug/TELBEZO.CIM.SurveyTemplateManager.dll", "DKS --version 24.3",
                "SurveyTemplateManager/survey.json", "dialog: OK");

            Assert.Contains("AutoCAD 24.3: drawing", text);
            Assert.Contains("This add-in only works in Civil 3D 2025.  (Internal app version found = 24.3)", text);
        }
    }
}
