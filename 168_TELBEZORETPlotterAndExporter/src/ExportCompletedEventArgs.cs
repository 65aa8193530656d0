/*
 * Event data for a finished export; ExportCanceled starts false and only same-assembly code can
 * change it.
 */
using System;

namespace TELBEZO.RET.PlotterAndExporter
{
    public partial class ExportCompletedEventArgs : System.EventArgs
    {
        public bool ExportCanceled { get; internal set; }
        internal ExportCompletedEventArgs() { ExportCanceled = false; }
    }
}
