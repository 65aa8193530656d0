/*
 * Sets up paper-space viewports and related blocks and names output drawings. A floating viewport
 * is reused or created, sized from a frame block, from stored geometry or from an even vertical
 * split of the layout limits, and given an annotation scale that is found or created for the
 * requested scale. Other helpers aim a viewport's view at a block reference and rotate or move a
 * block relative to a viewport. Block definitions can be copied in from another drawing by wblock
 * cloning. GetDrawingNames works out how many drawings the polylines fill and builds one path per
 * drawing from the stations of its first and last polyline.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.Aec.PropertyData.Services;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

using Transaction = Autodesk.AutoCAD.DatabaseServices.Transaction;




namespace TELBEZO.CIM.SheetGenerator
{
internal partial class Layouts : AddinHelper
{
  /// <summary>
  /// Returns the id of the floating viewport at position index. An existing viewport is reset and
  /// resized when the layout has enough of them; otherwise a new one is appended to paperSpace
  /// inside the given transaction. count is only used when a new viewport is created without a
  /// frame.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private static ObjectId GetOrCreateViewport(
  Database database,
  Transaction transaction,
  Layout layout,
  double scale,
  BlockTableRecord paperSpace,
  BlockReference frame,
  int index,
  int count)
  {
    ag scope;
    scope = new ag();
    scope.transaction =  transaction; 
    ObjectIdCollection viewportIds;
    viewportIds = layout.GetViewports();
    List<ObjectId> floatingIds;
    floatingIds = new List<ObjectId>();
    ObjectId viewportId;
    // Starts at 1 to skip the first entry of GetViewports, which AutoCAD reserves for the layout's
    // own paper-space viewport.
    for (int n = 1; n < viewportIds.Count; n++)
    {
      floatingIds.Add(viewportIds[n]);
    }
    // After this sort, index picks a position in the order given by scope.ea rather than in
    // database order.
    floatingIds = floatingIds.OrderBy(scope.ea).ToList();
    if (index < floatingIds.Count)
    {
      viewportId = floatingIds[index];
      using (Viewport viewport = (scope.transaction.GetObject(viewportId, OpenMode.ForWrite) 
        as Viewport))
      {
        // The viewport is unlocked and its non-rectangular clip is turned off, so it is back to a
        // plain rectangle before it is resized.
        viewport.Locked = false;
        viewport.NonRectClipOn = false;
        ObjectId clipEntityId;
        // The boundary id is read before it is cleared so the old clip entity can still be handed
        // on afterwards. A null id skips that call.
        clipEntityId = viewport.NonRectClipEntityId;
        viewport.NonRectClipEntityId = ObjectId.Null;
        if (!clipEntityId.Equals(ObjectId.Null))
        {
          SheetGenerator.EDBCKNENKCOOMBPLIIPLJFENLEAIHOIJAMCI(
          paperSpace.Id, scope.transaction, clipEntityId);
        }

        if (frame == null)
        {
          // With no frame, the bounds come from geometry looked up for this viewport id. If that
          // lookup returns null, the viewport keeps its current size.
          ViewportGeometry geometry;
          geometry = SheetGenerator.JANJAAONNBNJMBIKGPPNNDOHMDPJKBEGEDLC(
          viewportId, database, scope.transaction);
          if (geometry != null)
          {
            SetViewportBounds(viewport, geometry);
          }
        }
        else
        {
          SetViewportBounds(viewport, frame.GeometricExtents);
        }

        viewport.AnnotationScale = GetOrCreateAnnotationScale(
        database, scale);
        viewport.UpdateDisplay();
      }
    }
    else
    {
      using (Viewport newViewport = new Viewport())
      {
        if (frame == null)
        {
          SetViewportBounds(newViewport, layout, index, count);
        }
        else
        {
          SetViewportBounds(newViewport, frame.GeometricExtents);
        }

        // The new viewport must be appended to paper space before it is registered with the
        // transaction, and its Id is read only after that.
        paperSpace.AppendEntity(newViewport);
        scope.transaction.AddNewlyCreatedDBObject(newViewport, true);
        viewportId = newViewport.Id;
        newViewport.AnnotationScale = GetOrCreateAnnotationScale(database, scale);
        newViewport.UpdateDisplay();
      }
    }

    return viewportId;
  }

  /// <summary>
  /// Returns an annotation scale for a drawing scale, trying two searches over the database's
  /// annotation scale collection before creating one. A new scale has PaperUnits 1 and DrawingUnits
  /// scale, so scale 500 gives one paper unit per 500 drawing units.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private static AnnotationScale GetOrCreateAnnotationScale(
  Database database,
  double scale)
  {
    ah scaleScope;
    scaleScope = new ah();
    ObjectContextCollection scales;
    scales = database.ObjectContextManager.GetContextCollection(
    fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(
    6640));
    AnnotationScale annotationScale;
    annotationScale = null;
    // Holds the reciprocal, e.g. 0.002 for scale 500, and is set before the two searches below
    // run.
    scaleScope.annotationScaleValue = 1 / scale;
    IEnumerable<AnnotationScale> candidates;
    candidates = scales.OfType<AnnotationScale>();
    annotationScale = candidates.Where(aa.df ?? (aa.df = aa.da.dm)).FirstOrDefault(
    scaleScope.eb);
    if (annotationScale == null)
    {
      // Fallback search used only when the first filtered search finds nothing.
      annotationScale = candidates.FirstOrDefault(scaleScope.ec);
    }

    if (annotationScale == null)
    {
      annotationScale = new AnnotationScale();
      string baseName;
      baseName = string.Format(
      fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(
      6686), 
      scale);
      annotationScale.PaperUnits = 1;
      annotationScale.DrawingUnits = scale;
      string name;
      name = baseName; 
      int suffix;
      suffix = 0;
      // Keeps formatting baseName with a rising counter until the name is unused. The first
      // collision uses suffix 1, the next 2, and so on.
      while (scales.HasContext(name))
      {
        suffix++;
        name = string.Format(
        fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(
        6718), 
        baseName, 
        suffix);
      }

      annotationScale.Name = name;
      scales.AddContext(annotationScale);
    }

    return annotationScale;
  }

  /// <summary>
  /// Opens the viewport for read and returns the highest Y of its geometric extents.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private static double GetViewportTop(Transaction transaction,
  ObjectId viewportId)
  {
    double top;
    top = 0;
    using (Viewport viewport = transaction.GetObject(viewportId, OpenMode.ForRead) as Viewport)
    {
      top = viewport.GeometricExtents.MaxPoint.Y;
    }

    return top;
  }

  /// <summary>
  /// Rotates the block about its insertion point by the viewport twist minus the block's current
  /// angle about Z, so a block at 0.2 rad in a viewport twisted 0.5 rad turns by 0.3 rad. With
  /// placeAbove it is then moved so its lower-left corner lands 1.1 × size.Y below and 0.1 × size.X
  /// right of the viewport's min point raised by its height. For example, size (10, 4) and that
  /// point at (0, 100) put the corner at (1, 95.6).
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private static void AlignBlockToViewport(BlockReference block,
  Viewport viewport,
  bool 
  placeAbove)
  {
    double angle;
    Matrix3d rotation;
    angle = Vector3d.XAxis.GetAngleTo(
    Vector3d.XAxis.TransformBy(block.BlockTransform), 
    Vector3d.ZAxis);
    rotation = Matrix3d.Rotation(viewport.TwistAngle - angle, Vector3d.ZAxis, 
    block.Position);
    block.TransformBy(rotation);
    if (placeAbove)
    {
      Point2d size;
      size = SheetGenerator.KCFEHELJEKIMOEAFNOEEBGEEEEEFHKICKNLP(block);
      Point3d from;
      Point3d to;
      from = block.GeometricExtents.MinPoint.Add(
      Vector3d.YAxis.MultiplyBy(
      size.Y * 1.1)).Subtract(
      Vector3d.XAxis.MultiplyBy(size.X * 0.1));
      to = viewport.GeometricExtents.MinPoint.Add(
      Vector3d.YAxis.MultiplyBy(viewport.Height));
      block.TransformBy(Matrix3d.Displacement(from.GetVectorTo(to)));
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private static void ImportBlockFromTemplate(string blockName, Database 
  database)
  {
    string templatePath = SheetGenerator.KEOMNJANCDAMEGLKIJAJBKCGPLEPKPAGNDIM();
    ImportBlock(blockName, database, templatePath);
  }

  /// <summary>
  /// Does nothing when the file is missing or when reading or importing throws. The side database
  /// is created without default objects and is disposed after use.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private static void ImportBlock(string blockName, Database 
  database,
  string path)
  {
    if (File.Exists(path))
    {
      using (Database source = new Database(false, true))
      {
        try
        {
          // OpenForReadAndAllShare lets the file be read even while others have it open.
          source.ReadDwgFile(path, FileOpenMode.OpenForReadAndAllShare, false, string.Empty);
          ImportBlock(SheetGenerator.ENCPGIHGAAEKOPBJEOBBOCPDOCADBGDNNNDE(source, blockName), database, source);
          return;
        }
        catch
        {
        }
      }
    }
  }

  /// <summary>
  /// Copies the block record identified by definition.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO into the
  /// target block table. A null definition is a no-op, and any exception is swallowed.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private static void ImportBlock(
  AutoCADBlockDefinition definition,
  Database target,
  Database source)
  {
    try
    {
      if (definition != null)
      {
        using (Transaction tr = source.TransactionManager.StartTransaction())
        {
          IdMapping mapping;
          mapping = new IdMapping();
          ObjectIdCollection ids;
          ids = new ObjectIdCollection { definition.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO };
          // DuplicateRecordCloning.Ignore leaves an existing block of the same name in the target
          // unchanged.
          source.WblockCloneObjects(ids, target.BlockTableId, mapping, 
          DuplicateRecordCloning.Ignore, false);
          tr.Commit();
        }
      }
    }
    catch
    {
    }
  }

  /// <summary>
  /// Stacks count viewports top to bottom inside the layout limits, keeping a gap of 1 at the edges
  /// and 0.5 between bands. For limits 420 × 297 and count 2, each band is 419 wide and (296 − 0.5)
  /// / 2 = 147.75 high. Index 1 then has its top at 297 − 0.5 − (147.75 + 0.5) = 148.25 and its
  /// centre Y at 74.375.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private static void SetViewportBounds(Viewport viewport,
  Layout layout,
  int index,
  int 
  count)
  {
    Point2d min;
    Point2d max;
    Point2d center;
    min = layout.Limits.MinPoint;
    max = layout.Limits.MaxPoint;
    center = min.Add(max.GetAsVector()).DivideBy(2);
    double gap;
    gap = 1;
    viewport.Width = max.X - min.X - gap;
    double availableHeight;
    availableHeight = max.Y - min.Y - gap;
    viewport.Height = (availableHeight - ((count - 1) * gap / 2)) / count;
    double top;
    top = max.Y - (gap / 2) - (index * (viewport.Height + (gap / 2)));
    viewport.CenterPoint = new Point3d(center.X, top - viewport.Height / 2, 0);
  }

  /// <summary>
  /// Uses the extents' width, height and midpoint, and takes the centre Z from the extents.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private static void SetViewportBounds(Viewport viewport,
  Extents3d 
  extents)
  {
    viewport.Width = extents.MaxPoint.X - extents.MinPoint.X;
    viewport.Height = extents.MaxPoint.Y - extents.MinPoint.Y;
    viewport.CenterPoint = extents.MinPoint.Add(extents.MaxPoint.GetAsVector()).DivideBy(
    2);
  }

  /// <summary>
  /// Same sizing from ViewportGeometry, with the centre placed at Z = 0.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private static void SetViewportBounds(Viewport viewport,
  ViewportGeometry 
  geometry)
  {
    viewport.CenterPoint = new Point3d((geometry.MinX + geometry.MaxX) / 2, (geometry.MinY + geometry.MaxY) / 2, 0);
    viewport.Width = geometry.MaxX - geometry.MinX;
    viewport.Height = geometry.MaxY - geometry.MinY;
  }

  /// <summary>
  /// Builds a matrix that first moves the block's extents centre onto the viewport centre. It then
  /// rotates by the block's angle from GetRotationAngle, as the inverse of a rotation by its
  /// negative, about that centre. Finally it scales about the centre by CustomScale times the scale
  /// of transform. Each PreMultiplyBy applies its matrix after the ones already in result.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private static Matrix3d GetBlockToViewportTransform(Viewport viewport,
  BlockReference 
  block,
  Matrix3d transform)
  {
    Point3d center;
    center = block.GeometricExtents.MinPoint.Add(
    block.GeometricExtents.MaxPoint.GetAsVector()).DivideBy(2);
    Matrix3d result;
    result = Matrix3d.Displacement(center.GetVectorTo(viewport.CenterPoint))
    .PreMultiplyBy(
    Matrix3d.Rotation(-GetRotationAngle(
    block.BlockTransform), Vector3d.ZAxis, viewport.CenterPoint).Inverse());
    return result.PreMultiplyBy(Matrix3d.Scaling(viewport.CustomScale * 
    transform.GetScale() * 1, viewport.CenterPoint));
  }

  /// <summary>
  /// Views straight down Z and twists by the angle of the block transform combined with transform.
  /// The view height is set so the block fits, and the view target is the block's extents centre
  /// mapped through transform.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private static void SetViewportView(Viewport viewport,
  BlockReference 
  block,
  Matrix3d transform)
  {
    viewport.ViewDirection = Vector3d.ZAxis;
    Matrix3d blockTransform;
    blockTransform = block.BlockTransform.PreMultiplyBy(transform);
    viewport.TwistAngle = GetRotationAngle(blockTransform);
    // The clone is moved back through the inverse block transform, so its size is measured
    // unrotated and unscaled. The original block is not touched.
    using (BlockReference copy = block.Clone() as BlockReference)
    {
      copy.TransformBy(block.BlockTransform.Inverse());
      double blockScale;
      blockScale = blockTransform.GetScale();
      Point2d size;
      size = SheetGenerator.KCFEHELJEKIMOEAFNOEEBGEEEEEFHKICKNLP(copy);
      double viewportRatio;
      viewportRatio = viewport.Height / viewport.Width;
      double blockRatio;
      blockRatio = size.Y / size.X;
      // If the block is relatively taller than the viewport, its height sets the view height.
      // Otherwise the width governs. For a 100 × 50 viewport (ratio 0.5) and a 40 × 10 block
      // (ratio 0.25), the view height is 0.5 / 0.25 × 10 = 20, which shows a width of 40.
      if (blockRatio > viewportRatio)
      {
        viewport.ViewHeight = size.Y;
      }
      else
      {
        viewport.ViewHeight = viewportRatio / blockRatio * size.Y;
      }

      // Puts back the scale that was removed before measuring.
      viewport.ViewHeight *= blockScale * 1;
    }

    Point3d center, target;
    center = block.GeometricExtents.MinPoint.Add(
    block.GeometricExtents.MaxPoint.GetAsVector()).DivideBy(2);
    target = center.TransformBy(transform);
    viewport.ViewTarget = target;
    CenterViewTarget(viewport, target);
  }

  /// <summary>
  /// Gives the unsigned angle, from 0 to π, between world X and the matrix's X axis, negated when
  /// the transformed axis points upward. A 30° counterclockwise rotation therefore returns −30°.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private static double GetRotationAngle(Matrix3d matrix)
  {
    Vector3d xAxis = Vector3d.XAxis.TransformBy(matrix);
    if (!(xAxis.Y > 0))
    {
      return xAxis.GetAngleTo(Vector3d.XAxis);
    }

    return -xAxis.GetAngleTo(Vector3d.XAxis);
  }

  /// <summary>
  /// Runs a fixed three passes with no convergence check. Each pass reads the viewport's current
  /// extents and the product of its two transform methods afresh, then maps the target into that
  /// frame. There the point moves to 2 × target − centre, so local (5, 0) with centre (3, 0)
  /// becomes (7, 0), before it is mapped back.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private static void CenterViewTarget(Viewport viewport,
  Point3d target)
  {
    for (int pass = 0; pass < 3; pass++)
    {
      Point3d center;
      center = viewport.GeometricExtents.MinPoint.Add(
      viewport.GeometricExtents.MaxPoint.GetAsVector()).DivideBy(2);
      Matrix3d viewTransform;
      viewTransform = viewport.JCCKOEKGLPHDGEFOODEHABKPAOAHOIEPOPCP() * 
      viewport.GMONNJDBAKPFDPFBAFNKMGJFOLDIOJOCEFFJ();
      Point3d localTarget;
      Point3d shifted;
      localTarget = target.TransformBy(viewTransform.Inverse());
      shifted = localTarget.TransformBy(
      Matrix3d.Displacement(center.GetVectorTo(localTarget)));
      viewport.ViewTarget = shifted.TransformBy(viewTransform);
    }
  }

  /// <summary>
  /// Returns one output path per drawing, or null after reporting an exception. For 23 polylines, 4
  /// viewports per layout and 2 layouts per drawing, ceil(23/4) = 6 layouts give ceil(6/2) = 3
  /// drawings of 8 polylines each. An empty list yields zero drawings.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private List<string> GetDrawingNames(
  List<SheetGeneratorPolyline> polylines,
  CreateLayoutsSettings 
  settings)
  {
    int viewportsPerLayout;
    viewportsPerLayout = settings.MDFAOFEAFACCJMMPGFOAFPGGNNPEJFFFOPNJ();
    int drawingCount;
    drawingCount = DivideRoundUp(
    DivideRoundUp(
    polylines.Count, viewportsPerLayout), 
    settings.NumberOfLayoutsPerDrawing);
    int polylinesPerDrawing;
    polylinesPerDrawing = viewportsPerLayout * settings.NumberOfLayoutsPerDrawing;
    string documentName;
    documentName = Path.GetFileNameWithoutExtension(this.HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Name);
    string fileSuffix;
    fileSuffix = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(
    6736);
    List<string> names;
    names = new List<string>();
    try
    {
      string folder;
      folder = this.GPMKIOIGICGMOMNFMMDEEJIEAMBPNDAHAAIH(this.HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.SheetSetFile);
      Civil3DAlignment alignment;
      alignment = SheetGenerator.OIAKFBGKLJIAHACMDGDPELLHCOMGEPPHPDJP(
      this.HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Database, 
      settings.AlignmentName);
      for (int drawing = 0; drawing < drawingCount; drawing++)
      {
        ClosedRange range;
        // The start station comes from the first polyline of this drawing, with its range start
        // clamped at 0. When the range check fails, a fixed string is used instead.
        range = polylines[
        drawing * polylinesPerDrawing].DBDNOJNHIPBANNKJDPKGIGFPMHEOHHNKJPCN();
        string startStation;
        startStation = range.KJDEBFGLPCGPMENJIEBIHEJKOJJBNCEGBDPO() ? alignment.BFGIIDLKDAPKPFJKDOOBCBPFIPOJAGKCFPEI(Math.Max(
        range.KMHIPLADEFBBEPCIPFLGCEJKBOMELAMBMDKI, 0.0), true) : 
        fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(
        0);
        // Index of this drawing's last polyline, capped at the final element for a partial last
        // drawing. With 23 polylines, drawing 2 uses min(22, 23) = 22.
        range = polylines[Math.Min(polylines.Count - 1, (drawing + 1) * polylinesPerDrawing - 1)].DBDNOJNHIPBANNKJDPKGIGFPMHEOHHNKJPCN();
        string endStation;
        // The end station is clamped to alignment.EDIMFAICMKDPLNAEBDMBMKIGOJHDJABOFFEI.
        endStation = range.JDJADMDJHHDDDOMDKHKOFLGJNIEMBFHKBGCJ() ? alignment.BFGIIDLKDAPKPFJKDOOBCBPFIPOJAGKCFPEI(Math.Min(
        range.MHCJDKFGGLKIFGPNBAKDEKDECBKBKJLJNFIE, alignment.EDIMFAICMKDPLNAEBDMBMKIGOJHDJABOFFEI), true) : fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(
        0);
        string drawingName;
        drawingName = AAEDLAEAELPEMJMNABJNELCJOJOPDEEAJOCD(
        settings.DrawingNameTemplate, 
        alignment.LMIIKKOANLFPBBDIPOLOKNLNBJNFAHHMLGCH(), settings.LayoutName, documentName, 
        startStation, endStation, (drawing + 1).ToString());
        string path;
        // The names gathered so far are passed in along with the folder, template result and
        // suffix.
        path = SheetGenerator.MODEGNHKAHDFGJOOBHNGCGGEMDGIHONHFKIJ(folder, names, 
        drawingName, fileSuffix);
        names.Add(path);
      }
    }
    catch (Exception ex)
    {
      Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, 
      fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(
      6746));
      return null;
    }

    return names;
  }

  /// <summary>
  /// Integer division rounded up for non-negative values: (23, 4) gives 5 + 1 = 6, and (0, 4) gives
  /// 0.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  private static int DivideRoundUp(int value, int divisor)
  {
    if (value % divisor != 0)
    {
      return value / divisor + 1;
    }

    return value / divisor;
  }
}
}
