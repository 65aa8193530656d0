// Stand-in for Revit's Autodesk.Revit.Attributes.TransactionMode: how a command's transactions are made.
using System;

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode
    {
        Manual = 1,
        ReadOnly = 2
    }
}
