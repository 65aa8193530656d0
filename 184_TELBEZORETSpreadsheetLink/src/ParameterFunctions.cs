using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.ApplicationServices;
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.DashboardDAL;
using TELBEZO.Util;
using TELBEZO.Util.LoggingTools;
using DashboardDataSet = TELBEZO.Revit.DashboardData.DashboardDS;

namespace TELBEZO.RET.SpreadsheetLink
{
    /// <summary>
    /// This class provides functions for manipulating Parameters.
    /// </summary>
    internal partial class ParameterFunctions
    {
        /// <summary>
        /// Returns true if the string reference partially contains <see cref="RuleEvaluationDefinition.RawValuePrefix"/>.
        /// </summary>
        /// <param name="rawValueDecoded">The string.</param>
        /// <returns>True if the string contains the raw value prefix.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Boolean ContainsRawValuePrefix(String rawValueDecoded)
        {
            return rawValueDecoded.Contains(RuleEvaluationDefinition.RawValuePrefix);
        }

        /// <summary>
        /// Returns true if the string reference is an empty string or partially contains <see cref="RuleEvaluationDefinition.RawValuePrefix"/>.
        /// </summary>
        /// <param name="rawValueDecoded">The string.</param>
        /// <returns>True if the string is empty or contains the raw value prefix.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Boolean IsEmptyOrContainsRawValuePrefix(String rawValueDecoded)
        {
            return String.IsNullOrWhiteSpace(rawValueDecoded) || rawValueDecoded.ToUpperInvariant().Contains(RuleEvaluationDefinition.RawValuePrefix);
        }

        /// <summary>
        /// Returns true if the string reference partially contains <see cref="RuleEvaluationDefinition.BuiltInParameterPrefix"/>.
        /// </summary>
        /// <param name="value">The string.</param>
        /// <returns>True if the string contains the prefix.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Boolean ContainsBuiltInParameterPrefix(String value)
        {
            return value.Contains(RuleEvaluationDefinition.BuiltInParameterPrefix);
        }

        /// <summary>
        /// Returns true if the BuiltInParameter reference is a Type Name.
        /// </summary>
        /// <param name="enumIdentifier">The enum identifier.</param>
        /// <returns>True if the enum identifier is a Type Name.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Boolean IsTypeNameBuiltInParameter(BuiltInParameter enumIdentifier)
        {
            // Enum.ToString returns the member name for a defined BuiltInParameter value and the
            // plain number for an undefined one. So this returns false only for integers cast to
            // the enum that have no named member. For example, (BuiltInParameter)123456789 gives
            // "123456789", which parses, so the result is false.
            var builtInParameter = enumIdentifier.ToString();
            int i;
            if (Int32.TryParse(builtInParameter, out i))
                return false;

            return true;
        }

        /// <summary>
        /// Returns the Parameter of the Element with the given name.
        /// </summary>
        /// <param name="givenElement">The given Element.</param>
        /// <param name="name">The given name.</param>
        /// <returns>Returns the Parameter of the Element with the given name; otherwise null.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Autodesk.Revit.DB.Parameter GetParameter(Element givenElement, String name)
        {
            if (givenElement == null)
                throw new ArgumentNullException("givenElement");

            Autodesk.Revit.DB.Parameter parameter = null;

            // LookupParameter is tried first. The loop below walks every BuiltInParameter value
            // and is only reached when the name is not found.
            parameter = givenElement.LookupParameter(name);
            if (parameter == null)
            {
                // BuiltInParameters include parameters not defined for every Element
                // Use that extra scope, as last resort.
                foreach (BuiltInParameter enumValue in Enum.GetValues(typeof(BuiltInParameter)))
                {
                    try
                    {
                        var tempParameter = givenElement.get_Parameter(enumValue);
                        if (tempParameter != null && tempParameter.Definition.Name.Equals(name))
                        {
                            // Some elements lack the Family and Type Parameter, so skip non-matching enums if not a FamilyInstance.
                            if (!(givenElement is FamilyInstance) && !enumValue.ToString().StartsWith(RuleEvaluationDefinition.BuiltInParameterPrefix))
                                continue;

                            parameter = tempParameter;
                            break;
                        }
                    }
                    catch
                    {
                        // This parameter may be undefined for this BuiltInParameter.
                    }
                }
            }

            return parameter;
        }

        /// <summary>
        /// Returns the Parameter of the Element with the given BuiltInParameter.
        /// </summary>
        /// <param name="givenElement">The given Element.</param>
        /// <param name="enumIdentifier">The given BuiltInParameter identifier.</param>
        /// <returns>Returns the Parameter of the Element with the given BuiltInParameter; otherwise null.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Autodesk.Revit.DB.Parameter GetParameter(Element givenElement, BuiltInParameter enumIdentifier)
        {
            if (givenElement == null)
                throw new System.ArgumentNullException("givenElement");

            return givenElement.get_Parameter(enumIdentifier);
        }

        /// <summary>
        /// Returns true if the parameter is either a virtual parameter or one of the six parameters keywords.
        /// </summary>
        /// <param name="givenProjectFamilyParameter">The given parameter.</param>
        /// <returns>True if the parameter is either a virtual parameter or one of the six parameters keywords.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Boolean IsParameterOverridable(DashboardDataSet.ProjectFamilyParameterDefinitionRow givenProjectFamilyParameter)
        {
            if (givenProjectFamilyParameter == null)
                throw new System.ArgumentNullException("givenProjectFamilyParameter");

            if (givenProjectFamilyParameter.IsVirtual)
            {
                // Overridable only when the row is virtual and its ElementID is one of these six
                // fixed values. A non-virtual row is never overridable, whatever its ID.
                if (givenProjectFamilyParameter.ElementID == -2147482348 ||
                    givenProjectFamilyParameter.ElementID == -2147482241 ||
                    givenProjectFamilyParameter.ElementID == -2147482248 ||
                    givenProjectFamilyParameter.ElementID == -2147482247 ||
                    givenProjectFamilyParameter.ElementID == -2147482246 ||
                    givenProjectFamilyParameter.ElementID == -2147481548)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true for the family-name keyword in any category, and for a few more keywords in
        /// the two category IDs tested below. The comparison is exact and case-sensitive. category
        /// must not be null, since its Id is read without a check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Boolean IsParameterOverridable(Category category, String parameterName)
        {
            if (String.IsNullOrWhiteSpace(parameterName))
                throw new System.ArgumentNullException(parameterName);

            if (parameterName.Equals(RuleEvaluationDefinition.FamilyName, StringComparison.InvariantCulture))
                return true;

            // Number, Name, Level and the ISO space name are overridable only in the category with
            // this ID.
            if (category.Id.IntegerValue == -2000700)
            {
                if (parameterName.Equals(RuleEvaluationDefinition.Number, StringComparison.InvariantCulture) ||
                    parameterName.Equals(RuleEvaluationDefinition.Name, StringComparison.InvariantCulture) ||
                    parameterName.Equals(RuleEvaluationDefinition.Level, StringComparison.InvariantCulture) ||
                    parameterName.Equals(RuleEvaluationDefinition.ISOSpaceName, StringComparison.InvariantCulture))
                    return true;
            }

            // The type name is overridable only in the category with this ID.
            if (category.Id.IntegerValue == -2000300)
            {
                if (parameterName.Equals(RuleEvaluationDefinition.TypeName, StringComparison.InvariantCulture))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the <see cref="BuiltInParameterGroup"/> from the given string.
        /// </summary>
        /// <param name="value">The given string.</param>
        /// <returns>Returns the <see cref="BuiltInParameterGroup"/> from the given string.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static BuiltInParameterGroup GetParameterGroup(String value)
        {
            BuiltInParameterGroup group = BuiltInParameterGroup.INVALID;

            // The group number is the text between the first closing-bracket marker and the next
            // '!', parsed with Convert.ToInt32 and cast without range checking. If no '!' follows,
            // length is negative and Substring throws ArgumentOutOfRangeException. Non-digit text
            // throws FormatException. Without the marker, INVALID is returned.
            if (value.Contains(Common.DefinitionClosingBracket))
            {
                var startingIndex = value.IndexOf(Common.DefinitionClosingBracket, StringComparison.Ordinal) + 1;
                var length = value.IndexOf('!', startingIndex) - startingIndex;
                group = (BuiltInParameterGroup)Convert.ToInt32(value.Substring(startingIndex, length));
            }
            return group;
        }

        /// <summary>
        /// Returns the Parameter Alias as a string.
        /// </summary>
        /// <param name="value">The string.</param>
        /// <returns>Returns the Parameter Alias as a string.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static String GetAlias(String value)
        {
            String parameterAlias = String.Empty;

            // The alias is the text between the first two hash markers. With only one marker,
            // length becomes negative and Substring throws ArgumentOutOfRangeException. Two
            // adjacent markers give an empty alias.
            if (value.Contains(Common.DefinitionHash))
            {
                var startingIndex = value.IndexOf(Common.DefinitionHash, StringComparison.Ordinal) + 1;
                var length = value.IndexOf(Common.DefinitionHash, startingIndex, StringComparison.Ordinal) - startingIndex;

                parameterAlias = value.Substring(startingIndex, length);
            }
            return parameterAlias;
        }

        /// <summary>
        /// Returns the <see cref="ParameterType"/> from the given string.
        /// </summary>
        /// <param name="value">The given string.</param>
        /// <returns>Returns the <see cref="ParameterType"/> from the given string.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ParameterType GetParameterType(String value)
        {
            var type = ParameterType.Invalid;

            // The type number is the text between the first '[' and the first ']'. For example,
            // "x[5]y" gives (ParameterType)5. A ']' before the '[' gives a negative length and
            // Substring throws.
            if (value.Contains(Common.DefinitionLeftBracket))
            {
                var startingIndex = value.IndexOf('[') + 1;
                var length = value.IndexOf(']') - startingIndex;
                type = (ParameterType)Convert.ToInt32(value.Substring(startingIndex, length));
            }

            return type;
        }

        /// <summary>
        /// Assigns the given name to the given Element within a sub-transaction.
        /// </summary>
        /// <param name="doc">The <see cref="Document"/> .</param>
        /// <param name="transaction">The <see cref="Transaction"/> that will persist the change.</param>
        /// <param name="givenElement">The given Element.</param>
        /// <param name="name">The given name.</param>
        /// <param name="isInstance">Set to true once the name has been assigned.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EnsureProjectParameterExists(Document doc, Autodesk.Revit.DB.Transaction transaction, Autodesk.Revit.DB.Element givenElement, String name, out Boolean isInstance)
        {
            if (doc == null)
                throw new ArgumentNullException("doc");

            if (givenElement == null)
                throw new ArgumentNullException("givenElement");

            if (String.IsNullOrWhiteSpace(name))
                throw new ArgumentNullException(name);

            // isInstance is set to true only after the assignment succeeds. On any exception the
            // sub-transaction is aborted and the exception rethrown, so the caller sees no partial
            // change.
            isInstance = false;
            SubTransaction subTransaction = null;
            try
            {
                TransactionFunctions.CreateSubTransaction(doc, "Create Parameter", ref transaction, ref subTransaction);

                givenElement.Name = name;
                isInstance = true;

                TransactionFunctions.ResolveSubTransaction(transaction, subTransaction);
            }
            catch
            {
                TransactionFunctions.AbortSubTransaction(transaction, subTransaction);
                throw;
            }
        }

        /// <summary>
        /// Returns a Parameter from the given Element.
        /// </summary>
        /// <param name="givenFamilyType">Null or a given Family Type.</param>
        /// <param name="givenFamilyInstance">Null or a given Family Instance.</param>
        /// <param name="name">The given Parameter name.</param>
        /// <param name="dependIsTypeParameterValue">Boolean depicting whether to depend upon whether the Parameter is a Type Parameter.</param>
        /// <param name="builtInParameterEnum">Null or a given BuiltInParameter.</param>
        /// <returns>The Parameter.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Autodesk.Revit.DB.Parameter GetParameter(Element givenFamilyType, Element givenFamilyInstance, String name, Boolean dependIsTypeParameterValue, BuiltInParameter? builtInParameterEnum)
        {
            if (String.IsNullOrWhiteSpace(name))
                throw new System.ArgumentException(name);

            Autodesk.Revit.DB.Parameter parameter = null;

            // dependIsTypeParameterValue picks which element is searched; the other one may be
            // null. The built-in lookup runs first and the name-based lookup is only a fallback
            // when it returns null.
            if (dependIsTypeParameterValue)
            {
                // A missing element on the selected side throws instead of falling back to the
                // other element.
                if (givenFamilyType == null)
                    throw new Exception("FamilyType is null");
                if (builtInParameterEnum != null)
                {
                    parameter = ParameterFunctions.GetParameter(givenFamilyType, builtInParameterEnum.Value);
                }
                if (parameter == null)
                {
                    parameter = ParameterFunctions.GetParameter(givenFamilyType, name);
                }
            }
            else
            {
                if (givenFamilyInstance == null)
                    throw new Exception("FamilyInstance is null");
                if (builtInParameterEnum != null)
                {
                    parameter = ParameterFunctions.GetParameter(givenFamilyInstance, builtInParameterEnum.Value);
                }
                if (parameter == null)
                {
                    parameter = ParameterFunctions.GetParameter(givenFamilyInstance, name);
                }
            }

            return parameter;
        }

        /// <summary>
        /// Returns the comparison data associated with the given <see cref="DashboardDataSet.ProjectFamilyParameterDefinitionRow"/>.
        /// </summary>
        /// <param name="givenProjectFamilyParameterDefinition">The given <see cref="DashboardDataSet.ProjectFamilyParameterDefinitionRow"/>.</param>
        /// <param name="givenCategoryItem">The given <see cref="CategoryItem"/>.</param>
        /// <returns>The comparison data associated with the given <see cref="DashboardDataSet.ProjectFamilyParameterDefinitionRow"/>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Dictionary<String, Decimal?> GetComparisonData(DashboardDataSet.ProjectFamilyParameterDefinitionRow givenProjectFamilyParameterDefinition, CategoryItem givenCategoryItem)
        {
            Nullable<Decimal> valueInSystemUnits;

            const Int32 parameterValueInSystemUnits = 1;

            if (givenProjectFamilyParameterDefinition == null)
                throw new System.ArgumentNullException("givenProjectFamilyParameterDefinition");
            if (givenCategoryItem == null)
                throw new System.ArgumentNullException("givenCategoryItem");

            var comparisonData = new Dictionary<String, Nullable<Decimal>>();
            var parameterValueAsString = String.Empty;

            // Yes/No parameters only compare against false and true
            valueInSystemUnits = null;
            // A Yes/No definition short-circuits to exactly two entries, false→0 and true→1,
            // without reading any stored values.
            if (givenProjectFamilyParameterDefinition.ParameterTypeID == (Int32)Autodesk.Revit.DB.ParameterType.YesNo)
            {
                comparisonData.Add(RuleEvaluationDefinition.BooleanFalseString, (Decimal)0);
                comparisonData.Add(RuleEvaluationDefinition.BooleanTrueString, parameterValueInSystemUnits);
                return comparisonData;
            }

            Boolean isFound = false;
            // Every definition with the same name (current-culture comparison) and the same type
            // ID contributes values. This can span family, instance and type rows.
            foreach (var familyParameterDefinition in ProjectDataFunctions.GetProjectFamilyDS(givenCategoryItem).ProjectFamilyParameterDefinition)
            {
                isFound =
                    (familyParameterDefinition.Name.Equals(givenProjectFamilyParameterDefinition.Name, StringComparison.CurrentCulture)) &&
                    (familyParameterDefinition.ParameterTypeID == givenProjectFamilyParameterDefinition.ParameterTypeID);

                if (!isFound)
                    continue;

                if (familyParameterDefinition.IsFamily)
                {
                    foreach (var value in familyParameterDefinition.GetProjectFamilyParameterValueRows())
                    {
                        parameterValueAsString = value.ValueAsString;
                        // Keys are the display strings. For duplicates the first value in system
                        // units seen is kept, so two rows with the same text but different numbers
                        // produce one entry.
                        if (!comparisonData.ContainsKey(parameterValueAsString))
                        {
                            valueInSystemUnits = FamilyParameterValueTableFunctions.GetValueInSystemUnits(value);

                            comparisonData.Add(parameterValueAsString, valueInSystemUnits);
                        }
                    }
                }
                else if (familyParameterDefinition.IsInstance)
                {
                    foreach (var value in familyParameterDefinition.GetProjectFamilyInstanceParameterValueRows())
                    {
                        parameterValueAsString = value.ValueAsString;
                        if (!comparisonData.ContainsKey(parameterValueAsString))
                        {
                            valueInSystemUnits = FamilyInstanceParameterValueTableFunctions.GetValueInSystemUnits(value);

                            comparisonData.Add(parameterValueAsString, valueInSystemUnits);
                        }
                    }
                }
                else
                {
                    foreach (var value in familyParameterDefinition.GetProjectFamilyTypeParameterValueRows())
                    {
                        parameterValueAsString = value.ValueAsString;
                        if (!comparisonData.ContainsKey(parameterValueAsString))
                        {
                            valueInSystemUnits = FamilyTypeParameterValueTableFunctions.GetValueInSystemUnits(value);

                            comparisonData.Add(parameterValueAsString, valueInSystemUnits);
                        }
                    }
                }
            }

            return comparisonData;
        }

        /// <summary>
        /// Creates a project shared parameter from the given parameter definition, asking the user for the type and group when they are unknown.
        /// </summary>
        /// <param name="parameterName">The parameter name.</param>
        /// <param name="parameterDefinition">The encoded parameter definition.</param>
        /// <param name="category">The associated <see cref="Category"/>.</param>
        /// <param name="doc">The <see cref="Document"/>.</param>
        /// <param name="transaction">A <see cref="Transaction"/> that must already exist.</param>
        /// <param name="isInstanceParameter">Whether the parameter is an Instance (true) or Type (false); updated by the user's choice.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CreateNewProjectSharedParameter(string parameterName, string parameterDefinition, Category category, Document doc, Transaction transaction, ref bool isInstanceParameter)
        {
            if (String.IsNullOrWhiteSpace(parameterName))
                throw new ArgumentNullException(parameterName);

            if (String.IsNullOrWhiteSpace(parameterDefinition))
                throw new ArgumentNullException(parameterDefinition);

            BuiltInParameterGroup builtInParameterGroup = GetParameterGroup(parameterDefinition);

            // A definition carrying the built-in prefix must already exist by name in the current
            // shared parameter file. Only its group is read here, and the type comes from that
            // file.
            if (ContainsBuiltInParameterPrefix(parameterDefinition))
            {
                if (builtInParameterGroup == BuiltInParameterGroup.INVALID)
                    throw new Exception("The parameter group of the shared parameter is invalid.");

                CreateNewProjectSharedParameter(parameterName, category, builtInParameterGroup, isInstanceParameter, doc, Common.GetTELBEZORevitApplication().Application.Application, transaction);
                return;
            }

            ParameterType parameterType = GetParameterType(parameterDefinition);

            // If either the type or the group cannot be parsed, the user is asked for both, and
            // the instance flag is overwritten by the choice. Cancelling throws, so nothing is
            // created.
            if (parameterType == ParameterType.Invalid || builtInParameterGroup == BuiltInParameterGroup.INVALID)
            {
                // Whether type parameters are allowed is taken from the current category item, not
                // from the category argument.
                bool isTypeParameterAllowed = CategoryFunctions.AllowsTypeParameters(Common.GetCurrentCategoryItem().GetCategory());
                using (FormCreateProjectParameter form = new FormCreateProjectParameter(parameterName, isTypeParameterAllowed))
                {
                    form.ShowDialog();
                    if (!form.IsAccepted())
                        throw new Exception("The creation of the project parameter was cancelled.");

                    parameterType = form.GetParameterType();
                    builtInParameterGroup = form.GetParameterGroup();
                    isInstanceParameter = form.IsInstanceParameter;
                }
            }

            CreateNewProjectSharedParameter(parameterName, category, parameterType, builtInParameterGroup, isInstanceParameter, doc, Common.GetTELBEZORevitApplication().Application.Application, transaction);
        }

        /// <summary>
        /// Creates a project shared parameter.
        /// </summary>
        /// <param name="parameterName">The parameter name.</param>
        /// <param name="parameterType">The <see cref="ParameterType"/> of the parameter.</param>
        /// <param name="builtInParameterGroup">The <see cref="BuiltInParameterGroup"/> of the parameter.</param>
        /// <param name="category">The associated <see cref="Category"/>.</param>
        /// <param name="isInstanceParameter">Whether the parameter is an Instance (true) or Type (false).</param>
        /// <param name="doc">The <see cref="Document"/>.</param>
        /// <param name="application">A valid <see cref="Autodesk.Revit.ApplicationServices.Application"/>.</param>
        /// <param name="transaction">A <see cref="Transaction"/> that must already exist.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CreateNewProjectSharedParameter(string parameterName, Category category, ParameterType parameterType, BuiltInParameterGroup builtInParameterGroup, bool isInstanceParameter, Document doc, Autodesk.Revit.ApplicationServices.Application application, Autodesk.Revit.DB.Transaction transaction)
        {
            if (String.IsNullOrWhiteSpace(parameterName))
                throw new ArgumentNullException(parameterName);

            if (category == null)
                throw new ArgumentNullException("category");

            if (parameterType == ParameterType.Invalid)
                throw new ArgumentNullException("parameterType");

            if (builtInParameterGroup == BuiltInParameterGroup.INVALID)
                throw new ArgumentNullException("builtInParameterGroup");

            if (doc == null)
                throw new ArgumentNullException("doc");

            if (application == null)
                throw new ArgumentNullException("application");

            // The user's shared parameter file setting is saved first and restored after the
            // definition is made. The temporary file holds only this one definition.
            string savedDefinitionFilename = application.SharedParametersFilename;

            // GetTempFileName already creates an empty file. Appending ".txt" names a second,
            // different path, which is the one created and used below. The first temporary file is
            // left in place.
            string filename = string.Format(CultureInfo.CurrentCulture, @"{0}.txt", Path.GetTempFileName());

            // Revit doesn't like it if the file doesn't already exist.
            using (FileStream fs = File.Create(filename)) { fs.Close(); }
            // The application setting points at the temporary file only between this line and the
            // restore below. An exception in between skips the restore and the delete.
            application.SharedParametersFilename = filename;

            // A fresh file has no groups, so creating the group name here cannot collide.
            DefinitionGroup definitionGroup = application.OpenSharedParameterFile().Groups.Create("FromSpreadsheetLink");
            ExternalDefinitionCreationOptions definitionOptions = new ExternalDefinitionCreationOptions(parameterName, parameterType);
            ExternalDefinition newDefinition = definitionGroup.Definitions.Create(definitionOptions) as ExternalDefinition;

            application.SharedParametersFilename = savedDefinitionFilename;
            // Deletion failures are ignored, since the definition object is already in memory and
            // is used only for binding.
            try { File.Delete(filename); }
            catch { }

            CreateNewProjectSharedParameter(category, isInstanceParameter, newDefinition, builtInParameterGroup, doc, application, transaction);
        }

        /// <summary>
        /// Creates a project shared parameter based on an existing parameter that is predefined in the shared parameter file.
        /// </summary>
        /// <param name="parameterName">The name of the predefined shared parameter.</param>
        /// <param name="category">The associated <see cref="Category"/>.</param>
        /// <param name="builtInParameterGroup">The <see cref="BuiltInParameterGroup"/> of the parameter.</param>
        /// <param name="isInstanceParameter">Whether the parameter is an Instance (true) or Type (false).</param>
        /// <param name="doc">The <see cref="Document"/>.</param>
        /// <param name="application">A valid <see cref="Autodesk.Revit.ApplicationServices.Application"/>.</param>
        /// <param name="transaction">A <see cref="Transaction"/> that must already exist.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CreateNewProjectSharedParameter(String parameterName, Category category, BuiltInParameterGroup builtInParameterGroup, Boolean isInstanceParameter, Document doc, Autodesk.Revit.ApplicationServices.Application application, Autodesk.Revit.DB.Transaction transaction)
        {
            String sharedParameterFilename = String.Empty;

            if (String.IsNullOrWhiteSpace(parameterName))
                throw new ArgumentNullException(parameterName);

            if (category == null)
                throw new ArgumentNullException("category");

            if (builtInParameterGroup == BuiltInParameterGroup.INVALID)
                throw new ArgumentNullException("builtInParameterGroup");

            if (doc == null)
                throw new ArgumentNullException("doc");

            if (application == null)
                throw new ArgumentNullException("application");

            sharedParameterFilename = application.SharedParametersFilename;
            // This path depends on the user's current shared parameter file. An unset path or a
            // missing file throws before the file is opened.
            if (String.IsNullOrWhiteSpace(sharedParameterFilename))
                throw new Exception(
                 String.Format(CultureInfo.CurrentCulture, "Unable to create project shared parameter \"{0}\" as there is no associated shared parameter file.", parameterName));

            if (!File.Exists(sharedParameterFilename))
                throw new System.IO.FileFormatException(string.Format(CultureInfo.CurrentCulture, "Unable to create project shared parameter \"{0}\" as the associated shared parameter file does not exist!", parameterName));

            DefinitionFile definitionFile = application.OpenSharedParameterFile();

            ExternalDefinition newDefinition = null;
            // The break leaves only the inner loop. Later groups are still scanned, so a
            // definition with the same name in a later group replaces an earlier match. The name
            // comparison uses the current culture.
            foreach (DefinitionGroup group in definitionFile.Groups)
            {
                foreach (Definition definition in group.Definitions)
                {
                    string tempName = definition.Name;

                    if (parameterName.Equals(tempName, StringComparison.CurrentCulture))
                    {
                        newDefinition = definition as ExternalDefinition;
                        break;
                    }
                }
            }

            if (newDefinition == null)
                throw new Exception(String.Format(CultureInfo.CurrentCulture, "The target parameter name \"{0}\" does not exist in \"{1}\".", parameterName, application.SharedParametersFilename));

            CreateNewProjectSharedParameter(category, isInstanceParameter, newDefinition, builtInParameterGroup, doc, application, transaction);
        }

        /// <summary>
        /// A private method to create the actual project shared parameter itself.
        /// </summary>
        /// <param name="category">The associated <see cref="Category"/>.</param>
        /// <param name="isInstance">Whether the parameter is an Instance (true) or Type (false).</param>
        /// <param name="definition">An <see cref="ExternalDefinition"/>.</param>
        /// <param name="builtInParameterGroup">The <see cref="BuiltInParameterGroup"/>.</param>
        /// <param name="doc">The <see cref="Document"/>.</param>
        /// <param name="application">A valid <see cref="Autodesk.Revit.ApplicationServices.Application"/>.</param>
        /// <param name="transaction">A <see cref="Transaction"/> that must already exist.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CreateNewProjectSharedParameter(Category category, bool isInstance, ExternalDefinition definition, BuiltInParameterGroup builtInParameterGroup, Document doc, Autodesk.Revit.ApplicationServices.Application application, Autodesk.Revit.DB.Transaction transaction)
        {
            // The binding covers only this one category. Instance or type binding is chosen by
            // isInstance.
            CategorySet categorySet = application.Create.NewCategorySet();
            categorySet.Insert(category);

            Binding parameterBinding = null;
            if (isInstance)
            {
                parameterBinding = application.Create.NewInstanceBinding(categorySet);
            }
            else
            {
                parameterBinding = application.Create.NewTypeBinding(categorySet);
            }

            BindingMap map = doc.ParameterBindings;

            SubTransaction subTransaction = null;
            try
            {
                // BindingMap.Insert runs inside a sub-transaction of the caller's transaction. On
                // failure the sub-transaction is aborted and the exception rethrown. Insert
                // returning false is not treated as an error here.
                TransactionFunctions.CreateSubTransaction(doc, "Create Parameter", ref transaction, ref subTransaction);

                map.Insert(definition, parameterBinding, builtInParameterGroup);

                TransactionFunctions.ResolveSubTransaction(transaction, subTransaction);
            }
            catch
            {
                TransactionFunctions.AbortSubTransaction(transaction, subTransaction);
                throw;
            }
        }

        /// <summary>
        /// Returns a string parameter value of the given Parameter.
        /// </summary>
        /// <param name="parameter">The Revit Parameter.</param>
        /// <param name="givenUnitTypeValuesDD">Null or optional user supplied values.</param>
        /// <param name="useUnitTypeValues">Boolean depicting whether to use the User defined Unit Types values.</param>
        /// <param name="isLinkedUnitTypeValue">Boolean depicting whether the value came from a Unit Types table.</param>
        /// <returns>A string parameter value.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static String GetParameterValueAsString(Autodesk.Revit.DB.Parameter parameter, DashboardDataSet givenUnitTypeValuesDD, Boolean useUnitTypeValues, out Boolean isLinkedUnitTypeValue)
        {
            if (parameter == null)
                throw new ArgumentNullException("parameter");

            // Passing null makes this build and pre-populate a new data set from the default
            // database on every call.
            if (givenUnitTypeValuesDD == null)
                givenUnitTypeValuesDD = Common.GetRuleEvaluationService().CreateAndPrePopulateDashboardDS(Common.GetDashboardNodeGUIDOfDefaultDatabase());

            var parameterValueAsString = String.Empty;
            isLinkedUnitTypeValue = false;

            switch (parameter.StorageType)
            {
                case StorageType.Integer:

                    // ValueString may be an empty string when value is 0, and Yes/No parameters use the pure value.
                    if (!String.IsNullOrWhiteSpace(parameter.AsValueString()) && parameter.Definition.ParameterType != ParameterType.YesNo)
                    {
                        parameterValueAsString = parameter.AsValueString();
                    }
                    else
                    {
                        // Unitless parameters, such as Count, just record the pure value.
                        parameterValueAsString = parameter.AsInteger().ToString(CultureInfo.InvariantCulture);
                    }
                    break;
                case StorageType.Double:

                    // Must use ValueString here, to pick up apostrophes and quote marks for feet and inches.
                    if (!String.IsNullOrWhiteSpace(parameter.AsValueString()))
                    {
                        parameterValueAsString = parameter.AsValueString();
                        // With unit-type values enabled and a matching unit row found, the display
                        // text is replaced by the conversion factor itself, written in invariant
                        // culture. Either way, isLinkedUnitTypeValue is true whenever a display
                        // string existed.
                        if (useUnitTypeValues)
                        {
                            Nullable<int> unitTypeID = null;
                            Nullable<double> unitConversionFactor = null;
                            UnitsOfMeasureFunctions.GetSymbolTypeIdRowForParameter(parameter, givenUnitTypeValuesDD, out unitConversionFactor, out unitTypeID);
                            if (unitConversionFactor != null)
                            {
                                parameterValueAsString = unitConversionFactor.Value.ToString(CultureInfo.InvariantCulture);
                            }
                        }
                        isLinkedUnitTypeValue = true;
                    }
                    else
                    {
                        // With no display string, the raw double is written in invariant culture,
                        // for example "0.5". This raw value is in internal units.
                        parameterValueAsString = parameter.AsDouble().ToString(CultureInfo.InvariantCulture);
                    }
                    break;

                case StorageType.String:

                    // ValueString may be null.
                    if (!String.IsNullOrWhiteSpace(parameter.AsValueString()))
                    {
                        parameterValueAsString = parameter.AsValueString();
                        isLinkedUnitTypeValue = true;
                    }
                    else
                    {
                        parameterValueAsString = parameter.AsString();
                    }
                    break;

                case StorageType.ElementId:


                    if (!String.IsNullOrWhiteSpace(parameter.AsValueString()))
                    {
                        parameterValueAsString = parameter.AsValueString();
                    }
                    else
                    {
                        // Without a ValueString, use the name of the referenced element when available.
                        var element = Common.GetElementFromRevitDocument(Common.GetTELBEZORevitDocument(), parameter.AsElementId());
                        // With no display string, the referenced element's name is used. If that
                        // element cannot be found, ElementId.ToString is used instead. The lookup
                        // goes to the add-in's current document, not necessarily the parameter's
                        // own document.
                        parameterValueAsString = element != null ? element.Name : parameter.AsElementId().ToString();
                    }
                    break;

                default:

                    break;
            }

            // A parameter without a value always yields an empty string, even if a display string
            // was produced above. Null from AsString is also turned into an empty string.
            if (!parameter.HasValue || parameterValueAsString == null)
                parameterValueAsString = String.Empty;

            return parameterValueAsString;
        }

        /// <summary>
        /// Returns a sorted list of <see cref="DashboardDataSet.ProjectFamilyInstanceRow"/> items in the given FamilyData that match the given <see cref="UserSettings2DS.CategoryRow"/>.
        /// </summary>
        /// <param name="givenFamilyInstanceList">A list of <see cref="DashboardDataSet.ProjectFamilyInstanceRow"/> items.</param>
        /// <param name="givenCategoryRow">A given <see cref="UserSettings2DS.CategoryRow"/>.</param>
        /// <param name="givenDD">A given <see cref="DashboardDataSet"/>.</param>
        /// <param name="sheetInherentlyMatches">Whether the sheet inherently matches (without regard to whether the cell is blank or not).</param>
        /// <returns>A sorted list of <see cref="DashboardDataSet.ProjectFamilyInstanceRow"/> items in the given FamilyData that match the given <see cref="UserSettings2DS.CategoryRow"/>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<DashboardDataSet.ProjectFamilyInstanceRow> SortItems(List<DashboardDataSet.ProjectFamilyInstanceRow> givenFamilyInstanceList, UserSettings2DS.CategoryRow givenCategoryRow, DashboardDataSet givenDD, bool sheetInherentlyMatches)
        {
            if (givenCategoryRow == null)
                throw new System.ArgumentNullException("givenCategoryRow");

            if (givenDD == null)
                throw new System.ArgumentNullException("givenDD");

            var results = new List<DashboardDataSet.ProjectFamilyInstanceRow>();

            // For each item, found stops the scan as soon as one rule settles the outcome. The
            // item is kept only if at least one filter had a stored value for it (parameterFound)
            // and doesMatch is still true at the end. An item with no stored value for any filter
            // is dropped, even when sheetInherentlyMatches is true.
            foreach (var item in givenFamilyInstanceList)
            {
                Boolean found = false;
                // This starts as sheetInherentlyMatches, so with no deciding rule the item is kept
                // when true and dropped when false. The result is OR-like across rules when the
                // flag is false and AND-like when it is true.
                Boolean doesMatch = sheetInherentlyMatches;
                Boolean parameterFound = false;

                foreach (var parameterFilter in givenCategoryRow.GetParameterFilterRows())
                {
                    // Several definition rows can share one name and type ID. Each is searched,
                    // and the first row holding a value for this item is evaluated.
                    foreach (var projectFamilyParameterDefinition in FamilyParameterDefinitionTableFunctions.GetRows(parameterFilter.ParameterName, parameterFilter.ParameterTypeID, givenDD))
                    {
                        var parameterValueAsString = String.Empty;
                        Nullable<Decimal> valueInSystemUnits = null;

                        var found2 = false;
                        if (projectFamilyParameterDefinition.IsFamily)
                        {
                            foreach (var parameterValue in projectFamilyParameterDefinition.GetProjectFamilyParameterValueRows())
                            {
                                // Family-level values are keyed by the family element of the
                                // item's parent type row. All instances of one family therefore
                                // see the same value.
                                if (parameterValue.ProjectFamilyElementID == item.ProjectFamilyTypeRowParent.ProjectFamilyElementID)
                                {
                                    parameterValueAsString = parameterValue.ValueAsString;
                                    valueInSystemUnits = FamilyParameterValueTableFunctions.GetValueInSystemUnits(parameterValue);
                                    found2 = true;
                                    break;
                                }
                            }
                        }
                        else if (projectFamilyParameterDefinition.IsInstance)
                        {
                            foreach (var parameterValue in projectFamilyParameterDefinition.GetProjectFamilyInstanceParameterValueRows())
                            {
                                // Instance values are keyed by the instance's own element ID.
                                if (parameterValue.ProjectFamilyInstanceElementID == item.ElementID)
                                {
                                    parameterValueAsString = parameterValue.ValueAsString;
                                    valueInSystemUnits = FamilyInstanceParameterValueTableFunctions.GetValueInSystemUnits(parameterValue);
                                    found2 = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            foreach (var parameterValue in projectFamilyParameterDefinition.GetProjectFamilyTypeParameterValueRows())
                            {
                                // Type values are keyed by the item's type element ID, so
                                // instances of one type share the value.
                                if (parameterValue.ProjectFamilyTypeElementID == item.ProjectFamilyTypeElementID)
                                {
                                    parameterValueAsString = parameterValue.ValueAsString;
                                    valueInSystemUnits = FamilyTypeParameterValueTableFunctions.GetValueInSystemUnits(parameterValue);
                                    found2 = true;
                                    break;
                                }
                            }
                        }

                        if (found2)
                        {
                            parameterFound = true;
                            EvaluateParameterFilter(parameterFilter, parameterValueAsString, valueInSystemUnits, sheetInherentlyMatches, ref found, ref doesMatch);

                            // Found values that must be excluded
                            if (found)
                                break;
                        }
                    }

                    // Found values that must be excluded
                    if (found)
                        break;
                }

                if (parameterFound && doesMatch)
                    results.Add(item);
            }

            return results;
        }


        /// <summary>
        /// Evalutes the parameter filter.
        /// </summary>
        /// <param name="givenParameterFilterRow">The given <see cref="UserSettings2DS.ParameterFilterRow"/>.</param>
        /// <param name="parameterValueAsString">The given parameterValueAsString.</param>
        /// <param name="valueInSystemsUnits">The given valueInSystemsUnits.</param>
        /// <param name="sheetInherentlyMatches">Whether the sheet inherently matches (without regard to whether the cell is blank or not).</param>
        /// <param name="found">Set to true if this rule properly evaluated to true or false.</param>
        /// <param name="doesMatch">Set to the outcome of the rule when it was found.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EvaluateParameterFilter(UserSettings2DS.ParameterFilterRow givenParameterFilterRow, String parameterValueAsString, Nullable<Decimal> valueInSystemsUnits, bool sheetInherentlyMatches, ref Boolean found, ref Boolean doesMatch)
        {
            // The outcome is carried in two flags. When sheetInherentlyMatches is false, only a
            // passing rule sets found and doesMatch to true. When it is true, only a failing rule
            // sets found and sets doesMatch to false. Any other result leaves both flags as they
            // were, so the caller's starting value of doesMatch (equal to sheetInherentlyMatches)
            // stands. For example, with sheetInherentlyMatches false, Equal 5 against 5 yields
            // found=true and doesMatch=true, while Equal 5 against 6 changes nothing.
            var comparisonOperator = (ComparisonOperator)givenParameterFilterRow.ComparisonOperatorID;
            var textValue = givenParameterFilterRow.ValueAsString;
            Nullable<Decimal> numericValue = null;
            Boolean hasValue = false;
            // A null ValueInSystemUnits on the rule makes every numeric operator below fall back
            // to text or do nothing. Only Equal and DoesNotEqual have a text fallback; the
            // ordering operators and TrueFalse leave the flags untouched.
            if (!givenParameterFilterRow.IsValueInSystemUnitsNull())
            {
                numericValue = givenParameterFilterRow.ValueInSystemUnits;
                hasValue = true;
            }

            switch (comparisonOperator)
            {
                case ComparisonOperator.Equal:

                    // The numeric path needs both sides to carry a value. If either is missing,
                    // the exact, case-sensitive text comparison below decides.
                    if (hasValue && valueInSystemsUnits.HasValue)
                    {
                        // Revit's .AsValueString loses a good deal of precision, so we'll use the value from system units.
                        if (numericValue == valueInSystemsUnits)
                        {
                            // Match found
                            if (!(sheetInherentlyMatches))
                            {
                                found = true;
                                doesMatch = true;
                                break;
                            }
                        }
                        else
                        {
                            if (sheetInherentlyMatches)
                            {
                                found = true;
                                doesMatch = false;
                                break;
                            }
                        }
                    }
                    // It's hard to say whether textValue and parameterValueAsString will ever come up equal in this case, but we'll add it just in case.
                    else if (textValue.Equals(parameterValueAsString))
                    {
                        // Match found
                        if (!(sheetInherentlyMatches))
                        {
                            found = true;
                            doesMatch = true;
                            break;
                        }
                    }
                    else
                    {
                        // No match found
                        if (sheetInherentlyMatches)
                        {
                            found = true;
                            doesMatch = false;
                            break;
                        }
                    }
                    break;

                case ComparisonOperator.DoesNotEqual:

                    if (hasValue && valueInSystemsUnits.HasValue)
                    {
                        // Revit's .AsValueString loses a good deal of precision, so we'll use the value from system units.
                        if (numericValue != valueInSystemsUnits)
                        {
                            // Match found
                            if (!(sheetInherentlyMatches))
                            {
                                found = true;
                                doesMatch = true;
                                break;
                            }
                        }
                        else
                        {
                            // No match found
                            if (sheetInherentlyMatches)
                            {
                                found = true;
                                doesMatch = false;
                                break;
                            }
                        }
                    }
                    // It's hard to say whether textValue and parameterValueAsString will ever come up equal in this case, but we'll add it just in case.
                    else if (!textValue.Equals(parameterValueAsString))
                    {
                        // Match found
                        if (!(sheetInherentlyMatches))
                        {
                            found = true;
                            doesMatch = true;
                            break;
                        }
                    }
                    else
                    {
                        // No match found
                        if (sheetInherentlyMatches)
                        {
                            found = true;
                            doesMatch = false;
                            break;
                        }
                    }
                    break;

                case ComparisonOperator.Contains:

                    // Contains, BeginsWith and EndsWith compare after ToUpperInvariant on both
                    // sides, so "abc" matches "ABC". An empty rule text matches every value. A
                    // null parameterValueAsString or textValue throws NullReferenceException.
                    if (parameterValueAsString.ToUpperInvariant().Contains(textValue.ToUpperInvariant()))
                    {
                        // Match found
                        if (!(sheetInherentlyMatches))
                        {
                            found = true;
                            doesMatch = true;
                            break;
                        }
                    }
                    else
                    {
                        // No match found
                        if (sheetInherentlyMatches)
                        {
                            found = true;
                            doesMatch = false;
                            break;
                        }
                    }
                    break;

                case ComparisonOperator.DoesNotContain:

                    if (!(parameterValueAsString.ToUpperInvariant().Contains(textValue.ToUpperInvariant())))
                    {
                        // Match found
                        if (!(sheetInherentlyMatches))
                        {
                            found = true;
                            doesMatch = true;
                            break;
                        }
                    }
                    else
                    {
                        // No match found
                        if (sheetInherentlyMatches)
                        {
                            found = true;
                            doesMatch = false;
                            break;
                        }
                    }
                    break;

                case ComparisonOperator.BeginsWith:

                    if (parameterValueAsString.ToUpperInvariant().StartsWith(textValue.ToUpperInvariant()))
                    {
                        // Match found
                        if (!(sheetInherentlyMatches))
                        {
                            found = true;
                            doesMatch = true;
                            break;
                        }
                    }
                    else
                    {
                        // No match found
                        if (sheetInherentlyMatches)
                        {
                            found = true;
                            doesMatch = false;
                            break;
                        }
                    }
                    break;

                case ComparisonOperator.DoesNotBeginsWith:

                    if (!(parameterValueAsString.ToUpperInvariant().StartsWith(textValue.ToUpperInvariant())))
                    {
                        // Match found
                        if (!(sheetInherentlyMatches))
                        {
                            found = true;
                            doesMatch = true;
                            break;
                        }
                    }
                    else
                    {
                        // No match found
                        if (sheetInherentlyMatches)
                        {
                            found = true;
                            doesMatch = false;
                            break;
                        }
                    }
                    break;

                case ComparisonOperator.EndsWith:

                    if (parameterValueAsString.ToUpperInvariant().EndsWith(textValue.ToUpperInvariant()))
                    {
                        // Match found
                        if (!(sheetInherentlyMatches))
                        {
                            found = true;
                            doesMatch = true;
                            break;
                        }
                    }
                    else
                    {
                        // No match found
                        if (sheetInherentlyMatches)
                        {
                            found = true;
                            doesMatch = false;
                            break;
                        }
                    }
                    break;

                case ComparisonOperator.DoesNotEndsWith:

                    if (!(parameterValueAsString.ToUpperInvariant().EndsWith(textValue.ToUpperInvariant())))
                    {
                        // Match found
                        if (!(sheetInherentlyMatches))
                        {
                            found = true;
                            doesMatch = true;
                            break;
                        }
                    }
                    else
                    {
                        // No match found
                        if (sheetInherentlyMatches)
                        {
                            found = true;
                            doesMatch = false;
                            break;
                        }
                    }
                    break;

                case ComparisonOperator.GreaterThan:

                    // The rule value sits on the left of the comparison. numericValue <
                    // valueInSystemsUnits therefore means the element's value is greater than the
                    // rule value. For example, rule 10 against element 12 is a match.
                    if (hasValue && valueInSystemsUnits.HasValue)
                    {
                        if (numericValue < valueInSystemsUnits)
                        {
                            // Found the lowest value that must be included
                            if (!(sheetInherentlyMatches))
                            {
                                found = true;
                                doesMatch = true;
                                break;
                            }
                        }
                        else
                        {
                            if (sheetInherentlyMatches)
                            {
                                // Found the lowest value that must be excluded
                                found = true;
                                doesMatch = false;
                                break;
                            }
                        }
                    }
                    break;

                case ComparisonOperator.GreaterThanOrEqualTo:

                    if (hasValue && valueInSystemsUnits.HasValue)
                    {
                        // Rule value on the left: rule 10 against element 10 or 12 matches, and
                        // against 9 it does not.
                        if (numericValue <= valueInSystemsUnits)
                        {
                            // Found the lowest value that must be included
                            if (!(sheetInherentlyMatches))
                            {
                                found = true;
                                doesMatch = true;
                                break;
                            }
                        }
                        else
                        {
                            if (sheetInherentlyMatches)
                            {
                                // Found the lowest value that must be excluded
                                found = true;
                                doesMatch = false;
                                break;
                            }
                        }
                    }
                    break;

                case ComparisonOperator.LessThan:

                    if (hasValue && valueInSystemsUnits.HasValue)
                    {
                        // Rule value on the left: rule 10 against element 8 matches, because 10 >
                        // 8.
                        if (numericValue > valueInSystemsUnits)
                        {
                            // Found the lowest value that must be included
                            if (!(sheetInherentlyMatches))
                            {
                                found = true;
                                doesMatch = true;
                                break;
                            }
                        }
                        else
                        {
                            if (sheetInherentlyMatches)
                            {
                                // Found the lowest value that must be excluded
                                found = true;
                                doesMatch = false;
                                break;
                            }
                        }
                    }
                    break;

                case ComparisonOperator.LessThanOrEqualTo:

                    if (hasValue && valueInSystemsUnits.HasValue)
                    {
                        // Rule value on the left: rule 10 against element 10 or 8 matches.
                        if (numericValue >= valueInSystemsUnits)
                        {
                            // Found the lowest value that must be included
                            if (!(sheetInherentlyMatches))
                            {
                                found = true;
                                doesMatch = true;
                                break;
                            }
                        }
                        else
                        {
                            if (sheetInherentlyMatches)
                            {
                                // Found the lowest value that must be excluded
                                found = true;
                                doesMatch = false;
                                break;
                            }
                        }
                    }
                    break;

                case ComparisonOperator.TrueFalse:

                    // Yes/No values compare numerically. GetComparisonData offers 0 for false and
                    // 1 for true, so the rule stores one of those two numbers.
                    if (hasValue && valueInSystemsUnits.HasValue)
                    {
                        if (numericValue == valueInSystemsUnits)
                        {
                            // Match found
                            if (!(sheetInherentlyMatches))
                            {
                                found = true;
                                doesMatch = true;
                                break;
                            }
                        }
                        else
                        {
                            if (sheetInherentlyMatches)
                            {
                                found = true;
                                doesMatch = false;
                            }
                        }
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Returns a sorted list of <see cref="DashboardDataSet.ProjectFamilyTypeRow"/> items in the given FamilyData that match the given <see cref="UserSettings2DS.CategoryRow"/>.
        /// </summary>
        /// <param name="givenProjectFamilyTypeList">A list of <see cref="DashboardDataSet.ProjectFamilyTypeRow"/> items.</param>
        /// <param name="givenCategoryRow">A given <see cref="UserSettings2DS.CategoryRow"/>.</param>
        /// <param name="givenDD">A given <see cref="DashboardDataSet"/>.</param>
        /// <param name="sheetInherentlyMatches">Whether the sheet inherently matches (without regard to whether the cell is blank or not).</param>
        /// <returns>A sorted list of <see cref="DashboardDataSet.ProjectFamilyTypeRow"/> items in the given FamilyData that match the given <see cref="UserSettings2DS.CategoryRow"/>.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<DashboardDataSet.ProjectFamilyTypeRow> SortItems(List<DashboardDataSet.ProjectFamilyTypeRow> givenProjectFamilyTypeList, UserSettings2DS.CategoryRow givenCategoryRow, DashboardDataSet givenDD, bool sheetInherentlyMatches)
        {
            if (givenCategoryRow == null)
                throw new System.ArgumentNullException("givenCategoryRow");

            if (givenDD == null)
                throw new System.ArgumentNullException("givenDD");

            var results = new List<DashboardDataSet.ProjectFamilyTypeRow>();

            foreach (var item in givenProjectFamilyTypeList)
            {
                Boolean found = false;
                Boolean doesMatch = sheetInherentlyMatches;
                Boolean parameterFound = false;

                foreach (var parameterFilter in givenCategoryRow.GetParameterFilterRows())
                {
                    foreach (var projectFamilyParameterDefinition in FamilyParameterDefinitionTableFunctions.GetRows(parameterFilter.ParameterName, parameterFilter.ParameterTypeID, givenDD))
                    {
                        var parameterValueAsString = String.Empty;
                        Nullable<Decimal> valueInSystemUnits = null;

                        // Not Supported
                        if (projectFamilyParameterDefinition.IsInstance)
                            continue;

                        var found2 = false;
                        foreach (var parameterValue in projectFamilyParameterDefinition.GetProjectFamilyTypeParameterValueRows())
                        {
                            if (parameterValue.ProjectFamilyTypeElementID == item.ElementID)
                            {
                                parameterValueAsString = parameterValue.ValueAsString;
                                valueInSystemUnits = FamilyTypeParameterValueTableFunctions.GetValueInSystemUnits(parameterValue);
                                found2 = true;
                                break;
                            }
                        }

                        if (found2)
                        {
                            parameterFound = true;
                            EvaluateParameterFilter(parameterFilter, parameterValueAsString, valueInSystemUnits, sheetInherentlyMatches, ref found, ref doesMatch);

                            // Found values that must be excluded
                            if (found)
                                break;
                        }
                    }

                    // Found values that must be excluded
                    if (found)
                        break;
                }

                // Same keep rule as the instance overload: a value must have been found for at
                // least one filter, and doesMatch must remain true.
                if (parameterFound && doesMatch)
                    results.Add(item);
            }

            return results;
        }
    }
}
