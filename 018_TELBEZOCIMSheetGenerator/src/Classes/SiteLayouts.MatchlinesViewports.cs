/*
 * Places matchline marker blocks in model space where a sheet's viewshape polyline meets adjacent
 * viewshapes, and sets up the layout viewports that show them. CreateMatchlineBlocks erases marker
 * references positioned inside the viewport, intersects the viewshape with each adjacent viewshape
 * and passes the averaged intersection to CreateMatchlineBlock. That method works out an insertion
 * point and rotation in the viewport's frame, and InsertMatchlineBlock creates the reference, its
 * attributes and sheet fields, then registers it. CreateOrUpdateViewport reuses or creates a
 * viewport by row index and assigns an annotation scale from GetAnnotationScale, and
 * ClipViewportToViewshape clips a viewport to a transformed copy of the viewshape. Every step
 * works inside the caller's transaction, which must be committed for the changes to persist.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.C3D.Shared;
using TELBEZO.C3D.Shared.Extension;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.SheetGenerator.Classes
{
  /// <summary>
  /// Contains methods related to generating Site Layouts/Layouts from Plan Sheets
  /// </summary>
  internal partial class SiteLayouts : AddinHelper
  {
    /// <summary>
    /// Rebuilds the matchline markers for one viewport, and only when the CreateMatchlineBlocks
    /// setting is on. Existing markers are erased first, so repeated runs do not stack duplicates.
    /// An adjacent viewshape yields a marker only if all of these hold: its handle resolves to a
    /// Polyline, it meets the viewshape at two or more points, it has a matching
    /// SiteLayoutReference, and that reference carries non-null AdjacentSheetInfo.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    #region CreateMatchlineBlocks
    private void CreateMatchlineBlocks(Transaction tr, Database database, List<SheetGeneratorSitePolyline> sheetGeneratorSitePolylines,
        AutoCADBlockDefinition viewshapeMarkerBlockDefinition, List<SheetGeneratorSiteBlockReference> sheetGeneratorSiteViewshapeMarkerReferences,
        SheetGeneratorSitePolyline viewshapePolyline,  BlockTableRecord modelspaceBlockTableRecord, Viewport autocadViewport,
        string sheetNumber, List<SiteLayoutReference> siteLayoutReferences, PlanGroup parentPlanGroup)
    {


      // When the setting is off, the method returns without erasing or creating anything.
      if (this.PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.CreateMatchlineBlocks)
      {
        // Clear all "other" Matchline Blocks because we will be recreating
        foreach (ObjectId blockRefID in GetBlockReferencesInViewport(database, modelspaceBlockTableRecord, autocadViewport, tr, sheetGeneratorSiteViewshapeMarkerReferences))
        {
          // Only references whose insertion point falls inside the viewport's bounds are erased,
          // so markers belonging to other viewports are kept.
          SheetGenerator.EDBCKNENKCOOMBPLIIPLJFENLEAIHOIJAMCI(modelspaceBlockTableRecord.Id, tr, blockRefID);
        }

        // The product of the two viewport matrices is computed once, outside the loop, and is then
        // combined with each viewshape's own matrix further down.
        var matrixViewportDataToAdjacentViewportData = autocadViewport.DDLOKHJFMANGIOJLHIAPFCKLDAJIJHFBIHDC() * autocadViewport.AMLHOJKBGMJFDFDGDPNMHPLEKFNPIOAMNPLA();

        // Only polylines typed AdjacentPlanViewshape are candidates, so the sheet's own viewshape
        // is never intersected with itself.
        List<SheetGeneratorSitePolyline> adjacentSheetLayouts = sheetGeneratorSitePolylines.Where(x => x.EPCKPBHFGHCKNAKBOMGHKGFKBIBHPMFFJJLO() == SheetGeneratorEntityType.AdjacentPlanViewshape).ToList();

        Polyline viewshapeAutocadPolyline = tr.GetObject(viewshapePolyline.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO, OpenMode.ForRead) as Polyline;

        // If the viewshape object is not a Polyline, no markers are created, although the erase
        // step has already run.
        if (viewshapeAutocadPolyline != null)
        {
          foreach (SheetGeneratorSitePolyline adjacentSheetGeneratorSitePolyline in adjacentSheetLayouts)
          {
            // TryGetObjectId skips adjacent entries whose handle no longer resolves in this
            // database, for example after the entity has been purged.
            if (database.TryGetObjectId(adjacentSheetGeneratorSitePolyline.CGJOIOMNJPGCFHDKOPECLDDDJLBCOLECGMMO, out var adjacentSheetAutocadPolylineId))
            {
              if (tr.GetObject(adjacentSheetAutocadPolylineId, OpenMode.ForRead) is Polyline adjacentSheetAutocadPolyline)
              {
                Point3dCollection interceptPts = new Point3dCollection();

                // OnBothOperands keeps only crossings that lie on the real segments of both
                // polylines, not on their extensions.
                viewshapeAutocadPolyline.IntersectWith(adjacentSheetAutocadPolyline, Intersect.OnBothOperands, interceptPts, IntPtr.Zero, IntPtr.Zero);

                // A single touch point is not enough to place a marker. Two or more points mean
                // the outlines share or cross an edge.
                if (interceptPts.Count > 1)
                {
                  // Handle the case where there are multiple line segments overlapping
                  double intxPointX = interceptPts.Cast<Point3d>().Select(x => x.X).Sum() / interceptPts.Count;
                  // The marker anchor is the plain average of all intersection points. For
                  // example, points (0,0) and (10,4) give (5,2). Z is forced to 0 below.
                  double intxPointY = interceptPts.Cast<Point3d>().Select(x => x.Y).Sum() / interceptPts.Count;


                  // The viewport's clip polyline is later turned into an MPolygon, which is used
                  // to decide which side of the matchline the adjacent sheet lies on.
                  using (Polyline viewportNonRectClipPolyline = tr.GetObject(autocadViewport.NonRectClipEntityId, OpenMode.ForRead) as Polyline)
                  {
                    // Get the matrix of the sheetGeneratorSitePolyline(VIEWSHAPE) relative to Viewport so we can find matchline location.
                    Matrix3d viewshapeMxRelativeToMidpointOfOverlay = matrixViewportDataToAdjacentViewportData * viewshapePolyline.ELAOOOBOPCDHBGMMENBIALBLIOCDBPNNNAIC.PEKPKPBKDCMHLNJPHPNNEFDPNMIMBJGLBJFA;

                    // The match is made by comparing the stored handle value with the adjacent
                    // polyline's handle. If no reference matches, FirstOrDefault returns null and
                    // the adjacent viewshape is skipped.
                    SiteLayoutReference adjacentSiteLayoutRef = siteLayoutReferences.Where(x => x.DKBMPMNKHALFNKJPIDJKFHHFNMMABFNOKINC == adjacentSheetAutocadPolyline.Id.Handle.Value).FirstOrDefault();

                    // Make sure we keep the adjacent sheetname
                    if (adjacentSiteLayoutRef != null)
                    {
                      AdjacentSheetInfo adjacentSheetInfo = adjacentSiteLayoutRef.HAPGLFDFOAJHFMHCOADJFFLEBFEFDHONHMHN;

                      if (adjacentSheetInfo != null)
                      {
                        // sheetNumber becomes the source sheet name, and the reference's
                        // MEOGPFFMKIMJCAMNFFAMOKINDOHPHGIKEFFG value becomes the adjacent sheet
                        // name.
                        CreateMatchlineBlock(
                                 tr, database, viewshapeMarkerBlockDefinition, viewshapePolyline, modelspaceBlockTableRecord,
                                 autocadViewport, viewshapeMxRelativeToMidpointOfOverlay, viewportNonRectClipPolyline, new Point3d(intxPointX, intxPointY, 0), adjacentSheetInfo,
                                 sheetNumber, adjacentSiteLayoutRef.MEOGPFFMKIMJCAMNFFAMOKINDOHPHGIKEFFG, adjacentSheetAutocadPolyline, parentPlanGroup);
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
    }
    #endregion


    /// <summary>
    /// Computes where the marker goes and how it is turned, then hands off to InsertMatchlineBlock.
    /// The insertion point is the point on the adjacent outline nearest the intersection average,
    /// mapped into the viewport frame. The rotation comes from the line between that point and the
    /// adjacent outline's centroid.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    #region CreateMatchlineBlock
    /// <summary>
    /// Method to create a Matchline Block
    /// </summary>
    private void CreateMatchlineBlock(Transaction tr, Database database, AutoCADBlockDefinition viewshapeMarkerBlockDefinition,
        SheetGeneratorSitePolyline viewshapePolyline, BlockTableRecord modelspaceBlockTableRecord, Viewport autocadViewport,
        Matrix3d viewshapeMxRelativeToMidpointOfOverlay, Polyline viewportNonRectClipPolyline, Point3d intxPoint, AdjacentSheetInfo adjacentSheetInfo,
        string sourceSheetName, string adjacentSheetName, Polyline adjacentSheetAutocadPolyline, PlanGroup parentPlanGroup)
    {


      // Handle the Adjacent Sheet Info
      if (IsAdjacentSheetEnabled(adjacentSheetInfo))
      {
        // Passing true lets the closest point fall on the extension of the adjacent polyline, so a
        // projection is always found, even when the averaged point lies off the outline.
        Point3d pointOnAdjacentSheetPolyline = adjacentSheetAutocadPolyline.GetClosestPointTo(intxPoint, true);
        // The point is moved into the frame relative to the viewport; this is where the block is
        // actually inserted.
        Point3d transformedPointOnAdjacentSheetPolyline = pointOnAdjacentSheetPolyline.TransformBy(viewshapeMxRelativeToMidpointOfOverlay);

        double rotationAngle = 0.0;

        Vector3d vector3D;
        // If GetFirstDerivative throws, for example for a point the curve cannot parameterize, the
        // exception is swallowed and rotationAngle keeps its previous value.
        try
        {
          vector3D = adjacentSheetAutocadPolyline.GetFirstDerivative(pointOnAdjacentSheetPolyline);
          vector3D = vector3D.TransformBy(viewshapeMxRelativeToMidpointOfOverlay);
          rotationAngle = vector3D.GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis);
        }
        catch { }

        // Go from the adjacent polyline, to the matchline intersection, and calc a vector.  Then check to see if that vector is closer to the Y axis vector (matchline
        // closer to vertical), or to the negative y axis vector (matchline closer to horizontal).
        Point3d adjacentCentroidTransformed = adjacentSheetAutocadPolyline.GetTrueCentroid(false).TransformBy(viewshapeMxRelativeToMidpointOfOverlay);

        // The MPolygon is built from the viewport clip outline only so it can answer the
        // point-in-region test below, and it is disposed after the test.
        using (MPolygon viewportMPolygon = new MPolygonUtility().CreateMPolygon(viewportNonRectClipPolyline, true))
        {
          var sameTolerance = Tolerance.Global.EqualPoint;
          // A result count of exactly 1 is treated as the centroid lying inside the clip region.
          // In that case the vector runs from the edge point toward the centroid; otherwise it is
          // reversed. Either way, the angle is measured against +Y about Z.
          if (viewportMPolygon.IsPointInsideMPolygon(adjacentCentroidTransformed, sameTolerance).Count == 1)
          {
            vector3D = transformedPointOnAdjacentSheetPolyline.GetVectorTo(adjacentCentroidTransformed);
            rotationAngle = vector3D.GetAngleTo(Vector3d.YAxis, Vector3d.ZAxis);
          }
          else
          {
            vector3D = adjacentCentroidTransformed.GetVectorTo(transformedPointOnAdjacentSheetPolyline);
            rotationAngle = vector3D.GetAngleTo(Vector3d.YAxis, Vector3d.ZAxis);
          }
        }

        // Subtracting π and wrapping negative results keeps the angle in the range [0, 2π). For
        // example, a vector along +Y gives 0, then -π, then π. A vector at π/2 gives -π/2, then
        // 3π/2.
        rotationAngle = rotationAngle - Math.PI;

        if (rotationAngle < 0.0)
        {
          rotationAngle += 2 * Math.PI;
        }

        InsertMatchlineBlock(tr, database, viewshapeMarkerBlockDefinition, viewshapePolyline, 
          modelspaceBlockTableRecord, autocadViewport, adjacentSheetName, adjacentSheetInfo, sourceSheetName, transformedPointOnAdjacentSheetPolyline, 
          rotationAngle, parentPlanGroup);

      }
    }
    #endregion

    #region IsAdjacentSheetEnabled
    /// <summary>
    /// A null AdjacentSheetInfo counts as enabled. Otherwise, the
    /// PADGLBBFIONNHDKNPBNMAEJMKADNGGJOJLHP flag decides.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private bool IsAdjacentSheetEnabled(AdjacentSheetInfo adjacentSheetInfo)
    {
      if (adjacentSheetInfo == null)
      {
        return true;
      }
      return adjacentSheetInfo.PADGLBBFIONNHDKNPBNMAEJMKADNGGJOJLHP;
    }
    #endregion 

    /// <summary>
    /// Inserts the marker block at the given point, creates its attributes from the definition,
    /// links the sheet attributes to fields, optionally flips it, rotates it and then registers it.
    /// The reference is added to the block table record and the transaction before any attribute is
    /// appended to it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    #region InsertMatchlineBlock
    /// <summary>
    /// Method to create a Matchline Block
    /// </summary>
    private void InsertMatchlineBlock(Transaction tr, Database database, AutoCADBlockDefinition viewshapeMarkerBlockDefinition,
        SheetGeneratorSitePolyline viewshapePolyline, BlockTableRecord modelspaceBlockTableRecord, Viewport autocadViewport,
        string adjacentSheetName, AdjacentSheetInfo adjacentSheetInfo, string sourceSheetName, Point3d transformedPointOnAdjacentSheetPolyline, 
        double rotationAngle, PlanGroup parentPlanGroup)
    {
      using (BlockReference matchlineBlockRef = new BlockReference(transformedPointOnAdjacentSheetPolyline, viewshapeMarkerBlockDefinition.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO))
      {
        modelspaceBlockTableRecord.AppendEntity(matchlineBlockRef);
        tr.AddNewlyCreatedDBObject(matchlineBlockRef, true);

        // One AttributeReference is created for each attribute definition id returned for the
        // marker block definition. SetAttributeFromBlock uses the block transform so each
        // attribute starts at the reference's insertion point.
        foreach (ObjectId attdefId in SheetGenerator.KBAEBNHPMIGMAHBMKBBKAACHINKOMINMDBNB(tr, viewshapeMarkerBlockDefinition.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO))
        {
          using (AttributeDefinition attDef = tr.GetObject(attdefId, OpenMode.ForRead) as AttributeDefinition)
          {
            using (AttributeReference attRef = new AttributeReference())
            {
              attRef.SetAttributeFromBlock(attDef, matchlineBlockRef.BlockTransform);
              matchlineBlockRef.AttributeCollection.AppendAttribute(attRef);


              // Set the Matchline block attribute if necessary
              if (adjacentSheetInfo != null)
              {
                // Attributes are matched by prompt text, not by tag. The name and number prompts
                // each get a field that is built with a different lookup string.
                if (attDef.Prompt.Equals(this.PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.MatchlineBlockAdjacentSheetNameAttribute))
                {
                  SetAdjacentSheetField(tr, database, attRef, sourceSheetName, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7224), adjacentSheetInfo);
                }
                else if (attDef.Prompt.Equals(this.PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.MatchlineBlockAdjacentSheetNumberAttribute))
                {
                  SetAdjacentSheetField(tr, database, attRef, sourceSheetName, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7238), adjacentSheetInfo);                  
                }
                

              }

              // Each attribute is registered with the transaction after it has been appended to
              // the reference's collection.
              tr.AddNewlyCreatedDBObject(attRef, true);
            }
          }
        }


        // Flip block if needed so its not backwards.
        

        if (string.Equals(this.PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.MatchlineBlockFlipStateAttribute, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(4312)) == false)
        {
          // An angle strictly between π/2 and 3π/2 would turn the block past vertical. For
          // example, 3π/4 triggers a flip, but π/4 does not.
          if (rotationAngle > 0.5 * Math.PI && rotationAngle < 1.5 * Math.PI)
          {
            DynamicBlockReferenceProperty flipState = SheetGenerator.MPPOMPGLFPBHCJLOBFODACGDDEEDACJPMFAO(matchlineBlockRef).Where(p => p.PropertyName.Equals(this.PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.MatchlineBlockFlipStateAttribute)).FirstOrDefault();


            if (flipState != null)
            {
              foreach (var allowedValue in flipState.GetAllowedValues())
              {
                // The flip-state property is set to the first allowed value that differs from its
                // current one, which toggles a two-state property.
                if (!flipState.Value.Equals(allowedValue))
                {
                  flipState.Value = allowedValue;
                  break;
                }
              }

              // The angle is reduced by π only when a flip property was found. For example, 3π/4
              // becomes -π/4, which gives a rotation of +π/4 below. If no flip property exists,
              // the angle is left as it is.
              rotationAngle -= Math.PI;
            }
          }
        }
        

        // The angle is negated and applied about the insertion point, so the position stays fixed
        // and only the orientation changes.
        Matrix3d rotationMx = Matrix3d.Rotation(-rotationAngle, Vector3d.ZAxis, transformedPointOnAdjacentSheetPolyline);
        matchlineBlockRef.TransformBy(rotationMx);
        matchlineBlockRef.Layer = this.PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.MatchlineBlockLayer;

        // Add to our collection
        SheetGeneratorEntityType blrefGUID = viewshapePolyline.EPCKPBHFGHCKNAKBOMGHKGFKBIBHPMFFJJLO() == 
          SheetGeneratorEntityType.PlanViewshape ? 
          SheetGeneratorEntityType.MatchlineBlock : SheetGeneratorEntityType.AdjacentPlanViewshapeMatchlineBlock;

        // A marker created for the sheet's own PlanViewshape is registered as MatchlineBlock, and
        // any other viewshape type is registered as AdjacentPlanViewshapeMatchlineBlock. The
        // record is tied to the viewport id and the plan group.
        SheetGenerator.JKGHBNFCJMMJECMBDNNFJGCJDNKINGCEENIM(tr, blrefGUID, matchlineBlockRef.Id, autocadViewport.Id, parentPlanGroup);
      }
    }

    #endregion

    #region SetAdjacentSheetField
    /// <summary>
    /// Creates an automatically evaluated field and attaches it to the attribute. The expression
    /// concatenates lookup strings with the SheetSetFileToUse setting, the sheet name, the
    /// attribute name and two AdjacentSheetInfo values. Nothing happens if the info is null or the
    /// sheet name is blank or whitespace.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SetAdjacentSheetField(Transaction tr, Database database, AttributeReference attRef, 
      string sheetName, string adjacentSheetAttName, AdjacentSheetInfo adjacentSheetInfo)
    {
      if (adjacentSheetInfo != null && string.IsNullOrWhiteSpace(sheetName) == false)
      {
        string fieldExpression = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7254) + this.PMJMMPICNDODHBDGCFCPHMIOJOOLNLABELGB.SheetSetFileToUse +
          fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7294) + sheetName +
          fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7324) + adjacentSheetInfo.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO +
          fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7356) + adjacentSheetAttName +
          fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7366) + adjacentSheetInfo.HCKOAMDDJLEHJDGAJLHNPMIECDNCCAIHPDFD +
          fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7386);

        using (Field sheetnameField = new Field(fieldExpression))
        {
          sheetnameField.EvaluationOption = FieldEvaluationOptions.Automatic;
          // The field is evaluated against the database before it is attached, so the attribute
          // gets a computed value at once.
          sheetnameField.Evaluate((int)FieldEvaluationOptions.Automatic, database);

          attRef.SetField(sheetnameField);
          // The field is registered with the transaction after SetField has attached it to the
          // attribute.
          tr.AddNewlyCreatedDBObject(sheetnameField, true);
        }
      }
    }

    #endregion SetAdjacentSheetField
    /// <summary>
    /// Returns the ids of the given site block references that are owned by the passed block table
    /// record and whose insertion point lies within the viewport geometry's bounds, edges included.
    /// Only the insertion point is tested, so a block that merely overlaps the bounds is not
    /// returned.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    /// <summary>
    /// Retrieves a group of viewshape blocks within a viewport of a layout
    /// </summary>
    #region GetBlockReferencesInViewport
    private static List<ObjectId> GetBlockReferencesInViewport(Database database, BlockTableRecord modelspace,
        Viewport viewport, Transaction tr, List<SheetGeneratorSiteBlockReference> siteBlockReferences)
    {
      // An empty input list, or no matches, yields an empty list rather than null.
      List<ObjectId> tempSiteBlockRerefs = new List<ObjectId>();
      // Make sure this block reference is in the viewport on sheet
      ViewportGeometry viewportGeom = SheetGenerator.JANJAAONNBNJMBIKGPPNNDOHMDPJKBEGEDLC(viewport.Id, database, tr);

      // Get our Sitelayout Block
      foreach (SheetGeneratorSiteBlockReference siteBlockRef in siteBlockReferences)
      {
        using (BlockReference blockReference = tr.GetObject(siteBlockRef.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO, OpenMode.ForRead) as BlockReference)
        {
          // This compares the reference's owner with the passed record, which excludes references
          // placed in other spaces or block definitions.
          if (blockReference.BlockId.Equals(modelspace.Id))
          {
            if (blockReference.Position.X >= viewportGeom.MinX)
            {
              if (blockReference.Position.Y >= viewportGeom.MinY)
              {
                if (blockReference.Position.X <= viewportGeom.MaxX)
                {
                  if (blockReference.Position.Y <= viewportGeom.MaxY)
                  {
                    tempSiteBlockRerefs.Add(blockReference.Id);
                  }
                }
              }
            }
          }
        }
      }

      // The order of the results follows the order of siteBlockReferences.
      return tempSiteBlockRerefs;
    }
    #endregion

    /// <summary>
    /// Clips the viewport to a copy of the viewshape polyline. The copy is transformed by the
    /// matrix built from the viewport, the block reference and viewshapeMatrix, appended to the
    /// passed block table record, set as the non-rectangular clip, and its layer is given to the
    /// viewport. If the viewshape id is not a Polyline, the viewport is left unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    #region ClipViewportToViewshape
    private static void ClipViewportToViewshape(Transaction tr, Database database, List<SheetGeneratorSitePolyline> sheetGeneratorSitePolylines,
      Viewport autocadViewport, BlockReference blockReference, SheetGeneratorSitePolyline viewshapePolyline, 
      BlockTableRecord modelspaceBTR, Matrix3d viewshapeMatrix)
    {


      // Handle cropping/NonRectClip polyline

      using (Polyline viewshapeAutocadPolyline = tr.GetObject(viewshapePolyline.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO, OpenMode.ForRead) as Polyline)
      {
        if (viewshapeAutocadPolyline != null)
        {
          // Cloning leaves the original viewshape untouched; only the transformed copy becomes the
          // clip boundary.
          using (Polyline newViewshapeAutocadPolyline = viewshapeAutocadPolyline.Clone() as Polyline)
          {
            newViewshapeAutocadPolyline.TransformBy(DNMHJGGNKPOJNGACCFDNNBMLEHHFIKKIGNGB(autocadViewport, blockReference, viewshapeMatrix));

            modelspaceBTR.AppendEntity(newViewshapeAutocadPolyline);
            tr.AddNewlyCreatedDBObject(newViewshapeAutocadPolyline, true);
            // The clip entity id must be a database-resident object, so it is assigned only after
            // AppendEntity and AddNewlyCreatedDBObject.
            autocadViewport.NonRectClipEntityId = newViewshapeAutocadPolyline.Id;
            autocadViewport.NonRectClipOn = true;
            autocadViewport.Layer = newViewshapeAutocadPolyline.Layer;
          }
        }
      }
    }
    #endregion

    #region CreateOrUpdateViewport
    /// <summary>
    /// Picks the row-th viewport of the layout, ordered by the top edge of its extents, and updates
    /// it. If there are not enough viewports, a new one is created. The returned id is that of the
    /// updated or new viewport. col is used only when a new viewport is sized without a block
    /// reference.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static ObjectId CreateOrUpdateViewport(Database database, Transaction tr, Layout newlyCreatedLayout, double scale,
        BlockTableRecord modelspaceBlockTableRecord, BlockReference newlyCreatedBlockReference, int row, int col)
    {
      // The viewports are getting repositioned because the older viewports appear to be positioned first and retain their initial position.
      // In our case, the last viewport created should appear first, but when doing the Create Layout, the viewport appear in reverse
      // order which moves the position of the viewports.


      // Start at 1 (to exclude the first viewport which is the layout viewport)
      ObjectIdCollection viewportObjectIds = newlyCreatedLayout.GetViewports();
      List<ObjectId> viewportObjectIdList = new List<ObjectId>();
      // The loop starts at index 1 to skip the layout's own paper-space viewport. For example, a
      // layout with three entries yields two candidates.
      for (int i = 1; i < viewportObjectIds.Count; i++)
      {
        viewportObjectIdList.Add(viewportObjectIds[i]);
      }
      // Sorting is by ascending top Y, so row 0 is the viewport whose extents end lowest on the
      // sheet.
      viewportObjectIdList = viewportObjectIdList.OrderBy(x => GetViewportMaxY(tr, x)).ToList();

      ObjectId viewportId;
      if (row < viewportObjectIdList.Count)
      {
        viewportId = viewportObjectIdList[row];

        using (Viewport viewport = tr.GetObject(viewportId, OpenMode.ForWrite) as Viewport)
        {
          // The viewport is unlocked before its view and clip are changed.
          viewport.Locked = false;

          // Make sure we remove existing nonrectclip when we update this viewport
          viewport.NonRectClipOn = false;
          ObjectId currentViewportNonRectClipPolylineId = viewport.NonRectClipEntityId;
          // The clip is turned off and detached before the old boundary entity is erased, so the
          // viewport never refers to an erased clip.
          viewport.NonRectClipEntityId = ObjectId.Null;

          if (!currentViewportNonRectClipPolylineId.Equals(ObjectId.Null))
          {
            SheetGenerator.EDBCKNENKCOOMBPLIIPLJFENLEAIHOIJAMCI(modelspaceBlockTableRecord.Id, tr, currentViewportNonRectClipPolylineId);
          }


          // Without a block reference, the viewport is resized from its stored geometry, and
          // nothing is resized if that geometry is null. With a block reference, the block's
          // geometric extents are used.
          if (newlyCreatedBlockReference == null)
          {
            ViewportGeometry viewportGeometry = SheetGenerator.JANJAAONNBNJMBIKGPPNNDOHMDPJKBEGEDLC(viewportId, database, tr);

            if (viewportGeometry != null)
            {
              PJCONDFBGPOBPMJDGHGKHNMLBLIPBEJGGPKE(viewport, viewportGeometry);
            }
          }
          else
          {
            PJCONDFBGPOBPMJDGHGKHNMLBLIPBEJGGPKE(viewport, newlyCreatedBlockReference.GeometricExtents);
          }


          // Each call resolves the annotation scale again, which can add a new scale to the
          // drawing.
          viewport.AnnotationScale = GetAnnotationScale(database, scale);

          viewport.UpdateDisplay();
        }
      }
      else
      {
        // A new viewport is sized from the layout and the row and column when no block reference
        // is given. Otherwise, it is sized from the block's extents.
        using (Viewport newViewport = new Viewport())
        {
          // Update the viewport height and width.
          if (newlyCreatedBlockReference == null)
          {
            PJCONDFBGPOBPMJDGHGKHNMLBLIPBEJGGPKE(newViewport, newlyCreatedLayout, row, col);
          }
          else
          {
            PJCONDFBGPOBPMJDGHGKHNMLBLIPBEJGGPKE(newViewport, newlyCreatedBlockReference.GeometricExtents);
          }

          // The id is read only after the viewport has been appended and registered, since before
          // that it would not yet be database-resident.
          modelspaceBlockTableRecord.AppendEntity(newViewport);
          tr.AddNewlyCreatedDBObject(newViewport, true);

          viewportId = newViewport.Id;

          newViewport.AnnotationScale = GetAnnotationScale(database, scale);
          
          newViewport.UpdateDisplay();
        }
      }


      return viewportId;
    }
    #endregion

    /// <summary>
    /// Finds an annotation scale for a 1:scale ratio in the looked-up context collection, creating
    /// one if none exists. The search tries three things in order: PaperUnits 1 with DrawingUnits
    /// equal to scale, then PaperUnits equal to 1/scale, and finally a new scale. All comparisons
    /// use exact double equality. For example, scale 50 matches 1:50 or 0.02:1, but not a scale
    /// that is stored as 49.9999.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    #region GetAnnotationScale
    private static AnnotationScale GetAnnotationScale(Database database, double scale)
    {
      ObjectContextCollection contextCollection = database.ObjectContextManager.GetContextCollection(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7396));
      AnnotationScale selectedAnnotationScale = null;

      var annotationRatio = (double)1 / (double)scale;

      // Find based on drawing units
      var annotationScales = contextCollection.OfType<AnnotationScale>();
      selectedAnnotationScale = annotationScales.Where(x => x.PaperUnits == (double)1).
        Where(x => x.DrawingUnits == scale).FirstOrDefault();


      if (selectedAnnotationScale == null)
      {
        selectedAnnotationScale = annotationScales.Where(x => x.PaperUnits == annotationRatio).FirstOrDefault();
      }

      if (selectedAnnotationScale == null)
      {
        // A new scale is set to 1 paper unit for every scale drawing units, so it has the same
        // ratio as the first search.
        selectedAnnotationScale = new AnnotationScale();
        string name = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7442), scale);

        selectedAnnotationScale.PaperUnits = (double)1;
        selectedAnnotationScale.DrawingUnits = scale;

        string solvedName = name;
        int i = 0;
        // While the formatted name already exists, a counter is added through a second format
        // string, starting at 1 and increasing until the name is unused.
        while (contextCollection.HasContext(solvedName))
        {
          i++;
          solvedName = string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(7474), name, i);
        }

        selectedAnnotationScale.Name = solvedName;

        // The new scale is added to the collection before it is returned, so a later call finds it
        // in the first search.
        contextCollection.AddContext(selectedAnnotationScale);
      }


      return selectedAnnotationScale;
    }
    #endregion

    /// <summary>
    /// Returns the top Y of the viewport's geometric extents, which CreateOrUpdateViewport uses as
    /// its sort key. The id must refer to a Viewport, because the result of the as-cast is
    /// dereferenced directly.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    #region GetViewportMaxY
    private static double GetViewportMaxY(Transaction tr, ObjectId viewportObjId)
    {
      double geomExtentViewportMaxY = 0;

      using (Viewport viewport = tr.GetObject(viewportObjId, OpenMode.ForRead) as Viewport)
      {
        geomExtentViewportMaxY = viewport.GeometricExtents.MaxPoint.Y;
      }

      return geomExtentViewportMaxY;
    }
    #endregion GetViewportMaxY

  }
}
