/*
 * Helpers for WPF UI code: running the WinForms message loop, searching the visual tree downward
 * for children of a given type, walking upward through visual or content parents to find an
 * ancestor of a type, hit-testing a point to an element, and pushing bound values back to their
 * sources across a subtree. The upward searches share GetParentObject, and TryFindFromPoint passes
 * its work on to TryFindParent.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Application = System.Windows.Forms.Application;

namespace TELBEZO.Wpf.Shared;

public static class UiHelpers
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DoEvents()
    {
        // Handles pending Windows messages on the calling thread so the UI can repaint during long
        // work.
        Application.DoEvents();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static childItem FindVisualChild<childItem>(DependencyObject obj) where childItem : DependencyObject
    {
        // Returns the first match in the depth-first, parent-before-children order below, or null
        // if there is none.
        foreach (childItem item in FindVisualChildren<childItem>(obj))
        {
            return item;
        }
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
    {
        if (depObj == null)
        {
            yield break;
        }
        for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
        {
            DependencyObject depObj2 = VisualTreeHelper.GetChild(depObj, i);
            // A matching child is returned before its own descendants, and the search keeps going
            // down through it, so nested matches are found too.
            if (depObj2 != null && depObj2 is T)
            {
                yield return (T)depObj2;
            }
            foreach (T item in FindVisualChildren<T>(depObj2))
            {
                yield return item;
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static DependencyObject GetParentObject(DependencyObject child)
    {
        if (child == null)
        {
            return null;
        }
        // Content elements have no visual parent. The content parent is tried first, then the
        // logical parent.
        if (child is ContentElement element)
        {
            DependencyObject parent = ContentOperations.GetParent(element);
            if (parent != null)
            {
                return parent;
            }
            return (element as FrameworkContentElement)?.Parent;
        }
        return VisualTreeHelper.GetParent(child);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static T TryFindFromPoint<T>(UIElement reference, Point point, bool allowParent) where T : DependencyObject
    {
        if (reference.InputHitTest(point) is not DependencyObject dependencyObject)
        {
            return null;
        }
        if (dependencyObject is T result)
        {
            return result;
        }
        if (!allowParent)
        {
            return null;
        }
        // The element that was hit is not T, so its ancestors are searched, and the search stops
        // at reference.
        return TryFindParent<T>(reference, dependencyObject);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static T TryFindParent<T>(DependencyObject scope, DependencyObject child) where T : DependencyObject
    {
        DependencyObject parentObject = GetParentObject(child);
        if (parentObject == null)
        {
            return null;
        }
        T val = parentObject as T;
        if (val != null)
        {
            return val;
        }
        // The scope check comes after the type check, so scope itself is returned when it is a T.
        // With a null scope, the walk goes all the way to the root.
        if (parentObject == scope)
        {
            return null;
        }
        return TryFindParent<T>(scope, parentObject);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static T TryFindParent<T>(DependencyObject child) where T : DependencyObject
    {
        return TryFindParent<T>(null, child);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateBindingSources(DependencyObject obj, params DependencyProperty[] properties)
    {
        foreach (DependencyProperty property in properties)
        {
            (BindingOperations.GetBindingExpression(obj, property) as BindingExpression)?.UpdateSource();
        }
        // The method recurses through every visual descendant, so a listed property bound on any
        // nested element is pushed to its source.
        int childrenCount = VisualTreeHelper.GetChildrenCount(obj);
        for (int i = 0; i < childrenCount; i++)
        {
            DependencyObject child = VisualTreeHelper.GetChild(obj, i);
            UpdateBindingSources(child, properties);
        }
    }
}
