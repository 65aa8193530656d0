// ProfileViewShapesForm (140's .Wizard pair): the licence manager its pieces check and dispose.
namespace TELBEZO.CIM.SheetGenerator
{
    partial class ProfileViewShapesForm
    {
        private TELBEZO.Licensing.Client2.LicenseManager EFKFBKJLFDBGDGHJFJAPKDENANNOCHIBAEFI;
    }
}
