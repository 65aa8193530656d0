// Stand-in for Revit's Autodesk.Revit.UI.RibbonItemType: the kinds of ribbon items.
using System;

namespace Autodesk.Revit.UI
{
    public enum RibbonItemType
    {
        PushButton = 0,
        PulldownButton = 1,
        SplitButton = 2,
        ToggleButton = 3,
        ComboBox = 4,
        TextBox = 5,
        RadioButtonGroup = 6,
        ComboBoxMember = 7
    }
}
