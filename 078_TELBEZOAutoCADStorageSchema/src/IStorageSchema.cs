/*
 * Declares two-way conversion between arrays of AutoCAD TypedValue and a single string.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.AutoCAD.Storage.Schema
{
    internal interface IStorageSchema
    {
        string SerializeValues(TypedValue[] tvs);
        TypedValue[] ParseValues(string value);
    }
}
