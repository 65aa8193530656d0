// Replacement for Infragistics.Win.Misc.GroupBoxViewStyle.
namespace Infragistics.Win.Misc
{
    public enum GroupBoxViewStyle { Default, Standard, XP, Office2003, Office2007, VisualStudio2005, XPCommandBar, Office2010 }
}
