/*
 * Lists the document's project parameters whose names match the filter name and whose bound
 * categories include the filter Category, or all of them when Category is "All". Both tests run
 * inside one Where, and each surviving parameter becomes an ElementInfo of kind "Parameter". Its
 * label shows the first bound category, plus a count of any other bound categories.
 */
using Autodesk.Revit.DB;
using TELBEZO.Revit.ProjectUtils;
using System;
using System.Collections.Generic;
using System.Linq;
namespace TELBEZO.RET.ProjectProcessor
{
  [Serializable]
  public class ParameterFilter : RevitElementFilter
  {
    #region Fields

    private string _category;

    #endregion Fields

    #region Constructors

    public ParameterFilter()
    {
      // Null assignments to Category are ignored, so this default holds until a non-null value is
      // set.
      _category = "All"; // this indicates all categories
    }

    #endregion Constructors

    #region Properties

    public string Category
    {
      get
      {
        return _category;
      }
      set
      {
        if (value != null)
        {
          _category = value;
        }
      }
    }

    #endregion Properties

    #region Methods

    internal override List<ElementInfo> GetElements(Document document)
    {
      List<TELBEZO.Revit.ProjectUtils.ProjectParameter> projectParameters = new ProjectParameterFunctions(Common.GetApplication(), document).GetProjectParameters();
      bool matchCategory(TELBEZO.Revit.ProjectUtils.ProjectParameter a)
      {
        // Starts true for "All"; otherwise a parameter passes only if one bound category name
        // equals Category ignoring case, so a parameter with no categories matches only "All".
        bool rv = Category == "All";
        foreach (Category cat in a.CategorySet)
        {
          rv = rv || string.Equals(cat.Name, Category, StringComparison.InvariantCultureIgnoreCase);
        }
        return rv;
      }
      ElementInfo converter(TELBEZO.Revit.ProjectUtils.ProjectParameter a)
      {
        // Falls back to the filter's Category text when the parameter has no bound categories.
        string category = Category;
        int num = 0;
        foreach (Category cat in a.CategorySet)
        {
          if (num == 0)
          {
            category = cat.Name;
          }

          num++;
        }
        // For example, categories Walls, Doors and Floors give num 3 and the label "Walls (+ 2
        // others)"; a single category gives just its name.
        if (num > 1)
        {
          category = string.Format("{0} (+ {1} others)", category, num - 1);
        }

        return new ElementInfo(a.Definition.Id, "Parameter", category, a.Definition.Name, "", false);
      }
      IEnumerable<TELBEZO.Revit.ProjectUtils.ProjectParameter> projParms = projectParameters.Where(a => matchCategory(a) && StringOperators.NamesMatch(a.Name, Name, false));
      return projParms.Select(a => converter(a)).ToList();
    }

    #endregion Methods
  }
}
