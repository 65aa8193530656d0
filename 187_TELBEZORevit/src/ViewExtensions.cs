/*
 * Builds a view's type label from its ViewType display string, adding the view type's name or, for
 * area plans without a type element, the area scheme name.
 */
using Autodesk.Revit.DB;
using System;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit
{
    public static class ViewExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetViewTypeDisplayString(this View view)
        {
            string viewtypedisplaystring = view.ViewType.GetDisplayString();
            if (view.Document.GetElement(view.GetTypeId()) is ElementType viewtype)
            {
                // A type name equal to the label, or to the label plus " View", ignoring case,
                // adds nothing; a Floor Plan typed "Level Plans" becomes "Floor Plan (View Type:
                // Level Plans)".
                if (!string.Equals(viewtypedisplaystring, viewtype.Name, StringComparison.CurrentCultureIgnoreCase) && 
                    !string.Equals(viewtypedisplaystring + " View", viewtype.Name, StringComparison.CurrentCultureIgnoreCase))
                {
                    viewtypedisplaystring = viewtypedisplaystring + " (View Type: " + viewtype.Name + ")";
                }
            }
            // handle internal area plans
            else if (view.ViewType == ViewType.AreaPlan)
            {
                // Reached only when no ElementType is found for the view.
                viewtypedisplaystring = viewtypedisplaystring + " (View Type: " + ((ViewPlan)view).AreaScheme.Name + ")";
            }

            return viewtypedisplaystring;
        }
    }
}
