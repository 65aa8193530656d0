// Stand-in for Revit's Autodesk.Revit.ApplicationServices.LanguageType: the user interface languages.
using System;

namespace Autodesk.Revit.ApplicationServices
{
    public enum LanguageType
    {
        Unknown = -1,
        English_USA = 0,
        German = 1,
        Spanish = 2,
        French = 3
    }
}
