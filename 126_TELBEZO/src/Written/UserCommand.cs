namespace TELBEZO.CIM.LayerBoss
{
    /// <summary>The command the user chose (Common.SelectedCommand); none until one is chosen.</summary>
    internal enum UserCommand
    {
        None = 0
    }
}
