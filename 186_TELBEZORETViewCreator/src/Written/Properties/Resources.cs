namespace TELBEZO.RET.ViewCreator.Properties
{
    internal class Resources
    {
    }
}
