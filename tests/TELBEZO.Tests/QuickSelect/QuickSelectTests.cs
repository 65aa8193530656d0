using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTree;
using TELBEZO.Products.Data;
using TELBEZO.Products.Enumerations;
using TELBEZO.RET.QuickSelect;
using TELBEZO.Tests.Revit;
using Xunit;

namespace TELBEZO.Tests.QuickSelect
{
    /// <summary>
    /// QuickSelect on a stand-in document (Data/QuickSelect/Project.json: three walls, two doors of two types,
    /// two rooms, the filters "Exterior walls" and "Doors"): its command opens the window on the document's
    /// selection; searches by filter, category and parameter value are applied through the window's controls;
    /// selection sets are saved, loaded and imported; the view commands act on the selection.
    /// </summary>
    [Collection("Revit")]
    public class QuickSelectTests
    {
        private static UIApplication Session(params int[] selected)
        {
            UIApplication session = new UIApplication(new Autodesk.Revit.ApplicationServices.Application("2026"));
            string copy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "QuickSelect", "Project.json"), copy);
            session.OpenAndActivateDocument(copy);
            session.ActiveUIDocument.Selection.SetElementIds(selected.Select(id => new ElementId(id)).ToList());
            Common.UIApplication = session;
            return session;
        }

        private static int[] Selected(UIApplication session) =>
            session.ActiveUIDocument.Selection.GetElementIds().Select(id => id.IntegerValue).OrderBy(id => id).ToArray();

        private static T Control<T>(Form form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        private static void Call(MainForm form, string method, params object[] arguments) => NoDialog(form, () =>
            typeof(MainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, arguments.Select(a => a.GetType()).ToArray(), null).Invoke(form, arguments));

        /// <summary>Runs what the user does in the window; a message box it opens (an error report) is closed and fails the test.</summary>
        private static void NoDialog(Form window, Action action)
        {
            List<string> dialogs = new List<string>();
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != window).ToList()) { dialogs.Add(dialog.Text); dialog.Close(); }
                };
                timer.Start();
                action();
            }
            Assert.Empty(dialogs);
        }

        /// <summary>Chooses the item whose text starts so, as the user does (its change handlers run).</summary>
        private static void Choose(MainForm form, string comboBox, string text)
        {
            ComboBox combo = Control<ComboBox>(form, comboBox);
            combo.SelectedIndex = combo.Items.Cast<DictionaryEntry>().ToList().FindIndex(e => ((string)e.Value).StartsWith(text));
        }

        /// <summary>Sets a search in the window's controls and clicks Add; null leaves a control as it is.</summary>
        private static void AddSearch(MainForm form, string filter = null, string category = null, string parameter = null,
            string comparison = null, string value = null, bool matchCase = false, string mode = "addToSelectionRadioButton")
        {
            if (filter != null)
            {
                Control<RadioButton>(form, "filterRadioButton").Checked = true;
                Choose(form, "filterComboBox", filter);
            }
            else
            {
                Control<RadioButton>(form, "categoryRadioButton").Checked = true;
                Choose(form, "categoryComboBox", category);
                if (parameter != null) Choose(form, "parameterComboBox", parameter);
                if (comparison != null) Choose(form, "operatorComboBox", comparison);
                if (value != null) Control<ComboBox>(form, "valueComboBox").Text = value;
                Control<CheckBox>(form, "matchCaseCheckBox").Checked = matchCase;
            }
            Control<RadioButton>(form, mode).Checked = true;
            NoDialog(form, Control<Button>(form, "addButton").PerformClick);
        }

        private static MainForm OpenForm(UIApplication session)
        {
            MainForm form = new MainForm(session);
            form.Show();
            return form;
        }

        [Fact]
        public void TheCommandOpensTheWindowOnTheDocumentsSelection()
        {
            UIApplication session = Session(10, 20);
            string message = string.Empty;
            Result result = Result.Failed;

            // Created from the class the suite's product data names for QuickSelect's tool, as its button does.
            ToolData tool = new ToolData
            {
                Id = Common.ProductGuid, Name = "TELBEZO RET QuickSelect", Description = "QuickSelect", UsageType = UsageType.Paid,
                Commands = new List<CommandData> { new CommandData { Name = "QuickSelect", ShortName = "QuickSelect", AssemblyName = "TELBEZO.RET.QuickSelect.dll", ClassName = "TELBEZO.RET.QuickSelect.Command" } }
            };
            IExternalCommand command = (IExternalCommand)typeof(Common).Assembly.CreateInstance(tool.Commands[0].ClassName);

            List<string> windows = RevitTestSupport.WithWindowsClosed(() => result = command.Execute(new ExternalCommandData(session), ref message, new ElementSet()));

            Assert.Equal(Result.Succeeded, result);
            Assert.Contains(windows, w => w.StartsWith("TELBEZO RET QuickSelect: ") && w.EndsWith("| 2 elements selected"));
            using (MainForm form = new MainForm(session))
            {
                UltraTreeNode root = Control<UltraTree>(form, "resultsTree").Nodes[0];
                Assert.Equal("None (Count: 2)", root.Text);
                Assert.Equal(new[] { "Walls (Count: 1)/Not Yet Loaded (Default Family) (Count: 1)/Generic 200 (Count: 1)/Wall 1",
                                     "Doors (Count: 1)/Single Door (Count: 1)/900 x 2100 (Count: 1)/900 x 2100" },
                    MainForm.GetTreeNodes(Control<UltraTree>(form, "resultsTree"), true).Select(n => n.Parent.Parent.Parent.Text + "/" + n.Parent.Parent.Text + "/" + n.Parent.Text + "/" + n.Text));
            }
        }

        [Theory]
        [InlineData(new int[0], "Exterior walls", null, null, null, null, false, "addToSelectionRadioButton", new[] { 10, 12 })]
        [InlineData(new[] { 10, 11, 12 }, "Exterior walls", null, null, null, null, false, "removeFromSelectionRadioButton", new[] { 11 })]
        [InlineData(new[] { 10 }, null, "Doors", null, null, null, false, "replaceSelectionRadioButton", new[] { 20, 21 })]
        [InlineData(new int[0], null, "Rooms", "Area", "GreaterThan", "20", false, "addToSelectionRadioButton", new[] { 30 })]
        [InlineData(new int[0], null, "Doors", "Type Mark", "Equal", "D2", false, "addToSelectionRadioButton", new[] { 21 })]
        [InlineData(new int[0], null, "Walls", "Comments", "Contains", "ext", false, "addToSelectionRadioButton", new[] { 10, 12 })]
        [InlineData(new int[0], null, "Walls", "Comments", "Contains", "ext", true, "addToSelectionRadioButton", new int[0])]
        public void ASearchChangesTheSelectionAsItsModeSays(int[] selected, string filter, string category, string parameter, string comparison, string value, bool matchCase, string mode, int[] expected)
        {
            UIApplication session = Session(selected);
            TaskDialog.Shown.Clear();
            using (MainForm form = OpenForm(session))
            {
                AddSearch(form, filter, category, parameter, comparison, value, matchCase, mode);

                Assert.Equal(expected, Selected(session));
                Assert.Equal(expected.Length, MainForm.GetTreeNodes(Control<UltraTree>(form, "resultsTree"), true).Count(n => n.Tag is FamilyInstanceSettings));
                Assert.Equal(expected.Length == 0, TaskDialog.Shown.Contains("TELBEZO RET QuickSelect: No elements were found that match the search."));
            }
        }

        [Fact]
        public void ASavedSelectionSetLoadsBackAndItsSearchesAreAppliedInTurn()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            using (MainForm form = OpenForm(Session()))
            {
                AddSearch(form, filter: "Exterior walls");
                AddSearch(form, category: "Walls", parameter: "Mark", comparison: "BeginsWith", value: "X", mode: "removeFromSelectionRadioButton");
                SelectionSetSettings sets = new SelectionSetSettings();
                foreach (UltraListViewItem item in Control<UltraListView>(form, "settingsListView").Items)
                {
                    if (item.Tag is SettingsDS search) { sets.AddIfNotAlreadyInTheList(search); sets.AddIfNotAlreadyInTheList(search); }
                }
                Assert.Equal(2, sets.Count);
                SelectionSetSettingsDAL.WriteToFile(sets, file);
            }

            UIApplication session = Session(21);
            using (MainForm form = OpenForm(session))
            {
                Call(form, "LoadSelectionSetFile", file);

                Assert.Equal(new[] { 10 }, Selected(session));
                Assert.True(Control<RadioButton>(form, "removeFromSelectionRadioButton").Checked);
                Assert.Equal("X", Control<ComboBox>(form, "valueComboBox").Text);
            }
        }

        [Fact]
        public void ASelectionSetNamingAFilterTheDocumentLacksIsRejectedWhole()
        {
            SettingsDS search = new SettingsDS();
            search.Settings.AddSettingsRow(0, "Exterior walls", 0, "", false, 0, "", 0, false, 0, true, false, false).SetCategoryNull();
            SettingsDS missing = new SettingsDS();
            missing.Settings.AddSettingsRow(0, "Windows", 0, "", false, 0, "", 0, false, 0, true, false, false).SetCategoryNull();
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            SelectionSetSettingsDAL.WriteToFile(new SelectionSetSettings { search, missing }, file);
            UIApplication session = Session(11);
            TaskDialog.Shown.Clear();

            using (MainForm form = OpenForm(session))
            {
                Call(form, "LoadSelectionSetFile", file);
            }

            Assert.Equal(new[] { 11 }, Selected(session));
            Assert.Equal(new[] { "7274: 7314" }, TaskDialog.Shown);
        }

        [Fact]
        public void AnImportedSearchIsAppliedAndAnUnreadableFileIsIgnored()
        {
            SettingsDS search = new SettingsDS();
            SettingsDS.SettingsRow row = search.Settings.AddSettingsRow((int)SelectionScope.Project, "", (int)BuiltInCategory.OST_Rooms, "Area", true,
                (int)ComparisonOperator.LessThan, "10", 10m, false, (int)BuiltInParameter.ROOM_AREA, true, false, false);
            row.SetFilterNull();
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            search.WriteXml(file);
            string unreadable = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(unreadable, "not a search");
            UIApplication session = Session();

            using (MainForm form = OpenForm(session))
            {
                Call(form, "ImportSettingsFile", unreadable);
                Assert.Empty(Selected(session));

                Call(form, "ImportSettingsFile", file);
                Assert.Equal(new[] { 31 }, Selected(session));
            }
        }

        [Fact]
        public void SelectionSetFilesThatAreMissingOrDamagedAreRefused()
        {
            string damaged = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(damaged, "<SelectionSetSettings><SettingsDS>");

            Assert.Throws<FileNotFoundException>(() => SelectionSetSettingsDAL.ReadFromFile(damaged + ".missing"));
            Assert.StartsWith("Unable to read from the file " + damaged, Assert.ThrowsAny<Exception>(() => SelectionSetSettingsDAL.ReadFromFile(damaged)).Message);
        }

        [Fact]
        public void TheOptionsChosenAreSavedAndTheNextWindowFollowsThem()
        {
            string file = Path.Combine(Common.AppDataDirectoryForStartupAssembly(), "TELBEZO.RET.QuickSelect.quickSelectSettings.xml");
            try
            {
                using (OptionsForm options = new OptionsForm())
                {
                    options.Show();
                    Control<CheckBox>(options, "rememberWindowCheckBox").Checked = false;
                    Control<Button>(options, "okButton").PerformClick();
                }

                Assert.Contains("<RememberLastWindowSizeAndPosition>false</RememberLastWindowSizeAndPosition>", File.ReadAllText(file));
                using (MainForm form = OpenForm(Session()))
                {
                    Assert.Equal(new System.Drawing.Point(200, 200), form.Location);
                }
            }
            finally
            {
                UserSettings.Settings.RememberLastWindowSizeAndPosition = true;
                UserSettings.Settings.SaveUserSettingsToXML();
            }
        }

        [Fact]
        public void TheViewCommandsActOnTheSelectionInTheActiveView()
        {
            UIApplication session = Session(10);
            Autodesk.Revit.DB.View view = session.ActiveUIDocument.ActiveView;
            Element wall = session.ActiveUIDocument.Document.GetElement(new ElementId(10));
            using (MainForm form = OpenForm(session))
            {
                Control<ToolStripMenuItem>(form, "hideInViewMenuItem").PerformClick();
                Assert.True(wall.IsHidden(view));
                Control<ToolStripMenuItem>(form, "unhideInViewMenuItem").PerformClick();
                Assert.False(wall.IsHidden(view));

                Control<ToolStripMenuItem>(form, "isolateCategoryMenuItem").PerformClick();
                Assert.True(view.IsInTemporaryViewMode(TemporaryViewMode.TemporaryHideIsolate));
                Control<ToolStripMenuItem>(form, "resetTemporaryMenuItem").PerformClick();
                Assert.False(view.IsInTemporaryViewMode(TemporaryViewMode.TemporaryHideIsolate));
            }
        }

        [Fact]
        public void ANewTreeFilterShowsItsMatchesWhateverTheLastOneHid()
        {
            using (MainForm form = OpenForm(Session(10, 20)))
            {
                object engine = typeof(MainForm).GetField("selectionEngine", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                UltraTreeNode root = Control<UltraTree>(form, "resultsTree").Nodes[0];
                foreach (string text in new[] { "wall", "door" }) engine.GetType().GetMethod("FilterTreeByString", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(engine, new object[] { text });

                // The walls, having no match, are hidden before the doors, which the first filter hid, are shown again.
                Assert.True(root.Visible);
                Assert.Equal(new[] { "Doors (Count: 1)" }, root.Nodes.Cast<UltraTreeNode>().Where(n => n.Visible).Select(n => n.Text));
            }
        }
    }
}
