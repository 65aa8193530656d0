/*
 * Lists the document's imported CAD types whose names match the filter name and, depending on
 * Usage, whether any import instance in the document uses them. Each placed import instance
 * contributes its type id to a lookup list, and linked CAD types are dropped before name matching.
 * Every match becomes an ElementInfo of kind "Import" that uses the type name as both label and
 * name.
 */
using Autodesk.Revit.DB;
using TELBEZO.Revit.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
namespace TELBEZO.RET.ProjectProcessor
{
  [Serializable]
  public class ImportFilter : RevitElementFilter
  {
    #region Fields

    private string _usage;

    #endregion Fields

    #region Constructors

    public ImportFilter()
    {
      _usage = "All";
    }

    #endregion Constructors

    #region Properties

    public string Usage
    {
      get
      {
        return _usage;
      }
      set
      {
        // A null assignment is ignored, so Usage keeps its previous value and starts as "All".
        if (value != null)
        {
          _usage = value;
        }
      }
    }

    #endregion Properties

    #region Methods

    internal override List<ElementInfo> GetElements(Document document)
    {
      List<ElementInfo> result = new List<ElementInfo>();
      // Holds the type id of every placed import instance; a type appears once per instance, and
      // Contains only needs one hit.
      List<ElementId> importsInUseIds = (from e in document.GetElementsByAnyOfClasses(new Type[] { typeof(ImportInstance) })
                                         select e.GetTypeId()).ToList();
      // Types that reference an external file are links rather than imports, so they are skipped.
      IEnumerable<Element> allImportTypesImports = document.GetElementsByAnyOfClasses(new Type[] { typeof(CADLinkType) })
                                               .Where(clt => !clt.IsExternalFileReference());
      foreach (CADLinkType t in allImportTypesImports)
      {
        string importName = GetImportName(t);
        if (StringOperators.NamesMatch(importName, Name, false))
        {
          // Any Usage other than "All" or "Used" acts as unused: with "Unused", a type with no
          // instance gives false == false, so it is added.
          if (Usage == "All" || Usage == "Used" == importsInUseIds.Contains(t.Id))
          { // ternary equivalent to usage == "All" || usage == "Used" && imported || usage != "Used" && !imported
            result.Add(new ElementInfo(t.Id, "Import", importName, importName, "", false));
          }
        }
      }
      return result;
    }

    private static string GetImportName(CADLinkType linkType)
    {
      return linkType.Name;
    }

    #endregion Methods
  }
}
