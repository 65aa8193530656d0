/*
 * Builds the content of one generated sheet layout. ProcessLayout finds the layout by name, makes
 * it current and renames it if needed. For each viewshape it finds the matching print area block,
 * places a viewport, links and frames the viewport to that viewshape, and then adds the matchline,
 * adjacent-sheet and north-arrow content. GetBlockReferencesByName supplies the print area
 * placeholders already drawn on the layout, in bottom-to-top order. PlaceNorthArrow and
 * GetDistanceToViewportCenter reuse the north arrow nearest each plan viewport, or insert a new
 * one. Everything is done through the caller's open transaction, so it all commits or aborts
 * together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.Products.Data;

namespace TELBEZO.CIM.SheetGenerator
{
    internal partial class Layouts : AddinHelper
    {
        /// <summary>
        /// Fills one layout with a viewport per entry in viewshapes. Entries are matched by
        /// position to the layout's print areas, and the viewport count passed to the viewport
        /// builder is the full list count, null entries included.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessLayout(Transaction transaction, DocumentData documentData, LayoutReference layoutReference, List<SheetGeneratorPolyline> viewshapes, string layoutLabel, ProcessResult processResult)
        {
            Database db = documentData.HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Database;
            // The layout is looked up under the name held in CNPPMPADGDHJMGOMPMLNEJFFDIAEFICBMMNH.
            // That is the name it has before any rename below.
            ObjectId layoutPlanToEdit = EFCEGJCEELCGFOJNFHOMBOHDMFCJEFLMEEGP(db, layoutReference.CNPPMPADGDHJMGOMPMLNEJFFDIAEFICBMMNH);
            using (Layout layout = transaction.GetObject(layoutPlanToEdit, OpenMode.ForWrite) as Layout)
            {
                SheetGenerator.HEHFALLNJOKMMBLMPGMGFLODPJCHBLOPHIBM(transaction, SheetGeneratorEntityType.Layout, layout.Id, documentData.BMJEHGBFIOMDEFHNMOMLLNEBBHPDFGPNMIIM.CGJOIOMNJPGCFHDKOPECLDDDJLBCOLECGMMO.Value, SheetGeneratorEntityData.DOLDLBELKGKMENKIKEAKGIKEGJMDNLACFOPE, SheetGeneratorEntityData.DOLDLBELKGKMENKIKEAKGIKEGJMDNLACFOPE);
                // LayoutManager works on the current layout, so the target layout is made current
                // first unless its tab is already selected.
                if (!layout.TabSelected)
                {
                    LayoutManager.Current.CurrentLayout = layoutReference.CNPPMPADGDHJMGOMPMLNEJFFDIAEFICBMMNH;
                }
                // Renames only when the name from OMGCIKIDOBDMNNMHDKMMNKBOONAFJHLOIMFG differs by
                // ordinal comparison from the name the layout was found under. This avoids a
                // rename to the same name.
                if (!string.Equals(layoutReference.OMGCIKIDOBDMNNMHDKMMNKBOONAFJHLOIMFG(), layoutReference.CNPPMPADGDHJMGOMPMLNEJFFDIAEFICBMMNH))
                {
                    LayoutManager.Current.RenameLayout(layoutReference.CNPPMPADGDHJMGOMPMLNEJFFDIAEFICBMMNH, layoutReference.OMGCIKIDOBDMNNMHDKMMNKBOONAFJHLOIMFG());
                }
                double viewportScale;
                // The configured viewport scale is converted into a number through the out
                // parameter and used for every viewport built below.
                SheetGenerator.JBPKGFHEJKBPHJPKONOMGBCLKPGNKFDHDLHE(this.HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.ViewportScale, out viewportScale);
                List<SheetGeneratorPolyline> layoutViewshapes = SheetGenerator.BOOEHEIODHHIGOJOGHMMFJJGBNIMGCHCLFKE(db, SheetGeneratorEntityType.LayoutViewshape, ObjectHostStatus.Direct);
                AutoCADBlockDefinition northArrowBlockDefinition = SheetGenerator.ENCPGIHGAAEKOPBJEOBBOCPDOCADBGDNNNDE(documentData.KCIBADNCEDNAILEGFKAHNHDEPFABELHEPDNC, this.BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC.NorthArrowBlockName);
                AutoCADBlockDefinition matchlineBlockDefinition = SheetGenerator.ENCPGIHGAAEKOPBJEOBBOCPDOCADBGDNNNDE(documentData.KCIBADNCEDNAILEGFKAHNHDEPFABELHEPDNC, this.HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.MatchlineBlockName);
                // The layout's block table record is opened for writing because viewports,
                // polylines and north arrows are appended to it in the loop.
                using (BlockTableRecord blockTableRecord = transaction.GetObject(layout.BlockTableRecordId, OpenMode.ForWrite) as BlockTableRecord)
                {
                    // If no north arrow block definition is found, this filter yields an empty
                    // list. The north arrow step further down then does nothing.
                    List<SheetGeneratorBlockReference> northArrowBlocks = (from p in SheetGenerator.ACMCHLCDDKGHLOKAHLCKLHODGIIMODMHCLBA(db, SheetGeneratorEntityType.NorthArrowBlock, ObjectHostStatus.Direct)
                                                                where northArrowBlockDefinition != null && string.Equals(p.HKBPGAHFBBCDDJBOEMBLDJLNJGJJPLFNFJJO, northArrowBlockDefinition.NameOfBlock, StringComparison.OrdinalIgnoreCase)
                                                                select p).ToList<SheetGeneratorBlockReference>();
                    // Matchline blocks are kept only when their block name matches the matchline
                    // definition ignoring case. Plan and profile matchlines are collected
                    // separately so both sets can be passed on together.
                    List<SheetGeneratorBlockReference> planMatchlineBlocks = (from p in SheetGenerator.ACMCHLCDDKGHLOKAHLCKLHODGIIMODMHCLBA(db, SheetGeneratorEntityType.LayoutPlanMatchlineBlock, ObjectHostStatus.Direct)
                                                                where string.Equals(p.HKBPGAHFBBCDDJBOEMBLDJLNJGJJPLFNFJJO, matchlineBlockDefinition.NameOfBlock, StringComparison.OrdinalIgnoreCase)
                                                                select p).ToList<SheetGeneratorBlockReference>();
                    List<SheetGeneratorBlockReference> profileMatchlineBlocks = (from p in SheetGenerator.ACMCHLCDDKGHLOKAHLCKLHODGIIMODMHCLBA(db, SheetGeneratorEntityType.LayoutProfileMatchlineBlock, ObjectHostStatus.Direct)
                                                                where string.Equals(p.HKBPGAHFBBCDDJBOEMBLDJLNJGJJPLFNFJJO, matchlineBlockDefinition.NameOfBlock, StringComparison.OrdinalIgnoreCase)
                                                                select p).ToList<SheetGeneratorBlockReference>();
                    // The index counts every viewshape entry, null ones included, so it always
                    // equals the entry's position in viewshapes. That position selects the print
                    // area and the adjacent-sheet roles.
                    int index = 0;
                    // Holds the most recent plan viewshape already placed, so the matchline step
                    // can relate the current viewshape to the previous plan.
                    SheetGeneratorPolyline previousPlanViewshape = null;
                    foreach (SheetGeneratorPolyline viewshapePolyline in viewshapes)
                    {
                        bool processed = false;
                        if (viewshapePolyline != null)
                        {
                            bool isPlan = viewshapePolyline.EPCKPBHFGHCKNAKBOMGHKGFKBIBHPMFFJJLO() == SheetGeneratorEntityType.PlanViewshape;
                            // Searches the plan or the profile print area blocks, depending on the
                            // viewshape type. It takes the first block that has a child whose id
                            // equals the viewshape's id. If there is no such block, the viewshape
                            // is skipped and counts as not processed.
                            SheetGeneratorBlockReference printAreaBlock = (from p in isPlan ? documentData.AEDMEEDLBMGFDONFFOGNBJIDGOLEFKBIADKA : documentData.PIAKLCIFNAEOCCCGFOLDINAAOLOGNABDGELP
                                                                                         where (from PIGHADAJHJGAAFOJNMNAMJJPLDLDPBINKMI q in p.NCDGNFADICFOINCNEGHPPHENEAPBICFEOENA
                                                                                                where q.PEKPKPBKDCMHLNJPHPNNEFDPNMIMBJGLBJFA.OKBIIKHMHKDBGABJFCMCGLIEIJGNEMHFOBMGD == viewshapePolyline.PBLLINBPCBDPHDGEHPKPEMOKHHJBBHIECLBP()
                                                                                                select q).FirstOrDefault<PIGHADAJHJGAAFOJNMNAMJJPLDLDPBINKMI>() != null
                                                                                         select p).FirstOrDefault<SheetGeneratorBlockReference>();
                            if (printAreaBlock != null)
                            {
                                using (BlockReference printAreaBlockReference = transaction.GetObject(printAreaBlock.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO, OpenMode.ForRead) as BlockReference)
                                {
                                    // The layout-side print area placeholder name depends on
                                    // whether the viewshape is a plan or a profile.
                                    string nameOfBlock = SheetGenerator.LOGGPIEALHJEIOBDIKGEIBLJCNEFFACFHIFA((viewshapePolyline.EPCKPBHFGHCKNAKBOMGHKGFKBIBHPMFFJJLO() == SheetGeneratorEntityType.PlanViewshape) ? this.HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.PlanPrintAreaBlockName : this.HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.ProfilePrintAreaBlockName);
                                    List<ObjectId> layoutPrintAreas = Layouts.GetBlockReferencesByName(transaction, blockTableRecord, nameOfBlock);
                                    // In the plan-and-plan and profile-and-profile modes, each
                                    // viewshape takes the print area at its own position, in
                                    // bottom-to-top order. Otherwise every viewshape uses the
                                    // first one.
                                    int printAreaIndex = this.BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC.PlanAndPlan || this.BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC.ProfileAndProfile ? index : 0;
                                    ObjectId viewportId;
                                    // If the layout has fewer placeholders than the index needs,
                                    // for example index 1 with only one placeholder, the viewport
                                    // is built without a print area reference.
                                    if (printAreaIndex >= layoutPrintAreas.Count)
                                    {
                                        viewportId = DMLPJMGDMKHKAKCLMIMHLAJPGGMJFFEMLJJO(db, transaction, layout, viewportScale, blockTableRecord, null, index, viewshapes.Count);
                                    }
                                    else
                                    {
                                        using (BlockReference layoutPrintArea = transaction.GetObject(layoutPrintAreas[printAreaIndex], OpenMode.ForRead) as BlockReference)
                                        {
                                            viewportId = DMLPJMGDMKHKAKCLMIMHLAJPGGMJFFEMLJJO(db, transaction, layout, viewportScale, blockTableRecord, layoutPrintArea, index, viewshapes.Count);
                                        }
                                    }
                                    using (Viewport viewport = transaction.GetObject(viewportId, OpenMode.ForWrite) as Viewport)
                                    {
                                        // Links the new viewport to the viewshape so it can be
                                        // found again by entity type and id.
                                        SheetGenerator.HEHFALLNJOKMMBLMPGMGFLODPJCHBLOPHIBM(transaction, SheetGeneratorEntityType.Viewport, viewport.Id, viewshapePolyline.GANLGDDAMECIOMHLOANNKHJEDNNKEAJGDPDO(), viewshapePolyline.KPCLLJNCICJEIAPCCDNGIOKBJPFJKMBBIEFN(), viewshapePolyline.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO);
                                        // Passes the viewport's paper extents, computed as center
                                        // plus or minus half the width and height, together with
                                        // two values from the viewshape. For example, center
                                        // (200,150) with width 100 and height 60 gives X 150..250
                                        // and Y 120..180.
                                        SheetGenerator.INMHFNNODNCBBCKDBBJBHFLEKAAHGFKFJFIP(transaction, viewportId, viewport.CenterPoint.X - viewport.Width / 2.0, viewport.CenterPoint.X + viewport.Width / 2.0, viewport.CenterPoint.Y - viewport.Height / 2.0, viewport.CenterPoint.Y + viewport.Height / 2.0, viewshapePolyline.GLEEKAGCINDAGNMNNPOPJPKGNODJGHNPDCML().EPPEIJOKMANIMDPMLJFILMCFJFLEMIMNGHPE, viewshapePolyline.AHCFCAEJIIEKEFONPHIKIBLBNLFLAJIIGOEK().EPPEIJOKMANIMDPMLJFILMCFJFLEMIMNGHPE);
                                        GGDBLHBHADDGFALCKBMGNNNILILENMIPECCI(viewport, printAreaBlockReference, printAreaBlock.ELAOOOBOPCDHBGMMENBIALBLIOCDBPNNNAIC.PEKPKPBKDCMHLNJPHPNNEFDPNMIMBJGLBJFA);
                                        HBLKKKDMOLGLPPMMJGHDDFILEFOFMHNOHBNB(transaction, db, layoutViewshapes, viewport, printAreaBlockReference, viewshapePolyline, isPlan, blockTableRecord, printAreaBlock.ELAOOOBOPCDHBGMMENBIALBLIOCDBPNNNAIC.PEKPKPBKDCMHLNJPHPNNEFDPNMIMBJGLBJFA);
                                        // The viewport is switched on and refreshed only after its
                                        // view has been set, so the display reflects the final
                                        // framing.
                                        viewport.On = true;
                                        viewport.UpdateDisplay();
                                        AdjacentSheetInfo previousSheet = layoutReference.FJNHOGAEAKMNMHEPFMNMKNDMLMDAEOIJJOAI;
                                        AdjacentSheetInfo nextSheet = layoutReference.AEKILNGICGALHFGLBAKKIPHOEAAIBMJDNKJP;
                                        // By default the previous and next sheets come from the
                                        // layout reference. When two viewshapes share one sheet,
                                        // the other half of the sheet takes one of these roles
                                        // instead.
                                        if (this.BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC.PlanAndPlan || this.BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC.ProfileAndProfile)
                                        {
                                            // The first viewshape treats the second one on the
                                            // same sheet as its next sheet, but only if that
                                            // second entry exists. In these modes viewshapes is
                                            // read at index 1, so the list holds at least two
                                            // entries.
                                            if (index == 0)
                                            {
                                                if (viewshapes[1] != null)
                                                {
                                                    nextSheet = layoutReference.HAPGLFDFOAJHFMHCOADJFFLEBFEFDHONHMHN;
                                                }
                                            }
                                            else
                                            {
                                                // Any later viewshape treats the first one on the
                                                // sheet as its previous sheet.
                                                previousSheet = layoutReference.HAPGLFDFOAJHFMHCOADJFFLEBFEFDHONHMHN;
                                            }
                                        }
                                        // Adds the matchline and adjacent-sheet content.
                                        // previousPlanViewshape still refers to the earlier plan
                                        // here, because it is updated only after this call. The
                                        // related record is the first one in
                                        // HHINIAAEDDIFBBOOLHEAJLDMGAEMLKCANBEK that
                                        // DKPGCLAPKFOBHKFDOMIAFFLKIBNKJHAACIK accepts for this
                                        // viewshape, or null.
                                        FOBIBOJHGDOHAEMHDGAJFPEFKGMCCIFIOFCB(transaction, db, documentData.BMJEHGBFIOMDEFHNMOMLLNEBBHPDFGPNMIIM, (from r in documentData.HHINIAAEDDIFBBOOLHEAJLDMGAEMLKCANBEK
                                                                                                                                  where r.DKPGCLAPKFOBHKFDOMIAFFLKIBNKJHAACIK(viewshapePolyline)
                                                                                                                                  select r).FirstOrDefault<SheetGeneratorBaseDBObject>(), documentData.PMCEJCJOOCFGAEAANLEDIJECPKMIGMIGBBOD, documentData.LIKGDMJJNANMFHKDDKGCEKKDKHANGKCCKKJL, matchlineBlockDefinition, planMatchlineBlocks, profileMatchlineBlocks, printAreaBlockReference, viewshapePolyline, previousPlanViewshape, blockTableRecord, viewport, previousSheet, nextSheet, layoutLabel);
                                        // Only plan viewshapes take part in the previous-plan
                                        // chain and get a north arrow. Profiles get neither.
                                        if (isPlan)
                                        {
                                            previousPlanViewshape = viewshapePolyline;
                                            Layouts.PlaceNorthArrow(transaction, db, northArrowBlocks, viewshapePolyline, northArrowBlockDefinition, blockTableRecord, viewport);
                                        }
                                        // The viewport is locked last, after all view changes, so
                                        // later panning inside it cannot shift the framing.
                                        viewport.Locked = true;
                                    }
                                }
                                processed = true;
                                processResult.IIHAOGHEJEKHCANEHLEFLJBPFHDDIEAFJBMB(MessageType.Information, string.Format(Messages.layoutViewshapeForIdDoesNotHavePlanPrintAreas, viewshapePolyline.PBLLINBPCBDPHDGEHPKPEMOKHHJBBHIECLBP()), 2);
                            }
                        }
                        // Logged once for each skipped entry: a null viewshape or one with no
                        // matching print area block.
                        if (!processed)
                        {
                            processResult.IIHAOGHEJEKHCANEHLEFLJBPFHDDIEAFJBMB(MessageType.Information, Messages.noLayouts, 2);
                        }
                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// Finds every block reference in the record whose name equals blockName by case-sensitive
        /// ordinal comparison. It returns their ids ordered by the top Y of their extents, lowest
        /// first. For example, tops at 300 and 150 give the 150 block at index 0. An empty list is
        /// returned when none match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<ObjectId> GetBlockReferencesByName(Transaction transaction, BlockTableRecord blockTableRecord, string blockName)
        {
            Dictionary<ObjectId, double> dictionary = new Dictionary<ObjectId, double>();
            foreach (ObjectId objectId in blockTableRecord)
            {
                // The class check on the id avoids opening entities that are not block references.
                if (objectId.ObjectClass.Equals(RXObject.GetClass(typeof(BlockReference))))
                {
                    using (BlockReference blockReference = transaction.GetObject(objectId, OpenMode.ForRead) as BlockReference)
                    {
                        if (!blockReference.BlockTableRecord.IsNull)
                        {
                            using (BlockTableRecord definition = transaction.GetObject(blockReference.BlockTableRecord, OpenMode.ForRead) as BlockTableRecord)
                            {
                                if (string.Equals(blockReference.Name, blockName))
                                {
                                    // Each id occurs at most once in a block table record, so Add
                                    // never meets a duplicate key.
                                    dictionary.Add(objectId, blockReference.GeometricExtents.MaxPoint.Y);
                                }
                                continue;
                            }
                        }
                    }
                }
            }
            // Sorting by the upper extent gives a bottom-to-top order, which the viewport loop
            // relies on when it indexes print areas by position.
            return dictionary.OrderBy((KeyValuePair<ObjectId, double> p) => p.Value).Select(p => p.Key).ToList<ObjectId>();
        }

        /// <summary>
        /// Returns the ids of all Viewport entities in the record, in the record's own order,
        /// without opening any of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<ObjectId> GetViewports(Transaction transaction, BlockTableRecord blockTableRecord)
        {
            List<ObjectId> list = new List<ObjectId>();
            foreach (ObjectId objectId in blockTableRecord)
            {
                if (objectId.ObjectClass.Equals(RXObject.GetClass(typeof(Viewport))))
                {
                    list.Add(objectId);
                }
            }
            return list;
        }

        /// <summary>
        /// Draws a closed rectangle centered on the viewport whose size is the print area block's
        /// extent, converted to paper units. It is then tagged as a layout print area polyline
        /// linked to the viewport.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AddPrintAreaPolyline(Transaction transaction, Database database, Viewport viewport, BlockReference printAreaBlock, SheetGeneratorPolyline viewshapePolyline, Matrix3d transform, BlockTableRecord blockTableRecord)
        {
            // Combines the block's own placement with the caller's transform. The scale of this
            // combined matrix sets the rectangle size.
            Matrix3d matrix3d = printAreaBlock.BlockTransform.PreMultiplyBy(transform);
            using (BlockReference blockReference = printAreaBlock.Clone() as BlockReference)
            {
                // The clone is moved back by the inverse of its block transform, so the measured
                // size is that of the unplaced block. The original stays untouched.
                blockReference.TransformBy(blockReference.BlockTransform.Inverse());
                double scale = matrix3d.GetScale();
                Point2d size = SheetGenerator.KCFEHELJEKIMOEAFNOEEBGEEEEEFHKICKNLP(blockReference);
                // Example: a base size of 20 by 10, a combined scale of 2 and a viewport custom
                // scale of 0.5 give a rectangle of 20 by 10.
                size = size.MultiplyBy(scale * viewport.CustomScale);
                using (Polyline polyline = new Polyline())
                {
                    Point3d point3d = viewport.CenterPoint;
                    point3d = point3d.Subtract(Vector3d.XAxis.MultiplyBy(size.X / 2.0));
                    // The lower-left corner is the viewport center minus half the size on each
                    // axis. A center of (100,50) and size (40,20) give the corner (80,40).
                    Point2d corner = AutoCADObjectExtensions.JIAOOPGIMOFOPNOHOBAAIIFKBFEAHIKCFHNB(point3d.Subtract(Vector3d.YAxis.MultiplyBy(size.Y / 2.0)));
                    // The vertices go lower-left, upper-left, upper-right, lower-right. With the
                    // example above these are (80,40), (80,60), (120,60) and (120,40).
                    polyline.AddVertexAt(0, corner, 0.0, 0.0, 0.0);
                    polyline.AddVertexAt(1, corner.Add(Vector2d.YAxis.MultiplyBy(size.Y)), 0.0, 0.0, 0.0);
                    polyline.AddVertexAt(2, corner.Add(Vector2d.YAxis.MultiplyBy(size.Y)).Add(Vector2d.XAxis.MultiplyBy(size.X)), 0.0, 0.0, 0.0);
                    polyline.AddVertexAt(3, corner.Add(Vector2d.XAxis.MultiplyBy(size.X)), 0.0, 0.0, 0.0);
                    polyline.TransformBy(Matrix3d.Scaling(1.0, viewport.CenterPoint));
                    polyline.Closed = true;
                    // The polyline must be appended to the record and registered with the
                    // transaction before its id is valid for tagging.
                    blockTableRecord.AppendEntity(polyline);
                    transaction.AddNewlyCreatedDBObject(polyline, true);
                    SheetGenerator.HEHFALLNJOKMMBLMPGMGFLODPJCHBLOPHIBM(transaction, SheetGeneratorEntityType.LayoutPrintAreaPolyline, polyline.Id, viewshapePolyline.GANLGDDAMECIOMHLOANNKHJEDNNKEAJGDPDO(), viewshapePolyline.KPCLLJNCICJEIAPCCDNGIOKBJPFJKMBBIEFN(), viewport.Id);
                }
            }
        }

        /// <summary>
        /// Moves the existing north arrow nearest the viewport center for this plan viewport, or
        /// inserts a new one at the viewport's lower-left extent. It then tags the block with the
        /// viewshape and viewport. It does nothing when no north arrow definition is available.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void PlaceNorthArrow(Transaction transaction, Database database, List<SheetGeneratorBlockReference> northArrowBlocks, SheetGeneratorPolyline viewshapePolyline, AutoCADBlockDefinition northArrowBlockDefinition, BlockTableRecord blockTableRecord, Viewport viewport)
        {
            if (northArrowBlockDefinition != null)
            {
                // Each candidate is ranked by its distance to the viewport center.
                // GetDistanceToViewportCenter reads the viewport geometry again for each one. An
                // empty list yields null.
                SheetGeneratorBlockReference nearestNorthArrow = (from p in northArrowBlocks
                                                                             orderby Layouts.GetDistanceToViewportCenter(transaction, viewport, p)
                                                                             select p).FirstOrDefault<SheetGeneratorBlockReference>();
                bool exists = nearestNorthArrow != null;
                // An existing arrow is opened for writing. A new one starts at the min point of
                // the viewport's geometric extents, using the configured definition.
                BlockReference blockReference = exists ? (transaction.GetObject(nearestNorthArrow.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO, OpenMode.ForWrite) as BlockReference) : new BlockReference(viewport.GeometricExtents.MinPoint, northArrowBlockDefinition.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO);
                try
                {
                    // The last argument tells the positioning call whether the block is newly
                    // created.
                    DKHBMPBNILNNMAMMHBBHOPPDBNGOGBCNMIGC(blockReference, viewport, !exists);
                    if (!exists)
                    {
                        // Only a new block must be appended and registered. An existing one is
                        // already in the database.
                        blockTableRecord.AppendEntity(blockReference);
                        transaction.AddNewlyCreatedDBObject(blockReference, true);
                    }
                    SheetGenerator.HEHFALLNJOKMMBLMPGMGFLODPJCHBLOPHIBM(transaction, SheetGeneratorEntityType.NorthArrowBlock, blockReference.Id, viewshapePolyline.GANLGDDAMECIOMHLOANNKHJEDNNKEAJGDPDO(), viewshapePolyline.KPCLLJNCICJEIAPCCDNGIOKBJPFJKMBBIEFN(), viewport.Id);
                    return;
                }
                finally
                {
                    // The block reference is disposed on both paths, whether it was opened or
                    // created. For a new block this happens after it has been added to the
                    // transaction.
                    if (blockReference != null)
                    {
                        blockReference.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the straight-line distance between the midpoint of the viewport's geometry and
        /// the midpoint of the block's two reported points. Example: viewport X 0..100 and Y 0..50
        /// give the center (50,25), block points (60,25) and (80,25) give (70,25), so the distance
        /// is 20.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static double GetDistanceToViewportCenter(Transaction transaction, Viewport viewport, SheetGeneratorBlockReference blockReference)
        {
            ViewportGeometry viewportGeometry = SheetGenerator.JANJAAONNBNJMBIKGPPNNDOHMDPJKBEGEDLC(viewport.Id, viewport.Database, transaction);
            double viewportCenterX = (viewportGeometry.MaxX + viewportGeometry.MinX) / 2.0;
            double viewportCenterY = (viewportGeometry.MaxY + viewportGeometry.MinY) / 2.0;
            double blockCenterX = (blockReference.KKFIIANEJPNAPKMCGADGOGMGKHGDFHDAODCN().X + blockReference.HKKHOECPEIPCPMGIIBBOHEBOHIBOAGIFOGPK().X) / 2.0;
            double blockCenterY = (blockReference.KKFIIANEJPNAPKMCGADGOGMGKHGDFHDAODCN().Y + blockReference.HKKHOECPEIPCPMGIIBBOHEBOHIBOAGIFOGPK().Y) / 2.0;
            Point2d blockCenter = new Point2d(blockCenterX, blockCenterY);
            Point2d viewportCenter = new Point2d(viewportCenterX, viewportCenterY);
            return viewportCenter.GetDistanceTo(blockCenter);
        }
    }
}
