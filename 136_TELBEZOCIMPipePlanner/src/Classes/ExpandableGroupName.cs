/*
 * Holds a group label whose expanded state can be bound and watched through change notifications.
 * Setting IsExpanded pushes the new state to the groups of all matching property items in the open
 * edit window. Equality and hashing use the wrapped name.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.PipePlanner.Classes
{
	public partial class ExpandableGroupName : INotifyPropertyChanged
	{
		private object name;

		private bool? isExpanded;

		public object Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return name;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (name != value)
				{
					name = value;
					OnPropertyChanged(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(766));
				}
			}
		}

		public bool? IsExpanded
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isExpanded;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Nullable comparison, so a change between null and true or false also counts as a
				// change.
				if (isExpanded != value)
				{
					isExpanded = value;
					OnPropertyChanged(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(11490));
					if (PipePlannerEditWindow.Instance != null)
					{
						foreach (PropertyItem item in PipePlannerEditWindow.Instance.ViewModel.PropertyItemList.Where(IsInThisGroup).ToList())
						{
							// When the item's group is this instance, the value already matches,
							// so the setter returns early instead of recursing.
							item.Group.IsExpanded = value;
						}
					}
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			// Compares the argument directly with the wrapped name, not with another instance's
			// name.
			return object.Equals(obj, name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			if (name == null)
			{
				return 0;
			}
			return name.GetHashCode();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			if (name == null)
			{
				return string.Empty;
			}
			return name.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExpandableGroupName()
		{
			// New groups start expanded.
			isExpanded = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsInThisGroup(PropertyItem item)
		{
			return item.Group.Name.Equals(Name);
		}
	}
}
