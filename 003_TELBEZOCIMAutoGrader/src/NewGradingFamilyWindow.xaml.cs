/*
 * Shows a fixed-size dialog, centred on screen, where the user picks a kind of graded family by
 * radio button. Each click stores that choice's preview image path in ImagePath and shows the
 * image. OK and Cancel close the window with DialogResult true or false.
 */
using TELBEZO.Util.LoggingTools;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace TELBEZO.CIM.AutoGrader
{
  /// <summary>
  /// Interaction logic for NewGradingFamilyWindow.xaml
  /// </summary>
  public partial class NewGradingFamilyWindow : Window
  {
    /// <summary>
    /// selected radio button content
    /// </summary>
    public string SelectedRadioButton { get; set; }

    /// <summary>
    /// Source 'filePath' for the selected image
    /// </summary>
    public string ImagePath { get; set; }

    public NewGradingFamilyWindow()
    {
      InitializeComponent();
      this.ResizeMode = ResizeMode.NoResize;
      this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
    }

    private void btnCancel_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        // Setting DialogResult is what makes ShowDialog return false to the caller. Any exception
        // from closing goes to the handler below instead of escaping the event.
        this.DialogResult = false;
        this.Close();
      }
      catch (Exception ex)
      {
        // Errors are shown through the add-in's shared exception display rather than propagating
        // out of the click handler.
        Commands.CimAddin.ExceptionHandler.Show(ex);
      }
    }

    private void btnOk_Click(object sender, RoutedEventArgs e)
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

    /// <summary>
    /// Sets the Imagepath and the preview image for the selected radio button
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void rdParallel_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        RadioButton rd = sender as RadioButton;
        // The clicked button's Name selects the image. A name matching none of the three leaves
        // ImagePath at its earlier value.
        if (rd.Name == "rdParallel")
        {
          this.ImagePath = "/AutoGrader2021;component/Icons/NewParallelLineGradedFamily.png";
        }
        else if (rd.Name == "rdPerpendicular")
        {
          this.ImagePath = "/AutoGrader2021;component/Icons/NewPerpendicularLineGradedFamily.png";
        }
        else if (rd.Name == "rdTemplate")
        {
          this.ImagePath = "/AutoGrader2021;component/Icons/NewTemplateBasedGradedFamily.png";
        }
        // BeginInit and EndInit wrap the UriSource assignment so the bitmap loads only after the
        // path is set.
        BitmapImage src = new BitmapImage();
        src.BeginInit();
        // The path is an assembly-relative pack path, so it must be built with UriKind.Relative.
        src.UriSource = new Uri(this.ImagePath, UriKind.Relative);
        src.EndInit();
        this.previewImage.Source = src;
      }
      catch (Exception ex)
      {
        Commands.CimAddin.ExceptionHandler.Show(ex);
      }
    }
  }
}
