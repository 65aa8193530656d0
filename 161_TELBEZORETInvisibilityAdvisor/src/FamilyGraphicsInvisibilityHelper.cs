/*
 * Checks whether a family instance is hidden because the graphics display option inside its family
 * is switched off for the view's category. The family is opened for editing, and nested instances
 * are searched recursively. Where the display option is driven by a family parameter, the value
 * comes from the matching parameter on the instance or its type in the project. The guided action
 * opens the family document in the UI, first saving it to the temp folder if it has no file on
 * disk.
 */
using Autodesk.Revit.DB;
using TELBEZO.RET.InvisibilityAdvisor.Properties;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    internal class FamilyGraphicsInvisibilityHelper : InvisibilityHelper, IInvisibilityHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal FamilyGraphicsInvisibilityHelper(IAElement obj, IAView view)
            : base(obj, view)
        {
            // The title is shown to the user and appended to error dialog captions.
            _title = "Family Graphics Visibility Settings";
        }

        string IInvisibilityHelper.Title
        {
            get { return _title; }
        }

        bool IInvisibilityHelper.IsApplicable
        { [MethodImpl(MethodImplOptions.NoInlining)] get {
            return false;
        } }

        bool IInvisibilityHelper.CanFix
        { [MethodImpl(MethodImplOptions.NoInlining)] get {
            return true;
        } }

        string IInvisibilityHelper.FixDescription
        { [MethodImpl(MethodImplOptions.NoInlining)] get {
            // The same API hint serves as both the fix description and the evaluation message.
            return "Element.GetParameters(paramName)";
        } }

        string IInvisibilityHelper.Description
        { [MethodImpl(MethodImplOptions.NoInlining)] get {
            return Resources.FamilyGraphics;
        } }

        string IInvisibilityHelper.EvaluationMessage
        { [MethodImpl(MethodImplOptions.NoInlining)] get {
            return "Element.GetParameters(paramName)";
        } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        VisibilityEvaluationResult IInvisibilityHelper.Evaluate()
        {
            VisibilityEvaluationResult visibility = VisibilityEvaluationResult.Unknown;

            // An unset view or element, or an element that is not a family instance, is outside
            // this check and yields NotApplicable rather than a visibility verdict.
            if (!_view.IsSet || !_obj.IsSet)
                visibility = VisibilityEvaluationResult.NotApplicable;
            else if (!(_obj.Revit_Element is FamilyInstance))
                visibility = VisibilityEvaluationResult.NotApplicable;
            else
            {
                FamilyInstance fi = _obj.Revit_Element as FamilyInstance;

                // A family that cannot be opened for editing cannot be inspected, so it is
                // reported as Visible and never flagged by this helper.
                if (!fi.Symbol.Family.IsEditable)
                    visibility = VisibilityEvaluationResult.Visible;
                else if (IsElementCategoryVisibleInFamily(fi, _view.Revit_View))
                    visibility = VisibilityEvaluationResult.Visible;
                else
                    visibility = VisibilityEvaluationResult.Invisible;
            }

            return visibility;
        }

        /// <summary>
        /// Returns true as soon as any family element of the view's category has a non-zero display
        /// option. It returns false when no element of that category is found, or when every match
        /// is switched off.
        /// </summary>
        private static bool IsElementCategoryVisibleInFamily(Autodesk.Revit.DB.FamilyInstance familyInst, View view)
        {
            // EditFamily opens a separate family document, which is closed again below when
            // nothing in it was changed.
            Document familyDoc = familyInst.Document.EditFamily(familyInst.Symbol.Family);
            FilteredElementCollector collector = new FilteredElementCollector(familyDoc);

            bool isVisible = false;
            // Only instance elements are scanned; type elements carry no display option of their
            // own.
            foreach (Element elemInFamily in collector.WhereElementIsNotElementType())
            {
                if (elemInFamily.CategoryId == view.Category.Id)
                {
                    //Found the category in question
                    if (elemInFamily is FamilyInstance)
                        isVisible = IsElementCategoryVisibleInFamily(elemInFamily as FamilyInstance, view);
                    else
                    {
                        Parameter parameter = elemInFamily.get_Parameter(BuiltInParameter.GRAPHICS_DISPLAY_OPTIONS);

                        if (parameter != null)
                        {
                            // When the display option is bound to a family parameter, the value in
                            // the family document is only a default, so the effective value has to
                            // come from the project side.
                            FamilyParameter fp = familyDoc.FamilyManager.GetAssociatedFamilyParameter(parameter);
                            if (fp != null)
                            {
                                // Clearing the parameter first means the result is invisible if no
                                // matching project parameter is found.
                                parameter = null;
                                // Instance parameters are read from the instance and type
                                // parameters from its symbol. For example, a type parameter named
                                // Show set to 0 on the symbol makes the element invisible.
                                IList<Parameter> parameters = fp.IsInstance ? familyInst.GetParameters(fp.Definition.Name) : familyInst.Symbol.GetParameters(fp.Definition.Name);

                                foreach (Parameter param in parameters)
                                {
                                    // Several parameters can share a name, so the first one whose
                                    // group, parameter type and unit type all match the family
                                    // parameter is used.
                                    if (param.Definition.ParameterGroup == fp.Definition.ParameterGroup && param.Definition.ParameterType == fp.Definition.ParameterType && param.Definition.UnitType == fp.Definition.UnitType)
                                    {
                                        parameter = param;
                                        break;
                                    }
                                }
                            }
                        }
                        // A missing parameter, one without a value, or an integer value of 0 all
                        // count as hidden.
                        isVisible = parameter != null && parameter.HasValue && parameter.AsInteger() != 0;
                    }

                    if (isVisible)
                        break;
                }
            }

            // A family document that has been modified is left open.
            if (!familyDoc.IsModified)
                familyDoc.Close(false);

            return isVisible;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IInvisibilityHelper.Fix()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IInvisibilityHelper.TryGetAutomationActions(out List<UIAutomationAction> automationActions)
        {
            automationActions = null;
            try
            {
                // Nothing is opened unless the user confirms the confidence dialog with OK.
                Autodesk.Revit.UI.TaskDialogResult decedToProceed = Establish_Confidence();

                if (decedToProceed == Autodesk.Revit.UI.TaskDialogResult.Ok)
                {
                    FamilyInstance fi = _obj.Revit_Element as FamilyInstance;
                    Document familyDoc = _doc.EditFamily(fi.Symbol.Family);

                    // PathName is empty or stale for a family that has never been saved
                    // separately, and in that case File.Exists fails.
                    string path = familyDoc.PathName;

                    // this might be an orphanned project family, meaning its family doc has not been saved (while the project has been saved)
                    // to resolve this, simply save the family doc with the underlying family
                    if (!System.IO.File.Exists(path))
                    {
                        // The temp file is named after the family, so a later run for the same
                        // family overwrites it because OverwriteExistingFile is set.
                        path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), fi.Symbol.Family.Name + ".rfa");
                        SaveAsOptions so = new SaveAsOptions();
                        so.OverwriteExistingFile = true;
                        // save to the temp location
                        familyDoc.SaveAs(path, so);
                    }

                    // The family document is opened in the UI from the resolved path, either its
                    // original file or the temp copy. automationActions stays null even on
                    // success.
                    _uiDoc.OpenAndActivateDocument(path);
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user with the helper title and reported as false.
                Common.ShowError(ex, PERFORM_INVIS_HELP_TITLE + " " + _title, null);
                return false;
            }
        }
    }
}
