/*
 * Base view model for main add-in windows that holds the Civil add-in and its CivilEnvironment and
 * raises property-change notifications for both. Setting AddIn also copies the add-in's
 * CivilEnvironment, so the two properties stay in step whenever a derived class replaces the
 * add-in.
 */
using System;

using System.Windows.Forms;

namespace TELBEZO.C3D.Shared.ViewModels
{
    public abstract class CivilMainViewModelBase : Wpf.Shared.ViewModels.MainAddInViewModelBase, ICivilViewModelBase
    {
        private CivilAddIn m_addIn;
        private CivilEnvironment m_civilEnvironment;

        public CivilAddIn AddIn
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => m_addIn;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected set
            {
                m_addIn = value;
                RaisePropertyChanged(nameof(AddIn));
                // Reads from the new value, so assigning null throws a NullReferenceException
                // after the AddIn notification has already been raised.
                this.CivilEnvironment = m_addIn.CivilEnvironment;
            }
        }

        public CivilEnvironment CivilEnvironment
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_civilEnvironment; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			protected set
            {
                m_civilEnvironment = value;
                RaisePropertyChanged("CivilEnvironment");
            }
        }


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected CivilMainViewModelBase(CivilAddIn addIn, IWin32Window windowHandle = null) : base(addIn, windowHandle: windowHandle)
        {
            // Null is rejected before the setter runs, because the setter dereferences the add-in.
            AddIn = addIn ?? throw new ArgumentNullException(nameof(addIn));
            this.CivilEnvironment = addIn.CivilEnvironment;
        }
    }
}
