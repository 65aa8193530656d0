using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;

namespace TELBEZO.RET.Renumbering
{
    /// <summary>
    /// The form's command methods that ExecuteCommand calls (missing from this version of the form):
    /// each hands its tab's fields to the numbering functions.
    /// </summary>
    internal partial class MainForm
    {
        private static decimal Step(TextBox stepBox)
        {
            return decimal.TryParse(stepBox.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal step) && step > 0 ? step : 1;
        }

        private void RenumberRoomMethod(Document doc)
        {
            RASFunctions.RenumberElementsFromAnchor(doc, roomPrefixBox.Text, roomStartBox, Step(roomStepBox), new TextBox(), roomSuffixBox, roomSortCheckBox.Checked, roomSkipCheckBox.Checked, RoomAreaSpace.Room);
        }

        private void RenumberAreaMethod(Document doc)
        {
            RASFunctions.RenumberElementsFromAnchor(doc, areaPrefixBox.Text, areaStartBox, Step(areaStepBox), new TextBox(), areaSuffixBox, areaSortCheckBox.Checked, areaSkipCheckBox.Checked, RoomAreaSpace.Area);
        }

        private void RenumberSpaceMethod(Document doc)
        {
            RASFunctions.RenumberElementsFromAnchor(doc, spacePrefixBox.Text, spaceStartBox, Step(spaceStepBox), new TextBox(), spaceSuffixBox, spaceSortCheckBox.Checked, spaceSkipCheckBox.Checked, RoomAreaSpace.Space);
        }

        private void RenumberDoor(Document doc)
        {
            DoorNumberingType numberingType = doorSortCheckBox.Checked ? DoorNumberingType.RoomBasedDoorNumbering : DoorNumberingType.SequenceDoorNumbering;
            ToFromRoom toFromRoom = doorFlipCheckBox.Checked ? ToFromRoom.FromRoom : ToFromRoom.ToRoom;
            Phase phase = (phaseComboBox.SelectedItem as PhaseComboBoxItem)?.GetData();
            DoorFunctions.RenumberDoor(doc, string.Empty, doorStartBox, Step(doorStepBox), doorPrefixBox, doorSuffixBox, numberingType, toFromRoom, phase, true, false);
        }

        private void RenumberDetailNumber(Document doc)
        {
            TextBox start = new TextBox { Text = detailStartUpDown.Value.ToString(CultureInfo.InvariantCulture).PadLeft((int)detailDigitsUpDown.Value, '0') };
            ViewPortFunctions.RenumberSelectedViewPort(doc, string.Empty, start, new TextBox(), new TextBox(), false, true);
        }

        private void RenumberGrid(Document doc)
        {
            GridFunctions.NumberAndLetterGrid(doc, gridPrefixBox.Text, gridStartBox, new TextBox(), gridSuffixBox, gridSortCheckBox.Checked, gridSkipCheckBox.Checked, false);
        }

        private void RenumberElement(Document doc)
        {
            ElementFunctions.NumberAndLetterElements(doc, elementPrefixBox.Text, elementStartBox, Step(elementStepBox), new TextBox(), elementSuffixBox, elementSortCheckBox.Checked, elementSkipCheckBox.Checked);
        }

        /// <summary>
        /// Shows how many rooms, areas, spaces, doors and grids the active document holds.
        /// </summary>
        private void UpdateStatusLabels(bool refresh)
        {
            Document doc = Common.GetActiveRevitDocument(false);
            if (doc == null || !refresh) return;
            roomCountLabel.Text = new FilteredElementCollector(doc).WherePasses(new RoomFilter()).GetElementCount().ToString(CultureInfo.InvariantCulture);
            areaCountLabel.Text = new FilteredElementCollector(doc).WherePasses(new AreaFilter()).GetElementCount().ToString(CultureInfo.InvariantCulture);
            spaceCountLabel.Text = new FilteredElementCollector(doc).WherePasses(new SpaceFilter()).GetElementCount().ToString(CultureInfo.InvariantCulture);
            doorCountLabel.Text = new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_Doors).WhereElementIsNotElementType().GetElementCount().ToString(CultureInfo.InvariantCulture);
            gridCountLabel.Text = new FilteredElementCollector(doc).OfCategory(BuiltInCategory.OST_Grids).WhereElementIsNotElementType().GetElementCount().ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The form has no cancel button in this version; picking is cancelled with Esc in Revit.
        /// </summary>
        internal void SetCancelButtonEnabled(bool enabled)
        {
        }
    }
}
