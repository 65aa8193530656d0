/*
 * Places matchline block references inside a rotated view frame block definition for one layout,
 * first deleting matchlines from an earlier run that sit within the viewport's paper-space bounds.
 * HandleMatchlines picks a path from the clip polyline's entity type. For a plan viewshape, blocks
 * go at alignment points for the clip polygon's left and right stations. For a profile viewshape,
 * they go at horizontal positions in the profile view. Both paths work out a point and an angle
 * and pass them to CreateMatchlineBlock, which fills attributes, may toggle a dynamic property,
 * rotates the block and records it. All changes go through the caller's transaction.
 */
#pragma warning disable
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;

namespace TELBEZO.CIM.SheetGenerator
{
    using TELBEZO.Authentication.AddIns;

    internal partial class Layouts : AddinHelper
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void HandleMatchlines(Transaction Transaction, Database CurrentDatabase, Civil3DAlignment AlignmentSettings, SheetGeneratorBaseDBObject SheetGeneratorData, List<NamedDBObject> ExistingBlockDefinitions, List<NamedDBObject> ExistingAttributeDefinitions, AutoCADBlockDefinition MatchlineBlockDefinition, List<SheetGeneratorBlockReference> MatchlineBlockReferences, List<SheetGeneratorBlockReference> ProfileMatchlineBlockReferences, BlockReference ViewportReference, SheetGeneratorPolyline NonRectClipPolyline, SheetGeneratorPolyline ProfileHorizonPolyline, BlockTableRecord RotatedViewFrameBlockDefinition, Viewport OriginalViewport, AdjacentSheetInfo Left, AdjacentSheetInfo Right, string LayoutName)
        {
            // When this setting is off the method returns before deleting anything, so matchlines
            // from an earlier run stay in place.
            if (!HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.CreateMatchlineBlocks)
            {
                return;
            }
            #region HandleExistingMatchlineBlocks

            // first, handle existing matchline blocks in this layout.  these can be result of previous
            // run;  it is just easier and better to delete them and re-create
            var ExistingMatchlines = FindExistingMatchlines(CurrentDatabase, RotatedViewFrameBlockDefinition, OriginalViewport, Transaction, MatchlineBlockReferences);

            // Every run deletes and recreates its matchlines instead of updating them, so edits
            // made by hand to old matchline blocks inside the viewport bounds are lost.
            foreach (var MatchlineId in ExistingMatchlines)
            {
                SheetGenerator.EDBCKNENKCOOMBPLIIPLJFENLEAIHOIJAMCI(RotatedViewFrameBlockDefinition.Id, Transaction, MatchlineId);
            }
            #endregion

            #region Create Matchlines
            // Matrix products apply right to left, so the second viewport matrix acts on a point
            // first; swapping the factors would place blocks wrongly.
            var ViewportTransform = AutoCADObjectExtensions.DDLOKHJFMANGIOJLHIAPFCKLDAJIJHFBIHDC(OriginalViewport) * AutoCADObjectExtensions.AMLHOJKBGMJFDFDGDPNMHPLEKFNPIOAMNPLA(OriginalViewport);

            // The plan path returns at its end, so a plan viewport never reaches the profile code
            // below.
            if (NonRectClipPolyline.EPCKPBHFGHCKNAKBOMGHKGFKBIBHPMFFJJLO() == SheetGeneratorEntityType.PlanViewshape)
            { 
                using (var Alignment = Transaction.GetObject(AlignmentSettings.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO, OpenMode.ForRead) as Alignment)
                {

                    // The viewport's own clip entity is read here; HandleMatchline uses it to
                    // orient each block and to test which side a point falls on.
                    using (var ClipBoundary = Transaction.GetObject(OriginalViewport.NonRectClipEntityId, OpenMode.ForRead) as Polyline)
                    {
                        // The alignment settings' matrix is applied first and the viewport
                        // transform second, mapping alignment geometry into the space where the
                        // blocks are placed.
                        var FullTransform = ViewportTransform * AlignmentSettings.ELAOOOBOPCDHBGMMENBIALBLIOCDBPNNNAIC.PEKPKPBKDCMHLNJPHPNNEFDPNMIMBJGLBJFA;

                        // first set of matchlines, based on the left side of the clip polygon
                        HandleMatchline(Transaction, CurrentDatabase, MatchlineBlockDefinition, NonRectClipPolyline, RotatedViewFrameBlockDefinition, OriginalViewport, FullTransform, Alignment, ClipBoundary, NonRectClipPolyline.MJLIMKMHGNILHAPPFPJKBKJPKGBABEBCNJBF().KMHIPLADEFBBEPCIPFLGCEJKBOMELAMBMDKI, AlignmentSettings.BFGIIDLKDAPKPFJKDOOBCBPFIPOJAGKCFPEI(NonRectClipPolyline.DBDNOJNHIPBANNKJDPKGIGFPMHEOHHNKJPCN().KMHIPLADEFBBEPCIPFLGCEJKBOMELAMBMDKI, true, null), Left, LayoutName);

                        // second set of matchlines, based on the right side of the clip polygon
                        HandleMatchline(Transaction, CurrentDatabase, MatchlineBlockDefinition, NonRectClipPolyline, RotatedViewFrameBlockDefinition, OriginalViewport, FullTransform, Alignment, ClipBoundary, NonRectClipPolyline.MJLIMKMHGNILHAPPFPJKBKJPKGBABEBCNJBF().MHCJDKFGGLKIFGPNBAKDEKDECBKBKJLJNFIE, AlignmentSettings.BFGIIDLKDAPKPFJKDOOBCBPFIPOJAGKCFPEI(NonRectClipPolyline.DBDNOJNHIPBANNKJDPKGIGFPMHEOHHNKJPCN().MHCJDKFGGLKIFGPNBAKDEKDECBKBKJLJNFIE, true, null), Right, LayoutName);

                        return;
                    }
                }
            }

            // Profile blocks need both a profile viewshape and the profile setting; otherwise the
            // method ends with only the plan matchlines found above deleted.
            var CreateProfileMatchlines = (NonRectClipPolyline.EPCKPBHFGHCKNAKBOMGHKGFKBIBHPMFFJJLO() == SheetGeneratorEntityType.ProfileViewshape
                && HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.CreateProfileMatchlineBlocks);

            if (CreateProfileMatchlines)
            {
                // Profile matchlines come from their own list but pass the same bounds test, and
                // are deleted before new ones are created.
                foreach (var MatchlineId in FindExistingMatchlines(CurrentDatabase, RotatedViewFrameBlockDefinition, OriginalViewport, Transaction, ProfileMatchlineBlockReferences))
                {
                    SheetGenerator.EDBCKNENKCOOMBPLIIPLJFENLEAIHOIJAMCI(RotatedViewFrameBlockDefinition.Id, Transaction, MatchlineId);
                }

                var Properties = new ProfileViewProperties(Transaction, CurrentDatabase.Cannoscale.Scale, SheetGeneratorData);

                var FullTransform = ViewportTransform * SheetGeneratorData.ELAOOOBOPCDHBGMMENBIALBLIOCDBPNNNAIC.PEKPKPBKDCMHLNJPHPNNEFDPNMIMBJGLBJFA;

                // Blank or whitespace text gives 0; any other text goes through double.Parse,
                // which throws on non-numeric input. With "2.5" the left block moves 2.5 units
                // right and the right block 2.5 units left, since the calls below add and subtract
                // it.
                var MatchlineHorizontalOffset = string.IsNullOrWhiteSpace(HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.MatchlineHorizontalOffset) ? 0 : double.Parse(HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.MatchlineHorizontalOffset);

                // The horizon polyline supplies the X extents only when it exists and is typed as
                // a plan viewshape; otherwise the clip polyline's values are used.
                var Polyline = ProfileHorizonPolyline != null && ProfileHorizonPolyline.EPCKPBHFGHCKNAKBOMGHKGFKBIBHPMFFJJLO() == SheetGeneratorEntityType.PlanViewshape
                    ? ProfileHorizonPolyline.DBDNOJNHIPBANNKJDPKGIGFPMHEOHHNKJPCN()
                    : NonRectClipPolyline.MJLIMKMHGNILHAPPFPJKBKJPKGBABEBCNJBF();

                // left profile matchlines
                HandleProfileMatchline(Transaction, CurrentDatabase, MatchlineBlockDefinition, NonRectClipPolyline, RotatedViewFrameBlockDefinition, OriginalViewport, FullTransform, AlignmentSettings, AlignmentSettings.DFAIDKPFFOLJKHLPPPPMNMFEPGJNNEKLFMBM, Properties, ExistingBlockDefinitions, ExistingAttributeDefinitions, Polyline.KMHIPLADEFBBEPCIPFLGCEJKBOMELAMBMDKI + MatchlineHorizontalOffset, Left, LayoutName);

                // right profile matchlines
                HandleProfileMatchline(Transaction, CurrentDatabase, MatchlineBlockDefinition, NonRectClipPolyline, RotatedViewFrameBlockDefinition, OriginalViewport, FullTransform, AlignmentSettings, AlignmentSettings.DFAIDKPFFOLJKHLPPPPMNMFEPGJNNEKLFMBM, Properties, ExistingBlockDefinitions, ExistingAttributeDefinitions, Polyline.MHCJDKFGGLKIFGPNBAKDEKDECBKBKJLJNFIE - MatchlineHorizontalOffset, Right, LayoutName);
            }

            #endregion
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleMatchline(Transaction Transaction, Database CurrentDatabase, AutoCADBlockDefinition MatchlineBlockDefinition, SheetGeneratorPolyline NonRectClipPolyline, BlockTableRecord RotatedViewFrameBlockDefinition, Viewport OriginalViewport, Matrix3d FullTransform, Alignment Alignment, Polyline ClipBoundary, double GeometryStation, string Station, AdjacentSheetInfo AdjacentSheetInfo, string LayoutName)
        {
            // A side whose adjacent sheet info forbids a matchline gets no block and no geometry
            // work.
            if (!ShouldCreateMatchline(AdjacentSheetInfo))
            {
                return;
            }

            // PlanPoint is the alignment point at GeometryStation, taken into view frame space by
            // FullTransform.
            var PlanPoint = SheetGenerator.BHDKACLCNKPBDJLNFBAKCCDLNBCDPJPIMLEF(Alignment, GeometryStation).TransformBy(FullTransform);

            Vector3d StationDirection = SheetGenerator.OFNLNCNNHHCMBOJHPNOBMDFNGFIEIGDMGLKO(Alignment, GeometryStation);

            StationDirection = StationDirection.TransformBy(FullTransform);

            // This angle, measured from the transformed alignment direction to the X axis about Z,
            // is the fallback used when the boundary derivative below throws.
            var TangentAngle = StationDirection.GetAngleTo(Vector3d.XAxis, Vector3d.ZAxis);

            // GetFirstDerivative expects a point on the boundary polyline; if it throws, the empty
            // catch keeps the fallback angle, otherwise the boundary direction is measured against
            // the Y axis instead.
            try
            {
                StationDirection = ClipBoundary.GetFirstDerivative(PlanPoint);

                TangentAngle = StationDirection.GetAngleTo(Vector3d.YAxis, Vector3d.ZAxis);
            }
            catch
            {
            }

            // A point one unit along +X from PlanPoint serves as a probe for which way the block
            // will face.
            var tangentPoint = AutoCADObjectExtensions.JIAOOPGIMOFOPNOHOBAAIIFKBFEAHIKCFHNB(PlanPoint).Add(Vector2d.XAxis);

            // Rotating the probe by -TangentAngle about PlanPoint matches the -Angle rotation
            // CreateMatchlineBlock later applies to the block.
            var convertedPoint = tangentPoint.TransformBy(Matrix2d.Rotation(-TangentAngle, AutoCADObjectExtensions.JIAOOPGIMOFOPNOHOBAAIIFKBFEAHIKCFHNB(PlanPoint)));

            // When the PolygonFunctions check of the probe against the clip boundary polygon
            // fails, the angle is turned by π and wrapped into 0 to 2π. Example: 0.5 becomes 0.5 −
            // π ≈ −2.64, then +2π ≈ 3.64.
            if (!PolygonFunctions.JCEMIMICHCDHGICJFACBHCPEDHJFIENNJEDC(PolygonFunctions.KCPNDLDLHNLAGFGEHLEBIEPCHCLLDAAAHMIN(ClipBoundary, Matrix3d.Identity), convertedPoint))
            {
                TangentAngle = TangentAngle - Math.PI;

                if (TangentAngle < 0)
                {
                    TangentAngle = TangentAngle + (2 * Math.PI);
                }
            }

            CreateMatchlineBlock(Transaction, CurrentDatabase, MatchlineBlockDefinition, NonRectClipPolyline, RotatedViewFrameBlockDefinition, OriginalViewport, Station, AdjacentSheetInfo, LayoutName, PlanPoint, TangentAngle);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool ShouldCreateMatchline(Civil3DAlignment AlignmentSettings, double Station)
        {
            // Passes EDIMFAICMKDPLNAEBDMBMKIGOJHDJABOFFEI from the alignment settings as the
            // length for the overload below.
            return ShouldCreateMatchline(AlignmentSettings.EDIMFAICMKDPLNAEBDMBMKIGOJHDJABOFFEI, Station);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool ShouldCreateMatchline(double lengthofAlignment, double Station)
        {
            var IsBeginMatchlineSetting = HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.CreateFirstMatchlineBlock;

            var IsEndMatchlineSetting = HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.CreateLastMatchlineBlock;

            // A station at or before 0 is refused unless the first-block setting is on, and a
            // station at or past the length unless the last-block setting is on. Example: length
            // 1000, station 1000, last-block off gives false; station 500 always gives true.
            var CheckingBeginMatchline = Station <= 0 && IsBeginMatchlineSetting == false;

            var CheckingEndMatchline = Station >= lengthofAlignment && IsEndMatchlineSetting == false;

            if (CheckingBeginMatchline || CheckingEndMatchline)
            {
                return false;
            }

            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool ShouldCreateMatchline(AdjacentSheetInfo AdjacentSheetInfo)
        {
            // Missing adjacent sheet info allows a block; otherwise its
            // PADGLBBFIONNHDKNPBNMAEJMKADNGGJOJLHP flag decides.
            if (AdjacentSheetInfo == null)
            {
                return true;
            }

            return AdjacentSheetInfo.PADGLBBFIONNHDKNPBNMAEJMKADNGGJOJLHP;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void HandleProfileMatchline(Transaction Transaction, Database CurrentDatabase, AutoCADBlockDefinition MatchlineBlockDefinition, SheetGeneratorPolyline NonRectClipPolyline, BlockTableRecord RotatedViewFrameBlockDefinition, Viewport OriginalViewport, Matrix3d FullTransform, Civil3DAlignment AlignmentSettings, double GeometryStation, ProfileViewProperties Properties, List<NamedDBObject> ExistingBlockDefinitions, List<NamedDBObject> ExistingAttributeDefinitions, double HorizonX, AdjacentSheetInfo AdjacentSheetInfo, string LayoutName)
        {
            var PVSTationStart = AlignmentSettings.IIABJDEEFEJFALAJCPLMKNEFGNKDJHACKIBF(HorizonX);

            var PVLeft = AlignmentSettings.IIABJDEEFEJFALAJCPLMKNEFGNKDJHACKIBF(HorizonX) <= Properties.MIHFMCNEAEOCLLGGNFKLEBHNFANLMFJNPIAO.LKILBJGIJIAALMINCOPMFFBMGDBGJGBLPNIO();

            if (ShouldCreateMatchline(AdjacentSheetInfo))
            {
                // A right-hand block gets angle π, which falls between 0.5π and 1.5π, so
                // CreateMatchlineBlock toggles its flip state when that is configured.
                var Angle = PVLeft ? 0 : Math.PI;
                var Elevation = DFCOLBOOBCEKKHBDFKCPDKPDJJLJHJJMBIEE(Transaction, CurrentDatabase, HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL, AlignmentSettings, Properties, ExistingBlockDefinitions, ExistingAttributeDefinitions, HorizonX, true);
                // Origin starts at GLAOCKIIGPCFNDMBIECGIOCPBBLMDAIEKADL, moves in X by
                // (PVSTationStart − KMHIPLADEFBBEPCIPFLGCEJKBOMELAMBMDKI) ×
                // MNAPHCIONHAKDPOOAJKHAFPAOPAFLNNKKIAH, and in Y by Elevation ×
                // KANALDNLIKKNIPGMCOHEPPMBCEDOGJFNGECN. Example: a difference of 50 with factor 2
                // moves 100 units right.
                var Origin = Properties.GLAOCKIIGPCFNDMBIECGIOCPBBLMDAIEKADL.Add(Vector3d.XAxis.MultiplyBy((PVSTationStart - Properties.MIHFMCNEAEOCLLGGNFKLEBHNFANLMFJNPIAO.KMHIPLADEFBBEPCIPFLGCEJKBOMELAMBMDKI) * Properties.MNAPHCIONHAKDPOOAJKHAFPAOPAFLNNKKIAH)).Add(Vector3d.YAxis.MultiplyBy(Elevation * Properties.KANALDNLIKKNIPGMCOHEPPMBCEDOGJFNGECN));
                var ProfilePoint = Origin.TransformBy(FullTransform);
                CreateMatchlineBlock(Transaction, CurrentDatabase, MatchlineBlockDefinition, NonRectClipPolyline, RotatedViewFrameBlockDefinition, OriginalViewport, AlignmentSettings.BFGIIDLKDAPKPFJKDOOBCBPFIPOJAGKCFPEI(HorizonX, true, null), AdjacentSheetInfo, LayoutName, ProfilePoint, Angle);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void CreateMatchlineBlock(Transaction Transaction, Database CurrentDatabase, AutoCADBlockDefinition MatchlineBlockDefinition, SheetGeneratorPolyline NonRectClipPolyline, BlockTableRecord RotatedViewFrameBlockDefinition, Viewport OriginalViewport, string Station, AdjacentSheetInfo AdjacentSheetInfo, string DrawingNumber, Point3d Position, double Angle)
        {
            // The block starts unrotated at Position; rotation is applied only after its
            // attributes are attached, so the attributes turn with it.
            using (var P3DBlockReference = new BlockReference(Position, MatchlineBlockDefinition.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO))
            {
                // The reference is appended to the view frame definition and registered with the
                // transaction before any attribute is added to it.
                RotatedViewFrameBlockDefinition.AppendEntity(P3DBlockReference);
                Transaction.AddNewlyCreatedDBObject(P3DBlockReference, true);
                // Each attribute definition of the matchline block yields one attribute reference,
                // positioned from the block's current transform.
                var AttributesMap = SheetGenerator.KBAEBNHPMIGMAHBMKBBKAACHINKOMINMDBNB(Transaction, MatchlineBlockDefinition.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO);
                foreach (ObjectId AttributeMap in AttributesMap)
                {
                    using (var attDef = Transaction.GetObject(AttributeMap, OpenMode.ForRead) as AttributeDefinition)
                    {
                        using (var attRef = new AttributeReference())
                        {
                            attRef.SetAttributeFromBlock(attDef, P3DBlockReference.BlockTransform);

                            P3DBlockReference.AttributeCollection.AppendAttribute(attRef);

                            // Attributes are matched by prompt, not tag, using case-sensitive
                            // string equality; only the first matching branch runs, and attributes
                            // matching none keep their default text.
                            if (attDef.Prompt.Equals(HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.MatchlineBlockStationAttribute))
                            {
                                attRef.TextString = Station;
                            }
                            else if (AdjacentSheetInfo != null && attDef.Prompt.Equals(HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.MatchlineBlockAdjacentSheetNameAttribute))
                            {
                                SetAdjacentSheetField(Transaction, CurrentDatabase, attRef, DrawingNumber, "?drawingNumber=", AdjacentSheetInfo);
                            }
                            else if (AdjacentSheetInfo != null && attDef.Prompt.Equals(HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.MatchlineBlockAdjacentSheetNumberAttribute))
                            {
                                SetAdjacentSheetField(Transaction, CurrentDatabase, attRef, DrawingNumber, "?autoOpenBookmark=", AdjacentSheetInfo);
                            }

                            // Each attribute is registered with the transaction only after it has
                            // been appended and its text or field set.
                            Transaction.AddNewlyCreatedDBObject(attRef, true);
                        }
                    }
                }
                // The flip logic runs only when a flip-state attribute name is configured, and
                // only for angles strictly between 90° and 270°.
                if (!string.Equals(HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.MatchlineBlockFlipStateAttribute, string.Empty))
                {
                    if ((Angle > (0.5 * Math.PI)) && (Angle < (1.5 * Math.PI)))
                    {
                        // The dynamic property is the first one accepted by
                        // GDNKEIHGIGHKALGBFKDCBFLGKKMJGCGJBPAE; none found leaves the angle
                        // unchanged.
                        var DynamicProperty = SheetGenerator.MPPOMPGLFPBHCJLOBFODACGDDEEDACJPMFAO(P3DBlockReference).FirstOrDefault(GDNKEIHGIGHKALGBFKDCBFLGKKMJGCGJBPAE);

                        if (DynamicProperty != null)
                        {
                            // Sets the first allowed value that differs from the current one,
                            // which with two states toggles it; if every allowed value equals the
                            // current one, nothing changes.
                            foreach (object State in DynamicProperty.GetAllowedValues())
                            {
                                if (DynamicProperty.Value.Equals(State))
                                {
                                    continue;
                                }
                                DynamicProperty.Value = State;
                                break;
                            }
                            // Taking π off offsets the toggled state. Example: 3.64 becomes 0.5,
                            // so the block turns by −0.5 rather than −3.64.
                            Angle = Angle - Math.PI;
                        }
                    }

                }

                // Rotation is by −Angle about Z through Position, so a positive angle turns the
                // block clockwise.
                var Rotation = Matrix3d.Rotation(-Angle, Vector3d.ZAxis, Position);

                P3DBlockReference.TransformBy(Rotation);

                P3DBlockReference.Layer = HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.MatchlineBlockLayer;

                // The record type follows the clip polyline: plan viewshapes give
                // BasePlanMatchlineBlock, anything else BaseProfileMatchlineBlock.
                SheetGeneratorEntityType Flag =
                    NonRectClipPolyline.EPCKPBHFGHCKNAKBOMGHKGFKBIBHPMFFJJLO() == SheetGeneratorEntityType.PlanViewshape
                        ? SheetGeneratorEntityType.BasePlanMatchlineBlock
                        : SheetGeneratorEntityType.BaseProfileMatchlineBlock;

                // Records the new block under that type with two values from the clip polyline and
                // the viewport id; this needs the Id assigned by AppendEntity above.
                SheetGenerator.HEHFALLNJOKMMBLMPGMGFLODPJCHBLOPHIBM(Transaction, Flag, P3DBlockReference.Id, NonRectClipPolyline.GANLGDDAMECIOMHLOANNKHJEDNNKEAJGDPDO(), NonRectClipPolyline.KPCLLJNCICJEIAPCCDNGIOKBJPFJKMBBIEFN(), OriginalViewport.Id);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void SetAdjacentSheetField(Transaction Transaction, Database CurrentDatabase, AttributeReference AttRef, string DwgNoValue, string HyperLinkPrefix, AdjacentSheetInfo AdjacentSheetInfo)
        {
            // Null adjacent info or a blank drawing number leaves the attribute's default text in
            // place.
            var Left = AdjacentSheetInfo == null;

            if (!Left)
            {
                var AdjacentDwgNo = DwgNoValue;

                if (!string.IsNullOrWhiteSpace(AdjacentDwgNo))
                {
                    // The field code joins the sheet set file setting, the drawing number, an
                    // adjacent sheet value, the hyperlink prefix and a second adjacent value, and
                    // requests SheetSetProp_SheetTitle with the "%lk" format.
                    using (var Field = new Field("%<\\AcVar SheetSetProp " + HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.SheetSetFile + "" + AdjacentDwgNo + "" + AdjacentSheetInfo.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO + "" + HyperLinkPrefix + "" + AdjacentSheetInfo.HCKOAMDDJLEHJDGAJLHNPMIECDNCCAIHPDFD + " SheetSetProp_SheetTitle \\f \"%lk\">%"))
                    {
                        Field.EvaluationOption = FieldEvaluationOptions.Automatic;

                        // Evaluating once now lets the attribute show a value at once instead of
                        // waiting for the next automatic field update.
                        Field.Evaluate((int)FieldEvaluationOptions.Automatic, CurrentDatabase);

                        AttRef.SetField(Field);

                        // The field is registered only after SetField has attached it to the
                        // attribute.
                        Transaction.AddNewlyCreatedDBObject(Field, true);
                    }
                }
            }
        }

        /// <summary>
        /// Returns ids of block references whose owner is the rotated view frame definition and
        /// whose insertion point lies within the viewport's paper-space bounds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static List<ObjectId> FindExistingMatchlines(Database DB, BlockTableRecord RotatedViewFrameBlockDefinition, Viewport OriginalViewport, Transaction Transaction, List<SheetGeneratorBlockReference> BlocksToCopy)
        {
            var PolygonBlockRefIds = new List<ObjectId>();

            // Get bounding box in PSPACE of the viewport equal to the viewport object in PSPACE
            var VPBounds = SheetGenerator.JANJAAONNBNJMBIKGPPNNDOHMDPJKBEGEDLC(OriginalViewport.Id, DB, Transaction);

            // Find Block that equal to the viewFrame
            foreach (var Handle in BlocksToCopy)
            {
                using (var BlockReference = Transaction.GetObject(Handle.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO, OpenMode.ForRead) as BlockReference)
                {
                    if (BlockReference.BlockId.Equals(RotatedViewFrameBlockDefinition.Id))
                    {
                        // All four bounds checks are inclusive, so a block inserted exactly on the
                        // viewport edge still counts as existing and is deleted.
                        if (BlockReference.Position.X >= VPBounds.MinX)
                        {
                            if (BlockReference.Position.Y >= VPBounds.MinY)
                            {
                                if (BlockReference.Position.X <= VPBounds.MaxX)
                                {
                                    if (BlockReference.Position.Y <= VPBounds.MaxY)
                                    {
                                        PolygonBlockRefIds.Add(BlockReference.Id);
                                    }
                                }
                            }
                        }
                    }

                }
            }
            return PolygonBlockRefIds;
        }

        /// <summary>
        /// Copies a viewshape polyline into the view frame definition and makes that copy the
        /// viewport's non-rectangular clip boundary.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void AddClippedViewshape(Transaction Transaction, Database CurrentDatabase, List<SheetGeneratorPolyline> ViewshapePolylines, Viewport OriginalViewport, BlockReference P3DBlockReference, SheetGeneratorPolyline PlinePoly, bool Left, BlockTableRecord RotatedViewframeBlockDefinition, Matrix3d Transform)
        {
            using (var Poly = Transaction.GetObject(PlinePoly.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO, OpenMode.ForRead) as Polyline)
            {
                // A source object that is not a polyline leaves the viewport unchanged.
                if (Poly != null)
                {
                    using (var ClippedPolyline = Poly.Clone() as Polyline)
                    {
                        // The clone is moved by the matrix that
                        // DNMHJGGNKPOJNGACCFDNNBMLEHHFIKKIGNGB builds from the viewport, the block
                        // reference and Transform; the source polyline stays where it is.
                        ClippedPolyline.TransformBy(DNMHJGGNKPOJNGACCFDNNBMLEHHFIKKIGNGB(OriginalViewport, P3DBlockReference, Transform));

                        RotatedViewframeBlockDefinition.AppendEntity(ClippedPolyline);
                        Transaction.AddNewlyCreatedDBObject(ClippedPolyline, true);

                        // Left selects the PlanViewshape record type and false selects
                        // ProfileViewshape.
                        SheetGenerator.HEHFALLNJOKMMBLMPGMGFLODPJCHBLOPHIBM(Transaction, Left ? SheetGeneratorEntityType.PlanViewshape : SheetGeneratorEntityType.ProfileViewshape, ClippedPolyline.Id, PlinePoly.GANLGDDAMECIOMHLOANNKHJEDNNKEAJGDPDO(), PlinePoly.KPCLLJNCICJEIAPCCDNGIOKBJPFJKMBBIEFN(), OriginalViewport.Id);
                        // The clip can be assigned only after AppendEntity, since
                        // ClippedPolyline.Id exists only once the polyline is in the database; the
                        // viewport also takes the polyline's layer.
                        OriginalViewport.NonRectClipEntityId = ClippedPolyline.Id;
                        OriginalViewport.NonRectClipOn = true;
                        OriginalViewport.Layer = ClippedPolyline.Layer;
                        return;
                    }
                }
            }
        }
    }
}
