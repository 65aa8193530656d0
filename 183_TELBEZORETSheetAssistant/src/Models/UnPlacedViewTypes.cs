/*
 * Simple holders pairing a Revit view's ElementId with its name; UnPlacedViewType also carries a
 * type and an assigned flag, while the other two classes display only their name.
 */
using Autodesk.Revit.DB;

namespace TELBEZO.RET.SheetAssistant.Models {
	public class UnPlacedViewType {
		public string Type { get; set; }
		public string Name { get; set; }
		public string DisplayName { get; set; }
		public ElementId ViewElementID { get; set; }
		public bool AlreadyAssigned { get; set; }

		/// <summary>
		/// Joins type and name, so Type "Section" with Name "A" prints "Section: A".
		/// </summary>
		public override string ToString() {
			return this.Type + ": " + this.Name;
		}

		public UnPlacedViewType() {
			this.AlreadyAssigned = false;
		}
	}

	public class ViewDropdownType {
		public string Name { get; set; }
		public ElementId ViewElementID { get; set; }

		public override string ToString() {
			return this.Name;
		}
	}

	public class ViewTemplateType {
		public string Name { get; set; }
		public ElementId ViewElementID { get; set; }

		public override string ToString() {
			return this.Name;
		}
	}
}
