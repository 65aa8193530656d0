namespace TELBEZO.Products.Enumerations
{
  /// <summary>
  /// Values are powers of two, but without [Flags] a combined value prints as a bare number.
  /// </summary>
  public enum CommandType
  {
      RevitCommand = 1,
      CivilCommand = 2,
      HiveCommand = 4,
      // A command run as a function of a DLL; its name ends in " (DLL Fn)".
      DLLFunction = 8,
      Other = 1024
  }
}
