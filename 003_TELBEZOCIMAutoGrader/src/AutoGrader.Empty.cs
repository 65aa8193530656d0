using TELBEZO.Wpf.Shared;

namespace TELBEZO.CIM.AutoGrader
{
    partial class AutoGrader : ProgressReporter
    {
    }
}
