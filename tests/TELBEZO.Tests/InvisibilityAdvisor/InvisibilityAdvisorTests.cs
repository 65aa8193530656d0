using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using TELBEZO.Products.Data;
using TELBEZO.Products.Enumerations;
using TELBEZO.RET.InvisibilityAdvisor;
using TELBEZO.Tests.Revit;
using Xunit;

namespace TELBEZO.Tests.InvisibilityAdvisor
{
    /// <summary>
    /// InvisibilityAdvisor on stand-in documents: its command up to the licence refusal, then behind it the
    /// main form's element list and each diagnosis the results window runs.
    /// </summary>
    [Collection("Revit")]
    public class InvisibilityAdvisorTests
    {
        private const string CommandClass = "TELBEZO.RET.InvisibilityAdvisor.Command";

        public InvisibilityAdvisorTests()
        {
            ProductDeploymentData data = RevitTestSupport.SuiteData();
            data.Tools.Add(new ToolData
            {
                Id = new Guid("3b1c2d1e-5a6f-4f7e-9d3a-1c2b3a4d5e6f"), Name = "TELBEZO RET InvisibilityAdvisor", Description = "InvisibilityAdvisor", UsageType = UsageType.Paid,
                Commands = new List<CommandData> { new CommandData { Name = "InvisibilityAdvisor", ShortName = "Advisor", AssemblyName = "TELBEZO.RET.InvisibilityAdvisor.dll", ClassName = CommandClass } },
                Applications = new List<ApplicationData> { new ApplicationData { Name = "InvisibilityAdvisor", AssemblyName = "TELBEZO.RET.InvisibilityAdvisor.dll", ClassName = "TELBEZO.RET.InvisibilityAdvisor.App" } }
            });
            data.Save(RevitTestSupport.DataKey, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProductData.pdd"));
        }

        private static UIApplication Session(string file)
        {
            UIApplication session = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2026"));
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "InvisibilityAdvisor", file), copy);
            session.OpenAndActivateDocument(copy);
            return session;
        }

        [Fact]
        public void CommandStopsAtTheLicenceRefusal()
        {
            // Started from the Revit host on its manifest, as the README starts it: the application, then the
            // command (which then opens the main form modeless, through the application's external event). In a
            // process of its own: the main form names the results window, whose UI Automation field Mono can't
            // load, so the form loads only while nothing has tried to load that window before.
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "InvisibilityAdvisor", "Advisor.json"), copy);

            var (exitCode, text) = RevitHost.RevitHostTests.Host(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InvisibilityAdvisor.addin"), "InvisibilityAdvisor", copy);

            // The suite settings library, asked what the user may do with licences, refuses the product's key;
            // the main form then refuses to open and the command reports it.
            Assert.Equal(1, exitCode);
            Assert.DoesNotContain("[Window]", text);
            Assert.Contains("OnStartup TELBEZO.RET.InvisibilityAdvisor.App: Succeeded", text);
            Assert.Contains("[TaskDialog] TELBEZO RET InvisibilityAdvisor: Error validating the product licensing. / Specified argument was out of the range of valid values.\nParameter name: Invalid Function invoked.\n" +
                "[TaskDialog] TELBEZO RET InvisibilityAdvisor: Error while trying to run Run() / The product licensing could not be validated.\nCommand result: Cancelled", text);
        }

        [Fact]
        public void AWindowPickedInTheViewListsAndSelectsTheElementsInsideIt()
        {
            UIDocument uiDocument = Session("Advisor.json").ActiveUIDocument;

            List<int> listed = InvisibilityHelper.GetAllInScopeElements(uiDocument, new PickedBox(new XYZ(19, 0, 0), new XYZ(28, 5, 0)))
                .Select(e => e.m_element.Id.IntegerValue).ToList();

            Assert.Equal(new[] { 13, 14 }, listed);
            Assert.Equal(new[] { 13, 14 }, uiDocument.Selection.GetElementIds().Select(id => id.IntegerValue));
        }

        /// <summary>
        /// Each diagnosis on the elements and views of Advisor.json that it is about: the element's setting or
        /// the view's, as the results window runs it (isolated: an element a view shows alone, 0 for none).
        /// </summary>
        [Theory]
        [InlineData("HiddenObject", 10, 2, 0, "Invisible")]
        [InlineData("HiddenObject", 11, 2, 0, "Visible")]
        [InlineData("ViewFilters", 11, 2, 0, "Invisible")]
        [InlineData("ViewFilters", 12, 2, 0, "Visible")]
        [InlineData("VisibilityGraphicsOverrides", 12, 2, 0, "Invisible")]
        [InlineData("VisibilityGraphicsOverrides", 13, 2, 0, "Visible")]
        [InlineData("VisibilityGraphicsOverridesTemplate", 12, 7, 0, "Invisible")]
        [InlineData("VisibilityGraphicsOverridesTemplate", 12, 2, 0, "Visible")]
        [InlineData("ObjectStyleOverrides", 13, 2, 0, "Invisible")]
        [InlineData("CategoryObjectStyleOverrides", 14, 2, 0, "Invisible")]
        [InlineData("CategoryObjectStyle", 15, 2, 0, "Invisible")]
        [InlineData("CategoryObjectStyle", 14, 2, 0, "Visible")]
        [InlineData("TempHiddenElement", 13, 2, 14, "Invisible")]
        [InlineData("TempHiddenElement", 13, 2, 0, "NotApplicable")]
        [InlineData("PlanViewRange", 16, 2, 0, "Invisible")]
        [InlineData("PlanViewRange", 13, 2, 0, "Visible")]
        [InlineData("SectionBox", 17, 3, 0, "Invisible")]
        [InlineData("FarClip", 18, 4, 0, "Invisible")]
        [InlineData("FarClip", 19, 4, 0, "Visible")]
        [InlineData("ObjectExtents", 19, 4, 0, "Invisible")]
        [InlineData("PlanRegion", 40, 41, 0, "Invisible")]
        [InlineData("UnplacedSpatialElement", 20, 2, 0, "Invisible")]
        [InlineData("UnplacedSpatialElement", 32, 2, 0, "Visible")]
        [InlineData("ImportLinkCoordinates", 21, 2, 0, "Invisible")]
        [InlineData("LinkedFileVisibilityGraphicsOverrides", 22, 2, 0, "Invisible")]
        [InlineData("DeletedHostView", 23, 2, 0, "Invisible")]
        [InlineData("DeletedHostView", 24, 2, 0, "Visible")]
        [InlineData("TwoDElement", 24, 2, 0, "Invisible")]
        [InlineData("Sheet", 24, 30, 0, "Invisible")]
        [InlineData("Void", 25, 2, 0, "Invisible")]
        [InlineData("JoinedElement", 26, 2, 0, "Invisible")]
        [InlineData("PartSettings", 27, 2, 0, "Visible")]
        [InlineData("RevisionCloudSettings", 28, 2, 0, "Invisible")]
        [InlineData("SpatialElementPhase", 32, 2, 0, "Invisible")]
        [InlineData("Phase", 33, 2, 0, "Invisible")]
        [InlineData("Phase", 34, 2, 0, "Visible")]
        [InlineData("PhaseFilter", 34, 2, 0, "Invisible")]
        [InlineData("ViewScale", 35, 2, 0, "Invisible")]
        [InlineData("ViewDiscipline", 36, 8, 0, "Invisible")]
        [InlineData("ViewDiscipline", 36, 2, 0, "Visible")]
        [InlineData("MassSettings", 37, 2, 0, "Invisible")]
        [InlineData("ObjectOrientation", 38, 2, 0, "Invisible")]
        [InlineData("AssemblySettings", 36, 9, 0, "Invisible")]
        [InlineData("AssemblySettings", 10, 9, 0, "Visible")]
        [InlineData("VisibleElement", 13, 2, 0, "Visible")]
        public void EachDiagnosisFindsWhatHidesTheElement(string helper, int elementId, int viewId, int isolated, string expected)
        {
            UIDocument uiDocument = Session("Advisor.json").ActiveUIDocument;
            Document document = uiDocument.Document;
            View view = (View)document.GetElement(new ElementId(viewId));
            if (isolated != 0) view.IsolateElementsTemporary(new List<ElementId> { new ElementId(isolated) });
            IAElement element = new IAElement(document.GetElement(new ElementId(elementId)), ElementStatusInView.Visible);
            Type type = typeof(Common).Assembly.GetType("TELBEZO.RET.InvisibilityAdvisor." + helper + "InvisibilityHelper");
            IInvisibilityHelper diagnosis = (IInvisibilityHelper)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { element, new IAView(view, uiDocument) }, null);

            Assert.Equal(expected, diagnosis.Evaluate().ToString());
        }

        private static VisibilityEvaluationResult ViewFilters(UIDocument uiDocument, int elementId, View view) =>
            ((IInvisibilityHelper)new ViewFiltersInvisibilityHelper(new IAElement(uiDocument.Document.GetElement(new ElementId(elementId)), ElementStatusInView.Visible),
                new IAView(view, uiDocument))).Evaluate();

        [Fact]
        public void AViewFilterThatIsNotAParameterFilterIsPassedOver()
        {
            UIDocument uiDocument = Session("Advisor.json").ActiveUIDocument;
            Document document = uiDocument.Document;
            View view = (View)document.GetElement(new ElementId(2));
            using (Transaction transaction = new Transaction(document, "selection filter"))
            {
                transaction.Start();
                view.AddFilter(document.Add(new FilterElement { Name = "Picked furniture" }).Id);
                transaction.Commit();
            }

            Assert.Equal(VisibilityEvaluationResult.Visible, ViewFilters(uiDocument, 12, view));
        }

        [Fact]
        public void ALaterViewFilterThatHidesTheElementMakesItInvisible()
        {
            UIDocument uiDocument = Session("Advisor.json").ActiveUIDocument;
            Document document = uiDocument.Document;
            View view = (View)document.GetElement(new ElementId(8));
            using (Transaction transaction = new Transaction(document, "filters"))
            {
                transaction.Start();
                ParameterFilterElement doors = document.Add(new ParameterFilterElement { Name = "Doors", CategoryIds = { new ElementId(BuiltInCategory.OST_Doors) } });
                view.AddFilter(doors.Id);
                view.AddFilter(new ElementId(401));
                view.SetFilterVisibility(new ElementId(401), false);
                transaction.Commit();
            }

            Assert.Equal(VisibilityEvaluationResult.Invisible, ViewFilters(uiDocument, 11, view));
        }

        [Theory]
        [InlineData(PartsVisibility.ShowOriginalOnly, "Invisible")]
        [InlineData(PartsVisibility.ShowPartsOnly, "Visible")]
        public void AHiddenPartIsHiddenByAViewShowingOnlyOriginals(PartsVisibility parts, string expected)
        {
            UIDocument uiDocument = Session("Advisor.json").ActiveUIDocument;
            View view = (View)uiDocument.Document.GetElement(new ElementId(2));
            view.PartsVisibility = parts;

            Assert.Equal(expected, ((IInvisibilityHelper)new PartSettingsInvisibilityHelper(new IAElement(uiDocument.Document.GetElement(new ElementId(27)), ElementStatusInView.Visible),
                new IAView(view, uiDocument))).Evaluate().ToString());
        }

        [Theory]
        [InlineData(false, "Invisible")]
        [InlineData(true, "Visible")]
        public void AHiddenElementOfADesignOptionIsHiddenByItUnlessItIsPrimary(bool primary, string expected)
        {
            UIDocument uiDocument = Session("Advisor.json").ActiveUIDocument;
            Document document = uiDocument.Document;
            using (Transaction transaction = new Transaction(document, "option"))
            {
                transaction.Start();
                document.GetElement(new ElementId(27)).DesignOptionId = document.Add(new DesignOption { Name = "Option 2", IsPrimary = primary }).Id;
                transaction.Commit();
            }

            Assert.Equal(expected, ((IInvisibilityHelper)new DesignOptionsInvisibilityHelper(new IAElement(document.GetElement(new ElementId(27)), ElementStatusInView.Visible),
                new IAView((View)document.GetElement(new ElementId(2)), uiDocument))).Evaluate().ToString());
        }

        /// <summary>A family without imports, evaluated after an earlier family left its subcategories (hidden furniture, shown doors) in the list.</summary>
        [Theory]
        [InlineData(typeof(VisibilityOfImportedFamilies), BuiltInCategory.OST_Furniture)]
        [InlineData(typeof(VisibilityOfHiddenElementsInImportedFamilies), BuiltInCategory.OST_Doors)]
        public void AFamilyWithoutImportsIsNotJudgedByAnEarlierFamilysSubcategories(Type helper, BuiltInCategory earlier)
        {
            UIDocument uiDocument = Session("Advisor.json").ActiveUIDocument;
            Document document = uiDocument.Document;
            Element door = document.GetElement(new ElementId(10));
            using (Transaction transaction = new Transaction(document, "family"))
            {
                transaction.Start();
                door.TypeId = document.Add(new FamilySymbol { Name = "Door", FamilyId = document.Add(new Family { Name = "Door" }).Id }).Id;
                transaction.Commit();
            }
            ((List<Category>)helper.GetField("categoryToUnhide", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Add(Category.GetCategory(document, earlier));
            IInvisibilityHelper diagnosis = (IInvisibilityHelper)Activator.CreateInstance(helper, BindingFlags.Instance | BindingFlags.NonPublic, null,
                new object[] { new IAElement(door, ElementStatusInView.Visible), new IAView((View)document.GetElement(new ElementId(2)), uiDocument) }, null);

            Assert.Equal(VisibilityEvaluationResult.Visible, diagnosis.Evaluate());
        }
    }
}
