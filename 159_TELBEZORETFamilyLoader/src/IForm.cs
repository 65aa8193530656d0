namespace TELBEZO.RET.FamilyLoader
{
    /// <summary>
    /// The window a loader reports to: its status line and progress (0-100), and whether the user cancelled.
    /// </summary>
    internal interface IForm
    {
        bool Cancel { get; }

        string StatusMessage { get; set; }

        int StatusProgress { get; set; }
    }
}
