using System;
using Autodesk.Revit.UI;
using TELBEZO.Tests.Revit;
using TELBEZO.Licensing.Client;
using Xunit;
using Common = TELBEZO.RET.LengthCalculator.Common;

namespace TELBEZO.Tests.LengthCalculator
{
    /// <summary>
    /// LengthCalculator's licence check: the licence library refuses the key it is given, and reporting that
    /// stops at the product data's own key check, so no licence is valid and no manager is kept.
    /// </summary>
    [Collection("Revit")]
    public class LengthCalculatorTests
    {
        [Fact]
        public void CheckProductEndsInTheRefusal()
        {
            LicenseManager manager = null;
            bool hasValidLicense = true;

            UnauthorizedAccessException refusal = Assert.Throws<UnauthorizedAccessException>(() => Common.CheckProduct(ref manager, ref hasValidLicense));

            Assert.Equal("The authorization key is invalid.", refusal.Message);
            Assert.False(hasValidLicense);
            Assert.Null(manager);
        }

        [Fact]
        public void TheDocumentCheckRefusesAProjectDocumentAndPassesAFamilyDocument()
        {
            UIApplication session = RevitTestSupport.OpenSession("Rooms.json");
            Common.SetCommandData(new ExternalCommandData(session));
            Common.g_strApplicationStringForAnalytics = "Revit Length Line";

            Exception refusal = Assert.Throws<Exception>(() => Common.CheckIfRevitAndLengthCalculatorFormExist());
            Assert.Equal("Length Line works only in a family document.", refusal.Message);

            session.ActiveUIDocument.Document.IsFamilyDocument = true;
            Common.CheckIfRevitAndLengthCalculatorFormExist();
        }
    }
}
