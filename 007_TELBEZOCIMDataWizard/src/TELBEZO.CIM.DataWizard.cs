/*
 * Holds the pieces of an AutoCAD Civil 3D add-in that opens WPF windows from drawing commands.
 * Commands registers three AutoCAD commands. AutoCAD must call its Initialize first, because
 * RunCommand and the helpers use the CivilAddIn it builds. Each command validates the environment,
 * then opens one of three windows owned by the AutoCAD main window. DragDropRowBehavior lets users
 * reorder DataGrid rows by dragging a popup copy of the row. ControlsHelpers fills combo and list
 * boxes and hands the user over to the drawing editor, and DatabaseInfo and DataColumn describe a
 * source drawing and a named, showable column.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Xml.Linq;
using Autodesk.AECC.Interop.Land;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using TELBEZO.AutoCAD.Storage;

using STORAGE = TELBEZO.AutoCAD.Storage.Common;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Attached behaviour that reorders rows by dragging. All of its state lives in static fields,
    /// so every grid using it shares one popup, one set of flags and one drag at a time. A drag
    /// starts on left-button-down and mouse-move, follows the pointer with the popup, and drops on
    /// left-button-up.
    /// </summary>
    public static class DragDropRowBehavior
    {
        /// <summary>
        /// The popup shown under the pointer while dragging. Setting it to null or a non-Popup
        /// throws ArgumentException, and the last popup set is the one used by all grids.
        /// </summary>
        public static readonly DependencyProperty PopupControlProperty =
            DependencyProperty.RegisterAttached("PopupControl", typeof(Popup), typeof(DragDropRowBehavior),
                new UIPropertyMetadata(null, OnPopupControlChanged));

        public static readonly DependencyProperty EnabledProperty =
            DependencyProperty.RegisterAttached("Enabled", typeof(bool), typeof(DragDropRowBehavior),
                new UIPropertyMetadata(false, OnEnabledChanged));

        private static Popup popup;

        private static bool enabled;

        /// <summary>
        /// Row that was under the pointer when the drag began; its Item is the object being moved.
        /// </summary>
        private static DataGridRow draggedRow;

        /// <summary>
        /// Grid in which the current drag started. The button-up handler uses this field, not its
        /// sender, to find the drop target.
        /// </summary>
        private static DataGrid dataGrid;

        public static Popup GetPopupControl(DependencyObject obj)
        {
            return (Popup)obj.GetValue(PopupControlProperty);
        }

        public static void SetPopupControl(DependencyObject obj, Popup value)
        {
            obj.SetValue(PopupControlProperty, value);
        }

        /// <summary>
        /// Stores the popup before checking the target, so a popup set on a non-DataGrid still
        /// becomes the shared popup but attaches no handlers.
        /// </summary>
        private static void OnPopupControlChanged(DependencyObject depObject, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null || !(e.NewValue is Popup))
            {
                throw new ArgumentException("Popup Control should be set.", "PopupControl");
            }

            popup = e.NewValue as Popup;

            if (!(depObject is DataGrid dataGrid))
            {
                return;
            }

            AttachToDataGrid(dataGrid);
        }

        private static DataGrid AttachToDataGrid(DataGrid dataGrid)
        {
            // Removing every handler before adding keeps a grid from being subscribed twice when
            // both attached properties change or one is set again.
            dataGrid.BeginningEdit -= OnBeginEdit;
            dataGrid.CellEditEnding -= OnEndEdit;
            dataGrid.MouseLeftButtonUp -= OnMouseLeftButtonUp;
            dataGrid.MouseLeftButtonDown -= OnMouseLeftButtonDown;
            dataGrid.MouseMove -= OnMouseMove;
            // Both a popup and Enabled = true are needed to attach, whichever is set first; a
            // detach keeps the shared popup.
            if (enabled && popup != null)
            {
                dataGrid.BeginningEdit += OnBeginEdit;
                dataGrid.CellEditEnding += OnEndEdit;
                dataGrid.MouseLeftButtonUp += OnMouseLeftButtonUp;
                dataGrid.MouseLeftButtonDown += OnMouseLeftButtonDown;
                dataGrid.MouseMove += OnMouseMove;
            }
            else
            {
                dataGrid = null;
                draggedRow = null;
                IsEditing = false;
                CanStartDrag = false;
                IsDragging = false;
                IsScrolling = false;
            }

            return dataGrid;
        }

        public static bool GetEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(EnabledProperty);
        }

        public static void SetEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(EnabledProperty, value);
        }

        /// <summary>
        /// Records the value in the shared flag, so enabling or disabling one grid changes what the
        /// next attach on any grid does.
        /// </summary>
        private static void OnEnabledChanged(DependencyObject depObject, DependencyPropertyChangedEventArgs e)
        {
            if (!(e.NewValue is bool))
            {
                throw new ArgumentException("Value should be of boolean type.", "Enabled");
            }

            enabled = (bool)e.NewValue;

            if (!(depObject is DataGrid dataGrid))
            {
                return;
            }

            AttachToDataGrid(dataGrid);
        }

        /// <summary>
        /// Shared drag flags. Editing or scrolling blocks a drag, CanStartDrag is armed by a button
        /// press, and IsDragging is true from when the popup opens until the reset.
        /// </summary>
        public static bool IsEditing { get; set; }

        public static bool IsDragging { get; set; }

        public static bool CanStartDrag { get; set; }

        public static bool IsScrolling { get; set; }

        /// <summary>
        /// Starting a cell edit cancels any drag in progress, so an edit and a drag are never
        /// active together.
        /// </summary>
        private static void OnBeginEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            IsEditing = true;
            if (IsDragging)
            {
                ResetDragDrop(sender as DataGrid);
            }
        }

        private static void OnEndEdit(object sender, DataGridCellEditEndingEventArgs e)
        {
            IsEditing = false;
        }

        private static void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            CanStartDrag = true;
        }

        /// <summary>
        /// Drops only a real drag that was not interrupted by editing or scrolling. The grid's
        /// current selection, set by mouse-move, is the drop target. Two item sources are handled:
        /// a ListCollectionView over ObjectTypeFilter items, or a plain ObservableCollection of
        /// DBObjectInfoGroup.
        /// </summary>
        private static void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (IsDragging && !IsEditing && !IsScrolling)
            {
                object selectedItem = dataGrid.SelectedItem;
                object item = draggedRow?.Item;
                if (selectedItem != null && selectedItem != null && item != selectedItem)
                {
                    ListCollectionView listCollectionView = dataGrid.ItemsSource as ListCollectionView;
                    if (listCollectionView != null)
                    {
                        ObservableCollection<ObjectTypeFilter> observableCollection =
                            listCollectionView.SourceCollection as ObservableCollection<ObjectTypeFilter>;

                        if (((IEnumerable<object>)observableCollection).Contains(selectedItem) && ((IEnumerable<object>)observableCollection).Contains(item))
                        {
                            // The target index is read before removal. In [A,B,C,D], dragging A
                            // onto C gives index 2, removing A leaves [B,C,D], and inserting gives
                            // [B,C,A,D]. Dragging D onto B gives index 1 and [A,D,B,C], so
                            // downward drops land after the target and upward drops before it.
                            int num = observableCollection.IndexOf((ObjectTypeFilter)selectedItem);
                            observableCollection.Remove((ObjectTypeFilter)item);
                            observableCollection.Insert(num, (ObjectTypeFilter)item);
                            // Makes the view re-read the source order; selecting the moved item
                            // afterwards keeps it highlighted.
                            listCollectionView.Refresh();
                            dataGrid.SelectedItem = item;
                        }
                    }
                    else if (dataGrid.ItemsSource is ObservableCollection<DBObjectInfoGroup> observableCollection2 && ((IEnumerable<object>)observableCollection2).Contains(selectedItem) &&
                             ((IEnumerable<object>)observableCollection2).Contains(item))
                    {
                        int num2 = observableCollection2.IndexOf((DBObjectInfoGroup)selectedItem);
                        observableCollection2.Remove((DBObjectInfoGroup)item);
                        observableCollection2.Insert(num2, (DBObjectInfoGroup)item);
                        dataGrid.SelectedItem = item;
                    }
                }
            }

            // Runs after every button release, including ignored drops, so the popup closes and
            // the grid becomes editable again.
            ResetDragDrop(dataGrid);
        }

        private static void ResetDragDrop(DataGrid dataGrid)
        {
            CanStartDrag = false;
            IsDragging = false;
            IsScrolling = false;
            // Requires the shared popup to be set. It always is when these handlers are attached,
            // because attaching needs a popup.
            popup.IsOpen = false;
            if (dataGrid != null)
            {
                dataGrid.IsReadOnly = false;
            }
        }

        private static void OnMouseMove(object sender, MouseEventArgs e)
        {
            // Needs a prior button press on the grid, the button still held, and no edit or scroll
            // in progress.
            if (IsEditing || e.LeftButton != MouseButtonState.Pressed || IsScrolling || !CanStartDrag)
            {
                return;
            }

            DataGrid dataGrid = sender as DataGrid;
            // A press that starts over a scrollbar turns into scrolling. This blocks dragging
            // until the next reset, so dragging the scroll thumb never moves rows.
            if (UIHelpers.TryFindFromPoint<ScrollBar>(dataGrid, e.GetPosition(dataGrid), true) != null)
            {
                IsScrolling = true;
                return;
            }

            // Only the first qualifying move opens the popup; later moves only reposition it.
            if (!popup.IsOpen)
            {
                DragDropRowBehavior.dataGrid = dataGrid;
                draggedRow = UIHelpers.TryFindFromPoint<DataGridRow>(DragDropRowBehavior.dataGrid, e.GetPosition(DragDropRowBehavior.dataGrid), true);
                if (draggedRow != null && !draggedRow.IsEditing)
                {
                    draggedRow.DetailsVisibility = System.Windows.Visibility.Collapsed;
                    popup.DataContext = draggedRow.Item;
                    popup.PlacementTarget = DragDropRowBehavior.dataGrid;
                    // The grid is made read-only so no cell edit can start mid-drag. ResetDragDrop
                    // turns this off again.
                    DragDropRowBehavior.dataGrid.IsReadOnly = true;
                    popup.IsOpen = true;
                    IsDragging = true;
                }
            }

            if (IsDragging && sender == DragDropRowBehavior.dataGrid)
            {
                Point point = e.GetPosition(DragDropRowBehavior.dataGrid);
                // The popup is placed 5 pixels right of the pointer, and the row is hit-tested at
                // that same shifted point. With the pointer at (100, 40), the popup rectangle
                // starts at (105, 40), and the row at (105, 40) becomes the target.
                point.X += 5.0;
                Size size = new Size(popup.ActualWidth, popup.ActualHeight);
                popup.PlacementRectangle = new Rect(point, size);
                DataGridRow dataGridRow = UIHelpers.TryFindFromPoint<DataGridRow>(DragDropRowBehavior.dataGrid, point, true);
                if (dataGridRow != null)
                {
                    // Selecting the row under the pointer marks the drop target that
                    // OnMouseLeftButtonUp reads as SelectedItem.
                    DragDropRowBehavior.dataGrid.SelectedItem = dataGridRow.Item;
                }
            }
        }
    }
    /// <summary>
    /// A Freezable that holds one Data value for binding. A Freezable placed in resources takes
    /// part in WPF's inheritance context, so a binding on Data can reach a DataContext that
    /// resource consumers such as DataGrid columns cannot see themselves.
    /// </summary>
    public class BindingProxy : Freezable
    {
        #region Overrides of Freezable

        /// <summary>
        /// Freezable requires this factory for cloning; it returns an empty proxy of the same type.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }

        #endregion

        #region Public Properties

        // ReSharper disable once InconsistentNaming
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy));


        /// <summary>
        /// Stored in the DataProperty dependency property, so bindings can both set and read it.
        /// </summary>
        public object Data
        {
            get => GetValue(DataProperty);
            set => SetValue(DataProperty, value);
        }

        #endregion
    }
    /// <summary>
    /// AutoCAD entry point. AutoCAD calls Initialize when the assembly loads, and the command
    /// methods below map typed command names to the windows they open.
    /// </summary>
    public class Commands : IExtensionApplication
    {
        private const string Command1Name = "DATAWIZARD";
        private const string Command2Name = "LEGENDTEMPLATE";
        private const string Command3Name = "LEGENDUPDATE";

        /// <summary>
        /// Set to the loaded instance in Initialize.
        /// </summary>
        internal static Commands Instance { get; private set; }

        internal static TELBEZO.C3D.Shared.CivilAddIn CivilAddIn { get; private set; }


        [CommandMethod(Command1Name)]
        public void DATAWIZARD()
        {
            RunCommand(AddinCommand.MainCommand);
        }

        [CommandMethod(Command2Name)]
        public void LEGENDTEMPLATE()
        {
            RunCommand(AddinCommand.FromTemplate);
        }

        /// <summary>
        /// UsePickSet lets this command read objects the user selected before running it. Redraw
        /// keeps that selection highlighted.
        /// </summary>
        [CommandMethod(Command3Name, CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void LEGENDUPDATE()
        {
            RunCommand(AddinCommand.UpdateTable);
        }

        /// <summary>
        /// The first try aborts the command with a reported error when validation throws. The
        /// second try opens the chosen window. In either path no exception leaves the command.
        /// </summary>
        private static void RunCommand(AddinCommand command)
        {
            try
            {
                ValidateEnvironment();
            }
            catch (System.Exception ex)
            {
                CivilAddIn.ExceptionHandler.Show(ex, "validating the environment", null);
                return;
            }

            try
            {
                Document document = AcadApp.DocumentManager.CurrentDocument;

                Window window = null;
                if (command == AddinCommand.MainCommand)
                {
                    window = new MainWindow(document);
                }
                else if (command == AddinCommand.UpdateTable)
                {
                    window = new UpdateTableWindow(document, DataWizard.GetCurrentlySelectedTable(document, true));
                }
                else if (command == AddinCommand.FromTemplate)
                {
                    window = new FromTemplateWindow(document);
                }

                // Making the AutoCAD main window the owner keeps the add-in window above it and
                // tied to it.
                new WindowInteropHelper(window).Owner = AcadApp.MainWindow.Handle;

                // Modeless windows return at once and let the user keep working in the drawing.
                // Otherwise ShowDialog blocks until the window closes.
                if (CivilAddIn.Environment.IsModelessApplication)
                {
                    window.Show();
                }
                else
                {
                    window.ShowDialog();
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions whose message contains "Licens", in any case (so "License" and
                // "Licensing" both match), end the command silently. All others go to the add-in
                // exception handler.
                if (ex.Message.Contains("Licens", StringComparison.InvariantCultureIgnoreCase))
                {
                    return;
                }

                CivilAddIn.ExceptionHandler.Show(ex, "Executing " + CivilAddIn.Environment.ApplicationDisplayName, null);
            }
            finally
            {
                // Clears the static window instances. For modeless windows Show has already
                // returned, so this runs while the window is still open.
                CleanUp();
            }
        }

        private string MakeSynchronousCommandStr(string synchronousCommand, string parameter, string nextCommand)
        {
            string passedParam = parameter == null ? "" : parameter;

            // Builds a LISP string. It runs the command with the "._" prefix (built-in,
            // language-neutral name), loops on cmdactive with pause so the user can finish the
            // command's prompts, then starts nextCommand. For "LINE" with no parameter the result
            // is (command "._LINE"  )(while(>(getvar "cmdactive")0)(command pause))(command
            // "DATAWIZARD") followed by a newline.
            return $"(command \"._{synchronousCommand}\" {passedParam} )(while(>(getvar \"cmdactive\")0)(command pause))(command \"{nextCommand}\")\n";
        }

        private void RunSynchronousCommand(string cmdName, string parameter = null)
        {
            Document doc = AcadApp.DocumentManager.MdiActiveDocument;
            string @string = MakeSynchronousCommandStr(cmdName, parameter, Command1Name);
            // Queued on the active document with activation on and echo off. DATAWIZARD is
            // appended, so the main window reopens after the sent command finishes.
            doc.SendStringToExecute(@string, true, false, false);
        }

        /// <summary>
        /// Builds the shared add-in services in dependency order: environment, then logger, then
        /// Civil environment, then an exception handler using all three, then the CivilAddIn that
        /// bundles them.
        /// </summary>
        public void Initialize()
        {
            Instance = this;

            var showUI = true;
            var currentAssemblyPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            var addinEnvironment = new TELBEZO.Wpf.Shared.AddInEnvironment(showUI, false, "Data Wizard", "TELBEZO.CIM.DataWizard", System.Reflection.Assembly.GetExecutingAssembly(), currentAssemblyPath, new Guid("00000000-0000-0000-0000-000000000000"));
            var logger = new TELBEZO.Wpf.Shared.Logging.AddInFileLogger(addinEnvironment);
            var autocadEnvironment = new TELBEZO.C3D.Shared.CivilEnvironment(AcadApp.Version);
            var exceptionHandler = new TELBEZO.Wpf.Shared.Exceptions.AddInExceptionHandler(addinEnvironment, autocadEnvironment, logger);
            CivilAddIn = new C3D.Shared.CivilAddIn(addinEnvironment, autocadEnvironment, exceptionHandler, logger);

            // Opens the named storage bag used by DataWizard for persisted settings.
            DataWizard.DWAutoCadStorageBag = STORAGE.GetStorageBag("DataWizard");
        }

        /// <summary>
        /// Runs the checks in order. Any of them throwing stops the command in RunCommand before a
        /// window opens.
        /// </summary>
        private static void ValidateEnvironment()
        {
            ValidateBetaExpirationDate();

            CivilAddIn.ValidateEnvironment();

            C3D.Shared.Authenticator.Authentication(Common.GetC3DSharedAuthorizationKey());
        }

        private static void ValidateBetaExpirationDate()
        {
        }

        public void Terminate()
        {
        }

        private static void CleanUp()
        {
            MainWindow.Instance = null;
            UpdateTableWindow.Instance = null;
            FromTemplateWindow.Instance = null;
        }
    }
    internal static class Common
    {
        internal static string GetAddInAuthenticationKey()
        {
            return "YOUR-ADDIN-AUTHENTICATION-KEY";
        }

        internal static string GetCompressionToolsAuthorizationKey()
        {
            return "YOUR-COMPRESSION-TOOLS-AUTHORIZATION-KEY";
        }

        internal static string GetC3DSharedAuthorizationKey()
        {
            return "YOUR-C3D-SHARED-AUTHORIZATION-KEY";
        }

        internal static string GetAutoCADStorageUtilsAuthorizationKey()
        {
            return "YOUR-AUTOCAD-STORAGE-AUTHORIZATION-KEY";
        }

        /// <summary>
        /// Shows nothing when displayDialog is false; otherwise it shows an OK box with the error
        /// (Hand) icon.
        /// </summary>
        internal static void ShowError(string message, bool displayDialog = true)
        {
            if (displayDialog)
            {
                ShowMessage(message, "Error", MessageBoxImage.Hand);
            }
        }

        internal static void ShowMessage(string message, string title, MessageBoxImage messageBoxImage)
        {
            global::System.Windows.MessageBox.Show(message, title, MessageBoxButton.OK, messageBoxImage);
        }
    }
    internal static class ControlsHelpers
    {
        /// <summary>
        /// IndexOf matches by Equals, so only an exactly matching string is selected. If there is
        /// no match, the first item is chosen only when the box has no text and has items;
        /// otherwise the selection is left as it was.
        /// </summary>
        internal static void SetComboboxValue(ComboBox comboBox, string desiredValueString)
        {
            int num = comboBox.Items.IndexOf(desiredValueString);
            switch (num)
            {
                case >= 0:
                    comboBox.SelectedIndex = num;
                    break;
                default:
                {
                    if (string.IsNullOrEmpty(comboBox.Text) && comboBox.Items.Count > 0)
                    {
                        comboBox.SelectedIndex = 0;
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// A null object leaves the combo box unchanged; otherwise it selects by the object's
        /// DisplayName.
        /// </summary>
        private static void ChangeComboboxValue(ComboBox comboBox, NamedDBObject namedDBObject)
        {
            if (namedDBObject != null)
            {
                SetComboboxValue(comboBox, namedDBObject.DisplayName);
            }
        }

        /// <summary>
        /// Unlike the combo box version, a miss always falls back to the first item when there is
        /// one.
        /// </summary>
        internal static void SetListBoxValue(ListBox listBox, string desiredValueString)
        {
            int num = listBox.Items.IndexOf(desiredValueString);
            switch (num)
            {
                case >= 0:
                    listBox.SelectedIndex = num;
                    break;
                default:
                {
                    if (listBox.Items.Count > 0)
                    {
                        listBox.SelectedIndex = 0;
                    }

                    break;
                }
            }
        }

        internal static void SetComboboxItems(ComboBox comboBox, IList<string> items, bool addNone = false)
        {
            // The text is captured before clearing so the previous choice can be reselected by
            // name. With text "B" and items [A,B] plus "<None>", the list is ["<None>",A,B] and
            // index 2 is chosen. With empty text, the first entry is chosen, which is "<None>"
            // when it was added.
            string text = comboBox.Text;
            comboBox.Items.Clear();
            if (addNone)
            {
                comboBox.Items.Add("<None>");
            }

            foreach (string item in items)
            {
                comboBox.Items.Add(item);
            }

            SetComboboxValue(comboBox, text);
        }

        internal static void SetListBoxItems(ListBox listBox, List<string> items, bool addNone = false)
        {
            listBox.Items.Clear();
            if (addNone)
            {
                listBox.Items.Add("<None>");
            }

            items.ForEach(delegate(string item) { listBox.Items.Add(item); });
        }

        /// <summary>
        /// Hands the user to the drawing editor while interactionMethod runs. It locks the
        /// document, focuses the drawing view and minimizes the window. Failures are reported
        /// through the add-in exception handler and not rethrown.
        /// </summary>
        internal static void PerformDWGUserInteraction(IAutoCADAddinWindow window, Action interactionMethod)
        {
            WindowState windowState = window.WindowState;
            try
            {
                window.Ready = false;
                Editor editor = window.Document.Editor;
                // StartUserInteraction gives control to the editor for the window. End is reached
                // only when interactionMethod returns normally.
                using (EditorUserInteraction editorUserInteraction = editor.StartUserInteraction((Window)window))
                {
                    using (window.Document.LockDocument())
                    {
                        Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();
                        window.WindowState = WindowState.Minimized;

                        interactionMethod();
                    }

                    editorUserInteraction.End();
                }
            }
            catch (System.Exception ex)
            {
                Commands.CivilAddIn.ExceptionHandler.Show(ex, "performing user interaction", null);
            }
            finally
            {
                // Always re-enables, shows and restores the window to the state saved before
                // minimizing, even after a failure.
                if (window != null)
                {
                    window.Ready = true;
                    window.Show();
                    window.WindowState = windowState;
                }
            }
        }

        internal static bool OpenFile(string filter, bool multiple, out string[] filePaths)
        {
            var openFileDialog = new Microsoft.Win32.OpenFileDialog
            {
                Filter = filter, Multiselect = multiple
            };
            // ShowDialog returns a nullable bool, so both cancel (false) and null yield an empty
            // array and false.
            if (openFileDialog.ShowDialog() != true)
            {
                filePaths = new string[0];
                return false;
            }

            filePaths = openFileDialog.FileNames;
            return true;
        }

        /// <summary>
        /// Compares with invariant-culture, case-insensitive rules, so "Road" is not added when
        /// "ROAD" exists. Every existing item is cast to string, so a non-string item throws
        /// InvalidCastException.
        /// </summary>
        internal static bool AddListBoxItemIfUnique(ListBox listBox, string newItem)
        {
            foreach (string o in listBox.Items)
            {
                if (StringComparer.InvariantCultureIgnoreCase.Equals(o, newItem))
                {
                    return false;
                }
            }

            listBox.Items.Add(newItem);
            return true;
        }
    }
    /// <summary>
    /// Describes one source drawing: either the current drawing or an xref reached through a block.
    /// Transform maps the source's coordinates into the host, and NestingPath records how the xref
    /// is nested.
    /// </summary>
    internal class DatabaseInfo
    {
        internal ObjectId XRefBlockId;

        internal Matrix3d Transform;

        internal string NestingPath;

        internal string Name;

        internal Database Database;

        internal string FilePath;

        internal List<UDP> CogoPointUDPs;

        internal List<Autodesk.Gis.Map.ObjectData.Table> ODTables;

        /// <summary>
        /// Chains to the database constructor to fill in FilePath and the empty lists, then
        /// overwrites the xref-specific fields.
        /// </summary>
        internal DatabaseInfo(ObjectId xrefBlockId, string name, Database database, string nestingPath, Matrix3d transform) : this(database)
        {
            XRefBlockId = xrefBlockId;
            Transform = transform;
            Name = name;
            NestingPath = nestingPath;
        }

        /// <summary>
        /// Defaults describe the current drawing: no xref block, identity transform, empty nesting
        /// path and the "&lt;Current Drawing&gt;" name.
        /// </summary>
        internal DatabaseInfo(Database database)
        {
            Database = database;
            FilePath = database.Filename;
            XRefBlockId = ObjectId.Null;
            Transform = Matrix3d.Identity;
            NestingPath = string.Empty;
            Name = "<Current Drawing>";
            CogoPointUDPs = new List<UDP>();
            ODTables = new List<Autodesk.Gis.Map.ObjectData.Table>();
        }

        private Document CurrentDocument => AcadApp.DocumentManager.CurrentDocument;

        /// <summary>
        /// Any non-whitespace nesting path counts as nested; the current drawing's empty path does
        /// not.
        /// </summary>
        internal bool IsNested => !string.IsNullOrWhiteSpace(NestingPath);

        /// <summary>
        /// Nested sources give a "Name|" prefix for object display, so a source named Site gives
        /// "Site|". Unnested sources give an empty string.
        /// </summary>
        internal string NameForObjectDisplay => IsNested ? $"{Name}|" : string.Empty;

        /// <summary>
        /// True when this database is the one of the document AutoCAD currently treats as current.
        /// </summary>
        internal bool IsCurrentDocument => Database.Equals(AcadApp.DocumentManager.CurrentDocument.Database);

        public override string ToString()
        {
            return Name;
        }
    }
    /// <summary>
    /// A column identified by name, with a flag for whether it is shown.
    /// </summary>
    public class DataColumn
    {
        /// <summary>
        /// Leaves Name null and IsDisplayed false. Name must be set before an instance is hashed,
        /// because GetHashCode dereferences it.
        /// </summary>
        public DataColumn()
        {
        }

        public DataColumn(string name)
        {
            Name = name;
            IsDisplayed = true;
        }

        /// <summary>
        ///     Gets or sets the Name of the data column
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     Gets or sets the displayed value of the data column
        /// </summary>
        public bool IsDisplayed { get; set; }

        /// <summary>
        /// Shallow copy; both members are a string and a bool, so changing the copy's properties
        /// does not affect the original.
        /// </summary>
        internal DataColumn Clone()
        {
            return (DataColumn)MemberwiseClone();
        }

        /// <summary>
        /// Equality uses Name alone with ordinal string comparison, so two columns with the same
        /// name but different IsDisplayed are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is DataColumn dataColumn && Name == dataColumn.Name;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }
    }
}
