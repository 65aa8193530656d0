namespace TELBEZO.RET.FireRating
{
    /// <summary>
    /// Manages GetProgress Events
    /// </summary>
    delegate void GetProgressEventHandler(object sender, GetProgressEventArgs e);
}
