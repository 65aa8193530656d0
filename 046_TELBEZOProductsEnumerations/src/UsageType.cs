namespace TELBEZO.Products.Enumerations
{
  /// <summary>
  /// Without [Flags], combined values such as Free|Paid print as a number.
  /// </summary>
  public enum UsageType
  {
    Free = 1,
    Paid = 2,
    Trial = 4,
    Primary = 8,
    // IsFree of ProductDeploymentData reads the free tools under this name.
    Public = Free,
    Other = 1024
  }

  public static class UsageTypeExtensions
  {
    public static string GetDisplayString(this UsageType usageType)
    {
      return usageType.ToString();
    }
  }
}
