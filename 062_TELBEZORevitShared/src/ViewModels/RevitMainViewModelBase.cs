/*
 * Base view model for a main add-in window that exposes the RevitAddIn, its RevitEnvironment and
 * the add-in's external event handler to bindings. Setting AddIn raises its change notification
 * and then copies the add-in's environment, which raises a second notification.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TELBEZO.Revit.Shared.Handlers;
using TELBEZO.Wpf.Shared.ViewModels;

namespace TELBEZO.Revit.Shared.ViewModels;

public abstract class RevitMainViewModelBase : MainAddInViewModelBase, IRevitViewModelBase
{
    private RevitAddIn _addIn;
    private RevitEnvironment _revitEnvironment;

    public RevitAddIn AddIn
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => _addIn;
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected set
        {
            _addIn = value;
            RaisePropertyChanged(nameof(AddIn));
            // This keeps RevitEnvironment in step with whichever add-in is assigned. A null value
            // throws here after the field has already changed.
            RevitEnvironment = _addIn.RevitEnvironment;
        }
    }

    public RevitEnvironment RevitEnvironment
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => _revitEnvironment;
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected set
        {
            _revitEnvironment = value;
            RaisePropertyChanged(nameof(RevitEnvironment));
        }
    }

    public RevitExternalEventHandler RevitExternalEventHandler
    {
        // This is read through AddIn on each access, so it reflects the add-in's handler, not a
        // stored copy.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => AddIn.RevitExternalEventHandler;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected RevitMainViewModelBase(
        RevitAddIn addIn,
        IWin32Window windowHandle = null)
        : base(
            addIn,
            windowHandle: windowHandle)
    {
        // The null check runs only after the base constructor has already received the argument.
        AddIn = addIn ?? throw new ArgumentNullException(nameof(addIn));
        RevitEnvironment = AddIn.RevitEnvironment;
    }
}
