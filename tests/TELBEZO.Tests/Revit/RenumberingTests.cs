using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using TELBEZO.RET.Renumbering;
using Xunit;

namespace TELBEZO.Tests.Revit
{
    /// <summary>
    /// Renumbering on a stand-in document: its command up to the licence refusal, then the numbering
    /// rules behind it (each pick is an id queued in the stand-in selection; an empty queue is Esc).
    /// </summary>
    [Collection("Revit")]
    public class RenumberingTests
    {
        private readonly UIApplication session;
        private readonly Document document;

        public RenumberingTests()
        {
            RevitTestSupport.EnsureSuiteDataBesideAssemblies();
            session = RevitTestSupport.OpenSession("Rooms.json");
            document = session.ActiveUIDocument.Document;
            Common.CommandData = new ExternalCommandData(session);
            TaskDialog.Shown.Clear();
        }

        private string Number(int id) => ((Room)document.GetElement(new ElementId(id))).Number;

        private void Pick(params int[] ids)
        {
            foreach (int id in ids) session.ActiveUIDocument.Selection.Picks.Enqueue(new ElementId(id));
        }

        [Fact]
        public void CommandStopsAtTheLicenceRefusal()
        {
            string message = string.Empty;
            Result result = Result.Succeeded;
            var windows = RevitTestSupport.WithWindowsClosed(() => result = new Command().Execute(new ExternalCommandData(session), ref message, new ElementSet()));

            Assert.Equal(Result.Failed, result);
            Assert.Contains(windows, w => w.Contains("A valid license is required to use Renumbering."));
            Assert.Equal("1", Number(10));
        }

        [Fact]
        public void NumericSequenceNumbersEachPickAndAdvancesTheStart()
        {
            TextBox start = new TextBox { Text = "009" };
            Pick(10, 11);

            RASFunctions.RenumberElementsFromAnchor(document, "A-", start, 1, new TextBox(), new TextBox(), false, false, RoomAreaSpace.Room);

            Assert.Equal("A-009", Number(10));
            Assert.Equal("A-010", Number(11));
            Assert.Equal("011", start.Text);
            Assert.Equal("A-008", Number(12));
        }

        [Fact]
        public void SequenceAllSwapsTheNumberWithTheRoomHoldingIt()
        {
            TextBox start = new TextBox { Text = "008" };
            Pick(11);

            RASFunctions.RenumberElementsFromAnchor(document, "A-", start, 1, new TextBox(), new TextBox(), true, false, RoomAreaSpace.Room);

            Assert.Equal("A-008", Number(11));
            Assert.Equal("2", Number(12));
        }

        [Fact]
        public void SuffixesCountOnInTheirOwnForm()
        {
            TextBox numericSuffix = new TextBox { Text = "01" };
            Pick(10, 11);
            RASFunctions.RenumberElementsFromAnchor(document, string.Empty, new TextBox { Text = "B" }, 1, new TextBox(), numericSuffix, false, false, RoomAreaSpace.Room);
            Assert.Equal("B01", Number(10));
            Assert.Equal("B02", Number(11));
            Assert.Equal("03", numericSuffix.Text);

            TextBox letterSuffix = new TextBox { Text = "A" };
            Pick(12);
            RASFunctions.RenumberElementsFromAnchor(document, string.Empty, new TextBox { Text = "1" }, 1, new TextBox(), letterSuffix, false, false, RoomAreaSpace.Room);
            Assert.Equal("1A", Number(12));
            Assert.Equal("B", letterSuffix.Text);
        }

        [Fact]
        public void InvalidFormatChangesNothing()
        {
            Pick(10);

            RASFunctions.RenumberElementsFromAnchor(document, string.Empty, new TextBox { Text = "1" }, 1, new TextBox { Text = "X" }, new TextBox(), false, false, RoomAreaSpace.Room);

            Assert.Equal("1", Number(10));
            Assert.Single(TaskDialog.Shown);
            Assert.Single(session.ActiveUIDocument.Selection.Picks);
        }

        [Fact]
        public void RoomBasedDoorMarksSwapWithTheDoorHoldingTheSuffixedMark()
        {
            // Room 1 has doors 31 and 32; door 33 elsewhere already holds 1B, the mark the room's second door takes.
            UIApplication doors = RevitTestSupport.OpenSession("Doors.json");
            Document doorDocument = doors.ActiveUIDocument.Document;
            Common.CommandData = new ExternalCommandData(doors);
            foreach (int id in new[] { 31, 32 }) doors.ActiveUIDocument.Selection.Picks.Enqueue(new ElementId(id));

            DoorFunctions.RenumberDoor(doorDocument, string.Empty, new TextBox { Text = "1" }, 1, new TextBox(), new TextBox { Text = "A" },
                DoorNumberingType.RoomBasedDoorNumbering, ToFromRoom.ToRoom, (Phase)doorDocument.GetElement(new ElementId(5)), true, false);

            Assert.Equal(new[] { "1A", "1B", "D2" }, new[] { 31, 32, 33 }.Select(id => doorDocument.GetElement(new ElementId(id)).get_Parameter(BuiltInParameter.ALL_MODEL_MARK).AsString()));
        }

        [Fact]
        public void ALetterSequenceWithZeroPaddingKeepsTheSuffixAndSwapsWithItsHolder()
        {
            // The form as its constructor leaves it at the licence refusal: the pick loops end by setting its state.
            MainForm form = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
            RevitTestSupport.WithWindowsClosed(() => Assert.Throws<TargetInvocationException>(() => typeof(MainForm).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(form, null)));

            // Grid 41 already holds "A2", the name grid 40 takes; door 32 holds "D2", the mark door 31 takes.
            UIApplication grids = RevitTestSupport.OpenSession("Grids.json");
            Common.CommandData = new ExternalCommandData(grids);
            grids.ActiveUIDocument.Selection.Picks.Enqueue(new ElementId(40));
            GridFunctions.NumberAndLetterGrid(grids.ActiveUIDocument.Document, string.Empty, new TextBox { Text = "A" }, new TextBox(), new TextBox { Text = "2" }, true, true, false);
            Assert.Equal(new[] { "A2", "1" }, new[] { 40, 41 }.Select(id => grids.ActiveUIDocument.Document.GetElement(new ElementId(id)).get_Parameter(BuiltInParameter.DATUM_TEXT).AsString()));

            UIApplication doors = RevitTestSupport.OpenSession("Doors.json");
            Common.CommandData = new ExternalCommandData(doors);
            doors.ActiveUIDocument.Selection.Picks.Enqueue(new ElementId(31));
            ElementFunctions.NumberAndLetterElements(doors.ActiveUIDocument.Document, string.Empty, new TextBox { Text = "D" }, 1, new TextBox(), new TextBox { Text = "2" }, true, true);
            Assert.Equal(new[] { "D2", "D1", "1B" }, new[] { 31, 32, 33 }.Select(id => doors.ActiveUIDocument.Document.GetElement(new ElementId(id)).get_Parameter(BuiltInParameter.ALL_MODEL_MARK).AsString()));
        }

        [Theory]
        [InlineData("12", "", "", "NumericSequence")]
        [InlineData("B09", "", "", "SequenceEndsWithNumber")]
        [InlineData("AB", "", "", "SequencesEndsWithLetter")]
        [InlineData("B", "", "01", "NumericSuffix")]
        [InlineData("1", "", "A", "LetterSuffix")]
        [InlineData("1", "X", "", "Invalid")]
        public void FormatIsReadFromTheFields(string start, string letter, string suffix, string expected)
        {
            string error = string.Empty;
            Assert.Equal(expected, NumberFormatFunctions.FigureOutNumberFormat(start, letter, suffix, false, ref error).ToString());
        }
    }
}
