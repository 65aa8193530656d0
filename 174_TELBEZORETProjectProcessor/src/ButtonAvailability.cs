/*
 * Reports the command as available in every context, whatever the application state or selected
 * categories.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
namespace TELBEZO.RET.ProjectProcessor
{
  internal class ButtonAvailability : IExternalCommandAvailability
  {
    #region Methods

    public bool IsCommandAvailable(UIApplication a, CategorySet c)
    {
      return true;
    }

    #endregion Methods
  }
}
