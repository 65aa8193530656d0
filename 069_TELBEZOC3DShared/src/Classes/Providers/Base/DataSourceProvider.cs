/*
 * An abstract base for providers that turn a Civil 3D drawing into a list of object ids or handles
 * for a filter UI, and that raise property-change notifications. GetFilteredObjectIds asks the
 * subclass for candidate ids through GetObjectIds, reads each one's criteria through
 * GetFilterCriteria and keeps those that FilterSettings.Matches accepts. BlockProvider instances
 * also get a second pass using dynamic-block criteria. The protected helpers run editor prompts
 * (single entity, single selection, or multi-object selection merged with previously chosen
 * handles) and convert picked ids to handles inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.C3D.Shared.Classes.Providers.DataSources;
using TELBEZO.C3D.Shared.Enums;
using TELBEZO.C3D.Shared.Windows;

namespace TELBEZO.C3D.Shared.Classes.Providers.Base
{
	/// <summary>
	/// Subclasses supply the name, the FilterFields flags, the candidate ids, the per-object
	/// criteria and the interactive selection entry points; this class holds no state of its own
	/// beyond the event.
	/// </summary>
	internal abstract class DataSourceProvider : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// CallerMemberName fills propName with the calling member's name, so a property setter can
		/// call this with no argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RaisePropertyChanged([CallerMemberName] string propName = null)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
		}

		/// <summary>
		/// Reads the block table and model space for read only, then keeps ids whose runtime class
		/// is T or derives from it. For example, with T as Curve, both lines and arcs are returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ObjectId[] GetModelSpaceIdsOfType<T>(Transaction trans, Database db)
		{
			using (BlockTable blockTable = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable)
			{
				using (BlockTableRecord modelSpace = trans.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord)
				{
					return modelSpace.OfType<ObjectId>().Where((ObjectId id) => id.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(T)))).ToArray<ObjectId>();
				}
			}
		}

		/// <summary>
		/// Candidates run through the query only when CanMatchFilterFields returns false for this
		/// provider's own FilterFields; otherwise the result is an empty array.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectId[] GetFilteredObjectIds(Database db, Transaction trans, FilterSettings filterSettings)
		{
			if (!this.CanMatchFilterFields(filterSettings, this.FilterFields))
			{
				// Erased, effectively erased and invalid ids are skipped before GetFilterCriteria
				// is called, so subclasses never read criteria for such ids.
				List<ObjectId> second = (from id in this.GetObjectIds(db, trans)
				where !id.IsErased && !id.IsEffectivelyErased && id.IsValid
				select new
				{
					Id = id,
					Filter = this.GetFilterCriteria(db, trans, id)
				} into pair
				where filterSettings.Matches(pair.Filter)
				select pair.Id).ToList<ObjectId>();
				DataSourceProvider dataSourceProvider = this;
				// For a BlockProvider, ids rejected by the first pass get a second chance with
				// dynamic-block criteria. For example, if candidates are A, B and C and only A
				// matches, then B and C are re-tested. Any id whose dynamic criteria are null is
				// dropped.
				BlockProvider blockProvider = dataSourceProvider as BlockProvider;
				if (blockProvider != null)
				{
					// Except removes ids that already matched, so no id is added twice by the
					// second pass.
					second.AddRange((from id in this.GetObjectIds(db, trans).Except(second)
					where !id.IsErased && !id.IsEffectivelyErased && id.IsValid
					select new
					{
						Id = id,
						Filter = blockProvider.GetDynamicBlockCriteria(trans, id)
					} into pair
					where pair.Filter != null && filterSettings.Matches(pair.Filter)
					select pair.Id).ToList<ObjectId>());
				}
				return second.ToArray<ObjectId>();
			}
			return new ObjectId[0];
		}

		public abstract ObjectId GetSelection();

		protected abstract List<ObjectId> GetObjectIds(Database db, Transaction trans);

		public abstract List<Handle> GetManualObjectSelection(List<Handle> previousHandles);

		/// <summary>
		/// Asks for exactly one object (SingleOnly), filtered by DXF class names. It returns the
		/// first picked id, or ObjectId.Null for any status other than OK, such as a cancel.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ObjectId PickSingleObject(params string[] rxClasses)
		{
			PromptSelectionOptions promptSelectionOptions = new PromptSelectionOptions
			{
				AllowDuplicates = false,
				SingleOnly = true
			};
			TypedValue[] filterList;
			// One class gives a single group-code-0 entry, and no classes give an empty filter.
			// Three classes give five entries: two -4 conditional-operator entries built from
			// localized strings, with the three names between them.
			if (rxClasses.Length == 1)
			{
				filterList = new TypedValue[]
				{
					new TypedValue(0, rxClasses[0])
				};
			}
			else if (rxClasses.Length == 0)
			{
				filterList = new TypedValue[0];
			}
			else
			{
				List<TypedValue> list = new List<TypedValue>
				{
					new TypedValue(-4, StringResources.LocalizedStrings.GetString(3798))
				};
				list.AddRange(rxClasses.Select((string s) => new TypedValue(0, s)));
				list.Add(new TypedValue(-4, StringResources.LocalizedStrings.GetString(3808)));
				filterList = list.ToArray();
			}
			PromptSelectionResult selection = Application.DocumentManager.CurrentDocument.Editor.GetSelection(promptSelectionOptions, new SelectionFilter(filterList));
			if (selection.Status == PromptStatus.OK)
			{
				ObjectId objectId = selection.Value[0].ObjectId;
				return objectId;
			}
			return ObjectId.Null;
		}

		/// <summary>
		/// Highlights the previously chosen objects and prompts for more. It returns the handles of
		/// the new picks followed by any previous handles not among them. For example, previous
		/// [H1,H2] and picked [H2,H3] give [H2,H3,H1].
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected List<Handle> GetManualObjectSelection(List<Handle> previousHandles, params string[] rxClasses)
		{
			List<Handle> result = new List<Handle>();
			using (Transaction transaction = Common.GetDatabase().TransactionManager.StartTransaction())
			{
				Database droppedDatabase = Common.GetDatabase();
				Editor editor = Common.GetCurrentDocument().Editor;
				ObjectIdCollection objectIdCollection = new ObjectIdCollection();
				// GetObjectId is called with createIfNotFound false, so each previous handle must
				// resolve in the current database.
				foreach (Handle handle in previousHandles)
				{
					ObjectId objectId = droppedDatabase.GetObjectId(false, handle, 0);
					objectIdCollection.Add(objectId);
				}
				EntityHighlighter entityHighlighter = new EntityHighlighter();
				entityHighlighter.SetHighlight(objectIdCollection, true);
				// The implied (pickfirst) set is cleared before SelectImplied. The interactive
				// prompt runs only when SelectImplied reports Error; any other status clears the
				// implied set again and is used as is.
				editor.SetImpliedSelection(new ObjectId[0]);
				PromptSelectionResult selection = editor.SelectImplied();
				if (selection.Status == PromptStatus.Error)
				{
					PromptSelectionOptions promptSelectionOptions = new PromptSelectionOptions();
					promptSelectionOptions.MessageForAdding = StringResources.LocalizedStrings.GetString(3818);
					List<TypedValue> list = new List<TypedValue>();
					list.Add(new TypedValue(-4, StringResources.LocalizedStrings.GetString(3798)));
					foreach (string text in rxClasses)
						list.Add(new TypedValue(0, text));
					list.Add(new TypedValue(-4, StringResources.LocalizedStrings.GetString(3808)));
					SelectionFilter filterList = new SelectionFilter(list.ToArray());
					selection = editor.GetSelection(promptSelectionOptions, filterList);
				}
				else
					editor.SetImpliedSelection(new ObjectId[0]);
				// On cancel or an empty prompt, result stays empty, so the method ends up
				// returning just the previous handles.
				if (selection.Status == PromptStatus.OK)
				{
					try
					{
						ObjectId[] objectIds = selection.Value.GetObjectIds();
						result = this.GetHandles(transaction, objectIds);
					}
					catch (System.Exception ex)
					{
						// A failure while converting ids is shown through the filter window's
						// exception handler and not rethrown; result then keeps whatever it held
						// before the failing call.
						FilterWindow.GetInstance().ViewModel.CivilAddIn.ExceptionHandler.Show(ex, StringResources.LocalizedStrings.GetString(3852), null);
					}
				}
				foreach (Handle handle2 in previousHandles)
				{
					if (!result.Contains(handle2))
						result.Add(handle2);
				}
				// The same collection used to switch highlighting on is used to switch it off, so
				// only ids in that collection lose their highlight.
				entityHighlighter.SetHighlight(objectIdCollection, false);
				transaction.Commit();
			}
			return result;
		}

		/// <summary>
		/// Shortcut that requires an exact class match for every allowed type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ObjectId GetSelection(params Type[] types)
		{
			return this.GetSelection(true, types);
		}

		/// <summary>
		/// Prompts for a single entity and returns its id, or ObjectId.Null when the prompt does
		/// not end with OK.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ObjectId GetSelection(bool exactType, params Type[] types)
		{
			PromptEntityOptions promptEntityOptions = new PromptEntityOptions(StringResources.LocalizedStrings.GetString(3912));
			// The reject message is set before AddAllowedClass, as PromptEntityOptions requires a
			// reject message before classes can be added.
			promptEntityOptions.SetRejectMessage(StringResources.LocalizedStrings.GetString(3942));
			Type[] array = types;
			foreach (Type type in array)
				promptEntityOptions.AddAllowedClass(type, exactType);
			PromptEntityResult entity = Application.DocumentManager.CurrentDocument.Editor.GetEntity(promptEntityOptions);
			if (entity.Status == PromptStatus.OK)
				return entity.ObjectId;
			return ObjectId.Null;
		}

		/// <summary>
		/// Same flow as the string-based overload, but each Type is turned into its DXF name
		/// through its runtime class to build the filter.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected List<Handle> GetManualObjectSelection(List<Handle> previousHandles, params Type[] types)
		{
			List<Handle> result = new List<Handle>();
			using (Transaction transaction = Common.GetDatabase().TransactionManager.StartTransaction())
			{
				Database droppedDatabase = Common.GetDatabase();
				Editor editor = Common.GetCurrentDocument().Editor;
				ObjectIdCollection objectIdCollection = new ObjectIdCollection();
				foreach (Handle handle in previousHandles)
				{
					ObjectId objectId = droppedDatabase.GetObjectId(false, handle, 0);
					objectIdCollection.Add(objectId);
				}
				EntityHighlighter entityHighlighter = new EntityHighlighter();
				entityHighlighter.SetHighlight(objectIdCollection, true);
				editor.SetImpliedSelection(new ObjectId[0]);
				PromptSelectionResult selection = editor.SelectImplied();
				if (selection.Status == PromptStatus.Error)
				{
					PromptSelectionOptions promptSelectionOptions = new PromptSelectionOptions();
					promptSelectionOptions.MessageForAdding = StringResources.LocalizedStrings.GetString(3818);
					List<TypedValue> list = new List<TypedValue>();
					list.Add(new TypedValue(-4, StringResources.LocalizedStrings.GetString(3798)));
					foreach (Type type in types)
						list.Add(new TypedValue(0, RXObject.GetClass(type).DxfName));
					list.Add(new TypedValue(-4, StringResources.LocalizedStrings.GetString(3808)));
					SelectionFilter filterList = new SelectionFilter(list.ToArray());
					selection = editor.GetSelection(promptSelectionOptions, filterList);
				}
				else
					editor.SetImpliedSelection(new ObjectId[0]);
				if (selection.Status == PromptStatus.OK)
				{
					try
					{
						ObjectId[] objectIds = selection.Value.GetObjectIds();
						result = this.GetHandles(transaction, objectIds);
						// Newly picked ids are added to the highlight collection, so the final
						// SetHighlight call also clears their highlight.
						foreach (ObjectId objectId2 in objectIds)
						{
							if (!objectIdCollection.Contains(objectId2))
								objectIdCollection.Add(objectId2);
						}
					}
					catch (System.Exception ex)
					{
						FilterWindow.GetInstance().ViewModel.CivilAddIn.ExceptionHandler.Show(ex, StringResources.LocalizedStrings.GetString(3852), null);
					}
				}
				foreach (Handle handle2 in previousHandles)
				{
					if (!result.Contains(handle2))
						result.Add(handle2);
				}
				entityHighlighter.SetHighlight(objectIdCollection, false);
				transaction.Commit();
			}
			return result;
		}

		/// <summary>
		/// Maps each picked id to its handle, testing classes in a fixed order. Ids matching none
		/// of the listed AutoCAD and Civil classes are opened as AEC entities. An id whose cast
		/// returns null adds nothing, so the result can be shorter than the input.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private List<Handle> GetHandles(Transaction trans, ObjectId[] objIds)
		{
			List<Handle> list = new List<Handle>();
			foreach (ObjectId objectId in objIds)
			{
				if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Arc))))
				{
					using (Arc arc = trans.GetObject(objectId, OpenMode.ForRead) as Arc)
					{
						if (arc != null)
							list.Add(arc.Handle);
					}
				}
				else if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(BlockReference))))
				{
					using (BlockReference blockReference = trans.GetObject(objectId, OpenMode.ForRead) as BlockReference)
					{
						if (blockReference != null)
							list.Add(blockReference.Handle);
					}
				}
				else if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(CogoPoint))))
				{
					using (CogoPoint cogoPoint = trans.GetObject(objectId, OpenMode.ForRead) as CogoPoint)
					{
						if (cogoPoint != null)
							list.Add(cogoPoint.Handle);
					}
				}
				else if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Hatch))))
				{
					using (Hatch hatch = trans.GetObject(objectId, OpenMode.ForRead) as Hatch)
					{
						if (hatch != null)
							list.Add(hatch.Handle);
					}
				}
				else if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Line))))
				{
					using (Line line = trans.GetObject(objectId, OpenMode.ForRead) as Line)
					{
						if (line != null)
							list.Add(line.Handle);
					}
				}
				else if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline2d))))
				{
					using (Polyline2d polyline2d = trans.GetObject(objectId, OpenMode.ForRead) as Polyline2d)
					{
						if (polyline2d != null)
							list.Add(polyline2d.Handle);
					}
				}
				else if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline3d))))
				{
					using (Polyline3d polyline3d = trans.GetObject(objectId, OpenMode.ForRead) as Polyline3d)
					{
						if (polyline3d != null)
							list.Add(polyline3d.Handle);
					}
				}
				else if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Polyline))))
				{
					using (Polyline polyline = trans.GetObject(objectId, OpenMode.ForRead) as Polyline)
					{
						if (polyline != null)
							list.Add(polyline.Handle);
					}
				}
				else if (objectId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Solid3d))))
				{
					using (Solid3d solid3d = trans.GetObject(objectId, OpenMode.ForRead) as Solid3d)
					{
						if (solid3d != null)
						{
							list.Add(solid3d.Handle);
						}
					}
				}
				else
				{
					using (Autodesk.Aec.DatabaseServices.Entity entity = trans.GetObject(objectId, OpenMode.ForRead) as Autodesk.Aec.DatabaseServices.Entity)
					{
						if (entity != null)
							list.Add(entity.Handle);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Display name of the provider.
		/// </summary>
		public abstract string Name { get; }
		/// <summary>
		/// Flags used as the second argument to CanMatchFilterFields inside GetFilteredObjectIds.
		/// </summary>
		public abstract FilterFields FilterFields { get; }

		/// <summary>
		/// Builds the values that FilterSettings.Matches compares for one object; it is called once
		/// per surviving candidate in the first pass.
		/// </summary>
		public abstract FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId objectId);

		/// <summary>
		/// Returns false as soon as a filter group has non-blank Include or Exclude text and its
		/// flag is set in availableFilterFields; otherwise it returns true. For example,
		/// Layer.Include set to some text with Layer in the flags gives false, while the same text
		/// without the Layer flag lets the checks continue.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CanMatchFilterFields(FilterSettings filterSettings, FilterFields availableFilterFields)
		{
			if ((!string.IsNullOrWhiteSpace(filterSettings.Layer.Include) || !string.IsNullOrWhiteSpace(filterSettings.Layer.Exclude)) && availableFilterFields.HasFlag(FilterFields.Layer))
				return false;
			if ((!string.IsNullOrWhiteSpace(filterSettings.LayerDesc.Include) || !string.IsNullOrWhiteSpace(filterSettings.LayerDesc.Exclude)) && availableFilterFields.HasFlag(FilterFields.LayerDesc))
				return false;
			if ((!string.IsNullOrWhiteSpace(filterSettings.RawDesc.Include) || !string.IsNullOrWhiteSpace(filterSettings.RawDesc.Exclude)) && availableFilterFields.HasFlag(FilterFields.RawDesc))
				return false;
			if ((!string.IsNullOrWhiteSpace(filterSettings.FullDesc.Include) || !string.IsNullOrWhiteSpace(filterSettings.FullDesc.Exclude)) && availableFilterFields.HasFlag(FilterFields.FullDesc))
				return false;
			if ((!string.IsNullOrWhiteSpace(filterSettings.PointGroup.Include) || !string.IsNullOrWhiteSpace(filterSettings.PointGroup.Exclude)) && availableFilterFields.HasFlag(FilterFields.PointGroup))
				return false;
			if ((!string.IsNullOrWhiteSpace(filterSettings.ObjectName.Include) || !string.IsNullOrWhiteSpace(filterSettings.ObjectName.Exclude)) && availableFilterFields.HasFlag(FilterFields.ObjectName))
				return false;
			if ((!string.IsNullOrWhiteSpace(filterSettings.ObjectDesc.Include) || !string.IsNullOrWhiteSpace(filterSettings.ObjectDesc.Exclude)) && availableFilterFields.HasFlag(FilterFields.ObjectDesc))
				return false;
			if ((!string.IsNullOrWhiteSpace(filterSettings.ObjectStyle.Include) || !string.IsNullOrWhiteSpace(filterSettings.ObjectStyle.Exclude)) && availableFilterFields.HasFlag(FilterFields.ObjectStyle))
				return false;
			if ((!string.IsNullOrWhiteSpace(filterSettings.HatchPattern.Include) || !string.IsNullOrWhiteSpace(filterSettings.HatchPattern.Exclude)) && availableFilterFields.HasFlag(FilterFields.HatchPattern))
				return false;
			if ((!string.IsNullOrWhiteSpace(filterSettings.Site.Include) || !string.IsNullOrWhiteSpace(filterSettings.Site.Exclude)) && availableFilterFields.HasFlag(FilterFields.Site))
				return false;
			if ((!string.IsNullOrWhiteSpace(filterSettings.PipeNetwork.Include) || !string.IsNullOrWhiteSpace(filterSettings.PipeNetwork.Exclude)) && availableFilterFields.HasFlag(FilterFields.PipeNetwork))
				return false;
			if ((!string.IsNullOrWhiteSpace(filterSettings.PressureNetwork.Include) || !string.IsNullOrWhiteSpace(filterSettings.PressureNetwork.Exclude)) && availableFilterFields.HasFlag(FilterFields.PressureNetwork))
				return false;
			// Reached when every group is blank or none of the non-blank groups has its flag set.
			return true;
		}
	}
}
