/*
 * Decides whether an element is hidden because it works as a void cutting other geometry, and can
 * remove those cuts. Evaluate handles void GenericForms and FamilyInstances whose family allows
 * void cutting. It reports Invisible when either one cuts something, or when the form belongs to a
 * geometry combination. Every other element is not applicable. Fix removes the same cuts and
 * combination inside one transaction. TryGetAutomationActions is the interactive path: it closes
 * views and posts the Uncut Geometry command. GetGeomCombinations scans the whole document and is
 * shared by Evaluate and Fix.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    class VoidInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        internal VoidInvisibilityHelper(IAElement pElement, IAView pView)
            : base(pElement, pView)
        {
            m_sTitle = "Void";
        }

        string IInvisibilityHelper.Title
        {
            get { return m_sTitle; }
        }

        bool IInvisibilityHelper.IsApplicable
        { get {
            // Returns true for every element and view.
            return true;
        } }

        bool IInvisibilityHelper.CanFix
        { get {
            return true;
        } }

        string IInvisibilityHelper.Description
        { get {
            return "http://www.revitcat.com/free29/learnmore/void-invisibility";
        } }

        string IInvisibilityHelper.FixDescription
        { get {
            return Properties.Resources.Void;
        } }

        string IInvisibilityHelper.EvaluationMessage
        { get {
            return "http://www.revitcat.com/free29/learnmore/void-invisibility";
        } }

        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            // Every branch below replaces this default.
            VisibilityEvaluationResult pResult = VisibilityEvaluationResult.Unknown;
            if (m_pView.IsValid() == false ||
                m_pElement.IsValid() == false)
            {
                pResult = VisibilityEvaluationResult.NotApplicable;
            }
            else
            {
                if (m_pElement.RevitElement is Autodesk.Revit.DB.GenericForm)
                {
                    Autodesk.Revit.DB.GenericForm elem = m_pElement.RevitElement as Autodesk.Revit.DB.GenericForm;

                    // A solid form cuts nothing, so it cannot be hidden as a void.
                    if (elem.IsSolid)
                    {
                        pResult = VisibilityEvaluationResult.Visible;
                    }
                    else
                    {
                        // For a void form, any solid it cuts makes it count as hidden; cutting two
                        // solids gives Count 2 and so Invisible.
                        ICollection<ElementId> allSolids = SolidSolidCutUtils.GetSolidsBeingCut(elem);

                        if (allSolids.Count > 0)
                        {
                            pResult = VisibilityEvaluationResult.Invisible;
                        }
                        else
                        {
                            // A void that cuts nothing is still reported hidden when it belongs to
                            // any geometry combination in the document.
                            bool pRemove = false;

                            foreach (GeomCombination gc in GetGeomCombinations())
                            {
                                foreach (Element m in gc.AllMembers)
                                {
                                    if (m.Id.Equals(m_pElement.RevitElement.Id))
                                    {
                                        pRemove = true;
                                        break;
                                    }
                                }

                                // Stops the outer loop at the first combination found, because one
                                // match decides the result.
                                if (pRemove)
                                    break;
                            }

                            if (pRemove == true)
                                pResult = VisibilityEvaluationResult.Invisible;
                            else
                                pResult = VisibilityEvaluationResult.Visible;
                        }
                    }
                }
                else if (m_pElement.RevitElement is Autodesk.Revit.DB.FamilyInstance)
                {
                    Autodesk.Revit.DB.FamilyInstance fi = m_pElement.RevitElement as Autodesk.Revit.DB.FamilyInstance;

                    // The void-cut setting is read from the family, not from the instance or its
                    // type; a missing parameter or a value of 0 makes the check not applicable.
                    Autodesk.Revit.DB.Parameter isVoid = fi.Symbol.Family.get_Parameter(BuiltInParameter.FAMILY_ALLOW_CUT_WITH_VOIDS);

                    if (isVoid == null || isVoid.AsInteger() == 0)
                    {
                        pResult = VisibilityEvaluationResult.NotApplicable;
                    }
                    else
                    {
                        // Any element cut by this instance's voids makes the instance count as
                        // hidden.
                        ICollection<ElementId> allElementsCutByVoid = InstanceVoidCutUtils.GetElementsBeingCut(fi);

                        if (allElementsCutByVoid.Count > 0)
                        {
                            pResult = VisibilityEvaluationResult.Invisible;
                        }
                        else
                        {
                            pResult = VisibilityEvaluationResult.Visible;
                        }
                    }
                }
                else
                {
                    // No known reason for this category element to be invisible
                    pResult = VisibilityEvaluationResult.NotApplicable;
                }
            }

            return pResult;
        }

        /// <summary>
        /// Collects every GeomCombination in the document on each call, so Evaluate and Fix each
        /// rescan the whole model.
        /// </summary>
        private List<GeomCombination> GetGeomCombinations()
        {
            FilteredElementCollector c = new FilteredElementCollector(GetDocument());
            return c.OfClass(typeof(GeomCombination)).Cast<GeomCombination>().ToList();
        }

        bool IInvisibilityHelper.Fix()
        {
            // Declared outside the try so the catch block can reach it for rollback.
            Transaction pTransaction = null;

            try
            {
                if (RemediatePrompt() == TaskDialogResult.Yes)
                {
                    // The using block disposes the transaction whether or not Commit is reached.
                    using (pTransaction = new Autodesk.Revit.DB.Transaction(GetDocument()))
                    {
                        pTransaction.Start(NameForTransactionInRevit());

                        if (m_pElement.RevitElement is Autodesk.Revit.DB.GenericForm)
                        {
                            // Solid-solid cuts are removed first, then the combination containing
                            // the form is deleted.
                            foreach (ElementId i in SolidSolidCutUtils.GetSolidsBeingCut((m_pElement.RevitElement)))
                            {
                                SolidSolidCutUtils.RemoveCutBetweenSolids(GetDocument(),
                                    GetDocument().GetElement(i), m_pElement.RevitElement);
                            }
                            // The list is taken before any deletion; only the first combination
                            // that contains the form is deleted, and then both loops stop.
                            List<GeomCombination> c = GetGeomCombinations();

                            foreach (GeomCombination gc in c)
                            {
                                bool pRemove = false;

                                foreach (Element m in gc.AllMembers)
                                {
                                    if (m.Id.Equals(m_pElement.RevitElement.Id))
                                    {
                                        pRemove = true;
                                        // The inner loop breaks right after the delete, so the
                                        // deleted combination's members are not read again.
                                        GetDocument().Delete(gc.Id);
                                        break;
                                    }
                                }

                                if (pRemove)
                                    break;
                            }
                        }
                        else if (m_pElement.RevitElement is Autodesk.Revit.DB.FamilyInstance)
                        {
                            // Each element cut by the instance's voids has its instance-void cut
                            // removed, one call per cut element.
                            ICollection<ElementId> allElementsCutByVoid = InstanceVoidCutUtils.GetElementsBeingCut(m_pElement.RevitElement);

                            foreach (ElementId i in allElementsCutByVoid)
                            {
                                InstanceVoidCutUtils.RemoveInstanceVoidCut(GetDocument(),
                                    GetDocument().GetElement(i), m_pElement.RevitElement);
                            }
                        }

                        // For other element types nothing changes, but an empty transaction is
                        // still committed and the method returns true.
                        pTransaction.Commit();
                    }

                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "Unexpected error when attempting to remediate " + m_sTitle, null);

                try
                {
                    // Any exception from RollBack, for example when no transaction was started, is
                    // swallowed so the method still returns false.
                    pTransaction.RollBack();
                }
                catch { }

                return false;
            }
        }

        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> pActions)
        {
            // The action list stays null on every path, so callers must handle null.
            pActions = null;

            try
            {
                if (RemediatePrompt() == TaskDialogResult.Yes)
                {
                    // Views are closed before the Uncut Geometry command is posted, keeping this
                    // order.
                    CloseNetworkNeighborViews();
                    ClickThisPostableCommand(PostableCommand.UncutGeometry);

                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                Common.ShowError(ex, "Unexpected error when attempting to remediate " + m_sTitle, null);

                return false;
            }
        }
    }
}
