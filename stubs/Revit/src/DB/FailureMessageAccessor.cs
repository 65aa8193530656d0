// Stand-in for Revit's Autodesk.Revit.DB.FailureMessageAccessor: one failure message of a commit.
using System;

namespace Autodesk.Revit.DB
{
    public partial class FailureMessageAccessor
    {
        internal FailureMessageAccessor(FailureSeverity severity, string description)
        {
            Severity = severity;
            Description = description;
        }

        private FailureSeverity Severity { get; }

        private string Description { get; }

        public FailureSeverity GetSeverity() => Severity;

        public string GetDescriptionText() => Description;
    }
}
