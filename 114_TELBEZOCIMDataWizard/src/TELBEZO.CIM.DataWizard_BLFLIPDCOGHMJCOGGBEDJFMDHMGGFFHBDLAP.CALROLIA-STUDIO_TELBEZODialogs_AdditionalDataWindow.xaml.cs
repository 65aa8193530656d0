using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TELBEZO.Util.UserControls.WPF;

namespace TELBEZO.CIM.DataWizard
{
	/// <summary>
	/// AdditionalDataWindow.xaml
	/// </summary>
	public partial class AdditionalDataWindow : Window
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="objectInfoGroup">DB object info group</param>
		public AdditionalDataWindow(DBObjectInfoGroup objectInfoGroup)
		{
			// Initialize the form
			InitializeComponent();

			// Get additional data
			additionalData_ = objectInfoGroup.AdditionalData;

			// Fill the list boxes with the additional data
			foreach (var p in objectInfoGroup.GetDescribingProperties().OrderBy(a => a.Name))
			{
				// Set the checked text
				var isChecked = false;
				
				// List box
				ListBox listBox = null;
				
				// Check the type
				switch (p.DataType)
				{
					// Names are matched against the saved selection with
					// InvariantCultureIgnoreCase, so "Tag" and "TAG" count as the same saved
					// entry.
					case PropertyDataType.AttributeReference:

						// Check
						isChecked = additionalData_.Attributes.Contains(p.Name, StringComparer.InvariantCultureIgnoreCase);

						// Set the list box
						listBox = lstAttributes;
						break;
					// Object data names use the same case-insensitive match as attributes.
					case PropertyDataType.ObjectDataProperty:

						// Check
						isChecked = additionalData_.ObjectData.Contains(p.Name, StringComparer.InvariantCultureIgnoreCase);

						// Set the list box
						listBox = lstObjectData;
						break;
					// Property set names use the same case-insensitive match.
					case PropertyDataType.PropertySetProperty:

						// Check
						isChecked = additionalData_.PropertySets.Contains(p.Name, StringComparer.InvariantCultureIgnoreCase);

						// Set the list box
						listBox = lstPropertySet;
						break;
					// User-defined property names use the same case-insensitive match.
					case PropertyDataType.UserDefinedProperty:

						// Check
						isChecked = additionalData_.UserDefinedProperties.Contains(p.Name, StringComparer.InvariantCultureIgnoreCase);

						// Set the list box
						listBox = lstUDP;
						// A type with no case leaves listBox null, so the null-conditional Add
						// below skips it instead of throwing.
						break;
				}

				// Add
				listBox?.Items.Add(new CheckedListItem<string>(p.Name, isChecked));
			}
		}

		/// <summary>
		/// Ok button event handler
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">Event</param>
		private void button_ok_Click(object sender, RoutedEventArgs e)
		{
			// Do each
			try
			{
				// Get current selected fields
				additionalData_.Attributes = CreateCheckedList(lstAttributes);
				// Each list is replaced whole with only the ticked names, so an unticked or
				// unlisted saved name is dropped from AdditionalData.
				additionalData_.UserDefinedProperties = CreateCheckedList(lstUDP);
				// Order of assignment does not matter; each category reads only its own list box.
				additionalData_.PropertySets = CreateCheckedList(lstPropertySet);
				// The lists are only written on OK, so Cancel leaves the shared AdditionalData as
				// it was.
				additionalData_.ObjectData = CreateCheckedList(lstObjectData);

				// Set result
				DialogResult = true;

				// Close the window
				Close();
			} 
			catch (Exception ex)
			{
				// Catch
				Common.ShowException(ex, "Failed to complete task", this);
			}
		}

		/// <summary>
		/// Create checked list
		/// </summary>
		/// <param name="listBox">List box</param>
		private List<string> CreateCheckedList(ListBox listBox)
		{
			// Create
			var list = new List<string>();

			// Add each
			foreach (CheckedListItem<string> item in listBox.Items)
			{
				// Check
				if (item.IsChecked)
					list.Add(item.Item);
			}

			// Return
			return list;
		}

		/// <summary>
		/// Cancel button event handler
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">Event</param>
		private void button_cancel_Click(object sender, RoutedEventArgs e)
		{
			// Do each
			try
			{
				// Set result
				DialogResult = false;

				// Close the window
				Close();
			}
			catch (Exception ex)
			{
				// Catch
				Common.ShowException(ex, "Failed to complete task", this);
			}
		}

		#region Check All and Uncheck All buttons

		/// <summary>
		/// Check all or check none button event
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">Event</param>
		private void button_Click(object sender, RoutedEventArgs e)
		{
			// Do each
			try
			{
				// Set whether check or uncheck all
				var checkAll = false;

				// Check
				var toolstripButton = (ToolStripButton)sender;

				// Check for Check all
				if (toolstripButton == tsbCheckAllAttributes ||
					toolstripButton == tsbCheckAllObjectData ||
					toolstripButton == tsbCheckAllPropertySet ||
					toolstripButton == tsbCheckAllUDP)
					checkAll = true;

				// Set the list box
				ListBox listBox = null;

				// Check
				if (toolstripButton == tsbCheckAllAttributes ||
					toolstripButton == tsbCheckNoneAttributes)
					listBox = lstAttributes;
				else if (toolstripButton == tsbCheckAllObjectData ||
					toolstripButton == tsbCheckNoneObjectData)
					listBox = lstObjectData;
				else if (toolstripButton == tsbCheckAllPropertySet ||
					toolstripButton == tsbCheckNonePropertySet)
					listBox = lstPropertySet;
				else if (toolstripButton == tsbCheckAllUDP ||
					toolstripButton == tsbCheckNoneUDP)
					listBox = lstUDP;

				// Check the list box
				if (listBox != null)
				{
					// Process each item
					foreach (CheckedListItem<string> item in listBox.Items)
						item.IsChecked = checkAll;
				}
			}
			catch
			{
				// Eat it
			}
		}
		#endregion

		#region Private Data Members

		/// <summary>
		/// Additional data
		/// </summary>
		private ObjectAdditionalData additionalData_;
		#endregion
	}
}
