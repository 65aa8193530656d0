/*
 * Creates matchline blocks on a sheet layout and holds helpers that find block references and
 * viewports in a layout, draw a print-area rectangle over a viewport, and place or reuse a north
 * arrow. AddMatchlineBlocks is the entry point. It passes each id returned by
 * NAGCNADKFJPEAHEILINOIEKHOMAEIDCGMAHH to EDBCKNENKCOOMBPLIIPLJFENLEAIHOIJAMCI and builds a
 * model-to-sheet transform from the viewport. It then branches on the viewshape type: plan shapes
 * get points and angles from the alignment and the viewport's clip boundary, and profile shapes
 * get them from the profile view grid. Both paths hand the final point and angle to
 * DEOBMIKHMNAAOJGHIEOAKLHNIFJHLPIGIEEN, and created entities are recorded through
 * HEHFALLNJOKMMBLMPGMGFLODPJCHBLOPHIBM with the viewport id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows.Data;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Autodesk.AutoCAD.ApplicationServices;
using System.Drawing.Imaging;
using TELBEZO.Common;

namespace TELBEZO.CIM.SheetGenerator
{
    partial class Layouts : AddinHelper
	{

		/// <summary>
		/// Returns ids of the layout's block references whose name equals blockName, sorted by the
		/// top Y of their geometric extents, lowest first. The name test is case-sensitive, and
		/// references with a null definition id are skipped.
		/// </summary>
		private static List<ObjectId> GetBlockReferencesByName( Transaction transaction, BlockTableRecord layout, string blockName )
		{

			Dictionary<ObjectId, double> blockTops = new Dictionary<ObjectId, double>();

			foreach (ObjectId entityId in layout)
			{

				// Comparing the runtime class of the id avoids opening entities that are not block
				// references.
				if (entityId.ObjectClass.Equals( RXObject.GetClass( typeof( BlockReference ) ) ))
				{

					using ( BlockReference blockReference = transaction.GetObject( entityId, OpenMode.ForRead ) as BlockReference )
					{

						if (!blockReference.BlockTableRecord.IsNull)
						{

							string name = blockReference.Name;

							// The reference's own Name can differ from the dynamic definition's
							// name, so the dynamic definition is read instead.
							if (blockReference.IsDynamicBlock)
							{

								using ( BlockTableRecord dynamicBlock = transaction.GetObject( blockReference.DynamicBlockTableRecord, OpenMode.ForRead ) as BlockTableRecord )
								{
									// Keeps only the text after the last '|', so a definition
									// named "Xref|Matchline" matches "Matchline"; a name without
									// '|' is kept whole.
									name = dynamicBlock.Name.Split( new char[] { '|' } ).Last();
								}

							}

							if (string.Equals( name, blockName ))
							{
								blockTops.Add( entityId, blockReference.GeometricExtents.MaxPoint.Y );
							}

						}

					}

				}

			}

			// OrderBy is stable, so references with equal tops keep their order in the layout.
			return blockTops.OrderBy( entry => entry.Value ).Select( entry => entry.Key ).ToList();

		}

		/// <summary>
		/// Collects ids of every entity in the layout whose class is Viewport, in layout order,
		/// without opening them.
		/// </summary>
		private static List<ObjectId> GetViewportIds( Transaction transaction, BlockTableRecord layout )
		{

			List<ObjectId> viewportIds = new List<ObjectId>();

			foreach (ObjectId entityId in layout)
			{

				if (entityId.ObjectClass.Equals( RXObject.GetClass( typeof( Viewport ) ) ))
				{
					viewportIds.Add( entityId );
				}

			}

			return viewportIds;

		}

		/// <summary>
		/// Draws a closed rectangle the size of the title block, scaled by the combined block and
		/// given transform and by the viewport's CustomScale, centred on the viewport's centre
		/// point. It is added to the layout and recorded as a print-area polyline for this
		/// viewport.
		/// </summary>
		private static void CreatePrintAreaPolyline( Transaction transaction, Database database, Viewport viewport, BlockReference titleBlock, SheetGeneratorPolyline polyline, Matrix3d transform, BlockTableRecord layout )
		{

			Matrix3d blockTransform = titleBlock.BlockTransform.PreMultiplyBy( transform );

			using ( BlockReference blockCopy = titleBlock.Clone() as BlockReference )
			{

				// Undoes the clone's own transform so KCFEHELJEKIMOEAFNOEEBGEEEEEFHKICKNLP
				// measures the block untransformed; the scale is reapplied on the next lines.
				blockCopy.TransformBy( blockCopy.BlockTransform.Inverse() );

				double scale = blockTransform.GetScale();

				Point2d size = SheetGenerator.KCFEHELJEKIMOEAFNOEEBGEEEEEFHKICKNLP( blockCopy ).MultiplyBy( scale * viewport.CustomScale );

				using ( Polyline printArea = new Polyline() )
				{

					Point3d center = viewport.CenterPoint;

					// The corner is the centre minus half the size. For size 400x300 at centre
					// (500,400) the corner is (300,250), and the vertices run (300,250),
					// (300,550), (700,550), (700,250).
					center = center.Subtract( Vector3d.XAxis.MultiplyBy( size.X / 2 ) );

					Point2d corner = AutoCADObjectExtensions.JIAOOPGIMOFOPNOHOBAAIIFKBFEAHIKCFHNB( center.Subtract( Vector3d.YAxis.MultiplyBy( size.Y / 2 ) ) );

					printArea.AddVertexAt( 0, corner, 0, 0, 0 );

					printArea.AddVertexAt( 1, corner.Add( Vector2d.YAxis.MultiplyBy( size.Y ) ), 0, 0, 0 );

					printArea.AddVertexAt( 2, corner.Add( Vector2d.YAxis.MultiplyBy( size.Y ) ).Add( Vector2d.XAxis.MultiplyBy( size.X ) ), 0, 0, 0 );

					printArea.AddVertexAt( 3, corner.Add( Vector2d.XAxis.MultiplyBy( size.X ) ), 0, 0, 0 );

					printArea.TransformBy( Matrix3d.Scaling( 1, viewport.CenterPoint ) );

					printArea.Closed = true;

					layout.AppendEntity( printArea );

					transaction.AddNewlyCreatedDBObject( printArea, true );

					SheetGenerator.HEHFALLNJOKMMBLMPGMGFLODPJCHBLOPHIBM( transaction, SheetGeneratorEntityType.LayoutPrintAreaPolyline, printArea.Id, polyline.GANLGDDAMECIOMHLOANNKHJEDNNKEAJGDPDO(), polyline.KPCLLJNCICJEIAPCCDNGIOKBJPFJKMBBIEFN(), viewport.Id );

				}

			}

		}

		/// <summary>
		/// Does nothing when no north arrow definition is given. Otherwise it reuses the existing
		/// north arrow block nearest the viewport centre, or inserts a new one at the viewport's
		/// lower-left extents corner. Either way the arrow is recorded against this viewport.
		/// </summary>
		private static void PlaceNorthArrow( Transaction transaction, Database database, List<SheetGeneratorBlockReference> northArrowBlocks, SheetGeneratorPolyline polyline, AutoCADBlockDefinition northArrowDefinition, BlockTableRecord layout, Viewport viewport )
		{

			if (northArrowDefinition != null)
			{

				SheetGeneratorBlockReference existingBlock = northArrowBlocks.OrderBy( block => GetDistanceToViewportCenter( transaction, viewport, block ) ).FirstOrDefault();

				bool exists = existingBlock != null;

				using ( BlockReference northArrow = exists ? transaction.GetObject( existingBlock.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO, OpenMode.ForWrite ) as BlockReference : new BlockReference( viewport.GeometricExtents.MinPoint, northArrowDefinition.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO ) )
				{

					// The third argument is true only for a newly created block.
					DKHBMPBNILNNMAMMHBBHOPPDBNGOGBCNMIGC( northArrow, viewport, !exists );

					// Only a new reference is appended and registered with the transaction; a
					// reused one already belongs to the database.
					if (!exists)
					{

						layout.AppendEntity( northArrow );

						transaction.AddNewlyCreatedDBObject( northArrow, true );

					}

					SheetGenerator.HEHFALLNJOKMMBLMPGMGFLODPJCHBLOPHIBM( transaction, SheetGeneratorEntityType.NorthArrowBlock, northArrow.Id, polyline.GANLGDDAMECIOMHLOANNKHJEDNNKEAJGDPDO(), polyline.KPCLLJNCICJEIAPCCDNGIOKBJPFJKMBBIEFN(), viewport.Id );

				}

			}

		}

		/// <summary>
		/// Distance between the centre of the viewport geometry's bounds and the midpoint of the
		/// block's two corner points. Example: bounds 0..100 by 0..50 give centre (50,25); corners
		/// (40,20) and (60,30) also give (50,25), so the distance is 0.
		/// </summary>
		private static double GetDistanceToViewportCenter( Transaction transaction, Viewport viewport, SheetGeneratorBlockReference block )
		{

			ViewportGeometry geometry = SheetGenerator.JANJAAONNBNJMBIKGPPNNDOHMDPJKBEGEDLC( viewport.Id, viewport.Database, transaction );

			double viewportCenterX = ( geometry.MaxX + geometry.MinX ) / 2;

			double viewportCenterY = ( geometry.MaxY + geometry.MinY ) / 2;

			double blockCenterX = ( block.KKFIIANEJPNAPKMCGADGOGMGKHGDFHDAODCN().X + block.HKKHOECPEIPCPMGIIBBOHEBOHIBOAGIFOGPK().X ) / 2;

			double blockCenterY = ( block.KKFIIANEJPNAPKMCGADGOGMGKHGDFHDAODCN().Y + block.HKKHOECPEIPCPMGIIBBOHEBOHIBOAGIFOGPK().Y ) / 2;

			Point2d blockCenter = new Point2d( blockCenterX, blockCenterY );

			Point2d viewportCenter = new Point2d( viewportCenterX, viewportCenterY );

			return viewportCenter.GetDistanceTo( blockCenter );

		}

		private void AddMatchlineBlocks( Transaction transaction,  Database  database,  Civil3DAlignment  alignment,  SheetGeneratorBaseDBObject  baseObject,  List<NamedDBObject> firstNamedObjects,  List<NamedDBObject> secondNamedObjects,  AutoCADBlockDefinition  matchlineDefinition,  List<SheetGeneratorBlockReference> planMatchlineBlocks, List<SheetGeneratorBlockReference> profileMatchlineBlocks, BlockReference titleBlock, SheetGeneratorPolyline polyline, SheetGeneratorPolyline adjacentPolyline,  BlockTableRecord  layout,  Viewport  viewport,  AdjacentSheetInfo  previousSheet,  AdjacentSheetInfo  nextSheet,  string  layoutName )
		{

			// When the CreateMatchlineBlocks flag is off, nothing below runs.
			if (HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.CreateMatchlineBlocks)
			{


			    foreach (ObjectId matchlineId in NAGCNADKFJPEAHEILINOIEKHOMAEIDCGMAHH(  database,  layout,  viewport,  transaction, planMatchlineBlocks ))
				{

					SheetGenerator.EDBCKNENKCOOMBPLIIPLJFENLEAIHOIJAMCI(  layout.Id,  transaction,  matchlineId );

				}

				 // Matrix products apply the right-hand factor first, so swapping these factors
				 // changes the result.
				 Matrix3d  viewportTransform =  AutoCADObjectExtensions.DDLOKHJFMANGIOJLHIAPFCKLDAJIJHFBIHDC(  viewport ) *  AutoCADObjectExtensions.AMLHOJKBGMJFDFDGDPNMHPLEKFNPIOAMNPLA(  viewport );

				if ( polyline.EPCKPBHFGHCKNAKBOMGHKGFKBIBHPMFFJJLO() ==  SheetGeneratorEntityType.PlanViewshape )
				{

					using ( Alignment  alignmentEntity =  transaction.GetObject(  alignment.LCHLOPFIMBPHJOOECDGGPMKNCMLJDCIBMFNO,  OpenMode.ForRead ) as  Alignment )
					{


						using ( Polyline  clipPolyline =  transaction.GetObject(  viewport.NonRectClipEntityId,  OpenMode.ForRead ) as  Polyline )
						{


							 // The alignment's matrix is applied first, then the viewport
							 // transform.
							 Matrix3d  transform =  viewportTransform *  alignment.ELAOOOBOPCDHBGMMENBIALBLIOCDBPNNNAIC.PEKPKPBKDCMHLNJPHPNNEFDPNMIMBJGLBJFA;

							// The first block uses the lower bound of the
							// MJLIMKMHGNILHAPPFPJKBKJPKGBABEBCNJBF range and the previous sheet.
							// The second uses the upper bound and the next sheet. Each label text
							// comes from BFGIIDLKDAPKPFJKDOOBCBPFIPOJAGKCFPEI on the matching
							// bound of the DBDNOJNHIPBANNKJDPKGIGFPMHEOHHNKJPCN range.
							AddPlanMatchlineBlock(  transaction,  database,  matchlineDefinition,  polyline,  layout,  viewport,  transform,  alignmentEntity,  clipPolyline,  polyline.MJLIMKMHGNILHAPPFPJKBKJPKGBABEBCNJBF().KMHIPLADEFBBEPCIPFLGCEJKBOMELAMBMDKI,  alignment.BFGIIDLKDAPKPFJKDOOBCBPFIPOJAGKCFPEI( polyline.DBDNOJNHIPBANNKJDPKGIGFPMHEOHHNKJPCN().KMHIPLADEFBBEPCIPFLGCEJKBOMELAMBMDKI,  true,  null ),  previousSheet,  layoutName );

							AddPlanMatchlineBlock(  transaction,  database,  matchlineDefinition,  polyline,  layout,  viewport,  transform,  alignmentEntity,  clipPolyline,  polyline.MJLIMKMHGNILHAPPFPJKBKJPKGBABEBCNJBF().MHCJDKFGGLKIFGPNBAKDEKDECBKBKJLJNFIE,  alignment.BFGIIDLKDAPKPFJKDOOBCBPFIPOJAGKCFPEI( polyline.DBDNOJNHIPBANNKJDPKGIGFPMHEOHHNKJPCN().MHCJDKFGGLKIFGPNBAKDEKDECBKBKJLJNFIE,  true,  null ),  nextSheet,  layoutName );


							// Ends the method after the two plan blocks, so the profile branch is
							// never reached for plan shapes.
							return;


						}



					}


				}


				// Profile blocks need both the profile viewshape type and the
				// CreateProfileMatchlineBlocks flag.
				if ( polyline.EPCKPBHFGHCKNAKBOMGHKGFKBIBHPMFFJJLO() ==  SheetGeneratorEntityType.ProfileViewshape &&  HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.CreateProfileMatchlineBlocks )
				{


				    foreach (ObjectId matchlineId in NAGCNADKFJPEAHEILINOIEKHOMAEIDCGMAHH(  database,  layout,  viewport,  transaction, profileMatchlineBlocks ))
					{

						SheetGenerator.EDBCKNENKCOOMBPLIIPLJFENLEAIHOIJAMCI(  layout.Id,  transaction,  matchlineId );

					}

					 ProfileViewProperties  profileView =  new ProfileViewProperties(  transaction,  database.Cannoscale.Scale,  baseObject );

					 Matrix3d  transform =  viewportTransform *  baseObject.ELAOOOBOPCDHBGMMENBIALBLIOCDBPNNNAIC.PEKPKPBKDCMHLNJPHPNNEFDPNMIMBJGLBJFA;



					 // An empty or whitespace setting means no offset. Otherwise double.Parse
					 // reads it with the current culture and throws a FormatException on text that
					 // is not a number.
					 double  horizontalOffset =  string.IsNullOrWhiteSpace(  HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.MatchlineHorizontalOffset ) ? 0 : double.Parse(  HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.MatchlineHorizontalOffset );


					 // When the adjacent shape is a plan viewshape, its
					 // DBDNOJNHIPBANNKJDPKGIGFPMHEOHHNKJPCN range is used; otherwise this
					 // polyline's own MJLIMKMHGNILHAPPFPJKBKJPKGBABEBCNJBF range.
					 ClosedRange range =  adjacentPolyline != null &&  adjacentPolyline.EPCKPBHFGHCKNAKBOMGHKGFKBIBHPMFFJJLO() ==  SheetGeneratorEntityType.PlanViewshape ?  adjacentPolyline.DBDNOJNHIPBANNKJDPKGIGFPMHEOHHNKJPCN() :  polyline.MJLIMKMHGNILHAPPFPJKBKJPKGBABEBCNJBF() ;

					// The offset moves both stations inward. For range 1000..1500 with offset 20,
					// the blocks go at 1020 (previous sheet) and 1480 (next sheet).
					AddProfileMatchlineBlock(  transaction,  database,  matchlineDefinition,  polyline,  layout,  viewport,  transform,  alignment,  alignment.DFAIDKPFFOLJKHLPPPPMNMFEPGJNNEKLFMBM,  profileView,  firstNamedObjects,  secondNamedObjects,  range.KMHIPLADEFBBEPCIPFLGCEJKBOMELAMBMDKI + horizontalOffset,  previousSheet,  layoutName );

					AddProfileMatchlineBlock(  transaction,  database,  matchlineDefinition,  polyline,  layout,  viewport,  transform,  alignment,  alignment.DFAIDKPFFOLJKHLPPPPMNMFEPGJNNEKLFMBM,  profileView,  firstNamedObjects,  secondNamedObjects,  range.MHCJDKFGGLKIFGPNBAKDEKDECBKBKJLJNFIE - horizontalOffset,  nextSheet,  layoutName );





				}


			}






		}

		/// <summary>
		/// Places one plan matchline block at the given station, unless the adjacent sheet's flag
		/// turns it off.
		/// </summary>
		private void AddPlanMatchlineBlock( Transaction transaction,  Database  database,  AutoCADBlockDefinition  matchlineDefinition,  SheetGeneratorPolyline  polyline,  BlockTableRecord  layout,  Viewport  viewport,  Matrix3d  transform,  Alignment  alignmentEntity,  Polyline  clipPolyline,  double station,  string  sheetName,  AdjacentSheetInfo adjacentSheet,  string layoutName )
		{

			if (ShouldCreateMatchlineBlock(adjacentSheet))
			{

			     Point3d  insertionPoint =  SheetGenerator.BHDKACLCNKPBDJLNFBAKCCDLNBCDPJPIMLEF(  alignmentEntity,  station ).TransformBy(  transform );

			    double  rotation;
				{
				     Vector3d  direction =  SheetGenerator.OFNLNCNNHHCMBOJHPNOBMDFNGFIEIGDMGLKO(  alignmentEntity,  station );
					 
					 direction = direction.TransformBy(  transform);
					 
					 // Starts from the alignment's transformed direction, measured from the X axis
					 // about Z.
					 rotation = direction.GetAngleTo( Vector3d.XAxis, Vector3d.ZAxis );

					// If the clip boundary gives a derivative at the insertion point, its angle
					// from the Y axis replaces the alignment-based angle. If the call throws, the
					// exception is swallowed and the earlier angle stays.
					try
					{

						direction = ((Curve)clipPolyline).GetFirstDerivative( insertionPoint);

						rotation = direction.GetAngleTo( Vector3d.YAxis, Vector3d.ZAxis );

						
					}
					catch (System.Exception)
					{
					}
					



				     Point2d  offsetPoint =  AutoCADObjectExtensions.JIAOOPGIMOFOPNOHOBAAIIFKBFEAHIKCFHNB(  insertionPoint ).Add(  Vector2d.XAxis );

				     // A point one unit along X from the insertion point, rotated by minus the
				     // angle, tests which side of the clip boundary the block faces.
				     Point2d  testPoint =  offsetPoint.TransformBy(  Matrix2d.Rotation(  -rotation,  AutoCADObjectExtensions.JIAOOPGIMOFOPNOHOBAAIIFKBFEAHIKCFHNB(  insertionPoint ) ));

					if (!PolygonFunctions.JCEMIMICHCDHGICJFACBHCPEDHJFIENNJEDC(  PolygonFunctions.KCPNDLDLHNLAGFGEHLEBIEPCHCLLDAAAHMIN( clipPolyline, Matrix3d.Identity ),  testPoint))
					{

						// If the test point falls outside the clip boundary, the block is turned
						// half a turn and kept non-negative. Example: 0.5 becomes 0.5 - π ≈ -2.64,
						// then ≈ 3.64.
						rotation-= Math.PI;


						if ( rotation < 0)
						{
							rotation += 2 * Math.PI;
						}



					}

					DEOBMIKHMNAAOJGHIEOAKLHNIFJHLPIGIEEN(transaction,  database,  matchlineDefinition,  polyline,  layout,  viewport,  sheetName,  adjacentSheet,  layoutName,  insertionPoint,  rotation );

				}

			}



		}

		/// <summary>
		/// Overload that takes the length from the alignment's EDIMFAICMKDPLNAEBDMBMKIGOJHDJABOFFEI
		/// member.
		/// </summary>
		private bool ShouldCreateMatchlineBlock(  Civil3DAlignment  alignment, double station )
		{

			return ShouldCreateMatchlineBlock(  alignment.EDIMFAICMKDPLNAEBDMBMKIGOJHDJABOFFEI, station );
		}

		private bool ShouldCreateMatchlineBlock( double length, double station )
		{

			// A station at or before 0 needs CreateFirstMatchlineBlock, and one at or past the
			// length needs CreateLastMatchlineBlock. For length 500, station 0 needs the first
			// flag, 500 needs the last, and 250 passes without either.
			return ( station > 0 ||  HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.CreateFirstMatchlineBlock ) && ( station < length ||  HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL.CreateLastMatchlineBlock );

		}

		private bool ShouldCreateMatchlineBlock(  AdjacentSheetInfo  adjacentSheet )
		{

			// With no adjacent sheet info the block is always created; otherwise the adjacent
			// sheet's PADGLBBFIONNHDKNPBNMAEJMKADNGGJOJLHP flag decides.
			if ( adjacentSheet == null)
			{

				return true;


			}


			return adjacentSheet.PADGLBBFIONNHDKNPBNMAEJMKADNGGJOJLHP;

		}

		/// <summary>
		/// Places one profile matchline block at the given station on the profile view grid. It
		/// faces 0 when the converted station is at or before LKILBJGIJIAALMINCOPMFFBMGDBGJGBLPNIO
		/// of the view's range, and π past it.
		/// </summary>
		private void AddProfileMatchlineBlock( 
			Transaction transaction,
			 Database  database,
			 AutoCADBlockDefinition  matchlineDefinition,
			 SheetGeneratorPolyline polyline,
			 BlockTableRecord  layout,
			 Viewport  viewport,
			 Matrix3d transform,
			 Civil3DAlignment  alignment,
			double length,
			 ProfileViewProperties profileView,
			 List<NamedDBObject>  firstNamedObjects,
			 List<NamedDBObject> secondNamedObjects,
			double station,
			 AdjacentSheetInfo  adjacentSheet,
			 string  layoutName )
		{

			double stationValue = alignment.IIABJDEEFEJFALAJCPLMKNEFGNKDJHACKIBF(station);



			Boolean isBeforeEnd =  alignment.IIABJDEEFEJFALAJCPLMKNEFGNKDJHACKIBF(station) <=  profileView.MIHFMCNEAEOCLLGGNFKLEBHNFANLMFJNPIAO.LKILBJGIJIAALMINCOPMFFBMGDBGJGBLPNIO();

			if( ShouldCreateMatchlineBlock( adjacentSheet ))
			{
				Double rotation = isBeforeEnd ? 0 : Math.PI;



				Double elevationOffset =  DFCOLBOOBCEKKHBDFKCPDKPDJJLJHJJMBIEE( transaction,  database,   HMPFJMFBNAJHHPCJAHHCPBMAINEJILJOMHCL,   alignment,   profileView,   firstNamedObjects,   secondNamedObjects,  station, true );

				
				// Add returns a new point, so reading origin by reference leaves the profile
				// view's origin unchanged.
				ref Point3d origin = ref profileView.GLAOCKIIGPCFNDMBIECGIOCPBBLMDAIEKADL;

				 Vector3d direction =  Vector3d.XAxis;

				 // X is the converted station minus the range start, times
				 // MNAPHCIONHAKDPOOAJKHAFPAOPAFLNNKKIAH, and Y is elevationOffset times
				 // KANALDNLIKKNIPGMCOHEPPMBCEDOGJFNGECN. With origin (0,0), station 1200, start
				 // 1000, multiplier 0.1, offset 5 and Y multiplier 1, the point is (20,5).
				 Point3d  location =  origin.Add(  direction.MultiplyBy(( stationValue -  profileView.MIHFMCNEAEOCLLGGNFKLEBHNFANLMFJNPIAO.KMHIPLADEFBBEPCIPFLGCEJKBOMELAMBMDKI ) *  profileView.MNAPHCIONHAKDPOOAJKHAFPAOPAFLNNKKIAH ));

				  direction =  Vector3d.YAxis;

				location = location.Add(direction.MultiplyBy( elevationOffset * profileView.KANALDNLIKKNIPGMCOHEPPMBCEDOGJFNGECN));

				Point3d insertionPoint = location.TransformBy( transform);

				// The label text is built from the raw station, not from the converted
				// stationValue.
				DEOBMIKHMNAAOJGHIEOAKLHNIFJHLPIGIEEN(transaction,  database,  matchlineDefinition,  polyline,  layout,  viewport,  alignment.BFGIIDLKDAPKPFJKDOOBCBPFIPOJAGKCFPEI(station, true, null),  adjacentSheet,  layoutName, insertionPoint, rotation);




			}







		}












        
    }
}
