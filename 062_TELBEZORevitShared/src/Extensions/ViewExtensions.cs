/*
 * Builds a label for a view from its view type display text, adding in brackets either the view
 * family type name or, for area plans without a type, the area scheme name.
 */
using System;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;

namespace TELBEZO.Revit.Shared.Extensions;

public static class ViewExtensions
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static string GetViewTypeDisplayString(this View view)
    {
        string viewType = view.ViewType.GetDisplayString();

        if (view.Document.GetElement(view.GetTypeId()) is ElementType viewTemplate)
        {
            // The type name is added only when it differs, ignoring case, from the type text and
            // from that text plus "View"; e.g. Floor Plan with type name Floor Plan stays as is,
            // while type name Working Plan gives Floor Plan [Working Plan].
            if (!string.Equals(viewType, viewTemplate.Name, StringComparison.CurrentCultureIgnoreCase) &&
                !string.Equals(viewType + "View", viewTemplate.Name, StringComparison.CurrentCultureIgnoreCase))
            {
                viewType = viewType + " [" + viewTemplate.Name + "]";
            }
        }
        else if (view.ViewType == ViewType.AreaPlan)
        {
            viewType = viewType + " [" + ((ViewPlan)view).AreaScheme.Name + "]";
        }

        return viewType;
    }
}
