/*
 * Names the one or two frames a layout is built from and picks those frames out of the candidate
 * polylines. GetFrames finds the first frame by name, then chooses the second one based on the
 * layout mode in the settings. In plan-and-plan or profile-and-profile modes, the second frame is
 * also found by name. In plan-and-profile mode, it is the profile frame that matches the first
 * frame's range. GetSiteFrames does only the first-frame lookup, for site polylines.
 */
using TELBEZO.CIM.SheetGenerator.ENUMS;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.SheetGenerator
{
  internal class AutoCADLayoutBase
  {
    internal string Name;
    internal string FirstFrameName;
    internal string SecondFrameName;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal AutoCADLayoutBase(string name, string firstFrameName, string secondFrameName)
    {
      Name = name;
      FirstFrameName = firstFrameName;
      SecondFrameName = secondFrameName;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal List<SheetGeneratorPolyline> GetFrames(List<SheetGeneratorPolyline> frames, List<SheetGeneratorPolyline> profileFrames, LayoutsSettings settings)
    {
      List<SheetGeneratorPolyline> result = new List<SheetGeneratorPolyline>();
      SheetGeneratorPolyline firstFrame = frames.FirstOrDefault(IsFirstFrame);
      if (firstFrame != null)
      {
        result.Add(firstFrame);
        // The second entry is added even when no frame has SecondFrameName, in which case it is
        // null.
        if (settings.PlanAndPlan || settings.ProfileAndProfile)
          result.Add(frames.FirstOrDefault(IsSecondFrame));
        else if (settings.PlanAndProfile)
        {
          SheetGeneratorPolyline matchingFrame;
          // The profile frame is matched by asking whether the first frame's centre falls within a
          // found frame's range. Whatever the out parameter holds is added as the second entry.
          SheetGenerator.FindMatchingFrame(result.First(), profileFrames, RangeMatching.TargetCenterInFoundRange, out matchingFrame);
          result.Add(matchingFrame);
        }
      }
      return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal List<SheetGeneratorSitePolyline> GetSiteFrames(List<SheetGeneratorSitePolyline> frames)
    {
      List<SheetGeneratorSitePolyline> result = new List<SheetGeneratorSitePolyline>();
      SheetGeneratorSitePolyline firstFrame = frames.FirstOrDefault(IsFirstSiteFrame);
      if (firstFrame != null)
      {
        result.Add(firstFrame);
      }
      return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool IsFirstFrame(SheetGeneratorPolyline frame) => frame.GetName().Equals(FirstFrameName);

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool IsSecondFrame(SheetGeneratorPolyline frame) => frame.GetName().Equals(SecondFrameName);

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool IsFirstSiteFrame(SheetGeneratorSitePolyline frame) => frame.GetName().Equals(FirstFrameName);
  }
}
