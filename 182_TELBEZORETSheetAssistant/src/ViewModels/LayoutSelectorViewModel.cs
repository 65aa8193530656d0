/*
 * Holds a text file path and file name, each stored only when the new value differs from the
 * current one.
 */
namespace TELBEZO.RET.SheetAssistant.ViewModels
{
	internal class LayoutSelectorViewModel : TELBEZO.Revit.Shared.ViewModels.RevitViewModelBase
	{
		private string _txtFilePath;
		public string TxtFilePath
		{
			get { return _txtFilePath; }
			set
			{
				if (_txtFilePath != value)
				{
					_txtFilePath = value;
				}
			}
		}

		private string _txtFileName;
		public string TxtFileName
		{
			get { return _txtFileName; }
			set
			{
				if (_txtFileName != value)
				{
					_txtFileName = value;
					// Only this property notifies bindings when it changes.
					base.RaisePropertyChanged(nameof(TxtFileName));
				}
			}
		}
	}
}
