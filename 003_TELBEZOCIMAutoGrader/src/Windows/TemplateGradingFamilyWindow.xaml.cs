using Autodesk.Civil.DatabaseServices;
using LiveCharts.Events;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Interop;

namespace TELBEZO.CIM.AutoGrader.Windows;

/// <summary>
/// Interaction logic for TemplateGradingFamilyWindow.xaml
/// </summary>
public partial class TemplateGradingFamilyWindow : Window
{
    private readonly EditTemplateViewModel _viewModel;

    /// <summary>
    /// Initializes a new instance of <see cref="TemplateGradingFamilyWindow"/>
    /// </summary>
    internal TemplateGradingFamilyWindow(EditTemplateViewModel viewModel)
    {
        TelemetryScopes.AddFeatureToTelemetryContext();
        // DataContext is cleared first so bindings created by InitializeComponent do not resolve
        // against an inherited context. They resolve only after the view model is assigned.
        DataContext = null;

        InitializeComponent();

        WindowStartupLocation = WindowStartupLocation.CenterScreen;

        _viewModel = viewModel;
        DataContext = _viewModel;

        Loaded += TemplateGradingFamilyWindow_Loaded;
    }

    private void TemplateGradingFamilyWindow_Loaded(object sender, RoutedEventArgs e)
    {
        // The flag is recomputed on every load from the current parent line count: more than one
        // sets it true, and zero or one sets it false.
        if (_viewModel.GradingFamily.ParentFeatureLines.Count > 1)
        {
            _viewModel.GradingFamily.HasMultipleParentLines = true;
        }
        else { _viewModel.GradingFamily.HasMultipleParentLines = false; }
    }

    #region UI Event Handlers

    private void Cancel_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            DialogResult = false;
            Close();
        }
        catch (Exception ex)
        {
            Commands.AddIn.ExceptionHandler.Show(ex);
        }
    }

    /// <summary>
    /// On OK Button Click close the window.
    /// </summary>
    private void OK_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            DialogResult = true;
            Close();
        }
        catch (Exception ex)
        {
            Commands.AddIn.ExceptionHandler.Show(ex);
        }
    }

    private void PerpendicularChart_ZoomAxisValueChanged(PreviewRangeChangedEventArgs e)
    {
        // Cancels any zoom or pan preview that would hide data: the visible minimum must stay at
        // or below MinYVal and the maximum at or above MaxYVal.
        if (e.PreviewMinValue > _viewModel.GradingFamily.MinYVal)
        {
            //Keep navigator axis min value lower or equal than axis.Xaxis min value
            e.Cancel = true;
        }
        if (e.PreviewMaxValue < _viewModel.GradingFamily.MaxYVal)
        {
            //keep navigator axis max value higher or equal than axis.Xaxis max value
            e.Cancel = true;
        }
    }

    private void FeatureTemplateFormatFocus(object sender, RoutedEventArgs e)
    {
        TextBox tb = sender as TextBox;
        Keyboard.Focus(tb);
        // Moving the caret to the end before SelectAll leaves the whole text selected, so typing
        // replaces the current value.
        tb.CaretIndex = tb.Text.Length;
        tb.SelectAll();
    }
    #endregion

}
