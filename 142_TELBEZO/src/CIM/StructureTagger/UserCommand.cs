/*
 * Names the commands a user can give, as three enum values.
 */
using TELBEZO.CIM.StructureTagger.Model.Air;

namespace TELBEZO.CIM.StructureTagger
{
    internal enum UserCommand
    {
        /// <summary>
        /// Being the first member, it equals zero, so default(UserCommand) is None.
        /// </summary>
        None,
        PickObjects,
        UpdateStructureDataAndFinish
    }
}
