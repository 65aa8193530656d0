/*
 * Empty marker attribute for classes, applied at most once and not inherited by subclasses.
 */
using System;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Base
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	internal sealed class IgnoreProviderAttribute : Attribute
	{
	}
}
