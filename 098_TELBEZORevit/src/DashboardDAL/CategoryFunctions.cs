using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardData.DashboardDSTableAdapters;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// A partial class that provides Revit elements category processing functionality.
    /// </summary>
    public class CategoryFunctions
    {
        #region Category methods

        /// <summary>
        /// Default, parameterless constructor.  Not required, but validates the library is authorized for use.
        /// </summary>
        public CategoryFunctions()
            : base()
        {
            Authorization.ValidateAuthorization();
        }

        /// <summary>
        /// Gets whether or not a Category is a spatial element Category. Required since the Category 
        ///  class in the Revit API does not have a property to show this data.
        /// </summary>
        /// <param name="category">A frontend Category.</param>
        /// <returns>True if the Category is a spatial element Category.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsCategorySpatial(BuiltInCategory category)
        {
            // Only these four built-in categories count as spatial; every other value, including
            // invalid ones, returns false.
            switch (category)
            {
                case BuiltInCategory.OST_Areas:
                case BuiltInCategory.OST_Rooms:
                case BuiltInCategory.OST_MEPSpaces:
                case BuiltInCategory.OST_MEPSpaceSeparationLines:
                    return (true);
                default:
                    return (false);                    
            }
        }
         #endregion
    }
}
