/*
 * Names the kinds of log entry and turns each into display text, spacing the two-word names.
 */
namespace TELBEZO.Products.Enumerations
{
  public enum LogType
  {
    BugFix = 1,
    NewFeature = 2,
    Enhancement = 3,
    Other = 1024
  }

  public static class LogTypeExtensions
  {
    public static string GetDisplayString(this LogType logType)
    {
      switch (logType)
      {
        case LogType.BugFix:
          return "Bug Fix";
        case LogType.NewFeature:
          return "New Feature";
        // Enhancement, Other and unnamed values fall back to ToString.
        default:
          return logType.ToString();
      }
    }
  }
}
