/*
 * A marker attribute for classes only. Inherited is false, so subclasses of a marked class do not
 * carry it.
 */
using System;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Base
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    internal sealed class IgnoreProviderAttribute : Attribute
    {
        public IgnoreProviderAttribute()
        {
        }
    }
}
