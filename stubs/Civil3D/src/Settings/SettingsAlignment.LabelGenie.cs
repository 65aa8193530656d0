// Stand-in for Autodesk.Civil.Settings.SettingsAlignment: the default label styles of alignments (LabelGenie).
using System;

namespace Autodesk.Civil.Settings
{
    public partial class SettingsAlignment : IDisposable
    {
        public void Dispose() { }

        public partial class SettingsStyle
        {
            public PropertyString MarkerStyle { get; } = new PropertyString();
            public PropertyString StationOffsetLabelStyle { get; } = new PropertyString();
            public PropertyObjectId StationOffsetLabelStyleId { get; } = new PropertyObjectId();
            public PropertyObjectId SpiralLabelStyleId { get; } = new PropertyObjectId();
        }
    }
}
