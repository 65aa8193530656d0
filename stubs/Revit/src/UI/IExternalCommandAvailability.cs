// Stand-in for Revit's Autodesk.Revit.UI.IExternalCommandAvailability: decides whether a command's button is enabled.
using System;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public interface IExternalCommandAvailability
    {
        bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories);
    }
}
