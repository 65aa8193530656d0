/*
 * Records which grading family and parent feature line each generated child line belongs to, and
 * uses that record to find, erase and clean up a family's grading. TagFeatureLine and TagPolyLine
 * write extended data under one registered application name, calling RegAppExists first so the
 * name is registered. FeatureLineBelongsToParentFeature and TrackeeExistsOn read that data back by
 * field position. EraseFamilyGrading and GetFeaturelinesForFamily scan model space for feature
 * lines and test each one against the family's parent lines. After erasing, EraseFamilyGrading
 * removes the family's breaklines from the selected TIN surface and rebuilds it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using Autodesk.Civil.DatabaseServices;
using System.Xml.XPath;
using Autodesk.CivilPlatform.Interop;
using Autodesk.Aec.DatabaseServices;
using Autodesk.Aec.PropertyData.DatabaseServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Runtime;


using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices.Filters;
using Autodesk.AutoCAD.Colors;

using Document = Autodesk.AutoCAD.ApplicationServices.Document;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
using DBObject = Autodesk.AutoCAD.DatabaseServices.DBObject;
using Autodesk.AutoCAD.Windows;

using TELBEZO.CIM.AutoGrader;

using TELBEZO.Util;
using TELBEZO.CIM.AutoGrader.Enums;

using Modes = Autodesk.AutoCAD.DatabaseServices.OpenMode;
using dir = System.Collections.Generic.List<string>;
using Autodesk.AutoCAD.Internal;
using TELBEZO.Products.Data.DataInterface;


using System.Runtime.CompilerServices;



namespace TELBEZO.CIM.AutoGrader
{
    partial class AutoGrader: ProgressReporter
    {
		#region EraseFamilyGrading

		/// <summary>
		/// Collects the family's child feature lines in two passes and erases them after
		/// confirmation. The first pass matches lines to each listed parent, and the second
		/// optionally matches any line tagged with the family. Then, if a surface is set, it
		/// removes that surface's breaklines whose description equals the family's breakline
		/// description, whether or not the user agreed to the erase.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EraseFamilyGrading(GradingFamilyWrapper family)
		{
			Document doc = Application.DocumentManager.MdiActiveDocument;
			Database db = doc.Database;
			Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;

			// Ids confirmed for erasing; matched lines move here from allFeatureLines so that no
			// line is counted twice.
			List<ObjectId> objToErase = new List<ObjectId> { };
			List<ObjectId> allFeatureLines = new List<ObjectId> { };

			using (Transaction myTrans = doc.TransactionManager.StartTransaction())
			{
				using (BlockTable bt = myTrans.GetObject(db.BlockTableId, OpenMode.ForRead, false) as BlockTable)
				{
					using (BlockTableRecord btr = myTrans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead, false) as BlockTableRecord)
					{
						// The class comparison is exact, so only objects whose runtime class is
						// FeatureLine itself are kept, not derived classes.
						allFeatureLines = (btr.Cast<ObjectId>().Where(y => y.ObjectClass == RXClass.GetClass(typeof(FeatureLine)))).ToList<ObjectId>();
					}
				}

				myTrans.Commit();
			}



			// In Perpendicular grading with GradeExisting, a child is matched by parent handle
			// plus a divided flag of "True" instead of by its own stored handle.
			bool chosenExisting = default;
			if (family.GradingType == GradingTypeEnum.Perpendicular && family.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
			{
				chosenExisting = true;
			}

			using (Transaction readTrans = doc.TransactionManager.StartTransaction())
			{
			foreach (Handle item in family.ParentFeatureLines)
			{
				// Passing false means a handle that is not in the database is not given a new id.
				ObjectId parentFLid = db.GetObjectId(false, item, 0);

				// Iterating backwards lets matched ids be removed from the list without skipping
				// the next element.
				for (int i = allFeatureLines.Count - 1; i >= 0; i--)
				{
					var item1 = allFeatureLines[i];
					if (FeatureLineBelongsToParentFeature(family.FamilyName, family.FamilyGuid, item1, parentFLid, chosenExisting))
					{
						objToErase.Add(item1);
						allFeatureLines.Remove(item1);
					}
				}
			}



			
			// Any line still unmatched but tagged with this family (divided lines) is found here
			// by passing a null parent id, which skips every handle check.
			bool found = default;

			foreach (ObjectId item in allFeatureLines)
			{
				if (FeatureLineBelongsToParentFeature(family.FamilyName, family.FamilyGuid, item, new ObjectId(), chosenExisting))
				{
					found = true;
					break;
				}
			}

			bool dividedByEndpoints = default;
			// The question is asked only when such a line exists; a Yes answer adds those lines to
			// the erase set.
			if (found && System.Windows.Forms.MessageBox.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3348), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3576), System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
			{
				dividedByEndpoints = true;
			}
			
			if (dividedByEndpoints)
			{
				for (int i = allFeatureLines.Count - 1; i >= 0; i--)
				{
					var item = allFeatureLines[i];
					if (FeatureLineBelongsToParentFeature(family.FamilyName, family.FamilyGuid, item, new ObjectId(), chosenExisting))
					{
						objToErase.Add(item);
						allFeatureLines.Remove(item);
					}
				}
			}
			readTrans.Commit();
			}
			

			// The prompt shows how many lines will be erased; if the user answers No, nothing is
			// erased, but the breakline cleanup below still runs.
			if (System.Windows.Forms.MessageBox.Show(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3640) + objToErase.Count.ToString() + fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3678), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3744), System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
			{
				using (doc.LockDocument())
				{
					using (Transaction myTrans = doc.TransactionManager.StartTransaction())
					{
						// A default Handle means the family has no selected surface.
						if (family.SelectedSurface != new Handle())
						{
							ObjectId surfaceId = db.GetObjectId(false, family.SelectedSurface, 0);

							// GetObject on the ObjectId opens the surface in the transaction
							// started above, the current top transaction.
							using (TinSurface tin = surfaceId.GetObject(Modes.ForWrite) as TinSurface)
							{
								foreach (ObjectId item in objToErase)
								{
									using (Entity entity = (Entity)myTrans.GetObject(item, Modes.ForWrite))
									{
										if (entity != null)
										{
											allFeatureLines.Remove(item);
											entity.Erase();
										}
									}
								}

								// The surface is rebuilt after the erase so that it no longer uses
								// the removed lines.
								tin.Rebuild();
								objToErase.Clear();
							}
						}
						else
						{
							foreach (ObjectId item in objToErase)
							{
								using (Entity entity = (Entity)myTrans.GetObject(item, Modes.ForWrite))
								{
									if (entity != null)
									{
										allFeatureLines.Remove(item);
										entity.Erase();
									}
								}
							}
						}

						myTrans.Commit();
					}
				}
			}




			// The using statements wrap only the if block, so with no surface the transaction is
			// disposed without being committed.
			using (doc.LockDocument())
			using (Transaction surfaceTrans = doc.TransactionManager.StartTransaction())
			if (family.SelectedSurface != new Handle())
			{
				ObjectId surfaceHandle = db.GetObjectId(false, family.SelectedSurface, 0);

				using (TinSurface tin = surfaceHandle.GetObject(Modes.ForWrite) as TinSurface)
				{
					Autodesk.Civil.DatabaseServices.SurfaceDefinitionBreaklines breaklines = tin.BreaklinesDefinition;
					string descX = "";
					// This choice must match the description the breaklines were given, or none
					// are found. The description is the custom text or else the family name.
					if (family.BreaklineSettings.SelectedFamilyDescription == Enums.FamilyDescriptionEnum.CustomDescription)
					{
						descX = family.BreaklineSettings.DescriptionText;
					}
					else
					{
						descX = family.FamilyName;
					}

					// Removing from the end keeps lower indices valid; with three breaklines the
					// loop checks indices 2, 1, then 0.
					for (int i = breaklines.Count - 1; i >= 0; i--)
					{
						if (breaklines[i].Description == descX)
						{
							tin.BreaklinesDefinition.RemoveAt(i);
						}
					}

					tin.Rebuild();
				}
				surfaceTrans.Commit();
			}


			// Flushing queued graphics and regenerating makes the erased lines and the rebuilt
			// surface show in the drawing.
			doc.TransactionManager.EnableGraphicsFlush(true);
			doc.TransactionManager.QueueForGraphicsFlush();
			Utils.FlushGraphics();
			ed.Regen();
		}

		#endregion

		#region GetFeaturelinesForFamily

		/// <summary>
		/// Returns true if at least one parent in the family has at least one matching child
		/// feature line. A true result means there is existing grading to delete. Setting
		/// ignoreLinesToGrade forces matching by the child's own handle even in GradeExisting mode.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool GetFeaturelinesForFamily(GradingFamilyWrapper family, ProgressEventArgs e, bool ignoreLinesToGrade = false)
		{
			bool deleteSelected = false;

			Document doc = Application.DocumentManager.MdiActiveDocument;
			Database db = doc.Database;


			using (Transaction myTrans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
			{
				using (BlockTable bt = myTrans.GetObject(db.BlockTableId, OpenMode.ForRead, false) as BlockTable)
				{
					using (BlockTableRecord btr = myTrans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead, false) as BlockTableRecord)
					{
						// Parent handles are resolved to ids first, because the matching test
						// compares against the parent object's handle.
						List<ObjectId> allParentFeatureLines = new List<ObjectId>();

						foreach (Handle item in family.ParentFeatureLines)
						{
							ObjectId parentFLid = db.GetObjectId(false, item, 0);
							allParentFeatureLines.Add(parentFLid);
						}

						List<ObjectId> allFeatureLines = btr.Cast<ObjectId>().Where(y => y.ObjectClass == RXClass.GetClass(typeof(FeatureLine))).ToList<ObjectId>();

						bool chosenExisting = false;
						if (!ignoreLinesToGrade && family.GradingType == GradingTypeEnum.Perpendicular && family.SelectedLinesToGradeOption == LinesToGradeEnum.GradeExisting)
						{
							chosenExisting = true;
						}


						int totalParentFeatureLines = allParentFeatureLines.Count;

						int countOuter = 1;
						foreach (ObjectId item in allParentFeatureLines)
						{
							// parent line ProgressBar Update
							AddinHelper.UpdateProgressBar(e, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3786), "Establishing child lines for each parent line", countOuter * 100 / totalParentFeatureLines);


							foreach (ObjectId item1 in allFeatureLines)
							{
								if (FeatureLineBelongsToParentFeature(family.FamilyName, family.FamilyGuid, item1, item, chosenExisting))
								{
									deleteSelected = true;
									// Only the inner search stops; the outer loop keeps going so
									// the progress bar still advances through every parent.
									break;
								}
							}

							countOuter++;
						}
					}
				}

				myTrans.Commit();
			}

			return deleteSelected;
		}
		#endregion

		#region FeatureLineBelongsToParentFeature

		/// <summary>
		/// Reads the candidate's xdata for the registered application and checks the family and
		/// parent fields. The family field may hold the family guid or the family name, and either
		/// is accepted. With a null parentId only the family is checked. Objects are opened through
		/// ObjectId.GetObject, so the caller must have a transaction open.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static bool FeatureLineBelongsToParentFeature(string familyName, Guid familyGuid, ObjectId featureLine, ObjectId parentId, bool chosenExisting = false)
		{
			Document doc = Application.DocumentManager.MdiActiveDocument;
			Editor ed = doc.Editor;

			bool IsVal = false;
			ResultBuffer rb;
			using (DBObject o = featureLine.GetObject(Modes.ForRead))
			{
				rb = o.GetXDataForApplication(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3842));
			}

			if (rb == null)
			{
				IsVal = false;
			}
			else
			{
				// The match depends on the mode. With chosenExisting, it needs the stored parent
				// handle and a divided flag equal to true.ToString(), which is "True". Otherwise,
				// it needs the stored parent handle and a stored child handle equal to the
				// candidate's own handle.
				if (parentId != new ObjectId())
				{
					using (Autodesk.Civil.DatabaseServices.FeatureLine parentFL = parentId.GetObject(Modes.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine)
					{
						using (Autodesk.Civil.DatabaseServices.FeatureLine featureLinez = featureLine.GetObject(Modes.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine)
						{
							TypedValue[] values = rb.AsArray();
							
								if (values != null && values.Count() >= 4 && (values[0].Value).ToString() == fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3842))
								{
									// x data Metadata: Type/ FamilyGuid/ Parent FL Handle/ Child FL Handle/ Divided(false)
									string gX = (values[1].Value).ToString();
									// The stored handle check means a line whose stored child
									// handle is not its own handle, such as a copy that kept the
									// xdata, is not accepted as that parent's child.
									if (gX == familyGuid.ToString())
									{
										string parentX = (values[2].Value).ToString();
										string featureLineX = (values[3].Value).ToString();

										if (chosenExisting)
										{
											if (parentX == parentFL.Handle.ToString() && (values[4].Value).ToString() == true.ToString())
											{
												IsVal = true;
											}
										}
										else if (parentX == parentFL.Handle.ToString() && featureLineX == featureLinez.Handle.ToString())
										{
											IsVal = true;
										}
									}
									else if (gX == familyName)
									{
										string parentX = (values[2].Value).ToString();
										string featureLineX = (values[3].Value).ToString();

										if (chosenExisting)
										{
											if (parentX == parentFL.Handle.ToString() && (values[4].Value).ToString() == true.ToString())
											{
												IsVal = true;
											}
										}
										else if (parentX == parentFL.Handle.ToString() && featureLineX == featureLinez.Handle.ToString())
										{
											IsVal = true;
										}
									}
								}
							
						}
					}
				}
				else
				{
					// With no parent to compare, any line tagged with the family's guid or name
					// counts as a member.
					TypedValue[] values = rb.AsArray();
					
						if (values != null && values.Count() >= 4 && (values[0].Value).ToString() == fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3842))
						{
							// x data Metadata: Type/ FamilyGuid/ Parent FL Handle/ Child FL Handle/ Divided(true)
							string gX = (values[1].Value).ToString();
							if (gX == familyGuid.ToString())
							{
								IsVal = true;
							}
							else if (gX == familyName)
							{
								IsVal = true;
							}
						}
					
				}


				// The buffer is disposed in both branches once its values have been read.
				rb.Dispose();

			}

			return IsVal;
		}
		#endregion

		#region TagFeatureLine

		/// <summary>
		/// Tags a feature line with five values: the application name (code 1001), then as strings
		/// (code 1000) the family guid, the parent handle, the line's own handle and the divided
		/// flag. FeatureLineBelongsToParentFeature reads these by position.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static void TagFeatureLine(Guid familyGuid, Handle featureLineHandle, Handle parentFLisionHandle, bool divided = false)
		{
			Document doc = Application.DocumentManager.MdiActiveDocument;
			Database db = doc.Database;
			using (Transaction myTrans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
			{
				// An application name must be in the RegApp table before xdata using it can be
				// assigned. RegAppExists runs its own transaction, nested inside this one.
				RegAppExists(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3842));

				ObjectId id = db.GetObjectId(false, parentFLisionHandle, 0);
				using (Autodesk.Civil.DatabaseServices.FeatureLine parentFLision = id.GetObject(Modes.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine)
				{
					ObjectId id2 = db.GetObjectId(false, featureLineHandle, 0);
					using (Autodesk.Civil.DatabaseServices.FeatureLine featureLine = id2.GetObject(Modes.ForWrite) as Autodesk.Civil.DatabaseServices.FeatureLine)
					{
						ResultBuffer rb = new ResultBuffer(
							new TypedValue(1001, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3842)),
							new TypedValue(1000, familyGuid.ToString()),
							new TypedValue(1000, parentFLision.Handle.ToString()),
							new TypedValue(1000, featureLine.Handle.ToString()),
							new TypedValue(1000, divided.ToString())
						);
						// Setting XData with this buffer writes the data registered under this
						// application name. The commit below makes the tag persist.
						myTrans.GetObject(id2, Modes.ForWrite).XData = rb;

						myTrans.Commit();

						return;
					}
				}
			}
		}
		#endregion

		#region TagPolyLine

		/// <summary>
		/// Tags a polyline with three values: the application name, the parent handle and the
		/// polyline's own handle, in the layout TrackeeExistsOn reads back.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static void TagPolyLine(Handle parentFLisionHandle, Handle polyLineHandle)
		{
			Document doc = Application.DocumentManager.MdiActiveDocument;
			Database db = doc.Database;

			using (Transaction myTrans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
			{
				RegAppExists(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3842));
				ObjectId id2 = db.GetObjectId(false, polyLineHandle, 0);
				using (Autodesk.AutoCAD.DatabaseServices.Polyline polyline = id2.GetObject(Modes.ForRead) as Autodesk.AutoCAD.DatabaseServices.Polyline)
				{
					ResultBuffer rb = new ResultBuffer(
							new TypedValue(1001, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3842)),
							new TypedValue(1000, parentFLisionHandle.ToString()),
							new TypedValue(1000, polyline.Handle.ToString())
						);
					myTrans.GetObject(id2, Modes.ForWrite).XData = rb;

					myTrans.Commit();
					return;
				}
			}
		}
		#endregion

		#region TrackeeExistsOn

		/// <summary>
		/// Returns true only when the object's xdata holds the given handle as its parent field and
		/// its own current handle as its second field. If the object has no xdata for the
		/// application, or the data is shorter than three values, it returns false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static bool TrackeeExistsOn(Handle polyLineHandle, ObjectId polylineId)
		{
			Document doc = Application.DocumentManager.MdiActiveDocument;
			Editor ed = doc.Editor;


			Transaction myTrans = doc.TransactionManager.StartTransaction();
			using (myTrans)
			{
				Handle objectId;


				ResultBuffer rb;

				using (DBObject dbobject = polylineId.GetObject(Modes.ForRead))
				{
					rb = dbobject.GetXDataForApplication(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3842));
					objectId = dbobject.Handle;
				}

				if (rb == null)
				{
					return false;
				}
				else
				{
					bool returnVal = false;

					TypedValue[] values = rb.AsArray();
					if (values != null && values.Count() >= 3 && (values[0].Value).ToString() == fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(3842))
					{
						// x data Metadata: Type/ Parent FL Handle/ Polyline Handle
						string pLH = (values[1].Value).ToString();
						if (pLH == polyLineHandle.ToString())
						{
							string childLineString = (values[2].Value).ToString();

							// Comparing against the object's current handle rejects objects that
							// carry another object's stored handle.
							if (childLineString == objectId.ToString())
							{
								returnVal = true;
							}
						}
					}

					rb.Dispose();

					return returnVal;
				}
			}
		}
		#endregion

		#region RegAppExists

		/// <summary>
		/// Ensures the given application name is registered, adding a RegAppTableRecord if it is
		/// missing. The table is opened for read and upgraded to write only when a record must be
		/// added. The new record is registered with the transaction so that the commit saves it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static void RegAppExists(string regAppName)
		{
			Document doc = Application.DocumentManager.MdiActiveDocument;
			Editor ed = doc.Editor;



			Transaction myTrans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction();
			using (myTrans)
			{
				using (RegAppTable regTable = (RegAppTable)myTrans.GetObject(doc.Database.RegAppTableId, OpenMode.ForRead, false))
				{
					if (regTable.Has(regAppName) == false)
					{
						regTable.UpgradeOpen();

						RegAppTableRecord newReg = new RegAppTableRecord();
						newReg.Name = regAppName;

						regTable.Add(newReg);

						myTrans.AddNewlyCreatedDBObject(newReg, true);
					}
				}

				myTrans.Commit();
			}
		}

		#endregion
    }
}
