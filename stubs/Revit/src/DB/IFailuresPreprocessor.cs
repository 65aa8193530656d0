// Stand-in for Revit's Autodesk.Revit.DB.IFailuresPreprocessor: a preprocessor of the failures a commit raises.
using System;

namespace Autodesk.Revit.DB
{
    public interface IFailuresPreprocessor
    {
        FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor);
    }
}
