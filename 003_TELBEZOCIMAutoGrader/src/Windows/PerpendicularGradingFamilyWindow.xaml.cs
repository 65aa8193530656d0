/*
 * Backs a grading-family editor bound to EditPerpendicularViewModel and exposes it through
 * IAutoCADAddinWindow by forwarding Show, ShowDialog and WindowState to the WPF window. Once
 * loaded, it records whether the family has more than one parent feature line and only then
 * subscribes the create-and-grade-new radio button, so checked changes made before loading never
 * call LineCreationMethodChanged. The grade-existing radio button intercepts its own mouse click
 * to ask for confirmation when the family has already been run. The chart's y-axis handler rejects
 * range previews that would hide part of the data.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

using LiveCharts;
using LiveCharts.Wpf;
using LiveCharts.Events;

using TELBEZO.Wpf.Shared;

namespace TELBEZO.CIM.AutoGrader.Windows
{
	public partial class PerpendicularGradingFamilyWindow : Window, IAutoCADAddinWindow
	{
		readonly EditPerpendicularViewModel viewModel;
		
		internal PerpendicularGradingFamilyWindow(EditPerpendicularViewModel viewModel)
		{
			this.DataContext = null;
			
			InitializeComponent();

			this.WindowStartupLocation = WindowStartupLocation.CenterScreen;

			this.viewModel = viewModel;
			this.DataContext = this.viewModel;

			this.Loaded += PerpendicularGradingFamilyWindow_Loaded;
		}

		void PerpendicularGradingFamilyWindow_Loaded(object sender, RoutedEventArgs e)
		{
			// Recomputed on every Loaded event: two parent lines give true, while one or none give
			// false.
			if(this.viewModel.GradingFamily.ParentFeatureLines.Count > 1)
			{
				this.viewModel.GradingFamily.HasMultipleParentLines = true;
			}
			else
			{
				this.viewModel.GradingFamily.HasMultipleParentLines = false;
			}

			// Checked and Unchecked share one handler, so the view model hears of a change in
			// either direction.
			this.rdCreateAndGradeNew.Checked += rdCreateAndGradeNew_Checked;
			this.rdCreateAndGradeNew.Unchecked += rdCreateAndGradeNew_Checked;
		}

		void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				this.DialogResult = false;

				this.Close();
			}
			catch(Exception exc)
			{
				Commands.AddIn.ExceptionHandler.Show(exc, Constants.STR_PerpendicularGradingWindow_Exception_btnCancel_Click);
			}
		}

		void btnSaveAndClose_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				this.DialogResult = true;
				this.Close();
			}
			catch(Exception exc)
			{
				Commands.AddIn.ExceptionHandler.Show(exc, Constants.STR_PerpendicularGradingWindow_Exception_btnSaveAndClose_Click);
			}
		}

		void rdCreateAndGradeNew_Checked(object sender, RoutedEventArgs e)
		{
			try
			{
				this.viewModel.LineCreationMethodChanged();
			}
			catch(Exception exc)
			{
				Commands.AddIn.ExceptionHandler.Show(exc, Constants.STR_PerpendicularGradingWindow_Exception_rdGradeExiting_Checked);
			}
		}

		void rdGradeExisting_Checked(object sender, MouseButtonEventArgs e)
		{
			try
			{
				// Marking the mouse event handled suppresses the button's own toggle, so it
				// becomes checked only where the code below sets IsChecked.
				e.Handled = true;
				RadioButton radioButton = sender as RadioButton;

				if(this.viewModel.GradingFamily.HasBeenRun)
				{
					// When the family has already run, changing the method needs confirmation;
					// choosing Cancel leaves the button unchecked and HasBeenRun still true.
					if(System.Windows.Forms.MessageBox.Show(Constants.STR_PerpendicularGradingWindow_LineCreateMethodChanged, Constants.STR_PerpendicularGradingWindow_LineCreateChanged_Caption, System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
					{
						this.viewModel.GradingFamily.HasBeenRun = false;
						radioButton.IsChecked = true;
					}
				}
				else
				{
					radioButton.IsChecked = true;
				}
			}
			catch(Exception exc)
			{
				Commands.AddIn.ExceptionHandler.Show(exc, Constants.STR_PerpendicularGradingWindow_Exception_rdGradeExiting_Checked);
			}
		}

		void chartYAxis_PreviewRangeChanged(PreviewRangeChangedEventArgs obj)
		{
			//If the data changes, the y-axis chart preview will not let the user edit the y-axis
			//outside the values before the data changes
			if(obj.PreviewMinValue > this.viewModel.GradingFamily.MinYVal)
			{
				obj.Cancel = true;
			}

			if(obj.PreviewMaxValue < this.viewModel.GradingFamily.MaxYVal)
			{
				obj.Cancel = true;
			}
		}

		//This is so that the updown grid cell edit is always available to the user.
		void uc_Loaded(object sender, RoutedEventArgs e)
		{
			TextBox textBox = sender as TextBox;

			// Focusing the cell's TextBox and selecting its text lets typing replace the whole
			// value at once.
			Keyboard.Focus(textBox);
			textBox.CaretIndex = textBox.Text.Length;
			textBox.SelectAll();
		}

		void perpendicularDataGrid_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			try
			{
				bool isLoaded = this.IsLoaded;
			}
			catch(Exception exc)
			{
				Commands.AddIn.ExceptionHandler.Show(exc, Constants.STR_PerpendicularGradingWindow_Exception_perpendicularDataGrid_SizeChanged);
			}
		}
		public bool Ready
		{
			set { }
		}

		void IAutoCADAddinWindow.Show()
		{
			this.Show();
		}

		bool? IAutoCADAddinWindow.ShowDialog()
		{
			return this.ShowDialog();
		}

		System.Windows.WindowState IAutoCADAddinWindow.WindowState
		{
			get
			{
				// Uses base.WindowState because the explicit interface property would otherwise
				// hide the window's own property.
				return base.WindowState;
			}
			set
			{
				base.WindowState = value;
			}
		}
	}
}
