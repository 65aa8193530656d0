/*
 * Extension methods for a UIControlledApplication at add-in startup: one reads its UIApplication
 * through reflection, the other adds a tab, a panel and a large push button for the add-in
 * described by an AddInEnvironment. The button's command class, image resource and availability
 * class are all derived from the environment's namespace and name.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using Autodesk.Revit.UI;
using TELBEZO.Client.Shared.Utils;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.Revit.Shared.Extensions;

public static class UiControlledApplicationExtensions
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static UIApplication GetUiApplication(this UIControlledApplication uiControlledApplication)
    {
        if (uiControlledApplication == null)
        {
            return null;
        }

        try
        {
            Type uiControlledApplicationType = uiControlledApplication.GetType();

            BindingFlags propertyFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetProperty;
            uiControlledApplicationType.GetMembers(propertyFlags);

            const string fieldName = "m_uiapplication";
            const BindingFlags fieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetField;

            // Reads the non-public instance field named above via InvokeMember; any reflection
            // failure, such as the field being absent, lands in the catch and gives null.
            object result = uiControlledApplicationType.InvokeMember(fieldName, fieldFlags, null, uiControlledApplication, null);

            if (result != null)
            {
                return (UIApplication)result;
            }
        }
        catch
        {
            return null;
        }

        return null;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static PushButton CreateRibbonButton(this UIControlledApplication uiControlledApplication, AddInEnvironment addInEnvironment, string ribbonTabName = "TELBEZO Beta", string imageResourceLocation = ".Resources.Images.TELBEZO_Logo_32x32.png")
    {
        if (addInEnvironment == null)
        {
            throw new ArgumentNullException(nameof(addInEnvironment));
        }

        // Blank or whitespace arguments fall back to the same values as the parameter defaults, so
        // passing an empty string behaves like omitting the argument.
        if (string.IsNullOrWhiteSpace(ribbonTabName))
        {
            ribbonTabName = "TELBEZO Beta";
        }

        if (string.IsNullOrWhiteSpace(imageResourceLocation))
        {
            imageResourceLocation = ".Resources.Images.TELBEZO_Logo_32x32.png";
        }

        try
        {
            // Any exception here, such as one for a tab that already exists, is ignored so the
            // panel below can still be added to the tab.
            uiControlledApplication.CreateRibbonTab(ribbonTabName);
        }
        catch
        {
            // ignored
        }

        // The panel is titled with the display name; a failure here propagates to the caller.
        var telbezoPanel = uiControlledApplication.CreateRibbonPanel(ribbonTabName, addInEnvironment.ApplicationDisplayName);
        string assemblyLocation = addInEnvironment.ExecutingAssembly.Location;

        // The command class name is built as namespace + ".Revit." + name, e.g. namespace N and
        // name T give N.Revit.T, loaded from the executing assembly's file.
        if (telbezoPanel.AddItem(new PushButtonData(
                addInEnvironment.ApplicationDisplayName,
                addInEnvironment.ApplicationDisplayName,
                assemblyLocation,
                $"{addInEnvironment.ApplicationNameSpace}.Revit.{addInEnvironment.ApplicationName}")) is PushButton assemblyButton)
        {
            assemblyButton.ToolTip = addInEnvironment.ApplicationDisplayName;
            // The resource name puts the namespace in front of the location, e.g. N plus the
            // default gives N.Resources.Images.TELBEZO_Logo_32x32.png.
            assemblyButton.LargeImage = ImageUtils.GetEmbeddedResourceImage(addInEnvironment.ExecutingAssembly, $"{addInEnvironment.ApplicationNameSpace}{imageResourceLocation}");
            assemblyButton.AvailabilityClassName = addInEnvironment.ApplicationNameSpace + ".Revit.FilterHelpers.ItemAlwaysAvailable";

            return assemblyButton;
        }

        // Reached when AddItem returns something other than a PushButton.
        return null;
    }
}
