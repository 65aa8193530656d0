/*
 * Two stationing choices: the full extent, or a range.
 */
using System;
using System.Windows;

namespace TELBEZO.CIM.AutoGrader.Enums
{
    public enum StationingSelectionEnum
    {
        Full,
        Range,
    }
}
