/*
 * Severities ordered by value, so Success < Info < Warning < Error compares numerically.
 */
namespace TELBEZO.CIM.LabelGenie.Enums
{
	internal enum LogSeverity
	{
		Success = -10,
		Info = 0,
		Warning = 10,
		Error = 20
	}
}
