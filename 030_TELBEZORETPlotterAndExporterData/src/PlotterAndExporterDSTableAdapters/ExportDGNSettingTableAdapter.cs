/*
 * Defines a table adapter whose constructor only calls Bootstrapper.ReservedHook; the class has no
 * fields.
 */
using System.Data.SqlClient;

namespace TELBEZO.RET.PlotterAndExporterData.PlotterAndExporterDSTableAdapters
{
	public class ExportDGNSettingTableAdapter
    {
        /// <summary>
        /// NoInlining keeps this constructor as its own call frame.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ExportDGNSettingTableAdapter()
        {
            global::TELBEZO.RET.PlotterAndExporterData.Startup.Bootstrapper.ReservedHook();
        }
    }
}
