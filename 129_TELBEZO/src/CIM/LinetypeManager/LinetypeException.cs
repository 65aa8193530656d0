/*
 * Signals a malformed linetype definition, which LinetypeFile reports instead of aborting.
 */
using System;

namespace TELBEZO.CIM.LinetypeManager
{
    internal class LinetypeException : Exception
    {
        internal LinetypeException(string l) : base(l)
        {
        }
    }
}
