namespace TELBEZO.RET.ModelCompare
{
    // The names the pieces give ProgressEventArgs' percentage and current item (written from their callers).
    internal partial class ProgressEventArgs
    {
        internal void SetPercentDone(int percent) => ProgressPercent = percent;
        internal void SetText(string text) => CurrentItem = text;
        internal int Percentage() => ProgressPercent;
        internal string DisplayMessage() => CurrentItem;
    }
}
