/*
 * Builds a dialog of four checkbox lists (attributes, object data, property sets, user-defined
 * properties) from a group's properties and writes the user's choices back into the group's
 * additional data. The constructor sorts the properties by description and places each one in the
 * list for its data type, pre-checking the names already stored. OK replaces each of the four
 * stored name lists with the checked items of its list box. The check-all and check-none buttons
 * share one handler, which works out the target list box and the new check state from the sender.
 */
using TELBEZO.Wpf.Shared;
using TELBEZO.Wpf.Shared.Views.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace TELBEZO.CIM.DataWizard
{
    public partial class AdditionalDataWindow : Window
    {
        /// <summary>
        /// Taken from the group in the constructor; BtnOK_Click writes the new selections into this
        /// same object, so the caller sees them through objectInfoGroup.AdditionalData.
        /// </summary>
        private readonly ObjectAdditionalData _objectAdditionalData;

        public AdditionalDataWindow(DBObjectInfoGroup objectInfoGroup)
        {
            InitializeComponent();
            _objectAdditionalData = objectInfoGroup.AdditionalData;
            // Sorting by description sets the order of items in every list box, and so the order
            // of the names saved on OK.
            foreach (PropertyData propertyData in objectInfoGroup.GetProperties().OrderBy(ap => ap.GetDescription()))
            {
                bool isChecked = false;
                ListBox listBox = null;
                switch (propertyData.DataType)
                {
                    case PropertyDataType.AttributeReference:
                        // Names are matched ignoring case, so a stored "width" checks a property
                        // described as "Width".
                        isChecked = _objectAdditionalData.Attributes.Contains(propertyData.GetDescription(), StringComparer.InvariantCultureIgnoreCase);
                        listBox = lstAttributes;
                        break;
                    case PropertyDataType.ObjectDataProperty:
                        isChecked = _objectAdditionalData.ObjectData.Contains(propertyData.GetDescription(), StringComparer.InvariantCultureIgnoreCase);
                        listBox = lstObjectData;
                        break;

                    case PropertyDataType.PropertySetProperty:
                        isChecked = _objectAdditionalData.PropertySets.Contains(propertyData.GetDescription(), StringComparer.InvariantCultureIgnoreCase);
                        listBox = lstPropertySet;
                        break;

                    case PropertyDataType.UserDefinedProperty:
                        isChecked = _objectAdditionalData.UserDefinedProperties.Contains(propertyData.GetDescription(), StringComparer.InvariantCultureIgnoreCase);
                        listBox = lstUDP;
                        break;
                }
                // Properties of any other data type leave listBox null and are not shown.
                listBox?.Items.Add(new CheckedListItem<string>(propertyData.GetDescription(), isChecked));
            }
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Each stored list is replaced as a whole, not merged, so names that were stored
                // but are not shown in the dialog are dropped.
                _objectAdditionalData.Attributes = CreateAdditionalData(lstAttributes);
                _objectAdditionalData.UserDefinedProperties = CreateAdditionalData(lstUDP);
                _objectAdditionalData.PropertySets = CreateAdditionalData(lstPropertySet);
                _objectAdditionalData.ObjectData = CreateAdditionalData(lstObjectData);
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex, "BtnOK_Click", null);
            }
        }

        /// <summary>
        /// Collects the Item text of every checked entry in list order; returns an empty list when
        /// nothing is checked.
        /// </summary>
        private List<string> CreateAdditionalData(ListBox listBox)
        {
            List<string> strings = new List<string>();
            foreach (CheckedListItem<string> checkedListItem 
                in listBox.Items)
            {
                if (checkedListItem.IsChecked)
                {
                    strings.Add(checkedListItem.Item);
                }
            }
            return strings;
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DialogResult = false;
                Close();
            }
            catch (Exception ex)
            {
                ((AddIn)Commands.GetAddIn()).ExceptionHandler.Show(ex, "btnCancel_Click", null);
            }
        }

        /// <summary>
        /// Shared by all eight check buttons: the sender decides both the list box and whether
        /// items are checked or cleared.
        /// </summary>
        private void BtnCheckAllNone_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ToolStripButton toolStripButton = (ToolStripButton)sender;
                // True only for the four check-all buttons; any check-none button gives false. For
                // example, tsbCheckNoneUDP yields false and lstUDP, so every user-defined property
                // is cleared.
                bool isChecked = toolStripButton == tsbCheckAllAttributes || toolStripButton == tsbCheckAllObjectData || toolStripButton == tsbCheckAllPropertySet || toolStripButton == tsbCheckAllUDP;
                ListBox listBox = null;
                if (toolStripButton == tsbCheckAllAttributes || toolStripButton == tsbCheckNoneAttributes)
                {
                    listBox = lstAttributes;
                }
                else if (toolStripButton == tsbCheckAllObjectData || toolStripButton == tsbCheckNoneObjectData)
                {
                    listBox = lstObjectData;
                }
                else if (toolStripButton == tsbCheckAllPropertySet || toolStripButton == tsbCheckNonePropertySet)
                {
                    listBox = lstPropertySet;
                }
                else if (toolStripButton == tsbCheckAllUDP || toolStripButton == tsbCheckNoneUDP)
                {
                    listBox = lstUDP;
                }
                // A sender that matches none of the buttons leaves listBox null, and nothing
                // changes.
                if (listBox != null)
                {
                    foreach(var item in listBox.Items)
                    {
                        ((CheckedListItem<string>)item).IsChecked = isChecked;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
