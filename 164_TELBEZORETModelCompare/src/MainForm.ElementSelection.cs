using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using System.Collections;
using TELBEZO;
using TELBEZO.Licensing.Client;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.Visual;
using Infragistics.Win;
#if (REVIT2017 || REVIT2018)
using SpreadsheetGear;
#elif REVIT2019
using SpreadsheetGear;
#endif
using System.Security.Cryptography;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;

namespace TELBEZO.RET.ModelCompare
{
	internal partial class MainForm : Form
	{
		private const int SecondaryMaterialCategoryId = -2008104;
		private const int TertiaryMaterialCategoryId = -2008111;

		#region Methods

		#region Nodes List

		private UltraDataSource CreateNodesDataSource()
		{
			UltraDataSource nodesDataSource = new UltraDataSource();
			UltraDataBand band0 = nodesDataSource.Band;
			band0.Key = "Columns"; PopulateNodesBand(band0);
			UltraDataBand band1 = band0.ChildBands.Add("Nodes"); PopulateNodesBand(band1);
			UltraDataBand band2 = band1.ChildBands.Add("Categories"); PopulateNodesBand(band2);
			UltraDataBand band3 = band2.ChildBands.Add("Families"); PopulateNodesBand(band3);
			UltraDataBand band4 = band3.ChildBands.Add("Types"); PopulateNodesBand(band4);
			return nodesDataSource;
		}

		private void PopulateNodesBand(UltraDataBand band)
		{
			band.Columns.Add("ClassName");
			band.Columns.Add("ID");
			band.Columns.Add("DisplayValue");
			band.Columns.Add("Metric_QtyChanged");
			band.Columns.Add("Metric_OtherChanges");
		}

		private UltraDataSource PopulateNodesDataSource(List<ComparisonNode> selectedComparisonNodes)
		{
			UltraDataSource nodesDataSource = CreateNodesDataSource();

			foreach (ComparisonNode node in selectedComparisonNodes)
			{
				AddNodeToDataSource(node, nodesDataSource.Rows);
			}

			return nodesDataSource;
		}

		private void AddNodeToDataSource(ComparisonNode node, UltraDataRowsCollection parentRowCollection)
		{
			UltraDataRow row = null;
			row = parentRowCollection.Add(node.GetNodeDisplayValueArray());

			if (row.Band.ChildBands.Count > 0)
			{
				UltraDataRowsCollection childRowCollection = row.GetChildRows(0);
				
				foreach (ComparisonNode childNode in node.Nodes)
				{
					AddNodeToDataSource(childNode, childRowCollection);
				}
			}
		}

		#endregion

		#region Element Selection

		private void SelectElements()
		{
			// Get Revit Document
			Document doc = Common.GetApplication(true);

			if (doc == null)
			{
				return;
			}

			// Copy Revit Element Ids based on selection options
			if (cbCopyToClipboard.Checked)
			{
				try
				{
					List<ElementId> elementIdList = GetSelectionElementIds();

					string clipboardString = string.Empty;

					foreach (ElementId elementId in elementIdList)
					{
						if (string.IsNullOrWhiteSpace(clipboardString))
						{
							clipboardString = elementId.IntegerValue.ToString();
						}
						else
						{
							clipboardString += "\t" + elementId.IntegerValue.ToString();
						}
					}

					if (!string.IsNullOrWhiteSpace(clipboardString))
					{
						System.Windows.Forms.Clipboard.SetText(clipboardString);
					}
				}
				catch (Exception ex)
				{
					Common.ProcessException(ex, "Model Compare : Copy Ids to Clipboard", this);
				}
			}
		}

		private ElementId GetRevitIdFromGridRow(UltraGridRow row)
		{
			// save the ElementId
			ElementId elementId = ElementId.InvalidElementId;
			int id;

			if (row.Cells.Count > 1 && !string.IsNullOrWhiteSpace(row.Cells["ID"].Text) && int.TryParse(row.Cells["ID"].Text, out id))
			{
				elementId = new ElementId(id);
			}

			return elementId;
		}

		//
		// gets the top-most parent of the row
		//
		private UltraGridRow GetRowParent(UltraGridRow row)
		{
			UltraGridRow returnRow = row;
			while (returnRow.ParentRow != null)
			{
				returnRow = returnRow.ParentRow;
			}

			return returnRow;
		}

		private List<ElementId> GetSelectionElementIds()
		{
			List<ElementId> idList = new List<ElementId>();
			UltraGrid ug = GetCurrentGrid();

			if (ug != null && ug.Selected.Rows.Count > 0)
			{
				if (tcResults.SelectedTab.Equals(tabChangedElements))
				{
					//
					// Four types of selections are possible:
					//	1.	The Root row is selected
					//	2.	A Category is selected:
					//			Band 1: Areas
					//			Band 2: Complete Include all NEW+OLD+NEW+DELETED
					//					and Partially changed elements NEW+OLD
					//
					//	3.	Family row is selected
					//			Band 1: Types
					//			Band 2: Instances
					//	4.	Types row is selected
					//		  Band 1: Instances
					//

					foreach (UltraGridRow selectedRow in ug.Selected.Rows)
					{
						if (GetRowParent(selectedRow).Cells["ClassName"].Text.Equals(ChangedRootClassName))
						{
							if (selectedRow.Band.Index == 2)
							{
								// Category Selected
								int typeId = GetRevitIdFromGridRow(selectedRow).IntegerValue;

								List<ComparisonNode> typeNodes = new List<ComparisonNode>();
								for (int i = 1; i < 3; i++)
								{
									foreach (ComparisonNode familyNode in ModelComparison.ElementComparisonNodes[i].Nodes)
									{
										typeNodes.AddRange(familyNode.Nodes.Where(tn => tn.Id.Equals(typeId)));
									}
								}

								foreach (ComparisonNode node in typeNodes)
								{
									idList.Add(new ElementId(node.Id));
								}
							}
							else if (selectedRow.Band.Index == 1)
							{
								// Category Family
								List<int> typeIds = new List<int>();
								foreach (UltraGridRow childRow in selectedRow.ChildBands[0].Rows)
								{
									typeIds.Add(GetRevitIdFromGridRow(childRow).IntegerValue);
								}

								List<ComparisonNode> typeNodes = new List<ComparisonNode>();
								for (int i = 1; i < 3; i++)
								{
									foreach (ComparisonNode familyNode in ModelComparison.ElementComparisonNodes[i].Nodes)
									{
										typeNodes.AddRange(familyNode.Nodes.Where(tn => typeIds.Contains(tn.Id)));
									}
								}

								foreach (ComparisonNode node in typeNodes)
								{
									idList.Add(new ElementId(node.Id));
								}
							}
						}
						else
						{
							#region Changed rows

							if (selectedRow.Band.Index == 2)
							{
								// Type Selected
								ElementId id = GetRevitIdFromGridRow(selectedRow);
								if (id != ElementId.InvalidElementId && !idList.Contains(id))
								{
									idList.Add(id);
								}
							}
							else if (selectedRow.Band.Index == 1)
							{
								// Type Family Selected, consolidate all types
								foreach (UltraGridRow childRow in selectedRow.ChildBands[0].Rows)
								{
									ElementId id = GetRevitIdFromGridRow(childRow);
									if (id != ElementId.InvalidElementId && !idList.Contains(id))
									{
										idList.Add(id);
									}
								}
							}

							#endregion
						}
					}
				}
				else if (tcResults.SelectedTab.Equals(tabElementTypes))
				{
					//
					// Two types of selections are possible:
					//	1.	Family row is selected
					//			Band 1: Types
					//			Band 2: Instances
					//	2.	Types row is selected
					//		  Band 1: Instances
					//
					foreach (UltraGridRow selectedRow in ug.Selected.Rows)
					{
						if (selectedRow.Band.Index == 2)
						{
							// Type Selected
							ElementId id = GetRevitIdFromGridRow(selectedRow);
							if (id != ElementId.InvalidElementId && !idList.Contains(id))
							{
								idList.Add(id);
							}
						}
						else if (selectedRow.Band.Index == 1)
						{
							// Type Family Selected, consolidate all types
							foreach (UltraGridRow childRow in selectedRow.ChildBands[0].Rows)
							{
								ElementId id = GetRevitIdFromGridRow(childRow);
								if (id != ElementId.InvalidElementId && !idList.Contains(id))
								{
									idList.Add(id);
								}
							}
						}
					}
				}
			}

			return idList;
		}

		#endregion

		private void SelectInRevit(Document doc)
		{
			UIDocument uiDoc = Common.GetUIApplication().Application.ActiveUIDocument;

			lblStatus.Text = string.Empty;

			if (cbSelectInRevit.Checked || cbHighlightInRevit.Checked)
			{
				try
				{
					// Get Selected Revit Elements
					List<ElementId> elementIdList = GetSelectionElementIds();
					List<ElementId> IdsSelected = new List<ElementId>();
					List<ElementId> IdsNotInModel = new List<ElementId>();
					List<Element> ElementsToSelect = new List<Element>();
					List<Element> ElementsToShow = new List<Element>();

					foreach (ElementId elementId in elementIdList)
					{
						Element selectedElement = Common.GetSelectedElement(doc, elementId);

						if (selectedElement == null)
						{
							IdsNotInModel.Add(elementId);
							continue;
						}
						if (selectedElement.Category.Id.IntegerValue.Equals((int)BuiltInCategory.OST_Views))
						{
							ElementsToShow.Add(selectedElement);
						}
						else if (selectedElement.Category.Id.IntegerValue.Equals((int)BuiltInCategory.OST_Materials) || selectedElement.Category.Id.IntegerValue.Equals(SecondaryMaterialCategoryId) || selectedElement.Category.Id.IntegerValue.Equals(TertiaryMaterialCategoryId))
						{
							if (UserSettings.Default.DisplayElementsAffectedBySelectedMaterials)
							{
								foreach (ComparisonNode node in ModelComparison.ElementComparisonNodes[1].Nodes)
								{
									foreach (ComparisonNode childNode in node.Nodes.Where(cn => cn.BuiltInCategoryId.Equals(selectedElement.Category.Id.IntegerValue)).ToList())
									{
										Element element = Common.GetSelectedElement(doc, new ElementId(childNode.Id));

										if (element != null && !IdsSelected.Contains(element.Id))
										{
											IdsSelected.Add(element.Id);
											ElementsToSelect.Add(element);
										}
									}
								}
							}
						}
						else if (selectedElement.Category.Id.IntegerValue.Equals((int)BuiltInCategory.OST_Levels))
						{
							if (UserSettings.Default.DisplayElementsInSelectedLevels)
							{
								foreach (ComparisonNode node in ModelComparison.ElementComparisonNodes[1].Nodes)
								{
									foreach (ComparisonNode childNode in node.Nodes.Where(cn => cn.BuiltInCategoryId.Equals(selectedElement.Category.Id.IntegerValue)).ToList())
									{
										Element element = Common.GetSelectedElement(doc, new ElementId(childNode.Id));

										if (element != null && !IdsSelected.Contains(element.Id))
										{
											IdsSelected.Add(element.Id);
											ElementsToSelect.Add(element);
										}
									}
								}
							}
						}
						else if (!IdsSelected.Contains(elementId))
						{
							IdsSelected.Add(elementId);
							ElementsToSelect.Add(selectedElement);
						}
					}

					if (ElementsToShow.Count == 1 && ElementsToSelect.Count == 0 && UserSettings.Default.NavigateToView)
					{
						Autodesk.Revit.DB.View viewToShow = (Autodesk.Revit.DB.View)ElementsToShow[0];

						if (viewToShow != null)
						{
							uiDoc.ActiveView = viewToShow;
							lblStatus.Text = string.Format("Navigated to View '{0}'", viewToShow.Name);
						}
					}
					else
					{
						if (cbSelectInRevit.Checked)
						{
							List<ElementId> elementIds = new List<ElementId>();
							foreach (Element ele in ElementsToSelect)
							{
								elementIds.Add(ele.Id);
							}

							uiDoc.Selection.SetElementIds(elementIds);
							lblStatus.Text = "Elements Found";
						}

						if (cbHighlightInRevit.Checked && IdsSelected.Count > 0)
						{
							uiDoc.ShowElements(IdsSelected);
							lblStatus.Text = "Elements Shown";
						}

						if (cbHighlightInRevit.Checked && IdsNotInModel.Count > 0)
						{
							double[] bbminmaxCompare = new double[6] { double.MaxValue / 2, double.MaxValue / 2, double.MaxValue / 2, -double.MaxValue / 2, -double.MaxValue / 2, -double.MaxValue / 2 };
							foreach (ElementId removedElementId in IdsNotInModel)
							{
								ComparisonNode foundNode = null;
								foreach (ComparisonNode cn in ModelComparison.ElementComparisonNodes[1].Nodes.Union(ModelComparison.ElementComparisonNodes[2].Nodes))
								{
									foundNode = cn.Nodes.FirstOrDefault(cnchild => cnchild.Id.Equals(removedElementId.IntegerValue));
									if (foundNode != null)
									{
										break;
									}
								}

								if (foundNode != null)
								{
									if (bbminmaxCompare[0] > foundNode.BoundingBoxMinX)
									{
										bbminmaxCompare[0] = foundNode.BoundingBoxMinX;
									}
									if (bbminmaxCompare[1] > foundNode.BoundingBoxMinY)
									{
										bbminmaxCompare[1] = foundNode.BoundingBoxMinY;
									}
									if (bbminmaxCompare[2] > foundNode.BoundingBoxMinZ)
									{
										bbminmaxCompare[2] = foundNode.BoundingBoxMinZ;
									}
									if (bbminmaxCompare[3] < foundNode.BoundingBoxMaxX)
									{
										bbminmaxCompare[3] = foundNode.BoundingBoxMaxX;
									}
									if (bbminmaxCompare[4] < foundNode.BoundingBoxMaxY)
									{
										bbminmaxCompare[4] = foundNode.BoundingBoxMaxY;
									}
									if (bbminmaxCompare[5] < foundNode.BoundingBoxMaxZ)
									{
										bbminmaxCompare[5] = foundNode.BoundingBoxMaxZ;
									}
								}
							}

							double[] tempbbchanges = new double[6] { bbminmaxCompare[0] - (bbminmaxCompare[3] - bbminmaxCompare[0]) * 0.15, bbminmaxCompare[1] - (bbminmaxCompare[4] - bbminmaxCompare[1]) * 0.15, bbminmaxCompare[2] - (bbminmaxCompare[5] - bbminmaxCompare[2]) * 0.15,
																					 bbminmaxCompare[3] + (bbminmaxCompare[3] - bbminmaxCompare[0]) * 0.15, bbminmaxCompare[4] + (bbminmaxCompare[4] - bbminmaxCompare[1]) * 0.15, bbminmaxCompare[5] + (bbminmaxCompare[5] - bbminmaxCompare[2]) * 0.15 };

							IList<UIView> uiviews = uiDoc.GetOpenUIViews();
							ElementId mainWindowActiveViewId = uiDoc.ActiveView.Id;
							UIView activeView = null;
							foreach (UIView view in uiviews)
							{
								if (view.ViewId == mainWindowActiveViewId)
								{
									activeView = view;
									break;
								}
							}

							if (activeView != null && Math.Abs((tempbbchanges[0] - tempbbchanges[3]) * (tempbbchanges[1] - tempbbchanges[4]) * (tempbbchanges[2] - tempbbchanges[5])) > 1e-06)
							{
								IList<XYZ> cornets = activeView.GetZoomCorners();
								if (IdsSelected.Count > 0)
								{
									if (tempbbchanges[0] > cornets[0][0])
									{
										tempbbchanges[0] = cornets[0][0];
									}
									if (tempbbchanges[1] > cornets[0][1])
									{
										tempbbchanges[1] = cornets[0][1];
									}
									if (tempbbchanges[2] > cornets[0][2])
									{
										tempbbchanges[2] = cornets[0][2];
									}
									if (tempbbchanges[3] < cornets[1][0])
									{
										tempbbchanges[3] = cornets[1][0];
									}
									if (tempbbchanges[4] < cornets[1][1])
									{
										tempbbchanges[4] = cornets[1][1];
									}
									if (tempbbchanges[5] < cornets[1][2])
									{
										tempbbchanges[5] = cornets[1][2];
									}
								}
								cornets[0] = new XYZ(tempbbchanges[0], tempbbchanges[1], tempbbchanges[2]);
								cornets[1] = new XYZ(tempbbchanges[3], tempbbchanges[4], tempbbchanges[5]);

								activeView.ZoomAndCenterRectangle(cornets[0], cornets[1]);
								lblStatus.Text = "Elements Shown";
							}
						}
						Common.GetUIApplication().Application.ActiveUIDocument.RefreshActiveView();
					}
				}
				catch
				{
					lblStatus.Text = "No Elements Found";
				}
			}
		}

		#region Tools

		private void ToolButton_Click(AddInRevitCommand revitCommand)
		{
			SetControlsEnabled(false);

			if (Common.IsLicensed(licenseManager))
			{
				GetRevitCommandHandler().SetRevitCommand(revitCommand);
				revitCommandEvent.Raise();
			}
			else
			{
				ShowLicensingNotification(revitCommand);
			}
		}

		private void DisableSelectionOption(bool status)
		{
			if (!status)
			{
				cbSelectInRevit.Checked = false;
				cbHighlightInRevit.Checked = false;
				cbCopyIds.Checked = false;
				cbExportIDs.Checked = false;
			}

			cbSelectInRevit.Enabled = status;
			cbHighlightInRevit.Enabled = status;
			cbCopyIds.Enabled = status;
			cbExportIDs.Enabled = status;
		}

		#region Settings

		private void DefaultCheckbox()
		{
			_isLoading = true;
			cbModifiedMakeupChanges.Checked = true;
			cbModifiedProperties.Checked = true;
			cbModifiedGeometry.Checked = false;
			cbModifiedQuantities.Checked = true;
			cbDeletedElements.Checked = true;
			cbAddedElements.Checked = false;
			tcResults.SelectedTab = tabDefault;
			_isLoading = false;
		}

		#endregion

		#endregion

		#endregion
	}
}
