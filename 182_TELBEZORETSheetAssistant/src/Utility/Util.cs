using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.SheetAssistant.Utility
{
  /// <summary>
  /// Static helpers for formatting geometry, units, angles and element details, and for showing
  /// dialogs, all through the add-in's display name.
  /// </summary>
  class Util
  {
    public static bool IncludeCoordinateConversionInUVCoordinates = true;

    /// <summary>
    /// Return true if the absolute value of the given
    /// number is below the given tolerance.
    /// </summary>
    public static bool IsZero(double a, double e)
    {
      // Strict comparison, so a value whose magnitude equals the tolerance is not treated as zero.
      return e > Math.Abs(a);
    }

    /// <summary>
    /// Return true if the absolute value of the given
    /// number is below a tolerance of 1e-9.
    /// </summary>
    public static bool IsZero(double a)
    {
      return IsZero(a, 1e-9);
    }

    /// <summary>
    /// Return true if the absolute value of the difference
    /// between the two floating point numbers is below a
    /// tolerance of 1e-9.
    /// </summary>
    public static bool IsEqual(double a, double e)
    {
      // Uses the fixed 1e-9 tolerance; the order of the operands does not matter because only the
      // magnitude of the difference is tested.
      return IsZero(e - a);
    }

    public static int feetToMmRounded(double a)
    {
      // 304.8 mm per foot; halves round away from zero, so 0.5 mm becomes 1 and -0.5 mm becomes
      // -1. Example: 1.5 ft gives 457.2, which rounds to 457.
      return (int)Math.Round(a * 304.8, MidpointRounding.AwayFromZero);
    }

    public static double mmToFeet(int a)
    {
      // Inverse of the feet conversion without rounding, so 457 mm gives about 1.4993 ft, not the
      // 1.5 ft it may have come from.
      return a / 304.8;
    }

    public static double DegreeToRadian(int a)
    {
      return a * Math.PI / 180;
    }

    public static int RadianToDegreeRounded(double a)
    {
      // Halves round away from zero, so 0.5 degrees becomes 1 and -0.5 degrees becomes -1.
      return (int)Math.Round(a * 180 / Math.PI, MidpointRounding.AwayFromZero);
    }

    public static bool IsSubclassOf(Type a, Type e)
    {
      // Unlike Type.IsSubclassOf, this also returns true when both types are the same.
      return a.IsSubclassOf(e) || a == e;
    }

    public static string Uncapitalize(string a)
    {
      // The first character is read by index, so an empty string throws instead of being returned.
      return char.ToLowerInvariant(a[0]) + a.Substring(1);
    }

    public static string PluralSuffix(int a)
    {
      return 1 == a ? "" : "s";
    }

    public static string PluralSuffixY(int a)
    {
      // Meant for words ending in y, which keep "y" for exactly one and take "ies" for every other
      // count, including zero.
      return 1 == a
        ? "y"
        : "ies";
    }

    public static string PluralSuffix(
      int a,
      string e)
    {
      if (1 == a)
      {
        return "1 " + e;
      }

      // The last character of the noun is read here, so an empty noun throws when the count is not
      // 1.
      int i = e.Length - 1;
      char c = e[i];

      // Example: 3 with "entry" gives "3 entries", and 2 with "sheet" gives "2 sheets".
      return a.ToString() + " " 
        + ('y' == c
          ? e.Substring(0, i) + "ies"
          : e + "s");
    }

    public static string TrueOrFalse(int a)
    {
      // Only positive values count as true, so zero and negative values both give "False".
      return 0 < a
        ? "True"
        : "False";
    }

    public static string RealString(double a)
    {
      // Keeps at most two decimals and drops trailing zeros, so 2.5 gives "2.5" and 3.0 gives "3".
      // Uses the current culture's decimal separator.
      return a.ToString("0.##");
    }

    /// <summary>
    /// Return a string representation of an angle given in radians 
    /// formatted to 0.## precision.
    /// </summary>
    public static string AngleString(double a)
    {
      return RealString(a * 180 / Math.PI)
        + " degrees";
    }

    public static string PointString(UV a)
    {
      return string.Format("({0},{1})",
        RealString(a.U), 
        RealString(a.V));
    }
    
    public static string PointString(XYZ a)
    {
      return string.Format("({0},{1},{2})",
        RealString(a.X), 
        RealString(a.Y),
        RealString(a.Z));
    }
    
    public static string PointStringXY(XYZ a)
    {
      return string.Format("({0},{1})",
        RealString(a.X), 
        RealString(a.Y));
    }

    public static string CurveStringXY(Curve a)
    {
      return string.Format("({0},{1})",
        PointStringXY(a.GetEndPoint(0)), 
        PointStringXY(a.GetEndPoint(1)));
    }

    public static string CurveString(Curve a)
    {
      return string.Format("({0},{1})",
        PointString(a.GetEndPoint(0)), 
        PointString(a.GetEndPoint(1)));
    }

    public static string BoundingBoxUVString(BoundingBoxUV a)
    {
      return string.Format("({0},{1})",
        PointString(a.Min), 
        PointString(a.Max));
    }

    public static string BoundingBoxString(BoundingBoxXYZ a)
    {
      return string.Format("({0},{1})",
        PointString(a.Min), 
        PointString(a.Max));
    }

    public static string OutlineString(Outline a)
    {
      return string.Format("({0},{1})",
        PointString(a.MinimumPoint), 
        PointString(a.MaximumPoint));
    }

    /// <summary>
    /// Return a string representation of the element
    /// with category, family and type info and its id.
    /// </summary>
    public static string ElementDescription(Element a)
    {
      if (a == null)
      {
        return "<null>";
      }

      FamilyInstance inst = a as FamilyInstance;

      
      // Get element type (.NET)
      string elementType = a.GetType().Name;

      // Get category
      string categoryInfo = (a.Category == null ? string.Empty : a.Category.Name + " ");

      // Get family and type information (.NET)
      string familyInfo
        = ((inst != null) ? inst.Symbol.Family.Name + " " : string.Empty);

      // The type name is shown only when it differs from the element's own name, so the
      // description does not repeat it.
      string typeInfo = (inst == null || a.Name.Equals(inst.Symbol.Name)
          ? string.Empty : inst.Symbol.Name + " ");

      return string.Format(
        "{0} element {1}{2}{3}(ID {4}) {5}.",
        elementType,
        categoryInfo,
        familyInfo,
        typeInfo,
        a.Id.IntegerValue,
        a.Name);
    }

    /// <summary>
    /// Return a string made of the family name and the name
    /// of the given element.
    /// </summary>
    public static string Prefix(Element a)
    {
      // Assumes the element has the family name parameter; if the parameter is missing this
      // throws.
      string familyName = a.get_Parameter(BuiltInParameter.SYMBOL_FAMILY_NAME_PARAM).AsString();
      return string.Format("{0}: {1}", familyName, a.Name);
    }

    public static bool IsModifiable(Autodesk.Revit.DB.Parameter p)
    {
      StorageType t = p.StorageType;

      // Only integer and string parameters count as editable here; double and element id
      // parameters never do, even when they are writable.
      return !p.IsReadOnly && (StorageType.Integer == t
        || StorageType.String == t);
    }

    /// <summary>
    /// Collect the parameter names and their values in a dictionary.
    /// Add the values as a string with a legend identifying modifiable values.
    /// </summary>
    public static Dictionary<string, string> GetParameterInformation(
      Element elem)
    {
      IList<Autodesk.Revit.DB.Parameter> a
        = elem.GetOrderedParameters();

      Dictionary<string, string> dict
        = new Dictionary<string, string>(
          a.Count);

      foreach (Autodesk.Revit.DB.Parameter p in a)
      {
        StorageType t = p.StorageType;

        // A leading "*" marks an editable value. Double and element id values use their own
        // accessors; the remaining non-string types are read with AsInteger.
        string s = string.Format("{0}{1}",
          IsModifiable(p) ? "*" : "",
          (StorageType.String == t
            ? p.AsString()
            : StorageType.Double == t
              ? RealString(p.AsDouble())
              : StorageType.ElementId == t
                ? p.AsElementId().IntegerValue.ToString()
                : p.AsInteger().ToString()));

        // Add throws if two parameters share a definition name.
        dict.Add(p.Definition.Name, s);
      }

      return dict;
    }

    public static void ShowMessage(string s)
    {
      TaskDialog.Show(App.AddIn.Environment.ApplicationDisplayName, s);
    }

    /// <summary>
    /// Show a message box with the given instruction and content
    /// if test is true.
    /// </summary>
    public static void ErrorMsg(string msg, string logMessage, bool test = true)
    {
      if (test)
      {
        TaskDialog d = new TaskDialog(
          App.AddIn.Environment.ApplicationDisplayName);

        d.MainInstruction = msg;
        d.MainContent = logMessage;
        d.Show();
      }
    }

    /// <summary>
    /// Show a warning message box.
    /// </summary>
    public static void WarningMsg(string msg)
    {
      TaskDialog d = new TaskDialog(
        App.AddIn.Environment.ApplicationDisplayName);

      d.MainIcon = TaskDialogIcon.TaskDialogIconWarning;
      d.MainInstruction = msg;
      d.Show();
    }

    public static void Log(string msg)
    {
      string timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
    }

    /// <summary>
    /// Prompt user to select a directory.
    /// </summary>
    public static bool UserSelectDirectory(
      ref string selectedPath, bool allowNewFolder)
    {
      FolderBrowserDialog fb = new FolderBrowserDialog();
      // The passed path becomes the starting folder, and it is overwritten only when the user
      // confirms with OK.
      fb.SelectedPath = selectedPath;
      fb.ShowNewFolderButton = allowNewFolder;
      bool rc = DialogResult.OK == fb.ShowDialog();

      if (rc)
      {
        selectedPath = fb.SelectedPath;
      }
      return rc;
    }

    /// <summary>
    /// Negate the given value if coordinate conversion is enabled.
    /// </summary>
    public static int ApplyCoordinateSign(
      int a)
    {
      // The flag is a public static, so changing it affects every caller that applies the
      // coordinate sign.
      return IncludeCoordinateConversionInUVCoordinates
        ? -a
        : a;
    }

  }
}
