/*
 * View model for the filter detail dialog, holding the add-in and the filter text that
 * FilterDetailWindow shows and returns when the dialog is accepted.
 */
namespace TELBEZO.C3D.Shared.ViewModels.Windows
{
    internal class FilterDetailViewModel : CivilViewModelBase
    {
        private CivilAddIn m_civilAddIn;
        private string m_filterText;

        /// <summary>
        /// Passes a null title to the base class and stores the add-in again in CivilAddIn, which
        /// the window reads for the application name and the exception handler.
        /// </summary>
        internal FilterDetailViewModel(CivilAddIn civilAddIn, string filterText) : base(civilAddIn, null)
        {
            CivilAddIn = civilAddIn;
            FilterText = filterText;
        }

		public CivilAddIn CivilAddIn
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return m_civilAddIn; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { m_civilAddIn = value; }
        }

		public string FilterText
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return m_filterText; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
                m_filterText = value;
                RaisePropertyChanged("FilterText");
            }
        }
    }
}
