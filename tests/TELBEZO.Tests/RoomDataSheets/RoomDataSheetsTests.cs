using System;
using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.RET.RoomDataSheets;
using Xunit;

namespace TELBEZO.Tests.RoomDataSheets
{
    /// <summary>
    /// RoomDataSheets' list box (its items-changed event from the list box messages) and elevation marker slots.
    /// </summary>
    [Collection("Revit")]
    public class RoomDataSheetsTests
    {
        private class ListBoxProbe : UserListBox
        {
            internal void Send(int message)
            {
                Message m = Message.Create(IntPtr.Zero, message, IntPtr.Zero, IntPtr.Zero);
                WndProc(ref m);
            }
        }

        [Fact]
        public void ItemsChangedFiresForAddInsertDeleteAndResetUntilRemoved()
        {
            using (ListBoxProbe list = new ListBoxProbe())
            {
                int changes = 0;
                EventHandler counter = (sender, e) => changes++;
                list.AddItemsChanged(counter);

                foreach (int message in new[] { 384, 385, 386, 388, 387, 0x0400 })
                {
                    list.Send(message);
                }

                Assert.Equal(4, changes);
                list.RemoveItemsChanged(counter);
                list.Send(384);
                Assert.Equal(4, changes);
            }
        }

        [Fact]
        public void AViewSlotIsFreeOnlyWithinTheMarkerAndWithoutAView()
        {
            UIApplication session = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2026"));
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "RoomDataSheets", "Elevations.json"), copy);
            Document document = session.OpenAndActivateDocument(copy).Document;
            RevitElevationMarker marker;
            using (Transaction transaction = new Transaction(document, "marker"))
            {
                transaction.Start();
                marker = new RevitElevationMarker(document, new ElementId(2), new XYZ(5, 5, 0), 100, 10, new SheetDesign());
                transaction.Commit();
            }

            Assert.True(marker.IsViewSlotFree(3));
            // Past the marker's four slots the answer is no, without asking the marker.
            Assert.False(marker.IsViewSlotFree(4));

            marker.Marker = (ElevationMarker)document.GetElement(new ElementId(4));
            Assert.False(marker.IsViewSlotFree(0));
            Assert.True(marker.IsViewSlotFree(1));
            File.Delete(copy);
        }
    }
}
