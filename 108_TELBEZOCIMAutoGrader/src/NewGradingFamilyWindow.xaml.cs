/*
 * A modal chooser for a new grading family: selecting one of the radio buttons named rdParallel,
 * rdPerpendicular or rdTemplate maps that name to an image path, stores it in ImagePath and loads
 * the picture into the preview. OK and Cancel hand the result back to the caller through
 * DialogResult, and the template option reuses the perpendicular picture.
 */
using Autodesk.AutoCAD.EditorInput;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using A = Autodesk.AutoCAD;

namespace TELBEZO.CIM.AutoGrader
{
    /// <summary>
    /// Interaction logic for NewGradingFamilyWindow.xaml
    /// </summary>
    public partial class NewGradingFamilyWindow : Window
    {
        public NewGradingFamilyWindow()
        {
            InitializeComponent();
            // NoResize also hides the minimize and maximize buttons.
            this.ResizeMode = ResizeMode.NoResize;
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // WPF only allows DialogResult to be set on a window opened with ShowDialog;
                // otherwise it throws InvalidOperationException, which the catch reports to the
                // user.
                this.DialogResult = false;
                this.Close();
            }
            catch (System.Exception ex)
            {
                TELBEZO.CIM.AutoGrader.Common.ShowException(ex, "Error occurred while Operation was closing window.", null);
            }
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.DialogResult = true;
                this.Close();
            }
            catch (System.Exception ex)
            {
                TELBEZO.CIM.AutoGrader.Common.ShowException(ex, "Error occurred while Operation was closing window.", null);
            }
        }

        public string SelectedRadioButton { get; set; }

        #region Image Path
        public String ImagePath { get; set; }
        #endregion

        #region "Preview Image"
        private void GFType_Selected(object sender, RoutedEventArgs e)
        {
            try
            {
                // If the event source is not a RadioButton, selectedRadioBtn is null, reading Name
                // throws, and the catch reports it as an image error. An unrecognised name leaves
                // ImagePath at its previous value, which is null on first use and makes
                // Path.Combine throw.
                RadioButton selectedRadioBtn = e.OriginalSource as RadioButton;
                if (selectedRadioBtn.Name == "rdParallel")
                {
                    // Relative paths resolve against this assembly's folder on disk, so the Images folder
                    // must sit two levels up from it or loading fails and the error is reported.
                    this.ImagePath = "..\\..\\Images\\ParallelContourSystem.PNG";
                }
                else if (selectedRadioBtn.Name == "rdPerpendicular")
                {
                    this.ImagePath = "..\\..\\Images\\PerpendicularSystem.PNG";
                }
                else if (selectedRadioBtn.Name == "rdTemplate")
                {
                    // default image for template
                    this.ImagePath = "..\\..\\Images\\PerpendicularSystem.PNG";
                }

                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                string baseFolder = System.IO.Path.GetDirectoryName(typeof(NewGradingFamilyWindow).Assembly.Location);
                // Example: with the assembly in ...\App\bin\Debug, combining gives
                // ...\App\bin\Debug\..\..\Images\ParallelContourSystem.PNG, and GetFullPath
                // collapses that to ...\App\Images\ParallelContourSystem.PNG as an absolute URI.
                bitmap.UriSource = new Uri(System.IO.Path.GetFullPath(System.IO.Path.Combine(baseFolder, this.ImagePath)), UriKind.Absolute);
                // UriSource only takes effect when it is set between BeginInit and EndInit.
                bitmap.EndInit();
                this.previewImage.Source = bitmap;
            }
            catch (System.Exception ex)
            {
                TELBEZO.CIM.AutoGrader.Common.ShowException(ex, "Error occurred while Operation was loading Image.", null);
            }
        }
        #endregion
    }
}
