namespace TELBEZO.RET.SheetAssistant
{
    /// <summary>
    /// Written from its caller: the names the add-in's environment is made with before the product data names it.
    /// </summary>
    public partial class App
    {
        private const string ORGANIZATION = "TELBEZO";

        private const string PACKAGE = "TELBEZO.RET.SheetAssistant";
    }
}
