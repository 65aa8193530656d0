using TELBEZO;
using TELBEZO.Products;
using System;
using System.Collections.Generic;
using System.Windows;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;
using System.Windows.Controls;
using System.ComponentModel;
using TELBEZO.CIM;

namespace TELBEZO.CIM.LinetypeManager
{
    /// <summary>
    /// Interaction logic for LinetypeWindow.xaml
    /// </summary>
    public partial class LinetypeWindow : Window, IAutoCADAddinWindow
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="LinetypeWindow"/> class.
        /// </summary>
        /// <param name="tempLinetype">The temporary linetype.</param>
        /// <param name="shapeFiles">The shape files.</param>
        /// <param name="reservedNames">The reserved names.</param>
        internal LinetypeWindow(Linetype tempLinetype, List<ShapeFile> shapeFiles, List<string> reservedNames)
        {
            InitializeComponent();

            // The linetype is adjusted to the saved scale before the view model is built, so the
            // grid and preview show values at that scale from the start.
            tempLinetype.SetLinetypeScale(UserSettings.GetInstance().Scale);

            var vm = new ViewModelLinetype(tempLinetype, shapeFiles, reservedNames);
            this.DataContext = vm;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="LinetypeWindow"/> is ready.
        /// </summary>
        /// <value><c>true</c> if ready; otherwise, <c>false</c>.</value>
        public bool Ready { set { VM.Ready = value; } }

        /// <summary>
        /// Gets the view model.
        /// </summary>
        /// <value>The view model.</value>
        private ViewModelLinetype VM
        {
            // DataContext is set only in the constructor, so this cast holds for the window's
            // lifetime. Anything that replaces DataContext breaks every handler that reads VM.
            get { return (ViewModelLinetype)this.DataContext; }
        }

        #region Window Operations

        /// <summary>
        /// Moves the and resize window to last saved position.
        /// </summary>
        private void MoveAndResizeWindowToLastSavedPosition()
        {
            try
            {
                if (UserSettings.GetInstance().RememberLastWindowSizeAndPosition)
                {
                    if (System.Windows.Forms.Screen.AllScreens.Length == 1 && System.Windows.Forms.Screen.PrimaryScreen != null)
                    {
                        // The off-screen check runs only with a single monitor. A window saved on
                        // a second monitor that has since been unplugged is reset to 200,200. For
                        // example, Left 2500 on a 1920-wide working area is past the right edge,
                        // and Left -900 with Width 800 ends at -100, which is past the left edge.
                        if (UserSettings.GetInstance().LinetypeWindowLeft > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width || UserSettings.GetInstance().LinetypeWindowLeft + UserSettings.GetInstance().LinetypeWindowWidth < 0)
                        {
                            Left = 200;
                            Top = 200;
                            return;
                        }
                    }

                    // A saved left and top of both zero is treated as "never saved", so the XAML
                    // default placement stays in effect. A window really saved at 0,0 is therefore
                    // not restored.
                    if (UserSettings.GetInstance().LinetypeWindowLeft != 0 || UserSettings.GetInstance().LinetypeWindowTop != 0)
                    {
                        Left = UserSettings.GetInstance().LinetypeWindowLeft;
                        Top = UserSettings.GetInstance().LinetypeWindowTop;
                    }

                    // Size is restored whenever either value is nonzero, so a zero in the other
                    // dimension is still applied as is.
                    if (UserSettings.GetInstance().LinetypeWindowWidth != 0 || UserSettings.GetInstance().LinetypeWindowHeight != 0)
                    {
                        this.Width = UserSettings.GetInstance().LinetypeWindowWidth;
                        this.Height = UserSettings.GetInstance().LinetypeWindowHeight;
                    }
                }
                else
                {
                    Left = 200;
                    Top = 200;
                }
            }
            catch { }
        }

        /// <summary>
        /// Saves the window position.
        /// </summary>
        private void SaveWindowPosition()
        {
            try
            {
                UserSettings.GetInstance().Scale = VM.Scale;

                // Bounds are stored only in the Normal state. A maximized or minimized window
                // would otherwise save its restore-independent bounds and reopen at full-screen
                // size or off screen. Scale is saved whatever the state.
                if (WindowState == WindowState.Normal)
                {
                    UserSettings.GetInstance().LinetypeWindowLeft = Left;
                    UserSettings.GetInstance().LinetypeWindowTop = Top;
                    UserSettings.GetInstance().LinetypeWindowWidth = Width;
                    UserSettings.GetInstance().LinetypeWindowHeight = Height;
                }

                UserSettings.GetInstance().Save();
            }
            catch { }
        }

        /// <summary>
        /// Shows the window.
        /// </summary>
        void IAutoCADAddinWindow.Show()
        {
            shownModeless = true;
            this.Show();
        }

        /// <summary>
        /// Set when the window is shown modelessly through the interface Show method.
        /// </summary>
        private bool shownModeless;

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        /// <returns></returns>
        bool? IAutoCADAddinWindow.ShowDialog()
        {
            return this.ShowDialog();
        }

        /// <summary>
        /// Gets or sets the state of the window.
        /// </summary>
        /// <value>The state of the window.</value>
        WindowState IAutoCADAddinWindow.WindowState
        {
            get { return this.WindowState; }
            set { this.WindowState = value; }
        }

        /// <summary>
        /// Gets the linetype.
        /// </summary>
        /// <value>The linetype.</value>
        internal Linetype Linetype
        {
            get { return VM.Linetype; }
        }

        /// <summary>
        /// Windows the loaded.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                MoveAndResizeWindowToLastSavedPosition();
                // Selecting the whole name before focusing it lets typing replace the name
                // straight away.
                txtName.SelectAll();
                txtName.Focus();
            }
            catch (System.Exception ex) { Common.ShowException(ex, "Error loading linetype manager.", this); }
        }

        /// <summary>
        /// Windows the closing.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                // A disabled window is taken to mean processing is still running. Cancelling here
                // blocks every close path, including the title bar button and Alt+F4, and the
                // position is saved only when the close actually goes ahead.
                if (this.IsEnabled)
                    SaveWindowPosition();
                else
                    e.Cancel = true;
            }
            catch (System.Exception ex) { Common.ShowException(ex, "Error closing linetype manager.", this); }
        }

        /// <summary>
        /// Handles the Click event of the tsbCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void tsbCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((ViewModelBase)DataContext).CancelRequested = true;
            }
            catch { }
        }

        #endregion

        #region Controls

        /// <summary>
        /// Handles the SelectionChanged event of the dataGrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void dataGrid_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                // Passing null raises PropertyChanged for all properties, so every binding that
                // depends on the selected segment refreshes, not just one named property.
                VM.OnPropertyChanged(null);
            }
            catch { }
        }

        /// <summary>
        /// Handles the Click event of the Add control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Add_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Positive codes are added as dashes and negative ones as gaps. Each button
                // appends at the end of the list.
                VM.Linetype.Segments.Add(new LinetypeSegment("1.0"));
            }
            catch (System.Exception ex) { Common.ShowException(ex, "Error adding a (5).", this); }
        }

        /// <summary>
        /// Handles the Click event of the Add10 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Add10_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                VM.Linetype.Segments.Add(new LinetypeSegment("10.0"));
            }
            catch (System.Exception ex) { Common.ShowException(ex, "Error adding a (10).", this); }
        }

        /// <summary>
        /// Handles the Click event of the Add_0 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Add_0_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                VM.Linetype.Segments.Add(new LinetypeSegment("-0.25"));
            }
            catch (System.Exception ex) { Common.ShowException(ex, "Error adding a -0.25.", this); }
        }

        /// <summary>
        /// Handles the Click event of the Add01 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Add0_1_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                VM.Linetype.Segments.Add(new LinetypeSegment("-0.1"));
            }
            catch (System.Exception ex) { Common.ShowException(ex, "Error adding a -0.25.", this); }
        }

        /// <summary>
        /// Handles the Click event of the Down control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Down_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                LinetypeSegment item = VM.SelectedSegment;
                if (item != null)
                {
                    int index = VM.Linetype.Segments.IndexOf(item);
                    // On the last row (or if the item is no longer in the list and IndexOf gives
                    // -1), this moves nothing past the end. Note that -1 still passes this test.
                    if (index < VM.Linetype.Segments.Count - 1)
                    {
                        VM.Linetype.Segments.Move(index, index + 1);
                    }
                }
            }
            catch (System.Exception ex) { Common.ShowException(ex, "Error moving down.", this); }
        }

        /// <summary>
        /// Handles the Click event of the Up control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Up_Click(object sender, RoutedEventArgs e)
        {
            LinetypeSegment item = VM.SelectedSegment;
            if (item != null)
            {
                int index = VM.Linetype.Segments.IndexOf(item);
                // The first row stays put, and an index of -1 fails this test too. This handler
                // has no try/catch, so an exception here is not turned into an error dialog.
                if (index > 0)
                {
                    VM.Linetype.Segments.Move(index, index - 1);
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the Delete_All control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Delete_All_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The loop walks from the end so that RemoveAt doesn't shift the indexes still to
                // be visited. Rows are removed by their checkbox state (IsSelected), not by the
                // grid's highlighted row. With nothing checked, nothing is removed.
                for (int index = VM.Linetype.Segments.Count - 1; index > -1; index--)
                {
                    if (VM.Linetype.Segments[index].IsSelected)
                    {
                        VM.Linetype.Segments.RemoveAt(index);
                    }
                }
            }
            catch (System.Exception ex) { Common.ShowException(ex, "Error deleting segment.", this); }
        }

        /// <summary>
        /// Handles the Click event of the OK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // OK is refused while processing runs, so DialogResult is never set true on a
                // partly processed linetype.
                if (!VM.Ready)
                {
                    MessageBox.Show("Linetype manager must finish processing before you can continue.", "Processing", MessageBoxButton.OK, MessageBoxImage.Stop);
                }
                else
                {
                    // Setting DialogResult closes a dialog shown modally. On the modeless Show
                    // path DialogResult cannot be set, so the explicit Close closes the window.
                    if (!shownModeless)
                        DialogResult = true;
                    this.Close();
                }
            }
            catch (System.Exception ex) { Common.ShowException(ex, "(4)", this); }
        }

        /// <summary>
        /// Handles the Click event of the Copy control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Copy_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                LinetypeSegment item = VM.SelectedSegment;
                if (item != null)
                {
                    // A new segment is built from the code alone and appended at the end, not
                    // inserted after the original. Only the code is carried over, not the checkbox
                    // state.
                    LinetypeSegment s = new LinetypeSegment(item.Code);
                    VM.Linetype.Segments.Add(s);
                }
            }
            catch (System.Exception ex) { Common.ShowException(ex, "Error adding or copying linetype name from template.", this); }
        }

        /// <summary>
        /// Handles the SizeChanged event of the imgPreview control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.SizeChangedEventArgs"/> instance containing the event data.</param>
        private void imgPreview_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // The height-to-width ratio drives the preview size. For example, a 100x400 image
                // gives 0.25. Before layout, a zero ActualWidth makes this NaN or infinity, and
                // that is passed on as is.
                VM.PreviewAspectRatio = imgPreview.ActualHeight / imgPreview.ActualWidth;
            }
            catch { }
        }

        #endregion
    }
}
