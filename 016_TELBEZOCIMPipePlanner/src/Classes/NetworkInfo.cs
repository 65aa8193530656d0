/*
 * Describes a network by id, name and selection state, and raises PropertyChanged when Name or
 * IsSelected is set so bound views can refresh.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.PipePlanner.Classes
{
	public class NetworkInfo : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Setting NetworkId raises no change notification.
		/// </summary>
		public long NetworkId { get; set; }
		private string _Name;
		public string Name
		{
			get { return _Name; }
			// Notifies on every assignment, even when the value is unchanged.
			set
			{
				_Name = value;
				OnPropertyChanged(nameof(Name));
			}
		}
		private bool _IsSelected;
		public bool IsSelected
		{
			get { return _IsSelected; }
			set
			{
				_IsSelected = value;
				OnPropertyChanged(nameof(IsSelected));
			}
		}
	}
}
