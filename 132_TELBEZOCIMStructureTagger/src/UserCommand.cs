namespace TELBEZO.CIM.StructureTagger
{
    /// <summary>
    /// This is the choice of action the user has from the modeless dialog.
    ///   The main code monitors what the use had pressed, and bases its 
    ///   action off of that
    /// </summary>
    enum UserCommand
    {
        /// <summary>
        /// None is the default value, so an unset command means no action yet.
        /// </summary>
        None,
        PickObjects,
        UpdateStructureDataAndFinish,
        Exit,
    }
}
