namespace TELBEZO.CIM.LinetypeManager
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Reflection;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Data;
  using System.Windows.Input;

  using TELBEZO.CIM.DataWizard;
  using TELBEZO.Util.CommonDialogs;
  using TELBEZO.Util.UserControls.WPF;
  using TELBEZO.Util.WPF;

  /// <summary>
  /// Interaction logic for MainWindow.xaml.
  /// </summary>
  public partial class MainWindow : IAutoCADAddinWindow
  {
    /// <summary>
    /// Initializes a new instance of the MainWindow class.
    /// </summary>
    public MainWindow()
    {
      this.InitializeComponent();
      Common.StartSession();

      // Registered on this instance, so Help in this window routes to this window's handler.
      this.CommandBindings.Add(new CommandBinding(ApplicationCommands.Help, this.HelpCommand_Executed));
    }

    /// <summary>
    /// Restores the last window size and position.
    /// </summary>
    private void RestoreWindowPosition()
    {
      try
      {
        if (UserSettings.GetInstance().RememberLastWindowSizeAndPosition)
        {
          if (System.Windows.Forms.Screen.AllScreens.Length == 1 && System.Windows.Forms.Screen.PrimaryScreen != null)
          {
            // Only checked when there is a single screen: a saved position off the right edge, or
            // a window lying wholly left of zero, falls back to 200,200 and skips the saved size
            // as well.
            if (UserSettings.GetInstance().Left > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width || UserSettings.GetInstance().Left + UserSettings.GetInstance().Width < 0)
            {
              this.Left = 200;
              this.Top = 200;
              return;
            }
          }

          // A saved 0,0 counts as no saved position and keeps the default placement, so a window
          // really placed at the top-left corner is not restored there.
          if (UserSettings.GetInstance().Left != 0 || UserSettings.GetInstance().Top != 0)
          {
            this.Left = UserSettings.GetInstance().Left;
            this.Top = UserSettings.GetInstance().Top;
          }

          // Same rule for size: 0 by 0 keeps the 900 by 600 from the XAML.
          if (UserSettings.GetInstance().Width != 0 || UserSettings.GetInstance().Height != 0)
          {
            this.Width = UserSettings.GetInstance().Width;
            this.Height = UserSettings.GetInstance().Height;
          }
        }
        else
        {
          this.Left = 200;
          this.Top = 200;
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Saves the settings and the window size and position.
    /// </summary>
    private void SaveWindowPosition()
    {
      try
      {
        this.ViewModel.StoreUserSettings();
        // Bounds are stored only in the normal state; a maximised or minimised window keeps the
        // last normal bounds on disk, but the settings are still saved.
        if (this.WindowState == WindowState.Normal)
        {
          UserSettings.GetInstance().Left = this.Left;
          UserSettings.GetInstance().Top = this.Top;
          UserSettings.GetInstance().Width = this.Width;
          UserSettings.GetInstance().Height = this.Height;
        }

        UserSettings.GetInstance().Save();
      }
      catch
      {
      }
    }

    /// <summary>
    /// Shows the user guide.
    /// </summary>
    private void Help()
    {
      UserGuideFunctions.ShowUserGuide(Common.GetUserGuideName(), new WindowWrapper(this));
    }

    /// <summary>
    /// Shows the about dialog.
    /// </summary>
    private void About()
    {
      string buyNowUrl = Common.GetProductData().GetBuyNowUrl();
      string downloadUrl = Common.GetProductData().GetLatestInstallerDownloadUrl();
      // The same feature-request and bug-report addresses are passed in here and used again by the
      // menu handlers below; keep them in step.
      AboutFormData data = new AboutFormData(Common.GetProductName(), Common.GetProductTitle(), Common.GetProductVersion(), Common.GetCopyright(), Common.GetProductDescription(), Common.GetUserGuideName(), Assembly.GetExecutingAssembly(), downloadUrl, buyNowUrl, "https://support.example/feature-request", "https://support.example/bug-report")
      {
        ProductFamily = ProductFamily.CIM
      };
      AboutForm aboutForm = new AboutForm(data);
      aboutForm.ShowDialog(new WindowWrapper(this));
    }

    /// <summary>
    /// Shows the options window.
    /// </summary>
    private void ShowOptions()
    {
      try
      {
        // Modal and owned by this window, so it stays above it and blocks it until closed.
        new OptionsWindow { Owner = this }.ShowDialog();
      }
      catch (System.Exception s)
      {
        Common.ShowException(s, "MainWindow::ShowOptions", this);
      }
    }

    /// <summary>
    /// Opens the product videos.
    /// </summary>
    private void ShowVideos()
    {
      Process.Start(AboutForm.GetVideosURL(Common.GetProductName()));
    }

    /// <summary>
    /// Write-only; it forwards to the view model, so DataContext must already hold a ViewModelMain.
    /// </summary>
    public bool Ready
    {
      set
      {
        this.ViewModel.Ready = value;
      }
    }

    private ViewModelMain ViewModel
    {
      get
      {
        // Throws if DataContext is not a ViewModelMain; every view model call in this class
        // depends on this cast.
        return (ViewModelMain)this.DataContext;
      }
    }
    
    /// <summary>
    /// Window loaded.
    /// </summary>
    /// <param name="l">Sender.</param>
    /// <param name="o">Event args.</param>
    private void MainWindow_Loaded(object l, RoutedEventArgs o)
    {
      try
      {
        // A failed restore is swallowed so the view model still loads.
        try
        {
          this.RestoreWindowPosition();
        }
        catch
        {
        }

        this.ViewModel.GetShapesAsync();
      }
      catch (System.Exception t)
      {
        Common.ShowException(t, "MainWindow::OnLoad", this);
      }
    }

    /// <summary>
    /// Window closing.
    /// </summary>
    /// <param name="l">Sender.</param>
    /// <param name="o">Event args.</param>
    private void MainWindow_Closing(object l, System.ComponentModel.CancelEventArgs o)
    {
      // The view model can veto closing. LinetypeManager.OnWindowClosing runs before the save, and
      // it still runs when a disabled window then cancels the close.
      if (this.ViewModel.FileIsNotSaved())
      {
        LinetypeManager.RestoreEnvironment();

        try
        {
          // A disabled window cancels the close without saving; nothing here restores IsEnabled.
          if (this.IsEnabled)
          {
            this.SaveWindowPosition();
          }
          else
          {
            o.Cancel = true;
          }
        }
        catch (System.Exception s)
        {
          Common.ShowException(s, "MainWindow::OnClosing", this);
        }
      }
      else
      {
        o.Cancel = true;
      }
    }

    /// <summary>
    /// Window closed.
    /// </summary>
    /// <param name="l">Sender.</param>
    /// <param name="o">Event args.</param>
    private void MainWindow_Closed(object l, EventArgs o)
    {
      try
      {
        // The session ends before the license manager is released; the manager is nulled so a
        // second Closed pass does not dispose it twice.
        Common.EndSession();
        if (this.ViewModel.licenseManager != null)
        {
          this.ViewModel.licenseManager.Dispose();
          this.ViewModel.licenseManager = null;
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Menu button click.
    /// </summary>
    /// <param name="l">Sender.</param>
    /// <param name="o">Event args.</param>
    private void MenuButton_Click(object l, RoutedEventArgs o)
    {
      // Only ToolStripButton senders work; any other sender leaves s null and throws here.
      ToolStripButton s = l as ToolStripButton;
      s.ContextMenu.IsEnabled = true;
      s.ContextMenu.PlacementTarget = s;
      s.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
      s.ContextMenu.IsOpen = true;
    }

    /// <summary>
    /// Options click.
    /// </summary>
    /// <param name="l">Sender.</param>
    /// <param name="o">Event args.</param>
    private void Options_Click(object l, RoutedEventArgs o)
    {
      try
      {
        this.ShowOptions();
      }
      catch (System.Exception s)
      {
        Common.ShowException(s, "MainWindow::OnOptions", this);
      }
    }

    /// <summary>
    /// Help click.
    /// </summary>
    /// <param name="l">Sender.</param>
    /// <param name="o">Event args.</param>
    private void Help_Click(object l, RoutedEventArgs o)
    {
      try
      {
        this.Help();
      }
      catch (System.Exception s)
      {
        Common.ShowException(s, "MainWindow::OnHelp", this);
      }
    }

    /// <summary>
    /// Videos click.
    /// </summary>
    /// <param name="l">Sender.</param>
    /// <param name="o">Event args.</param>
    private void Videos_Click(object l, RoutedEventArgs o)
    {
      try
      {
        this.ShowVideos();
      }
      catch (System.Exception s)
      {
        Common.ShowException(s, "MainWindow::OnVideos", this);
      }
    }

    /// <summary>
    /// About click.
    /// </summary>
    /// <param name="l">Sender.</param>
    /// <param name="o">Event args.</param>
    private void About_Click(object l, RoutedEventArgs o)
    {
      try
      {
        this.About();
      }
      catch (System.Exception s)
      {
        Common.ShowException(s, "MainWindow::OnAbout", this);
      }
    }

    /// <summary>
    /// Request feature click.
    /// </summary>
    /// <param name="l">Sender.</param>
    /// <param name="o">Event args.</param>
    private void RequestFeature_Click(object l, RoutedEventArgs o)
    {
      try
      {
        Process.Start(AboutForm.UpdateRequestFeatureURL("https://support.example/feature-request", Common.GetProductName(), Assembly.GetExecutingAssembly()));
      }
      catch (System.Exception s)
      {
        Common.ShowException(s, "MainWindow::OnRequestFeature", this);
      }
    }

    /// <summary>
    /// Report bug click.
    /// </summary>
    /// <param name="l">Sender.</param>
    /// <param name="o">Event args.</param>
    private void ReportBug_Click(object l, RoutedEventArgs o)
    {
      try
      {
        Process.Start(AboutForm.UpdateReportBugURL("https://support.example/bug-report", Common.GetProductName(), Common.GetProductVersion(), Assembly.GetExecutingAssembly()));
      }
      catch (System.Exception s)
      {
        Common.ShowException(s, "MainWindow::OnReportBug", this);
      }
    }

    /// <summary>
    /// Change licensing click.
    /// </summary>
    /// <param name="l">Sender.</param>
    /// <param name="o">Event args.</param>
    private void ChangeLicensing_Click(object l, RoutedEventArgs o)
    {
      try
      {
        ((LicenseControlledViewModelBase)this.DataContext).licenseManager.ChangeLicensing();
      }
      catch (System.Exception s)
      {
        Common.ShowException(s, "MainWindow::OnChangeLicensing", this);
      }
    }

    /// <summary>
    /// Exit click.
    /// </summary>
    /// <param name="l">Sender.</param>
    /// <param name="o">Event args.</param>
    private void Exit_Click(object l, RoutedEventArgs o)
    {
      try
      {
        this.Close();
      }
      catch (System.Exception s)
      {
        Common.ShowException(s, "MainWindow::OnExit", this);
      }
    }

    /// <summary>
    /// Cancel button click.
    /// </summary>
    /// <param name="l">Sender.</param>
    /// <param name="o">Event args.</param>
    private void Cancel_Click(object l, RoutedEventArgs o)
    {
      try
      {
        ((ViewModelBase)this.DataContext).CancelRequested = true;
      }
      catch
      {
      }
    }
    
    /// <summary>
    /// Master filter event.
    /// </summary>
    /// <param name="l">Sender.</param>
    /// <param name="o">Event args.</param>
    private void LinetypesViewSource_Filter(object l, FilterEventArgs o)
    {
      try
      {
        Linetype c = o.Item as Linetype;
        // A line style passes only if it matches both boxes; a blank or whitespace-only box
        // matches everything. Matching is a case-insensitive substring test, so "dash" matches
        // "DASHDOT". A null Name or Description, or an item that is not a Linetype, throws and
        // lands in the catch below.
        o.Accepted = (string.IsNullOrWhiteSpace(this.txtFilterName.Text) || c.Name.ToLower().Contains(this.txtFilterName.Text.ToLower())) && (string.IsNullOrWhiteSpace(this.txtFilterDescription.Text) || c.Description.ToLower().Contains(this.txtFilterDescription.Text.ToLower()));
      }
      catch
      {
        // Any failure while testing an item keeps it in the list rather than hiding it.
        o.Accepted = true;
      }
    }

    /// <summary>
    /// Filter text change.
    /// </summary>
    /// <param name="l">Sender.</param>
    /// <param name="o">Event args.</param>
    private void Filter_TextChanged(object l, TextChangedEventArgs o)
    {
      try
      {
        // The refresh is queued on the dispatcher instead of run inline, so the filter reads the
        // text box values after the change has fully applied. Clear empties both boxes in one
        // click, which queues two refreshes.
        this.Dispatcher.BeginInvoke(new Action(this.RefreshFilter));
      }
      catch
      {
      }
    }

    /// <summary>
    /// Templates button click.
    /// </summary>
    /// <param name="l">Sender.</param>
    /// <param name="o">Event args.</param>
    private void ToggleTemplates_Click(object l, RoutedEventArgs o)
    {
      try
      {
        this.ViewModel.ToggleTemplates();
      }
      catch (System.Exception s)
      {
        Common.ShowException(s, "MainWindow::OnToggleTemplatesButton", this);
      }
    }

    /// <summary>
    /// Templates left button click.
    /// </summary>
    /// <param name="l">Sender.</param>
    /// <param name="o">Event args.</param>
    private void TemplateLeft_Click(object l, RoutedEventArgs o)
    {
      try
      {
        this.ViewModel.PreviousTemplate();
      }
      catch (System.Exception s)
      {
        Common.ShowException(s, "MainWindow::OnTemplateLeft", this);
      }
    }

    /// <summary>
    /// Templates right button click.
    /// </summary>
    /// <param name="l">Sender.</param>
    /// <param name="o">Event args.</param>
    private void TemplateRight_Click(object l, RoutedEventArgs o)
    {
      try
      {
        this.ViewModel.NextTemplate();
      }
      catch (System.Exception s)
      {
        Common.ShowException(s, "MainWindow::OnTemplateRight", this);
      }
    }

    /// <summary>
    /// Clear filter button click.
    /// </summary>
    /// <param name="l">Sender.</param>
    /// <param name="o">Event args.</param>
    private void ClearFilter_Click(object l, RoutedEventArgs o)
    {
      try
      {
        this.txtFilterName.Clear();
        this.txtFilterDescription.Clear();
      }
      catch
      {
      }
    }

    /// <summary>
    /// Enable sorting grid.
    /// </summary>
    /// <param name="l">Sender.</param>
    /// <param name="o">Event args.</param>
    private void EnableSorting_Checked(object l, RoutedEventArgs o)
    {
      try
      {
        this.dgMain.CanUserSortColumns = true;
      }
      catch
      {
      }
    }

    /// <summary>
    /// Disable sorting.
    /// </summary>
    /// <param name="l">Sender.</param>
    /// <param name="o">Event args.</param>
    private void DisableSorting_Checked(object l, RoutedEventArgs o)
    {
      try
      {
        ((ListCollectionView)this.dgMain.ItemsSource).SortDescriptions.Clear();
        foreach (DataGridColumn dgCol in this.dgMain.Columns)
        {
          dgCol.SortDirection = null;
        }

        // Set last so headers cannot be clicked to sort again.
        this.dgMain.CanUserSortColumns = false;
      }
      catch
      {
      }
    }

    /// <summary>
    /// Open TELBEZO Support Menu.
    /// </summary>
    /// <param name="l">Sender.</param>
    /// <param name="o">Event args.</param>
    private void Support_Click(object l, RoutedEventArgs o)
    {
      Common.ShowSupport(TELBEZOSupportType.CIMSupportFAQ, this);
    }

    /// <summary>
    /// Preview image size changed.
    /// </summary>
    /// <param name="l">Sender.</param>
    /// <param name="o">Event args.</param>
    private void ImagePreview_SizeChanged(object l, SizeChangedEventArgs o)
    {
      try
      {
        // ActualHeight / ActualWidth, so a 200 x 100 preview gives 0.5. Before layout both are 0
        // and the result is NaN; a zero width alone gives positive infinity, and nothing here
        // throws, so the view model gets these values as they are.
        this.ViewModel.PreviewAspectRatio = this.imgPreview.ActualHeight / this.imgPreview.ActualWidth;
      }
      catch
      {
      }
    }

        private void RefreshFilter()
        {
            ((CollectionViewSource)this.Resources["PreviewItemListViewSource"]).View.Refresh();
        }

        void IAutoCADAddinWindow.Show()
        {
            this.Show();
        }

        bool? IAutoCADAddinWindow.ShowDialog()
        {
            return this.ShowDialog();
        }

        WindowState IAutoCADAddinWindow.WindowState
        {
            get { return this.WindowState; }
            set { this.WindowState = value; }
        }

        private void HelpCommand_Executed(object l, ExecutedRoutedEventArgs o)
        {
            this.Help();
        }

        /// <summary>
        /// With no items source this yields one null and stops, so callers must skip null.
        /// Otherwise it yields only rows that have a generated container, which with virtualization
        /// can be fewer than the items.
        /// </summary>
        public IEnumerable<DataGridRow> GetDataGridRows(DataGrid grid)
        {
            var itemsSource = grid.ItemsSource;
            if (null == itemsSource)
            {
                yield return null;
                yield break;
            }

            foreach (var item in itemsSource)
            {
                var row = grid.ItemContainerGenerator.ContainerFromItem(item) as DataGridRow;
                if (null != row) yield return row;
            }
        }
  }
}
