/*
 * Wraps one Civil 3D style, held by its ObjectId, and lets callers list the layers its display
 * styles or label use, move every use of one layer to another, set the layer of a single display
 * style or the label, and erase the style when nothing uses it. GetLayerResidentObjects is the
 * hub: it picks a branch by the style's concrete type and returns that style's display styles,
 * grouped in sets and keyed by name, or else its base label. TraverseStyle walks that result and
 * hands each item to SwapOrCollect, which either renames a matching layer or appends the name to
 * the _layers cache that GetLayers builds lazily. The static GetAllStyles overloads scan a fixed
 * list of the document's style collections and create one instance per style id. Document
 * overloads lock the document and run their own transaction, while Transaction overloads rely on
 * the caller's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using ADB = Autodesk.AutoCAD.DatabaseServices;

using C3d = Autodesk.Civil.ApplicationServices;
using CBS = Autodesk.Civil.DatabaseServices.Styles;

namespace TELBEZO.C3D.LayerStyles
{
	/// <summary>
	/// Represents one Civil 3D style through its ObjectId and never holds the style object itself.
	/// Each public operation reopens the style from Id inside a transaction. The layer list is
	/// cached per instance, so an instance shows the drawing as it was at the last GetLayers call
	/// until that cache is dropped.
	/// </summary>
	public class Civil3DStyle : LayerResidentObject
    {
        #region Properties

		#region Private
        /// <summary>
        /// Cache of distinct layer names found on the style, in the order they were first met. Null
        /// means the list has not been built. GetLayers fills it, and the constructor,
        /// SwapLayer(Document), Purge and ClearLayer set it back to null. The collecting branches
        /// of SwapOrCollect add to this field directly, so it must already hold a list whenever
        /// TraverseStyle runs without old and new layer names.
        /// </summary>
        private List<string> _layers = null;
        #endregion

        /// <summary>
	    /// Get the name used to reference this style type in AutoCAD
	    /// </summary>
        protected override string ReferenceName { get { return "CivilStyle"; } }

        #endregion

        #region Methods

        #region Public
        /// <summary>
        /// Return a list of Layers including any sub-styles
        /// </summary>
        /// <param name="tr"></param>
        /// <returns></returns>
        public List<string> GetLayers(Transaction tr)
        {
            // The list is built once per cache lifetime. Later calls return the stored list
            // without opening the style, so layer changes made elsewhere appear only after the
            // cache is reset.
            if (_layers == null)
            {
                // The list must exist before the traversal starts, because the collecting branches
                // of SwapOrCollect append to _layers rather than to a local list.
                _layers = new List<string>();

                // Opens the style for read inside the caller's transaction. GetStyle returns null
                // when the id does not open as a StyleBase, and a using block over null has
                // nothing to dispose.
                using (CBS.StyleBase style = GetStyle(tr))
                {
	                // With oldLayer and newLayer left null, every SwapOrCollect call takes its
	                // collecting branch. For example, display styles on layers "A", "B" and "A"
	                // produce the list "A", "B".
	                TraverseStyle(style);
                }
            }

            // Returns the cached list itself, not a copy. A caller that adds to or removes from it
            // changes what later calls return.
            return _layers;
        }

        /// <summary>
        /// C3D stylesheet object ctor
        /// </summary>
        /// <param name="style">style (database resident, not a prototype)</param>
        /// <param name="typeName">type display name provided by caller, if provided</param>
        public Civil3DStyle(CBS.StyleBase style, string typeName = null)
        {
            // Only the id is kept, not the style object. The instance can therefore outlive the
            // transaction that opened style, and every later operation reopens the style by this
            // id.
            Id = style.Id;
            Name = style.Name;
            // An explicit typeName wins, such as the label and table names from
            // GetStyleCollectionUsageMapping. A null one, as passed for the plain object-style
            // collections, falls back to GetDefaultACADTypeName for this style.
            TypeName = typeName ?? GetDefaultACADTypeName(style);
	        // Leaves the layer cache unset so that the first GetLayers call reads the layers from
	        // the drawing.
	        _layers = null;
        }

        /// <summary>
        /// Sets nothing here, so Id, Name and TypeName keep whatever the base class starts them
        /// with. GetStyle and every operation built on it read Id, so it has to be assigned before
        /// use.
        /// </summary>
        public Civil3DStyle()
        { }

        /// <summary>
        /// Add a layer to the list of Layers if not already in the list
        /// </summary>
        /// <param name="layerName"></param>
        private void AddLayerIfNotExist(string layerName)
        {
            // List.Contains compares ordinally and with case, so layer names that differ only in
            // case are both kept. The swap test in SwapOrCollect, by contrast, ignores case.
            if (!_layers.Contains(layerName))
                _layers.Add(layerName);
        }

        /// <summary>
        /// This is a heavy handed way of getting all layer names
        /// Late binding properties are throwing errors when accessing by direct COM reflection
        /// so the try catches may seem unnecessary and the method looks a bit overworked
        /// </summary>
        /// <param name="style"></param>
        /// <param name="oldLayer"></param>
        /// <param name="newLayer"></param>
        /// <returns>true if swapped or collected, false if exception thrown</returns>
        [HandleProcessCorruptedStateExceptions]
        private bool SwapOrCollect(CBS.DisplayStyle style, string oldLayer, string newLayer)
        {
	        // Starts as success. Only a null style or an exception turns it false. A display style
	        // whose layer does not match in swap mode still reports true.
	        var retval = true;
			
            // Because of the HandleProcessCorruptedStateExceptions attribute on this method, the
            // bare catch also receives corrupted-state exceptions such as access violations. The
            // .NET Framework runtime otherwise does not deliver these to managed catch blocks.
            try
            {
                // A null can reach this point when a display-style getter in
                // GetLayerResidentObjects returned null. It is reported as false instead of
                // raising an exception.
                if (style == null)
                {
                    retval = false;
                    return retval;
                }

                // Both this read and the write below sit inside the try. A display style whose
                // Layer property throws is therefore skipped with a false result, and
                // TraverseStyle goes on to the remaining display styles.
                var layerName = style.Layer;
                // The mode is chosen per call: both names non-empty means swap, anything else
                // means collect. For example, with oldLayer "C-ROAD" and newLayer "C-ROAD-NEW", a
                // style on "c-road" matches because case is ignored and is moved to "C-ROAD-NEW".
                // A style on "C-ROAD-TEXT" is left alone, because the whole name must match.
                if (!string.IsNullOrEmpty(oldLayer) && !string.IsNullOrEmpty(newLayer))
                {
                    // swap layer
                    if (string.Equals(layerName, oldLayer, StringComparison.InvariantCultureIgnoreCase))
                        style.Layer = newLayer;
                }
                else if (!_layers.Contains(layerName)) // or collect layer
                    _layers.Add(layerName);
            }
            catch
            {
                // Any failure is absorbed here, including one thrown by the setter in swap mode.
                // The exception is neither logged nor rethrown.
                retval = false;
            }

            return retval;
        }

        /// <summary>
        /// Swap the layer of a base label or collect its layer name
        /// </summary>
        /// <param name="label"></param>
        /// <param name="oldLayer"></param>
        /// <param name="newLayer"></param>
        private void SwapOrCollect(CBS.LabelStyleBase.BaseLabel label,
            string oldLayer, string newLayer)
        {
            // Follows the same swap-or-collect rule as the display-style overload, but has no
            // try/catch. An exception from reading or writing label.Layer.Value therefore reaches
            // the caller of TraverseStyle. A null label does nothing, and GetLayerResidentObjects
            // assigns BaseLabel only for label styles.
            if (label != null)
            {
                var layerName = label.Layer.Value;
                // Swapping compares the whole name without regard to case. Collecting adds the
                // name only when the list does not already hold it with exactly the same case.
                if (!string.IsNullOrEmpty(oldLayer) && !string.IsNullOrEmpty(newLayer))
                {
                    // swap layer
                    if (string.Equals(layerName, oldLayer, StringComparison.InvariantCultureIgnoreCase))
                        label.Layer.Value = newLayer;
                }
                else if (!_layers.Contains(layerName)) // or collect layer
                    _layers.Add(layerName);
            }
        }
        #endregion

        #region Private

        /// <summary>
        /// Lists every member of enum T in Enum.GetValues order, which is sorted by the members'
        /// underlying values. Each member becomes one keyed display-style entry in
        /// GetLayerResidentObjects. A T that is not an enum makes Enum.GetValues throw.
        /// </summary>
        private static IEnumerable<T> EnumerableFromEnum<T>()
        {
            // Enum.GetValues runs at the call. Cast<T> converts each boxed value only as the
            // caller's foreach reaches it.
            return Enum.GetValues(typeof(T)).Cast<T>();
        }

        /// <summary>
        /// Swap any layers on any of the parent's display styles
        /// </summary>
        /// <param name="acadDocument">AutoCAD doc</param>
        /// <param name="currentLayer">Current layer name</param>
        /// <param name="replacementLayer">Replacement layer name</param>
        public override void SwapLayer(Document acadDocument, string currentLayer, string replacementLayer)
        {
	        // to determine if a swap should be done, required parameters must be
            // non-null and non-empty
            if (!string.IsNullOrWhiteSpace(currentLayer) && !string.IsNullOrWhiteSpace(replacementLayer))
            {
                // AutoCAD requires a document lock for database writes made outside a command's
                // own context, such as from a modeless window. The lock is released when this
                // using block ends, after the commit.
                using(acadDocument.LockDocument())
				{
                    // This overload owns the transaction. If the traversal throws, the transaction
                    // is disposed without Commit, which rolls back every layer change already made
                    // to this style.
                    using (var transaction = acadDocument.TransactionManager.StartTransaction())
                    {
                        // Delegates to the Transaction overload, which opens the style for write
                        // and walks all of its display styles or its label.
                        SwapLayer(transaction, currentLayer, replacementLayer);
                        transaction.Commit();
                    }
                }

                // The cache is dropped only after a successful commit, so the next GetLayers call
                // rebuilds the list with the replacement name. If the swap throws, execution never
                // reaches this line and the old cache stays.
                _layers = null;
            }
        }

        /// <summary>
        /// For callers that already hold a transaction. They own the commit or abort, any document
        /// lock that is needed, and the layer cache, which this overload leaves untouched. Both
        /// names must be non-empty here; with an empty one, SwapOrCollect collects into _layers
        /// instead, so _layers would have to already hold a list.
        /// </summary>
        public void SwapLayer(Transaction transaction, string currentLayer, string replacementLayer)
        {
            // Opened ForWrite because SwapOrCollect assigns Layer on the display styles and the
            // label taken from this object.
            using (var style = GetStyle(transaction, ADB.OpenMode.ForWrite))
            {
	            // Passing both names puts every SwapOrCollect call into swap mode, so _layers is
	            // neither read nor changed during this traversal.
	            TraverseStyle(style, currentLayer, replacementLayer);
            }
        }

	    /// <summary>
	    /// Opens the style by Id within the given transaction, and the as-cast yields null if the
	    /// object is not a StyleBase. The default ForRead suits GetLayers and Purge, and Purge
	    /// upgrades the open later. Callers that write pass ForWrite.
	    /// </summary>
	    public CBS.StyleBase GetStyle(Transaction transaction,
		    OpenMode openMode = OpenMode.ForRead)
	    {
			return transaction.GetObject(Id, openMode) as CBS.StyleBase;
	    }

        /// <summary>
        /// Swap or collect the layers of all display styles and the base label of a style
        /// </summary>
        /// <param name="style"></param>
        /// <param name="oldLayer"></param>
        /// <param name="newLayer"></param>
        private void TraverseStyle(CBS.StyleBase style, string oldLayer = null,
            string newLayer = null)
        {
            // Gathers either the style's display styles, grouped into sets, or its base label.
            // Which one depends on the style's concrete type.
            var layerObject = GetLayerResidentObjects(style);
            // Visits every display style in every set. A failure on one display style is caught
            // inside SwapOrCollect, so the loops go on to the rest.
            foreach (var ds in layerObject.DisplayStyleSets)
            {
                foreach (var kv in ds.DisplayStyles)
                {
                    // kv.Key is the enum-member name or literal given in GetLayerResidentObjects.
                    // Only kv.Value, the display style itself, is used here.
                    SwapOrCollect(kv.Value, oldLayer, newLayer);
                }
            }

            // Runs after the display styles. GetLayerResidentObjects assigns BaseLabel only for
            // label styles, and the label overload ignores a null.
            SwapOrCollect(layerObject.BaseLabel, oldLayer, newLayer);
        }

        /// <summary>
        /// Purge an unused document entry.
        /// </summary>
        /// <param name="acadDocument">The active AutoCAD document.</param>
        /// <returns>Returns false of the object is referenced elsewhere, otherwise true.</returns>
        public bool Purge(Document acadDocument)
        {
            // The document is locked because a successful purge erases the style from the
            // database.
            using (acadDocument.LockDocument())
            {
                using (var trx = acadDocument.TransactionManager.StartTransaction())
                {
                    var objToErase = new ObjectIdCollection();
                    // Holds only this style's id; only its Count is read below.
                    objToErase.Add(Id);
                    // The style is opened for read first, so the IsUsed check needs no write
                    // access. UpgradeOpen below switches to write access only when the style is
                    // actually erased.
                    using (var obj = GetStyle(trx))
                    {
                        // A style that reports IsUsed is kept. The transaction is aborted and
                        // false is returned, leaving Id and the layer cache untouched.
                        if (objToErase.Count == 0 || obj.IsUsed)
                        {
                            trx.Abort();
                            return false;
                        }

                        // Erase needs the object open for write. UpgradeOpen turns the existing
                        // read open into a write open instead of opening the id a second time.
                        obj.UpgradeOpen();
                        obj.Erase();
                        // The erase becomes permanent only with this commit.
                        trx.Commit();
                        // After the commit the instance is detached from the erased style: Id
                        // becomes ObjectId.Null and the layer cache is dropped with it.
                        Id = ObjectId.Null;
                        _layers = null;
                        return true;
                    }
                }
            }
        }

        /// <summary>
        /// Assign the object to a new layer.
        /// </summary>
        /// <param name="acadDoc">The active AutoCAD document.</param>
        /// <param name="layerName">Layer to assign to the style.</param>
        /// <param name="displayStyleSetName">Name of the display style set, if any.</param>
        /// <param name="displayStyleName">Name of the display style, if any.</param>
        public void AssignLayer(Document acadDoc, string layerName, string displayStyleSetName = null,
            string displayStyleName = null)
        {
            // Sets the layer of one display style, or of the label, rather than every matching use
            // as SwapLayer does. The layer cache is not reset afterwards.
            using (acadDoc.LockDocument())
            {
                using (var trx = acadDoc.TransactionManager.StartTransaction())
                {
                    // Opened ForWrite up front because either branch assigns a layer on an object
                    // taken from this style.
                    using (var style = GetStyle(trx, ADB.OpenMode.ForWrite))
                    {
                        var layerObject = GetLayerResidentObjects(style);
                        // If either name is non-empty, the display-style path is taken. Only when
                        // both are null or empty does the base label receive the layer, which
                        // covers label styles.
                        if (!string.IsNullOrEmpty(displayStyleSetName) || !string.IsNullOrEmpty(displayStyleName))
                        {
                            CBS.DisplayStyle displayStyle = null;
                            foreach (var displayStyleSet in layerObject.DisplayStyleSets)
                            {
                                // This string.Equals call is ordinal and case-sensitive. A null
                                // displayStyleSetName matches only a set whose Name is also null.
                                if (string.Equals(displayStyleSet.Name, displayStyleSetName))
                                {
                                    foreach (var displayStyle1 in displayStyleSet.DisplayStyles)
                                    {
                                        // Keys are the enum-member names or literals used in
                                        // GetLayerResidentObjects, for example "Lines" or "Mask"
                                        // for a match line style. They must match exactly,
                                        // including case.
                                        if (string.Equals(displayStyle1.Key, displayStyleName))
                                        {
                                            displayStyle = displayStyle1.Value;
                                            break;
                                        }
                                    }

                                    // The search stops at the first set whose name matches, even
                                    // when none of its keys matched. A later set with the same
                                    // name is never examined.
                                    break;
                                }
                            }

                            // When nothing matches, the style is left unchanged and no error is
                            // raised. The transaction below is still committed.
                            if (displayStyle != null)
                                displayStyle.Layer = layerName;
                        }
                        else
                        {
                            // base label style, table, so forth
                            if (layerObject.BaseLabel != null)
                                layerObject.BaseLabel.Layer.Value = layerName;
                        }
                    }

                    // Committed on every path, including when nothing was found to change.
                    trx.Commit();
                }
            }
        }

        /// <summary>
        /// Lists the document's style collections, each paired with the display type name that is
        /// passed to the Civil3DStyle constructor. Because this is an iterator, each collection
        /// property is read only when the consumer advances to its entry. An exception from one
        /// property therefore surfaces during enumeration, partway through GetAllStyles.
        /// </summary>
        private static IEnumerable<Tuple<IEnumerable<ObjectId>, string>>
            GetStyleCollectionUsageMapping(C3d.CivilDocument civilDoc)
        {
            // A null name means no explicit type name, and the constructor then uses
            // GetDefaultACADTypeName. Object-style collections pass null, while label and table
            // collections carry a name.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.AlignmentStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.AssemblyStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.BandStyles.ProfileViewHorizontalGeometryBandStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.BandStyles.ProfileViewPipeNetworkBandStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.BandStyles.ProfileViewProfileDataBandStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.BandStyles.ProfileViewSectionalDataBandStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.BandStyles.ProfileViewSuperElevationBandStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.BandStyles.ProfileViewVerticalGeometryBandStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.BandStyles.SectionViewSectionDataBandStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.BandStyles.SectionViewSegmentsBandStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.BuildingSiteStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.CantViewStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.CatchmentStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.CorridorStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.FeatureLineStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.GradingStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.GroupPlotStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.InterferenceStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.IntersectionStyles, null);
            // Names are not unique across collections. "Major Station Label" and "Minor Station
            // Label" appear for both alignment and profile labels, so TypeName alone does not say
            // which collection a style came from.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.AlignmentLabelStyles.CantCriticalPointsLabelStyles, "Critical Cant Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.AlignmentLabelStyles.CurveLabelStyles, "Curve Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.AlignmentLabelStyles.DesignSpeedLabelStyles, "Design Speed Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.AlignmentLabelStyles.GeometryPointLabelStyles, "Geometry Point Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.AlignmentLabelStyles.LineLabelStyles, "Line Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.AlignmentLabelStyles.MajorStationLabelStyles, "Major Station Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.AlignmentLabelStyles.MinorStationLabelStyles, "Minor Station Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.AlignmentLabelStyles.PointOfIntersectionLabelStyles, "Point Intersection Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.AlignmentLabelStyles.SpiralLabelStyles, "Spiral Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.AlignmentLabelStyles.StationEquationLabelStyles, "Station Equation Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.AlignmentLabelStyles.StationOffsetLabelStyles, "Station Offset Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.AlignmentLabelStyles.SuperelevationCriticalPointsLabelStyles, "Critical Superelv Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.AlignmentLabelStyles.TangentIntersectionLabelStyles, "Tangent Intersection Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.AlignmentLabelStyles.VerticalGeometryPointLabelStyles, "Vertical Curve Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.CatchmentLabelStyles.AreaLabelStyles, "Area Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.CatchmentLabelStyles.FlowSegmentLabelStyles, "Flow Segment Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.GeneralCurveLabelStyles, "General Curve Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.GeneralLineLabelStyles, "General Line Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.GeneralLinkLabelStyles, "General Link Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.GeneralMarkerLabelStyles, "General Marker Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.GeneralNoteLabelStyles, "General Note Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.GeneralShapeLabelStyles, "General Shape Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.IntersectionLabelStyles.LocationLabelStyles, "Location Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.MatchLineLabelStyles.LeftLabelStyles, "Left Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.MatchLineLabelStyles.RightLabelStyles, "Right Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.ParcelLabelStyles.AreaLabelStyles, "Parcel Area Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.ParcelLabelStyles.CurveLabelStyles, "Parcel Curve Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.ParcelLabelStyles.LineLabelStyles, "Parcel Line Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.PipeLabelStyles.CrossSectionLabelStyles, "Pipe Cross Section Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.PipeLabelStyles.PlanProfileLabelStyles, "Pipe Profile Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.PointLabelStyles.LabelStyles, "Point Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.ProfileLabelStyles.CurveLabelStyles, "Profile Curve Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.ProfileLabelStyles.GradeBreakLabelStyles, "Grade Break Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.ProfileLabelStyles.HorizontalGeometryPointLabelStyles, "Horiz Geometry Pt Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.ProfileLabelStyles.LineLabelStyles, "Profile Line Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.ProfileLabelStyles.MajorStationLabelStyles, "Major Station Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.ProfileLabelStyles.MinorStationLabelStyles, "Minor Station Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.ProfileViewLabelStyles.DepthLabelStyles, "Depth Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.ProfileViewLabelStyles.StationElevationLabelStyles, "Station Elevation Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.ProjectionLabelStyles.ProfileViewProjectionLabelStyles, "Projection Label (Alignment)");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.ProjectionLabelStyles.SectionViewProjectionLabelStyles, "Projection Label (Offset)");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.SampleLineLabelStyles.LabelStyles, "Sample Line Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.SectionLabelStyles.GradeBreakLabelStyles, "Section Grade Break Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.SectionLabelStyles.MajorOffsetLabelStyles, "Section Major Offset Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.SectionLabelStyles.MinorOffsetLabelStyles, "Section Minor Offset Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.SectionLabelStyles.SegmentLabelStyles, "Section Segment Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.SectionViewLabelStyles.GradeLabelStyles, "Section View Grade Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.SectionViewLabelStyles.OffsetElevationLabelStyles, "Section View Element Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.StructureLabelStyles.LabelStyles, "Structure Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.SurfaceLabelStyles.ContourLabelStyles, "Contour Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.SurfaceLabelStyles.SlopeLabelStyles, "Slope Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.SurfaceLabelStyles.SpotElevationLabelStyles, "Spot Elevation");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.SurfaceLabelStyles.WatershedLabelStyles, "Watershed Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LabelStyles.ViewFrameLabelStyles.LabelStyles, "View Frame Label");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.LinkStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.MarkerStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.MassHaulLineStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.MassHaulViewStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.MatchLineStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.ParcelStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.PipeStyles, null);
            // Point cloud styles are yielded only when enumerating them into a list succeeds. If
            // that access throws, EnumerableFromMethod returns null and the collection is left
            // out, instead of the whole enumeration ending.
            if (EnumerableFromMethod<List<ObjectId>>(() => civilDoc.Styles.PointCloudStyles.ToList()) != null)
                yield return new Tuple<IEnumerable<ObjectId>, string>(
                    civilDoc.Styles.PointCloudStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.PointStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.ProfileStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.ProfileViewStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.ProjectionStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.SampleLineStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.SectionStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.SectionViewStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.ShapeStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.StructureStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.SuperelevationViewStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.SurfaceStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.SurveyFigureStyles, null);
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.SurveyNetworkStyles, null);
            // Table style collections carry explicit names like the label collections do. Each
            // name becomes the TypeName of every style in that collection.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.TableStyles.AlignmentCurveTableStyles, "Curve Table");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.TableStyles.AlignmentLineTableStyles, "Line Table");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.TableStyles.AlignmentSegmentTableStyles, "Segment Table");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.TableStyles.AlignmentSpiralTableStyles, "Spiral Table");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.TableStyles.ParcelAreaTableStyles, "Parcel Area Table");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.TableStyles.ParcelCurveTableStyles, "Parcel Curve Table");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.TableStyles.ParcelLineTableStyles, "Parcel Line Table");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.TableStyles.ParcelSegmentTableStyles, "Parcel Segment Table");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.TableStyles.PipeTableStyles, "Pipe Table");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.TableStyles.PointTableStyles, "Point Table");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.TableStyles.QuantityTakeoffMaterialTableStyles, "QTO Earthworks Table");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.TableStyles.QuantityTakeoffTotalVolumeTableStyles, "QTO Total Volume Table");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.TableStyles.SectionViewMaterialTableStyles, "Section Earthworks Table");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.TableStyles.SectionViewTotalVolumeTableStyles, "Section Total Volume Table");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.TableStyles.StructureTableStyles, "Structure Table");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.TableStyles.SurfaceContourTableStyles, "Contour Table");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.TableStyles.SurfaceDirectionTableStyles, "Direction Slope Table");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.TableStyles.SurfaceElevationTableStyles, "Elevation Table");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.TableStyles.SurfaceSlopeArrowContourTableStyles, "Elevation by Arrows Table");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.TableStyles.SurfaceSlopeTableStyles, "Value Slope Table");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.TableStyles.SurfaceUserDefinedContourTableStyles, "User-Defined Elevation Table");
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.TableStyles.SurfaceWatershedTableStyles, "Watershed Slope Table");
            // This is the last entry. A collection added anywhere in this list also needs a
            // matching branch in GetLayerResidentObjects, or its styles will report no
            // display-style layers.
            yield return new Tuple<IEnumerable<ObjectId>, string>(
                civilDoc.Styles.ViewFrameStyles, null);
        }

        /// <summary>
        /// Invokes a method or lambda function and returns its result, or null
        /// if the call throws.
        /// </summary>
        /// <typeparam name="T">Return type of the method or lambda function</typeparam>
        /// <param name="method">Method or lambda function to invoke</param>
        /// <returns></returns>
        private static T EnumerableFromMethod<T>(
            Func<T> method)
            where T : class
        {
            // Any exception from method is swallowed and turned into null. The class constraint
            // makes default(T) null, which is how callers tell a failure apart from a result.
            try
            {
                return method();
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// Collects all style types from the Civil3D document and stores for post-assignment
        /// swapping - creates a List of Civil3DStyle structures and attaches them to the parameter
        /// in attempt to eliminate performance related issues
        /// </summary>
        /// <param name="acadDoc"></param>
        /// <param name="civilDoc"></param>
        /// <returns></returns>
        public static List<Civil3DStyle> GetAllStyles(Document acadDoc, C3d.CivilDocument civilDoc)
        {
            // The lock and transaction last only as long as the scan. The returned instances keep
            // ids and names, not open objects, so they stay usable after this transaction ends.
            using (acadDoc.LockDocument())
            {
                using (var trx = acadDoc.TransactionManager.StartTransaction())
                {
                    var essentials = GetAllStyles(trx, civilDoc);
                    // Nothing is modified here. Committing simply ends the read-only transaction
                    // normally before the list is returned.
                    trx.Commit();
                    return essentials;
                }
            }
        }

        /// <summary>
        /// Collects all style types from the Civil3D document and stores for post-assignment
        /// swapping - creates a List of Civil3DStyle structures and attaches them to the parameter
        /// in attempt to eliminate performance related issues
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="civilDoc"></param>
        /// <returns></returns>
        public static List<Civil3DStyle> GetAllStyles(Transaction transaction,
            C3d.CivilDocument civilDoc)
        {
            // Instances are added in mapping order and, within one collection, in that
            // collection's id order. Alignment styles therefore come first and view frame styles
            // last.
            var rlayers = new List<Civil3DStyle>();
            // Item1 is the collection of style ids, and Item2 is the display type name or null.
            foreach (var usage in GetStyleCollectionUsageMapping(civilDoc))
                foreach (var mapped in usage.Item1)
                    GetAllStyles(rlayers, transaction, mapped, usage.Item2);

            return rlayers;
        }

        /// <summary>
        /// Each id must open as a StyleBase, because the cast result goes straight into the
        /// constructor, which reads its Id and Name.
        /// </summary>
        private static void GetAllStyles(List<Civil3DStyle> styles,
            Transaction transaction, ObjectId styleId, string typeName = null)
        {
            using (var style = transaction.GetObject(styleId, ADB.OpenMode.ForRead) as CBS.StyleBase)
            {
                // The instance copies the id, name and type name it needs from style, so disposing
                // style at the end of this using block does not affect it.
                var civil3DStyle = new Civil3DStyle(style, typeName);
                styles.Add(civil3DStyle);
            }
        }

        /// <summary>
        /// Returns any the display styles, base label, or other available objects
        /// associated with the parent style.
        /// </summary>
        /// <param name="thisStyle"></param>
        /// <returns></returns>
        public StyleLayerResidentObjects GetLayerResidentObjects(CBS.StyleBase thisStyle)
        {
            // Exactly one branch below runs: the first whose type test the style passes. Each
            // branch adds its sets to this fresh object, so index 0 is the first set added in that
            // branch, index 1 the second, and so on.
            var layerDisplayStyles = new StyleLayerResidentObjects();
	        
			// alignment
	        if (thisStyle is CBS.AlignmentStyle)
            {
                // For alignments, the Model and Plan sets get one entry per
                // AlignmentDisplayStyleType member, and the Section set gets a single entry under
                // the literal key "AlignmentSection". With a five-member enum that makes five,
                // five and one entries, eleven display styles in all.
                var style = thisStyle as CBS.AlignmentStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Model));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Plan));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Section));

                // Indexes 0, 1 and 2 refer to Model, Plan and Section because the sets were added
                // in that order just above.
                foreach (var type in EnumerableFromEnum<CBS.AlignmentDisplayStyleType>())
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStyleModel(type));
                    layerDisplayStyles.DisplayStyleSets[1].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStylePlan(type));
                }
                layerDisplayStyles.DisplayStyleSets[2].DisplayStyles.Add(
                    "AlignmentSection",
                    style.GetDisplayStyleSection());
            }
			// assembly
	        else if (thisStyle is CBS.AssemblyStyle)
            {
                var style = thisStyle as CBS.AssemblyStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Model));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Plan));

                // Assembly styles use the AssemblyDisplayStyleType enum from the Autodesk.Civil
                // namespace, not from the styles namespace, for both the Model and Plan sets.
                foreach (var type in EnumerableFromEnum<Autodesk.Civil.AssemblyDisplayStyleType>())
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStyleModel(type));
                    layerDisplayStyles.DisplayStyleSets[1].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStylePlan(type));
                }
            }
			// band style
	        else if (thisStyle is CBS.HorizontalGeometryBandStyle)
            {
                // Band styles, in this branch and the seven after it, each get a single Plan set
                // filled from their own display-style enum.
                var style = thisStyle as CBS.HorizontalGeometryBandStyle;
                var enums = EnumerableFromEnum<CBS.HorizontalGeometryDisplayStyleType>();
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Plan));
                foreach (var type in enums)
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStylePlan(type));
                }
            }
			// band style
	        else if (thisStyle is Autodesk.Civil.DatabaseServices.Styles.PipeNetworkBandStyle)
            {
                var style = thisStyle as Autodesk.Civil.DatabaseServices.Styles.PipeNetworkBandStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Plan));
                foreach (var type in EnumerableFromEnum<CBS.PipeNetworkDisplayStyleType>())
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStylePlan(type));
                }
            }
			// band style
	        else if (thisStyle is Autodesk.Civil.DatabaseServices.Styles.ProfileDataBandStyle)
            {
                var style = thisStyle as Autodesk.Civil.DatabaseServices.Styles.ProfileDataBandStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Plan));
                foreach (var type in EnumerableFromEnum<CBS.ProfileDataDisplayStyleType>())
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStylePlan(type));
                }
            }
			// band style
	        else if (thisStyle is Autodesk.Civil.DatabaseServices.Styles.SectionalDataBandStyle)
            {
                var style = thisStyle as Autodesk.Civil.DatabaseServices.Styles.SectionalDataBandStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Plan));
                foreach (var type in EnumerableFromEnum<CBS.SectionalDataDisplayStyleType>())
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStylePlan(type));
                }
            }
			// band style
	        else if (thisStyle is Autodesk.Civil.DatabaseServices.Styles.SuperelevationDataBandStyle)
            {
                var style = thisStyle as Autodesk.Civil.DatabaseServices.Styles.SuperelevationDataBandStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(DisplayStyleSetType.Plan));
                foreach (var type in EnumerableFromEnum<CBS.SuperelevationDataDisplayStyleType>())
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStylePlan(type));
                }
            }
			// band style
	        else if (thisStyle is Autodesk.Civil.DatabaseServices.Styles.VerticalGeometryBandStyle)
            {
                var style = thisStyle as Autodesk.Civil.DatabaseServices.Styles.VerticalGeometryBandStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(DisplayStyleSetType.Plan));
                foreach (var type in EnumerableFromEnum<CBS.VerticalGeometryDisplayStyleType>())
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStylePlan(type));
                }
            }
			// band style
	        else if (thisStyle is Autodesk.Civil.DatabaseServices.Styles.SectionDataBandStyle)
            {
                var style = thisStyle as Autodesk.Civil.DatabaseServices.Styles.SectionDataBandStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(DisplayStyleSetType.Plan));
                foreach (var type in EnumerableFromEnum<CBS.SectionDataDisplayStyleType>())
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStylePlan(type));
                }
            }
			// band style
	        else if (thisStyle is Autodesk.Civil.DatabaseServices.Styles.SectionSegmentBandStyle)
            {
                var style = thisStyle as Autodesk.Civil.DatabaseServices.Styles.SectionSegmentBandStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Plan));
                foreach (var type in EnumerableFromEnum<CBS.SectionSegmentDisplayStyleType>())
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStylePlan(type));
                }
            }
			// site
	        else if (thisStyle is CBS.BuildingSiteStyle)
            {
                // Building site styles fill Model and Plan from the same
                // BuildingSiteDisplayStyleType enum, so both sets end up with identical key lists.
                var style = thisStyle as CBS.BuildingSiteStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Model));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Plan));
                foreach (var type in EnumerableFromEnum<CBS.BuildingSiteDisplayStyleType>())
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStyleModel(type));
                    layerDisplayStyles.DisplayStyleSets[1].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStylePlan(type));
                }
            }
			// cant view
	        else if (thisStyle is CBS.CantViewStyle)
            {
                // Cant view styles expose only plan display styles, one per
                // CantViewDisplayStyleType member.
                var style = thisStyle as CBS.CantViewStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(DisplayStyleSetType.Plan));
                foreach (var type in EnumerableFromEnum<Autodesk.Civil.CantViewDisplayStyleType>())
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStylePlan(type));
                }
            }
			// catchment
	        else if (thisStyle is CBS.CatchmentStyle)
            {
                // Catchment styles use a plan-specific enum, so only a Plan set exists.
                var style = thisStyle as CBS.CatchmentStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(DisplayStyleSetType.Plan));
                foreach (var type in EnumerableFromEnum<CBS.CatchmentDisplayStylePlanType>())
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStylePlan(type));
                }
            }
			// corridor
	        else if (thisStyle is CBS.CorridorStyle)
            {
                var style = thisStyle as CBS.CorridorStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Model));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Plan));
                foreach (var type in EnumerableFromEnum<CBS.CorridorDisplayStyleType>())
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStyleModel(type));
                    layerDisplayStyles.DisplayStyleSets[1].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStylePlan(type));
                }
            }
			// feature line
	        else if (thisStyle is CBS.FeatureLineStyle)
            {
                var style = thisStyle as CBS.FeatureLineStyle;
                // Feature line sets are added in the order Profile, Model, Plan, Section. Index 0
                // here is therefore Profile, unlike most branches, where it is Model.
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Profile));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Model));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Plan));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Section));
		        
				foreach (var type in
					EnumerableFromEnum<CBS.FeatureLineDisplayStyleProfileType>())
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStyleProfile(type));
                }
                // The Model, Plan and Section sets each hold one display style, keyed by the
                // Default member of the matching feature-line enum.
                layerDisplayStyles.DisplayStyleSets[1].DisplayStyles.Add(
                    CBS.FeatureLineDisplayStyleModelType.Default.ToString(),
                    style.GetFeatureLineDisplayStyleModel());
                layerDisplayStyles.DisplayStyleSets[2].DisplayStyles.Add(
                    CBS.FeatureLineDisplayStylePlanType.Default.ToString(),
                    style.GetFeatureLineDisplayStylePlan());
                layerDisplayStyles.DisplayStyleSets[3].DisplayStyles.Add(
                    CBS.FeatureLineDisplayStyleSectionType.Default.ToString(),
                    style.GetSectionMarkerDisplayStyleSection());
            }
			// grading style
	        else if (thisStyle is CBS.GradingStyle)
            {
                // Grading styles follow the corridor pattern: one entry per
                // GradingDisplayStyleType member in both Model and Plan.
                var style = thisStyle as CBS.GradingStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Model));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Plan));
                foreach (var type in EnumerableFromEnum<CBS.GradingDisplayStyleType>())
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStyleModel(type));
                    layerDisplayStyles.DisplayStyleSets[1].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStylePlan(type));
                }
            }
			// group plot
	        else if (thisStyle is CBS.GroupPlotStyle)
            {
                // Group plot styles read their plan display styles through GetDisplayPlan, one per
                // GroupPlotDisplayStyleType member.
                var style = thisStyle as CBS.GroupPlotStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Plan));
                foreach (var type in EnumerableFromEnum<CBS.GroupPlotDisplayStyleType>())
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayPlan(type));
                }
            }
			// interference, three total
	        else if (thisStyle is CBS.InterferenceStyle)
	        {
		        // For interference styles, each enum member is fetched three times, for Model,
		        // Plan and Section, so the three sets share one key list.
		        var style = thisStyle as CBS.InterferenceStyle;
		        layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
			        DisplayStyleSetType.Model));
		        layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
			        DisplayStyleSetType.Plan));
		        layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
			        DisplayStyleSetType.Section));
		        
				foreach (var type in
					EnumerableFromEnum<CBS.InterferenceDisplayStyleType>())
		        {
			        layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
				        style.GetDisplayStyleModel(type));
			        layerDisplayStyles.DisplayStyleSets[1].DisplayStyles.Add(type.ToString(),
				        style.GetDisplayStylePlan(type));
			        layerDisplayStyles.DisplayStyleSets[2].DisplayStyles.Add(type.ToString(),
				        style.GetDisplayStyleSection(type));
		        }
	        }
			// intersection
	        else if (thisStyle is CBS.IntersectionStyle)
	        {
		        var style = thisStyle as CBS.IntersectionStyle;
		        layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
			        DisplayStyleSetType.Model));
		        layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
			        DisplayStyleSetType.Plan));
				
		        // Intersection styles have no per-type getters, so each of the two sets gets one
		        // entry under the ConnectedSurface name.
		        layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(
			        CBS.IntersectionDisplayStyleType.ConnectedSurface.ToString(),
			        style.GetDisplayStyleModel());
		        layerDisplayStyles.DisplayStyleSets[1].DisplayStyles.Add(
			        CBS.IntersectionDisplayStyleType.ConnectedSurface.ToString(),
			        style.GetDisplayStylePlan());
	        }
			// label's have a basic definition, not display styles
	        else if (thisStyle is CBS.LabelStyle)
	        {
		        var style = thisStyle as CBS.LabelStyle;
		        // Label styles yield no display-style sets. Their layer is reached through
		        // Properties.Label, which TraverseStyle and AssignLayer handle through BaseLabel.
		        layerDisplayStyles.BaseLabel = style.Properties.Label;
	        }
			// link
	        else if (thisStyle is CBS.LinkStyle)
	        {
		        // Link styles get five sets with one display style each. Indexes 0 to 4 follow the
		        // order Model, Plan, Section, ModelLink, PlanLink.
		        var style = thisStyle as CBS.LinkStyle;
		        layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
			        DisplayStyleSetType.Model));
		        layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
			        DisplayStyleSetType.Plan));
		        layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
			        DisplayStyleSetType.Section));
		        layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
			        DisplayStyleSetType.ModelLink));
		        layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
			        DisplayStyleSetType.PlanLink));
				
		        layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(
			        CBS.LinkDisplayStyleModelType.Default.ToString(),
			        style.GetDisplayStyleModel());
		        layerDisplayStyles.DisplayStyleSets[1].DisplayStyles.Add(
			        CBS.LinkDisplayStylePlanType.Default.ToString(),
			        style.GetDisplayStylePlan());
		        layerDisplayStyles.DisplayStyleSets[2].DisplayStyles.Add(
			        CBS.LinkDisplayStyleSectionType.Default.ToString(),
			        style.GetDisplayStyleSection());
		        // ModelLink and PlanLink both use the Surface key from the model-type enum. They
		        // live in different sets, so the keys do not collide.
		        layerDisplayStyles.DisplayStyleSets[3].DisplayStyles.Add(
			        CBS.LinkDisplayStyleModelType.Surface.ToString(),
			        style.GetLinkDisplayStyleModel());
		        layerDisplayStyles.DisplayStyleSets[4].DisplayStyles.Add(
			        CBS.LinkDisplayStyleModelType.Surface.ToString(),
			        style.GetLinkDisplayStylePlan());
	        }
			// marker, foru are available
	        else if (thisStyle is CBS.MarkerStyle)
            {
                // Marker keys are the literal strings "Model", "Plan", "Section" and "Profile",
                // which are the names AssignLayer callers must pass as displayStyleName.
                var style = thisStyle as CBS.MarkerStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Model));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Plan));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Section));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Profile));
                layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(
                    "Model",
                    style.GetMarkerDisplayStyleModel());
                layerDisplayStyles.DisplayStyleSets[1].DisplayStyles.Add(
                    "Plan",
                    style.GetMarkerDisplayStylePlan());
                layerDisplayStyles.DisplayStyleSets[2].DisplayStyles.Add(
                    "Section",
                    style.GetMarkerDisplayStyleSection());
                layerDisplayStyles.DisplayStyleSets[3].DisplayStyles.Add(
                    "Profile",
                    style.GetMarkerDisplayStyleProfile());
            }
			
			// mass haul line
	        else if (thisStyle is CBS.MassHaulLineStyle)
	        {
		        // Mass haul line styles are profile-only, with one Profile set keyed by
		        // MassHaulLineDisplayStyleType members.
		        var style = thisStyle as CBS.MassHaulLineStyle;
		        layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
			        DisplayStyleSetType.Profile));
		        foreach (var type in EnumerableFromEnum<Autodesk.Civil.MassHaulLineDisplayStyleType>())
		        {
			        layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
				        style.GetDisplayStyleProfile(type));
		        }
	        }
			// mass haul view
	        else if (thisStyle is CBS.MassHaulViewStyle)
	        {
		        // Mass haul view styles get only a Plan set, one entry per
		        // MassHaulViewDisplayStyleType member.
		        var style = thisStyle as CBS.MassHaulViewStyle;
		        layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
			        DisplayStyleSetType.Plan));
		        foreach (var type in EnumerableFromEnum<Autodesk.Civil.MassHaulViewDisplayStyleType>())
		        {
			        layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
				        style.GetDisplayStylePlan(type));
		        }
	        }
			// match line
	        else if (thisStyle is CBS.MatchLineStyle)
	        {
		        var style = thisStyle as CBS.MatchLineStyle;
		        layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
			        DisplayStyleSetType.Plan));
		        // Match line styles get one Plan set with two literal keys, "Lines" and "Mask".
		        layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(
			        "Lines", style.GetLinesDisplayStylePlan());
		        layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(
			        "Mask", style.GetMatchLineMaskDisplayStylePlan());
	        }
			// parcel
	        else if (thisStyle is CBS.ParcelStyle)
	        {
		        var style = thisStyle as CBS.ParcelStyle;
		        layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
			        DisplayStyleSetType.Model));
		        layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
			        DisplayStyleSetType.Plan));
		        layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
			        DisplayStyleSetType.Section));
		        
				foreach (var type in EnumerableFromEnum<CBS.ParcelDisplayStyleType>())
		        {
			        layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
				        style.GetDisplayStyleModel(type));
			        layerDisplayStyles.DisplayStyleSets[1].DisplayStyles.Add(type.ToString(),
				        style.GetDisplayStylePlan(type));
		        }
		        // The Section set gets one entry keyed by the Upsizetype member's name. Because
		        // the loop above adds every ParcelDisplayStyleType member to Model and Plan, that
		        // same key also appears in those sets.
		        layerDisplayStyles.DisplayStyleSets[2].DisplayStyles.Add(
			        CBS.ParcelDisplayStyleType.Upsizetype.ToString(),
			        style.GetDisplayStyleSection());
	        }
			// Pipe
	        else if (thisStyle is CBS.PipeStyle)
            {
                var style = thisStyle as CBS.PipeStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Model));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Plan));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Section));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Profile));
                // For pipe styles, Model has a single Default entry, while Plan, Section and
                // Profile each loop over their own enum. The four sets can therefore differ in
                // size.
                layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(
                    CBS.PipeDisplayStyleModelType.Default.ToString(),
                    style.GetDisplayStyleModel());
                foreach (var type in EnumerableFromEnum<CBS.PipeDisplayStylePlanType>())
                {
                    layerDisplayStyles.DisplayStyleSets[1].DisplayStyles.Add(
                        type.ToString(),
                        style.GetDisplayStylePlan(type));
                }
                foreach (var type in EnumerableFromEnum<CBS.PipeDisplayStyleSectionType>())
                {
                    layerDisplayStyles.DisplayStyleSets[2].DisplayStyles.Add(
                        type.ToString(),
                        style.GetDisplayStyleSection(type));
                }
                foreach (var type in EnumerableFromEnum<CBS.PipeDisplayStyleProfileType>())
                {
                    layerDisplayStyles.DisplayStyleSets[3].DisplayStyles.Add(
                        type.ToString(),
                        style.GetDisplayStyleProfile(type));
                }
            }
			// point cloud
	        else if (thisStyle is CBS.PointCloudStyle)
            {
                var style = thisStyle as CBS.PointCloudStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Model));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Plan));
                // Point cloud styles reach this branch only when GetStyleCollectionUsageMapping
                // yielded their collection. Both of their sets come from
                // PointCloudDisplayStyleType.
                foreach (var type in EnumerableFromEnum<Autodesk.Civil.PointCloudDisplayStyleType>())
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStyleModel(type));
                    layerDisplayStyles.DisplayStyleSets[1].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStylePlan(type));
                }
            }
			
			// point, four total
	        else if (thisStyle is CBS.PointStyle)
            {
                var style = thisStyle as CBS.PointStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Model));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Plan));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Section));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Profile));
                foreach (var type in EnumerableFromEnum<CBS.PointDisplayStyleType>())
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStyleModel(type));
                    layerDisplayStyles.DisplayStyleSets[1].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStylePlan(type));
                }
		        
				// Point styles hold one entry each in Section and Profile, keyed by the Upsizetype
				// member name. The loop above also put that name into Model and Plan.
				layerDisplayStyles.DisplayStyleSets[2].DisplayStyles.Add(
					CBS.PointDisplayStyleType.Upsizetype.ToString(),
                    style.GetDisplayStyleSection());
                layerDisplayStyles.DisplayStyleSets[3].DisplayStyles.Add(
					CBS.PointDisplayStyleType.Upsizetype.ToString(),
                    style.GetDisplayStyleProfile());
            }
			
			// profile
	        else if (thisStyle is CBS.ProfileStyle)
	        {
		        var style = thisStyle as CBS.ProfileStyle;
		        layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
			        DisplayStyleSetType.Model));
		        layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
			        DisplayStyleSetType.Profile));
		        layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
			        DisplayStyleSetType.Section));
				
		        // Profile sets are added in the order Model, Profile, Section. Model holds a
		        // single 3D chain style under the literal key "Model3D".
		        layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(
			        "Model3D",
			        style.GetChain3DDisplayStyleModel());
		        foreach (var type in EnumerableFromEnum<CBS.ProfileDisplayStyleProfileType>())
		        {
			        layerDisplayStyles.DisplayStyleSets[1].DisplayStyles.Add(type.ToString(),
				        style.GetDisplayStyleProfile(type));
		        }
		        // The section entry is keyed by the Marker member of the profile-type enum, so the
		        // same key also exists in the Profile set.
		        layerDisplayStyles.DisplayStyleSets[2].DisplayStyles.Add(
					CBS.ProfileDisplayStyleProfileType.Marker.ToString(),
			        style.GetProfileMarkerDisplayStyleSection());
	        }
			// profile view
	        else if (thisStyle is CBS.ProfileViewStyle)
            {
                var style = thisStyle as CBS.ProfileViewStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Plan));
                foreach (var type in EnumerableFromEnum<CBS.ProfileViewDisplayStyleType>())
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStylePlan(type));
                }
            }
			// projection
	        else if (thisStyle is CBS.ProjectionStyle)
            {
                var style = thisStyle as CBS.ProjectionStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Profile));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Section));
                
				// Projection styles have Profile at index 0 and Section at index 1, each filled
				// from its own enum.
				foreach (var type in EnumerableFromEnum<CBS.ProjectionDisplayStyleProfileType>())
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStyleProfile(type));
                }
                foreach (var type in EnumerableFromEnum<CBS.ProjectionDisplayStyleSectionType>())
                {
                    layerDisplayStyles.DisplayStyleSets[1].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStyleSection(type));
                }
            }
			// sample line
	        else if (thisStyle is CBS.SampleLineStyle)
            {
                var style = thisStyle as CBS.SampleLineStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Model));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Plan));
                foreach (var type in EnumerableFromEnum<CBS.SampleLineDisplayStyleType>())
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStyleModel(type));
                    layerDisplayStyles.DisplayStyleSets[1].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStylePlan(type));
                }
            }
			// section style, one section type
	        else if (thisStyle is CBS.SectionStyle)
            {
                var style = thisStyle as CBS.SectionStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Section));
                // Section styles hold only Section display styles, one per
                // SectionDisplayStyleSectionType member.
                foreach (var type in EnumerableFromEnum<CBS.SectionDisplayStyleSectionType>())
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStyleSection(type));
                }
            }
			// section view, one view type
	        else if (thisStyle is CBS.SectionViewStyle)
            {
                var style = thisStyle as CBS.SectionViewStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Plan));
                // Section view styles get only a Plan set, one entry per
                // SectionViewDisplayStyleType member.
                foreach (var type in EnumerableFromEnum<CBS.SectionViewDisplayStyleType>())
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStylePlan(type));
                }
            }
			// shape, four display styles
	        else if (thisStyle is CBS.ShapeStyle)
            {
                var style = thisStyle as CBS.ShapeStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Model));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Plan));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Section));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Profile));
                // For shape styles, every ShapeDisplayStyleType member is fetched for all four
                // views, giving four sets with the same keys. An enum with n members gives 4n
                // entries.
                foreach (var type in EnumerableFromEnum<CBS.ShapeDisplayStyleType>())
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStyleModel(type));
                    layerDisplayStyles.DisplayStyleSets[1].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStylePlan(type));
                    layerDisplayStyles.DisplayStyleSets[2].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStyleSection(type));
                    layerDisplayStyles.DisplayStyleSets[3].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStyleProfile(type));
                }
            }
			// structure
	        else if (thisStyle is CBS.StructureStyle)
            {
                var style = thisStyle as CBS.StructureStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Model));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Plan));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Section));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Profile));
                // Structure styles follow the pipe pattern: a single Default model entry, then
                // Plan, Section and Profile from separate enums.
                layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(
					CBS.StructureDisplayStyleModelType.Default.ToString(),
                    style.GetDisplayStyleModel());
                foreach (var type in EnumerableFromEnum<CBS.StructureDisplayStylePlanType>())
                {
                    layerDisplayStyles.DisplayStyleSets[1].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStylePlan(type));
                }
                foreach (var type in EnumerableFromEnum<CBS.StructureDisplayStyleSectionType>())
                {
                    layerDisplayStyles.DisplayStyleSets[2].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStyleSection(type));
                }
                foreach (var type in EnumerableFromEnum<CBS.StructureDisplayStyleProfileType>())
                {
                    layerDisplayStyles.DisplayStyleSets[3].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStyleProfile(type));
                }
            }
			// Superelevation view, one view
	        else if (thisStyle is CBS.SuperelevationViewStyle)
            {
                var style = thisStyle as CBS.SuperelevationViewStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Plan));
                // Superelevation view styles use the enum from Autodesk.Civil and get one Plan
                // entry per member.
                foreach (var type in EnumerableFromEnum<Autodesk.Civil.SuperElevationViewDisplayStyleType>())
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStylePlan(type));
                }
            }
			// surface
	        else if (thisStyle is CBS.SurfaceStyle)
            {
                var style = thisStyle as CBS.SurfaceStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Model));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Plan));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Section));
                foreach (var type in EnumerableFromEnum<CBS.SurfaceDisplayStyleType>())
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStyleModel(type));
                    layerDisplayStyles.DisplayStyleSets[1].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStylePlan(type));
                }
		        
				// The surface Section set holds one entry keyed by the Upsizetype name. The loop
				// above also put that name into Model and Plan.
				layerDisplayStyles.DisplayStyleSets[2].DisplayStyles.Add(
					CBS.SurfaceDisplayStyleType.Upsizetype.ToString(),
					style.GetDisplayStyleSection());
            }
			// survey figure
	        else if (thisStyle is CBS.SurveyFigureStyle)
            {
                var style = thisStyle as CBS.SurveyFigureStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Model));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Plan));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Section));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Profile));
                // For survey figure styles, Model and Plan share SurveyFigureDisplayType, while
                // Section and Profile use their own enums below.
                foreach (var type in EnumerableFromEnum<CBS.SurveyFigureDisplayType>())
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStyleModel(type));
                    layerDisplayStyles.DisplayStyleSets[1].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStylePlan(type));
                }
                foreach (var type in EnumerableFromEnum<CBS.SurveyFigureSectionDisplayType>())
                {
                    layerDisplayStyles.DisplayStyleSets[2].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStyleSection(type));
                }
                foreach (var type in EnumerableFromEnum<CBS.SurveyFigureProfileDisplayType>())
                {
                    layerDisplayStyles.DisplayStyleSets[3].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStyleProfile(type));
                }
            }
			// survey network, two display styles
	        else if (thisStyle is CBS.SurveyNetworkStyle)
            {
                var style = thisStyle as CBS.SurveyNetworkStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Model));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Plan));
                // Survey network styles fill Model and Plan from the same enum, so both sets carry
                // the same keys.
                foreach (var type in EnumerableFromEnum<CBS.SurveyNetworkDisplayStyleType>())
                {
                    layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStyleModel(type));
                    layerDisplayStyles.DisplayStyleSets[1].DisplayStyles.Add(type.ToString(),
                        style.GetDisplayStylePlan(type));
                }
            }
			// table styles provide model and plan display styles
			// not all will come out, so verify each type first
	        else if (thisStyle is CBS.TableStyle)
            {
                var style = thisStyle as CBS.TableStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Model));
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Plan));
                // Not every TableDisplayStyleType member has a model or plan display style on
                // every table style, so each fetch is tried on its own.
                foreach (var type in EnumerableFromEnum<CBS.TableDisplayStyleType>())
                {
	                try
	                {
		                // The getter runs before Add is called. When it throws, nothing is added
		                // and that key is simply missing from the Model set.
		                layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(type.ToString(),
			                style.GetDisplayStyleModel(type));
	                }
	                catch { }
	                // A separate try keeps a failed model fetch from skipping the plan fetch for
	                // the same member, and the other way round. Model and Plan can therefore end
	                // up with different keys.
	                try
	                {
		                layerDisplayStyles.DisplayStyleSets[1].DisplayStyles.Add(type.ToString(),
			                style.GetDisplayStylePlan(type));
	                }
	                catch { }
                }
            }
			// view frame, one getter
	        else if (thisStyle is CBS.ViewFrameStyle)
            {
                var style = thisStyle as CBS.ViewFrameStyle;
                layerDisplayStyles.DisplayStyleSets.Add(new DisplayStyleSet(
                    DisplayStyleSetType.Plan));
                // View frame styles have a single boundary display style in their Plan set, under
                // the Default name.
                layerDisplayStyles.DisplayStyleSets[0].DisplayStyles.Add(
                    CBS.ViewFrameDisplayStyleType.Default.ToString(), 
                    style.GetViewFrameBoundaryDisplayStylePlan());
            }

            // A style whose type matches none of the tests above returns with no display-style
            // sets, and with BaseLabel left as StyleLayerResidentObjects initializes it.
            return layerDisplayStyles;
        }

        /// <summary>
	    /// Clears the layer cache.
	    /// </summary>
	    public void ClearLayer()
        {
            // The next GetLayers call rebuilds the list from the drawing. Unlike
            // SwapLayer(Document) and Purge, AssignLayer and SwapLayer(Transaction) do not reset
            // the cache, and this method is the way to drop it after them.
            _layers = null;
        }
        #endregion

        #endregion
    }
}
