namespace Infragistics
{
	/// <summary>
	/// General helpers of the converters.
	/// </summary>
	public static class CoreUtilities
	{
		/// <summary>
		/// Returns the value limited to the range from min to max.
		/// </summary>
		public static double Clamp(double value, double min, double max)
		{
			if (value < min)
				return min;

			if (value > max)
				return max;

			return value;
		}
	}
}
