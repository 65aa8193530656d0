using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.ApplicationServices;
using XYZ = Autodesk.Revit.DB.XYZ;

using TELBEZO.Revit.FamilyGeometry;
using Document = Autodesk.Revit.DB.Document;
using Material = Autodesk.Revit.DB.Material;
using PressureDrop = System.Double;
using PointDataTable = TELBEZO.Revit.FamilyGeometry.PointsDS.PointDataTable;

namespace TELBEZO.Revit.FamilyGeometry
{
    /// <summary>
    /// Builds extrusions in a family document from profiles, polygons, circles and rectangles, and
    /// attaches MEP connectors to their end faces. Every overload converts its inputs to the
    /// internal length unit through the core CreateProfilesExtrusion.
    /// </summary>
    public class ExtrusionFunctions
    {
        #region Constructors and Private Fields
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExtrusionFunctions(String authorizationKey)
        {
            // Construction fails unless the key passes Common's check, so no instance exists
            // without it.
            Common.ValidateAuthorizationKey(authorizationKey);
        }
        #endregion

        #region Create Profiles Extrusions

        /// <summary>
        /// This routine is the core of the link function. It only creates profile(s) extrusions; to create arcs, rectangles
        /// or polygonal ends for HVAC, electrical or plumbing family types, there are other specialized functions provided.
        /// </summary>
        /// <param name="document"> Active Revit family document.</param>
        /// <param name="closedProfiles"> Closed polygon or 2D endo-enantiomorphic planar region composed of sketch units.</param>
        /// <param name="extrusionType"> Solid == physical part; Cutting == subtracts from solids.</param>
        /// <param name="sketchPlaneOrigin"> Point in model space to create the sketch plane; if null, then P0 closed profile is used.</param>
        /// <param name="sketchPlaneNormal"> Normal vector to the XY-plane.</param>
        /// <param name="extrusionStartOffsetFromSketchPlane">Start of extrusion from sketch plane along normal vector.</param>
        /// <param name="extrusionEndOffsetFromSketchPlane">End of extrusion from sketch plane along normal vector.</param>
        /// <param name="addToCombinableElements">Adds newly created extrusion to combinable elements array.</param>
        /// <param name="combineElements">If true, this indicates that all new extrusions are joined by a solid union operation.</param>
        /// <param name="material">Material to assign to the extrusion; ignored for cutting extrusions.</param>
        /// <param name="linkedMaterialParameter">Link to a material parameter if user is not satisfied with the default material naming.</param>
        /// <param name="isVisible">Is this extrusion visible or not; ignored for cutting extrusions.</param>
        /// <param name="linkedVisibilityParameter">Link to visibility parameter; ignored for cutting extrusions.</param>
        /// <param name="lengthUnitTypeId">Overrides the default Revit length unit type.</param>
        /// <returns>Extrusion to user for optional connection to a connector.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Extrusion CreateProfilesExtrusion(Document document,
            CurveArrArray closedProfiles,
            ExtrusionType extrusionType,
            XYZ sketchPlaneOrigin,
            XYZ sketchPlaneNormal,
            double extrusionStartOffsetFromSketchPlane,
            double extrusionEndOffsetFromSketchPlane,
            CombinableElementArray addToCombinableElements, bool combineElements,
            Material material, FamilyParameter linkedMaterialParameter,
            Boolean isVisible, FamilyParameter linkedVisibilityParameter,
            ForgeTypeId lengthUnitTypeId)
        {
            Extrusion newExtrusion = null;

            Common.ValidateFamilyDocument(document);
            // The next checks only look at the first loop and its first curve. Later loops and
            // curves are passed on to Revit unchecked.
            if (closedProfiles == null)
                throw new ArgumentNullException("The closedProfiles argument cannot be null.");
            if (closedProfiles.Size == 0)
                throw new Exception("The opened profile number was zero.");
            if (closedProfiles[0].Size == 0)
                throw new ArgumentOutOfRangeException("The closedProfiles array must contain at least one curve.");
            // A zero-length first curve is rejected here, before any sketch plane is added to the
            // document.
            if (closedProfiles[0][0].Length == 0)
                throw new ArgumentOutOfRangeException("Profile length must be greater than zero.  Check that the closed profile is composed of the number points.");
            if (sketchPlaneNormal == null)
                throw new ArgumentNullException("The sketchPlaneNormal cannot be null.");
            // A zero normal cannot define a plane, so it is rejected before
            // Plane.CreateByNormalAndOrigin is reached.
            if (sketchPlaneNormal.IsZeroVector())
                throw new Exception("The sketchPlaneNormal cannot be the zero vector.");
            // The scale is held as decimal but cast back to double at every use. All lengths
            // below, meaning the profiles, origin, normal and offsets, are multiplied by this one
            // factor so they stay consistent with each other.
            decimal lengthScale = 1.0m;
            Common.VerifyAuthorization();
            try
            {
                // lengthScale is how many internal units (feet) one caller unit equals. For
                // example, inches give 1/12 ≈ 0.0833, so a 24-unit offset becomes 2.0. If the
                // conversion throws, for instance on a null unit id, the scale stays at 1 and
                // every input is read as internal units.
                lengthScale = (decimal)UnitUtils.ConvertToInternalUnits(1, lengthUnitTypeId);
            }
            catch { }
            // The caller's profiles are cloned before scaling, so the curves passed in keep their
            // original units and can be reused by the caller.
            CurveArrArray closedProfilesInternalUnits = closedProfiles.Clone();
            closedProfilesInternalUnits.Scale((double)lengthScale);
            XYZ initialSketchOrigin;
            if (sketchPlaneOrigin == null)
            {
                // With no origin given, the plane passes through the start point of the first
                // curve of the first loop. That point already lies in the profile, so the sketch
                // plane contains the profile.
                initialSketchOrigin = closedProfilesInternalUnits[0][0].GetEndPoint(0);
            }
            else
            {
                // A supplied origin is in caller units, like the profiles, and is scaled the same
                // way so both stay on one plane.
                initialSketchOrigin = sketchPlaneOrigin.Multiply((double)lengthScale);
            }
            // The normal is scaled too. Only its direction matters to the plane, and the scale is
            // positive, so the orientation is unchanged.
            XYZ normalInternalUnits = sketchPlaneNormal.Multiply((double)lengthScale);
            double startOffset, endOffset;
            startOffset = extrusionStartOffsetFromSketchPlane * (double)lengthScale;
            endOffset = extrusionEndOffsetFromSketchPlane * (double)lengthScale;
            Boolean isSolid = (extrusionType == ExtrusionType.Solid);
            Autodesk.Revit.DB.Plane sketchPlane = null;
            SketchPlane newSketchPlane = null;

            sketchPlane = Plane.CreateByNormalAndOrigin(normalInternalUnits, initialSketchOrigin);

            // The sketch plane is added to the document before the extrusion. If NewExtrusion then
            // fails, the exception propagates and this sketch plane is not removed here.
            newSketchPlane = SketchPlane.Create(document, sketchPlane);
            try
            {
                // NewExtrusion takes only the end offset. The start offset is applied afterwards
                // on the created element.
                newExtrusion = document.FamilyCreate.NewExtrusion(isSolid, closedProfilesInternalUnits, newSketchPlane, endOffset);
            }
            catch (ArgumentNullException argumentNull)
            {
                throw new ArgumentNullException("The extrusion could not be created: " + argumentNull.Message, argumentNull);
            }
            catch (ArgumentException argumentException)
            {
                throw new ArgumentException("The extrusion could not be created: " + argumentException.Message, argumentException);
            }
            catch (InvalidOperationException invalidOperation)
            {
                throw new ArgumentException("The extrusion could not be created: " + invalidOperation.Message, invalidOperation);
            }
            catch (Exception anonymousException)
            {
                // Rethrowing the caught variable this way resets the exception's stack trace to
                // this line.
                throw anonymousException;
            }
            // The start offset is set after creation because NewExtrusion has no parameter for it.
            // Both offsets are measured along the plane normal from the sketch plane.
            newExtrusion.StartOffset = startOffset;

            if (addToCombinableElements != null)
            {
                // The new extrusion is always appended when an array is given, even if
                // combineElements is false. A later call can then combine it with the others.
                addToCombinableElements.Append(newExtrusion);
                if (combineElements)
                {
                    // Combining needs at least two elements, so the first extrusion added to an
                    // empty array is only stored.
                    if (addToCombinableElements.Size > 1)
                    {
                        document.CombineElements(addToCombinableElements);
                    }
                }
            }

            // Material and visibility are applied to solids only. Void extrusions skip both.
            if (extrusionType == ExtrusionType.Solid)
            {
                // Associate with any linked material parameter
                if (linkedMaterialParameter != null)
                {
                    ApplyMaterialToExtrusion(linkedMaterialParameter, newExtrusion);
                }
                else if (material != null)
                {
                    ApplyMaterialToExtrusion(material, newExtrusion);
                }

                // Associate with any linked visibility parameter
                if (linkedVisibilityParameter != null)
                {
                    ApplyVisibilityToExtrusion(linkedVisibilityParameter, newExtrusion);
                }
                else if (isVisible == false)
                {
                    ApplyVisibilityToExtrusion(isVisible, newExtrusion);
                }
            }
            return newExtrusion;
        }

        /// <summary>
        /// Creates a profile extrusion from planar standard directions.
        /// </summary>
        /// <param name="document">Active family document.</param>
        /// <param name="closedProfiles">Planar region in inherent sketch units.</param>
        /// <param name="extrusionType">Solid or void.</param>
        /// <param name="sketchPlaneOrigin">Point in model space.</param>
        /// <param name="extrusionDirection">Normal vector relative to the standard direction unit vector.</param>
        /// <param name="extrusionStartOffsetFromSketchPlane">Initial position from planer region.</param>
        /// <param name="extrusionEndOffsetFromSketchPlane">End position from planar region.</param>
        /// <param name="addToCombinableElements">Array of combinable elements.</param>
        /// <param name="combineElements">Switch to indicate if this extrusion should be combined with others in formatted block.</param>
        /// <param name="material">Material to apply to element; non physical extrusions are typically ignored.</param>
        /// <param name="linkedMaterialParameter">Link to family defined material parameter.</param>
        /// <param name="isVisible">True make visible; False hides extrusion.</param>
        /// <param name="linkedVisibilityParameter">Link to family defined visibility parameter.</param>
        /// <param name="lengthUnitTypeId">Designates unit type (default is Revit's default unit type) </param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Extrusion CreateProfilesExtrusion(Document document,
            CurveArrArray closedProfiles,
            ExtrusionType extrusionType,
            XYZ sketchPlaneOrigin,
            StandardDirectionTypes extrusionDirection,
            double extrusionStartOffsetFromSketchPlane,
            double extrusionEndOffsetFromSketchPlane,
            CombinableElementArray addToCombinableElements, bool combineElements,
            Material material, FamilyParameter linkedMaterialParameter,
            Boolean isVisible, FamilyParameter linkedVisibilityParameter,
            ForgeTypeId lengthUnitTypeId)
        {
            // Executes common routines.
            XYZ directionNormalUnitVector = Common.Standards().GetNormalVector(extrusionDirection);

            // Adds subordinate functions.
            Extrusion extrusion = CreateProfilesExtrusion(document: document,
                closedProfiles: closedProfiles, extrusionType: extrusionType,
                sketchPlaneOrigin: sketchPlaneOrigin, sketchPlaneNormal: directionNormalUnitVector,
                extrusionStartOffsetFromSketchPlane: extrusionStartOffsetFromSketchPlane,
                extrusionEndOffsetFromSketchPlane: extrusionEndOffsetFromSketchPlane,
                addToCombinableElements: addToCombinableElements, combineElements: combineElements,
                material: material, linkedMaterialParameter: linkedMaterialParameter,
                isVisible: isVisible, linkedVisibilityParameter: linkedVisibilityParameter, lengthUnitTypeId: lengthUnitTypeId);
            return extrusion;
        }

        ///<summary>
        /// This method  is an overloaded function that creates a near-generic extrusion from a closed profile.
        /// </summary>
        /// <param name="document"> Family document.</param>
        /// <param name="closedProfile"> Closed profile is a complex extrusion - outer and inner loops (if any).</param>
        /// <param name="extrusionType"> Extrusion type: solid, void or free form extrusion.</param>
        /// <param name="sketchPlaneOrigin"> Origin on active sketch plane.</param>
        /// <param name="sketchPlaneNormal"> Unit vector denoting Normal of sketch plane.</param>
        /// <param name="extrusionStartOffsetFromSketchPlane"> Distance to offset sketch plane for start of extrusion operation.</param>
        /// <param name="extrusionEndOffsetFromSketchPlane"> Distance to offset sketch plane for end of extrusion operation. </param>
        /// <param name="addToCombinableElements"> Adds newly created extrusion to combinable elements array.</param>
        /// <param name="combineElements"> If set, then this extrusion will be unioned with all elements within combinable elements.</param>
        /// <param name="material"> Custom material to assign to newly created extrusion.</param>
        /// <param name="linkedMaterialParameter"> Link newly created extrusion to a material parameter.</param>
        /// <param name="isVisible"> Determines if extrusion is visible or not.</param>
        /// <param name="linkedVisibilityParameter"> Link newly created extrusion to a visibility parameter.</param>
        /// <param name="lengthUnitTypeId">Designates unit type (default is Revit's default unit type) </param>
        /// <returns>Extrusion to user for optional connection to a connector.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Extrusion CreateProfileExtrusion(Document document,
            CurveArray closedProfile,
            ExtrusionType extrusionType,
            XYZ sketchPlaneOrigin,
            XYZ sketchPlaneNormal,
            double extrusionStartOffsetFromSketchPlane,
            double extrusionEndOffsetFromSketchPlane,
            CombinableElementArray addToCombinableElements, bool combineElements,
            Material material, FamilyParameter linkedMaterialParameter,
            Boolean isVisible, FamilyParameter linkedVisibilityParameter,
            ForgeTypeId lengthUnitTypeId)
        {
            // Executes common routines.
            CurveArrArray closedProfiles = new CurveArrArray();
            // A single loop is wrapped into a one-loop array, so the core method's first-loop
            // checks apply to it.
            closedProfiles.Append(closedProfile);

            // Adds subordinate functions.
            Extrusion extrusion = CreateProfilesExtrusion(document: document,
                closedProfiles: closedProfiles, extrusionType: extrusionType,
                sketchPlaneOrigin: sketchPlaneOrigin, sketchPlaneNormal: sketchPlaneNormal,
                extrusionStartOffsetFromSketchPlane: extrusionStartOffsetFromSketchPlane,
                extrusionEndOffsetFromSketchPlane: extrusionEndOffsetFromSketchPlane,
                addToCombinableElements: addToCombinableElements, combineElements: combineElements,
                material: material, linkedMaterialParameter: linkedMaterialParameter,
                isVisible: isVisible, linkedVisibilityParameter: linkedVisibilityParameter,
                lengthUnitTypeId: lengthUnitTypeId);
            return extrusion;
        }

        ///<summary>
        /// This method  is an overloaded function that creates a near-generic extrusion from a closed profile.
        /// </summary>
        /// <param name="document"> Family document.</param>
        /// <param name="closedProfile"> Closed profile is a complex extrusion - outer and inner loops (if any).</param>
        /// <param name="extrusionType"> Extrusion type: solid, void or free form extrusion.</param>
        /// <param name="sketchPlaneOrigin"> Origin on active sketch plane.</param>
        /// <param name="extrusionDirection"> Standard direction for extrusion.</param>
        /// <param name="extrusionStartOffsetFromSketchPlane"> Distance to offset sketch plane for start of extrusion operation.</param>
        /// <param name="extrusionEndOffsetFromSketchPlane"> Distance to offset sketch plane for end of extrusion operation. </param>
        /// <param name="addToCombinableElements"> Adds newly created extrusion to combinable elements array.</param>
        /// <param name="combineElements"> If set, then this extrusion will be unioned with all elements within combinable elements.</param>
        /// <param name="material"> Custom material to assign to newly created extrusion.</param>
        /// <param name="linkedMaterialParameter"> Link newly created extrusion to a material parameter.</param>
        /// <param name="isVisible"> Determines if extrusion is visible or not.</param>
        /// <param name="linkedVisibilityParameter"> Link newly created extrusion to a visibility parameter.</param>
        /// <param name="lengthUnitTypeId">Designates unit type (default is Revit's default unit type) </param>
        /// <returns>Extrusion to user for optional connection to a connector.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Extrusion CreateProfileExtrusion(Document document,
            CurveArray closedProfile,
            ExtrusionType extrusionType,
            XYZ sketchPlaneOrigin,
            StandardDirectionTypes extrusionDirection,
            double extrusionStartOffsetFromSketchPlane,
            double extrusionEndOffsetFromSketchPlane,
            CombinableElementArray addToCombinableElements, bool combineElements,
            Material material, FamilyParameter linkedMaterialParameter,
            Boolean isVisible, FamilyParameter linkedVisibilityParameter,
            ForgeTypeId lengthUnitTypeId)
        {
            // Executes common routines.
            CurveArrArray closedProfiles = new CurveArrArray();
            // The normal vector is resolved before the profile array is filled. Neither step
            // depends on the other.
            XYZ directionNormalUnitVector = Common.Standards().GetNormalVector(extrusionDirection);
            closedProfiles.Append(closedProfile);

            // Adds subordinate functions.
            Extrusion extrusion = CreateProfilesExtrusion(document: document,
                closedProfiles: closedProfiles, extrusionType: extrusionType,
                sketchPlaneOrigin: sketchPlaneOrigin, sketchPlaneNormal: directionNormalUnitVector,
                extrusionStartOffsetFromSketchPlane: extrusionStartOffsetFromSketchPlane,
                extrusionEndOffsetFromSketchPlane: extrusionEndOffsetFromSketchPlane,
                addToCombinableElements: addToCombinableElements, combineElements: combineElements,
                material: material, linkedMaterialParameter: linkedMaterialParameter,
                isVisible: isVisible, linkedVisibilityParameter: linkedVisibilityParameter, lengthUnitTypeId: lengthUnitTypeId);
            return extrusion;
        }

        /// <summary>
        /// This method is an overloaded function that creates a polygonal extrusion from
        /// an XYZ[] array input.
        /// </summary>
        /// <param name="document"> Family document.</param>
        /// <param name="profilePoints"> Contains list of points in a counterclockwise order.</param>
        /// <param name="extrusionType">Defines type of extrusion whether void or solid.</param>
        /// <param name="sketchPlaneOrigin"> Origin on active sketch plane.</param>
        /// <param name="sketchPlaneNormal"> Unit vector denoting Normal of sketch plane.</param>
        /// <param name="extrusionStartOffsetFromSketchPlane"> Distance to offset sketch plane for start of extrusion operation.</param>
        /// <param name="extrusionEndOffsetFromSketchPlane"> Distance to offset sketch plane for end of extrusion operation. </param>
        /// <param name="addToCombinableElements"> Adds newly created extrusion to combinable elements array.</param>
        /// <param name="combineElements"> If set, then this extrusion will be unioned with all elements within combinable elements.</param>
        /// <param name="material"> Custom material to assign to newly created extrusion.</param>
        /// <param name="linkedMaterialParameter"> Link newly created extrusion to a material parameter.</param>
        /// <param name="isVisible"> Determines if extrusion is visible or not.</param>
        /// <param name="linkedVisibilityParameter"> Link newly created extrusion to a visibility parameter.</param>
        /// <param name="lengthUnitTypeId">Designates unit type (default is Revit's default unit type) </param>
        /// <returns>Extrusion to user for optional connection to a connector.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Extrusion CreatePolygonalExtrusion(Document document,
                    XYZ[] profilePoints,
                    ExtrusionType extrusionType,
                    XYZ sketchPlaneOrigin,
                    XYZ sketchPlaneNormal,
                    double extrusionStartOffsetFromSketchPlane,
                    double extrusionEndOffsetFromSketchPlane,
                    CombinableElementArray addToCombinableElements, bool combineElements,
                    Material material, FamilyParameter linkedMaterialParameter,
                    Boolean isVisible, FamilyParameter linkedVisibilityParameter,
                    ForgeTypeId lengthUnitTypeId)
        {
            // Executes common routines.
            CurveArrArray closedProfiles = Common.CurveArrays().CreateClosedCurveArrArray(profilePoints);

            // Adds subordinate functions.
            Extrusion extrusion = CreateProfilesExtrusion(document: document,
                closedProfiles: closedProfiles, extrusionType: extrusionType,
                sketchPlaneOrigin: sketchPlaneOrigin, sketchPlaneNormal: sketchPlaneNormal,
                extrusionStartOffsetFromSketchPlane: extrusionStartOffsetFromSketchPlane,
                extrusionEndOffsetFromSketchPlane: extrusionEndOffsetFromSketchPlane,
                addToCombinableElements: addToCombinableElements, combineElements: combineElements,
                material: material, linkedMaterialParameter: linkedMaterialParameter,
                isVisible: isVisible, linkedVisibilityParameter: linkedVisibilityParameter, lengthUnitTypeId: lengthUnitTypeId);
            return extrusion;
        }

        /// <summary>
        /// This method  is an overloaded function that creates a chained array of a planar profile.
        /// </summary>
        /// <param name="document"> Family document.</param>
        /// <param name="profilePointsTable"> DataTable defines the points for a closed polygon that are used to construct
        /// a planar sketch element.</param>
        /// <param name="extrusionType">Defines type of extrusion whether void or solid.</param>
        /// <param name="sketchPlaneOrigin"> Origin on active sketch plane.</param>
        /// <param name="sketchPlaneNormal"> Unit vector denoting Normal of sketch plane.</param>
        /// <param name="extrusionStartOffsetFromSketchPlane"> Distance to offset sketch plane for start of extrusion operation.</param>
        /// <param name="extrusionEndOffsetFromSketchPlane"> Distance to offset sketch plane for end of extrusion operation. </param>
        /// <param name="addToCombinableElements"> Adds newly created extrusion to combinable elements array.</param>
        /// <param name="combineElements"> If set, then this extrusion will be unioned with all elements within combinable elements.</param>
        /// <param name="material"> Custom material to assign to newly created extrusion.</param>
        /// <param name="linkedMaterialParameter"> Link newly created extrusion to a material parameter.</param>
        /// <param name="isVisible"> Determines if extrusion is visible or not.</param>
        /// <param name="linkedVisibilityParameter"> Link newly created extrusion to a visibility parameter.</param>
        /// <param name="lengthUnitTypeId">Designates unit type (default is Revit's default unit type) </param>
        /// <returns>Extrusion to user for optional connection to a connector.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Extrusion CreatePolygonalExtrusion(Document document,
            PointDataTable profilePointsTable,
            ExtrusionType extrusionType,
            XYZ sketchPlaneOrigin,
            XYZ sketchPlaneNormal,
            double extrusionStartOffsetFromSketchPlane,
            double extrusionEndOffsetFromSketchPlane,
            CombinableElementArray addToCombinableElements, bool combineElements,
            Material material, FamilyParameter linkedMaterialParameter,
            Boolean isVisible, FamilyParameter linkedVisibilityParameter,
            ForgeTypeId lengthUnitTypeId)
        {
            // Executes common routines.
            CurveArrArray closedProfiles = Common.CurveArrays().CreateClosedCurveArrArray(profilePointsTable);

            // Adds subordinate functions.
            Extrusion extrusion = CreateProfilesExtrusion(document: document,
                closedProfiles: closedProfiles, extrusionType: extrusionType,
                sketchPlaneOrigin: sketchPlaneOrigin, sketchPlaneNormal: sketchPlaneNormal,
                extrusionStartOffsetFromSketchPlane: extrusionStartOffsetFromSketchPlane,
                extrusionEndOffsetFromSketchPlane: extrusionEndOffsetFromSketchPlane,
                addToCombinableElements: addToCombinableElements, combineElements: combineElements,
                material: material, linkedMaterialParameter: linkedMaterialParameter,
                isVisible: isVisible, linkedVisibilityParameter: linkedVisibilityParameter,
                lengthUnitTypeId: lengthUnitTypeId);
            return extrusion;
        }

        /// <summary>
        /// This method  is an overloaded function that creates a near-generic extrusion from a closed profile.
        /// </summary>
        /// <param name="document"> Family document.</param>
        /// <param name="profilePoints"> Contains list of points in a counterclockwise order.</param>
        /// <param name="extrusionType">Defines type of extrusion whether void or solid.</param>
        /// <param name="sketchPlaneOrigin"> Origin on active sketch plane.</param>
        /// <param name="extrusionDirection"> Standard direction for extrusion.</param>
        /// <param name="extrusionStartOffsetFromSketchPlane"> Distance to offset sketch plane for start of extrusion operation.</param>
        /// <param name="extrusionEndOffsetFromSketchPlane"> Distance to offset sketch plane for end of extrusion operation. </param>
        /// <param name="addToCombinableElements"> Adds newly created extrusion to combinable elements array.</param>
        /// <param name="combineElements"> If set, then this extrusion will be unioned with all elements within combinable elements.</param>
        /// <param name="material"> Custom material to assign to newly created extrusion.</param>
        /// <param name="linkedMaterialParameter"> Link newly created extrusion to a material parameter.</param>
        /// <param name="isVisible"> Determines if extrusion is visible or not.</param>
        /// <param name="linkedVisibilityParameter"> Link newly created extrusion to a visibility parameter.</param>
        /// <param name="lengthUnitTypeId">Designates unit type (default is Revit's default unit type) </param>
        /// <returns>Extrusion to user for optional connection to a connector.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Extrusion CreatePolygonalExtrusion(Document document,
            XYZ[] profilePoints,
            ExtrusionType extrusionType,
            XYZ sketchPlaneOrigin,
            StandardDirectionTypes extrusionDirection,
            double extrusionStartOffsetFromSketchPlane,
            double extrusionEndOffsetFromSketchPlane,
            CombinableElementArray addToCombinableElements, bool combineElements,
            Material material, FamilyParameter linkedMaterialParameter,
            Boolean isVisible, FamilyParameter linkedVisibilityParameter,
            ForgeTypeId lengthUnitTypeId)
        {
            XYZ directionNormalUnitVector = Common.Standards().GetNormalVector(extrusionDirection);
            // Same conversion as the vector overload, with the normal taken from the standard
            // direction.
            CurveArrArray closedProfiles = Common.CurveArrays().CreateClosedCurveArrArray(profilePoints);
            Extrusion extrusion = CreateProfilesExtrusion(document: document,
                closedProfiles: closedProfiles, extrusionType: extrusionType,
                sketchPlaneOrigin: sketchPlaneOrigin, sketchPlaneNormal: directionNormalUnitVector,
                extrusionStartOffsetFromSketchPlane: extrusionStartOffsetFromSketchPlane,
                extrusionEndOffsetFromSketchPlane: extrusionEndOffsetFromSketchPlane,
                addToCombinableElements: addToCombinableElements, combineElements: combineElements,
                material: material, linkedMaterialParameter: linkedMaterialParameter,
                isVisible: isVisible, linkedVisibilityParameter: linkedVisibilityParameter, lengthUnitTypeId: lengthUnitTypeId);
            return extrusion;
        }

        /// <summary>
        /// This method  is an overloaded function that creates a chained array of a planar profile.
        /// </summary>
        /// <param name="document"> Family document.</param>
        /// <param name="profilePointsTable"> DataTable defines the points for a closed polygon that are used to construct
        /// a planar sketch element.</param>
        /// <param name="extrusionType">Defines type of extrusion whether void or solid.</param>
        /// <param name="sketchPlaneOrigin"> Origin on active sketch plane.</param>
        /// <param name="extrusionDirection"> Standard direction for extrusion.</param>
        /// <param name="extrusionStartOffsetFromSketchPlane"> Distance to offset sketch plane for start of extrusion operation.</param>
        /// <param name="extrusionEndOffsetFromSketchPlane"> Distance to offset sketch plane for end of extrusion operation. </param>
        /// <param name="addToCombinableElements"> Adds newly created extrusion to combinable elements array.</param>
        /// <param name="combineElements"> If set, then this extrusion will be unioned with all elements within combinable elements.</param>
        /// <param name="material"> Custom material to assign to newly created extrusion.</param>
        /// <param name="linkedMaterialParameter"> Link newly created extrusion to a material parameter.</param>
        /// <param name="isVisible"> Determines if extrusion is visible or not.</param>
        /// <param name="linkedVisibilityParameter"> Link newly created extrusion to a visibility parameter.</param>
        /// <param name="lengthUnitTypeId">Designates unit type (default is Revit's default unit type) </param>
        /// <returns>Extrusion to user for optional connection to a connector.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Extrusion CreatePolygonalExtrusion(Document document,
            PointDataTable profilePointsTable,
            ExtrusionType extrusionType,
            XYZ sketchPlaneOrigin,
            StandardDirectionTypes extrusionDirection,
            double extrusionStartOffsetFromSketchPlane,
            double extrusionEndOffsetFromSketchPlane,
            CombinableElementArray addToCombinableElements, bool combineElements,
            Material material, FamilyParameter linkedMaterialParameter,
            Boolean isVisible, FamilyParameter linkedVisibilityParameter,
            ForgeTypeId lengthUnitTypeId)
        {
            XYZ directionNormalUnitVector = Common.Standards().GetNormalVector(extrusionDirection);
            CurveArrArray closedProfiles = Common.CurveArrays().CreateClosedCurveArrArray(profilePointsTable);
            Extrusion extrusion = CreateProfilesExtrusion(document: document,
                closedProfiles: closedProfiles, extrusionType: extrusionType,
                sketchPlaneOrigin: sketchPlaneOrigin, sketchPlaneNormal: directionNormalUnitVector,
                extrusionStartOffsetFromSketchPlane: extrusionStartOffsetFromSketchPlane,
                extrusionEndOffsetFromSketchPlane: extrusionEndOffsetFromSketchPlane,
                addToCombinableElements: addToCombinableElements, combineElements: combineElements,
                material: material, linkedMaterialParameter: linkedMaterialParameter,
                isVisible: isVisible, linkedVisibilityParameter: linkedVisibilityParameter,
                lengthUnitTypeId: lengthUnitTypeId);
            return extrusion;
        }

        /// <summary>
        /// This method  is an overloaded function that creates an extrusion in the shape of a circle.
        /// </summary>
        /// <param name="document"> Family document.</param>
        /// <param name="extrusionType">Defines type of extrusion whether void or solide.</param>
        /// <param name="sketchPlaneOriginAndCircleCenter"> Origin is on sketch plane.</param>
        /// <param name="sketchPlaneNormal"> Unit vector denoting Normal of sketch plane.</param>
        /// <param name="radius"> Distanced away from plane origin along control lines.</param>
        /// <param name="extrusionStartOffsetFromSketchPlane"> Initial position of extrusion.</param>
        /// <param name="extrusionEndOffsetFromSketchPlane"> End of ectrusion along Z-axis.</param>
        /// <param name="addToCombinableElements">Adds newly created extrusion to combinable elements array.</param>
        /// <param name="combineElements">Joined by a Boolean union process.</param>
        /// <param name="material">Attach a build material to gemoetry.</param>
        /// <param name="linkedMaterialParameter">Attach a build material to gemoetry.</param>
        /// <param name="isVisible">Key parameter that attach a build material to gemoetry.</param>
        /// <param name="linkedVisibilityParameter">Key parameter that attach a linked association with visibility.</param>
        /// <param name="lengthUnitTypeId">Designates unit type (default is Revit's default unit type) </param>
        /// <returns>Extrusion to user for optional connection to a connector.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Extrusion CreateCircularExtrusion(Document document,
            ExtrusionType extrusionType,
            XYZ sketchPlaneOriginAndCircleCenter,
            XYZ sketchPlaneNormal,
            double radius,
            double extrusionStartOffsetFromSketchPlane,
            double extrusionEndOffsetFromSketchPlane,
            CombinableElementArray addToCombinableElements,
            bool combineElements,
            Material material, FamilyParameter linkedMaterialParameter,
            Boolean isVisible, FamilyParameter linkedVisibilityParameter,
            ForgeTypeId lengthUnitTypeId)
        {
            // The radius must be positive. Zero or negative values are rejected before any
            // geometry is built.
            if (radius <= 0)
                throw new ArgumentOutOfRangeException("The radius for a circle must be a positive number greater than zero.");

            CurveArrArray closedProfiles = new CurveArrArray();
            CurveArray profile = new CurveArray();

            // The circle is built in caller units on a plane through the center. The core method
            // then scales the curve, center and offsets together.
            Autodesk.Revit.DB.Plane arcPlane = Autodesk.Revit.DB.Plane.CreateByNormalAndOrigin(sketchPlaneNormal, sketchPlaneOriginAndCircleCenter);
            // A single arc from 0 to 2π is a closed loop on its own, so the profile needs only
            // this one curve.
            Autodesk.Revit.DB.Arc circleArc = Autodesk.Revit.DB.Arc.Create(arcPlane, radius, 0, 2.0 * Math.PI);
            profile.Append(circleArc);
            closedProfiles.Append(profile);

            Extrusion extrusion = CreateProfilesExtrusion(document: document,
                closedProfiles: closedProfiles, extrusionType: extrusionType,
                sketchPlaneOrigin: sketchPlaneOriginAndCircleCenter, sketchPlaneNormal: sketchPlaneNormal,
                extrusionStartOffsetFromSketchPlane: extrusionStartOffsetFromSketchPlane,
                extrusionEndOffsetFromSketchPlane: extrusionEndOffsetFromSketchPlane,
                addToCombinableElements: addToCombinableElements, combineElements: combineElements,
                material: material, linkedMaterialParameter: linkedMaterialParameter,
                isVisible: isVisible, linkedVisibilityParameter: linkedVisibilityParameter,
                lengthUnitTypeId: lengthUnitTypeId);
            return extrusion;
        }

        /// <summary>
        /// This method  is an overloaded function that creates an extrusion in the shape of a circle.
        /// </summary>
        /// <param name="document"> Family document.</param>
        /// <param name="extrusionType">Defines type of extrusion whether void or solide.</param>
        /// <param name="sketchPlaneOriginAndCircleCenter"> Origin is on sketch plane.</param>
        /// <param name="extrusionDirection">Sets the extrusion direction in standard view.</param>
        /// <param name="radius"> Distanced away from plane origin along control lines.</param>
        /// <param name="extrusionStartOffsetFromSketchPlane"> Initial position of extrusion.</param>
        /// <param name="extrusionEndOffsetFromSketchPlane"> End of ectrusion along Z-axis.</param>
        /// <param name="addToCombinableElements">Adds newly created extrusion to combinable elements array.</param>
        /// <param name="combineElements">Joined by a Boolean union process.</param>
        /// <param name="material">Attach a build material to gemoetry.</param>
        /// <param name="linkedMaterialParameter">Attach a build material to gemoetry.</param>
        /// <param name="isVisible">Key parameter that attach a build material to gemoetry.</param>
        /// <param name="linkedVisibilityParameter">Key parameter that attach a linked association with visibility.</param>
        /// <param name="lengthUnitTypeId">Designates unit type (default is Revit's default unit type) </param>
        /// <returns>Extrusion to user for optional connection to a connector.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Extrusion CreateCircularExtrusion(Document document,
            ExtrusionType extrusionType,
            XYZ sketchPlaneOriginAndCircleCenter,
            StandardDirectionTypes extrusionDirection,
            double radius,
            double extrusionStartOffsetFromSketchPlane,
            double extrusionEndOffsetFromSketchPlane,
            CombinableElementArray addToCombinableElements,
            bool combineElements,
            Material material, FamilyParameter linkedMaterialParameter,
            Boolean isVisible, FamilyParameter linkedVisibilityParameter,
            ForgeTypeId lengthUnitTypeId)
        {
            // The circle's plane and the sketch plane both use this direction's normal, so the
            // profile lies in the sketch plane.
            XYZ directionNormalUnitVector = Common.Standards().GetNormalVector(extrusionDirection);
            Extrusion extrusion = CreateCircularExtrusion(document: document,
                extrusionType: extrusionType, sketchPlaneOriginAndCircleCenter: sketchPlaneOriginAndCircleCenter,
                sketchPlaneNormal: directionNormalUnitVector,
                radius: radius, extrusionStartOffsetFromSketchPlane: extrusionStartOffsetFromSketchPlane,
                extrusionEndOffsetFromSketchPlane: extrusionEndOffsetFromSketchPlane,
                addToCombinableElements: addToCombinableElements, combineElements: combineElements,
                material: material, linkedMaterialParameter: linkedMaterialParameter,
                isVisible: isVisible, linkedVisibilityParameter: linkedVisibilityParameter,
                lengthUnitTypeId: lengthUnitTypeId);
            return extrusion;
        }

        /// <summary>
        /// Creates a duct connector out of the circular retrusion feature.
        /// </summary>
        /// <param name="document">Family document.</param>
        /// <param name="extrusionType">Either solide or void.</param>
        /// <param name="sketchPlaneOriginAndCircleCenter">Active sketch plane, either loaded down or provided by active family document.</param>
        /// <param name="extrusionDirection">Enumerator to denote standard views.</param>
        /// <param name="radius">Nominal radius.</param>
        /// <param name="linkedRadiusParameter">Linked radius parameter.</param>
        /// <param name="extrusionStartOffsetFromSketchPlane">Initial offset.</param>
        /// <param name="extrusionEndOffsetFromSketchPlane">End offset.</param>
        /// <param name="addToCombinableElements">Blended elements.</param>
        /// <param name="combineElements">Unionized.</param>
        /// <param name="ductSystemType">Duct system types.</param>
        /// <param name="airFlowValue"> Initial value for air flow.</param>
        /// <param name="linkedAirFlowParameter"> Linked air flow parameter.</param>
        /// <param name="overrideConnectorDescription"> Allows users to override default text.</param>
        /// <param name="linkedConnectorDescriptionParameter">Linked to a family parameter.</param>
        /// <param name="lengthUnitTypeId">Designates unit type (default is Revit's default unit type) </param>
        /// <param name="airFlowUnitTypeId">Designates unit type (default is Revit's default unit type) </param>
        /// <returns>Formatted extrusion.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Extrusion CreateCircularExtrusionWithDuctConnector(Document document,
            ExtrusionType extrusionType,
            XYZ sketchPlaneOriginAndCircleCenter,
            StandardDirectionTypes extrusionDirection,
            double radius,
            FamilyParameter linkedRadiusParameter,
            double extrusionStartOffsetFromSketchPlane,
            double extrusionEndOffsetFromSketchPlane,
            CombinableElementArray addToCombinableElements,
            bool combineElements,
            DuctSystemType ductSystemType,
            double airFlowValue,
            FamilyParameter linkedAirFlowParameter,
            String overrideConnectorDescription,
            FamilyParameter linkedConnectorDescriptionParameter,
            ForgeTypeId lengthUnitTypeId,
            ForgeTypeId airFlowUnitTypeId)
        {
            Extrusion extrusion = null;
            // Dynamically updates radius value from a linked parameter value.
            double? linkedParameterRadiusValueInInches;
            if (linkedRadiusParameter != null)
            {
                // The parameter value comes back in internal units (feet). Dividing by one caller
                // unit in feet turns it back into caller units, because CreateProfilesExtrusion
                // scales it up again. For example, 0.25 ft with inches gives 0.25 / (1/12) = 3,
                // and 3 × (1/12) = 0.25 ft. If the conversion throws, the radius passed in is
                // kept.
                linkedParameterRadiusValueInInches = FamilyLevelFunctions.GetCurrentFamilyType(document, "", false).AsDouble(linkedRadiusParameter);
                if (linkedParameterRadiusValueInInches != null)
                {
                    try
                    {
                        radius = (double)(linkedParameterRadiusValueInInches / UnitUtils.ConvertToInternalUnits(1, lengthUnitTypeId));
                    }
                    catch { }
                }
            }
            extrusion = CreateCircularExtrusion(document: document,
                extrusionType: extrusionType, sketchPlaneOriginAndCircleCenter: sketchPlaneOriginAndCircleCenter,
                extrusionDirection: extrusionDirection,
                radius: radius, extrusionStartOffsetFromSketchPlane: extrusionStartOffsetFromSketchPlane,
                extrusionEndOffsetFromSketchPlane: extrusionEndOffsetFromSketchPlane,
                addToCombinableElements: addToCombinableElements, combineElements: combineElements,
                material: null, linkedMaterialParameter: null, isVisible: true, linkedVisibilityParameter: null,
                lengthUnitTypeId: lengthUnitTypeId);

            // Parses for protruding planar face.
            PlanarFace connectorFace = null;
            // Faces are read from the just-created element, so the extrusion must already be
            // regenerated enough for geometry to be available.
            List<PlanarFace> planarFaces = GetPlanarFaces(extrusion);
            foreach (PlanarFace planarFace in planarFaces)
            {
                // The connector goes on the planar face whose normal exactly equals the extrusion
                // direction, which is the end cap facing outward. The match is exact, not within a
                // tolerance, so a normal that differs by rounding is not found.
                if (planarFace.FaceNormal.ExactlyEqual(Common.Standards().GetNormalVector(extrusionDirection)))
                {
                    connectorFace = planarFace;
                    break;
                }
            }
            // With no exact match, the method throws after the extrusion has already been created
            // and possibly combined.
            if (connectorFace == null)
                throw new Exception("It appears that no face on newly created extrusion protrudes.");

            // Initializes a new duct connector.
            switch (ductSystemType)
            {
                case DuctSystemType.OtherAir:
                    {
                        // The radius is passed as the connector's nominal width, along with the
                        // same linked radius parameter.
                        Common.DuctConnectorFunctions().NewOtherAirConnector(document: document,
                            hostPlanarFace: connectorFace, airFlowValue: airFlowValue, linkedAirFlowParameter: linkedAirFlowParameter,
                            nominalWidth: radius, linkedNomialWidthParameter: linkedRadiusParameter,
                            overrideConnectorDescription: overrideConnectorDescription,
                            linkedConnectorDescriptionParameter: linkedConnectorDescriptionParameter,
                            lengthUnitTypeId: lengthUnitTypeId, airFlowUnitTypeId: airFlowUnitTypeId);
                        break;
                    }
                case DuctSystemType.ReturnAir:
                    {
                        Common.DuctConnectorFunctions().NewReturnAirConnector(document: document,
                            hostPlanarFace: connectorFace, airFlowValue: airFlowValue, linkedAirFlowParameter: linkedAirFlowParameter,
                            nominalWidth: radius, linkedNomialWidthParameter: linkedRadiusParameter,
                            overrideConnectorDescription: overrideConnectorDescription,
                            linkedConnectorDescriptionParameter: linkedConnectorDescriptionParameter,
                            lengthUnitTypeId: lengthUnitTypeId, airFlowUnitTypeId: airFlowUnitTypeId);
                        break;
                    }
                case DuctSystemType.SupplyAir:
                    {
                        Common.DuctConnectorFunctions().NewSupplyAirConnector(document: document,
                            hostPlanarFace: connectorFace, airFlowValue: airFlowValue, linkedAirFlowParameter: linkedAirFlowParameter,
                            nominalWidth: radius, linkedNomialWidthParameter: linkedRadiusParameter,
                            overrideConnectorDescription: overrideConnectorDescription,
                            linkedConnectorDescriptionParameter: linkedConnectorDescriptionParameter,
                            lengthUnitTypeId: lengthUnitTypeId, airFlowUnitTypeId: airFlowUnitTypeId);
                        break;
                    }
                case DuctSystemType.ExhaustAir:
                    {
                        Common.DuctConnectorFunctions().NewExhaustAirConnector(document: document,
                            hostPlanarFace: connectorFace, airFlowValue: airFlowValue, linkedAirFlowParameter: linkedAirFlowParameter,
                            nominalWidth: radius, linkedNomialWidthParameter: linkedRadiusParameter,
                            overrideConnectorDescription: overrideConnectorDescription,
                            linkedConnectorDescriptionParameter: linkedConnectorDescriptionParameter,
                            lengthUnitTypeId: lengthUnitTypeId, airFlowUnitTypeId: airFlowUnitTypeId);
                        break;
                    }
            }
            return extrusion;
        }

        /// <summary>
        /// Generates a pipe connector on a cylindrical surface.
        /// </summary>
        /// <param name="document">Family document.</param>
        /// <param name="extrusionType">Profile extrusion type.</param>
        /// <param name="sketchPlaneOriginAndCircleCenter">the geometric origin of the planar unit.</param>
        /// <param name="extrusionDirection">Vector of extrusion.</param>
        /// <param name="radius">Radius of the circle that generates the cylindrical face.</param>
        /// <param name="linkedRadiusParameter">Value link staple for radius.</param>
        /// <param name="extrusionStartOffsetFromSketchPlane">Defines start of cylinder.</param>
        /// <param name="extrusionEndOffsetFromSketchPlane">Defines end of cylinder.</param>
        /// <param name="addToCombinableElements">List of combinable elements.</param>
        /// <param name="combineElements">Designates if object is included in geometric element array operation.</param>
        /// <param name="pipeConnectionType">Descriptive connection type for pipe connectors.</param>
        /// <param name="pipeFlowValue">Pipe flow value.</param>
        /// <param name="linkedPipeFlowParameter">Value link for pipe flow variable.</param>
        /// <param name="pressureDropValue">Initial value for localized pressure drop.</param>
        /// <param name="linkedPressureDropParameter">Family staple for pressure drop.</param>
        /// <param name="overrideConnectorDescription">Connector override text.</param>
        /// <param name="linkedConnectorDescriptionParameter">Connector description override parameter.</param>
        /// <param name="lengthUnitTypeId">Designates unit type (default is Revit's default unit type) </param>
        /// <param name="pipeFlowUnitTypeId">Designates unit type (default is Revit's default unit type) </param>
        /// <param name="pipePressureUnitTypeId">Designates unit type (default is Revit's default unit type) </param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Extrusion CreateCircularExtrusionWithPipeConnector(Document document,
            ExtrusionType extrusionType,
            XYZ sketchPlaneOriginAndCircleCenter,
            StandardDirectionTypes extrusionDirection,
            double radius,
            FamilyParameter linkedRadiusParameter,
            double extrusionStartOffsetFromSketchPlane,
            double extrusionEndOffsetFromSketchPlane,
            CombinableElementArray addToCombinableElements,
            bool combineElements,
            PipeConnectionTypes pipeConnectionType,
            double pipeFlowValue,
            FamilyParameter linkedPipeFlowParameter,
            PressureDrop pressureDropValue,
            FamilyParameter linkedPressureDropParameter,
            String overrideConnectorDescription,
            FamilyParameter linkedConnectorDescriptionParameter,
            ForgeTypeId lengthUnitTypeId,
            ForgeTypeId pipeFlowUnitTypeId,
            ForgeTypeId pipePressureUnitTypeId)
        {
            Extrusion extrusion = null;
            // Dynamically updates radius value from a linked parameter value.
            double? linkedParameterRadiusValueInInches;
            if (linkedRadiusParameter != null)
            {
                // Same unit round-trip as the duct variant: internal value divided by one caller
                // unit in feet, then rescaled during extrusion.
                linkedParameterRadiusValueInInches = FamilyLevelFunctions.GetCurrentFamilyType(document, "", false).AsDouble(linkedRadiusParameter);
                if (linkedParameterRadiusValueInInches != null)
                {
                    try
                    {
                        radius = (double)(linkedParameterRadiusValueInInches / UnitUtils.ConvertToInternalUnits(1, lengthUnitTypeId));
                    }
                    catch { }
                }
            }
            extrusion = CreateCircularExtrusion(document: document,
                extrusionType: extrusionType, sketchPlaneOriginAndCircleCenter: sketchPlaneOriginAndCircleCenter,
                extrusionDirection: extrusionDirection,
                radius: radius, extrusionStartOffsetFromSketchPlane: extrusionStartOffsetFromSketchPlane,
                extrusionEndOffsetFromSketchPlane: extrusionEndOffsetFromSketchPlane,
                addToCombinableElements: addToCombinableElements, combineElements: combineElements,
                material: null, linkedMaterialParameter: null, isVisible: true, linkedVisibilityParameter: null,
                lengthUnitTypeId: lengthUnitTypeId);

            // Parses for protruding planar face.
            PlanarFace connectorFace = null;
            List<PlanarFace> planarFaces = GetPlanarFaces(extrusion);
            foreach (PlanarFace planarFace in planarFaces)
            {
                // The outward end face along the extrusion direction hosts the connector, using an
                // exact normal match.
                if (planarFace.FaceNormal.ExactlyEqual(Common.Standards().GetNormalVector(extrusionDirection)))
                {
                    connectorFace = planarFace;
                    break;
                }
            }
            if (connectorFace == null)
                throw new Exception("It appears that no face on newly created extrusion protrudes.");

            // Each connection type has a dedicated factory. Only the outlet variants of chilled
            // water, DX refrigerant and hot water also receive the pressure drop and its unit. An
            // unlisted type throws after the extrusion exists.
            switch (pipeConnectionType)
            {
                case PipeConnectionTypes.ChilledWaterCoilIn:
                    {
                        Common.PipeConnectorFunctions().NewChilledWaterCoilInputConnector(document: document,
                            hostPlanarFace: connectorFace, pipeFlowValue: pipeFlowValue, linkedPipeFlowParameter: linkedPipeFlowParameter,
                            nominalRadius: radius, linkedNomialRadiusParameter: linkedRadiusParameter,
                            overrideConnectorDescription: overrideConnectorDescription, linkedConnectorDescriptionParameter: linkedConnectorDescriptionParameter,
                            lengthUnitTypeId: lengthUnitTypeId, pipeFlowUnitTypeId: pipeFlowUnitTypeId);
                        break;
                    }
                case PipeConnectionTypes.ChilledWaterCoilOut:
                    {
                        Common.PipeConnectorFunctions().NewChilledWaterCoilOutputConnector(document: document,
                            hostPlanarFace: connectorFace, pipeFlowValue: pipeFlowValue, linkedPipeFlowParameter: linkedPipeFlowParameter,
                            pressureDropValue: pressureDropValue, linkedPressureDropParameter: linkedPressureDropParameter,
                            nominalRadius: radius, linkedNomialRadiusParameter: linkedRadiusParameter,
                            overrideConnectorDescription: overrideConnectorDescription, linkedConnectorDescriptionParameter: linkedConnectorDescriptionParameter,
                            lengthUnitTypeId: lengthUnitTypeId, pipeFlowUnitTypeId: pipeFlowUnitTypeId, pressureUnitTypeId: pipePressureUnitTypeId);
                        break;
                    }
                case PipeConnectionTypes.CondensateDrainOut:
                    {
                        Common.PipeConnectorFunctions().NewCondensateDrainOutputConnector(document: document,
                            hostPlanarFace: connectorFace, pipeFlowValue: pipeFlowValue, linkedPipeFlowParameter: linkedPipeFlowParameter,
                            nominalRadius: radius, linkedNomialRadiusParameter: linkedRadiusParameter,
                            overrideConnectorDescription: overrideConnectorDescription, linkedConnectorDescriptionParameter: linkedConnectorDescriptionParameter,
                            lengthUnitTypeId: lengthUnitTypeId, pipeFlowUnitTypeId: pipeFlowUnitTypeId);
                        break;
                    }
                case PipeConnectionTypes.DXCoilRefrigerantIn:
                    {
                        Common.PipeConnectorFunctions().NewDXCoilRefrigerantInputConnector(document: document,
                            hostPlanarFace: connectorFace, pipeFlowValue: pipeFlowValue, linkedPipeFlowParameter: linkedPipeFlowParameter,
                            nominalRadius: radius, linkedNomialRadiusParameter: linkedRadiusParameter,
                            overrideConnectorDescription: overrideConnectorDescription, linkedConnectorDescriptionParameter: linkedConnectorDescriptionParameter,
                            lengthUnitTypeId: lengthUnitTypeId, pipeFlowUnitTypeId: pipeFlowUnitTypeId);
                        break;
                    }
                case PipeConnectionTypes.DXCoilRefrigerantOut:
                    {
                        Common.PipeConnectorFunctions().NewDXCoilRefrigerantOutputConnector(document: document,
                            hostPlanarFace: connectorFace, pipeFlowValue: pipeFlowValue, linkedPipeFlowParameter: linkedPipeFlowParameter,
                            pressureDropValue: pressureDropValue, linkedPressureDropParameter: linkedPressureDropParameter,
                            nominalRadius: radius, linkedNomialRadiusParameter: linkedRadiusParameter,
                            overrideConnectorDescription: overrideConnectorDescription, linkedConnectorDescriptionParameter: linkedConnectorDescriptionParameter,
                            lengthUnitTypeId: lengthUnitTypeId, pipeFlowUnitTypeId: pipeFlowUnitTypeId, pressureUnitTypeId: pipePressureUnitTypeId);
                        break;
                    }
                case PipeConnectionTypes.HeaterGasSupplyIn:
                    {
                        Common.PipeConnectorFunctions().NewHeaterGasSupplyInputConnector(document: document,
                            hostPlanarFace: connectorFace, pipeFlowValue: pipeFlowValue, linkedPipeFlowParameter: linkedPipeFlowParameter,
                            nominalRadius: radius, linkedNomialRadiusParameter: linkedRadiusParameter,
                            overrideConnectorDescription: overrideConnectorDescription, linkedConnectorDescriptionParameter: linkedConnectorDescriptionParameter,
                            lengthUnitTypeId: lengthUnitTypeId, pipeFlowUnitTypeId: pipeFlowUnitTypeId);
                        break;
                    }
                case PipeConnectionTypes.HotWaterCoilIn:
                    {
                        Common.PipeConnectorFunctions().NewHotWaterCoilInputConnector(document: document,
                            hostPlanarFace: connectorFace, pipeFlowValue: pipeFlowValue, linkedPipeFlowParameter: linkedPipeFlowParameter,
                            nominalRadius: radius, linkedNomialRadiusParameter: linkedRadiusParameter,
                            overrideConnectorDescription: overrideConnectorDescription, linkedConnectorDescriptionParameter: linkedConnectorDescriptionParameter,
                            lengthUnitTypeId: lengthUnitTypeId, pipeFlowUnitTypeId: pipeFlowUnitTypeId);
                        break;
                    }
                case PipeConnectionTypes.HotWaterCoilOut:
                    {
                        Common.PipeConnectorFunctions().NewHotWaterCoilOutputConnector(document: document,
                            hostPlanarFace: connectorFace, pipeFlowValue: pipeFlowValue, linkedPipeFlowParameter: linkedPipeFlowParameter,
                            pressureDropValue: pressureDropValue, linkedPressureDropParameter: linkedPressureDropParameter,
                            nominalRadius: radius, linkedNomialRadiusParameter: linkedRadiusParameter,
                            overrideConnectorDescription: overrideConnectorDescription, linkedConnectorDescriptionParameter: linkedConnectorDescriptionParameter,
                            lengthUnitTypeId: lengthUnitTypeId, pipeFlowUnitTypeId: pipeFlowUnitTypeId, pressureUnitTypeId: pipePressureUnitTypeId);
                        break;
                    }
                case PipeConnectionTypes.SteamCoilIn:
                    {
                        Common.PipeConnectorFunctions().NewSteamCoilInputConnector(document: document,
                            hostPlanarFace: connectorFace, pipeFlowValue: pipeFlowValue, linkedPipeFlowParameter: linkedPipeFlowParameter,
                            nominalRadius: radius, linkedNomialRadiusParameter: linkedRadiusParameter,
                            overrideConnectorDescription: overrideConnectorDescription, linkedConnectorDescriptionParameter: linkedConnectorDescriptionParameter,
                            lengthUnitTypeId: lengthUnitTypeId, pipeFlowUnitTypeId: pipeFlowUnitTypeId);
                        break;
                    }
                case PipeConnectionTypes.SteamCoilOut:
                    {
                        Common.PipeConnectorFunctions().NewSteamCoilOutputConnector(document: document,
                            hostPlanarFace: connectorFace, pipeFlowValue: pipeFlowValue, linkedPipeFlowParameter: linkedPipeFlowParameter,
                            nominalRadius: radius, linkedNomialRadiusParameter: linkedRadiusParameter,
                            overrideConnectorDescription: overrideConnectorDescription, linkedConnectorDescriptionParameter: linkedConnectorDescriptionParameter,
                            lengthUnitTypeId: lengthUnitTypeId, pipeFlowUnitTypeId: pipeFlowUnitTypeId);
                        break;
                    }
                default: throw new NotImplementedException("The pipe connection type " + pipeConnectionType.ToString() + " is not an option for CreateCircularExtrusionWithPipeConnector()");
            }
            return extrusion;
        }

        /// <summary>
        /// Creates a round Revit electrical connector that defines stable geometry that connects with whatever number of voltage variables,
        /// pole poles and apparent load.
        /// </summary>
        /// <param name="document">Family document.</param>
        /// <param name="extrusionType">Profile extrusion type.</param>
        /// <param name="sketchPlaneOriginAndCircleCenter">Planar wall origin.</param>
        /// <param name="extrusionDirection">Vector direction.</param>
        /// <param name="radius">Circular radius.</param>
        /// <param name="linkedRadiusParameter">Family parameter to generated circular volume.</param>
        /// <param name="extrusionStartOffsetFromSketchPlane">Activates a vertical offset from the origin.</param>
        /// <param name="extrusionEndOffsetFromSketchPlane">Activates a vertical offset from the origin.</param>
        /// <param name="addToCombinableElements">Attach to geometrically combinable elements.</param>
        /// <param name="combineElements">Set to true to join.</param>
        /// <param name="voltageValue"> Initial value of mandatory electrical voltage.</param>
        /// <param name="linkedVoltageParameter"> Application parameter in staple for volts.</param>
        /// <param name="numberOfPolesValue"> Initial number of poles for this electrical connection.</param>
        /// <param name="linkedNumberOfPolesParameter"> Application program interface staple for porcelain poles.</param>
        /// <param name="apparentLoadValue"> Initial value for electrical circuits apparent load.</param>
        /// <param name="linkedApparentLoadParameter"> Application parameter that associates value of key electrial parameter.</param>
        /// <param name="overrideConnectorDescription"> Allows users to disregard default text.</param>
        /// <param name="linkedConnectorDescriptionParameter"> Bidirectional staple to rectangular electrical connector description.</param>
        /// <param name="lengthUnitTypeId">Designates unit type (default is Revit's default unit type) </param>
        /// <param name="voltageUnitTypeId">Designates unit type (default is Revit's default unit type) </param>
        /// <param name="apparentLoadUnitTypeId">Designates unit type (default is Revit's default unit type) </param>
        /// <returns>New profile extrusion.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Extrusion CreateCircularExtrusionWithPowerConnector(Document document,
            ExtrusionType extrusionType,
            XYZ sketchPlaneOriginAndCircleCenter,
            StandardDirectionTypes extrusionDirection,
            double radius, FamilyParameter linkedRadiusParameter,
            double extrusionStartOffsetFromSketchPlane,
            double extrusionEndOffsetFromSketchPlane,
            CombinableElementArray addToCombinableElements,
            bool combineElements,
            double voltageValue, FamilyParameter linkedVoltageParameter,
            int numberOfPolesValue, FamilyParameter linkedNumberOfPolesParameter,
            double apparentLoadValue, FamilyParameter linkedApparentLoadParameter,
            String overrideConnectorDescription,
            FamilyParameter linkedConnectorDescriptionParameter,
            ForgeTypeId lengthUnitTypeId,
            ForgeTypeId voltageUnitTypeId,
            ForgeTypeId apparentLoadUnitTypeId)
        {
            Extrusion extrusion = null;
            // Dynamically updates radius value from a linked parameter value.
            double? linkedParameterRadiusValueInInches;
            if (linkedRadiusParameter != null)
            {
                // Same unit round-trip as the other connector variants.
                linkedParameterRadiusValueInInches = FamilyLevelFunctions.GetCurrentFamilyType(document, "", false).AsDouble(linkedRadiusParameter);
                if (linkedParameterRadiusValueInInches != null)
                {
                    try
                    {
                        radius = (double)(linkedParameterRadiusValueInInches / UnitUtils.ConvertToInternalUnits(1, lengthUnitTypeId));
                    }
                    catch { }
                }
            }
            // The host extrusion for the power connector is created with isVisible false. As a
            // solid with no linked visibility parameter, its visible parameter is set to 0.
            extrusion = CreateCircularExtrusion(document: document,
                extrusionType: extrusionType, sketchPlaneOriginAndCircleCenter: sketchPlaneOriginAndCircleCenter,
                extrusionDirection: extrusionDirection,
                radius: radius, extrusionStartOffsetFromSketchPlane: extrusionStartOffsetFromSketchPlane,
                extrusionEndOffsetFromSketchPlane: extrusionEndOffsetFromSketchPlane,
                addToCombinableElements: addToCombinableElements, combineElements: combineElements, material: null,
                linkedMaterialParameter: null, isVisible: false, linkedVisibilityParameter: null, lengthUnitTypeId: lengthUnitTypeId);

            // Parses for protruding planar face.
            PlanarFace connectorFace = null;
            List<PlanarFace> planarFaces = GetPlanarFaces(extrusion);
            foreach (PlanarFace planarFace in planarFaces)
            {
                // The outward end face along the extrusion direction hosts the power connector,
                // using an exact normal match.
                if (planarFace.FaceNormal.ExactlyEqual(Common.Standards().GetNormalVector(extrusionDirection)))
                {
                    connectorFace = planarFace;
                    break;
                }
            }
            if (connectorFace == null)
                throw new Exception("It appears that no face on newly created extrusion protrudes.");

            // Initializes a new electrical connector.
            Common.ElectricalConnectorFunctions().NewPowerConnector(document: document,
                hostPlanarFace: connectorFace, voltageValue: voltageValue, linkedVoltageParameter: linkedVoltageParameter,
                numberOfPolesValue: numberOfPolesValue, linkedNumberOfPolesParameter: linkedNumberOfPolesParameter,
                apparentLoadValue: apparentLoadValue, linkedApparentLoadParameter: linkedApparentLoadParameter,
                overrideConnectorDescription: overrideConnectorDescription,
                linkedConnectorDescriptionParameter: linkedConnectorDescriptionParameter,
                voltageUnitTypeId: voltageUnitTypeId, apparentLoadUnitTypeId: apparentLoadUnitTypeId);
            return extrusion;
        }

        /// <summary>
        /// This method is an overloaded function that creates rectangular extrusion.
        /// </summary>
        /// <remarks>
        /// Function reads in geometric constraints as user inputs to describe a rectangular cross section.
        /// </remarks>
        /// <param name="document">Family document.</param>
        /// <param name="extrusionType">Profile extrusion type.</param>
        /// <param name="originOnSketchPlane">Planar wall origin.</param>
        /// <param name="extrusionDirection">Vector direction.</param>
        /// <param name="width">Width of rectangle.</param>
        /// <param name="height">Height of rectangle.</param>
        /// <param name="extrusionStartOffsetFromSketchPlane">Activates a vertical offset from the origin.</param>
        /// <param name="extrusionEndOffsetFromSketchPlane">Activates a vertical offset from the origin.</param>
        /// <param name="addToCombinableElements">Attach to geometrically combinable elements.</param>
        /// <param name="combineElements">Set to true to join.</param>
        /// <param name="material">Allows users to attach a build material.</param>
        /// <param name="linkedMaterialParameter">Allows users to attach a build material.</param>
        /// <param name="isVisible">Allows users to attach a build material.</param>
        /// <param name="linkedVisibilityParameter">Allows users to attach a build material.</param>
        /// <param name="lengthUnitTypeId">Designates unit type (default is Revit's default unit type) </param>
        /// <returns>Extrusion to user for optional connection to a connector.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Extrusion CreateRectangularExtrusion(Document document,
            ExtrusionType extrusionType,
            XYZ originOnSketchPlane,
            StandardDirectionTypes extrusionDirection,
            double width,
            double height,
            double extrusionStartOffsetFromSketchPlane,
            double extrusionEndOffsetFromSketchPlane,
            CombinableElementArray addToCombinableElements, bool combineElements,
            Material material, FamilyParameter linkedMaterialParameter,
            Boolean isVisible, FamilyParameter linkedVisibilityParameter,
            ForgeTypeId lengthUnitTypeId)
        {
            // Each direction has its own corner order so the loop lies in the plane perpendicular
            // to that direction and is traced with a consistent winding. Width and height map to
            // different axes depending on the direction.
            XYZ[] points = new XYZ[4];
            switch (extrusionDirection)
            {
                // Back and Front use the XZ plane: width along X, height along Z. The two
                // directions list the corners in opposite order.
                case StandardDirectionTypes.Back:
                    {
                        points[0] = originOnSketchPlane;
                        points[1] = new XYZ(originOnSketchPlane.X, originOnSketchPlane.Y, originOnSketchPlane.Z + height);
                        points[2] = new XYZ(originOnSketchPlane.X + width, originOnSketchPlane.Y, originOnSketchPlane.Z + height);
                        points[3] = new XYZ(originOnSketchPlane.X + width, originOnSketchPlane.Y, originOnSketchPlane.Z);
                        break;
                    }
                case StandardDirectionTypes.Front:
                    {
                        points[0] = originOnSketchPlane;
                        points[1] = new XYZ(originOnSketchPlane.X + width, originOnSketchPlane.Y, originOnSketchPlane.Z);
                        points[2] = new XYZ(originOnSketchPlane.X + width, originOnSketchPlane.Y, originOnSketchPlane.Z + height);
                        points[3] = new XYZ(originOnSketchPlane.X, originOnSketchPlane.Y, originOnSketchPlane.Z + height);
                        break;
                    }
                // Down and Up use the XY plane, with height along X and width along Y.
                case StandardDirectionTypes.Down:
                    {
                        points[0] = originOnSketchPlane;
                        points[1] = new XYZ(originOnSketchPlane.X, originOnSketchPlane.Y + width, originOnSketchPlane.Z);
                        points[2] = new XYZ(originOnSketchPlane.X + height, originOnSketchPlane.Y + width, originOnSketchPlane.Z);
                        points[3] = new XYZ(originOnSketchPlane.X + height, originOnSketchPlane.Y, originOnSketchPlane.Z);
                        break;
                    }
                // Left and Right use the YZ plane: width along Y, height along Z.
                case StandardDirectionTypes.Left:
                    {
                        points[0] = originOnSketchPlane;
                        points[1] = new XYZ(originOnSketchPlane.X, originOnSketchPlane.Y, originOnSketchPlane.Z + height);
                        points[2] = new XYZ(originOnSketchPlane.X, originOnSketchPlane.Y + width, originOnSketchPlane.Z + height);
                        points[3] = new XYZ(originOnSketchPlane.X, originOnSketchPlane.Y + width, originOnSketchPlane.Z);
                        break;
                    }
                case StandardDirectionTypes.Right:
                    {
                        points[0] = originOnSketchPlane;
                        points[1] = new XYZ(originOnSketchPlane.X, originOnSketchPlane.Y + width, originOnSketchPlane.Z);
                        points[2] = new XYZ(originOnSketchPlane.X, originOnSketchPlane.Y + width, originOnSketchPlane.Z + height);
                        points[3] = new XYZ(originOnSketchPlane.X, originOnSketchPlane.Y, originOnSketchPlane.Z + height);
                        break;
                    }
                case StandardDirectionTypes.Up:
                    {
                        points[0] = originOnSketchPlane;
                        points[1] = new XYZ(originOnSketchPlane.X + height, originOnSketchPlane.Y, originOnSketchPlane.Z);
                        points[2] = new XYZ(originOnSketchPlane.X + height, originOnSketchPlane.Y + width, originOnSketchPlane.Z);
                        points[3] = new XYZ(originOnSketchPlane.X, originOnSketchPlane.Y + width, originOnSketchPlane.Z);
                        break;
                    }
                // Any direction not listed is rejected before the polygon is built.
                default: throw new ArgumentOutOfRangeException("The extrusion direction " + extrusionDirection.ToString() + " is not recognized by this method.");
            }

            // All four corners share the origin's coordinate on the direction axis, so the origin
            // lies in the profile plane and is used as the sketch plane origin.
            Extrusion extrusion = CreatePolygonalExtrusion(document: document, profilePoints: points, extrusionType: extrusionType,
                sketchPlaneOrigin: originOnSketchPlane, extrusionDirection: extrusionDirection,
                extrusionStartOffsetFromSketchPlane: extrusionStartOffsetFromSketchPlane, extrusionEndOffsetFromSketchPlane: extrusionEndOffsetFromSketchPlane,
                addToCombinableElements: addToCombinableElements, combineElements: combineElements, material: material,
                linkedMaterialParameter: linkedMaterialParameter, isVisible: isVisible, linkedVisibilityParameter: linkedVisibilityParameter,
                lengthUnitTypeId: lengthUnitTypeId);
            return extrusion;
        }

        /// <summary>
        /// Creates a duct connector out of the rectangular extrusion feature.
        /// </summary>
        /// <param name="document">Family document.</param>
        /// <param name="extrusionType">Extrusion type: either solid or void.</param>
        /// <param name="originOnSketchPlane">Origin on active sketch plane active in family.</param>
        /// <param name="extrusionDirection">Standard directions available from spin menu option.</param>
        /// <param name="width">Nominal width.</param>
        /// <param name="linkedRectangularConnectorWidthParameter">Linked width family parameter.</param>
        /// <param name="height">Nominal height.</param>
        /// <param name="linkedRectangularConnectorHeightParameter">Linked height family parameter.</param>
        /// <param name="extrusionStartOffsetFromSketchPlane">Initial offset from sketch plane.</param>
        /// <param name="extrusionEndOffsetFromSketchPlane">End offset from base plane.</param>
        /// <param name="addToCombinableElements">Attached collection of geometriealy combined elements.</param>
        /// <param name="combineElements">Elements are combined in a search symantec called Unionizing.</param>
        /// <param name="ductSystemType">Defines MEP system usage (e.g. Supply, Return, etc.).</param>
        /// <param name="airFlowValue">Defines volumetric air packet transfer flow rates.</param>
        /// <param name="linkedAirFlowParameter"> Family parameter that is one-to-one with flow.</param>
        /// <param name="overrideConnectorDescription">Allows a default X unit height and width to be overriden.</param>
        /// <param name="linkedConnectorDescriptionParameter">Linked parameter for connector Width and Heights.</param>
        /// <param name="lengthUnitTypeId">Designates unit type (default is Revit's default unit type) </param>
        /// <param name="airFlowUnitTypeId">Designates unit type (default is Revit's default unit type) </param>
        /// <returns>Profile extrusion.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Extrusion CreateRectangularExtrusionWithDuctConnector(Document document,
            ExtrusionType extrusionType,
            XYZ originOnSketchPlane,
            StandardDirectionTypes extrusionDirection,
            double width, FamilyParameter linkedRectangularConnectorWidthParameter,
            double height, FamilyParameter linkedRectangularConnectorHeightParameter,
            double extrusionStartOffsetFromSketchPlane,
            double extrusionEndOffsetFromSketchPlane,
            CombinableElementArray addToCombinableElements,
            bool combineElements,
            DuctSystemType ductSystemType,
            double airFlowValue, FamilyParameter linkedAirFlowParameter,
            String overrideConnectorDescription,
            FamilyParameter linkedConnectorDescriptionParameter,
            ForgeTypeId lengthUnitTypeId,
            ForgeTypeId airFlowUnitTypeId)
        {
            Extrusion extrusion = null;
            double? linkedParameterRectangularValueInInches;
            if (linkedRectangularConnectorWidthParameter != null)
            {
                // Width and height each take their linked parameter value converted back to caller
                // units, for example 1.5 ft with inches giving 18. A failed conversion keeps the
                // value passed in.
                linkedParameterRectangularValueInInches = FamilyLevelFunctions.GetCurrentFamilyType(document, "", false).AsDouble(linkedRectangularConnectorWidthParameter);
                if (linkedParameterRectangularValueInInches != null)
                {
                    try
                    {
                        width = (double)(linkedParameterRectangularValueInInches / UnitUtils.ConvertToInternalUnits(1, lengthUnitTypeId));
                    }
                    catch { }
                }
            }
            if (linkedRectangularConnectorHeightParameter != null)
            {
                linkedParameterRectangularValueInInches = FamilyLevelFunctions.GetCurrentFamilyType(document, "", false).AsDouble(linkedRectangularConnectorHeightParameter);
                if (linkedParameterRectangularValueInInches != null)
                {
                    try
                    {
                        height = (double)(linkedParameterRectangularValueInInches / UnitUtils.ConvertToInternalUnits(1, lengthUnitTypeId));
                    }
                    catch { }
                }
            }
            extrusion = CreateRectangularExtrusion(document: document,
                extrusionType: extrusionType, originOnSketchPlane: originOnSketchPlane,
                extrusionDirection: extrusionDirection, width: width,
                height: height, extrusionStartOffsetFromSketchPlane: extrusionStartOffsetFromSketchPlane,
                extrusionEndOffsetFromSketchPlane: extrusionEndOffsetFromSketchPlane,
                addToCombinableElements: addToCombinableElements, combineElements: combineElements,
                material: null, linkedMaterialParameter: null, isVisible: true, linkedVisibilityParameter: null,
                lengthUnitTypeId: lengthUnitTypeId);
            PlanarFace connectorFace = null;
            List<PlanarFace> planarFaces = GetPlanarFaces(extrusion);
            foreach (PlanarFace planarFace in planarFaces)
            {
                // The outward end face along the extrusion direction hosts the duct connector,
                // using an exact normal match.
                if (planarFace.FaceNormal.ExactlyEqual(Common.Standards().GetNormalVector(extrusionDirection)))
                {
                    connectorFace = planarFace;
                    break;
                }
            }
            if (connectorFace == null)
                throw new Exception("It appears that no face on newly created extrusion protrudes.");
            {
                bool isTransposedConnectorWidthAndHeightParameters = false;
                {
                    double verticalConnectorDimension = height, horizontalConnectorDimensuon = width;
                    // For Up and Down, the profile puts height along X and width along Y, the reverse of
                    // the other directions. The connector's dimensions and linked parameters are
                    // swapped to match the face.
                    if (extrusionDirection == StandardDirectionTypes.Up || extrusionDirection == StandardDirectionTypes.Down)
                    { isTransposedConnectorWidthAndHeightParameters = true; }
                    if (isTransposedConnectorWidthAndHeightParameters)
                    {
                        verticalConnectorDimension = width;
                        horizontalConnectorDimensuon = height;
                        // The linked parameters are swapped together with the values, so each
                        // dimension stays bound to the parameter that drives the same edge.
                        FamilyParameter tempVariable = linkedRectangularConnectorHeightParameter;
                        linkedRectangularConnectorHeightParameter = linkedRectangularConnectorWidthParameter;
                        linkedRectangularConnectorWidthParameter = tempVariable;
                    }
                    switch (ductSystemType)
                    {
                        case DuctSystemType.ExhaustAir:
                            {
                                Common.DuctConnectorFunctions().NewExhaustAirConnector(document: document,
                                    hostPlanarFace: connectorFace, airFlowValue: airFlowValue, linkedAirFlowParameter: linkedAirFlowParameter,
                                    width: horizontalConnectorDimensuon, linkedWidthParameter: linkedRectangularConnectorWidthParameter,
                                    height: verticalConnectorDimension, linkedHeightParameter: linkedRectangularConnectorHeightParameter,
                                    overrideConnectorDescription: overrideConnectorDescription,
                                    linkedConnectorDescriptionParameter: linkedConnectorDescriptionParameter,
                                    lengthUnitTypeId: lengthUnitTypeId, airFlowUnitTypeId: airFlowUnitTypeId);
                                break;
                            }
                        case DuctSystemType.ReturnAir:
                            {
                                Common.DuctConnectorFunctions().NewReturnAirConnector(document: document,
                                    hostPlanarFace: connectorFace, airFlowValue: airFlowValue, linkedAirFlowParameter: linkedAirFlowParameter,
                                    width: horizontalConnectorDimensuon, linkedWidthParameter: linkedRectangularConnectorWidthParameter,
                                    height: verticalConnectorDimension, linkedHeightParameter: linkedRectangularConnectorHeightParameter,
                                    overrideConnectorDescription: overrideConnectorDescription,
                                    linkedConnectorDescriptionParameter: linkedConnectorDescriptionParameter,
                                    lengthUnitTypeId: lengthUnitTypeId, airFlowUnitTypeId: airFlowUnitTypeId);
                                break;
                            }
                        case DuctSystemType.SupplyAir:
                            {
                                Common.DuctConnectorFunctions().NewSupplyAirConnector(document: document,
                                    hostPlanarFace: connectorFace, airFlowValue: airFlowValue, linkedAirFlowParameter: linkedAirFlowParameter,
                                    width: horizontalConnectorDimensuon, linkedWidthParameter: linkedRectangularConnectorWidthParameter,
                                    height: verticalConnectorDimension, linkedHeightParameter: linkedRectangularConnectorHeightParameter,
                                    overrideConnectorDescription: overrideConnectorDescription,
                                    linkedConnectorDescriptionParameter: linkedConnectorDescriptionParameter,
                                    lengthUnitTypeId: lengthUnitTypeId, airFlowUnitTypeId: airFlowUnitTypeId);
                                break;
                            }
                        // Any system type other than exhaust, return or supply gets an
                        // undefined-air connector, unlike the circular variant, which adds none.
                        default:
                            {
                                Common.DuctConnectorFunctions().NewUndefinedAirConnector(document: document,
                                    hostPlanarFace: connectorFace, airFlowValue: airFlowValue, linkedAirFlowParameter: linkedAirFlowParameter,
                                    width: horizontalConnectorDimensuon, linkedWidthParameter: linkedRectangularConnectorWidthParameter,
                                    height: verticalConnectorDimension, linkedHeightParameter: linkedRectangularConnectorHeightParameter,
                                    overrideConnectorDescription: overrideConnectorDescription,
                                    linkedConnectorDescriptionParameter: linkedConnectorDescriptionParameter,
                                    lengthUnitTypeId: lengthUnitTypeId, airFlowUnitTypeId: airFlowUnitTypeId);
                                break;
                            }
                    }
                    return extrusion;
                }
            }
        }
        #endregion

        #region Apply Any Linked Family Parameters
        /// <summary>
        /// This method allows users to supersede visibility and use the associated linking to a family parameter.
        /// </summary>
        /// <remarks>
        /// This function is only available for linking the visible attribute to a family type parameter. If
        /// visibility is deemed to be false, then use ApplyVisibilityToExtrusion(Boolean) for applying false - this
        /// function only links family parameters that have been added to a family via the family manager.
        /// </remarks>
        /// <param name="linkToFamilyParameter">Family parameter defined in family document (i.e. family manager).</param>
        /// <param name="extrusion">Extrusion in question.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyVisibilityToExtrusion(FamilyParameter linkToFamilyParameter, Extrusion extrusion)
        {
            if (extrusion == null)
            {
                throw new ArgumentNullException("The extrusion cannot be null");
            }
            if (linkToFamilyParameter == null)
            {
                throw new ArgumentNullException("The linkToFamilyParameter cannot be null");
            }
            // The element's built-in visibility parameter is associated with the family parameter,
            // so the family type then controls it.
            Parameter isVisibleFormalParameter = extrusion.GetParameter(ParameterTypeId.IsVisibleParam);

            extrusion.Document.FamilyManager.AssociateElementParameterToFamilyParameter(isVisibleFormalParameter, linkToFamilyParameter);
        }

        /// <summary>
        /// This method sets the visible formal parameter of the extrusion to 1 or 0.
        /// </summary>
        /// <param name="IsVisible">Boolean switch deactivating geometry.</param>
        /// <param name="extrusion">Extrusion in question.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyVisibilityToExtrusion(bool IsVisible, Extrusion extrusion)
        {
            if (extrusion == null)
            {
                throw new ArgumentNullException("The extrusion cannot be null");
            }
            Parameter isVisibleFormalParameter = extrusion.GetParameter(ParameterTypeId.IsVisibleParam);
            // The visibility parameter is an integer flag, so true is written as 1 and false as 0.
            if (IsVisible == true)
                isVisibleFormalParameter.Set(1);
            else
                isVisibleFormalParameter.Set(0);
        }

        /// <summary>
        /// This method allows users to supersede visibility and use the associated linking to a family parameter.
        /// </summary>
        /// <remarks>
        /// This function is available for linking the material to a family type parameter.  If material for the
        /// extrusion is deemed to be a single material, then use ApplyMaterialToExtrusion(Material) because that
        /// function only links a single material (i.e. Concrete) to an extrusion.
        /// </remarks>
        /// <param name="linkToFamilyParameter">Family parameter defined in family document (i.e. family manager) only able to be allocated to a material.</param>
        /// <param name="extrusion">Extrusion in question.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyMaterialToExtrusion(FamilyParameter linkToFamilyParameter, Extrusion extrusion)
        {
            if (extrusion == null)
            {
                throw new ArgumentNullException("The extrusion cannot be null");
            }
            if (linkToFamilyParameter == null)
            {
                throw new ArgumentNullException("The linkToFamilyParameter cannot be null");
            }
            // Linking the material parameter makes the family type decide the material instead of
            // a fixed value.
            Parameter materialFormalParameter = extrusion.GetParameter(ParameterTypeId.MaterialIdParam);
            extrusion.Document.FamilyManager.AssociateElementParameterToFamilyParameter(materialFormalParameter, linkToFamilyParameter);
        }

        /// <summary>
        /// This method assigns a single material directly to the extrusion.
        /// </summary>
        /// <remarks>
        /// If the material is to follow a family type parameter, then use ApplyMaterialToExtrusion(FamilyParameter)
        /// because that function links the material to an extrusion via a family parameter.
        /// </remarks>
        /// <param name="material">Building material.</param>
        /// <param name="extrusion">Extrusion in question.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplyMaterialToExtrusion(Material material, Extrusion extrusion)
        {
            if (material == null)
            {
                throw new ArgumentNullException("The buildingMaterial and materialParameter cannot be null");
            }
            if (extrusion == null)
            {
                throw new ArgumentNullException("The extrusion cannot be null");
            }
            Parameter materialFormalParameter = extrusion.GetParameter(ParameterTypeId.MaterialIdParam);
            ElementId materialFormalElementId = material.Id;
            // The material is stored by element id. The material must belong to the same document
            // as the extrusion.
            materialFormalParameter.Set(materialFormalElementId);
        }

        /// <summary>
        /// This method retrieves all the planar faces of a extrusion.
        /// </summary>
        /// <param name="extrusion">The extrusion from which we want to extract the planar faces</param>
        /// <returns>A list containing all the planar faces of the extrusion.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<PlanarFace> GetPlanarFaces(Extrusion extrusion)
        {
            List<PlanarFace> planarFaces = new List<PlanarFace>();

            Options options = new Options();
            // Geometry is taken as seen in the document's active view. References are computed so
            // that the returned faces can host connectors.
            options.View = extrusion.Document.ActiveView;
            options.ComputeReferences = true;

            GeometryElement geoElement = extrusion.get_Geometry(options);

            foreach (GeometryObject obj in geoElement)
            {
                // Only solids are searched. Other geometry objects such as curves are skipped, and
                // an extrusion with no solid yields an empty list.
                Solid solid = obj as Solid;

                if (null != solid)
                {
                    foreach (Face face in solid.Faces)
                    {
                        // Curved faces, such as the side of a cylinder, are left out. Only flat
                        // faces can be end caps.
                        if (face is PlanarFace)
                        {
                            planarFaces.Add(face as PlanarFace);
                        }
                    }
                }
            }

            return planarFaces;
        }
        #endregion
    }
}
