namespace TELBEZO.PAL.CommonSettings
{
    /// <summary>
    /// Member values are explicit; keep them fixed if stored or sent as integers elsewhere.
    /// </summary>
    public enum PostModeEnum
    {
        // Summary:
        //     Post results to local HomeServer.
        Local = 0,
        //
        // Summary:
        //     Post results to Cloud HomeServer.
        Cloud = 1,
        //
        // Summary:
        //     Post results to Local and Cloud HomeServer.
        Mixed = 2,
    }
}
