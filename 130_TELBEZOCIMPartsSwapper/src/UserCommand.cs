namespace TELBEZO.CIM.PartsSwapper
{
    /// <summary>What the user asked the window for (MainForm.userCommand); no choice until the window sets one.</summary>
    internal enum UserCommand
    {
        None
    }
}
