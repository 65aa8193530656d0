/*
 * Holds a message for a no-network-found user control; the constructor sets it once, and the plain
 * property raises no change notification, so later assignments are not pushed to bindings by this
 * class.
 */
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.ViewModels;

namespace TELBEZO.CIM.PipePlanner.ViewModels.UserControls
{
    class DisplayNoNetworkFoundUserControlViewModel : CivilViewModelBase
    {
        private string _displayMessage;
        /// <summary>
        /// Simple get/set over the backing field.
        /// </summary>
        public string DisplayMessage
        {
            get
            {
                return _displayMessage;
            }
            set
            {
                _displayMessage = value;
            }
        }

        #region Constructor

        public DisplayNoNetworkFoundUserControlViewModel(string message) : base(Commands.CivilAddIn, "Display NoNetwork Found", null)
        {
            DisplayMessage = message;
        }

        #endregion
    }
}
