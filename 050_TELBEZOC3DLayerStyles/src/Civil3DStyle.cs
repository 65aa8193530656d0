using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using DisplayStyle = Autodesk.Civil.DatabaseServices.Styles.DisplayStyle;
using System.Runtime.ExceptionServices;

namespace TELBEZO.C3D.LayerStyles
{
	public partial class Civil3DStyle : LayerResidentObject
	{
		// All layers that exist in style
		private List<string> layerNames = null;

		// All linetypes that exist in style
		private List<string> lineTypeNames = null;

		// All PlotStyles that exist in style
		private List<string> plotStyleNames = null;

		/// <summary>
		/// Name of layer resident to reference
		/// </summary>
		protected override string ReferenceName => "Civil 3D Style";

		/// <summary>
		/// Retrieve all layers present in a style
		/// </summary>
		/// <param name="tr"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<string> GetLayers(Transaction tr)
		{
			// If layers aren't cached
			if (layerNames == null)
			{
				// Initialize layers list and find objects
				layerNames = new List<string>();
				// The style is opened for read in the caller's transaction, and the wrapper is
				// disposed once the scan ends. The list is filled once and then served from the
				// cache until a swap or purge clears it.
				using (var styleBase = GetStyle(tr))
				{
					// With no search or replace names this walk runs in collect mode and appends
					// every layer it meets to layerNames. The list must already be non-null at
					// this point, because the update helpers add to it directly. Repeated names
					// are not added twice.
					SwapLayerInStyle(styleBase);
				}
			}

			// Return layers list
			return layerNames;
		}

		/// <summary>
		/// Retrieve all linetypes present in a style
		/// </summary>
		/// <param name="tr"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<string> GetLineTypes(Transaction tr)
		{
			// If linetypes aren't cached
			if (lineTypeNames == null)
			{
				// Initialize linetypes list and find objects
				lineTypeNames = new List<string>();
				// The linetype list is filled once per resident and served from cache until
				// SwapLineType clears it.
				using (var styleBase = GetStyle(tr))
				{
					SwapLineTypeInStyle(styleBase);
				}
			}

			// Return linetypes list
			return lineTypeNames;
		}

		/// <summary>
		/// Retrieve all PlotStyles present in a style
		/// </summary>
		/// <param name="tr"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<string> GetPlotStyles(Transaction tr)
		{
			// If PlotStyles aren't cached
			if (plotStyleNames == null)
			{
				// Initialize PlotStyles list and find objects
				plotStyleNames = new List<string>();
				// The plot style list is filled once and served from cache until SwapPlotStyle
				// clears it.
				using (var styleBase = GetStyle(tr))
				{
					SwapPlotStyleInStyle(styleBase);
				}
			}

			// Return  PlotStyles list
			return plotStyleNames;
		}

		/// <summary>
		/// Initialize a <see cref="Civil3DStyle"/> Layer Resider
		/// Style level residents don't care about layer filtering/ignoring
		/// </summary>
		/// <param name="style">Style to store info about layers on</param>
		/// <param name="typeName"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Civil3DStyle(StyleBase style, string typeName = null)
		{
			// Id is the only link back to the drawing. Later reads and writes reopen the style
			// through it in whatever transaction is passed in.
			Id = style.Id;
			Name = style.Name;
			// An explicit type name wins. Otherwise the default is taken from the style object
			// itself.
			TypeName = typeName ?? GetDefaultACADTypeName(style);
			// A new resident starts with no cached layers, so the first GetLayers call scans the
			// style.
			layerNames = null;
		}

		/// <summary>
		/// Initialize a <see cref="Civil3DStyle"/> Layer Resider
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Civil3DStyle() : base()
		{
		}

		/// <summary>
		/// Add a string to a list if it doesn't already exist in the list
		/// </summary>
		/// <param name="str"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddLayerName(string str)
		{
			// The duplicate check is case-sensitive, so names that differ only in case are each
			// kept.
			if (!layerNames.Contains(str))
			{
				layerNames.Add(str);
			}
		}

		/// <summary>
		/// Find all layers referenced by a <see cref="StyleBase"/>
		/// Alternatively, it will change one string/layer to another if
		/// searchFor and replaceWith aren't null
		/// </summary>
		/// <param name="layer">Layer to scan</param>
		/// <param name="searchFor">Layer name to search for if replacing layer</param>
		/// <param name="replaceWith">Layer name to replace with if replacing layer</param>
		/// <returns>true if successful, false otherwise</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[HandleProcessCorruptedStateExceptions]
		private bool UpdateDisplayStyleLayer(DisplayStyle layer, string searchFor = null, string replaceWith = null)
		{
			var returnValue = true;

			// Any exception, including the corrupted-state kind let through by the attribute
			// above, is turned into a false return rather than stopping the walk over the other
			// display styles.
			try
			{
				// Layer is null, return
				if (layer == null)
				{
					// A null display style is reported as a failure, not as an empty result.
					returnValue = false;
				}
				else
				{
					// Store layer to check
					var toCheck = layer.Layer;

					// Search and replace mode
					if (!string.IsNullOrEmpty(searchFor) && !string.IsNullOrEmpty(replaceWith))
					{
						// Replace layer in place
						if (string.Equals(toCheck, searchFor, StringComparison.InvariantCultureIgnoreCase))
						{
							// Replace mode needs both names non-empty; if either is null or empty
							// the call falls through to collect mode instead. The match ignores
							// case, so swapping "road" also rewrites "ROAD".
							layer.Layer = replaceWith;
						}
					}


					// Find layers and apply check
					else
					{
						// Ensure layer is added to list of covered layers
						if (!layerNames.Contains(toCheck))
						{
							// Collect mode checks for duplicates case-sensitively, so "Road" and
							// "ROAD" are both listed as separate entries.
							layerNames.Add(toCheck);
						}
					}
				}
			}
			catch
			{
				returnValue = false;
			}

			return returnValue;
		}

		/// <summary>
		/// Find all layers referenced by a <see cref="StyleBase"/>
		/// Alternatively, it will change one string/layer to another if
		/// searchFor and replaceWith aren't null
		/// </summary>
		/// <param name="layer">Layer to scan</param>
		/// <param name="searchFor">Layer name to search for if replacing layer</param>
		/// <param name="replaceWith">Layer name to replace with if replacing layer</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[HandleProcessCorruptedStateExceptions]
		private void UpdateBaseLabelLayer(LabelStyleBase.BaseLabel layer, string searchFor = null, string replaceWith = null)
		{
			// A null label is skipped silently. Unlike the display-style helper, no result is
			// returned.
			if (layer != null)
			{
				// Get value of current layer 
				var value = layer.Layer.Value;

				// Apply layer change
				if (!string.IsNullOrEmpty(searchFor) && !string.IsNullOrEmpty(replaceWith))
				{
					// Base label layers are matched without regard to case, just like display
					// style layers.
					if (string.Equals(value, searchFor, StringComparison.InvariantCultureIgnoreCase))
					{
						layer.Layer.Value = replaceWith;
					}
				}

				// Find layers
				else if (!layerNames.Contains(value))
				{
					layerNames.Add(value);
				}
			}
		}

		/// <summary>
		/// Find all linetypes referenced by a <see cref="StyleBase"/>
		/// Alternatively, it will change one string/layer to another if
		/// searchFor and replaceWith aren't null
		/// </summary>
		/// <param name="lineType"></param>
		/// <param name="searchFor">Linetype name to search for if replacing layer</param>
		/// <param name="replaceWith">Linetype name to replace with if replacing layer</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[HandleProcessCorruptedStateExceptions]
		private void UpdateDisplayStyleLinetype(DisplayStyle lineType, string searchFor = null, string replaceWith = null)
		{
			if (lineType != null)
			{
				// Get value of current lineType type 
				var value = lineType.Linetype;

				// Apply lineType change
				if (!string.IsNullOrEmpty(searchFor) && !string.IsNullOrEmpty(replaceWith))
				{
					// A matching linetype is replaced in place. Collect mode instead adds it to
					// the cache once, case-sensitively.
					if (string.Equals(value, searchFor, StringComparison.InvariantCultureIgnoreCase))
					{
						lineType.Linetype = replaceWith;
					}
				}

				// Find linetypes
				else if (!lineTypeNames.Contains(value))
				{
					lineTypeNames.Add(value);
				}
			}
		}

		/// <summary>
		/// Find all linetypes referenced by a <see cref="StyleBase"/>
		/// Alternatively, it will change one string/layer to another if
		/// searchFor and replaceWith aren't null
		/// </summary>
		/// <param name="lineType"></param>
		/// <param name="searchFor">Linetype name to search for if replacing layer</param>
		/// <param name="replaceWith">Linetype name to replace with if replacing layer</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateBaseLeaderLinetype(LabelStyleBase.BaseLeader lineType, string searchFor = null, string replaceWith = null)
		{
			if (lineType != null)
			{
				// Get value of current lineType type 
				var value = lineType.Linetype.Value;

				// Apply lineType change
				if (!string.IsNullOrEmpty(searchFor) && !string.IsNullOrEmpty(replaceWith))
				{
					// Leader linetypes use the same case-insensitive match and the same rule that
					// both names must be non-empty.
					if (string.Equals(value, searchFor, StringComparison.InvariantCultureIgnoreCase))
					{
						lineType.Linetype.Value = replaceWith;
					}
				}

				// Find linetypes
				else if (!lineTypeNames.Contains(value))
				{
					lineTypeNames.Add(value);
				}
			}
		}

		/// <summary>
		/// Find all linetypes referenced by a <see cref="StyleBase"/>
		/// Alternatively, it will change one string/layer to another if
		/// searchFor and replaceWith aren't null
		/// </summary>
		/// <param name="lineType"></param>
		/// <param name="searchFor">Linetype name to search for if replacing layer</param>
		/// <param name="replaceWith">Linetype name to replace with if replacing layer</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpdateDraggedStateLinetype(LabelStyleBase.BaseDraggedStateComponents lineType, string searchFor = null, string replaceWith = null)
		{
			if (lineType != null)
			{
				// Get value of current lineType type 
				var value = lineType.Linetype.Value;

				// Apply lineType change
				if (!string.IsNullOrEmpty(searchFor) && !string.IsNullOrEmpty(replaceWith))
				{
					// Dragged-state linetypes use the same match and mode rules as the leader.
					if (string.Equals(value, searchFor, StringComparison.InvariantCultureIgnoreCase))
					{
						lineType.Linetype.Value = replaceWith;
					}
				}

				// Find linetypes
				else if (!lineTypeNames.Contains(value))
				{
					lineTypeNames.Add(value);
				}
			}
		}

		/// <summary>
		/// Find all plotstyles referenced by a <see cref="StyleBase"/>
		/// Alternatively, it will change one string/layer to another if
		/// searchFor and replaceWith aren't null
		/// </summary>
		/// <param name="plotStyle"></param>
		/// <param name="searchFor">Plot style name to search for if replacing plot style</param>
		/// <param name="replaceWith">Plot style name to replace with if replacing plot style</param>
		/// <param name="isNamedBasedPlotStyle">bool to indicate if it is named based plot style or color based plot style</param>
		/// <returns>true if successful, false otherwise</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[HandleProcessCorruptedStateExceptions]
		private bool UpdateDisplayStylePlotStyle(DisplayStyle plotStyle, string searchFor = null, string replaceWith = null, bool isNamedBasedPlotStyle = true)
		{
			var returnValue = true;

			try
			{
				// Display style is null, return
				if (plotStyle == null)
				{
					returnValue = false;
				}
				else
				{
					// Store plot style to check
					var toCheck = plotStyle.PlotStyle;

					// Search and replace mode
					if (!string.IsNullOrEmpty(searchFor) && !string.IsNullOrEmpty(replaceWith))
					{
						// Replace plot style in place
						if (string.Equals(toCheck, searchFor, StringComparison.InvariantCultureIgnoreCase))
						{
							// With a color-based plot style a matching entry is matched but left
							// as it was, so the swap changes nothing in that mode.
							if (isNamedBasedPlotStyle)
							{
								plotStyle.PlotStyle = replaceWith;
							}
						}
					}
					// Find plot styles
					else
					{
						// Ensure plot style is added to list of covered plot styles
						if (!plotStyleNames.Contains(toCheck))
						{
							plotStyleNames.Add(toCheck);
						}
					}
				}
			}
			catch
			{
				returnValue = false;
			}

			return returnValue;
		}

		/// <summary>
		/// Get all values of an enum type
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static IEnumerable<T> GetEnumValues<T>()
		{
			// The values are returned in the order that Enum.GetValues gives, which is sorted by
			// underlying value.
			return Enum.GetValues(typeof(T)).Cast<T>();
		}

		/// <summary>
		/// Swap out all occurrences of one layer for another
		/// </summary>
		/// <param name="acadDocument">Document containing the style to swap layers on</param>
		/// <param name="currentLayer">Layer to be swapped out</param>
		/// <param name="replacementLayer">Layer to swap it out for</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SwapLayer(Document acadDocument, string currentLayer, string replacementLayer)
		{
			// Blank or whitespace-only names return before the document is locked, so no
			// transaction is started and the cache is kept. The transaction overload below has no
			// such check.
			if (string.IsNullOrWhiteSpace(currentLayer) || string.IsNullOrWhiteSpace(replacementLayer))
				return;

			using (acadDocument.LockDocument())
			using (var tr = acadDocument.TransactionManager.StartTransaction())
			{
				SwapLayer(tr, currentLayer, replacementLayer);
				// The cache is cleared only after the commit. Exactly when the clear happens
				// matters, because the next GetLayers call reopens the committed style and
				// rebuilds the list from it.
				tr.Commit();
			}

			// Clear cached layers, we've changed some
			layerNames = null;
		}

		/// <summary>
		/// Swap out all occurrences of one layer for another
		/// Transaction is created by the function caller
		/// </summary>
		/// <param name="transaction">Transaction containing the style to swap layers on</param>
		/// <param name="currentLayer">Layer to be swapped out</param>
		/// <param name="replacementLayer">Layer to swap it out for</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SwapLayer(Transaction transaction, string currentLayer, string replacementLayer)
		{
			// The style is opened for write, so the caller's transaction must be committed for the
			// swap to last. Aborting it discards every replacement.
			using (var styleBase = GetStyle(transaction, OpenMode.ForWrite))
			{
				SwapLayerInStyle(styleBase, currentLayer, replacementLayer);
			}
		}

		/// <summary>
		/// Swap out all occurrences of one linetype for another
		/// </summary>
		/// <param name="acadDocument">Document containing the style to swap Linetypes on</param>
		/// <param name="currentLinetype"></param>
		/// <param name="replacementLinetype"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SwapLineType(Document acadDocument, string currentLinetype, string replacementLinetype)
		{
			// Blank names return early, so no transaction is opened and the cached linetypes stay
			// valid.
			if (string.IsNullOrWhiteSpace(currentLinetype) || string.IsNullOrWhiteSpace(replacementLinetype))
				return;

			using (acadDocument.LockDocument())
			using (var tr = acadDocument.TransactionManager.StartTransaction())
			{
				SwapLineType(tr, currentLinetype, replacementLinetype);
				tr.Commit();
			}

			// Clear cached linetypes, we've changed some
			lineTypeNames = null;
		}

		/// <summary>
		/// Swap out all occurrences of one linetype for another
		/// Transaction is created by the function caller
		/// </summary>
		/// <param name="transaction">Transaction containing the style to swap Linetypes on</param>
		/// <param name="currentLinetype"></param>
		/// <param name="replacementLinetype"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SwapLineType(Transaction transaction, string currentLinetype, string replacementLinetype)
		{
			// The style is opened for write, and the caller owns the commit or abort of this
			// transaction.
			using (var styleBase = GetStyle(transaction, OpenMode.ForWrite))
			{
				SwapLineTypeInStyle(styleBase, currentLinetype, replacementLinetype);
			}
		}

		/// <summary>
		/// Swap out all occurrences of one plot style for another
		/// </summary>
		/// <param name="acadDocument">Document containing the style to swap PlotStyles on</param>
		/// <param name="currentPlotStyle"></param>
		/// <param name="replacementPlotStyle"></param>
		/// <param name="isNamedBasedPlotStyle">bool to indicate if it is named based plot style or color based plot style</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SwapPlotStyle(Document acadDocument, string currentPlotStyle, string replacementPlotStyle, bool isNamedBasedPlotStyle = true)
		{
			// Blank names return early without locking the document or touching either cache.
			if (string.IsNullOrWhiteSpace(currentPlotStyle) || string.IsNullOrWhiteSpace(replacementPlotStyle))
				return;

			using (acadDocument.LockDocument())
			using (var tr = acadDocument.TransactionManager.StartTransaction())
			{
				SwapPlotStyle(tr, currentPlotStyle, replacementPlotStyle, isNamedBasedPlotStyle);
				tr.Commit();
			}

			// Clear cached PlotStyles, we've changed some
			layerNames = null;
			// The plot style cache is rebuilt lazily on the next GetPlotStyles call.
			plotStyleNames = null;
		}

		/// <summary>
		/// Swap out all occurrences of one plot style for another
		/// Transaction is created by the function caller
		/// </summary>
		/// <param name="transaction">Transaction containing the style to swap PlotStyles in</param>
		/// <param name="currentPlotStyle"></param>
		/// <param name="replacementPlotStyle"></param>
		/// <param name="isNamedBasedPlotStyle">bool to indicate if it is named based plot style or color based plot style</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SwapPlotStyle(Transaction transaction, string currentPlotStyle, string replacementPlotStyle, bool isNamedBasedPlotStyle)
		{
			// The style is opened for write, and the caller owns the commit of this transaction.
			using (var styleBase = GetStyle(transaction, OpenMode.ForWrite))
			{
				SwapPlotStyleInStyle(styleBase, currentPlotStyle, replacementPlotStyle, isNamedBasedPlotStyle);
			}
		}

		/// <summary>
		/// Retrieve the corresponding <see cref="StyleBase"/> object for this layer resident
		/// </summary>
		/// <param name="transaction"></param>
		/// <param name="openMode"></param>
		/// <returns>Specified <see cref="StyleBase"/></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public StyleBase GetStyle(Transaction transaction, OpenMode openMode = OpenMode.ForRead) => transaction.GetObject(Id, openMode) as StyleBase;

		/// <summary>
		/// Find and report all layers existing on a given style's parts
		/// </summary>
		/// <param name="style"></param>
		/// <param name="searchFor">Layer name to search for if replacing layer</param>
		/// <param name="replaceWith">Layer name to replace with if replacing layer</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SwapLayerInStyle(StyleBase style, string searchFor = null, string replaceWith = null)
		{
			// Get the layers stored on this layer resident
			var residents = GetLayerResidentObjects(style);

			// Walk through and find layers on the features of the style
			foreach (var displayStyleSet in residents.DisplayStyleSets)
			{
				// Every display style in every set is visited. A failure on one part does not stop
				// the rest.
				foreach (var dStyle in displayStyleSet.DisplayStyles.Values)
				{
					UpdateDisplayStyleLayer(dStyle, searchFor, replaceWith);
				}
			}

			// Band detail labels are only present on some style types, so this part is skipped
			// when it is null. Only the layer walk looks at them.
			if (residents.BandDetailsStyleSets != null)
			{
				// If there are details labels
				foreach (var labelStyle in residents.BandDetailsStyleSets.LabelStyles.Values)
				{
					// Each band detail label style adds its label layer, or has that layer
					// replaced.
					if (!string.IsNullOrEmpty(replaceWith) && !labelStyle.IsWriteEnabled) labelStyle.UpgradeOpen();
					UpdateBaseLabelLayer(labelStyle.Properties.Label, searchFor, replaceWith);
				}
			}

			// The base label is visited after all display styles. In collect mode the list order
			// therefore puts display-style layers first.
			UpdateBaseLabelLayer(residents.BaseLabel, searchFor, replaceWith);
		}

		/// <summary>
		/// Find and report all linetypes existing on a given style's parts
		/// </summary>
		/// <param name="style"></param>
		/// <param name="searchFor">Linetype name to search for if replacing linetype</param>
		/// <param name="replaceWith">Linetype name to replace with if replacing linetype</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SwapLineTypeInStyle(StyleBase style, string searchFor = null, string replaceWith = null)
		{
			// Get the layers stored on this layer resident
			var residents = GetLayerResidentObjects(style);

			// Walk through and find linetypes on the features of the style
			foreach (var displayStyleSet in residents.DisplayStyleSets)
			{
				foreach (var dStyle in displayStyleSet.DisplayStyles.Values)
				{
					UpdateDisplayStyleLinetype(dStyle, searchFor, replaceWith);
				}
			}

			// Leader and dragged-state parts add linetypes only. They are not part of the layer or
			// plot style walks.
			UpdateBaseLeaderLinetype(residents.BaseLeader, searchFor, replaceWith);
			UpdateDraggedStateLinetype(residents.BaseDraggedStateComponents, searchFor, replaceWith);
		}

		/// <summary>
		/// Find and report all plot styles existing on a given style's parts
		/// </summary>
		/// <param name="style"></param>
		/// <param name="searchFor">PlotStyle name to search for if replacing PlotStyles</param>
		/// <param name="replaceWith">PlotStyle name to replace with if replacing PlotStyles</param>
		/// <param name="isNamedBasedPlotStyle">bool to indicate if it is named based plot style or color based plot style</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SwapPlotStyleInStyle(StyleBase style, string searchFor = null, string replaceWith = null, bool isNamedBasedPlotStyle = true)
		{
			// Get the residents stored on this layer resident
			var residents = GetLayerResidentObjects(style);

			// Walk through and find plot styles on the features of the style
			foreach (var displayStyleSet in residents.DisplayStyleSets)
			{
				foreach (var dStyle in displayStyleSet.DisplayStyles.Values)
				{
					// Only display styles carry plot styles here, so labels and band details are
					// not scanned for them.
					UpdateDisplayStylePlotStyle(dStyle, searchFor, replaceWith, isNamedBasedPlotStyle);
				}
			}
		}

		/// <summary>
		/// Seek to purge layer resident from drawing
		/// </summary>
		/// <param name="acadDocument">Document containing style to purge</param>
		/// <returns>true if successful, false otherwise</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Purge(Document acadDocument)
		{
			using (acadDocument.LockDocument())
			using (var tr = acadDocument.TransactionManager.StartTransaction())
			{
				// Check if it exists before continuing
				var objSet = new ObjectIdCollection { Id };
				using (var style = GetStyle(tr, OpenMode.ForRead))
				{
					// Object not good to purge - abort
					if (objSet.Count == 0 || style.IsUsed)
					{
						tr.Abort();
						return false;
					}

					// Reopen to erase
					style.UpgradeOpen();
					style.Erase();

					// Save erase of object, reset object ID to null
					tr.Commit();
					// Id is cleared only after the commit succeeds, so a failed commit leaves this
					// resident pointing at its style.
					Id = ObjectId.Null;

					// Clear cached layers, we've now modified the style
					layerNames = null;
					return true;
				}
			}
		}

		/// <summary>
		/// Assign style to new layer
		/// </summary>
		/// <param name="acadDocument">Document containing the style to move</param>
		/// <param name="layerName">New layer name</param>
		/// <param name="displayStyleSetName">Display style set name ("Plan", "Profile", "Section")</param>
		/// <param name="displayStyleName">Display style name ("Border", "Centerline", "Geometry", etc.)</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AssignLayer(Document acadDocument, string layerName, string displayStyleSetName = null, string displayStyleName = null)
		{
			using (acadDocument.LockDocument())
			using (var tr = acadDocument.TransactionManager.StartTransaction())
			using (var styleBase = GetStyle(tr, OpenMode.ForWrite))
			{
				// We directly access the style, rather then running the process that IEnumerable delivers us
				// because we are seeking to modify the layer/styles - currently the access paths returned by
				// LayerResidentObjects don't offer the necessary ILayer connections to support such a thing

				// This is effectively a hardcode but can be short-circuited since this is sort of the root for creating
				// a new layer resident - the only other option we'd need to consider is a corridor style, but that's
				// something that would fail to find a layer and report failure in the layer resident base

				var styleResidents = GetLayerResidentObjects(styleBase);
				// A non-empty set name or part name selects the display-style path. Only when both
				// are empty is the base label layer assigned.
				if (!string.IsNullOrEmpty(displayStyleSetName) || !string.IsNullOrEmpty(displayStyleName))
				{
					// Store DisplayStyle
					DisplayStyle toModify = null;

					// Find the style set
					foreach (var set in styleResidents.DisplayStyleSets)
					{
						// Set and part names are compared ordinally and are case-sensitive, unlike
						// the case-insensitive layer swap. If only one of the two names is given,
						// the null side never matches, so nothing is changed.
						if (string.Equals(set.Name, displayStyleSetName))
						{
							// See if key exists (there is no way to just query key on IDictionary)
							// If so, store item
							foreach (var key in set.DisplayStyles)
							{
								if (string.Equals(key.Key, displayStyleName))
								{
									toModify = key.Value;
									break;
								}
							}

							// The search stops at the first set whose name matches, even when that
							// set has no part with the requested name.
							break;
						}
					}

					// If this is false, we didn't find the corresponding DisplayStyle
					if (toModify != null)
					{
						toModify.Layer = layerName;
					}
				}
				else if (styleResidents.BaseLabel != null)
				{
					// Handle BaseLabel
					styleResidents.BaseLabel.Layer.Value = layerName;
				}
				// The commit happens even when no part matched, so a wrong name ends as a
				// committed no-op rather than an error.
				tr.Commit();
			}
		}

		/// <summary>
		/// Assign style to new layer
		/// </summary>
		/// <param name="acadDoc">Document containing the style to move</param>
		/// <param name="layerName">New layer name</param>
		/// <param name="bandDetailsStyleName">Band Details Item Style Name to apply the style to</param>
		/// <param name="isBandDetailsStyle">Apply Style Name To Band Details LabelStyleName</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AssignLayer(Document acadDoc, string layerName, string bandDetailsStyleName, bool isBandDetailsStyle = true)
		{
			using (acadDoc.LockDocument())
			using (var tr = acadDoc.TransactionManager.StartTransaction())
			using (var styleBase = GetStyle(tr, OpenMode.ForWrite))
			{
				// We directly access the style, rather then running the process that IEnumerable delivers us
				// because we are seeking to modify the layer/styles - currently the access paths returned by
				// LayerResidentObjects don't offer the necessary ILayer connections to support such a thing

				// This is effectively a hardcode but can be short-circuited since this is sort of the root for creating
				// a new layer resident - the only other option we'd need to consider is a corridor style, but that's
				// something that would fail to find a layer and report failure in the layer resident base

				var styleResidents = GetLayerResidentObjects(styleBase);
				// When isBandDetailsStyle is false, or the name is empty, nothing is modified, but
				// the transaction is still committed.
				if (isBandDetailsStyle && !string.IsNullOrEmpty(bandDetailsStyleName))
				{
					// Store LabelStyle
					LabelStyle toModify = null;

					// Find the band detail style set
					if (styleResidents.BandDetailsStyleSets != null)
					{
						// See if key exists (there is no way to just query key on IDictionary)
						// If so, store item
						foreach (var key in styleResidents.BandDetailsStyleSets.LabelStyles)
						{
							// Band detail style names are matched ordinally and case-sensitively,
							// and only the first match is changed.
							if (string.Equals(key.Key, bandDetailsStyleName))
							{
								toModify = key.Value;
								break;
							}
						}
					}

					// If this is false, we didn't find the corresponding LabelStyle
					if (toModify != null)
					{
						if (!toModify.IsWriteEnabled) toModify.UpgradeOpen();
						toModify.Properties.Label.Layer.Value = layerName;
					}
				}
				// The commit runs whether or not a label style was found.
				tr.Commit();
			}
		}

		/// <summary>
		/// Retrieve all styles of specific type in drawing
		/// </summary>
		/// <param name="acadDoc"></param>
		/// <param name="civilDoc"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<Civil3DStyle> GetAllStyles(Document acadDoc, CivilDocument civilDoc)
		{
			using (acadDoc.LockDocument())
			using (var tr = acadDoc.TransactionManager.StartTransaction())
			{
				// The scan only reads, and the transaction is committed so the opened objects are
				// closed normally before the list is returned.
				var l = GetAllStyles(tr, civilDoc);
				tr.Commit();
				return l;
			}
		}

		/// <summary>
		/// Retrieve all styles of specific type in drawing
		/// </summary>
		/// <param name="transaction"></param>
		/// <param name="civilDoc"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<Civil3DStyle> GetAllStyles(Transaction transaction, CivilDocument civilDoc)
		{
			// The list is empty when no collection can be read.
			var output = new List<Civil3DStyle>();
			// Iterate style collections
			foreach (var item in EnumerateStyleCollections(civilDoc))
			{
				// Safely cast to StyleCollectionBase if possible
				var collection = item.Item1 as StyleCollectionBase;
				// Reading Count is a probe. A collection that is null after the cast, or that
				// throws when touched, lands in the catch and is skipped, so one unavailable
				// collection does not stop the scan of the others.
				try
				{
					// The value itself is discarded; only whether the read succeeds matters.
					var count = collection.Count;
				}
				catch
				{
					continue;
				}

				// Create an output layer for each style referenced in collection
				foreach (var styleId in item.Item1)
				{
					// One Civil3DStyle is added for each style id in the collection, tagged with
					// that collection's label.
					AddStyleFromObjectId(output, transaction, styleId, item.Item2);
				}
			}

			// Return output objects
			return output;
		}

		/// <summary>
		/// Opens one style id for read in the caller's transaction and appends a resident built
		/// from it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void AddStyleFromObjectId(List<Civil3DStyle> output, Transaction tr, ObjectId id, string typeName = null)
		{
			// Open object for reading to query properties
			using (var objBase = tr.GetObject(id, OpenMode.ForRead) as StyleBase)
			{
				// Only the Id, the name and a type name are copied out, so the wrapper opened here
				// can be disposed straight after.
				output.Add(new Civil3DStyle(objBase, typeName));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static IEnumerable<Tuple<IEnumerable<ObjectId>, string>> EnumerateStyleCollections(CivilDocument doc)
		{
			// Each collection is paired with the label that becomes TypeName on every style built
			// from it. The order of these lines fixes the order of the list that GetAllStyles
			// returns.
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.AlignmentStyles, "Alignment");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.AlignmentLabelSetStyles, "Alignment Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.AssemblyStyles, "Assembly");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.CantViewStyles, "Cant View");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.CantViewLabelSetStyles, "Cant View Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.ChainageLabelSetStyles, "Chainage Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.ChainageStyles, "Chainage");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.CrossSectionViewStyles, "Cross Section View");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.CrossSectionViewLabelSetStyles, "Cross Section View Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.CurveLabelSetStyles, "Curve Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.CurveTableStyles, "Curve Table");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.CurveTableLabelSetStyles, "Curve Table Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.DiameterDimensionStyles, "Diameter Dimension");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.DisplayThemeStyles, "Display Theme");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.FeatureLineMarkupStyles, "Feature Line Markup");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.FeatureLineStyles, "Feature Line");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.FeatureLineLabelSetStyles, "Feature Line Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.GeneralLineLabelSetStyles, "General Line Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.GeneralLineMarkupStyles, "General Line Markup");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.GeneralLineStyles, "General Line");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.GeneralSegmentLabelSetStyles, "General Segment Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.GradingStyles, "Grading");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.GradingGroupEntityStyles, "Grading GroupEntity");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.GradingGroupLabelSetStyles, "Grading Group Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.GradingLabelSetStyles, "Grading Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.GridSurfaceStyles, "Grid Surface");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.GridSurfaceLabelSetStyles, "Grid Surface Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.GridVolumeSurfaceStyles, "Grid Volume Surface");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.GridVolumeSurfaceLabelSetStyles, "Grid Volume Surface Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.ImageStyles, "Image");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.ImageLabelSetStyles, "Image Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.InterferenceCheckStyles, "Interference Check");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.InterferenceCheckLabelSetStyles, "Interference Check Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.MassHaulViewStyles, "Mass Haul View");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.MassHaulViewLabelSetStyles, "Mass Haul View Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.MassHaulLineStyles, "Mass Haul Line");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.MassHaulLineLabelSetStyles, "Mass Haul Line Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.MatchLineStyles, "Match Line");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.MatchLineLabelSetStyles, "Match Line Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.NetworkStyles, "Network");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.NetworkLabelSetStyles, "Network Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.NetworkPartStyles, "Network Part");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.NetworkPartLabelSetStyles, "Network Part Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.NetworkStyles, "Network");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.NetworkLabelSetStyles, "Network Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.NetworkPartStyles, "Network Part");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.NetworkPartLabelSetStyles, "Network Part Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.NoteStyles, "Note");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.NoteLabelSets, "Note Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.ObjectLayerSets, "Object Layer Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.PipeRunProfileSchematicStyles, "Pipe Run Profile Schematic");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.PipeNetworkProfileStyles, "Pipe Run Profile");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.PipeNetworkPlanProfileStyles, "Pipe Network Plan Profile");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.PipeNetworkProfileStyles, "Pipe Network Profile");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.PointLabelStyles, "Point Label");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.PointStyles, "Point");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.PointsFigureStyles, "Points Figure");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.PointsFigureLabelSetStyles, "Points Figure Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.PressureNetworkProfileStyles, "Pressure Run Profile");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.PressurePipeStyles, "Pressure Pipe");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.PressurePipeLabelSetStyles, "Pressure Pipe Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.PressureNetworkPartStyles, "Pressure Network Part");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.PressureNetworkPartLabelSetStyles, "Pressure Network Part Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.PressureNetworkPartLabelSetStyles, "Pressure Network Part Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.ProfileStyles, "Profile");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.ProfileLabelSetStyles, "Profile Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.ProfileViewStyles, "Profile View");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.ProfileViewBandSetStyles, "Profile View Band Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.ProfileViewLabelSetStyles, "Profile View Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.RoadwayLinkStyles, "Roadway Link");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.SampleLineGroupStyles, "Sample Line Group");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.SampleLineGroupLabelSetStyles, "Sample Line Group Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.SectionStyles, "Section");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.SectionBoundaryLabelSetStyles, "Section Boundary Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.SectionViewStyles, "Section View");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.SectionViewBandSetStyles, "Section View Band Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.SectionViewGroupStyles, "Section View Group");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.SectionViewLabelSetStyles, "Section View Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.SegmentLabelStyles, "Segment Label");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.SegmentLabelSetStyles, "Segment Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.ShapeStyles, "Shape");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.SpanningPipeStyles, "Spanning Pipe");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.SpanningPipeLabelSetStyles, "Spanning Pipe Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.SurfaceBoundaryStyles, "Surface Boundary");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.SurfaceBoundaryLabelSetStyles, "Surface Boundary Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.SuperelevationViewStyles, "Superelevation View");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.SurfaceStyles, "Surface");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.SurfaceLabelSetStyles, "Surface Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.SurveyFigureStyles, "Survey Figure");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.TinVolumeSurfaceStyles, "Tin Volume Surface");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.TinVolumeSurfaceLabelSetStyles, "Tin Volume Surface Label Set");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.TunnelStyles, "Tunnel");
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.TunnelLabelSetStyles, "Tunnel Label Set");
			// Corridor styles are yielded last, so they appear at the end of the output.
			yield return Tuple.Create<IEnumerable<ObjectId>, string>(doc.Styles.CorridorStyles, "Corridor");
		}

		/// <summary>
		/// Invoke a function, returning the default value if it throws
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="func">Function to invoke</param>
		/// <returns>Result of the function, or default if it failed</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static T InvokeOrDefault<T>(Func<T> func) where T : class
		{
			try
			{
				// Every exception is swallowed, and the caller receives null in place of a result.
				return func();
			}
			catch
			{
				// Because T is a reference type, this is always null.
				return default(T);
			}
		}
	}
}
