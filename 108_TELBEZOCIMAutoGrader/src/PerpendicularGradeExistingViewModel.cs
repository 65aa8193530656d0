/*
 * Holds a GradeExistingSettingsWrapper for a view and raises a property-change notification
 * whenever it is replaced, including once during construction.
 */
using TELBEZO.RET.AppLicensing;
using System.Runtime.CompilerServices;
using StringDecryptor = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln;
namespace TELBEZO.CIM.AutoGrader
{
	internal class PerpendicularGradeExistingViewModel : LicenseControlledViewModelBase
	{
		private GradeExistingSettingsWrapper _gradeExistingSettings;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PerpendicularGradeExistingViewModel(GradeExistingSettingsWrapper settings)
		{
			GradeExistingSettings = settings;
		}

		public GradeExistingSettingsWrapper GradeExistingSettings
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _gradeExistingSettings;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_gradeExistingSettings = value;
				// The notification fires on every assignment, even when the same instance is
				// assigned again.
				RaisePropertyChanged(StringDecryptor.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(15130));
			}
		}
	}
}
