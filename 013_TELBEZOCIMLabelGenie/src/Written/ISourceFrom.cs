namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Base
{
    /// <summary>
    /// Marks a label provider that takes its data from objects of the provider T. ProviderMapper reads the type
    /// argument and hands the label provider the instance of T in its source list. Written from ProviderMapper and
    /// IAnchorTo, which derives from it.
    /// </summary>
    internal interface ISourceFrom<in T> where T : DataSourceProvider
    {
    }
}
