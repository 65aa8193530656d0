/*
 * View model for one part domain: it exposes style-name lists and label style names, and keeps
 * Families and FamilyMappings as parallel collections in which each FamilyVM wraps the mapping at
 * the same position. AddFamilies opens each part family id inside the caller's transaction,
 * creates a mapping and view model for any name not yet listed, and passes the family and part to
 * that view model. It then moves the imported families to the front in import order. Add appends a
 * family under the first free generated name.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.ViewModels.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Input;

namespace TELBEZO.CIM.LabelGenie.ViewModels
{
	[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Dana's Commands")]
	[SuppressMessage("Style", "IDE0050:Convert to tuple", Justification = "Compiler not helpful")]
	internal class DomainVM : CivilViewModelBase
	{
		private readonly string _name;
		private readonly List<string> _planStyles;
		private readonly string _generatePlanLabelStyleName;
		private readonly List<string> _profileStyles;
		private readonly string _profileLabelStyleName;
		private readonly List<string> _sectionStyles;
		private readonly string _sectionLabelStyleName;
		private readonly IList<FamilyMapping> _familyMappings;
		private readonly ObservableCollection<FamilyVM> _families;
		private readonly ICommand _addCommand;

		public string Name => this._name;
		public List<string> PlanStyles => this._planStyles;
		public string GeneratePlanLabelStyleName => this._generatePlanLabelStyleName;
		public List<string> ProfileStyles => this._profileStyles;
		public string ProfileLabelStyleName => this._profileLabelStyleName;
		public List<string> SectionStyles => this._sectionStyles;
		public string SectionLabelStyleName => this._sectionLabelStyleName;
		public IList<FamilyMapping> FamilyMappings => this._familyMappings;
		public ObservableCollection<FamilyVM> Families => this._families;
		public ICommand AddCommand => this._addCommand;

		internal void AddFamilies(Transaction transaction, ObjectIdCollection objectIds, Part part)
		{
			// With no part there is nothing to attach, so no family is read or added.
			if (part == null) return;
			List<string> importedFamilyNames = new List<string>();
			foreach (ObjectId objectId in objectIds)
			{
				using (PartFamily family = transaction.GetObject<PartFamily>(objectId, OpenMode.ForRead))
				{
					importedFamilyNames.Add(family.Name);
					// The name match ignores case, so an existing family is reused rather than
					// duplicated.
					FamilyVM familyVM = this.Families.FirstOrDefault(f => f.Name.Equals(family.Name, StringComparison.InvariantCultureIgnoreCase));
					if (familyVM is null)
					{
						FamilyMapping mapping = new FamilyMapping() { Name = family.Name };
						familyVM = new FamilyVM(mapping, this);
						this.FamilyMappings.Add(mapping);
						this.Families.Add(familyVM);
					}
					familyVM.AddFamilies(transaction, family, part);
				}
			}
			// ToList takes a snapshot before both lists are changed. Ascending index order lets
			// each insert land in place: with Families [A, B, C] and import order [C, A], C moves
			// to 0 giving [C, A, B], then A goes to 1.
			foreach (var family in this.Families.Select(f => new { Family = f, Index = importedFamilyNames.IndexOf(f.Name) }).Where(f => f.Index >= 0).OrderBy(f => f.Index).ToList())
			{
				this.Families.Remove(family.Family);
				this.Families.Insert(family.Index, family.Family);
				this.FamilyMappings.Remove(family.Family.Family);
				this.FamilyMappings.Insert(family.Index, family.Family.Family);
			}
		}

		private void Add(object obj)
		{
			string name;
			// Counting starts at 1, so with Family 1 and Family 2 present the loop settles on
			// Family 3. The comparison is case-sensitive.
			int index = 0;
			do
			{
				index++;
				name = $"Family {index}";
			} while (this.Families.Any(f => f.Name.Equals(name)));
			FamilyMapping fm = new FamilyMapping();
			fm.Name = name;
			this.Families.Add(new FamilyVM(fm, this));
			this.FamilyMappings.Add(fm);
		}

		private FamilyVM AddFamily(FamilyMapping f)
		{
			return new FamilyVM(f, this);
		}
	}
}
