/*
 * Main view model: its one licensed, non-cancellable command runs the grading entry point on a
 * background task, then signals that every property may have changed.
 */
namespace TELBEZO.CIM.AutoGrader
{
    internal class ViewModelMain : LicenseControlledViewModelBase
    {
        public ViewModelMain()
        {
            MainCommand = new LicensedRelayCommand(this, "Main Command", false, true, MainMethod);
        }

        // properties

        public LicensedRelayCommand MainCommand { get; set; }

        // methods

        private void MainMethod(object parameter)
        {
            AutoGrader.MainMethod(parameter);
            RaisePropertyChanged(null); // make sure the properties are updated
        }
    }
}
