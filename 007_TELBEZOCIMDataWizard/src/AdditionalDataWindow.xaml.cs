/*
 * Lets the user pick which additional properties of an object group to keep, then writes the
 * choice back into that group's AdditionalData settings. The constructor sorts the group's
 * properties by display name and places each one as a checkbox item in one of four list boxes,
 * chosen by its data type, pre-checked when the name is already saved for that type. OK rebuilds
 * each saved name list from the checked items. Cancel writes nothing. Toolbar buttons check or
 * uncheck every item in one list box.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Views.UserControls;
using AddIn = TELBEZO.Wpf.Shared.AddIn;
using CheckBox = System.Windows.Controls.CheckBox;


#endregion

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Interaction logic for AdditionalDataWindow.xaml
    /// </summary>
    public partial class AdditionalDataWindow : Window
    {
        #region Fields

        /// <summary>
        /// Same object as the group's AdditionalData, held by reference, so assignments made on OK
        /// change the caller's group directly.
        /// </summary>
        private readonly ObjectAdditionalData _AdditionalDataSettings;
        
        #endregion Fields 

        public AdditionalDataWindow(DBObjectInfoGroup objectInfoGroup)
        {
            InitializeComponent();

            _AdditionalDataSettings = objectInfoGroup.AdditionalData;

            // Sorting here fixes the order of items in each list box, and so the order of names
            // saved on OK.
            foreach (var ap in objectInfoGroup.AdditionalProperties.OrderBy(ap => ap.PropertyDisplayName))
            {
                var keepColumn = false;
                ListBox lb = null;

                // Any type outside these four cases leaves lb null, so that property gets no
                // checkbox.
                switch (ap.Type)
                {
                    case PropertyDataType.AttributeReference:
                        // Matching ignores case, so a saved name "Layer" pre-checks a property
                        // displayed as "LAYER".
                        keepColumn = _AdditionalDataSettings.Attributes.Contains(ap.PropertyDisplayName, StringComparer.InvariantCultureIgnoreCase);
                        lb = lstAttributes;
                        break;

                    case PropertyDataType.ObjectDataProperty:
                        keepColumn = _AdditionalDataSettings.ObjectData.Contains(ap.PropertyDisplayName, StringComparer.InvariantCultureIgnoreCase);
                        lb = lstObjectData;
                        break;

                    case PropertyDataType.PropertySetProperty:
                        keepColumn = _AdditionalDataSettings.PropertySets.Contains(ap.PropertyDisplayName, StringComparer.InvariantCultureIgnoreCase);
                        lb = lstPropertySet;
                        break;

                    case PropertyDataType.UserDefinedProperty:
                        keepColumn = _AdditionalDataSettings.UserDefinedProperties.Contains(ap.PropertyDisplayName, StringComparer.InvariantCultureIgnoreCase);
                        lb = lstUDP;
                        break;
                }

                // Null-conditional add skips properties whose type matched no case.
                lb?.Items.Add(new CheckedListItem<string>(ap.PropertyDisplayName, keepColumn));
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Each list is replaced whole, so unchecked names are dropped. If a later call
                // throws, lists assigned before it stay replaced and the window stays open.
                _AdditionalDataSettings.Attributes = GetPropertyNames(lstAttributes);
                _AdditionalDataSettings.UserDefinedProperties = GetPropertyNames(lstUDP);
                _AdditionalDataSettings.PropertySets = GetPropertyNames(lstPropertySet);
                _AdditionalDataSettings.ObjectData = GetPropertyNames(lstObjectData);
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.CivilAddIn).ExceptionHandler.Show(ex, "applying settings", null);
            }
        }

        /// <summary>
        /// Returns the checked item names in list box order. Every item must be a
        /// CheckedListItem&lt;string&gt;, or the cast in the loop throws.
        /// </summary>
        private List<string> GetPropertyNames(ListBox listBox)
        {
            var result = new List<string>();

            foreach (CheckedListItem<string> item in listBox.Items)
            {
                if (item.IsChecked)
                    result.Add(item.Item);
            }

            return result;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Nothing is written to the settings, so they keep the values they had when the
                // window opened.
                DialogResult = false;
                Close();
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.CivilAddIn).ExceptionHandler.Show(ex, "canceling", null);
            }
        }

        /// <summary>
        /// Shared handler for the eight check-all and check-none toolbar buttons. The flag is true
        /// only for the four check-all buttons, so any check-none button clears its list.
        /// </summary>
        private void CheckUncheckAllFilters(object sender, RoutedEventArgs e)
        {
            try
            {
                var clickedButton = (ToolStripButton)sender;

                var check = clickedButton == tsbCheckAllAttributes ||
                            clickedButton == tsbCheckAllObjectData ||
                            clickedButton == tsbCheckAllPropertySet ||
                            clickedButton == tsbCheckAllUDP;

                ListBox targetListbox = null;

                // Each button pair maps to one list box. A sender matching no button leaves the
                // target null, and nothing changes.
                if (clickedButton == tsbCheckAllAttributes || clickedButton == tsbCheckNoneAttributes)
                    targetListbox = lstAttributes;
                else if (clickedButton == tsbCheckAllObjectData || clickedButton == tsbCheckNoneObjectData)
                    targetListbox = lstObjectData;
                else if (clickedButton == tsbCheckAllPropertySet || clickedButton == tsbCheckNonePropertySet)
                    targetListbox = lstPropertySet;
                else if (clickedButton == tsbCheckAllUDP || clickedButton == tsbCheckNoneUDP)
                    targetListbox = lstUDP;

                // Sets IsChecked on the item objects themselves rather than rebuilding the list,
                // so the same items are read later by GetPropertyNames.
                if (targetListbox != null)
                {
                    foreach (var item in targetListbox.Items)
                    {
                        ((CheckedListItem<string>)item).IsChecked = check;
                    }
                }
            }
            catch
            {
                // ignored
            }
        }
    }
}
