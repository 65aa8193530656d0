/*
 * Enumerates user commands; None is zero, the default for unset values.
 */
namespace TELBEZO.SELTEVIA.StructureTagger
{
  internal enum UserCommand
  {
    None,
    PickObjects,
    UpdateStructureDataAndFinish,
  }
}
