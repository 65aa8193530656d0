using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using TELBEZO.Revit.FileOpener;
using TELBEZO.Revit.TaskDialogTools;
using Xunit;
using RevitApplication = Autodesk.Revit.ApplicationServices.Application;

namespace TELBEZO.Tests.FileOpener
{
    public class FileOpenerTests : IDisposable
    {
        // The opener's key (its hidden string 6268).
        private const string Key = "6268";
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "fileopener_" + Guid.NewGuid().ToString("N"));
        private readonly RevitApplication _app = new RevitApplication("2022");

        public FileOpenerTests() => Directory.CreateDirectory(Path.Combine(_dir, "other"));

        public void Dispose() => Directory.Delete(_dir, true);

        private string Write(string name, string json)
        {
            string path = Path.Combine(_dir, name);
            File.WriteAllText(path, json);
            return path;
        }

        [Fact]
        public void AFamilyIsOpenedOnceAndAnotherOfTheSameNameIsRefused()
        {
            string door = Write("Door.rfa", "{ \"IsFamilyDocument\": true }");
            File.Copy(door, Path.Combine(_dir, "other", "Door.rfa"));
            FileOpenerFunctions opener = new FileOpenerFunctions(Key, null, null, _app);

            Document opened = opener.OpenFamilyFile(door, true, false, out bool wasOpen);
            Assert.False(wasOpen);
            Assert.True(opened.IsFamilyDocument);
            Assert.Same(opened, opener.OpenFamilyFile(door.ToUpperInvariant(), true, false, out wasOpen));
            Assert.True(wasOpen);

            Exception sameName = Assert.Throws<Exception>(() => opener.OpenFamilyFile(Path.Combine(_dir, "other", "Door.rfa"), true, false, out wasOpen));
            Assert.Contains("same name", sameName.Message);
            Assert.Throws<Exception>(() => opener.OpenFamilyFile(Path.Combine(_dir, "Door.rvt"), true, false, out wasOpen));
        }

        [Fact]
        public void WorksetNamesAreReadFromTheModelAndANonCentralFileIsNotOpenedAsCentral()
        {
            string model = Write("Tower.rvt", "{ \"Worksets\": [ { \"Id\": { \"IntegerValue\": 1 }, \"Name\": \"Shared Levels and Grids\" }, { \"Id\": { \"IntegerValue\": 2 }, \"Name\": \"Core\" } ] }");
            FileOpenerFunctions opener = new FileOpenerFunctions(Key, null, null, _app);

            Assert.Equal(new[] { "Shared Levels and Grids", "Core" }, opener.GetAllWorksetNamesInProject(model));

            Exception notCentral = Assert.Throws<Exception>(() => opener.OpenCentralFileDirectlyOpeningSpecificWorksets(model, false, false, true, false,
                new List<string> { "Core" }, OpenSpecificWorksetRequirements.AllSpecifiedWorksetsMustExist, out _, out _, out _, out _));
            Assert.Contains("Central Model", notCentral.Message);
            Assert.Empty(_app.Documents);
        }

        [Fact]
        public void OnlyTheOpenersKeyOpensIt()
        {
            Assert.Throws<Exception>(() => new FileOpenerFunctions("other", null, null, _app));
        }

        [Fact]
        public void WhileMonitoringAMatchingDialogIsAnsweredAndLogged()
        {
            UIApplication ui = new UIApplication(_app);
            string log = Path.Combine(_dir, "TaskDialogLog.txt");
            TaskDialogProcessor processor = new TaskDialogProcessor("Export", null, _app, ui, log, true, new List<TaskDialogAction>
            {
                new TaskDialogAction("Save File", null, "Close"),
                new TaskDialogAction(null, "Missing fonts", "OK")
            });

            Assert.Equal(0, ui.RaiseDialogBoxShowing(new TaskDialogShowingEventArgs("Fonts", "Missing fonts: Arial")));
            processor.StartMonitoring();
            Assert.Equal((int)TaskDialogResult.Ok, ui.RaiseDialogBoxShowing(new TaskDialogShowingEventArgs("Fonts", "Missing fonts: Arial")));
            Assert.Equal((int)TaskDialogResult.Close, ui.RaiseDialogBoxShowing(new TaskDialogShowingEventArgs("Save File", "Save?")));
            Assert.Equal(0, ui.RaiseDialogBoxShowing(new TaskDialogShowingEventArgs("Other", "Anything")));
            processor.Dispose();
            Assert.Equal(0, ui.RaiseDialogBoxShowing(new TaskDialogShowingEventArgs("Save File", "Save?")));

            string[] lines = File.ReadAllLines(log);
            Assert.Equal(3, lines.Length);
            Assert.EndsWith("left to the user", lines[2]);
        }
    }
}
