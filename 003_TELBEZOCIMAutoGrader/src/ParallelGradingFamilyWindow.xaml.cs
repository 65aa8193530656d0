/*
 * Edits a grading family through the EditParallelViewModel set as DataContext. On load it sets the
 * family's multiple-parent-lines flag. Chart range previews that would hide part of the family's Y
 * range are cancelled. Edit boxes take focus with their text selected as they load. The child
 * colour column is kept at least 200 wide. Save and Cancel close the window with DialogResult true
 * or false.
 */
using LiveCharts.Events;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TELBEZO.CIM.AutoGrader
{
  /// <summary>
  /// Interaction logic for ParallelGradingFamilyWindow.xaml
  /// </summary>
  public partial class ParallelGradingFamilyWindow : Window, IAutoCADAddinWindow
  {
    private readonly EditParallelViewModel _viewModel;
    /// <summary>
    /// The setter discards its value; the property only satisfies IAutoCADAddinWindow.
    /// </summary>
    public bool Ready { set { } }

    internal ParallelGradingFamilyWindow(EditParallelViewModel viewModel)
    {
      this.DataContext = null;
      InitializeComponent();
      this.WindowStartupLocation = WindowStartupLocation.CenterScreen;      
      _viewModel = viewModel;
      // The view model is assigned only after InitializeComponent, so bindings resolve against it
      // once the XAML exists.
      this.DataContext = _viewModel;
      this.Loaded += ParallelGradingFamilyWindow_Loaded;
    }

    private void ParallelGradingFamilyWindow_Loaded(object sender, RoutedEventArgs e)
    {
      // For example, two parent feature lines set the flag to true; one or none set it to false.
      if (_viewModel.GradingFamily.ParentFeatureLines.Count > 1)
      {
        _viewModel.GradingFamily.HasMultipleParentLines = true;
      }
      else
      {
        _viewModel.GradingFamily.HasMultipleParentLines = false;
      }
    }

    private void btnCancel_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        this.DialogResult = false;
        this.Close();
      }
      catch (Exception ex)
      {
        Commands.CimAddin.ExceptionHandler.Show(ex);
      }
    }

    private void btnSaveAndClose_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        this.DialogResult = true;
        this.Close();
      }
      catch (Exception ex)
      {
        Commands.CimAddin.ExceptionHandler.Show(ex);
      }
    }

    private void parallelChart_AxisLimitsChanged(PreviewRangeChangedEventArgs args)
    {
      // The previewed range must still contain MinYVal..MaxYVal. For example, with 10..50, a
      // preview of 12..60 is cancelled but 5..55 is kept.
      if (args.PreviewMinValue > _viewModel.GradingFamily.MinYVal)
      {
        args.Cancel = true;
      }
      if (args.PreviewMaxValue < _viewModel.GradingFamily.MaxYVal)
      {
        args.Cancel = true;
      }
    }

    private void OnEditBoxLoaded(object sender, RoutedEventArgs e)
    {
      TextBox editBox = sender as TextBox;
      Keyboard.Focus(editBox);
      // The caret moves to the end and then all text is selected, so typing replaces the whole
      // value.
      editBox.CaretIndex = editBox.Text.Length;
      editBox.SelectAll();
    }

    /// <summary>
    /// auto resizes the colors to fit the width of the columns given that the column is greater than 200
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void parallelDataGrid_SizeChanged(object sender, SizeChangedEventArgs e)
    {
      try
      {
        // Resize events raised before the window has loaded are ignored.
        if (this.IsLoaded)
        {
          // For example, an actual width of 150 becomes 200, while 260 is fixed as an explicit
          // width of 260.
          if (this.dgclmChildColor.ActualWidth > 200)
          {
            this.dgclmChildColor.Width = this.dgclmChildColor.ActualWidth;
          }
          else
          {
            this.dgclmChildColor.Width = 200;
          }
        }
      }
      catch (Exception ex)
      {
        Commands.CimAddin.ExceptionHandler.Show(ex);
      }
    }
  }
}
