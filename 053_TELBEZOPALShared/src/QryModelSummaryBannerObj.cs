using System.ComponentModel.DataAnnotations;

namespace TELBEZO.PAL.Shared
{
	/// <summary>
	/// Each instance carries one row of the summary query; the defaults are 0 for the durations and
	/// for the warning count.
	/// </summary>
	public class QryModelSummaryBannerObj
	{
    #region Constructor

    public QryModelSummaryBannerObj() 

    {
    

			
    }
    #endregion

		#region Fields

		private double _StcDuration;
		private double _OpenDuration;
		private int _WarningCount;

		#endregion

		#region Properties

		/// <summary>
		/// A double, so fractional durations keep their precision.
		/// </summary>
		public double StcDuration
		{
			get
			{
				// Set value to the column with assigned alias: StcDuration
				return _StcDuration;
			}
			set
			{
				_StcDuration = value;
			}
		}//StcDuration

		public double OpenDuration
		{
			get
			{
				// Set value to the column with assigned alias: OpenDuration
				return _OpenDuration;
			}
			set
			{
				_OpenDuration = value;
			}
		}//OpenDuration

		/// <summary>
		/// An int, so counts beyond Int32.MaxValue will not fit.
		/// </summary>
		public int WarningCount
		{
			get
			{
				// Set value to the column with assigned alias: WarningCount
				return _WarningCount;
			}
			set
			{
				_WarningCount = value;
			}
		}//WarningCount

		#endregion

	}//QryModelSummaryBannerObj
}
