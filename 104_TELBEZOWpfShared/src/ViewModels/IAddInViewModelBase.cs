namespace TELBEZO.Wpf.Shared.ViewModels
{
    using System.Windows;

    using TELBEZO.Products.Data;
    using TELBEZO.Util.CommonDialogs;

    /// <summary>
    /// Defines the pieces and parts necessary for any ViewModel to be 
    /// complete (e.g. the other side of <ce>IMainView</ce>).
    /// </summary>
    public interface IAddInViewModelBase : IViewModelBase
    {
        /// <summary>
        /// The AddIn object that represents this addin.
        /// </summary>
        AddIn AddIn { get; }

        /// <summary>
        /// The current AddInEnvironment.  Really only needed by AddIn model to setup call to
        /// CipAerie.  Means that we don't display user with any option to change, however,
        /// it can be changed using the app.config.
        /// </summary>
        AddInEnvironment AddInEnvironment { get; }

        /// <summary>
        /// Whether or not the user has requested a cancel.
        /// </summary>
        bool CancelRequested { get; set; }

        /// <summary>
        /// Whether or not to show the cancel binding button in the UI.
        /// </summary>
        Visibility CancelVisibility { get; set; }

        /// <summary>
        /// Whether or not to make the progress bar indeterminate (often used to give the user
        /// an indication that we don't know how long it will take to complete a task overall,
        /// but that we're at least making progress).
        /// </summary>
        bool IsProgressBarIndeterminate { get; set; }

        /// <summary>
        /// Whether or not to show the progress bar.
        /// </summary>
        Visibility ProgressBarVisibility { get; set; }

        /// <summary>
        /// A text block to represent any progress details.  Can be used as an<em>FYI</em>
        /// about a subtask in the much larger task of generating an output.
        /// </summary>
        string ProgressDetail { get; set; }

        /// <summary>
        /// A text block to represent the progress message.  May be the same as the progress detail.
        /// </summary>
        string ProgressMessage { get; set; }

        /// <summary>
        /// The percentage of completion of the aggregate task.  May be affected by the number of
        /// passes of the add-in's output, but a base of 100 is desirable.
        /// </summary>
        int ProgressPercent { get; set; }

        /// <summary>
        /// Counterpart to UpdateProgressState, meant to be called once a task stops reporting
        /// progress, whether it completed or CancelRequested ended it early. It concerns the same
        /// state: ProgressPercent, ProgressMessage, ProgressDetail, IsProgressBarIndeterminate,
        /// ProgressBarVisibility and CancelVisibility. The interface leaves the final values of
        /// these to the implementor.
        /// </summary>
        void FinishProgress();

        /// <summary>
        /// Updates all of the progress properties.
        /// </summary>
        /// <param name="progressPercent"></param>
        /// <param name="progressMessage"></param>
        /// <param name="progressDetail"></param>
        /// <param name="forceUiUpdate"></param>
        /// <param name="cancellable"></param>
        void UpdateProgressState(int progressPercent, string progressMessage, string progressDetail, bool forceUiUpdate = false, bool cancellable = false);
    }
}
