using System;
using System.Security.Permissions;
using System.Xml.Serialization;

namespace TELBEZO.CIM.SheetGenerator
{
	/// <summary>
	/// The string properties hold raw user input and are converted only in Validate, so invalid
	/// text can be stored and serialized.
	/// </summary>
	[Serializable]
	public class ViewAdjustmentSettings
	{

		#region General

		/// <summary>
		/// Match these view shapes to the station position for all layouts
		/// </summary>
		public bool MatchPlanViewStations
		{
			get; set;
		} = true;

		/// <summary>
		/// Add the defined cantactpoints buffer extines for each station
		/// </summary>
		public bool AddStationBuffer
		{
			get; set;
		} = true;

		/// <summary>
		/// Should the profile views all have the same heights
		/// </summary>
		public bool AdjustViewProfileHeights
		{
			get; set;
		} = true;

		/// <summary>
		/// Buffer at the start of the plan view shape
		/// </summary>
		public string BufferAtStart
		{
			get; set;
		} = "";

		/// <summary>
		/// Buffer at the end of the plan view shape
		/// </summary>
		public string BufferAtEnd
		{
			get; set;
		} = "";

		/// <summary>
		/// Should the sheets boundries etc be adjusted after modifying the heights of things
		/// </summary>
		public bool AdjustmentRound
		{
			get; set;
		} = true;

		#endregion

		#region Station Matching

		/// <summary>
		/// The station offset for matching the stations at each layout
		/// </summary>
		public string StationOffsetForMatching
		{
			get; set;
		} = "";

		#endregion

		#region First Viewshape

		/// <summary>
		/// Auto match the start stations to the first view shape
		/// </summary>
		public bool AutoMatchFirstViewshape
		{
			get; set;
		} = true;

		#endregion

		#region Centered (%)

		/// <summary>
		/// Adjust the heights as centered around a scale
		/// </summary>
		public bool AdjustmentCentered
		{
			get; set;
		} = true;

		/// <summary>
		/// Allows the user to scale the profile view heights
		/// </summary>
		public string AdjustmentCenteredProfileViewHeight
		{
			get; set;
		} = "";

		public string AdjustmentCenteredUpOrDown
		{
			get; set;
		} = "";

		/// <summary>
		/// Use the highest profile view for setting the scale, this will make every profile view the same height as the defined one
		/// </summary>
		public bool AdjustmentCenteredHighest
		{
			get; set;
		} = true;

		/// <summary>
		/// Use the median profile view height for setting the scale, this will adjust the heights to scale around the middle
		/// </summary>
		public bool AdjustmentCenteredMedian
		{
			get; set;
		} = true;

		/// <summary>
		/// Use the lowest profile view for setting the scale, this will make every profile view the same height as the lowest one
		/// </summary>
		public bool AdjustmentCenteredLowest
		{
			get; set;
		} = true;

		/// <summary>
		/// Scale all surface profiles layer by layer
		/// </summary>
		public bool AdjustmentCenteredSurfaceProfiles
		{
			get; set;
		} = true;

		/// <summary>
		/// Scale all layout profiles layer by layer
		/// </summary>
		public bool AdjustmentCenteredLayoutProfiles
		{
			get; set;
		} = true;

		/// <summary>
		/// Scale all pipe kind networks layer by layer
		/// </summary>
		public bool AdjustmentCenteredPipeNetworks
		{
			get; set;
		} = true;

		/// <summary>
		/// Scale all pressure kind networks layer by layer
		/// </summary>
		public bool AdjustmentCenteredPressureNetworks
		{
			get; set;
		} = true;

		/// <summary>
		/// Automatically scale the profile view heights, based on the highest, lowest and median (depending on the options enabled)
		/// </summary>
		public bool AdjustmentCenteredAutoHeight
		{
			get; set;
		} = true;

		#endregion

		#region Fixed Height (Elevation)

		/// <summary>
		/// Adjust the heights as fixed heights for the views
		/// </summary>
		public bool AdjustmentFixedHeight
		{
			get; set;
		} = false;

		/// <summary>
		/// The MAXIMUM elevation for all of the profile views
		/// </summary>
		public string AdjustmentFixedHeightUpperElevation
		{
			get; set;
		} = "";

		/// <summary>
		/// The MINIMUM elevation for all of the profile views
		/// </summary>
		public string AdjustmentFixedHeightLowerElevation
		{
			get; set;
		} = "";

		#endregion

		#region Moved by (+-Elevation)

		/// <summary>
		/// Add or subtract a number to the profiles heights
		/// </summary>
		public bool AdjustmentMoveUpOrDown
		{
			get; set;
		} = false;

		/// <summary>
		/// This number will be added or subtracted to the height of every profile view
		/// </summary>
		public string AdjustmentMoveUpOrDownAmount
		{
			get; set;
		} = "";

		#endregion


		/// <summary>
		/// Returns true only when every enabled option parses. The checks form one else-if chain,
		/// so only the first failing value is reported and later ones are not examined. Fields
		/// belonging to a disabled mode are ignored, so they may hold anything.
		/// </summary>
		internal bool Validate(GeneralSettings generalSettings, bool showMessage)
		{
			// Verify input

			if (MatchPlanViewStations && string.IsNullOrWhiteSpace(generalSettings.PlanViewshapeLayer))
			{
				Common.ShowError(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16226), showMessage);
			}


			// Station Buffer

			else if (AddStationBuffer && !SheetGenerator.TryParseDistance(BufferAtStart, 10000d, out _))
			{
				Common.ShowError(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16320), showMessage);
			}
			else if (AddStationBuffer && !SheetGenerator.TryParseDistance(BufferAtEnd, 10000d, out _))
			{
				Common.ShowError(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16426), showMessage);
			}


			// First Station Offset

			else if (!SheetGenerator.TryParseDouble(StationOffsetForMatching, out _))
			{
				Common.ShowError(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16528), showMessage);
			}


			// Adjustment Centered 

			else if (AdjustViewProfileHeights &&
				AdjustmentCentered &&
				!string.IsNullOrWhiteSpace(AdjustmentCenteredProfileViewHeight) &&
				(!SheetGenerator.TryParseDouble(AdjustmentCenteredProfileViewHeight, out double profileViewHeight) ||
					profileViewHeight <= 0d))
			{
				Common.ShowError(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16658), showMessage);
			}
			else if (AdjustViewProfileHeights &&
				AdjustmentCentered &&
				!string.IsNullOrWhiteSpace(AdjustmentCenteredUpOrDown) &&
					!SheetGenerator.TryParseDouble(AdjustmentCenteredUpOrDown, out _))
			{
				Common.ShowError(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16752), showMessage);
			}


			// Fixed Height

			else if (AdjustViewProfileHeights &&
				AdjustmentFixedHeight &&
				!SheetGenerator.TryParseDouble(AdjustmentFixedHeightUpperElevation, out _))
			{
				Common.ShowError(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16862), showMessage);
			}
			else if (AdjustViewProfileHeights &&
				AdjustmentFixedHeight &&
				!SheetGenerator.TryParseDouble(AdjustmentFixedHeightLowerElevation, out _))
			{
				Common.ShowError(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(16960), showMessage);
			}
			else if (AdjustViewProfileHeights &&
				AdjustmentFixedHeight &&
				SheetGenerator.TryParseDouble(AdjustmentFixedHeightUpperElevation, out double upperElevation) &&
				SheetGenerator.TryParseDouble(AdjustmentFixedHeightLowerElevation, out double lowerElevation) &&
					upperElevation < lowerElevation)
			{
				Common.ShowError(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17058), showMessage);
			}


			// MoveUpOrDown

			else if (AdjustViewProfileHeights &&
				AdjustmentMoveUpOrDown &&
				!SheetGenerator.TryParseDouble(AdjustmentMoveUpOrDownAmount, out _))
			{
				Common.ShowError(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(17214), showMessage);
			}
			else
			{
				return true;
			}
			// Reached only when one of the checks above failed; the error has already been passed
			// to Common.ShowError, so callers should only treat false as "do not proceed".
			return false;
		}
	}
}
