/*
 * Enumerations naming categories of drawing styles, patterns, materials and viewports to filter
 * by, plus an internal result code for file handling.
 */
namespace TELBEZO.RET.ProjectProcessor
{
   public enum FilterType
   {
      LineStyle,
      LinePattern,
      FillPattern,
      ViewportType,
      Material,
      TextType,
      DimensionStyle,
      Unknown
   }

   public enum StyleFilterType
   {
      Dimension,
      Line,
      LinePattern,
      Text,
      Material,
      FillPattern,
      Viewport,
      Unknown
   }

   internal enum FileManagementResult
   {
      /// <summary>
      /// Each value is a distinct power of two, so a bitwise combination of results can still be
      /// told apart.
      /// </summary>
      Done = 1,
      Removed = 2,
      CriticalError = 4
   }
}
