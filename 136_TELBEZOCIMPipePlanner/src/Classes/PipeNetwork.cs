/*
 * Bindable pipe-network row: every set of Name or IsSelected raises PropertyChanged with that
 * property's name, even for an unchanged value, while Network and PipeNetworkId raise nothing.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.PipePlanner.Classes
{
	public partial class PipeNetwork : INotifyPropertyChanged
	{
		public string name;
		public bool isSelected;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		public string Network { get; set; }
		public long PipeNetworkId { get; set; }
		public string Name { get => name; set { name = value; OnPropertyChanged("Name"); } }
		public bool IsSelected { get => isSelected; set { isSelected = value; OnPropertyChanged("IsSelected"); } }
	}
}
