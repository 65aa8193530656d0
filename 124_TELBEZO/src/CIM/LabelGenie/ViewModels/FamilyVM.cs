/*
 * Wraps one family's size mappings for editing, so that a single plan, profile or section style
 * can be shown and set for all of its sizes together. The constructor builds one SizeVM per stored
 * size and relays their Plan and Profile changes to this object. Every add, import or reorder
 * updates both the Sizes collection and the mapping's own size list, so the two stay in the same
 * order. The parent supplies the style lists, the default styles for new sizes, and the
 * collections this family removes itself from.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Helpers;
using TELBEZO.CIM.LabelGenie.Resources;
using TELBEZO.Util.Common;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
	internal class FamilyVM : ViewModelBase
	{
		#region Privates
		private readonly DomainVM _parent;
		private readonly FamilyMapping _family;
		private readonly ObservableCollection<SizeVM> _sizes;
		private readonly ICommand _add;
		private readonly ICommand _remove;
		#endregion

		#region Constructor
		public FamilyVM(FamilyMapping f, DomainVM parent)
		{
			this._parent = parent;
			this._family = f;

			// ToList-free projection: the wrappers are created in the same order as f.Sizes, which
			// keeps the two lists index-aligned from the start.
			_sizes = new ObservableCollection<SizeVM>(f.Sizes.Select(SizeToVM));
			foreach (var size in Sizes)
			{
				size.PropertyChanged += Map_PropertyChanged;
			}

			_remove = new RelayCommand(Remove_Execute);
			_add = new RelayCommand(Add_Execute);
		}

		/// <summary>
		/// Passes a size's Plan or Profile change on as a change of the family-level property of
		/// the same name. The reflective set with null only reaches the setter's notify-and-return
		/// branches, so no size is overwritten.
		/// </summary>
		private void Map_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case nameof(SizeVM.Plan):
				case nameof(SizeVM.Profile):
					RaisePropertyChanged(e.PropertyName + "");
					GetType().GetProperty(e.PropertyName).SetValue(this, null);
					break;
			}
		}
		#endregion

		#region Properties
		public FamilyMapping Mapping => _family;
		public List<string> PlanStyles => _parent.PlanStyles;
		public List<string> ProfileStyles => _parent.ProfileStyles;
		public List<string> SectionStyles => _parent.SectionStyles;
		public string Plan
		{
			// Returns the shared value only when every size agrees; mixed values, or no sizes at
			// all (Distinct count 0), give null.
			get => Sizes.Select(s => s.Plan).Distinct().Count() == 1 ? Sizes.FirstOrDefault()?.Plan : null;
			set
			{
				// An unchanged or null value writes nothing and only re-notifies, so a bound
				// control falls back to the aggregate value.
				if (value == Plan)
				{
					RaisePropertyChanged(nameof(Plan));
					return;
				}

				if (value == null)
				{
					RaisePropertyChanged(nameof(Plan));
					return;
				}

				foreach (var size in Sizes)
				{
					// The handler is detached during each write so the size's own notification
					// does not feed back into Map_PropertyChanged.
					size.PropertyChanged -= Map_PropertyChanged;
					size.Plan = value;
					size.PropertyChanged += Map_PropertyChanged;
				}
			}
		}
		public string Profile
		{
			get => Sizes.Select(s => s.Profile).Distinct().Count() == 1 ? Sizes.FirstOrDefault()?.Profile : null;
			set
			{
				if (value == Profile)
				{
					RaisePropertyChanged(nameof(Profile));
					return;
				}

				if (value == null)
				{
					RaisePropertyChanged(nameof(Profile));
					return;
				}

				foreach (var size in Sizes)
				{
					size.PropertyChanged -= Map_PropertyChanged;
					size.Profile = value;
					size.PropertyChanged += Map_PropertyChanged;
				}
			}
		}
		public string Section
		{
			get => Sizes.Select(s => s.Section).Distinct().Count() == 1 ? Sizes.FirstOrDefault()?.Section : null;
			set
			{
				if (value == Section)
				{
					RaisePropertyChanged(nameof(Section));
					return;
				}

				if (value == null)
				{
					RaisePropertyChanged(nameof(Section));
					return;
				}

				foreach (var size in Sizes)
				{
					size.PropertyChanged -= Map_PropertyChanged;
					size.Section = value;
					size.PropertyChanged += Map_PropertyChanged;
				}
			}
		}
		public string Name
		{
			get => _family.Name;
			set
			{
				_family.Name = value;
				RaisePropertyChanged(nameof(Name));
			}
		}
		public ObservableCollection<SizeVM> Sizes => _sizes;
		public ICommand AddCommand => _add;
		private void Add_Execute(object a)
		{
			// Picks the first unused Nominal_n: with Nominal_1 and Nominal_2 present, the loop
			// stops at Nominal_3.
			var newSizeCount = 0;

			string uniqueName;
			do
			{
				newSizeCount++;
				uniqueName = $"Nominal_{newSizeCount}";
			} while (_sizes.Any(f => f.Name.Equals(uniqueName)));

			var m = new SizeMapping
			{
				Name = uniqueName,
				Description = GS.NewSizeDescription,
				Style = _parent.NominalStyle,
				ProfileStyle = _parent.NominalProfileStyle
			};
			// The handler is attached to the mapping itself rather than to a SizeVM.
			m.PropertyChanged += Map_PropertyChanged;
			_sizes.Add(new SizeVM(m, this));
			_family.Sizes.Add(m);
		}
		public ICommand RemoveCommand => _remove;
		private void Remove_Execute(object a)
		{
			// Detaches this family from both parent collections, the view model list and the
			// stored mappings.
			_parent.Families.Remove(this);
			_parent.FamilyMappings.Remove(_family);
		}
		#endregion

		internal void ImportSizes(Transaction tr, PartFamily pf, Part part)
		{
			var importedSizeNames = new List<Tuple<string, string>>();
			for (int i = 0; i < pf.PartSizeCount; i++)
			{
				string name = null;
				string description = null;
				// Each size is read by swapping the given part to that size, so part is left on
				// the last size visited.
				var id = pf[i];
				if (!id.IsNull)
				{
					part.SwapPartFamilyAndSize(pf.Id, id);
					description = part.Description;
					try
					{
						name = part.PartSizeName;
					}
					catch
					{
						// When PartSizeName throws, a Structure falls back to its description as
						// the name; any other part type skips this size.
						var structure = part as Structure;
						if (structure != null)
						{
							name = structure.Description;
						}
						else
						{
							continue;
						}
					}

					importedSizeNames.Add(Tuple.Create(name, description));
					// A size counts as already present when the name matches ignoring case and the
					// description matches exactly.
					if (!Sizes.Any(s => s.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase) && s.Description.Equals(description)))
					{
						var sm = new SizeMapping(name, description, _parent.NominalStyle, _parent.NominalProfileStyle, _parent.NominalProfileViewStyle);
						var sizeVm = new SizeVM(sm, this);
						sizeVm.PropertyChanged += Map_PropertyChanged;
						Sizes.Add(sizeVm);
						_family.Sizes.Add(sm);
					}
				}
			}

			// Moves each imported size to its import position in ascending order, snapshotted with
			// ToList because the loop edits Sizes. Imports [A,B,C] over [X,C,A,B] become
			// [A,B,C,X]. This lookup compares names with exact case.
			foreach (var s1 in Sizes.Select(s => new { Size = s, Index = importedSizeNames.IndexOf(Tuple.Create(s.Name, s.Description)) }).Where(f => f.Index >= 0).OrderBy(f => f.Index).ToList())
			{
				Sizes.Remove(s1.Size);
				Sizes.Insert(s1.Index, s1.Size);
				_family.Sizes.Remove(s1.Size.Mapping);
				_family.Sizes.Insert(s1.Index, s1.Size.Mapping);
			}
		}
		private SizeVM SizeToVM(SizeMapping s) => new SizeVM(s, this);
	}
}
