/*
 * Fits paper-space viewports to print-area blocks, builds drawing file names from alignment
 * stations, and reads and refreshes the layouts of an AutoCAD/Civil 3D database.
 * FitViewportToBlock sets a viewport's direction, twist and view height from a block's combined
 * transform, then hands off to CenterViewportOn to move the view target. GetDrawingNames groups
 * viewshapes into drawings by per-layout and per-drawing counts and names each group through
 * ApplyNameTemplate. UpdateLayouts works under a document lock and a single transaction, reporting
 * progress and messages through a ProcessResult. It reads existing layout names from GetLayouts,
 * which gives each layout the station text of at most two of its viewports.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using TELBEZO.CIM.Objects;

namespace TELBEZO.CIM.SheetGenerator
{
    internal partial class Layouts : AddinHelper
    {
        /// <summary>
        /// Sets a viewport's direction, twist and view height from a block's combined transform,
        /// then centres it on the block. View height is taken from the block's size measured at
        /// identity placement and then multiplied by the combined scale. For example, take a 200 x
        /// 100 viewport (aspect 0.5) and a block size of X 40, Y 10 (aspect 0.25). The block is
        /// relatively wider, so ViewHeight = 0.5 / 0.25 * 10 = 20, which spans the full width of
        /// 40.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void FitViewportToBlock(Viewport viewport, BlockReference blockReference, Matrix3d transform)
        {
            // A plan view along Z lets the twist and height below act in the XY plane.
            viewport.ViewDirection = Vector3d.ZAxis;
            Matrix3d blockTransform;
            Point3d center;
            Point3d target;
            // PreMultiplyBy gives transform * BlockTransform, so the block's own placement is
            // applied first and the extra transform after it.
            blockTransform = blockReference.BlockTransform.PreMultiplyBy(transform);
            viewport.TwistAngle = GetTwistAngle(blockTransform);
            // The size is measured on a clone so the block reference in the drawing is not moved;
            // the clone is disposed at the end of the using block.
            using (BlockReference clone = blockReference.Clone() as BlockReference)
            {
                clone.TransformBy(clone.BlockTransform.Inverse());
                double scale = blockTransform.GetScale();
                Point2d size = SheetGenerator.KCFEHELJEKIMOEAFNOEEBGEEEEEFHKICKNLP(clone);
                // Despite its name, this holds the viewport's aspect ratio (height over width).
                double height = viewport.Height / viewport.Width;
                // If the block is relatively taller than the viewport, its height fills the view.
                // Otherwise the height is enlarged so that its width fills the view.
                if (size.Y / size.X > height)
                {
                    viewport.ViewHeight = size.Y;
                }
                else
                {
                    viewport.ViewHeight = height / (size.Y / size.X) * size.Y;
                }
                viewport.ViewHeight = viewport.ViewHeight * scale * 1;
            }
            Extents3d geometricExtents = blockReference.GeometricExtents;
            // The midpoint of the extents, (min + max) / 2, is the point the view is aimed at
            // after the extra transform.
            center = geometricExtents.MinPoint.Add(geometricExtents.MaxPoint.GetAsVector()).DivideBy(2);
            target = center.TransformBy(transform);
            viewport.ViewTarget = target;
            // The target set just above is refined by the centring passes.
            CenterViewportOn(viewport, target);
        }

        /// <summary>
        /// GetAngleTo returns an unsigned angle from 0 to pi, so the sign comes from the Y
        /// component of the transformed X axis. A 90 degree rotation maps X to (0,1,0); Y &gt; 0
        /// gives -pi/2. A -90 degree rotation maps X to (0,-1,0) and gives +pi/2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static double GetTwistAngle(Matrix3d transform)
        {
            Vector3d xAxis = Vector3d.XAxis.TransformBy(transform);
            if (xAxis.Y <= 0)
            {
                return xAxis.GetAngleTo(Vector3d.XAxis);
            }
            return xAxis.GetAngleTo(Vector3d.XAxis) * -1;
        }

        /// <summary>
        /// Runs a fixed three passes with no convergence test, and each pass reads the viewport's
        /// extents again after the previous target change. The target is mapped into the frame of
        /// the product matrix and displaced by the vector from the extents centre to it, giving 2 *
        /// localTarget - center. For example, centre (5,0) and local target (3,0) give (1,0). The
        /// result is mapped back and stored as ViewTarget.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CenterViewportOn(Viewport viewport, Point3d target)
        {
            for (int i = 0; i < 3; i++)
            {
                Extents3d geometricExtents = viewport.GeometricExtents;
                Point3d center = geometricExtents.MinPoint.Add(geometricExtents.MaxPoint.GetAsVector()).DivideBy(2);
                Matrix3d matrix3d = viewport.JCCKOEKGLPHDGEFOODEHABKPAOAHOIEPOPCP() * viewport.GMONNJDBAKPFDPFBAFNKMGJFOLDIOJOCEFFJ();
                Point3d localTarget = target.TransformBy(matrix3d.Inverse());
                Point3d movedTarget = localTarget.TransformBy(Matrix3d.Displacement(center.GetVectorTo(localTarget)));
                viewport.ViewTarget = movedTarget.TransformBy(matrix3d);
            }
        }

        /// <summary>
        /// Returns one file name per drawing, or null after logging if anything throws, so callers
        /// must handle null. For example, 25 viewshapes at 4 per layout and 3 layouts per drawing
        /// give 7 layouts, 3 drawings and 12 viewshapes per drawing. An empty list gives zero
        /// drawings and an empty result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<string> GetDrawingNames(List<SheetGeneratorPolyline> viewshapes, CreateLayoutsSettings settings, bool useCurrentDrawing = false)
        {
            int viewshapesPerLayout = settings.MDFAOFEAFACCJMMPGFOAFPGGNNPEJFFFOPNJ();
            int drawingCount = DivideRoundUp(DivideRoundUp(viewshapes.Count, viewshapesPerLayout), settings.NumberOfLayoutsPerDrawing);
            int viewshapesPerDrawing = viewshapesPerLayout * settings.NumberOfLayoutsPerDrawing;
            string withoutExtension = Path.GetFileNameWithoutExtension(this.HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Name);
            string name = "";
            List<string> fileNames = new List<string>();
            try
            {
                string sheetSetDirectory = string.Empty;
                // The sheet set directory is only looked up when new file names are generated.
                if (!useCurrentDrawing)
                {
                    sheetSetDirectory = this.GPMKIOIGICGMOMNFMMDEEJIEAMBPNDAHAAIH(this.HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.SheetSetFile);
                }
                Civil3DAlignment civil3DAlignment = SheetGenerator.OIAKFBGKLJIAHACMDGDPELLHCOMGEPPHPDJP(this.HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Database, settings.AlignmentName);
                for (int i = 0; i < drawingCount; i++)
                {
                    // Start station text comes from the first viewshape of drawing i. It is
                    // clamped to at least 0, or left empty when the range check fails.
                    ClosedRange closedRange = viewshapes[i * viewshapesPerDrawing].DBDNOJNHIPBANNKJDPKGIGFPMHEOHHNKJPCN();
                    string startStation = (closedRange.KJDEBFGLPCGPMENJIEBIHEJKOJJBNCEGBDPO() ? civil3DAlignment.BFGIIDLKDAPKPFJKDOOBCBPFIPOJAGKCFPEI(Math.Max(closedRange.KMHIPLADEFBBEPCIPFLGCEJKBOMELAMBMDKI, 0), true, null) : "");
                    // The end index is clamped to the last viewshape so that a final, partly
                    // filled drawing still works. In the example above, drawing 2 uses index
                    // min(24, 35) = 24.
                    closedRange = viewshapes[Math.Min(viewshapes.Count - 1, (i + 1) * viewshapesPerDrawing - 1)].DBDNOJNHIPBANNKJDPKGIGFPMHEOHHNKJPCN();
                    string endStation = (closedRange.JDJADMDJHHDDDOMDKHKOFLGJNIEMBFHKBGCJ() ? civil3DAlignment.BFGIIDLKDAPKPFJKDOOBCBPFIPOJAGKCFPEI(Math.Min(closedRange.MHCJDKFGGLKIFGPNBAKDEKDECBKBKJLJNFIE, civil3DAlignment.EDIMFAICMKDPLNAEBDMBMKIGOJHDJABOFFEI), true, null) : "");
                    string drawingName = "";
                    string fileName = this.HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Name;
                    // With the current drawing, every entry is the current document's Name and no
                    // template is applied.
                    if (useCurrentDrawing)
                    {
                        drawingName = withoutExtension;
                    }
                    else
                    {
                        drawingName = ApplyNameTemplate(settings.DrawingNameTemplate, civil3DAlignment.LMIIKKOANLFPBBDIPOLOKNLNBJNFAHHMLGCH(), settings.LayoutName, withoutExtension, startStation, endStation, (i + 1).ToString());
                        // The helper also receives the names collected so far for earlier
                        // drawings.
                        fileName = SheetGenerator.MODEGNHKAHDFGJOOBHNGCGGEMDGIHONHFKIJ(sheetSetDirectory, fileNames, drawingName, name);
                    }
                    fileNames.Add(fileName);
                }
            }
            catch (System.Exception ex)
            {
                Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, "CreateLayouts.GenerateLayoutsByDrawingName", null);
                return null;
            }
            return fileNames;
        }

        /// <summary>
        /// Ceiling division for non-negative values: 7 and 3 give 3, 6 and 3 give 2. A divisor of
        /// zero throws DivideByZeroException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int DivideRoundUp(int dividend, int divisor)
        {
            if (dividend % divisor != 0)
            {
                return dividend / divisor + 1;
            }
            return dividend / divisor;
        }

        /// <summary>
        /// Only valid when Update is set. Progress is 1 at start, 10 + 80 * done / count after each
        /// layout (integer maths: 4 layouts give 30, 50, 70, 90), and 100 on every return path. If
        /// the alignment is not found, no layout is touched and no error is recorded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ProcessResult UpdateLayouts(List<AutoCADLayoutBase> layouts)
        {
            if (!this.Update)
            {
                throw new InvalidOperationException("Update is false but Update() is being invoked.");
            }
            this.HFPGHBMIACKIMIFOJEGDLMMNBBNACPPIHNCN(1);
            ProcessResult processResult = new ProcessResult(true, this.HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Editor);
            UpdateLayoutsSettings updateLayoutsSettings = this.BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC as UpdateLayoutsSettings;
            try
            {
                Civil3DAlignment civil3DAlignment = SheetGenerator.OIAKFBGKLJIAHACMDGDPELLHCOMGEPPHPDJP(this.HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Database, this.BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC.AlignmentName);
                if (civil3DAlignment != null)
                {
                    DocumentData documentData = this.MBHGLDMMODOOGGMHMAJHGKEMFCAMPAOMLNFH(this.HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI, this.HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Name, civil3DAlignment);
                    // Existing layout names are read before the lock and transaction, then passed
                    // to the two steps that follow.
                    List<string> layoutNames = (from layout in Layouts.GetLayouts(this.HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Database, this.HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.PlanPrintAreaBlockName, this.HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.ProfilePrintAreaBlockName)
                                                select layout.anffafbaffad).ToList();
                    using (DocumentLock documentLock = this.HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.LockDocument())
                    {
                        using (Transaction transaction = this.HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.TransactionManager.StartTransaction())
                        {
                            // The layout references are built, passed through three steps and then
                            // updated one by one, all inside this transaction. It is committed
                            // only after the loop finishes, so an exception leaves it uncommitted
                            // and it is aborted on dispose.
                            List<LayoutReference> layoutReferences = this.NAEFEEIDGJDIHCNOAAMICNAKDMPLIOMNFBHB(layouts, documentData.EJPMCNGCJGEHLJILADHOMFEFHKDEOLFOACEL, documentData.DFJPFOLJPPAFCPPBJHHEDFGHJBBNKMIDLBNM, civil3DAlignment);
                            this.BHAODECJFMKLKLFJCHGFMJJKJCEEKFKNKPCE(layoutReferences, layoutNames);
                            this.FNDICKMLOMDMGILPEANBGNCLKFILHPOOCKPL(layoutReferences, layoutNames);
                            this.CLJIEHCCIIEECDLFJMBAAKOLGLDPALNOBNIP(layoutReferences);
                            int processed = 0;
                            foreach (LayoutReference layoutReference in layoutReferences)
                            {
                                processResult.IIHAOGHEJEKHCANEHLEFLJBPFHDDIEAFJBMB(MessageType.Information, string.Format("Processing layout {0}...", layoutReference.CNPPMPADGDHJMGOMPMLNEJFFDIAEFICBMMNH), 0);
                                List<SheetGeneratorPolyline> viewshapes = layoutReference.AMFMKMBHGAOHOPINONCCOCJIELHNPDPGNNHF(documentData.EJPMCNGCJGEHLJILADHOMFEFHKDEOLFOACEL, documentData.DFJPFOLJPPAFCPPBJHHEDFGHJBBNKMIDLBNM, updateLayoutsSettings);
                                processResult.IIHAOGHEJEKHCANEHLEFLJBPFHDDIEAFJBMB(MessageType.Information, "Updating layout's viewports...", 1);
                                this.PGHMMIHKPHHOKNJPDLELKHPKNCKOGBHOPBOL(transaction, documentData, layoutReference, viewshapes, layoutReference.IADEKHJAKKJJCBPAIPGGODBOIKEGNGLEBLFB, processResult);
                                this.HFPGHBMIACKIMIFOJEGDLMMNBBNACPPIHNCN(10 + 80 * (processed = processed + 1) / layoutReferences.Count);
                            }
                            transaction.Commit();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // An IntentionalException shows only its message, while any other exception is
                // logged with a context label. Both cases mark the result failed and add an error
                // message.
                if (ex is IntentionalException)
                {
                    Common.PKBCDEGBBDALIKJHFIFEAOFPACMNGOBKPNJE(ex.Message, true);
                }
                else
                {
                    Common.KCJFFBAPKIKMMNLDCAHEJKJCEHLAKBIFPKCI(ex, "UpdateLayouts.UpdateLayouts", null);
                }
                processResult.KDMJIBNGFHNDCIKGCBMCJCEJKKPLAHPLDPGE = false;
                processResult.IIHAOGHEJEKHCANEHLEFLJBPFHDDIEAFJBMB(MessageType.Error, string.Concat("Error updating layouts: ", ex.Message), 0);
            }
            if (processResult.KDMJIBNGFHNDCIKGCBMCJCEJKKPLAHPLDPGE && processResult.KDMJIBNGFHNDCIKGCBMCJCEJKKPLAHPLDPGE)
            {
                // The sheet set file is saved and the success messages are added only while the
                // result flag is still true.
                this.GOEIBNONDINKANHHAGDLDIJFNPBCPAHMPPOF(this.HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.SheetSetFile);
                processResult.IIHAOGHEJEKHCANEHLEFLJBPFHDDIEAFJBMB(MessageType.Success, "Layouts updated successfully.", 0);
                processResult.IIHAOGHEJEKHCANEHLEFLJBPFHDDIEAFJBMB(MessageType.Success, "Saved updated layout file.", 0);
            }
            this.HFPGHBMIACKIMIFOJEGDLMMNBBNACPPIHNCN(100);
            return processResult;
        }

        /// <summary>
        /// Collects plan and profile print-area blocks by name and all model viewshapes, then reads
        /// every layout but one in a single transaction. For each layout it keeps station data for
        /// the first two of its objects that yield station text. Station text comes either from a
        /// matching viewshape or from viewport geometry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<AutoCADLayout> GetLayouts(Database database, string planBlockName, string profileBlockName)
        {
            List<AutoCADLayout> autoCADLayouts = new List<AutoCADLayout>();
            List<SheetGeneratorBlockReference> planBlocks = SheetGenerator.BJEOOLEIDIANKLKJIOHFHONKMECMKFKOGHPK(database, SheetGeneratorEntityType.PlanPrintAreaBlock, ObjectHostStatus.All, planBlockName, "").ToList<SheetGeneratorBlockReference>();
            List<SheetGeneratorBlockReference> profileBlocks = SheetGenerator.BJEOOLEIDIANKLKJIOHFHONKMECMKFKOGHPK(database, SheetGeneratorEntityType.ProfilePrintAreaBlock, ObjectHostStatus.All, profileBlockName, "").ToList<SheetGeneratorBlockReference>();
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                List<SheetGeneratorPolyline> viewshapes = SheetGenerator.LAAAGHOPIDFANNGHHCCJGMGDCBECBFJMOKIP(database, SheetGeneratorEntityType.ModelViewshape, ObjectHostStatus.All);
                foreach (DBDictionaryEntry entry in Layouts.GetLayoutDictionary(database, transaction))
                {
                    // The entry whose key equals the helper's result is skipped entirely and gets
                    // no AutoCADLayout.
                    if (!entry.Key.Equals(AddinHelper.XMDJJGANCGFMFKHKIKKMOGFOKCAFICLGNMOC("UVIyQQ=vv")))
                    {
                        ClosedRange firstRange = new ClosedRange();
                        ClosedRange secondRange = new ClosedRange();
                        string firstStations = string.Empty;
                        string secondStations = string.Empty;
                        using (Layout layout = transaction.GetObject(entry.Value, OpenMode.ForRead) as Layout)
                        {
                            using (BlockTableRecord blockTableRecord = transaction.GetObject(layout.BlockTableRecordId, OpenMode.ForRead) as BlockTableRecord)
                            {
                                foreach (ObjectId objectId in Layouts.CGHOHEIDLEEELOIDGCIDJHKEHACEICMMJJFA(transaction, blockTableRecord))
                                {
                                    var entityData = SheetGenerator.MANDFNANDAJAELOHNAIFHBDOGMIICMIKBEOJ(objectId, database, transaction);
                                    if (entityData == null)
                                    {
                                        continue;
                                    }
                                    Civil3DAlignment civil3DAlignment = SheetGenerator.OIAKFBGKLJIAHACMDGDPELLHCOMGEPPHPDJP(database, entityData.AlignmentHandle);
                                    if (civil3DAlignment == null)
                                    {
                                        continue;
                                    }
                                    ClosedRange stationRange = new ClosedRange();
                                    string stations = string.Empty;
                                    bool foundInViewshape = false;
                                    // The viewshape is matched to the layout object by its stored
                                    // handle.
                                    SheetGeneratorPolyline sheetGeneratorPolyline = viewshapes.FirstOrDefault<SheetGeneratorPolyline>(polyline => polyline.Handle == entityData.ModelViewshapeHandle);
                                    if (sheetGeneratorPolyline != null && sheetGeneratorPolyline.MEGNDGHKGBBPKCAOOHPEGMHJGIILJBBCABOJ(database, civil3DAlignment, planBlocks, profileBlocks))
                                    {
                                        ObjectId profileViewId = sheetGeneratorPolyline.KPCLLJNCICJEIAPCCDNGIOKBJPFJKMBBIEFN();
                                        // The viewshape's stations are used only if its profile
                                        // view handle equals the one stored for this object.
                                        if (profileViewId.Handle.Value == entityData.ProfileViewHandle)
                                        {
                                            stations = sheetGeneratorPolyline.PBLLINBPCBDPHDGEHPKPEMOKHHJBBHIECLBP();
                                            stationRange = sheetGeneratorPolyline.MJLIMKMHGNILHAPPFPJKBKJPKGBABEBCNJBF();
                                            foundInViewshape = true;
                                        }
                                    }
                                    // Fallback: the viewport geometry's start and end stations go
                                    // through the alignment, and the result is formatted as
                                    // "start-end" when the range check passes.
                                    if (!foundInViewshape)
                                    {
                                        ViewportGeometry viewportGeometry = SheetGenerator.JANJAAONNBNJMBIKGPPNNDOHMDPJKBEGEDLC(objectId, database, transaction);
                                        if (viewportGeometry != null)
                                        {
                                            stationRange = civil3DAlignment.JCHGMFACJLEMPDJOCAMDBOHNKNAEJINNHDGK(new ClosedRange(viewportGeometry.StationStart, viewportGeometry.StationEnd));
                                            if (stationRange.FKBJLHKPADCFANKEALOMFHHEHFOOHCDLIMDP())
                                            {
                                                stations = string.Format("{0}-{1}", civil3DAlignment.BFGIIDLKDAPKPFJKDOOBCBPFIPOJAGKCFPEI(stationRange.KMHIPLADEFBBEPCIPFLGCEJKBOMELAMBMDKI, true, null), civil3DAlignment.BFGIIDLKDAPKPFJKDOOBCBPFIPOJAGKCFPEI(stationRange.MHCJDKFGGLKIFGPNBAKDEKDECBKBKJLJNFIE, true, null));
                                            }
                                        }
                                    }
                                    // Objects without station text are skipped and do not count
                                    // towards the two kept slots.
                                    if (string.IsNullOrEmpty(stations))
                                    {
                                        continue;
                                    }
                                    if (string.IsNullOrEmpty(firstStations))
                                    {
                                        firstRange = stationRange;
                                        firstStations = stations;
                                    }
                                    else
                                    {
                                        secondRange = stationRange;
                                        secondStations = stations;
                                        // Stops scanning this layout once a second station entry
                                        // is found.
                                        break;
                                    }
                                }
                            }
                        }
                        // Added even when nothing matched, in which case both ranges are
                        // default-constructed and both strings are empty.
                        autoCADLayouts.Add(new AutoCADLayout(entry.Key, firstRange, firstStations, secondRange, secondStations));
                    }
                }
                transaction.Commit();
            }
            // OrderBy is a stable sort, so layouts with equal keys keep their dictionary order.
            return autoCADLayouts.OrderBy<AutoCADLayout, double>((AutoCADLayout layout) => layout.JLOPENEOHLHODONOIGIPLAJLNECNOCFFONOCK).ToList<AutoCADLayout>();
        }

        /// <summary>
        /// Matching is case-insensitive with the invariant culture, and the first match wins. The
        /// result is ObjectId.Null when no layout has that name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ObjectId GetLayoutId(Database database, string layoutName)
        {
            ObjectId  result = ObjectId.Null;
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                foreach (DBDictionaryEntry entry in Layouts.GetLayoutDictionary(database, transaction))
                {
                    if (!string.Equals(entry.Key, layoutName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        continue;
                    }
                    result = entry.Value;
                    break;
                }
                transaction.Commit();
            }
            return result;
        }

        /// <summary>
        /// Opens the dictionary for read in the caller's transaction; the as cast yields null if
        /// the object is not a DBDictionary.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DBDictionary GetLayoutDictionary(Database database, Transaction transaction)
        {
            return transaction.GetObject(database.LayoutDictionaryId, OpenMode.ForRead) as DBDictionary;
        }

        /// <summary>
        /// Placeholders are replaced in a fixed order with case-sensitive exact matches. For
        /// example, "&lt;&lt;Alignment Name&gt;&gt;_&lt;&lt;Index&gt;&gt;" with "Main" and "3"
        /// becomes "Main_3". Text inserted by an earlier replacement can be matched by a later one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ApplyNameTemplate(string template, string alignmentName, string layoutName, string drawingNumber, string startStation, string endStation, string index)
        {
            return template.Replace("<<Alignment Name>>", alignmentName).Replace("<<Layout Name>>", layoutName).Replace("<<Drawing Number>>", drawingNumber).Replace("<<Start Station>>", startStation).Replace("<<End Station>>", endStation).Replace("<<Index>>", index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsValidNameTemplate(string template, bool hasLayoutName)
        {
            // Fills placeholders with sample letters and leaves the stations and index empty. A
            // template made only of those empty parts, such as "<<Start Station>>", becomes blank
            // and is rejected.
            string name = ApplyNameTemplate(template, "C", (hasLayoutName ? "A" : "<<Layout Name>>"), "N", "", "", "");
            if (string.IsNullOrWhiteSpace(name))
            {
                return false;
            }
            // Without a layout name, the literal "<<Layout Name>>" stays in the text. Its angle
            // brackets are among the Windows invalid file name characters, so such a template
            // fails here.
            foreach (char invalidFileNameChar in Path.GetInvalidFileNameChars())
            {
                if (string.IsNullOrWhiteSpace(name) || name.Contains(invalidFileNameChar))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
