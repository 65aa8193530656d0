using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Visual-tree helpers of the windows (written from their callers): letting the window update during a long step,
    /// the first visual child of a type below an element, all of them, and the element of a type at a point.
    /// </summary>
    internal static class UIHelpers
    {
        internal static void DoEvents() => TELBEZO.Util.WPF.UIHelpers.DoEvents();

        /// <summary>The first visual child of the type below the element, depth first; null when none.</summary>
        internal static T LookForChild<T>(DependencyObject parent) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                T found = child as T ?? LookForChild<T>(child);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Every visual child of the type below the element (not below one found).</summary>
        internal static IEnumerable<T> LookForChildren<T>(DependencyObject parent) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T found) yield return found;
                else foreach (T nested in LookForChildren<T>(child)) yield return nested;
            }
        }

        /// <summary>The element of the type at the point (or, when asked, the nearest such ancestor of what is hit).</summary>
        internal static T TryFindFromPoint<T>(UIElement reference, Point point, bool searchAncestors) where T : DependencyObject
        {
            DependencyObject hit = reference.InputHitTest(point) as DependencyObject;
            while (hit != null && !(hit is T) && searchAncestors)
                hit = hit is Visual ? VisualTreeHelper.GetParent(hit) : LogicalTreeHelper.GetParent(hit);
            return hit as T;
        }
    }
}
