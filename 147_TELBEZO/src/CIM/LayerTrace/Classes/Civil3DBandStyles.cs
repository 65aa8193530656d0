/*
 * Collects Civil 3D band styles of eight kinds from the civil document's style collections, each
 * wrapped together with the text style names its labels use, and can rename one text style to
 * another within a single band style. GetAllBandStyles reads every collection in one transaction
 * and passes each style's label style ids to GetLabelStylesFromBandStyle, which reads names
 * through GetStyleNameFromLabelStyle and removes duplicates. SwapTextStyle reopens the wrapped
 * style by the Id held in the base class, picks the branch for its concrete type, and hands the
 * same label style ids to ReplaceTextStyleFromBandStyle. Only horizontal geometry styles also have
 * their own TextStyle read and swapped directly.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.C3D.LayerStyles;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.LayerTrace.Classes
{
	/// <summary>
	/// Wraps one band style with the text style names found when the wrapper was built; instances
	/// are created only through GetAllBandStyles because the constructor is private.
	/// </summary>
	class Civil3DBandStyles : Civil3DStyle
	{
		/// <summary>
		/// Distinct text style names as collected at construction; SwapTextStyle does not update
		/// this list.
		/// </summary>
		internal List<string> textStyles;

		[MethodImpl(MethodImplOptions.NoInlining)]

		private Civil3DBandStyles(BandStyle bandStyle, List<string> textStyle, string typeName = null) : base(bandStyle, typeName)
		{
			// Keeps the list passed in rather than a copy of it.
			textStyles = textStyle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		private static string GetStyleNameFromLabelStyle(Transaction transaction, ObjectId labelStyleId)
		{
			// Band styles can leave a label slot unset, so a null id yields null, which the caller
			// skips.
			if (labelStyleId.IsNull)
				return null;

			// The label's text style name is read from its label properties, and the opened object
			// is disposed when the using block ends.
			using (LabelStyle style = transaction.GetObject(labelStyleId, OpenMode.ForRead) as LabelStyle)
				return style.Properties.Label.TextStyle.Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		private static List<string> GetLabelStylesFromBandStyle(Transaction transaction, List<string> computedTextStyles = null,
			params ObjectId[] labelStyleIds)
		{
			// A null list becomes a new empty list; callers can seed it, as horizontal geometry
			// does with the band's own TextStyle.
			computedTextStyles = computedTextStyles ?? new List<string>();

			foreach (ObjectId labelStyleId in labelStyleIds)
			{
				string label = GetStyleNameFromLabelStyle(transaction, labelStyleId);

				// Null names from unset label slots are not added.
				if (label != null) computedTextStyles.Add(label);
			}

			// Distinct keeps the first occurrence in order and compares names case-sensitively; a
			// seed of "Standard" plus labels "Standard" and "Notes" returns "Standard", "Notes". A
			// new list is returned, so the list passed in still holds the duplicates.
			return computedTextStyles.Distinct().ToList();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		private static void ReplaceTextStyleFromBandStyle(Transaction transaction, TextStyleTableRecord oldStyleRecord, TextStyleTableRecord newStyleRecord,
			params ObjectId[] labelStyleIds)
		{
			foreach (ObjectId labelStyleId in labelStyleIds)
			{
				// Unset label slots are skipped instead of being opened.
				if (labelStyleId.IsNull) continue;

				// Each label style is opened for write even when its name does not match and
				// nothing changes.
				using (LabelStyle labelStyle = transaction.GetObject(labelStyleId, OpenMode.ForWrite) as LabelStyle)
				{
					// Names must match exactly, so a text style differing only in case is left
					// alone.
					if (labelStyle.Properties.Label.TextStyle.Value == oldStyleRecord.Name)
						labelStyle.Properties.Label.TextStyle.Value = newStyleRecord.Name;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		internal static List<Civil3DBandStyles> GetAllBandStyles(Document acadDoc, CivilDocument civilDoc)
		{
			// Filled in loop order, so the result is grouped by band style kind in the order the
			// collections are read below.
			var bandStyles = new List<Civil3DBandStyles>();

			// This transaction is disposed without Commit, so it only reads; nothing is changed
			// here.
			using (Transaction acTrans = acadDoc.Database.TransactionManager.StartTransaction())
			{
				//Profile View Horizontal Geometry Band Style
				foreach (ObjectId styleId in civilDoc.Styles.BandStyles.ProfileViewHorizontalGeometryBandStyles)
				{
					// Horizontal geometry is the only kind whose own TextStyle seeds the list
					// before its label styles are added.
					var c3dStyle = acTrans.GetObject(styleId, OpenMode.ForRead) as HorizontalGeometryBandStyle;

					var textStyle = GetLabelStylesFromBandStyle(
						acTrans,
						new List<string> { c3dStyle.TextStyle },
						c3dStyle.TitleTextLabelStyleId,
						c3dStyle.CurveLabelStyleId,
						c3dStyle.PointOfIntersectionLabelStyleId,
						c3dStyle.TangentLabelStyleId,
						c3dStyle.SpiralLabelStyleId);

					// The collection name is passed to the base class as the type name for this
					// wrapper.
					bandStyles.Add(new Civil3DBandStyles(c3dStyle, textStyle, "ProfileViewHorizontalGeometryBandStyles"));
				}
				//Profile View Pipe Network Band Style
				foreach (ObjectId styleId in civilDoc.Styles.BandStyles.ProfileViewPipeNetworkBandStyles)
				{
					var c3dStyle = acTrans.GetObject(styleId, OpenMode.ForRead) as PipeNetworkBandStyle;
					// The other kinds start from an empty list because only their label styles
					// supply names.
					var textStyle = GetLabelStylesFromBandStyle(
						acTrans,
						new List<string>(),
						c3dStyle.TitleTextLabelStyleId, c3dStyle.PipeLabelStyleId, c3dStyle.StructureLabelStyleId);

					bandStyles.Add(new Civil3DBandStyles(c3dStyle, textStyle, "ProfileViewPipeNetworkBandStyles"));
				}
				//Profile View Profile Data Band Style
				foreach (ObjectId styleId in civilDoc.Styles.BandStyles.ProfileViewProfileDataBandStyles)
				{
					var c3dStyle = acTrans.GetObject(styleId, OpenMode.ForRead) as ProfileDataBandStyle;
					var textStyle = GetLabelStylesFromBandStyle(
						acTrans,
						new List<string>(),
						c3dStyle.TitleTextLabelStyleId, c3dStyle.HGPLabelStyleId, c3dStyle.IncrementalDistanceLabelStyleId, c3dStyle.MajorIncrementLabelStyleId, c3dStyle.MinorIncrementLabelStyleId, c3dStyle.StationEquationLabelStyleId, c3dStyle.VGPLabelStyleId);

					bandStyles.Add(new Civil3DBandStyles(c3dStyle, textStyle, "ProfileViewProfileDataBandStyles"));
				}
				//Profile View Sectional Data Band Style
				foreach (ObjectId styleId in civilDoc.Styles.BandStyles.ProfileViewSectionalDataBandStyles)
				{
					var c3dStyle = acTrans.GetObject(styleId, OpenMode.ForRead) as SectionalDataBandStyle;
					var textStyle = GetLabelStylesFromBandStyle(
						acTrans,
						new List<string>(),
						c3dStyle.TitleTextLabelStyleId, c3dStyle.IncrementalSectionDataLabelStyleId, c3dStyle.SampleLineStationLabelStyleId);

					bandStyles.Add(new Civil3DBandStyles(c3dStyle, textStyle, "ProfileViewSectionalDataBandStyles"));
				}
				//Profile View Super Elevation Band Style
				foreach (ObjectId styleId in civilDoc.Styles.BandStyles.ProfileViewSuperElevationBandStyles)
				{
					var c3dStyle = acTrans.GetObject(styleId, OpenMode.ForRead) as SuperelevationDataBandStyle;
					var textStyle = GetLabelStylesFromBandStyle(
						acTrans,
						new List<string>(),
						c3dStyle.TitleTextLabelStyleId, c3dStyle.FullSuperLabelStyleId, c3dStyle.LevelCrownLabelStyleId, c3dStyle.NormalCrownLabelStyleId, c3dStyle.ReverseCrownLabelStyleId, c3dStyle.ShoulderCriticalPointsLabelStyleId, c3dStyle.SlopeTransitionRegionLabelStyleId);

					bandStyles.Add(new Civil3DBandStyles(c3dStyle, textStyle, "ProfileViewSuperElevationBandStyles"));
				}
				//Profile View Vertical Geometry Band Style
				foreach (ObjectId styleId in civilDoc.Styles.BandStyles.ProfileViewVerticalGeometryBandStyles)
				{
					var c3dStyle = acTrans.GetObject(styleId, OpenMode.ForRead) as VerticalGeometryBandStyle;
					var textStyle = GetLabelStylesFromBandStyle(
						acTrans,
						new List<string>(),
						c3dStyle.TitleTextLabelStyleId, c3dStyle.CrestCurveLabelStyleId, c3dStyle.DownhillTangentLabelStyleId, c3dStyle.SagCurveLabelStyleId, c3dStyle.UphillTangentLabelStyleId);

					bandStyles.Add(new Civil3DBandStyles(c3dStyle, textStyle, "ProfileViewVerticalGeometryBandStyles"));
				}

				//Section View Section Data Band Style
				foreach (ObjectId styleId in civilDoc.Styles.BandStyles.SectionViewSectionDataBandStyles)
				{
					var c3dStyle = acTrans.GetObject(styleId, OpenMode.ForRead) as SectionDataBandStyle;
					var textStyle = GetLabelStylesFromBandStyle(
						acTrans,
						new List<string>(),
						c3dStyle.TitleTextLabelStyleId, c3dStyle.CenterlineLabelStyleId, c3dStyle.GradeBreaksLabelStyleId, c3dStyle.IncrementalDistanceLabelStyleId, c3dStyle.MajorIncrementLabelStyleId, c3dStyle.MinorIncrementLabelStyleId, c3dStyle.SampleLineVerticesLabelStyleId);

					bandStyles.Add(new Civil3DBandStyles(c3dStyle, textStyle, "SectionViewSectionDataBandStyles"));
				}
				//Section View Segments Band Style
				foreach (ObjectId styleId in civilDoc.Styles.BandStyles.SectionViewSegmentsBandStyles)
				{
					var c3dStyle = acTrans.GetObject(styleId, OpenMode.ForRead) as SectionSegmentBandStyle;
					var textStyle = GetLabelStylesFromBandStyle(
						acTrans,
						new List<string>(),
						c3dStyle.TitleTextLabelStyleId, c3dStyle.SegmentsLabelStyleId);

					bandStyles.Add(new Civil3DBandStyles(c3dStyle, textStyle, "SectionViewSegmentsBandStyles"));
				}
			}

			// A document with no band styles returns an empty list.
			return bandStyles;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		internal void SwapTextStyle(Document m_ACADDocument, TextStyleTableRecord currentTextStyle, TextStyleTableRecord selectedReplacementStyle)
		{
			// A blank name on either record returns without locking the document or opening any
			// object.
			if (string.IsNullOrWhiteSpace(currentTextStyle.Name) || string.IsNullOrWhiteSpace(selectedReplacementStyle.Name)) return;


			// Lock the document otherwise modifying the styles may fail
			using (m_ACADDocument.LockDocument())
			{
				using (Transaction acTrans = m_ACADDocument.TransactionManager.StartTransaction())
				{
					// The style is opened for write once here so the horizontal geometry branch
					// can assign its TextStyle directly.
					var c3dStyle = acTrans.GetObject(Id, OpenMode.ForWrite) as BandStyle;
					// Each branch passes the same label style ids that GetAllBandStyles read for
					// that kind, so the swap reaches the same labels whose names were collected.
					if (c3dStyle is HorizontalGeometryBandStyle)
					{
						var style = c3dStyle as HorizontalGeometryBandStyle;

						// Only the band's own text style is compared here; its label styles are
						// handled by the call below.
						if (style.TextStyle.Equals(currentTextStyle.Name))
							style.TextStyle = selectedReplacementStyle.Name;

						ReplaceTextStyleFromBandStyle(acTrans, currentTextStyle, selectedReplacementStyle,
							style.TitleTextLabelStyleId,
							style.CurveLabelStyleId,
							style.PointOfIntersectionLabelStyleId,
							style.TangentLabelStyleId,
							style.SpiralLabelStyleId);
					}
					else if (c3dStyle is ProfileDataBandStyle)
					{
						var style = c3dStyle as ProfileDataBandStyle;

						ReplaceTextStyleFromBandStyle(acTrans, currentTextStyle, selectedReplacementStyle,
							style.TitleTextLabelStyleId, style.HGPLabelStyleId, style.IncrementalDistanceLabelStyleId, style.MajorIncrementLabelStyleId, style.MinorIncrementLabelStyleId, style.StationEquationLabelStyleId, style.VGPLabelStyleId);
					}
					else if (c3dStyle is PipeNetworkBandStyle)
					{
						var style = c3dStyle as PipeNetworkBandStyle;
						ReplaceTextStyleFromBandStyle(acTrans, currentTextStyle, selectedReplacementStyle,
							style.TitleTextLabelStyleId, style.PipeLabelStyleId, style.StructureLabelStyleId);
					}
					else if (c3dStyle is SectionalDataBandStyle)
					{
						var style = c3dStyle as SectionalDataBandStyle;

						ReplaceTextStyleFromBandStyle(acTrans, currentTextStyle, selectedReplacementStyle,
							style.TitleTextLabelStyleId, style.IncrementalSectionDataLabelStyleId, style.SampleLineStationLabelStyleId);
					}
					else if (c3dStyle is SectionDataBandStyle)
					{
						var style = c3dStyle as SectionDataBandStyle;

						ReplaceTextStyleFromBandStyle(acTrans, currentTextStyle, selectedReplacementStyle,
							style.TitleTextLabelStyleId, style.CenterlineLabelStyleId, style.GradeBreaksLabelStyleId, style.IncrementalDistanceLabelStyleId, style.MajorIncrementLabelStyleId, style.MinorIncrementLabelStyleId, style.SampleLineVerticesLabelStyleId);
					}
					else if (c3dStyle is SectionSegmentBandStyle)
					{
						var style = c3dStyle as SectionSegmentBandStyle;

						ReplaceTextStyleFromBandStyle(acTrans, currentTextStyle, selectedReplacementStyle,
							style.TitleTextLabelStyleId, style.SegmentsLabelStyleId);
					}
					else if (c3dStyle is SuperelevationDataBandStyle)
					{
						var style = c3dStyle as SuperelevationDataBandStyle;

						ReplaceTextStyleFromBandStyle(acTrans, currentTextStyle, selectedReplacementStyle,
							style.TitleTextLabelStyleId, style.FullSuperLabelStyleId, style.LevelCrownLabelStyleId, style.NormalCrownLabelStyleId, style.ReverseCrownLabelStyleId, style.ShoulderCriticalPointsLabelStyleId, style.SlopeTransitionRegionLabelStyleId);
					}
					else if (c3dStyle is VerticalGeometryBandStyle)
					{
						var style = c3dStyle as VerticalGeometryBandStyle;

						ReplaceTextStyleFromBandStyle(acTrans, currentTextStyle, selectedReplacementStyle,
							style.TitleTextLabelStyleId, style.CrestCurveLabelStyleId, style.DownhillTangentLabelStyleId, style.SagCurveLabelStyleId, style.UphillTangentLabelStyleId);
					}

					// One commit saves every change in this band style together; if an exception
					// is thrown first, disposing the transaction discards all of them.
					acTrans.Commit();
				}
			}
		}
	}
}
