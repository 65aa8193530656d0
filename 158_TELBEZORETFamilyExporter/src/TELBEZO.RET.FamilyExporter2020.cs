/*
 * Declares a two-value command enum and a progress event delegate.
 */
namespace TELBEZO.RET.FamilyExporter
{
    internal enum AddInRevitCommand 
    { 
        None, 
        ExportFamilies 
    };
    internal delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
}
