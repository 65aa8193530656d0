/*
 * Reads sheets, viewports and schedule instances from the active Revit document and writes new
 * sheets, new or duplicated views, and view positions back through Revit transactions. Callers set
 * the static fields before creation and placement. SheetDataTable and SelectedTitleBlockType drive
 * CreateSheets. TargetSheetViewTypes and AuxiliarySheetViewTypes are the template lists that the
 * positioning methods search. The loaders number each sheet's items in order, viewports first and
 * then schedule instances, and positioning matches on that Number together with the view type.
 * PlaceViewsOnNewSheet places views in one transaction and then positions them in a second,
 * through GetViewport and the two position setters.
 */
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using TELBEZO.RET.SheetAssistant.ViewModels;
using TELBEZO.RET.SheetAssistant.Enums;
using System.Collections.ObjectModel;
using System.Windows.Media;
using TELBEZO.RET.SheetAssistant.Models;
using TELBEZO.RET.SheetAssistant.Utility;
using TELBEZO.RET.SheetAssistant.Geometry;
using TELBEZO.RET.SheetAssistant.Helpers;
using TELBEZO.Wpf.Shared;

namespace TELBEZO.RET.SheetAssistant
{
    /// <summary>
    /// Every member is static. Each method that touches the model fetches the active document
    /// through App.Instance.RevitEnvironment at call time instead of keeping one.
    /// </summary>
    class RevitService : ProgressReporter
    {
		internal static SheetViewType TargetSheetViewTypeHoldingTemplate;
		/// <summary>
		/// Its ViewHeight is the sheet height that both position setters use in auxiliary mode. It
		/// must be set before positioning on that page, or reading it throws.
		/// </summary>
		internal static SheetViewType AuxTargetSheetViewTypeHoldingTemplate;
		/// <summary>
		/// Template rows for the target and new-sheet pages. SetViewportPosition and
		/// SetScheduleSheetInstancesPos iterate it without a null check, so it must be assigned
		/// before either runs in those modes.
		/// </summary>
		internal static List<SheetViewType> TargetSheetViewTypes;
		/// <summary>
		/// Template rows for the auxiliary page. PlaceViewsOnNewSheet also uses it as the source
		/// list and indexes it by the position of each NewViewType. Because rows are objects, edits
		/// to a placed entry change the rows stored here.
		/// </summary>
		internal static List<SheetViewType> AuxiliarySheetViewTypes;
		internal static List<NewSheetType> NewSheetTypes;
		internal static List<SheetParameterType> SheetParameterTypes;
		/// <summary>
		/// CreateSheets reads its FamilySymbol before entering its try block, so this must be set
		/// first.
		/// </summary>
		internal static TitleBlockType SelectedTitleBlockType;
		/// <summary>
		/// One row per sheet to create. Columns are matched to sheet parameters by ColumnName and
		/// read by column position.
		/// </summary>
		internal static DataTable SheetDataTable;
		/// <summary>
		/// Only checked for null by SetNewSheetParameters. A null value there skips all parameter
		/// writing.
		/// </summary>
		internal static List<SheetParameterType> NewSheetParameterTypes;

		//Load RET Sheets
		internal static List<SheetType> GetLoadSheetData(object parameter)
		{
			// Stays empty when no active document is returned, so callers get an empty list rather
			// than null.
			List<SheetType> sheets = new List<SheetType>();
			Document doc = App.Instance.RevitEnvironment.GetActiveDocument(true);
			if (doc != null)
			{
				// A null parameter is not treated as empty text. It takes the filtered branch,
				// where IndexOf(null) throws.
				string searchText = (string)parameter;
				FilteredElementCollector collector = new FilteredElementCollector(doc);
				IEnumerable<ViewSheet> vSheets = null;
				// Empty text returns every sheet. Otherwise a sheet is kept when its name or
				// number contains the text, ignoring case, so "a1" matches number "A101".
				if (searchText == "")
				{
					vSheets = collector.OfClass(typeof(ViewSheet)).Cast<ViewSheet>();
				}
				else
				{
					vSheets =
					from el in collector.OfClass(typeof(ViewSheet)).Cast<ViewSheet>()
					where (el.Name.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0 || el.SheetNumber.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >=0)
					select el;
				}
				if (vSheets != null)
				{
					foreach (ViewSheet vSheet in vSheets)
					{
						sheets.Add(new SheetType()
						{
							SheetID = vSheet.SheetNumber,
							SheetName = vSheet.Name,
							eID = vSheet.Id,
							BgColor = Brushes.White
						});
					}
					// Sorted with the default string comparer on the sheet number, not
					// numerically. For example, "A10" comes before "A2".
					sheets = sheets.OrderBy(sheet => sheet.SheetID).ToList();
				}
			}
			return sheets;
		}

		//Gets the viewport of a view on a sheet
		internal static Viewport GetViewport(ElementId sheetId, ElementId viewId)
		{
			// Linear scan of the sheet's viewports. Returns null when the view is not placed on
			// that sheet, and the positioning callers then pass that null on. A sheetId that is
			// not a ViewSheet throws at the cast.
			Document doc = App.Instance.RevitEnvironment.GetActiveDocument(true);
			foreach (Viewport viewport in
				(doc.GetElement(sheetId) as ViewSheet).GetAllViewports().Select<ElementId, Viewport>(id => doc.GetElement(id) as Viewport).ToList<Viewport>())
			{
				Element view = doc.GetElement(viewport.ViewId);
				if (viewport.ViewId == viewId)
				{
					return viewport;
				}
			}
			return null;
		}

		//Get view data
		internal static List<SheetViewType> GetLoadSheetViewData(object parameter)
		{
			// The parameter must be a SheetType. Its eID must name a ViewSheet in the active
			// document.
			SheetType sheetData = (SheetType)parameter;
			List<SheetViewType> sheetViewTypes = new List<SheetViewType>();
			Document doc = App.Instance.RevitEnvironment.GetActiveDocument(true);
			ViewSheet viewSheet = doc.GetElement(sheetData.eID) as ViewSheet;
			List<Viewport> VPlist =
				viewSheet.GetAllViewports().Select<ElementId, Viewport>(id => doc.GetElement(id) as Viewport).ToList<Viewport>();
			// One counter numbers viewports and schedule instances together, starting at 1. With
			// three viewports, the schedule rows get 4, 5 and so on. The positioning methods match
			// template rows on this Number.
			int i = 1;

			foreach (Viewport VP in VPlist)
			{
				Element viewElem = doc.GetElement(VP.ViewId);
				// Only non-empty parameter display strings are kept, so list positions do not line
				// up with the element's parameter order.
				List<string> viewSheetParameterValues = GetAllViewSheetParameterValues(viewElem);
				View view = viewElem as View;
				sheetViewTypes.Add(new SheetViewType()
				{
					SheetID = viewSheet.SheetNumber,
					sheetID = sheetData.eID,
					ViewName = viewElem.Name,
					ViewElementID = viewElem.Id,
					ViewType = view.ViewType,
					ViewScale = view.Scale,
					ParaValList = viewSheetParameterValues,
					ViewportObject = VP,
					Number = i
				});
				i++;
			}


			// Schedule instances owned by the sheet. Title block revision schedules are skipped
			// below.
			FilteredElementCollector collector = new FilteredElementCollector(doc)
				.OwnedByView(viewSheet.Id)
				.OfClass(typeof(ScheduleSheetInstance));
			// Every schedule view in the document is scanned for each instance to find the one
			// whose Id equals the instance's ScheduleId.
			FilteredElementCollector collector1 = new FilteredElementCollector(doc).OfClass(typeof(ViewSchedule));

			foreach (ScheduleSheetInstance scheduleSheetInstance in collector)
			{
				if (!scheduleSheetInstance.IsTitleblockRevisionSchedule)
				{
					foreach (ViewSchedule vw in collector1)
					{
						if (scheduleSheetInstance.ScheduleId == vw.Id)
						{
							XYZ PP = scheduleSheetInstance.Point;
							View v = vw;
							string vName = scheduleSheetInstance.Name;
							ElementId vID = scheduleSheetInstance.Id;
							ViewType vType = v.ViewType;

							// For schedule rows, ViewElementID holds the ScheduleSheetInstance id,
							// not the schedule view id, and ViewportObject is null. Later code
							// tells these rows apart with "GetElement(...) is
							// ScheduleSheetInstance".
							sheetViewTypes.Add(new SheetViewType()
							{
								SheetID = viewSheet.SheetNumber,
								sheetID = sheetData.eID,
								ViewName = scheduleSheetInstance.Name,
								ViewElementID = scheduleSheetInstance.Id,
								ViewType = v.ViewType,
								ViewScale = v.Scale,
								ParaValList = null,
								ViewportObject = null,
								Number = i
							});
							i++;
						}
					}
				}
			}
			return sheetViewTypes;
		}

		//Load SheetView
		internal static ViewportLoop GetLoadSheetViewData3(object parameter)
		{
			// Takes the sheet's ElementId directly, unlike GetLoadSheetViewData4, which takes a
			// SheetType.
			ElementId SheetID = (ElementId)parameter;
			Document doc = App.Instance.RevitEnvironment.GetActiveDocument(true);
			ViewSheet vSheet = doc.GetElement(SheetID) as ViewSheet;
			BoundingBoxUV outline = vSheet.Outline;
			ViewportBoundingBox2dInt sBoundingBoxInt = new ViewportBoundingBox2dInt();
			// Expanding an empty box by the outline's Min and Max gives a rectangle. GetPoints
			// supplies its four corners. NewSheetPlaceUnPlacedViews reads corner 0 to 1 as the X
			// span and corner 1 to 2 as the Y span.
			sBoundingBoxInt.ExpandTo(new Point2dInt(outline.Min));
			sBoundingBoxInt.ExpandTo(new Point2dInt(outline.Max));
			ViewportLoop sLoop = new ViewportLoop(4);
			sLoop.SetPoints(sBoundingBoxInt.GetPoints());
			return sLoop;
		}

		//get Sheet+View Bounding box
		internal static ViewportLoops GetLoadSheetViewData4(object parameter)
		{
			SheetType sht = (SheetType)parameter;
			// A null SheetType returns null, not an empty loop list.
			if (sht == null) return null;
			ViewSheet vSheet = App.Instance.RevitEnvironment.GetActiveDocument(true).GetElement(sht.eID) as ViewSheet;
			Document doc = vSheet.Document;
			List<Viewport> VPlist =
			vSheet.GetAllViewports().Select<ElementId, Viewport>(id => doc.GetElement(id) as Viewport).ToList<Viewport>();
			// Room for the sheet loop plus one loop per viewport. Index 0 is always the sheet
			// outline, and index n+1 is the nth viewport in GetAllViewports order.
			ViewportLoops loops = new ViewportLoops(VPlist.Count + 1);
			BoundingBoxUV outline = vSheet.Outline;
			ViewportBoundingBox2dInt sBoundingBoxInt = new ViewportBoundingBox2dInt();
			sBoundingBoxInt.ExpandTo(new Point2dInt(outline.Min));
			sBoundingBoxInt.ExpandTo(new Point2dInt(outline.Max));
			ViewportLoop sLoop = new ViewportLoop(4);
			sLoop.SetPoints(sBoundingBoxInt.GetPoints());
			loops.Add(sLoop);
			vSheet.GetAllPlacedViews();
			foreach (Viewport vp in VPlist)
			{
				XYZ Center = vp.GetBoxCenter();
				Outline Bnd = vp.GetBoxOutline();

				// The one box is cleared for each viewport, so each loop covers only that
				// viewport's outline.
				sBoundingBoxInt.Clear();
				sBoundingBoxInt.ExpandTo(new Point2dInt(Bnd.MinimumPoint));
				sBoundingBoxInt.ExpandTo(new Point2dInt(Bnd.MaximumPoint));
				sLoop = new ViewportLoop(4);
				sLoop.SetPoints(sBoundingBoxInt.GetPoints());
				loops.Add(sLoop);
			}
			return loops;
		}

		//get scheduleSheetInstance Bounding box
		internal static ViewportLoops GetLoadSheetViewData42(object parameter)
		{
			SheetType sht = (SheetType)parameter;
			if (sht == null) return null;
			ViewSheet vSheet = App.Instance.RevitEnvironment.GetActiveDocument(true).GetElement(sht.eID) as ViewSheet;
			Document doc = vSheet.Document;
			FilteredElementCollector collector = new FilteredElementCollector(doc)
				.OwnedByView(vSheet.Id)
				.OfClass(typeof(ScheduleSheetInstance));
			FilteredElementCollector collector1 = new FilteredElementCollector(doc).OfClass(typeof(ViewSchedule));
			// Capacity is the count of all owned instances. Title block revision schedules and
			// instances with no bounding box add no loop, so the list can be shorter than that
			// count.
			ViewportLoops loops = new ViewportLoops(collector.Count());
			ViewportBoundingBox2dInt sBoundingBoxInt = new ViewportBoundingBox2dInt();
			foreach (ScheduleSheetInstance scheduleSheetInstance in collector)
			{
				if (!scheduleSheetInstance.IsTitleblockRevisionSchedule)
				{
					foreach (ViewSchedule vw in collector1)
					{
						if (scheduleSheetInstance.ScheduleId == vw.Id)
						{
							XYZ PP = scheduleSheetInstance.Point;
							View v = vw;
							string vName = scheduleSheetInstance.Name;
							ElementId vID = scheduleSheetInstance.Id;
							ViewType vType = v.ViewType;
							//get the actual bounding box
							View vv = doc.GetElement(scheduleSheetInstance.OwnerViewId) as View;
							// The bounding box is taken in the instance's owner view, which is the
							// sheet. When Revit returns null, that instance is skipped.
							BoundingBoxXYZ bbx = scheduleSheetInstance.get_BoundingBox(vv);
							if (bbx != null)
							{

								sBoundingBoxInt.Clear();
								sBoundingBoxInt.ExpandTo(new Point2dInt(bbx.Min));
								sBoundingBoxInt.ExpandTo(new Point2dInt(bbx.Max));
								ViewportLoop sLoop = new ViewportLoop(4);
								sLoop.SetPoints(sBoundingBoxInt.GetPoints());
								loops.Add(sLoop);

							}
						}
					}
				}
			}
			return loops;
		}

		//Browse Existing File
		internal static string BrowseDuplicateSheetFileSingle(object parameter)
		{
			// Returns "" when the dialog is cancelled or throws. Callers must treat an empty
			// string as "no file".
			string fileName = "";
			try
			{
				Microsoft.Win32.OpenFileDialog fileDialog = new Microsoft.Win32.OpenFileDialog();
				fileDialog.Filter = Resources.Strings.ExcelFileFilter;
				// ShowDialog returns bool?, and comparing it to true also covers a null result.
				if (fileDialog.ShowDialog() == true)
				{
					fileName = fileDialog.FileName;
					return fileName;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
			return fileName;
		}

		//Get all Parameters of Element
		internal static List<string> GetAllViewSheetParameterValues(Element e)
		{
			// Uses the parameters in the element's ordered list. AsValueString is called up to
			// three times per parameter.
			IList<Parameter> paramList = e.GetOrderedParameters();
			List<string> paramValList = new List<string>(paramList.Count);

			foreach (Parameter p in paramList)
			{
				// Null or empty display values are dropped. An element with five parameters, two
				// of them blank, yields three strings.
				if (p.AsValueString() != null && p.AsValueString().Length > 0)
				{
					paramValList.Add(p.AsValueString());
				}
			}
			return paramValList;
		}

		#region New Sheet
		//Get all Viewsheet Parameters for New Sheets
		internal static List<SheetParameterType> GetAllViewSheetParameterValuesForNewSheets(Element e)
		{
			// Unlike GetAllViewSheetParameterValues, this keeps one entry per writable parameter
			// even when its value is blank. Blank values become "", so every writable parameter
			// appears.
			IList<Parameter> paramList = e.GetOrderedParameters();
			List<SheetParameterType> paramValList = new List<SheetParameterType>(paramList.Count);

			foreach (Parameter p in paramList)
			{
				if (!p.IsReadOnly)
				{
					SheetParameterType spt = new SheetParameterType();
					spt.ParameterValue = "";
					if (p.AsValueString() != null && p.AsValueString().Length > 0)
					{
						spt.ParameterValue = p.AsValueString();
					}
					// Both the Definition and its Name are stored, so later code can match by
					// either.
					spt.Definition = p.Definition;
					spt.Parameter = p.Definition.Name;
					paramValList.Add(spt);
				}
			}

			return paramValList;
		}

		//Check Duplicate
		internal static bool CheckDuplicate(ObservableCollection<DuplicateSheetType> DuplicateSheetTypeCollection)
		{
			bool result = false;
			// First check: two rows in the grid share a sheet number.
			if (DuplicateSheetTypeCollection.GroupBy(x => x.ID).Any(g => g.Count() > 1))
			{
				result = true;
				return result;
			}
			// Second check: two rows share a sheet name. An empty collection passes both checks.
			if (DuplicateSheetTypeCollection.GroupBy(x => x.SheetName).Any(g => g.Count() > 1))
			{
				result = true;
				return result;
			}
			// Last check compares each row against every existing sheet with case-sensitive
			// equality. A row with number "A101" clashes with an existing "A101", but not with
			// "a101". Any clash returns true at once.
			List<SheetType> lstSheetType = GetLoadSheetData("");

			foreach (DuplicateSheetType duplicateSheetType in DuplicateSheetTypeCollection)
			{
				string ID = duplicateSheetType.ID;
				string SheetName = duplicateSheetType.SheetName;
				foreach (SheetType sheetType in lstSheetType)
				{
					string ID1 = sheetType.SheetID;
					string SheetName1 = sheetType.SheetName;
					if (ID1 == ID || SheetName1 == SheetName)
					{
						result = true;
						return result;
					}
				}
			}
			return result;
		}

		//Check Duplicate
		internal static bool CheckDuplicateRow(string ID)
		{
			bool result = false;


			// Checks only the sheet number against existing sheets. Names are not compared here.
			List<SheetType> lstSheetType = GetLoadSheetData("");

			foreach (SheetType sheetType in lstSheetType)
			{
				string ID1 = sheetType.SheetID;
				if (ID1 == ID)
				{
					result = true;
					return result;
				}
			}

			return result;
		}

		//Get the view types offered in the view dropdown
		internal static List<ViewDropdownType> GetAllView()
		{
			List<ViewDropdownType> AllView = new List<ViewDropdownType>();
			Document doc = App.Instance.RevitEnvironment.GetActiveDocument(true);
			// Includes view templates, because IsTemplate is not checked.
			foreach (View vw in new FilteredElementCollector(doc).OfClass(typeof(View)).Cast<View>())
			{
				string name = vw.ViewType.ToString();
				ElementId iD = vw.Id;
				bool flag = vw.ViewType == ViewType.Elevation || vw.ViewType == ViewType.Section ||
					vw.ViewType == ViewType.ThreeD || vw.ViewType == ViewType.Detail ||
					vw.ViewType == ViewType.FloorPlan || vw.ViewType == ViewType.AreaPlan ||
					vw.ViewType == ViewType.CeilingPlan || vw.ViewType == ViewType.EngineeringPlan ||
					vw.ViewType == ViewType.Legend;

				if (flag)
				{
					ViewDropdownType item = new ViewDropdownType() { Name = name, ViewElementID = iD };
					// One entry per ViewType name. The first view of each type in collector order
					// supplies the ViewElementID.
					if (!AllView.Any(a => a.Name == name))
					{
						AllView.Add(item);
					}
				}
			}
			if (AllView != null && AllView.Count > 0)
			{
				// Sorted by the type name string, for example "AreaPlan" before "FloorPlan".
				AllView = AllView.OrderBy(allViewType => allViewType.Name).ToList();
			}
			return AllView;
		}


		//Get all UnplacedViews
		internal static List<UnPlacedViewType> GetAllUnplacedViews()
		{
			List<UnPlacedViewType> unPlacedViewTypeList = new List<UnPlacedViewType>();
			Document doc = App.Instance.RevitEnvironment.GetActiveDocument(true);


			FilteredElementCollector collector = new FilteredElementCollector(doc);
			// Collects the id of every view placed on any sheet. A view can appear more than once
			// if it sits on several sheets.
			List<ElementId> ExistingViewsIDsOnSheet = new List<ElementId>();
			IEnumerable<ViewSheet> vSheets = null;
			vSheets = collector.OfClass(typeof(ViewSheet)).Cast<ViewSheet>();
			if (vSheets != null)
			{
				foreach (ViewSheet vSheet in vSheets)
				{
					ExistingViewsIDsOnSheet.AddRange(vSheet.GetAllPlacedViews());
				}
			}

			IEnumerable<View> allViews = new FilteredElementCollector(doc).OfClass(typeof(View)).Cast<View>();

			// If no sheet holds any view, every view is listed as unplaced.
			if (ExistingViewsIDsOnSheet != null)
			{
				foreach (View view in allViews)
				{
					bool exists = false;
					// Legends never count as placed because of the Legend test, so every legend is
					// listed even when already on sheets.
					foreach (ElementId exisitingViewID in ExistingViewsIDsOnSheet)
					{
						if (view.Id == exisitingViewID && view.ViewType != ViewType.Legend)
						{
							exists = true;
							break;
						}
					}
					if (!exists)
					{
						View vw = doc.GetElement(view.Id) as View;
						// Unlike GetAllView, Schedule is accepted here.
						bool flag = vw.ViewType == ViewType.Elevation || vw.ViewType == ViewType.Section ||
							vw.ViewType == ViewType.ThreeD || vw.ViewType == ViewType.Detail ||
							vw.ViewType == ViewType.Schedule || vw.ViewType == ViewType.FloorPlan ||
							vw.ViewType == ViewType.AreaPlan || vw.ViewType == ViewType.CeilingPlan ||
							vw.ViewType == ViewType.EngineeringPlan || vw.ViewType == ViewType.Legend;

						if (flag)
						{
							// View templates are excluded, and schedules are listed only when they
							// are not title block revision schedules.
							if (!vw.IsTemplate)
							{
								if (vw is ViewSchedule)
								{
									ViewSchedule schedule = vw as ViewSchedule;
									if (!schedule.IsTitleblockRevisionSchedule)
									{
										UnPlacedViewType item = new UnPlacedViewType()
										{
											Type = vw.ViewType.ToString(),
											Name = vw.Name,
											DisplayName = vw.ViewType.ToString() + "  " + vw.Name,
											ViewElementID = vw.Id
										};
										unPlacedViewTypeList.Add(item);
									}
								}
								else
								{
									UnPlacedViewType item = new UnPlacedViewType()
									{
										Type = vw.ViewType.ToString(),
										Name = vw.Name,
										DisplayName = vw.ViewType.ToString() + "  " + vw.Name,
										ViewElementID = vw.Id
									};
									unPlacedViewTypeList.Add(item);
								}
							}
						}
					}
				}

			}

			if (unPlacedViewTypeList != null && unPlacedViewTypeList.Count > 0)
			{
				unPlacedViewTypeList = unPlacedViewTypeList.OrderBy(unPlacedView => unPlacedView.DisplayName).ToList();
			}

			return unPlacedViewTypeList;
		}

		//Get all TitleBlocks
		internal static IList<TitleBlockType> GetAllTitleBlocks()
		{
			// Collects title block types (FamilySymbol), not placed title block instances. OfClass
			// and OfCategory narrow the same collector in place.
			FilteredElementCollector collector = new FilteredElementCollector(App.Instance.RevitEnvironment.GetActiveDocument(true));
			collector.OfClass(typeof(FamilySymbol));
			collector.OfCategory(BuiltInCategory.OST_TitleBlocks);
			IList<Element> titleBlocks = collector.ToElements();
			IList<TitleBlockType> titleBlockTypes = new List<TitleBlockType>();
			foreach (Element titleBlock in titleBlocks)
			{
				titleBlockTypes.Add(new TitleBlockType() { Name = titleBlock.Name, FamilySymbol = titleBlock });
			}
			return titleBlockTypes;
		}

		//Get View Templates
		internal static List<ViewTemplateType> GetAllViewTemplates(string viewTypeString)
		{
			List<ViewTemplateType> vTemplates = new List<ViewTemplateType>();
			Document doc = App.Instance.RevitEnvironment.GetActiveDocument(true);
			// Templates are matched by the ViewType enum name as a string, so viewTypeString must
			// be spelled exactly like "FloorPlan".
			IEnumerable<View> templates = new FilteredElementCollector(doc).OfClass(typeof(View)).Cast<View>().
				Where(v => v.IsTemplate == true).Where(v => v.ViewType.ToString() == viewTypeString);
			// Count() runs the query once and the foreach runs it again.
			if (templates != null && templates.Count() > 0)
			{
				foreach (View template in templates)
				{
					ViewTemplateType v = new ViewTemplateType();
					v.Name = template.Name;
					v.ViewElementID = template.Id;
					vTemplates.Add(v);
				}
				vTemplates = vTemplates.OrderBy(viewTemplateType => viewTemplateType.Name).ToList();
			}
			return vTemplates;
		}



		//Create Sheets
		internal static void CreateSheets()
		{
			Document doc = App.Instance.RevitEnvironment.GetActiveDocument(true);
			// Read before the try block, so a null SelectedTitleBlockType throws to the caller
			// instead of being swallowed.
			FamilySymbol titleBlock = SelectedTitleBlockType.FamilySymbol as FamilySymbol;
			try
			{
				if (SheetDataTable != null)
				{
					if (SheetDataTable.Columns.Count > 0 && SheetDataTable.Rows.Count > 0)
					{
						foreach (DataRow d2row in SheetDataTable.Rows)
						{
							// Each row gets its own transaction. Rows committed before a failure
							// stay in the model. A failure that reaches the outer catch disposes
							// the current transaction without Commit, and Revit rolls it back.
							using (Transaction newTransaction = new Transaction(doc, Resources.Strings.CreateSheets))
							{
								newTransaction.Start();
								ViewSheet vs = null;
								vs = ViewSheet.Create(doc, titleBlock.Id);

								int i = 0;
								// Column position i picks the row value, so the data table's
								// column order and the row values must line up.
								foreach (DataColumn d1column in SheetDataTable.Columns)
								{

									// A column with no matching parameter gives null here. The Set
									// call then throws, and the empty catch silently skips that
									// column.
									Parameter p = vs.LookupParameter(d1column.ColumnName);
									try
									{
										string parameterValue = d2row[i].ToString();
										// Empty cells are not written, so the new sheet keeps its
										// default for that parameter.
										if (parameterValue.Length > 0)
										{
											p.Set(parameterValue);
										}
									}
									catch (Exception)
									{
									}
									i++;
								}


								newTransaction.Commit();
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		//Get the sheet center from the title block size
		static XYZ GetSheetCenter(ElementId viewID)
		{
			Document doc = App.Instance.RevitEnvironment.GetActiveDocument(true);
			// Uses the first title block found in the given sheet view. A sheet with no title
			// block makes tb null and throws.
			FamilyInstance tb = new FilteredElementCollector(doc, viewID)
			.OfCategory(BuiltInCategory.OST_TitleBlocks).FirstElement() as FamilyInstance;

			double w = tb.get_Parameter(BuiltInParameter.SHEET_WIDTH).AsDouble();
			double h = tb.get_Parameter(BuiltInParameter.SHEET_HEIGHT).AsDouble();
			// Half the title block's width and height, measured from the sheet origin rather than
			// from the title block's location. A 2 by 1.5 title block gives (1, 0.75, 0).
			double hh = w / 2;
			double vh = h / 2;
			return new XYZ(hh, vh, 0);
		}

		//Place duplicated, existing or new views on a new sheet
		internal static bool PlaceViewsOnNewSheet(NewSheetType newSheet, ObservableCollection<NewViewType> newViewTypes, SheetType sheetData, PageType ReloadType)
		{
			bool result = false;
			List<SheetViewType> placedViews = new List<SheetViewType>();
			Document doc = App.Instance.RevitEnvironment.GetActiveDocument(true);
			try
			{
				ElementId sourceSheetId = null;
				// Auxiliary mode takes the first sheet in collector order as the source. New-sheet
				// mode uses the chosen sheet. Any other PageType leaves the id null, and the next
				// GetElement call fails into the catch.
				if (ReloadType == PageType.Page_AuxiliaryViewSheets)
				{
					List<ViewSheet> sheets = new FilteredElementCollector(doc).WhereElementIsNotElementType().OfClass(typeof(ViewSheet)).Cast<ViewSheet>().ToList();
					if (sheets != null && sheets.Count > 0)
					{
						sourceSheetId = sheets[0].Id;
					}
				}
				else if (ReloadType == PageType.Page_NewSheets)
				{
					sourceSheetId = sheetData.eID;
				}
				View sourceSheetView = doc.GetElement(sourceSheetId) as View;
				ViewSheet sourceSheet = doc.GetElement(sourceSheetId) as ViewSheet;
				// Viewports on the source sheet. Their box centers give the positions for views
				// placed in the same spot on the new sheet.
				FilteredElementCollector viewPorts = new FilteredElementCollector(doc, sourceSheetView.Id).OfClass(typeof(Viewport));
				FilteredElementCollector scheduleSheetInstances = new FilteredElementCollector(doc).
					OwnedByView(sourceSheetView.Id).
					OfClass(typeof(ScheduleSheetInstance));
				FilteredElementCollector schedules = new FilteredElementCollector(doc).OfClass(typeof(ViewSchedule));
				using (Transaction newTransaction = new Transaction(doc, Resources.Strings.CreateSheets))
				{
					newTransaction.Start();
					// newSheet.ElementId must refer to a sheet that already exists. This method
					// places views on it but does not create it.
					ViewSheet newViewSheet = doc.GetElement(newSheet.ElementId) as ViewSheet;
					List<SheetViewType> sourceViews = null;
					if (ReloadType == PageType.Page_NewSheets)
					{
						// sourceViews is indexed by each NewViewType's position, so newViewTypes
						// must be in the same order as the source rows and no longer than them.
						sourceViews = GetLoadSheetViewData(sheetData);
					}
					else if (ReloadType == PageType.Page_AuxiliaryViewSheets)
					{
						sourceViews = AuxiliarySheetViewTypes;
					}
					int index = 0;
					foreach (NewViewType newViewType in newViewTypes)
					{
						// With no radio button checked, the choice defaults to duplicating.
						string choice = Resources.Strings.DuplicateSheetViewSuffixAtributeName;
						foreach (SubViewTypeUIViewModel subViewType in newViewType.SubViewTypes)
						{
							if (subViewType.IsRadioChecked)
							{
								choice = subViewType.Name;
								break;
							}
						}
						if (choice == Resources.Strings.DuplicateSheetViewSuffixAtributeName)
						{
							SheetViewType SVT = sourceViews[index];
							View vw = doc.GetElement(SVT.ViewElementID) as View;
							View vwDup = null;
							DuplicateSourceUIViewModel duplicateSource = newViewType.DuplicateSources[0];
							ViewTemplateType viewTemplate = duplicateSource.SelectedViewTemplateDuplicateSource;
							ElementId templateId = null;
							if (viewTemplate != null)
							{
								templateId = viewTemplate.ViewElementID;
							}
							bool withDetailing = duplicateSource.WithDetailing;
							string nameSuffix = duplicateSource.TxtNameSuffix;
							// Schedule rows hold a ScheduleSheetInstance id, so vw above is null
							// for them. This branch is taken first, which keeps the Legend test
							// below from reading a null view.
							if (doc.GetElement(SVT.ViewElementID) is ScheduleSheetInstance)
							{
								foreach (ScheduleSheetInstance tScheduleSheetInstance in scheduleSheetInstances)
								{
									if (tScheduleSheetInstance.Id == SVT.ViewElementID && !tScheduleSheetInstance.IsTitleblockRevisionSchedule)
									{
										foreach (ViewSchedule schedule in schedules)
										{
											if (tScheduleSheetInstance.ScheduleId == schedule.Id)
											{
												XYZ PP = tScheduleSheetInstance.Point;
												PP = new XYZ(PP.X, PP.Y, PP.Z);
												// Schedules are not duplicated. A new instance of
												// the same schedule is placed at the source
												// instance's point.
												ScheduleSheetInstance nScheduleSheetInstance = ScheduleSheetInstance.Create(doc, newViewSheet.Id, schedule.Id, PP);
												// placedView is the same object as SVT, so these
												// assignments also change the row in sourceViews. In
												// auxiliary mode that is the static
												// AuxiliarySheetViewTypes list.
												SheetViewType placedView = SVT;
												placedView.ViewType = ViewType.Schedule;
												placedView.ViewTypeName = Resources.Strings.ScheduleSheetInstance;
												placedView.sheetID = newViewSheet.Id;
												placedView.ViewElementID = nScheduleSheetInstance.Id;
												placedViews.Add(placedView);
												if (Settings.UserSettings.Default.PinViewsOnSheets)
												{
													nScheduleSheetInstance.Pinned = true;
												}
											}
										}
									}
								}
							}
							else if (vw.ViewType == ViewType.Legend)
							{
								// Legends are placed again as they are, because they are not
								// duplicated.
								vwDup = vw;
							}
							else if (withDetailing)
							{
								ElementId vwDupId = vw.Duplicate(ViewDuplicateOption.WithDetailing);
								vwDup = doc.GetElement(vwDupId) as View;
								// The template is applied only when one was chosen and has a
								// non-empty name.
								if (viewTemplate != null && viewTemplate.Name != null && viewTemplate.Name.Length > 0 && templateId != null)
								{
									vwDup.ViewTemplateId = templateId;
								}
								if (nameSuffix != null && nameSuffix.Length > 0)
								{
									// The suffix is added after a space. "Level 1" with suffix "B"
									// becomes "Level 1 B". A name already in use makes the setter
									// throw into the outer catch.
									vwDup.Name = vw.Name + " " + nameSuffix;
								}
							}
							else
							{
								ElementId idupe = vw.Duplicate(ViewDuplicateOption.Duplicate);
								vwDup = doc.GetElement(idupe) as View;
								if (viewTemplate != null && viewTemplate.Name != null && viewTemplate.Name.Length > 0 && templateId != null)
								{
									vwDup.ViewTemplateId = templateId;
								}
								if (nameSuffix != null && nameSuffix.Length > 0)
								{
									vwDup.Name = vw.Name + " " + nameSuffix;
								}
							}
							if (vwDup != null)
							{
								foreach (Viewport vVP in viewPorts)
								{
									// Only the viewport showing the original view on the source
									// sheet is used. The new viewport gets its center, so a view
									// not placed there by a viewport is never placed.
									if (vVP.SheetId == sourceSheet.Id && vVP.ViewId == vw.Id)
									{
										XYZ center = vVP.GetBoxCenter();
										Viewport VP = null;
										VP = Viewport.Create(doc, newViewSheet.Id, vwDup.Id, center);
										SheetViewType placedView = SVT;
										placedView.sheetID = newViewSheet.Id;
										placedView.ViewElementID = vwDup.Id;
										placedViews.Add(placedView);
										if (Settings.UserSettings.Default.PinViewsOnSheets)
										{
											VP.Pinned = true;
										}
									}
								}
							}
						}
						else if (choice == Resources.Strings.PlaceExistingSheetView)
						{
							SheetViewType SVT = sourceViews[index];
							View existingView = null;
							// Only the first entry of ExistingUplacedViews is read. Existing views
							// are placed at the center computed by GetSheetCenter, not at the
							// source view's position.
							UnPlacedViewType unPlacedView = newViewType.ExistingUplacedViews[0].SelectedUnPlacedView;
							ElementId unPlacedViewId = null;
							if (unPlacedView != null && unPlacedView.ViewElementID != null)
							{
								unPlacedViewId = unPlacedView.ViewElementID;
								existingView = doc.GetElement(unPlacedViewId) as View;
								XYZ sheetCenter = GetSheetCenter(newViewSheet.Id);
								if (ReloadType == PageType.Page_NewSheets)
								{
									// A schedule is recognised by comparing the dropdown's Type
									// string with a resource string, not by checking the element's
									// class.
									if (unPlacedView.Type == Resources.Strings.ScheduleSheetInstance)
									{
										ScheduleSheetInstance nScheduleSheetInstance = ScheduleSheetInstance.Create(doc, newViewSheet.Id, unPlacedViewId, sheetCenter);
										SheetViewType placedView = SVT;
										placedView.ViewType = ViewType.Schedule;
										placedView.ViewTypeName = unPlacedView.Type;
										placedView.sheetID = newViewSheet.Id;
										placedView.ViewElementID = nScheduleSheetInstance.Id;
										placedViews.Add(placedView);
										if (Settings.UserSettings.Default.PinViewsOnSheets)
										{
											nScheduleSheetInstance.Pinned = true;
										}
									}
									else if (Viewport.CanAddViewToSheet(doc, newViewSheet.Id, existingView.Id))
									{
										Viewport VP = Viewport.Create(doc, newViewSheet.Id, existingView.Id, sheetCenter);
										SheetViewType placedView = SVT;
										placedView.ViewType = existingView.ViewType;
										placedView.ViewTypeName = unPlacedView.Type;
										placedView.sheetID = newViewSheet.Id;
										placedView.ViewElementID = existingView.Id;
										placedViews.Add(placedView);
										if (Settings.UserSettings.Default.PinViewsOnSheets)
										{
											VP.Pinned = true;
										}
									}
								}
								else if (ReloadType == PageType.Page_AuxiliaryViewSheets)
								{
									if (unPlacedView.Type == Resources.Strings.ScheduleSheetInstance)
									{
										ScheduleSheetInstance nScheduleSheetInstance = ScheduleSheetInstance.Create(doc, newViewSheet.Id, unPlacedViewId, sheetCenter);
										SheetViewType placedView = SVT;
										placedView.ViewType = ViewType.Schedule;
										placedView.ViewTypeName = unPlacedView.Type;
										placedView.sheetID = newViewSheet.Id;
										placedView.ViewElementID = nScheduleSheetInstance.Id;
										placedViews.Add(placedView);
										if (Settings.UserSettings.Default.PinViewsOnSheets)
										{
											nScheduleSheetInstance.Pinned = true;
										}
									}
									// This is not an else branch, so after a schedule is placed
									// the viewport check still runs for the same id.
									if (Viewport.CanAddViewToSheet(doc, newViewSheet.Id, existingView.Id))
									{
										Viewport VP = Viewport.Create(doc, newViewSheet.Id, existingView.Id, sheetCenter);
										SheetViewType placedView = SVT;
										placedView.ViewType = ViewType.Schedule;
										placedView.ViewTypeName = ViewType.Schedule.ToString();
										placedView.sheetID = newViewSheet.Id;
										placedView.ViewElementID = existingView.Id;
										placedViews.Add(placedView);
										if (Settings.UserSettings.Default.PinViewsOnSheets)
										{
											VP.Pinned = true;
										}
									}
								}
							}
						}
						else if (choice == Resources.Strings.CreateNewSheetView)
						{
							SheetViewType SVT = sourceViews[index];
							View vw = doc.GetElement(SVT.ViewElementID) as View;
							ElementId levelId = null;
							// Plan views find their level by the name stored in a parameter. First
							// throws when no level has that name, and the outer catch then ends
							// the whole operation.
							if (vw is ViewPlan)
							{
								Parameter levelParameter = vw.LookupParameter(Resources.Strings.AssociatedLevelParameterName);
								string levelName = levelParameter.AsString();
								FilteredElementCollector levels = new FilteredElementCollector(doc);
								levels.OfClass(typeof(Level));
								levelId = levels.Cast<Level>().First(lvl => lvl.Name == levelName).Id;
							}
							// For schedule rows vw is null, so GetViewFamilyTypes returns every
							// type and CreateNewView returns null. The schedule branch below then
							// places an instance instead. First throws if the filtered list is
							// empty.
							ElementId viewFamilyTypeId = GetViewFamilyTypes(doc, vw, SVT.ViewType).First().Id;
							View newView = CreateNewView(SVT.ViewType, vw, viewFamilyTypeId, levelId);
							if (doc.GetElement(SVT.ViewElementID) is ScheduleSheetInstance)
							{
								foreach (ScheduleSheetInstance tScheduleSheetInstance in scheduleSheetInstances)
								{
									if (tScheduleSheetInstance.Id == SVT.ViewElementID)
									{
										// A revision schedule match ends the search without
										// placing anything.
										if (tScheduleSheetInstance.IsTitleblockRevisionSchedule)
										{
											break;
										}
										foreach (ViewSchedule schedule in schedules)
										{
											if (tScheduleSheetInstance.ScheduleId == schedule.Id)
											{
												XYZ PP = tScheduleSheetInstance.Point;
												PP = new XYZ(PP.X, PP.Y, PP.Z);
												ScheduleSheetInstance nScheduleSheetInstance = ScheduleSheetInstance.Create(doc, newViewSheet.Id, schedule.Id, PP);
												SheetViewType placedView = SVT;
												placedView.ViewType = ViewType.Schedule;
												placedView.ViewTypeName = Resources.Strings.ScheduleSheetInstance;
												placedView.sheetID = newViewSheet.Id;
												placedView.ViewElementID = nScheduleSheetInstance.Id;
												placedViews.Add(placedView);
												if (Settings.UserSettings.Default.PinViewsOnSheets)
												{
													nScheduleSheetInstance.Pinned = true;
												}
												break;
											}
										}
										break;
									}
								}
							}
							else if (vw.ViewType == ViewType.Legend)
							{
								// CreateNewView returns null for legends, so the source legend is
								// reused and placed again.
								newView = vw;
							}
							if (newView != null)
							{
								foreach (Viewport vVP in viewPorts)
								{
									if (vVP.SheetId == sourceSheet.Id && vVP.ViewId == vw.Id)
									{
										XYZ center = vVP.GetBoxCenter();
										Viewport VP = Viewport.Create(doc, newViewSheet.Id, newView.Id, center);
										SheetViewType placedView = SVT;
										placedView.sheetID = newViewSheet.Id;
										placedView.ViewElementID = newView.Id;
										placedViews.Add(placedView);
										if (Settings.UserSettings.Default.PinViewsOnSheets)
										{
											VP.Pinned = true;
										}
									}
								}
							}
						}
						// index advances for every NewViewType, whichever choice was made, keeping
						// it in step with sourceViews.
						index++;
					}
					newTransaction.Commit();
				}
				// Positioning runs in a second transaction after the first has committed, so the
				// new viewports and instances are already in the document when their outlines are
				// read.
				using (Transaction arrangeTransaction = new Transaction(doc, Resources.Strings.ArrangeSheetViews))
				{
					arrangeTransaction.Start();
					if (placedViews != null && placedViews.Count > 0)
					{
						foreach (SheetViewType placedView in placedViews)
						{
							if (doc.GetElement(placedView.ViewElementID) is ScheduleSheetInstance)
							{
								ScheduleSheetInstance scheduleSheetInstance = doc.GetElement(placedView.ViewElementID) as ScheduleSheetInstance;
								SetScheduleSheetInstancesPos(placedView, scheduleSheetInstance, ReloadType);
							}
							else
							{
								// Viewports are found by sheet and view id. A view not found on
								// the sheet gives null, and SetViewportPosition then throws into
								// the catch.
								Viewport vp = GetViewport(placedView.sheetID, placedView.ViewElementID);
								SetViewportPosition(placedView, vp, ReloadType);
							}
						}
					}
					arrangeTransaction.Commit();
				}
			}
			catch (Exception e)
			{
				// Any exception lands here. A started transaction that was not committed is rolled
				// back when disposed, so a failure during placement keeps none of that
				// transaction's changes.
				Console.WriteLine(e.Message);
			}
			return result;
		}

		/// <summary>
		/// Returns true only when both names are plan types: FloorPlan, AreaPlan, CeilingPlan or
		/// EngineeringPlan. Two equal non-plan names such as ("Section", "Section") return false,
		/// so callers test equality separately.
		/// </summary>
		static bool AreCompatibleViewTypes(string v1, string v2)
		{
			if (v1 == ViewType.FloorPlan.ToString() || v1 == ViewType.AreaPlan.ToString() || v1 == ViewType.CeilingPlan.ToString() || v1 == ViewType.EngineeringPlan.ToString())
			{
				if (v2 == ViewType.FloorPlan.ToString() || v2 == ViewType.AreaPlan.ToString() || v2 == ViewType.CeilingPlan.ToString() || v2 == ViewType.EngineeringPlan.ToString())
				{
                    return true;
                }
            }
			return false;
		}

		//Set the parameters of a new sheet from a table row
		static void SetNewSheetParameters(ViewSheet newViewSheet, DataRow d2row)
		{
			if (SheetDataTable != null && NewSheetParameterTypes != null)
			{
				if (SheetDataTable.Columns.Count > 0)
				{
					int i = 0;
					foreach (DataColumn d1column in SheetDataTable.Columns)
					{
						// The number and name columns are skipped, because those are set directly
						// on the sheet rather than as looked-up parameters.
						if (d1column.ColumnName != Resources.Strings.NumberColumnIdentifier && d1column.ColumnName != Resources.Strings.NameColumnIdentifier)
						{
							Parameter p = newViewSheet.LookupParameter(d1column.ColumnName);
							SheetsHandler.Instance.LogParameters(d1column.ColumnName);
							try
							{
								string parameterValue = d2row[i].ToString();
								// Unlike CreateSheets, empty values are also written. Failures
								// such as a missing parameter are swallowed.
								p.Set(parameterValue);
							}
							catch (Exception)
							{
							}
						}
						// i advances for every column, skipped ones included, so it stays aligned
						// with the row's value positions.
						i++;
					}
				}
			}
		}

		//PlaceUnPlacedViews
		static void SetViewportPosition(SheetViewType unPlacedView, Viewport vp, PageType ReloadType)
		{
			Document doc = App.Instance.RevitEnvironment.GetActiveDocument(true);
			List<SheetViewType> lstSVT = null;
			// The template list depends on the page. For any other PageType, lstSVT stays null and
			// the foreach below throws.
			if (ReloadType == PageType.Page_TargetSheets || ReloadType == PageType.Page_NewSheets)
			{
				lstSVT = TargetSheetViewTypes;
            }
			else if (ReloadType == PageType.Page_AuxiliaryViewSheets)
			{
				lstSVT = AuxiliarySheetViewTypes;
			}
			bool found = false;
			SheetViewType foundSVT = null;
			// First pass: a template row matches on the same or a compatible view type and the
			// same Number. For example, a FloorPlan numbered 2 matches a CeilingPlan template
			// numbered 2.
			foreach (SheetViewType SVT in lstSVT)
			{
				if (ReloadType == PageType.Page_TargetSheets || ReloadType == PageType.Page_NewSheets)
				{
					if (SVT.ViewType != unPlacedView.ViewType)
					{
						if (!AreCompatibleViewTypes(SVT.ViewType.ToString(), unPlacedView.ViewType.ToString()))
						{
							continue;
						}
					}
					if (SVT.Number != unPlacedView.Number)
					{
						continue;
					}
					unPlacedView.XPositionChoice = SVT.XPositionChoice;
					unPlacedView.YPositionChoice = SVT.YPositionChoice;
					CopyViewPlacement(SVT, unPlacedView);
					foundSVT = SVT;
					found = true;
					break;
				}
				// In auxiliary mode the match uses ViewTypeName strings, and foundSVT is not set.
				// This means the LeftBottomPanel alignment below runs only for the target and
				// new-sheet pages.
				if (ReloadType == PageType.Page_AuxiliaryViewSheets)
				{
					if (SVT.ViewTypeName == unPlacedView.ViewTypeName || AreCompatibleViewTypes(SVT.ViewTypeName, unPlacedView.ViewTypeName))
					{
						if (SVT.Number == unPlacedView.Number)
						{
							unPlacedView.XPositionChoice = SVT.XPositionChoice;
							unPlacedView.YPositionChoice = SVT.YPositionChoice;
							CopyViewPlacement(SVT, unPlacedView);
							found = true;
							break;
						}
					}
				}
			}
			// Second pass: the Number requirement is dropped, and the first row of a matching type
			// wins.
			if (!found)
			{
				foreach (SheetViewType SVT in lstSVT)
				{
					if (ReloadType == PageType.Page_TargetSheets || ReloadType == PageType.Page_NewSheets)
					{
						if (SVT.ViewType != unPlacedView.ViewType)
						{
							if (!AreCompatibleViewTypes(SVT.ViewType.ToString(), unPlacedView.ViewType.ToString()))
							{
								continue;
							}
						}
						unPlacedView.XPositionChoice = SVT.XPositionChoice;
						unPlacedView.YPositionChoice = SVT.YPositionChoice;
						CopyViewPlacement(SVT, unPlacedView);
						foundSVT = SVT;
						found = true;
						break;
					}
					if (ReloadType == PageType.Page_AuxiliaryViewSheets)
					{
						// Here the template's ViewTypeName is compared with the enum name of the
						// view's ViewType, not with the view's own ViewTypeName.
						if (!(SVT.ViewTypeName == unPlacedView.ViewType.ToString()))
						{
							if (!AreCompatibleViewTypes(SVT.ViewTypeName, unPlacedView.ViewType.ToString()))
							{
								continue;
							}
						}
						unPlacedView.XPositionChoice = SVT.XPositionChoice;
						unPlacedView.YPositionChoice = SVT.YPositionChoice;
						CopyViewPlacement(SVT, unPlacedView);
						found = true;
						break;
					}
				}
			}
			if (found)
			{
				double vsHeight = 0;
				if (ReloadType == PageType.Page_TargetSheets || ReloadType == PageType.Page_NewSheets)
				{
					ElementId tb = unPlacedView.sheetID;
					FamilyInstance tbfi = new FilteredElementCollector(doc, tb)
					.OfCategory(BuiltInCategory.OST_TitleBlocks).FirstElement() as FamilyInstance;
					double w = tbfi.get_Parameter(BuiltInParameter.SHEET_WIDTH).AsDouble();
					// The title block's sheet height is passed through Util.FeetToMillimeters, so
					// it can be used with the template's ViewXPoint, ViewYPoint, ViewWidth and
					// ViewHeight values.
					vsHeight = Util.FeetToMillimeters(tbfi.get_Parameter(BuiltInParameter.SHEET_HEIGHT).AsDouble());
				}
				else if (ReloadType == PageType.Page_AuxiliaryViewSheets)
				{
					vsHeight = AuxTargetSheetViewTypeHoldingTemplate.ViewHeight;
				}
				Outline bb = vp.GetBoxOutline();
				XYZ halfVpOutline = (bb.MaximumPoint - bb.MinimumPoint) / 2;
				// w1 and h1 are the viewport's integer width and height, taken from the corner
				// loop.
				ViewportLoop vvpLoop = GetViewportLoop(vp);
				Point2dInt v00 = vvpLoop[0];
				Point2dInt v01 = vvpLoop[1];
				Point2dInt v11 = vvpLoop[2];
				int w1 = v01.X - v00.X;
				int h1 = v11.Y - v01.Y;
				double ViewportCenterX = 0;
				double ViewportCenterY = 0;
				string vxpChoice = unPlacedView.XPositionChoice;
				// X is set from the template rectangle: Left puts the center at mid-rectangle,
				// Center puts the viewport's left edge at ViewXPoint, and Right puts its right
				// edge at the rectangle's right side. With ViewXPoint 20, ViewWidth 200 and w1
				// 100, this gives 120, 70 and 170. w1/2 is integer division, and (int) truncates
				// before conversion.
				if (vxpChoice == Resources.Strings.LeftOfSheet)
				{
					ViewportCenterX = Util.MillimetersToFeet((int)(unPlacedView.ViewXPoint + unPlacedView.ViewWidth / 2d));
				}
				else if (vxpChoice == Resources.Strings.CenterOfSheet)
				{
					ViewportCenterX = Util.MillimetersToFeet((int)(unPlacedView.ViewXPoint + w1 / 2));
				}
				else if (vxpChoice == Resources.Strings.RightOfSheet)
				{
					ViewportCenterX = Util.MillimetersToFeet((int)(unPlacedView.ViewXPoint + unPlacedView.ViewWidth - w1 / 2));
				}
				// Y is measured down from the sheet top at vsHeight. With vsHeight 600, ViewYPoint
				// 30, ViewHeight 200 and h1 80: Top gives 470, Center gives 530 and Bottom gives
				// 410. A choice that matches none of these leaves that coordinate at 0.
				string vypChoice = unPlacedView.YPositionChoice;
				if (vypChoice == Resources.Strings.TopOfSheet)
				{
					ViewportCenterY = Util.MillimetersToFeet((int)(vsHeight - unPlacedView.ViewYPoint - unPlacedView.ViewHeight / 2d));
				}
				else if (vypChoice == Resources.Strings.CenterOfSheet)
				{
					ViewportCenterY = Util.MillimetersToFeet((int)(vsHeight - unPlacedView.ViewYPoint - h1 / 2));
				}
				else if (vypChoice == Resources.Strings.BottomOfSheet)
				{
					ViewportCenterY = Util.MillimetersToFeet((int)(vsHeight - unPlacedView.ViewYPoint - unPlacedView.ViewHeight + h1 / 2));
				}
				// LeftBottomPanel changes only Y. It moves the viewport so its
				// center-to-view-outline offset matches the template's, adjusted by the difference
				// in view origin Z times 1/scale.
				if (vypChoice == Resources.Strings.LeftBottomPanel && foundSVT != null)
				{
					View ExistingwView = doc.GetElement(vp.ViewId) as View;
					View SVTView = doc.GetElement(foundSVT.ViewElementID) as View;
					int ExistingwViewScale = SVTView.Scale;
					double ExistingPanelCenterY = GetViewportOffsetY(GetViewport(foundSVT.sheetID, foundSVT.ViewElementID), SVTView);
					double currentPanelCenterY = GetViewportOffsetY(vp, ExistingwView);
					double distanceCorrectionThroughScale = (SVTView.Origin.Z - ExistingwView.Origin.Z) * (1d / ExistingwViewScale);
					currentPanelCenterY += distanceCorrectionThroughScale;
					// A pinned viewport is unpinned for the move and then pinned again. Both paths
					// return without calling SetBoxCenter.
					if (vp.Pinned)
					{
						vp.Pinned = false;
						ElementTransformUtils.MoveElement(doc, vp.Id, XYZ.BasisY * (ExistingPanelCenterY - currentPanelCenterY));
						vp.Pinned = true;
						return;
					}
					ElementTransformUtils.MoveElement(doc, vp.Id, XYZ.BasisY * (ExistingPanelCenterY - currentPanelCenterY));
					return;
				}
				// Z keeps half the outline's depth. Only X and Y carry the computed placement.
				XYZ vPoint = new XYZ(ViewportCenterX, ViewportCenterY, halfVpOutline.Z);
				vp.SetBoxCenter(vPoint);
			}
		}

		//Vertical offset between a viewport's center and its view's outline center
		static double GetViewportOffsetY(Viewport vp, View vw)
		{
			// Returns the viewport outline center's Y minus the view outline center's V.
			// SetViewportPosition compares this value between the template and the placed
			// viewport.
			XYZ VpCent = (vp.GetBoxOutline().MaximumPoint + vp.GetBoxOutline().MinimumPoint) / 2;
			UV VwOutlineCent = (vw.Outline.Max + vw.Outline.Min) / 2;
			return VpCent.Y - VwOutlineCent.V;
		}

		//SetScheduleSheetInstances
		static void SetScheduleSheetInstancesPos(SheetViewType unPlacedView, ScheduleSheetInstance scheduleSheetInstance, PageType ReloadType)
		{
			Document doc = App.Instance.RevitEnvironment.GetActiveDocument(true);
			List<SheetViewType> lstSVT = null;
			// Same template choice as SetViewportPosition. Any other PageType leaves lstSVT null.
			if (ReloadType == PageType.Page_TargetSheets || ReloadType == PageType.Page_NewSheets)
			{
				lstSVT = TargetSheetViewTypes;
            }
			else if (ReloadType == PageType.Page_AuxiliaryViewSheets)
			{
				lstSVT = AuxiliarySheetViewTypes;
			}
			bool found = false;
			foreach (SheetViewType SVT in lstSVT)
			{
				if (ReloadType == PageType.Page_TargetSheets || ReloadType == PageType.Page_NewSheets)
				{
					// Unlike SetViewportPosition, compatible plan types are not accepted. The
					// ViewType must be equal, and the Number must match.
					if (SVT.ViewType != unPlacedView.ViewType || SVT.Number != unPlacedView.Number)
					{
						continue;
					}
					unPlacedView.XPositionChoice = SVT.XPositionChoice;
					unPlacedView.YPositionChoice = SVT.YPositionChoice;
					CopyViewPlacement(SVT, unPlacedView);
					found = true;
					break;
				}
				if (ReloadType == PageType.Page_AuxiliaryViewSheets
					&& SVT.ViewTypeName == unPlacedView.ViewTypeName
					&& SVT.Number == unPlacedView.Number)
				{
					unPlacedView.XPositionChoice = SVT.XPositionChoice;
					unPlacedView.YPositionChoice = SVT.YPositionChoice;
					CopyViewPlacement(SVT, unPlacedView);
					found = true;
					break;
				}
			}
			// The second pass, without Number, runs only for Page_TargetSheets and the auxiliary
			// page. On Page_NewSheets an unmatched schedule keeps its point.
			if (!found)
			{
				foreach (SheetViewType SVT in lstSVT)
				{
					if (ReloadType == PageType.Page_TargetSheets)
					{
						if (SVT.ViewType != unPlacedView.ViewType)
						{
							continue;
						}
						unPlacedView.XPositionChoice = SVT.XPositionChoice;
						unPlacedView.YPositionChoice = SVT.YPositionChoice;
						CopyViewPlacement(SVT, unPlacedView);
						found = true;
						break;
					}
					if (ReloadType == PageType.Page_AuxiliaryViewSheets)
					{
						if (SVT.ViewTypeName == unPlacedView.ViewType.ToString())
						{
							unPlacedView.XPositionChoice = SVT.XPositionChoice;
							unPlacedView.YPositionChoice = SVT.YPositionChoice;
							CopyViewPlacement(SVT, unPlacedView);
							found = true;
							break;
						}
					}
				}
			}
			if (found)
			{
				double vsHeight = 0;
				if (ReloadType == PageType.Page_TargetSheets || ReloadType == PageType.Page_NewSheets)
				{
					ElementId tb = unPlacedView.sheetID;
					FamilyInstance tbfi = new FilteredElementCollector(doc, tb)
					.OfCategory(BuiltInCategory.OST_TitleBlocks).FirstElement() as FamilyInstance;
					double w = tbfi.get_Parameter(BuiltInParameter.SHEET_WIDTH).AsDouble();
					vsHeight = Util.FeetToMillimeters(tbfi.get_Parameter(BuiltInParameter.SHEET_HEIGHT).AsDouble());
				}
				else if (ReloadType == PageType.Page_AuxiliaryViewSheets)
				{
					vsHeight = AuxTargetSheetViewTypeHoldingTemplate.ViewHeight;
				}
				// Point is the instance's placement point, so these formulas differ from the
				// viewport-center formulas.
				XYZ pPoint = scheduleSheetInstance.Point;
				View vw = doc.GetElement(scheduleSheetInstance.OwnerViewId) as View;
				BoundingBoxXYZ bBoundingBoxXYZ = scheduleSheetInstance.get_BoundingBox(vw);
				ViewportBoundingBox2dInt sBoundingBoxInt = new ViewportBoundingBox2dInt();
				// With no bounding box in the sheet, the instance is not moved.
				if (bBoundingBoxXYZ != null)
				{
					sBoundingBoxInt.Clear();
					sBoundingBoxInt.ExpandTo(new Point2dInt(bBoundingBoxXYZ.Min));
					sBoundingBoxInt.ExpandTo(new Point2dInt(bBoundingBoxXYZ.Max));
					ViewportLoop sLoop = new ViewportLoop(4);
					sLoop.SetPoints(sBoundingBoxInt.GetPoints());
					Point2dInt v00 = sLoop[0];
					Point2dInt v01 = sLoop[1];
					Point2dInt v11 = sLoop[2];
					int w1 = v01.X - v00.X;
					int h1 = v11.Y - v01.Y;
					double ViewportCenterX = 0;
					double ViewportCenterY = 0;
					string vxpChoice = unPlacedView.XPositionChoice;
					// With ViewXPoint 20, ViewWidth 200 and w1 100: Left gives 70, Center gives 20
					// and Right gives 120.
					if (vxpChoice == Resources.Strings.LeftOfSheet)
					{
						ViewportCenterX = Util.MillimetersToFeet((int)(unPlacedView.ViewXPoint + unPlacedView.ViewWidth / 2d - w1 / 2));
					}
					else if (vxpChoice == Resources.Strings.CenterOfSheet)
					{
						ViewportCenterX = Util.MillimetersToFeet((int)unPlacedView.ViewXPoint);
					}
					else if (vxpChoice == Resources.Strings.RightOfSheet)
					{
						ViewportCenterX = Util.MillimetersToFeet((int)(unPlacedView.ViewXPoint + unPlacedView.ViewWidth - w1));
					}
					string vypChoice = unPlacedView.YPositionChoice;
					// With vsHeight 600, ViewYPoint 30, ViewHeight 200 and h1 80: Top gives
					// 600-30-(100-40)=510, Center gives 570 and Bottom gives 450.
					if (vypChoice == Resources.Strings.TopOfSheet)
					{
						ViewportCenterY = Util.MillimetersToFeet((int)(vsHeight - unPlacedView.ViewYPoint - (unPlacedView.ViewHeight / 2d - h1 / 2)));
					}
					else if (vypChoice == Resources.Strings.CenterOfSheet)
					{
						ViewportCenterY = Util.MillimetersToFeet((int)(vsHeight - unPlacedView.ViewYPoint));
					}
					else if (vypChoice == Resources.Strings.BottomOfSheet)
					{
						ViewportCenterY = Util.MillimetersToFeet((int)(vsHeight - unPlacedView.ViewYPoint - unPlacedView.ViewHeight + h1));
					}
					// Z keeps the instance's current Z, and only X and Y change.
					XYZ pPointNew = new XYZ(ViewportCenterX, ViewportCenterY, pPoint.Z);
					scheduleSheetInstance.Point = pPointNew;
				}
			}
		}

		//Create a new empty view of the same kind as the given view
		private static View CreateNewView(ViewType viewType, View view, ElementId viewFamilyTypeId, ElementId levelId)
		{
			Document doc = App.Instance.RevitEnvironment.GetActiveDocument(true);
			View newView = null;
			// The new view's kind follows the source view's class. Legends, a null view and any
			// other class return null, and the caller handles that case.
			if (view is View3D)
			{
				if ((view as View3D).IsPerspective)
				{
					newView = View3D.CreatePerspective(doc, viewFamilyTypeId);
				}
				else
				{
					newView = View3D.CreateIsometric(doc, viewFamilyTypeId);
				}
			}
			else if (view is ViewDrafting)
			{
				newView = ViewDrafting.Create(doc, viewFamilyTypeId);
			}
			else if (view is ViewPlan)
			{
				if (viewType == ViewType.AreaPlan)
				{
					newView = ViewPlan.CreateAreaPlan(doc, viewFamilyTypeId, levelId);
				}
				else
				{
					newView = ViewPlan.Create(doc, viewFamilyTypeId, levelId);
				}
			}
			else if (view is ViewSection)
			{
				// Sections and detail views are created from a default, enabled BoundingBoxXYZ,
				// not from the source view's extent.
				BoundingBoxXYZ bb = new BoundingBoxXYZ();
				bb.Enabled = true;
				if (viewType == ViewType.Detail)
				{
					newView = ViewSection.CreateDetail(doc, viewFamilyTypeId, bb);
				}
				else
				{
					newView = ViewSection.CreateSection(doc, viewFamilyTypeId, bb);
				}
			}
			else if (view is ViewSchedule)
			{
				// A new schedule is always for the Windows category with height and width fields,
				// whatever the source schedule showed.
				newView = ViewSchedule.CreateSchedule(doc, new ElementId(BuiltInCategory.OST_Windows));
				AddColumn((ViewSchedule)newView, new ElementId(BuiltInParameter.FAMILY_HEIGHT_PARAM));
				AddColumn((ViewSchedule)newView, new ElementId(BuiltInParameter.FAMILY_WIDTH_PARAM));
			}
			return newView;
		}

		public static void AddColumn(ViewSchedule vs, ElementId paramId)
		{
			ScheduleDefinition def = vs.Definition;
			// The field is found by parameter id. When the schedule offers no such field, nothing
			// is added and no error is raised.
			SchedulableField field = def.GetSchedulableFields().FirstOrDefault(sf => sf.ParameterId == paramId);
			if (field != null)
			{
				def.AddField(field);
			}
		}

		//<summary>
		//Gets and condenses the view family types to those expected to be available for the given view
		//</summary>
		//<param name="doc">the document</param>
		//<param name="view">the view</param>
		//<returns>The list of view types that could be used to duplicate the view</returns>
		private static IEnumerable<ViewFamilyType> GetViewFamilyTypes(Document doc, View view, ViewType viewType)
		{
			// The result is a lazy query, and each caller's First runs it. ElementClassFilter with
			// false is not inverted, so only ViewFamilyType elements pass.
			IEnumerable<ViewFamilyType> vfTypes =
			from x in new FilteredElementCollector(doc).WherePasses(new ElementClassFilter(typeof(ViewFamilyType), false)).Cast<ViewFamilyType>()
			select x;
			if (view is View3D)
			{
				return vfTypes.Where(e1 => e1.ViewFamily == ViewFamily.ThreeDimensional);
			}
			if (view is ViewDrafting)
			{
				return vfTypes.Where(e1 => e1.ViewFamily == ViewFamily.Drafting);
			}
			if (view is ViewPlan)
			{
				// Plan view types outside the listed cases fall through to every view family type.
				switch (viewType)
				{
					case ViewType.CeilingPlan:
						return vfTypes.Where(e1 => e1.ViewFamily == ViewFamily.CeilingPlan);
					case ViewType.EngineeringPlan:
						return vfTypes.Where(e1 => e1.ViewFamily == ViewFamily.StructuralPlan);
					case ViewType.FloorPlan:
						return vfTypes.Where(e1 => e1.ViewFamily == ViewFamily.FloorPlan);
					case ViewType.Undefined:
						return vfTypes.Where(e1 => e1.ViewFamily == ViewFamily.Invalid);
					case ViewType.AreaPlan:
						return vfTypes.Where(e1 => e1.ViewFamily == ViewFamily.AreaPlan);
				}
				return vfTypes;
			}
			if (view is ViewSection)
			{
				if (viewType == ViewType.Detail)
				{
					return vfTypes.Where(e1 => e1.ViewFamily == ViewFamily.Detail);
				}
				return vfTypes.Where(e1 => e1.ViewFamily == ViewFamily.Section);
			}
			if (view is ViewSchedule)
			{
				return vfTypes.Where(e1 => e1.ViewFamily == ViewFamily.Schedule);
			}
			// A view of no listed class, including null, gets every view family type.
			return vfTypes;
		}

		//Duplicate Sheets
		internal static bool DuplicateSheets(ObservableCollection<DuplicateSheetType> DuplicateSheetTypeCollection, SheetType sheetData)
		{
			bool result = false;
			Document doc = App.Instance.RevitEnvironment.GetActiveDocument(true);
			try
			{
				View sheetView = doc.GetElement(sheetData.eID) as View;
				ViewSheet vSheet = doc.GetElement(sheetData.eID) as ViewSheet;
				// The source title block is the first title block instance owned by the sheet.
				// First throws when there is none.
				FamilyInstance vTitleBlock = new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).
					OfCategory(BuiltInCategory.OST_TitleBlocks).
					Cast<FamilyInstance>().First(q => q.OwnerViewId == vSheet.Id);
				// Every element the collector finds in the source sheet view. Whatever is not
				// handled as a view, viewport, schedule or the title block is copied as-is to each
				// new sheet.
				ICollection<ElementId> vAnnotations = new FilteredElementCollector(doc, sheetView.Id).ToElementIds();
				FilteredElementCollector viewPorts = new FilteredElementCollector(doc, sheetView.Id).OfClass(typeof(Viewport));
				FilteredElementCollector scheduleSheetInstances = new FilteredElementCollector(doc).
					OwnedByView(sheetView.Id).
					OfClass(typeof(ScheduleSheetInstance));
				FilteredElementCollector schedules = new FilteredElementCollector(doc).OfClass(typeof(ViewSchedule));

				List<ElementId> enquiredIDs = new List<ElementId>();
				List<ElementId> otherIDs = new List<ElementId>();
				// All rows share one transaction. One failure, such as a sheet number already in
				// use, leaves it uncommitted, so no new sheet is kept.
				using (Transaction newTransaction = new Transaction(doc, Resources.Strings.DuplicateSheets))
				{
					newTransaction.Start();

					for (int i = 0; i < DuplicateSheetTypeCollection.Count; i++)
					{
						DuplicateSheetType sT = DuplicateSheetTypeCollection[i];
						string sheetNumber = sT.ID;
						string sheetName = sT.SheetName;
						bool IncludeViews = sT.IncludeViews;
						// New sheets use the source title block's type. Their title block is then
						// moved to the source title block's origin, using an exact distance test.
						ViewSheet newViewSheet = ViewSheet.Create(doc, vTitleBlock.GetTypeId());
						newViewSheet.SheetNumber = sheetNumber;
						newViewSheet.Name = sheetName;
						XYZ sheetPoint = vTitleBlock.GetTransform().Origin;
						LocationPoint locationPoint = new FilteredElementCollector(doc).OwnedByView(newViewSheet.Id).OfCategory(BuiltInCategory.OST_TitleBlocks).FirstElement().
							Location as LocationPoint;
						if (locationPoint.Point.DistanceTo(sheetPoint) != 0)
						{
							locationPoint.Move(sheetPoint - locationPoint.Point);
						}
						// The source rows are read again for each new sheet. Rows whose id is not
						// a View, such as schedule instances, are only recorded in enquiredIDs.
						List<SheetViewType> SheetViewTypes = GetLoadSheetViewData(sheetData);
						foreach (SheetViewType SVT in SheetViewTypes)
						{
							View vw = doc.GetElement(SVT.ViewElementID) as View;
							if (vw == null)
							{
								enquiredIDs.Add(SVT.ViewElementID);
								continue;
							}
							View vwDup = null;
							// Legends are placed again rather than duplicated
							if (vw.ViewType == ViewType.Legend)
							{
								vwDup = vw;
							}
							else if (IncludeViews)
							{
								ElementId vwDupId = vw.Duplicate(ViewDuplicateOption.WithDetailing);
								vwDup = doc.GetElement(vwDupId) as View;
								// Duplicate names get the zero-based row index, then the resource
								// suffix. The first row turns "Level 1" into "Level 1 0" followed
								// by that suffix.
								vwDup.Name = vw.Name + " " + i.ToString() + Resources.Strings.vwDupNameSuffixExtension;
							}
							else
							{
								ElementId idupe = vw.Duplicate(ViewDuplicateOption.Duplicate);
								vwDup = doc.GetElement(idupe) as View;
								vwDup.Name = vw.Name + " " + i.ToString() + Resources.Strings.vwDupNameSuffixExtension;
							}

							//Place the duplicated view where the original viewport sits
							foreach (Viewport vVP in viewPorts)
							{
								if (vVP.SheetId == vSheet.Id && vVP.ViewId == vw.Id)
								{
									XYZ center = vVP.GetBoxCenter();
									Viewport VP = null;
									VP = Viewport.Create(doc, newViewSheet.Id, vwDup.Id, center);
									if (Settings.UserSettings.Default.PinViewsOnSheets)
									{
										VP.Pinned = true;
									}
								}
								// Every source viewport is recorded for each row, placed or not,
								// so none of them is copied again as an annotation.
								enquiredIDs.Add(vVP.Id);
							}
							enquiredIDs.Add(SVT.ViewElementID);
						}
						foreach (ScheduleSheetInstance tScheduleSheetInstance in scheduleSheetInstances)
						{
							if (tScheduleSheetInstance.IsTitleblockRevisionSchedule == false)
							{
								foreach (ViewSchedule vw in schedules)
								{
									if (tScheduleSheetInstance.ScheduleId == vw.Id)
									{
										XYZ PP = tScheduleSheetInstance.Point;
										PP = new XYZ(PP.X, PP.Y, PP.Z);
										// Schedule instances are recreated at the same point,
										// pointing at the same schedule view. Schedules are not
										// duplicated.
										ScheduleSheetInstance nScheduleSheetInstance = ScheduleSheetInstance.Create(doc, newViewSheet.Id, vw.Id, PP);
									}
									// Every schedule view in the document is recorded, whether or
									// not it matched.
									enquiredIDs.Add(vw.Id);
								}
							}
						}
						otherIDs.Clear();
						foreach (ElementId annotationId in vAnnotations)
						{
							// The title block is excluded because the new sheet already has its
							// own.
							if (!enquiredIDs.Contains(annotationId) && annotationId != vTitleBlock.Id)
							{
								otherIDs.Add(annotationId);
							}
						}
						// otherIDs is gathered afresh for each new sheet.
						if (otherIDs.Count > 0)
						{
							ElementTransformUtils.CopyElements(sheetView, otherIDs, newViewSheet, null, null);
						}
					}
					newTransaction.Commit();
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
			return result;
		}

		//Copy the template view's placement
		internal static void CopyViewPlacement(SheetViewType templateView, SheetViewType targetView)
		{
			// Copies only the rectangle. Callers copy XPositionChoice and YPositionChoice
			// themselves.
			targetView.ViewXPoint = templateView.ViewXPoint;
			targetView.ViewYPoint = templateView.ViewYPoint;
			targetView.ViewWidth = templateView.ViewWidth;
			targetView.ViewHeight = templateView.ViewHeight;
		}

		//Get the outline loop of a viewport
		internal static ViewportLoop GetViewportLoop(Viewport viewport)
		{
			ViewportBoundingBox2dInt bBTransform2DInt = new ViewportBoundingBox2dInt();
			XYZ vc = viewport.GetBoxCenter();
			Outline bb = viewport.GetBoxOutline();
			bBTransform2DInt.Clear();
			// The loop is the viewport's box outline as four integer corners. SetViewportPosition
			// reads width from corners 0 to 1 and height from corners 1 to 2.
			bBTransform2DInt.ExpandTo(new Point2dInt(bb.MinimumPoint));
			bBTransform2DInt.ExpandTo(new Point2dInt(bb.MaximumPoint));
			ViewportLoop vVP1Loop = new ViewportLoop(4);
			vVP1Loop.SetPoints(bBTransform2DInt.GetPoints());
			return vVP1Loop;
		}

		//PlaceUnPlacedViews
		internal static bool PlaceUnPlacedViews(List<SheetViewType> PlacedViews, PageType ReloadType)
		{
			bool flag = false;
			Document doc = App.Instance.RevitEnvironment.GetActiveDocument(true);
			try
			{
				using (Transaction newTransaction = new Transaction(doc, Resources.Strings.PlaceUnPlacedViews))
				{
					// All views are positioned in one transaction. A failure on any of them, such
					// as a null viewport, rolls back every move.
					newTransaction.Start();
					if (PlacedViews != null && PlacedViews.Count > 0)
					{
						foreach (SheetViewType unPlacedView in PlacedViews)
						{
							// Schedule rows hold an instance id and go to
							// SetScheduleSheetInstancesPos. All other rows are found as viewports
							// by sheet and view id.
							if (doc.GetElement(unPlacedView.ViewElementID) is ScheduleSheetInstance)
							{
								ScheduleSheetInstance scheduleSheetInstance = doc.GetElement(unPlacedView.ViewElementID) as ScheduleSheetInstance;
								SetScheduleSheetInstancesPos(unPlacedView, scheduleSheetInstance, ReloadType);
							}
							else
							{
								Viewport vp = GetViewport(unPlacedView.sheetID, unPlacedView.ViewElementID);
								SetViewportPosition(unPlacedView, vp, ReloadType);
							}
						}
					}
					newTransaction.Commit();
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
			return flag;
		}

		//NewSheetPlaceUnPlacedViews
		internal static bool NewSheetPlaceUnPlacedViews(List<SheetViewType> PlacedViews, PageType ReloadType)
		{
			bool flag = false;
			Document doc = App.Instance.RevitEnvironment.GetActiveDocument(true);
			try
			{
				using (Transaction newTransaction = new Transaction(doc, Resources.Strings.PlaceUnPlacedViews))
				{
					newTransaction.Start();
					if (PlacedViews != null && PlacedViews.Count > 0)
					{
						List<SheetViewType> lstSVT = null;
						// Only the target and auxiliary pages have a template list here. For any
						// other PageType lstSVT stays null, nothing matches, and no view moves.
						if (ReloadType == PageType.Page_TargetSheets)
						{
							lstSVT = TargetSheetViewTypes;
                        }
						else if (ReloadType == PageType.Page_AuxiliaryViewSheets)
						{
							lstSVT = AuxiliarySheetViewTypes;
						}
						foreach (SheetViewType unPlacedView in PlacedViews)
						{
							ElementId vSheetId = unPlacedView.sheetID;
							// The sheet outline loop gives the sheet size. hw and vh are the width
							// and height passed through Util.MillimetersToFeet, and TL_x and TL_y
							// are corner 0 converted the same way.
							ViewportLoop vsl = GetLoadSheetViewData3(vSheetId);
							Point2dInt corner0 = vsl[0];
							Point2dInt corner1 = vsl[1];
							Point2dInt corner2 = vsl[2];
							double sheetWidthMm = corner1.X - corner0.X;
							double hw = Util.MillimetersToFeet(corner1.X - corner0.X);
							double vh = Util.MillimetersToFeet(corner2.Y - corner1.Y);
							double TL_x = Util.MillimetersToFeet(corner0.X);
							double TL_y = Util.MillimetersToFeet(corner0.Y);
							double LeftPanelWidth = 0;
							double BottomPanelHeight = 0;
							double RightPanelWidth = 0;
							// hw < vh selects the portrait divisor. Panel sizes scale with the
							// sheet width: 594 portrait, or 840 landscape, gives LeftPanelWidth
							// 0.1, BottomPanelHeight 0.04 and RightPanelWidth 0.32.
							if (hw < vh)
							{
								LeftPanelWidth = sheetWidthMm * 0.1 / 594;
								BottomPanelHeight = sheetWidthMm * 0.04 / 594;
								RightPanelWidth = (sheetWidthMm * 0.32) / 594;
							}
							else
							{
								LeftPanelWidth = sheetWidthMm * 0.1 / 840;
								BottomPanelHeight = sheetWidthMm * 0.04 / 840;
								RightPanelWidth = (sheetWidthMm * 0.32) / 840;
							}
							// Uses the stored ViewportObject. Schedule rows have none, so reaching
							// one throws and rolls back the whole transaction.
							Viewport vp = unPlacedView.ViewportObject;
							Outline bb = vp.GetBoxOutline();
							XYZ halfSize = (bb.MaximumPoint - bb.MinimumPoint) / 2;
							double leftViewXPoint = TL_x + halfSize.X + LeftPanelWidth;
							// LeftPanelWidth also serves as the top, bottom and right margin here.
							double topViewYPoint = TL_y + vh - halfSize.Y - LeftPanelWidth;
							double bottomViewYPoint = TL_y + halfSize.Y + LeftPanelWidth + BottomPanelHeight;
							double rightViewXPoint = TL_x + hw - halfSize.X - LeftPanelWidth;
							// Portrait sheets reserve RightPanelWidth at the bottom, and landscape
							// sheets reserve it on the right.
							if (hw < vh)
							{
								bottomViewYPoint = bottomViewYPoint + RightPanelWidth;
							}
							else
							{
								rightViewXPoint = rightViewXPoint - RightPanelWidth;
							}
							bool found = false;

							if (lstSVT != null && lstSVT.Count > 0)
							{
								foreach (SheetViewType SVT in lstSVT)
								{
									if (ReloadType == PageType.Page_TargetSheets)
									{
										// Matching copies only the position choices, not the
										// template rectangle. Matching uses ViewType and Number
										// first, then ViewType alone.
										if (SVT.ViewType != unPlacedView.ViewType
											|| SVT.Number != unPlacedView.Number)
										{
											continue;
										}
										unPlacedView.XPositionChoice = SVT.XPositionChoice;
										unPlacedView.YPositionChoice = SVT.YPositionChoice;
										found = true;
										break;
									}
									if (ReloadType == PageType.Page_AuxiliaryViewSheets)
									{
										if (SVT.ViewTypeName == unPlacedView.ViewType.ToString()
											&& SVT.Number == unPlacedView.Number)
										{
											unPlacedView.XPositionChoice = SVT.XPositionChoice;
											unPlacedView.YPositionChoice = SVT.YPositionChoice;
											found = true;
											break;
										}
									}
								}
								if (!found)
								{
									foreach (SheetViewType SVT in lstSVT)
									{
										if (ReloadType == PageType.Page_TargetSheets)
										{
											if (SVT.ViewType != unPlacedView.ViewType)
											{
												continue;
											}
											unPlacedView.XPositionChoice = SVT.XPositionChoice;
											unPlacedView.YPositionChoice = SVT.YPositionChoice;
											found = true;
											break;
										}
										if (ReloadType == PageType.Page_AuxiliaryViewSheets)
										{
											if (SVT.ViewTypeName == unPlacedView.ViewType.ToString())
											{
												unPlacedView.XPositionChoice = SVT.XPositionChoice;
												unPlacedView.YPositionChoice = SVT.YPositionChoice;
												found = true;
												break;
											}
										}
									}
								}
							}
							if (found)
							{
								double ViewportCenterX = 0;
								double ViewportCenterY = 0;
								string vxpChoice = unPlacedView.XPositionChoice;
								// Left centres the view across the sheet. In landscape this leaves
								// out the right panel: with TL_x 0, hw 3 and RightPanelWidth 0.32
								// it gives 1.34. Center and Right use the margin-based points
								// computed above.
								if (vxpChoice == Resources.Strings.LeftOfSheet)
								{
									if (hw < vh)
									{
										ViewportCenterX = TL_x + hw / 2;
									}
									else
									{
										ViewportCenterX = TL_x + (hw - RightPanelWidth) / 2;
									}
								}
								else if (vxpChoice == Resources.Strings.CenterOfSheet)
								{
									ViewportCenterX = leftViewXPoint;
								}
								else if (vxpChoice == Resources.Strings.RightOfSheet)
								{
									ViewportCenterX = rightViewXPoint;
								}
								string vypChoice = unPlacedView.YPositionChoice;
								// Top centres vertically, leaving out the bottom panel in
								// portrait. Center uses topViewYPoint and Bottom uses
								// bottomViewYPoint.
								if (vypChoice == Resources.Strings.TopOfSheet)
								{
									if (hw < vh)
									{
										ViewportCenterY = TL_y + (vh - RightPanelWidth) / 2;
									}
									else
									{
										ViewportCenterY = TL_y + vh / 2;
									}
								}
								else if (vypChoice == Resources.Strings.CenterOfSheet)
								{
									ViewportCenterY = topViewYPoint;
								}
								else if (vypChoice == Resources.Strings.BottomOfSheet)
								{
									ViewportCenterY = bottomViewYPoint;
								}
								XYZ vPoint = new XYZ(ViewportCenterX, ViewportCenterY, halfSize.Z);
								// The new center keeps the box's half-depth as Z. The viewport is
								// pinned afterwards when the user setting asks for it.
								vp.SetBoxCenter(vPoint);
								if (Settings.UserSettings.Default.PinViewsOnSheets)
								{
									vp.Pinned = true;
								}
							}
						}
					}
					newTransaction.Commit();
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
			return flag;
		}
		#endregion
	}
}
