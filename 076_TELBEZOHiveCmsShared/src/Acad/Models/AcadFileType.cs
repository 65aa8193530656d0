/*
 * Names a file type and carries its property list, reusing RevitParameter; ToString returns the
 * name for display.
 */
using TELBEZO.Hive.Cms.Shared.Revit.Models;
using System.Collections.Generic;

namespace TELBEZO.Hive.Cms.Shared.Acad.Models {
  public class AcadFileType {

    public string Name { get; set; }
    public IList<RevitParameter> AcadProperties { get; set; }

    public AcadFileType() {
      AcadProperties = new List<RevitParameter>();
    }

    public AcadFileType(string name)
        : this() {
      // Rejects whitespace-only names as well as null.
      if (string.IsNullOrWhiteSpace(name))
        throw new System.ArgumentNullException(nameof(name));

      Name = name;
    }

    public AcadFileType(string name, IList<RevitParameter> revitParameters)
        : this(name) {
      // Replaces the empty list from the default constructor, so a null argument leaves
      // AcadProperties null.
      AcadProperties = revitParameters;
    }

    public override string ToString() {
      return Name;
    }
  }
}
