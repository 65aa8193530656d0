using System.Windows;

using Autodesk.Revit.UI;

namespace TELBEZO.Revit.WPF
{
    /// <summary>
    /// An IExternalEventHandler object to manage Revit API calls.
    /// </summary>
    public class AddInRevitCommandHandler : IExternalEventHandler
    {
        #region Class member variables

        /// <summary>
        /// Its external event is set in the constructor, so Execute can only run for a view model
        /// that was supplied.
        /// </summary>
        private RevitAddInViewModelBase m_handlerViewModel;
        private string m_handlerName;

        #endregion // Class member variables

        #region Constructor
        /// <summary>
        /// Handler class constructor
        /// </summary>
        /// <param name="name"></param>
        /// <param name="viewModel"></param>
        public AddInRevitCommandHandler(string name, RevitAddInViewModelBase viewModel)
        {
            m_handlerName = name;
            m_handlerViewModel = viewModel;

            // ExternalEvent.Create must run in a valid Revit API context, so this handler has to
            // be constructed from one, such as a command or startup.
            m_handlerViewModel.m_ExternalEvent = ExternalEvent.Create(this);
        }
        #endregion

        #region IExternalEventHandler interface member implementations

        /// <summary>
        /// Specify the operation(s) desired to be carried out within the Revit API context.
        /// Call the ProcessCommand() method of the next queued command object
        /// </summary>
        /// <param name="uiapp"></param>
        public void Execute(UIApplication uiapp)
        {
            // Ensure Revit view model is not null
            if(m_handlerViewModel == null)
            {
                // Execute runs on the Revit thread, so this message box opens over the Revit
                // window.
                MessageBox.Show("Could not retrieve Revit ViewModel for Request Handler!!", "Request Handler Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Take the command object
            m_handlerViewModel.AddInRevitCommandInfo.TakeNextCommandToProcess()?.ProcessCommand();
        }

        /// <summary>
        /// Name of this handler class as a string
        /// </summary>
        /// <returns></returns>
        public string GetName()
        {
            return m_handlerName;
        }
        #endregion
    }
}
