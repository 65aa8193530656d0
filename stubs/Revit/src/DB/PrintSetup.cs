// Stand-in for Revit's Autodesk.Revit.DB.PrintSetup: the print setting a document prints with.
namespace Autodesk.Revit.DB
{
    public class PrintSetup
    {
        public InSessionPrintSetting InSession { get; } = new InSessionPrintSetting();

        private IPrintSetting current;

        public IPrintSetting CurrentPrintSetting { get => current ?? InSession; set => current = value; }
    }
}
