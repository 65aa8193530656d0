namespace TELBEZO.CIM.EarthworkProcessor.ViewModels
{
    using System;
    using System.Windows;

    /// <summary>
    /// FilterDetailViewModel class.
    /// </summary>
    internal class FilterDetailViewModel : ViewModelBase, IDisposable
    {
        #region Private Fields

        /// <summary>
        /// window.
        /// </summary>
        private readonly Window window;

        /// <summary>
        /// filterText.
        /// </summary>
        private string filterText;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterDetailViewModel"/> class.
        /// </summary>
        /// <param name="filterText">The filter text.</param>
        /// <param name="window">The window.</param>
        public FilterDetailViewModel(string filterText, Window window)
        {
            // The text is assigned through the property, so the change notification fires even
            // during construction.
            this.FilterText = filterText;
            // The window is kept so bindings and commands can reach the dialog that hosts this
            // view model, for example to close it.
            this.window = window;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the window.
        /// </summary>
        public Window Window => this.window;

        /// <summary>
        /// FilterText string.
        /// </summary>
        public string FilterText
        {
            get { return this.filterText; }
            set { this.filterText = value; this.OnPropertyChanged(nameof(this.FilterText)); }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Releases the view model.
        /// </summary>
        public void Dispose()
        {
            // Nothing is released here. The window reference is only dropped when this object is
            // no longer referenced.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
