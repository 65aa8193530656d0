/*
 * Wraps one SizeMapping for editing, writing each property straight into the model and raising the
 * change under the view-model's own property name. The style option lists come from the parent
 * FamilyVM, so every size in a family offers the same choices. The remove command detaches both
 * this wrapper and its model from the parent's two collections.
 */
using TELBEZO.SELTEVIA.LabelGenie.Classes.Settings;
using System.Collections.Generic;
using System.Windows.Input;

namespace TELBEZO.SELTEVIA.LabelGenie.ViewModels
{
	class SizeVM : ViewModelBase
	{
		private readonly FamilyVM parentFamilyVM;

		/// <summary>
		/// The parent's Model.Sizes holds this same instance, so edits made here go straight into
		/// it.
		/// </summary>
		private readonly SizeMapping sizeMapping;

		private readonly ICommand removeCommand;

		public FamilyVM Parent
		{
			get { return parentFamilyVM; }
		}

		public SizeMapping Model
		{
			get { return sizeMapping; }
		}

		public SizeVM(SizeMapping sizeMapping, FamilyVM parentFamilyVM)
		{
			this.sizeMapping = sizeMapping;
			this.parentFamilyVM = parentFamilyVM;
			removeCommand = new RelayCommand(Remove);
		}

		/// <summary>
		/// Read from the parent on every access, so these lists follow any change to the parent's
		/// lists.
		/// </summary>
		public List<string> PlanStyles => Parent.PlanStyles;

		public List<string> ProfileStyles => Parent.ProfileStyles;

		public List<string> SectionStyles => Parent.SectionStyles;

		public string Name
		{
			get { return Model.Name; }
			set { Model.Name = value; RaisePropertyChanged("Name"); }
		}

		public string Description
		{
			get { return Model.Description; }
			set { Model.Description = value; RaisePropertyChanged("Description"); }
		}

		public string Profile
		{
			get { return Model.ProfileStyle; }
			set { Model.ProfileStyle = value; RaisePropertyChanged("Profile"); }
		}

		public string Section
		{
			get { return Model.SectionStyle; }
			set { Model.SectionStyle = value; RaisePropertyChanged("Section"); }
		}

		/// <summary>
		/// Maps to Model.Style, but raises its change under "Plan".
		/// </summary>
		public string Plan
		{
			get { return Model.Style; }
			set { Model.Style = value; RaisePropertyChanged("Plan"); }
		}

		public ICommand RemoveCommand
		{
			get { return removeCommand; }
		}

		/// <summary>
		/// The view list and the model list are both updated, so they stay in step; the command
		/// parameter is ignored.
		/// </summary>
		private void Remove(object param)
		{
			parentFamilyVM.Sizes.Remove(this);
			parentFamilyVM.Model.Sizes.Remove(Model);
		}
	}
}
