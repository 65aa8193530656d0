namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Base
{
    /// <summary>
    /// Marks a label provider that needs an object of the required provider T (an alignment, a surface, a view) for
    /// every label. ProviderMapper reads the type argument and hands the label provider the instance of T in its
    /// required list. Written from ProviderMapper; the label providers kept declare no member for it.
    /// </summary>
    internal interface IRequire<in T> where T : RequiredSourceProvider
    {
    }
}
