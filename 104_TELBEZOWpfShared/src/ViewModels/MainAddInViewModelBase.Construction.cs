using System.Windows.Forms;
using TELBEZO.Wpf.Shared.Commands;

namespace TELBEZO.Wpf.Shared.ViewModels
{
    public abstract partial class MainAddInViewModelBase
    {
        /// <summary>
        /// Binds the about, help, support, bug, feature and video commands to their handlers.
        /// </summary>
        protected MainAddInViewModelBase(AddIn addIn, string title = null, IWin32Window windowHandle = null)
            : base(addIn, title, windowHandle)
        {
            _aboutCommand = new AddInRelayCommand(d => ExecuteAbout(d), null, this, "showing the about box");
            _contactSupportCommand = new AddInRelayCommand(ExecuteContactSupport, null, this, "contacting support");
            _helpCommand = new AddInRelayCommand(d => Help(d), null, this, "opening the help");
            _reportBugCommand = new AddInRelayCommand(ExecuteReportBug, null, this, "reporting a bug");
            _requestFeatureCommand = new AddInRelayCommand(ExecuteRequestFeature, null, this, "requesting a feature");
            _showVideosCommand = new AddInRelayCommand(d => ExecuteShowVideos(d), null, this, "showing the videos");
        }
    }
}
