/*
 * Extension methods that copy entries from one Civil 3D style set into another: alignment label
 * sets, profile label sets and alignment design check sets. Each method walks the source in order
 * and re-adds every entry to the target, using either its label style id or its check type and
 * name. Each entry is wrapped in its own try, so an entry that throws is skipped and copying
 * continues. A null source leaves the target unchanged.
 */
using System;
using System.Linq;
using Autodesk.Civil.DatabaseServices.Styles;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.FeatureLine2Alignment.Helpers
{
    public static class Extenders
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CopyItems(this AlignmentLabelSetStyle tatget, AlignmentLabelSetStyle source)
        {
            if (source != null)
            {
                AlignmentLabelSetItem Last = null;
                foreach (AlignmentLabelSetItem item in source)
                {
                    try
                    {
                        if (item.LabelStyleType == LabelStyleType.AlignmentCurve)
                        {
                            if (Last != null)
                            {
                                tatget.Add(Last, item.LabelStyleId);
                            }
                        }
                        else
                        {
                            tatget.Add(item.LabelStyleId);
                            if (item.LabelStyleType == LabelStyleType.AlignmentLine)
                            {
                                Last = tatget.Last();
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CopyItems(this ProfileLabelSetStyle tatget, ProfileLabelSetStyle source)
        {
            if (source != null)
            {
                ProfileLabelSetItem Last = null;
                foreach (ProfileLabelSetItem item in source)
                {
                    try
                    {
                        if (item.LabelStyleType == LabelStyleType.ProfileCurve)
                        {
                            if (Last != null)
                            {
                                tatget.Add(Last, item.LabelStyleId);
                            }
                        }
                        else if(item.LabelStyleType==LabelStyleType.ProfileSagCurve)
                        {
                            tatget.AddSagCurve(item.LabelStyleId);
                        }
                        else if (item.LabelStyleType == LabelStyleType.ProfileCrestCurve)
                        {
                            tatget.AddCrestCurve(item.LabelStyleId);
                        }
                        else
                        {
                            tatget.Add(item.LabelStyleId);
                            if (item.LabelStyleType == LabelStyleType.ProfileLine)
                            {
                                Last = tatget.Last();
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CopyItems(this AlignmentDesignCheckSet tatget, AlignmentDesignCheckSet source)
        {
            if (source != null)
            {
                foreach (var designCheck in source.GetAllDesignChecks())
                {
                    try
                    {
                        tatget.AddDesignCheck(designCheck.DesignCheckType, designCheck.Name);
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
        }
    }
}
