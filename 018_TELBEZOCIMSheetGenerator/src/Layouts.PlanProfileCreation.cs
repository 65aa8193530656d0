/*
 * Builds layout records that tie plan and profile viewshapes to alignment stations, checks that
 * named layouts hold the print-area blocks their layout type needs, and fills a layout's viewports
 * from viewshape polylines. The A/P Create overload walks ViewportData in fixed-size groups, reads
 * each layout's first viewshape and, in double layouts, its second, then merges their ranges with
 * CalculatePlanProfileRange and converts the range ends to stations on the alignment. The 17 x 11
 * overload does the same for each existing AutoCAD layout. GetDocumentData gathers database
 * entities once so that ArrangePlanProfileViewports can match each viewshape to a print area block
 * and place, configure and decorate a viewport inside a transaction the caller supplies. Several
 * methods read the layout-type flags from BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC rather than from a
 * parameter.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.SheetGenerator
{
    partial class Layouts : AddinHelper
    {

        #region Create methods.

        #region Create A/P layouts.

        /// <summary>
        /// Returns an empty list when the alignment named in the settings is not found. The outer
        /// loop runs once per entry of LayoutNames, so LayoutNames needs at least
        /// NumberOfLayoutsRequired names. Each pass covers NumberOfLayoutsPerDrawing *
        /// NumberOfViewportsRequired consecutive ViewportData entries.
        /// </summary>
        private List<LayoutReference> Create(List<SheetGeneratorPolyline> ViewportData, CreateLayoutsSettings CreateLayoutsSettings, List<string> LayoutNames, int NumberOfLayoutsRequired)
        {
            var LayoutReferences = new List<LayoutReference>();

            var NumberOfViewportsRequired = CreateLayoutsSettings.GetNumberOfViewportsRequired();

            var Alignment = SheetGenerator.GetCivil3DAlignment(HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Database, CreateLayoutsSettings.AlignmentName);
            if (Alignment != null)
            {
                // Collects the plan and profile print areas, passing in every profile print-area
                // block reference found under the configured block name.
                GetViewshapesAndPrintAreas(HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI, Alignment, Enumerable.ToList(SheetGenerator.GetBlockReferences(HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Database, SheetGeneratorEntityType.ProfilePrintAreaBlock, ObjectHostStatus.All, HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.ProfilePrintAreaBlockName, String.Empty)), out List<SheetGeneratorPolyline> PlanPrintAreas, out List<SheetGeneratorPolyline> ProfilePrintAreas);

                // Counts layouts across all drawings and is never reset between names, so the
                // index strings run 1, 2, 3 … over the whole run.
                int LayoutIndex = 0;

                for (int n = 0; n < NumberOfLayoutsRequired; n++)
                {
                    // Each m is the first viewshape of one layout, and m+1 may hold its second.
                    // Example: 2 layouts per drawing and 2 viewports each gives m = 0 and 2 for n
                    // = 0, and m = 4 and 6 for n = 1. The Math.Min bound stops the last group at
                    // ViewportData.Count, so it can hold fewer layouts.
                    for (int m = n * CreateLayoutsSettings.NumberOfLayoutsPerDrawing * NumberOfViewportsRequired; m < Math.Min(ViewportData.Count, (n + 1) * CreateLayoutsSettings.NumberOfLayoutsPerDrawing * NumberOfViewportsRequired); m += NumberOfViewportsRequired)
                    {
                        LayoutIndex++;
                        // Reads entry m, and reads m+1 only in double layouts.
                        GetPlanAndProfileViewshapes(ViewportData, out ClosedRange InitialPlanRange, out string InitialPlanPageNumber, out ClosedRange InitialProfileRange, out string InitialProfilePageNumber, m);
                        var InitialPlanProfileRange = CalculatePlanProfileRange(InitialPlanRange, InitialProfileRange, CreateLayoutsSettings);
                        // Every layout produced for the same n shares LayoutNames[n], and only
                        // LayoutIndex tells them apart. The start and end stations come from the
                        // merged range, not from the plan range alone.
                        LayoutReferences.Add(new LayoutReference(LayoutNames[n], String.Empty, LayoutIndex.ToString(), Alignment.GetHandle(), Alignment.GetStation(InitialPlanProfileRange.Start, true), Alignment.GetStation(InitialPlanProfileRange.End, true), InitialPlanPageNumber, InitialProfilePageNumber));
                    }
                }
            }

            return LayoutReferences;
        }

        #endregion

        #region Create 17 x 11 layouts.

        /// <summary>
        /// Builds one record per existing layout. First() throws when GetPolylinesInRange returns
        /// an empty list, so each layout must match at least one polyline.
        /// </summary>
        private List<LayoutReference> Create(List<AutoCADLayoutBase> AutoCADLayouts, List<SheetGeneratorPolyline> PlanPolylinesOfInterest, List<SheetGeneratorPolyline> ProfilePolylinesOfInterest, Civil3DAlignment Alignment)
        {
            var LayOutReferences = new List<LayoutReference>();

            foreach (AutoCADLayoutBase AutoCADLayout in AutoCADLayouts)
            {
                var PolylinesOfInterest = AutoCADLayout.GetPolylinesInRange(PlanPolylinesOfInterest, ProfilePolylinesOfInterest, BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC);
                // A missing or null second polyline passes a default ClosedRange. When that range
                // is not valid, CalculatePlanProfileRange returns the plan range unchanged.
                var PlanProfileRange = CalculatePlanProfileRange(PolylinesOfInterest.First().GetRange(), PolylinesOfInterest.Count > 1 && PolylinesOfInterest[1] != null ? PolylinesOfInterest[1].GetRange() : new ClosedRange(), BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC);
                // Unlike the A/P records, this one carries the layout's own name, an empty index
                // string and the layout's static general text and sheet title in the last two
                // positions.
                var LayOutReference = new LayoutReference(HEOJAJCOABEFHGPNPKHNACBDBMAKLCCKLDBI.Name, AutoCADLayout.LayoutName, String.Empty, Alignment.GetHandle(), Alignment.GetStation(PlanProfileRange.Start, true), Alignment.GetStation(PlanProfileRange.End, true), AutoCADLayout.StaticGeneralText, AutoCADLayout.StaticSheetTitle);
                LayOutReferences.Add(LayOutReference);
            }

            return LayOutReferences;
        }

        /// <summary>
        /// Returns PlanRange whenever PlanAndProfile, PlanOnly or ProfileOnly is set, or when the
        /// second range is invalid. A union is built only for the remaining modes, such as plan and
        /// plan. Example: a plan range of 100–500 and a second range of 450–900 give 100–900.
        /// </summary>
        private static ClosedRange CalculatePlanProfileRange(ClosedRange PlanRange, ClosedRange ProfileRange, LayoutsSettings LayoutsSettings)
        {
            if (LayoutsSettings.PlanAndProfile || LayoutsSettings.PlanOnly || LayoutsSettings.ProfileOnly || !ProfileRange.IsValid())
            {
                return PlanRange;
            }
            else
            {
                return new ClosedRange(Math.Min(PlanRange.Start, ProfileRange.Start), Math.Max(PlanRange.End, ProfileRange.End));
            }               
        }

        /// <summary>
        /// m is the index of the layout's first viewshape. The second range and page number stay
        /// default and empty unless the ProfileAndProfile or PlanAndPlan flag is set and entry m+1
        /// exists.
        /// </summary>
        private void GetPlanAndProfileViewshapes(List<SheetGeneratorPolyline> ViewportData, out ClosedRange InitialPlanRange, out string InitialPlanPageNumber, out ClosedRange InitialProfileRange, out string InitialProfilePageNumber, int m)
        {
            InitialPlanRange = ViewportData[m].GetRange();
            InitialPlanPageNumber = ViewportData[m].GetLayoutPageNumber();
            InitialProfileRange = new ClosedRange();
            InitialProfilePageNumber = String.Empty;
            if (BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC.ProfileAndProfile || BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC.PlanAndPlan)
            {
                if ((m + 1) < ViewportData.Count)
                {
                    InitialProfileRange = ViewportData[m + 1].GetRange();
                    InitialProfilePageNumber = ViewportData[m + 1].GetLayoutPageNumber();
                }
            }
        }

        /// <summary>
        /// Both queries read the same two settings fields, so plan and profile print areas are
        /// built from one configuration.
        /// </summary>
        private void GetViewshapesAndPrintAreas(Document Document, Civil3DAlignment Alignment, List<SheetGeneratorBlockReference> ProfilePrintAreaBlocks, out List<SheetGeneratorPolyline> PlanPrintAreas, out List<SheetGeneratorPolyline> ProfilePrintAreas)
        {
            PlanPrintAreas = SheetGenerator.GetPlanPrintAreas(Document.Database, HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL, BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC);
            ProfilePrintAreas = Enumerable.ToList(SheetGenerator.GetProfilePrintAreas(Document.Database, HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL, BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC, Alignment, ProfilePrintAreaBlocks));
        }

        /// <summary>
        /// Every query uses ObjectHostStatus.All. The print areas are filled after the initializer
        /// because they depend on ProfilePrintAreaBlocks, which is set inside it.
        /// </summary>
        private DocumentData GetDocumentData(Document Document, string sName, Civil3DAlignment Alignment)
        {
            var DocumentData = new DocumentData(Document, sName, Alignment)
            {
                Alignments = SheetGenerator.GetAlignments(Document.Database, ObjectHostStatus.All),
                Paths = SheetGenerator.GetPolylines(Document.Database, ObjectHostStatus.All),
                RailArchIds = SheetGenerator.GetRailArchIds(Document.Database, ObjectHostStatus.All),
                PlanPrintAreaBlocks = Enumerable.ToList(SheetGenerator.GetBlockReferences(Document.Database, SheetGeneratorEntityType.PlanPrintAreaBlock, ObjectHostStatus.All, HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.PlanPrintAreaBlockName, String.Empty)),
                ProfilePrintAreaBlocks = Enumerable.ToList(SheetGenerator.GetBlockReferences(Document.Database, SheetGeneratorEntityType.ProfilePrintAreaBlock, ObjectHostStatus.All, HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.ProfilePrintAreaBlockName, String.Empty)),
                BlockTable = SheetGenerator.GetBlockTable(Document.Database, ObjectHostStatus.All)
            };

            // Passing these members as out arguments requires them to be fields of DocumentData,
            // because C# cannot pass properties by out.
            GetViewshapesAndPrintAreas(Document, Alignment, DocumentData.ProfilePrintAreaBlocks, out DocumentData.PlanPrintAreas, out DocumentData.ProfilePrintAreas);

            return DocumentData;
        }

        #endregion

        #region Create layouts.

        /// <summary>
        /// Overload resolution sends the four-argument call below to the private overload, because
        /// that candidate needs no default parameter filled in. This keeps the call from recursing
        /// into this method.
        /// </summary>
        internal static bool Create(Document Document, GeneralSettings GeneralSettings, LayoutsSettings LayoutsSettings, IEnumerable<string> LayoutNames, bool bDisplayErrorMessage = true)
        {
            bool bLayoutCreationSuccessful = Create(Document, GeneralSettings, LayoutsSettings, LayoutNames);
            if (!bLayoutCreationSuccessful && bDisplayErrorMessage)
            {
                Common.DisplayMessageBox("Error: Failed to create layouts!", true);
            }
            return bLayoutCreationSuccessful;
        }

        /// <summary>
        /// Starts at true, so an empty LayoutNames reports success. The loop stops at the first
        /// layout that fails and reports false.
        /// </summary>
        private static bool Create(Document Document, GeneralSettings GeneralSettings, LayoutsSettings LayoutsSettings, IEnumerable<string> LayoutNames)
        {
            Boolean bLayoutCreationSuccessful = true;

            // The document lock is held for the whole check, and a single transaction covers every
            // layout.
            using (Document.LockDocument())
            {
                using (Transaction Tr = Document.TransactionManager.StartTransaction())
                {
                    foreach (string LayoutName in LayoutNames)
                    {
                        ObjectId LayoutId = GetLayoutId(Document.Database, LayoutName);
                        using (Layout Layout = Tr.GetObject(LayoutId, OpenMode.ForWrite) as Layout)
                        {
                            using (BlockTableRecord layOutBlockTableRecord = (BlockTableRecord)Tr.GetObject(Layout.BlockTableRecordId, OpenMode.ForRead))
                            {
                                // Counts block references placed directly in the layout's space
                                // whose definition matches the configured name with its leading
                                // underscore removed.
                                int iNumberOfPlanPrintAreas = GetPlacedBlockReferencesInSpace(Tr, layOutBlockTableRecord, SheetGenerator.RemoveLeadingUnderscore(GeneralSettings.PlanPrintAreaBlockName)).Count;
                                int iNumberOfProfilePrintAreas = GetPlacedBlockReferencesInSpace(Tr, layOutBlockTableRecord, SheetGenerator.RemoveLeadingUnderscore(GeneralSettings.ProfilePrintAreaBlockName)).Count;
                                // Success depends on the active flag. For example, PlanAndPlan
                                // needs at least two plan print areas, and PlanAndProfile needs at
                                // least one of each kind.
                                bLayoutCreationSuccessful = (LayoutsSettings.PlanAndProfile && iNumberOfPlanPrintAreas > 0 && iNumberOfProfilePrintAreas > 0) ||
                                                             (LayoutsSettings.PlanOnly && iNumberOfPlanPrintAreas > 0) ||
                                                             (LayoutsSettings.ProfileOnly && iNumberOfProfilePrintAreas > 0) ||
                                                             (LayoutsSettings.PlanAndPlan && iNumberOfPlanPrintAreas > 1) ||
                                                             (LayoutsSettings.ProfileAndProfile && iNumberOfProfilePrintAreas > 1);
                            }
                        }
                        if (!bLayoutCreationSuccessful)
                        {
                            break;
                        }
                    }

                    // The transaction commits whether the check passed or failed.
                    Tr.Commit();
                }
            }

            return bLayoutCreationSuccessful;
        }
        #endregion

        /// <summary>
        /// Every object is opened in the caller's Tr, so nothing here is committed or rolled back.
        /// The layout is opened for write because XData is added to it and it may be renamed.
        /// </summary>
        private void ArrangePlanProfileViewports(Transaction Tr, DocumentData DocumentData, LayoutReference LayoutReference, List<SheetGeneratorPolyline> PolylinesOfInterest, string VariablePageText, ProcessResult ProcessResult)
        {
            Database Database = DocumentData.ActiveDocument.Database;

            // Get layout.
            var LayoutId = GetLayoutId(Database, LayoutReference.LayoutName);
            using (Layout Layout = Tr.GetObject(LayoutId, OpenMode.ForWrite) as Layout)
            {
                // Add data.
                SheetGenerator.AddXData(Tr, SheetGeneratorEntityType.Layout, Layout.Id, DocumentData.ProjectData.ProjectName.Value, SheetGeneratorEntityData.UndefinedStation, SheetGeneratorEntityData.UndefinedStation);

                // Switch to new layout tab.
                if (!Layout.TabSelected)
                {
                    // Switching happens before the rename because it refers to the layout by its
                    // current name.
                    LayoutManager.Current.CurrentLayout = LayoutReference.LayoutName;
                }

                // Rename layout name.
                if (!String.Equals(LayoutReference.GetNewLayoutName(), LayoutReference.LayoutName))
                {
                    // The rename runs only when the new name differs. The code after it works
                    // through the Layout object and does not use the name.
                    LayoutManager.Current.RenameLayout(LayoutReference.LayoutName, LayoutReference.GetNewLayoutName());
                }

                // Get viewport scale.
                SheetGenerator.GetPercentageFromViewportScale(HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.ViewportScale, out double dViewportScale);

                // Get viewshapes on layout.
                var ViewshapePolylines = SheetGenerator.GetPolylinesInSpace(Database, SheetGeneratorEntityType.LayoutViewshape, ObjectHostStatus.Direct);

                // Get north arrow block definition.
                BlockTableRecord NorthArrowBlockDefinition = SheetGenerator.GetBlockTableRecord(DocumentData.BlockTable, BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC.NorthArrowBlockName);

                // Get matchline block definition.
                BlockTableRecord MatchlineBlockDefinition = SheetGenerator.GetBlockTableRecord(DocumentData.BlockTable, HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.MatchlineBlockName);

                // Open layout block to extract available northarrows and matchlines.
                using (BlockTableRecord LayoutBlockTableRecord = (BlockTableRecord)Tr.GetObject(Layout.BlockTableRecordId, OpenMode.ForWrite))
                {
                    // Keeps only the north arrow and matchline references that are already tied to
                    // a viewport handle.
                    var NorthArrowBlockReferences = Enumerable.ToList(SheetGenerator.GetBlockReferencesInSpace(Database, SheetGeneratorEntityType.NorthArrowBlock, ObjectHostStatus.Direct).Where(kv => !string.IsNullOrEmpty(kv.ViewportHandle)));
                    var PlanMatchLineReferences = Enumerable.ToList(SheetGenerator.GetBlockReferencesInSpace(Database, SheetGeneratorEntityType.LayoutPlanMatchlineBlock, ObjectHostStatus.Direct).Where(kv => !string.IsNullOrEmpty(kv.ViewportHandle)));
                    var ProfileMatchLineReferences = Enumerable.ToList(SheetGenerator.GetBlockReferencesInSpace(Database, SheetGeneratorEntityType.LayoutProfileMatchlineBlock, ObjectHostStatus.Direct).Where(kv => !string.IsNullOrEmpty(kv.ViewportHandle)));

                    // LayoutIndex follows the position in PolylinesOfInterest, null entries
                    // included, because it is incremented on every pass. In double layouts,
                    // position 0 is the left slot and 1 the right.
                    int LayoutIndex = 0;
                    // Holds the last plan viewshape processed, so that matchline processing can
                    // see the sheet before the current one.
                    SheetGeneratorPolyline PreviousViewshape = null;

                    foreach (var ViewshapePolyline in PolylinesOfInterest)
                    {
                        bool InputViewportUsed = false;

                        if (ViewshapePolyline != null)
                        {
                            bool bIsPlanViewshape = ViewshapePolyline.GetEntityType() == SheetGeneratorEntityType.PlanViewshape;
                            var PrintAreaBlockCollection = bIsPlanViewshape ? DocumentData.PlanPrintAreaBlocks : DocumentData.ProfilePrintAreaBlocks;

                            // Picks the first print area block of the matching kind whose
                            // viewshape equals this one within the two tolerances passed to
                            // Equals.
                            var PrintAreaBlockEnt = PrintAreaBlockCollection.FirstOrDefault(p => ViewshapePolyline.Equals(p.ViewshapePolyline, 0.150, 0.1));
                            if (PrintAreaBlockEnt != null)
                            {
                                using (BlockReference PrintAreaBlockRef = Tr.GetObject(PrintAreaBlockEnt.ObjectId, OpenMode.ForRead) as BlockReference)
                                {
                                    // Grab definition name for print area blocks from settings and search within the layout space for Block References placed with the same definition.
                                    var BlockTableRecordName = SheetGenerator.RemoveLeadingUnderscore(ViewshapePolyline.GetEntityType() == SheetGeneratorEntityType.PlanViewshape ? HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.PlanPrintAreaBlockName : HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.ProfilePrintAreaBlockName);

                                    // Depending on the viewshape type, this holds either plan or
                                    // profile print-area references placed in the layout.
                                    var PlacedProfilePrintAreas = GetPlacedBlockReferencesInSpace(Tr, LayoutBlockTableRecord, BlockTableRecordName);

                                    // Double layouts use the slot that matches the polyline's
                                    // position. Every other layout uses the first placed print
                                    // area.
                                    int iViewportIndex = BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC.PlanAndPlan || BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC.ProfileAndProfile ? LayoutIndex : 0;

                                    ObjectId LayoutViewportId;
                                    // When the layout has fewer placed print areas than the slot
                                    // index, PlaceViewport receives a null reference instead.
                                    if (iViewportIndex < PlacedProfilePrintAreas.Count)
                                    {
                                        using (BlockReference PlacedPrintAreaBlockRef = Tr.GetObject(PlacedProfilePrintAreas[iViewportIndex], OpenMode.ForRead) as BlockReference)
                                        {
                                            LayoutViewportId = PlaceViewport(Database, Tr, Layout, dViewportScale, LayoutBlockTableRecord, PlacedPrintAreaBlockRef, LayoutIndex, PolylinesOfInterest.Count);
                                        }
                                    }
                                    else
                                    {
                                        LayoutViewportId = PlaceViewport(Database, Tr, Layout, dViewportScale, LayoutBlockTableRecord, null, LayoutIndex, PolylinesOfInterest.Count);
                                    }

                                    using (Viewport LayoutViewport = Tr.GetObject(LayoutViewportId, OpenMode.ForWrite) as Viewport)
                                    {
                                        // Add extended data to the viewport object.
                                        SheetGenerator.AddXData(Tr, SheetGeneratorEntityType.Viewport, LayoutViewport.Id, ViewshapePolyline.GetStartStation(), ViewshapePolyline.GetEndStation(), ViewshapePolyline.ObjectId);

                                        // Set the viewport's lower left and upper right extents.
                                        SheetGenerator.SetCustomViewportExtents(Tr, LayoutViewportId, LayoutViewport.CenterPoint.X - (LayoutViewport.Width / 2.0), LayoutViewport.CenterPoint.X + (LayoutViewport.Width / 2.0), LayoutViewport.CenterPoint.Y - (LayoutViewport.Height / 2.0), LayoutViewport.CenterPoint.Y + (LayoutViewport.Height / 2.0), ViewshapePolyline.GetCentroidPoint3d().XYPoint, ViewshapePolyline.GetCenterPoint3d().XYPoint);

                                        // Set the required view direction and add index text to match line/view tags.
                                        SetViewDirectionAndAddIndexText(LayoutViewport, PrintAreaBlockRef, PrintAreaBlockEnt.BlockProperties.Rotation);

                                        // Add north arrows and match/view tags.
                                        AddProfileAndPlanFurniture(Tr, Database, ViewshapePolylines, LayoutViewport, PrintAreaBlockRef, ViewshapePolyline, bIsPlanViewshape, LayoutBlockTableRecord, PrintAreaBlockEnt.BlockProperties.Rotation);

                                        // Enable the viewport.
                                        LayoutViewport.On = true;
                                        // The display is refreshed after the viewport is turned
                                        // on, and before it is locked further down.
                                        LayoutViewport.UpdateDisplay();

                                        // Determine adjacent sheet info for matchlines.
                                        var PrevSheetInfo = LayoutReference.PreviousSheetInfo;
                                        // These default to the layout's previous and next sheets
                                        // and are overridden below only for double layouts.
                                        var NextSheetInfo = LayoutReference.NextSheetInfo;

                                        if (BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC.PlanAndPlan || BICKGDGLGLABEHDGOKOANIJIFLHNDFONCPNC.ProfileAndProfile)
                                        {
                                            // Input is expected in the following order plan, plan or profile, profile.
                                            // To plot plan on left and next plan on right or profile on left and next profile on right.

                                            if (LayoutIndex == 0)
                                            { // Left
                                                // The left slot points its next sheet at the right
                                                // sheet only when a second polyline exists.
                                                if (PolylinesOfInterest[1] != null)
                                                { // Only relevant for plan and plan or profile and profile layouts.
                                                    NextSheetInfo = LayoutReference.RightSheetInfo;
                                                }
                                            }
                                            else
                                            { // Right
                                                // The right slot uses RightSheetInfo as its previous
                                                // sheet.
                                                PrevSheetInfo = LayoutReference.RightSheetInfo;
                                            }
                                        }

                                        // Draw match lines and match line text in this viewport.
                                        ProcessMatchLinesAndText(Tr, Database, DocumentData.ProjectData, DocumentData.Alignments.FirstOrDefault(p => ViewshapePolyline.IsOnAlignment(p)), DocumentData.Paths, DocumentData.RailArchIds, MatchlineBlockDefinition, PlanMatchLineReferences, ProfileMatchLineReferences, PrintAreaBlockRef, ViewshapePolyline, PreviousViewshape, LayoutBlockTableRecord, LayoutViewport, PrevSheetInfo, NextSheetInfo, VariablePageText);

                                        // Place north arrow and add index text to north arrow block.
                                        if (bIsPlanViewshape)
                                        {
                                            // PreviousViewshape is updated only for plan
                                            // viewshapes and only after ProcessMatchLinesAndText
                                            // has run. That call therefore still sees the earlier
                                            // plan viewshape.
                                            PreviousViewshape = ViewshapePolyline;
                                            AddNorthArrowBlockAndText(Tr, Database, NorthArrowBlockReferences, ViewshapePolyline, NorthArrowBlockDefinition, LayoutBlockTableRecord, LayoutViewport);
                                        }

                                        // Lock the viewport.
                                        LayoutViewport.Locked = true;
                                    }
                                }

                                // Set only after a print area block was found. A polyline without
                                // a match gets both the warning below and the generic message.
                                InputViewportUsed = true;
                            }
                            else
                            {
                                // The warning identifies the viewshape by its layout page number.
                                ProcessResult.AddProcessStatus(MessageType.Information, String.Format("Warning: Failed to associate the original viewshape '{0}' with a corresponding print area block.", ViewshapePolyline.GetLayoutPageNumber()), 2);
                            }
                        }
                        // Null entries in PolylinesOfInterest get only this generic message.
                        if (!InputViewportUsed)
                        {
                            ProcessResult.AddProcessStatus(MessageType.Information, "Failed to associate a polyline created on layout with either a plan or profile viewshape", 2);
                        }

                        // Advance layout index.
                        LayoutIndex++;
                    }
                }
            }
        }
        #endregion
    }
}
