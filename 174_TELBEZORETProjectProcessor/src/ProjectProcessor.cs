/*
 * Applies batch edits to a Revit document inside transactions and reports each outcome to an event
 * log. ApplyGeneralChanges runs six editing steps inside one transaction and adds up the change
 * count each step returns. It rebuilds model groups from member-id lists that the renaming step
 * collects, and it commits only after all steps have run. SwapHostObjectTypeMaterials commits one
 * transaction that builds the list of host object types. It then opens a separate transaction for
 * each type and filter pair to replace materials. SwapElementMaterials is the last step of
 * ApplyGeneralChanges and replaces materials on elements, railing types, curtain grid parts,
 * stacked wall members and categories.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using TELBEZO.FileOpener;
using TELBEZO.FileOpener.DataModel;
using TELBEZO.Products;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardData.EventTracking;
using TELBEZO.Revit.ProjectUtils;
using TELBEZO.Revit.Shared;
using TELBEZO.Revit.Shared.Extensions;
using TELBEZO.Util.LoggingTools;
using TELBEZO.Wpf.Shared;
using static TELBEZO.Revit.Shared.Extensions.ElementExtensions;
using fSxStKlmqHyEdGRUYu = TELBEZO.SecureClasses.A0dCiFA;



namespace TELBEZO.RET.ProjectProcessor
{
  internal partial class ProjectProcessor : ProgressReporter
  {
    private List<string> nameList01;
    private List<string> nameList02;
    private SortedDictionary<string, List<string>> nameGroups01;
    private List<string> nameList03;
    private List<string> nameList04;
    private List<string> nameList05;
    private List<string> nameList06;
    private List<string> nameList07;
    private List<string> nameList08;
    private SortedDictionary<string, List<string>> nameGroups02;
    private List<string> nameList09;
    private List<string> nameList10;
    private List<string> nameList11;
    private List<string> nameList12;
    private List<string> nameList13;
    private List<string> nameList14;
    private List<string> nameList15;
    private List<string> nameList16;
    private List<string> nameList17;
    private List<string> nameList18;
    private List<string> nameList19;
    private List<string> nameList20;
    private List<string> nameList21;
    private List<string> nameList22;
    private List<string> nameList23;
    private List<string> nameList24;
    private List<string> nameList25;
    private List<string> nameList26;
    private List<string> nameList27;
    private List<string> nameList28;
    private List<string> nameList29;
    private List<string> nameList30;
    private List<string> nameList31;
    private List<string> nameList32;
    private List<string> nameList33;
    private List<string> nameList34;
    private List<string> nameList35;
    internal static List<char> charList01;
    internal static List<char> charList02;

    /// <summary>
    /// Runs every general editing step against the document as a single unit, so the steps share
    /// one transaction and one failure handler. An exception in any step skips the remaining steps,
    /// group creation and the commit.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal  static  void ApplyGeneralChanges(Document doc, ProjectProcessorSettings settings, EventLoggingDSFunctions EventLogging)
    {
      // The same title string is passed to every step and to every logged event, so all events
      // from this run share one source label.
      string title = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(0x1D4);
      Transaction t = null;
      try
      {
        // This transaction is not wrapped in a using block; if a step throws, the catch below logs
        // the exception and rolls the transaction back without committing.
        t = new Transaction(doc);
        // Filled by RenameModelGroupTypesAndAddInstancesToList and read only after all six steps
        // have run. If no groups are collected, the group loop below does nothing.
        List<ICollection<ElementId>> modelGroupsMembersList = new List<ICollection<ElementId>>();
        // The handler is attached before Start so it is bound to this transaction. Its errors are
        // read only after Commit.
        var failureHandler = FailureHandler.Attach(t);
        t.Start(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(0x1E6));
        int totalChanges = 0;
        // Each step returns how many changes it made, and the sum goes into the information event.
        // For example, counts of 2, 0, 3, 0, 1 and 4 log a total of 10.
        totalChanges += ChangeCategoryTransparency(doc, settings, EventLogging, title);
        totalChanges += ChangeCategoryOverrideAndCutVisibility(doc, settings, EventLogging, title);
        totalChanges += RenameModelGroupTypesAndAddInstancesToList(doc, settings, EventLogging, title, modelGroupsMembersList);
        totalChanges += DeleteModelLines(doc, settings, EventLogging, title);
        totalChanges += DeleteImports(doc, settings, EventLogging, title);
        totalChanges += SwapElementMaterials(doc, settings, EventLogging, title);

        // Each collected id collection becomes a new group in the same transaction, after the
        // deletions and material swaps have run. These groups are not added to totalChanges.
        foreach (ICollection<ElementId> idsList in modelGroupsMembersList)
        {
          doc.Create.NewGroup(idsList);
        }

        // Errors are checked after Commit has been called. The information event with the total is
        // written only when the handler reports no errors.
        t.Commit();
        if (failureHandler.HasErrors())
        {
          EventLogging.AddEvent(SeverityLevel.Error, string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(0x1F2),
              failureHandler.GetErrorMessage()), title);
        }
        else
        {
          EventLogging.AddEvent(SeverityLevel.Information, string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(0x27A), totalChanges), title);
        }
      }
      catch (Exception exc)
      {
        LogException(exc, EventLogging, title, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(0x2F0));
        // The transaction is rolled back only when it is still in the Started state. An exception
        // thrown before Start or after Commit, for example while logging, skips the rollback.
        if (t != null && t.GetStatus() == TransactionStatus.Started)
          t.RollBack();
      }
      finally
      {
        // The null check covers the case where the Transaction constructor itself threw and t was
        // never assigned.
        t?.Dispose();
      }

    }

    /// <summary>
    /// Works in two phases. The first phase commits a transaction that produces the swappable host
    /// object types. The second phase runs one transaction for each type and swap filter pair in
    /// which matching materials are replaced. An exception in either phase ends the whole method
    /// and is logged by the outer catch.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal  static  void SwapHostObjectTypeMaterials(Document doc, ProjectProcessorSettings settings, EventLoggingDSFunctions EventLogging)
    {
      string title = fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(0x1D4);
      try
      {
        // The out parameter in the call to CreateHostObjAttributeSets below sets the list that the
        // second phase loops over.
        List<HostObjAttributes> swappableHostObjTypes = new List<HostObjAttributes>();
        List<Material> materialsToKeep;
        using (Transaction t = new Transaction(doc))
        {
          var failureHandler = FailureHandler.Attach(t);
          t.Start(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(0x1E6));
          int totalChanges = 0;
          // This transaction holds only the creation step, so its count and errors are logged
          // separately from the later material swaps.
          totalChanges += CreateHostObjAttributeSets(doc, settings, EventLogging, title, out swappableHostObjTypes);
          t.Commit();
          if (failureHandler.HasErrors())
          {
            EventLogging.AddEvent(SeverityLevel.Error, string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(0x304),
                failureHandler.GetErrorMessage()), title);
          }
          else
          {
            EventLogging.AddEvent(SeverityLevel.Information, string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(0x398), totalChanges), title);
          }
        }

        // Materials are read after the first transaction commits, so the list reflects the
        // document as CreateHostObjAttributeSets left it. The same list is used for every type and
        // every filter.
        materialsToKeep = GetAllMaterialsInDocument(doc);
        foreach (HostObjAttributes sho in swappableHostObjTypes)
        {
          foreach (var styleFilter in settings.SwapMaterialFilters)
          {
            // These are the ids to replace: materials whose Name matches the filter's StyleName
            // and whose Subclass matches the filter's ProductName. If nothing matches, this filter
            // is skipped for this type.
            var matchingMaterialIds = materialsToKeep.Where(mtk => mtk.Name.IsMatchingStylesWildcardName(styleFilter.StyleName) && mtk.Subclass.IsMatchingStylesWildcardName(styleFilter.ProductName)).Select(x => x.Id).ToList();
            if (matchingMaterialIds.Count > 0)
            {
              // The replacement is the first material whose Name matches the same StyleName and
              // whose Subclass matches Product.Air_Panels_LGT.Name. For a filter with style S and
              // product P, materials (S, P) are replaced by the first (S, Air_Panels_LGT) material
              // found.
              Material newMaterial = materialsToKeep.FirstOrDefault(mtk => mtk.Name.IsMatchingStylesWildcardName(styleFilter.StyleName) && mtk.Subclass.IsMatchingStylesWildcardName(Product.Air_Panels_LGT.Name));
              if (newMaterial != null)
              {
                // Each swap has its own transaction, so an error reported by the failure handler
                // for one type is logged and the loop moves on to the next. A thrown exception
                // leaves both loops, and the using block disposes the open transaction.
                using (Transaction t = new Transaction(doc))
                {
                  var failureHandler = FailureHandler.Attach(t);
                  t.Start(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(0x1E6));
                  // The model is regenerated at the start of each transaction, before
                  // ReplaceMaterialInAllObjects reads the host type.
                  doc.Regenerate();
                  var replacementCount = ReplaceMaterialInAllObjects(EventLogging, title, matchingMaterialIds, newMaterial, sho);
                  t.Commit();
                  if (failureHandler.HasErrors())
                  {
                    EventLogging.AddEvent(SeverityLevel.Error, string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(0x41A),
                        sho.Name,
                        failureHandler.GetErrorMessage()), title);
                  }
                  else if (replacementCount > 0)
                  {
                    EventLogging.AddEvent(SeverityLevel.Information, string.Format(fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(0x4C2),
                        replacementCount,
                        sho.Name), title);
                  }

                }
              }
            }
          }

        }
      }
      catch (Exception exc)
      {
        // Failures are logged and not rethrown, so the caller cannot tell from this call whether
        // any phase ran.
        LogException(exc, EventLogging, title, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(0x2F0));
      }
    }


    /// <summary>
    /// Returns the number of logged replacements and returns 0 when there are no swap filters. One
    /// is added for each element check that IsEleUsingReplacingMaterial passes, each rail material
    /// set, and each category or subcategory material set. It runs inside the transaction that
    /// ApplyGeneralChanges opens and does not start one of its own.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static int SwapElementMaterials(Document doc,
        ProjectProcessorSettings settings,
        EventLoggingDSFunctions EventLogging,
        string title)
    {
      int totalChanges = 0;
      if (settings.SwapMaterialFilters.Count > 0)
      {
        // Materials and elements are gathered once, before the filter loop. Every filter therefore
        // works on the same snapshot, and the element list is not re-read after one filter changes
        // things.
        var materialsToKeep = GetAllMaterialsInDocument(doc);
        var elements = doc.GetAllElements().ToList();
        var removeTypeIds = new List<ElementId>();
        foreach (var styleFilter in settings.SwapMaterialFilters)
        {
          // This uses the same matching rule as SwapHostObjectTypeMaterials: the Name matches
          // StyleName and the Subclass matches ProductName.
          List<ElementId> matchingMaterialIds = materialsToKeep.Where(mtk => mtk.Name.IsMatchingStylesWildcardName(styleFilter.StyleName) &&
         mtk.Subclass.IsMatchingStylesWildcardName(styleFilter.ProductName)
          ).Select(x => x.Id).ToList();
          if (matchingMaterialIds.Count > 0)
          {
            // A filter with matches but no material in the Air_Panels_LGT subclass is skipped
            // entirely, including the category pass below.
            var newMaterial = materialsToKeep.FirstOrDefault(mtk => mtk.Name.IsMatchingStylesWildcardName(styleFilter.StyleName) && mtk.Subclass.IsMatchingStylesWildcardName(Product.Air_Panels_LGT.Name));
            if (newMaterial != null)
            {
              foreach (Element ele in elements)
              {
                //Check if the Element uses matching material
                if (IsEleUsingReplacingMaterial(ele, matchingMaterialIds, newMaterial))
                {
                  // The category name and element name fall back to fixed strings when they are
                  // null, so every log entry has text in these fields.
                  AddReplacementMaterialLog(EventLogging, title, new ElementInfo(ele.Id, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1318), ele.Category?.Name ?? fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1338), ele.Name ?? fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1356), "", false), newMaterial.Name, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1374));
                  totalChanges++;
                }
                //Check if ele is a railing
                if (ele is Railing)
                {
                  // The rails are read from the railing's type and not from the instance. A type
                  // with no RailingType is skipped.
                  RailingType rt = doc.GetElement(ele.GetTypeId()) as RailingType;
                  if (rt != null)
                  {
                    // The loop runs from index 0 up to one less than the current rail count. The
                    // count is read again on each pass.
                    for (int j = 0; j < rt.RailStructure.GetNonContinuousRailCount(); j++)
                    {
                      NonContinuousRailInfo info = rt.RailStructure.GetNonContinuousRail(j);
                      if (info != null)
                      {
                        if (matchingMaterialIds.Contains(info.MaterialId))
                        {
                          // The log and the count come after the assignment, so an assignment that
                          // throws is swallowed and is neither logged nor counted.
                          try
                          {
                            info.MaterialId = newMaterial.Id;
                            AddReplacementMaterialLog(EventLogging, title, new ElementInfo(ele.Id, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1394), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1424), info.Name ?? "", "", false), newMaterial.Name, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1374));
                            totalChanges++;
                          }
                          catch { }
                        }
                      }
                    }
                  }
                }
                else if (ele is Wall)
                {
                  // The curtain grid checks below log each match under the host wall's id and
                  // name, not under the id of the mullion, panel or grid line. A wall without a
                  // curtain grid skips straight to the stacked wall check.
                  Wall wall = ele as Wall;
                  CurtainGrid cg = wall.CurtainGrid;
                  if (cg != null)
                  {
                    // Mullions, panels, U and V grid lines, unlocked mullions and unlocked panels
                    // are each fetched and checked separately. Each one that passes adds one to
                    // totalChanges.
                    ICollection<ElementId> mullionIds = cg.GetMullionIds();
                    foreach (ElementId mullionId in mullionIds)
                    {
                      Element mullionEle = doc.GetElement(mullionId);
                      if (mullionEle != null && IsEleUsingReplacingMaterial(mullionEle, matchingMaterialIds, newMaterial))
                      {
                        AddReplacementMaterialLog(EventLogging, title, new ElementInfo(ele.Id, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1446), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1476), ele.Name ?? "", "", false), newMaterial.Name, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1374));
                        totalChanges++;
                      }
                    }
                    ICollection<ElementId> panelIds = cg.GetPanelIds();
                    foreach (ElementId panelId in panelIds)
                    {
                      Element panelEle = doc.GetElement(panelId);
                      if (panelEle != null && IsEleUsingReplacingMaterial(panelEle, matchingMaterialIds, newMaterial))
                      {
                        AddReplacementMaterialLog(EventLogging, title, new ElementInfo(ele.Id, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1446), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1496), ele.Name ?? "", "", false), newMaterial.Name, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1374));
                        totalChanges++;
                      }
                    }
                    ICollection<ElementId> uGridLineIds = cg.GetUGridLineIds();
                    foreach (ElementId uGridLineId in uGridLineIds)
                    {
                      Element uGridLineEle = doc.GetElement(uGridLineId);
                      if (uGridLineEle != null && IsEleUsingReplacingMaterial(uGridLineEle, matchingMaterialIds, newMaterial))
                      {
                        AddReplacementMaterialLog(EventLogging, title, new ElementInfo(ele.Id, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1446), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1512), ele.Name ?? "", "", false), newMaterial.Name, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1374));
                        totalChanges++;
                      }
                    }
                    ICollection<ElementId> unlockedMullionIds = cg.GetUnlockedMullionIds();
                    foreach (ElementId unlockedMullionId in unlockedMullionIds)
                    {
                      Element unlockedMullionEle = doc.GetElement(unlockedMullionId);
                      if (unlockedMullionEle != null && IsEleUsingReplacingMaterial(unlockedMullionEle, matchingMaterialIds, newMaterial))
                      {
                        AddReplacementMaterialLog(EventLogging, title, new ElementInfo(ele.Id, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1446), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1540), ele.Name ?? "", "", false), newMaterial.Name, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1374));

                        totalChanges++;
                      }
                    }
                    ICollection<ElementId> uLockedPanelIds = cg.GetUnlockedPanelIds();
                    foreach (ElementId unlockedPanelId in uLockedPanelIds)
                    {
                      Element unlockedPanelEle = doc.GetElement(unlockedPanelId);
                      if (unlockedPanelEle != null && IsEleUsingReplacingMaterial(unlockedPanelEle, matchingMaterialIds, newMaterial))
                      {
                        AddReplacementMaterialLog(EventLogging, title, new ElementInfo(ele.Id, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1446), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1578), ele.Name ?? "", "", false), newMaterial.Name, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1374));

                        totalChanges++;
                      }
                    }
                    ICollection<ElementId> VGridLineIds = cg.GetVGridLineIds();
                    foreach (ElementId VGridLineId in VGridLineIds)
                    {
                      Element VGridLineEle = doc.GetElement(VGridLineId);
                      if (VGridLineEle != null && IsEleUsingReplacingMaterial(VGridLineEle, matchingMaterialIds, newMaterial))
                      {
                        AddReplacementMaterialLog(EventLogging, title, new ElementInfo(ele.Id, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1446), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1612), ele.Name ?? "", "", false), newMaterial.Name, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1374));
                        totalChanges++;
                      }
                    }
                  }
                  // This check is independent of the curtain grid check, so a wall can produce
                  // entries from both. Each member that passes is logged under the parent wall's
                  // id, with the member's name appended to a fixed label.
                  if (wall.IsStackedWall)
                  {
                    foreach (ElementId wallId in wall.GetStackedWallMemberIds())
                    {
                      Element memberWall = doc.GetElement(wallId);
                      if (memberWall != null && IsEleUsingReplacingMaterial(memberWall, matchingMaterialIds, newMaterial))
                      {
                        AddReplacementMaterialLog(EventLogging, title, new ElementInfo(ele.Id, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1640), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1654), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1684) + memberWall.Name, "", false), newMaterial.Name, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1374));
                        totalChanges++;
                      }
                    }
                  }
                }

                var typeId = ele.GetTypeId();
                if (!removeTypeIds.Contains(typeId))
                  removeTypeIds.Add(typeId);
              }
              // This runs once per filter, after all elements have been checked. A category with
              // no material maps to InvalidElementId, which is never among the matched material
              // ids, so it is left alone.
              foreach (Category catg in doc.Settings.Categories)
              {
                if (matchingMaterialIds.Contains(catg.Material?.Id ?? ElementId.InvalidElementId))
                {
                  // This skips categories that already use the replacement. That happens when the
                  // replacement material also matches the filter's ProductName and so appears in
                  // matchingMaterialIds.
                  if (!newMaterial.Id.Equals(catg.Material?.Id))
                  {
                    try
                    {
                      catg.Material = newMaterial;
                      AddReplacementMaterialLog(EventLogging, title, new ElementInfo(catg.Id, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1704), fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1728), catg.Name, "", false), newMaterial.Name, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1374));
                      totalChanges++;
                    }
                    catch { }
                  }
                }
                // Subcategories are checked whether or not their parent category changed. Each
                // entry is logged with the parent's name and the subcategory's name.
                foreach (Category catgSub in catg.SubCategories)
                {
                  if (matchingMaterialIds.Contains(catgSub.Material?.Id ?? ElementId.InvalidElementId))
                  {
                    if (!newMaterial.Id.Equals(catgSub.Material?.Id))
                    {
                      try
                      {
                        // As with the rails, a failed assignment is swallowed before it is logged
                        // or counted.
                        catgSub.Material = newMaterial;
                        AddReplacementMaterialLog(EventLogging, title, new ElementInfo(catgSub.Id, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1704), catg.Name, catgSub.Name, "", false), newMaterial.Name, fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln.KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1374));
                        totalChanges++;
                      }
                      catch { }
                    }
                  }
                }
              }
            }
          }
        }
      }
      // This total is added to the sum that ApplyGeneralChanges reports in its information event.
      return totalChanges;
    }
  }
}
