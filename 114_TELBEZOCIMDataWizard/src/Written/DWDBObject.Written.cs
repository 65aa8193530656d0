namespace TELBEZO.CIM.DataWizard
{
    /// <summary>The name a picked object is shown by (its handle; written from its caller, the update window's table).</summary>
    public partial class DWDBObject
    {
        internal string Name => DataWizard.GetHandleString(this);
    }
}
