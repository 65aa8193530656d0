/*
 * Declares an empty internal class with no fields, properties or methods.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.SurveyTemplateManager.Classes
{
    class AeccSurveyFigureDatabase
    {
    }
}
