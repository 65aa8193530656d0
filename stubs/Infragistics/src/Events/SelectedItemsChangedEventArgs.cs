// Replacement for Infragistics.Windows.DataPresenter.Events.SelectedItemsChangedEventArgs: the selection of a grid changed.
using System;

namespace Infragistics.Windows.DataPresenter.Events
{
    public class SelectedItemsChangedEventArgs : EventArgs
    {
    }
}
