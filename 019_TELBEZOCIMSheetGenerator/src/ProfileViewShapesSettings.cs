/*
 * Holds the user's settings for placing profile view shapes and masking blocks, kept as
 * serializable strings and flags, and checks them against a GeneralSettings object before use.
 * Validate runs an ordered chain of checks and stops at the first failure. It passes showMessages
 * on to Common.ShowError, so callers can validate without showing messages.
 */
using System;

namespace TELBEZO.CIM.SheetGenerator
{
	/// <summary>
	/// A class that represents profile view shapes settings.
	/// </summary>
	[Serializable]
	public class ProfileViewShapesSettings
	{
		public string MatchAlignmentName { get; set; } = "Alignment 1";
		public bool PositioningAlignWithPlanMatchline { get; set; } = true;
		/// <summary>
		/// Left empty by default; an empty or whitespace value is accepted by Validate, and only
		/// non-blank text must parse as a length.
		/// </summary>
		public string DistanceToAlign { get; set; } = string.Empty;
		public bool PositioningOffsetFromInsertionPointOfProfileView { get; set; }
		public bool PositioningCentered { get; set; }
		public string XOffset { get; set; } = "0";
		public string YOffset { get; set; } = "0";

		/// <summary>
		/// Parsed with SheetGenerator.TryGetScaleValue rather than the length parser.
		/// </summary>
		public string ViewportScale { get; set; } = "10";

		public bool MaskingOverBufferArea { get; set; } = true;
		public string MaskingBlockName { get; set; } = "MaskingBlock";
		public string MaskingBlockLayer { get; set; } = "0";
		public string MaskingHorizontalOffset { get; set; } = "0";

		internal bool Validate(GeneralSettings generalSettings, bool showMessages = true)
		{
			// Only the first failing check is reported. The plan matchline checks apply only while
			// PositioningAlignWithPlanMatchline is true. For example, with an empty
			// MatchAlignmentName and XOffset "abc", only the alignment message is sent.
			if (PositioningAlignWithPlanMatchline && string.IsNullOrWhiteSpace(MatchAlignmentName))
			{
				Common.ShowError("No alignment has been selected.", showMessages);
			}
			else if (PositioningAlignWithPlanMatchline && string.IsNullOrWhiteSpace(generalSettings.PlanPrintAreaBlockName))
			{
				Common.ShowError("No plan print area block has been selected.", showMessages);
			}
			else if (PositioningAlignWithPlanMatchline && string.IsNullOrWhiteSpace(generalSettings.PlanViewshapeLayer))
			{
				Common.ShowError("No plan viewshape layer has been selected.", showMessages);
			}
			else if (PositioningAlignWithPlanMatchline && !string.IsNullOrWhiteSpace(DistanceToAlign) && !SheetGenerator.TryParseLengthValue(DistanceToAlign, out _))
			{
				Common.ShowError("The specified value for distance from profile view start to align is invalid.", showMessages);
			}
			else if (!SheetGenerator.TryParseLengthValue(XOffset, out _))
			{
				Common.ShowError("The specified value for X Offset is invalid.", showMessages);
			}
			else if (!SheetGenerator.TryParseLengthValue(YOffset, out _))
			{
				Common.ShowError("The specified value for Y Offset is invalid.", showMessages);
			}
			else if (!string.IsNullOrEmpty(MaskingHorizontalOffset) && !SheetGenerator.TryParseLengthValue(MaskingHorizontalOffset, out _))
			{
				Common.ShowError("The specified value for Masking Block Offset is invalid.", showMessages);
			}
			else if (string.IsNullOrWhiteSpace(generalSettings.ProfileViewshapeLayer))
			{
				Common.ShowError("No profile viewshape layer has been selected.", showMessages);
			}
			else if (string.IsNullOrWhiteSpace(generalSettings.ProfilePrintAreaBlockLayer))
			{
				Common.ShowError("No profile print area block layer has been selected.", showMessages);
			}
			else if (string.IsNullOrWhiteSpace(generalSettings.ProfilePrintAreaBlockName))
			{
				Common.ShowError("No profile print area block has been selected.", showMessages);
			}
			else if (!SheetGenerator.TryGetScaleValue(ViewportScale, out _))
			{
				Common.ShowError("The specified scale value is invalid.", showMessages);
			}
			else if (MaskingOverBufferArea && string.IsNullOrWhiteSpace(MaskingBlockName))
			{
				Common.ShowError("No masking block has been selected.", showMessages);
			}
			else if (MaskingOverBufferArea && string.IsNullOrWhiteSpace(MaskingBlockLayer))
			{
				Common.ShowError("No masking block layer has been selected.", showMessages);
			}
			else
			{
				return true; // All settings are valid, no error
			}

			// Reached from every error branch, so false means exactly one error was sent to
			// Common.ShowError.
			return false;
		}
	}
}
