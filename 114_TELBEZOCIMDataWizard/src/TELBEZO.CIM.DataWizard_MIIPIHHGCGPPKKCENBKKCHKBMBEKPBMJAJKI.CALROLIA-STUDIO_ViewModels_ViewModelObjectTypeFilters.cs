using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace TELBEZO.CIM.DataWizard
{
	/// <summary>
	/// Object type filters
	/// </summary>
	internal class ViewModelObjectTypeFilters : ViewModelBase
	{
		/// <summary>
		/// ViewModelObjectTypeFilters
		/// </summary>
		public ViewModelObjectTypeFilters()
		{
			// Initial lists
			PointGroups_ = new List<string>();
			// Both lists start empty, so the PointGroups and Sites properties can be read before
			// LoadCalculatedLists without a null reference.
			Sites_ = new List<string>();
		}

		/// <summary>
		/// Load calculated lists
		/// </summary>
		/// <param name="pointGroups">Point groups</param>
		/// <param name="sites">Sites</param>
		internal void LoadCalculatedLists(List<string> pointGroups, List<string> sites)
		{
			// Load the calculated lists
			PointGroups_ = pointGroups.OrderBy(s => s).ToList();
			// Sorting uses the default string comparer, so the order matches what the filter combo
			// boxes expect; an input of null throws before either list is replaced.
			Sites_ = sites.OrderBy(s => s).ToList();
			
			// Notify listeners
			NotifyPropertyChanged(null);
		}

		/// <summary>
		/// Object type filter (data repository)
		/// </summary>
		public ObjectTypeFilter ObjectTypeFilter
		{
			// Returns the shared instance, so edits through bindings change the stored filter
			// directly until ApplyChangesT copies it out.
			get { return objectTypeFilter_; }
			// Passing null to NotifyPropertyChanged signals that every property changed, so all
			// bindings refresh, not only this one.
			set
			{
				// Set
				objectTypeFilter_ = value;

				// Notify listeners
				NotifyPropertyChanged(null);
			}
		}

		/// <summary>
		/// Point groups
		/// </summary>
		public ObservableCollection<string> PointGroups
		{
			// A fresh collection is built on each read, so items added to it never reach
			// PointGroups_ and bound views only see changes after a notification.
			get { return new ObservableCollection<string>(PointGroups_); }
		}

		/// <summary>
		/// Sites
		/// </summary>
		public ObservableCollection<string> Sites
		{
			// Same as PointGroups: a new copy on each read, and changes to it are not kept.
			get { return new ObservableCollection<string>(Sites_); }
		}

		/// <summary>
		/// Copy the object filters to the given filter
		/// </summary>
		internal void ApplyChangesT(ObjectTypeFilter o)
		{
			// Apply the Exclude filters
			o.ExcludeFullDescription = objectTypeFilter_.ExcludeFullDescription;
			// Exclude, Include and Unique values are copied one by one, so a new filter property
			// on ObjectTypeFilter must be added here or it will not carry over.
			o.ExcludeHatchPatternName = objectTypeFilter_.ExcludeHatchPatternName;
			o.ExcludeLayerName = objectTypeFilter_.ExcludeLayerName;
			o.ExcludeLayerDescription = objectTypeFilter_.ExcludeLayerDescription;
			o.ExcludeName = objectTypeFilter_.ExcludeName;
			o.ExcludeStyleName = objectTypeFilter_.ExcludeStyleName;
			o.ExcludePointGroupName = objectTypeFilter_.ExcludePointGroupName;
			o.ExcludeRawDescription = objectTypeFilter_.ExcludeRawDescription;
			o.ExcludeSiteName = objectTypeFilter_.ExcludeSiteName;

			// Apply the Include filters
			o.IncludeFullDescription = objectTypeFilter_.IncludeFullDescription;
			// Include filters follow the same copy rule as the Exclude filters above.
			o.IncludeHatchPatternName = objectTypeFilter_.IncludeHatchPatternName;
			o.IncludeLayerName = objectTypeFilter_.IncludeLayerName;
			o.IncludeLayerDescription = objectTypeFilter_.IncludeLayerDescription;
			o.IncludeName = objectTypeFilter_.IncludeName;
			o.IncludeStyleName = objectTypeFilter_.IncludeStyleName;
			o.IncludePointGroupName = objectTypeFilter_.IncludePointGroupName;
			o.IncludeRawDescription = objectTypeFilter_.IncludeRawDescription;
			o.IncludeSiteName = objectTypeFilter_.IncludeSiteName;

			// Apply the Unique filters
			o.UniqueRawDescription = objectTypeFilter_.UniqueRawDescription;
			// Only five Unique fields exist; layer, point group and site have no Unique copy here.
			o.UniqueFullDescription = objectTypeFilter_.UniqueFullDescription;
			o.UniqueName = objectTypeFilter_.UniqueName;
			o.UniqueStyleName = objectTypeFilter_.UniqueStyleName;
			o.UniqueHatchPatternName = objectTypeFilter_.UniqueHatchPatternName;

			// Apply the Checkbox filters
			o.DisplayStatus = objectTypeFilter_.DisplayStatus;
		}

		#region Private Data Members
		/// <summary>
		/// Object type filter (data repository)
		/// </summary>
		private ObjectTypeFilter objectTypeFilter_;

		/// <summary>
		/// All site names (sorted like that in the filter window combo box)
		/// </summary>
		private List<string> Sites_;

		/// <summary>
		/// All point groups (sorted like that in the filter window combo box)
		/// </summary>
		private List<string> PointGroups_;
		#endregion
	}
}
