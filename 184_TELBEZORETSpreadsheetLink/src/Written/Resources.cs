namespace TELBEZO.RET.SpreadsheetLink
{
    /// <summary>
    /// The add-in's resources under the name its files use: inside this namespace a bare "Resources" would otherwise
    /// find the namespace TELBEZO.Resources of TELBEZO.Licensing.Client before the Properties class its files import.
    /// </summary>
    internal class Resources : Properties.Resources
    {
    }
}
