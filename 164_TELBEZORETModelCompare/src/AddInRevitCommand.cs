/*
 * Names the Revit add-in commands, with None as the zero default.
 */
namespace TELBEZO.RET.ModelCompare
{
  internal enum AddInRevitCommand
  {
    None = 0,
    NewComparison = 1,
    UpdateSelection = 2,
    TakeSnapshot = 4,
  }
}
