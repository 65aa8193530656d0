using System;
using System.IO;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.DashboardDAL
{
    /// <summary>
    /// A partial class that provides Revit family parameter processing functionality for the Revit Element Monitor.
    /// </summary>
    public class FamilyParameterFunctions
    {
        #region Family parameter functions

        /// <summary>
        /// Default, parameterless constructor.  Not required, but validates the library is authorized for use.
        /// </summary>
        public FamilyParameterFunctions()
            : base()
        {
            Authorization.ValidateAuthorization();
        }

        /// <summary>
        /// Gets a value for a Revit family parameter.  There are no translation methods
        ///  provided for the types that are represented in out assignment parameters because
        ///  it is up to the caller to determine how they want to define the data type.
        /// </summary>
        /// <param name="familyDocument">A Revit family document.</param>
        /// <param name="familyParameter">A Revit family parameter.</param>
        /// <param name="asInteger">The parameter value, on return, as an integer.</param>
        /// <param name="asDouble">The parameter value, on return, as a double.</param>
        /// <param name="asString">The parameter value, on return, as a string.</param>
        /// <param name="asElementID">The parameter value, on return, as an element id.</param>
        /// <param name="asValueString">The parameter value, on return, as a value string.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetFamilyParameterValue(Document familyDocument, FamilyParameter familyParameter, 
            out int? asInteger, out double? asDouble, out string asString, out ElementId asElementID, out string asValueString)
        {
            // Rejects null and non-family documents before anything else.
            Common.FamilyFunctions().ValidateFamilyDocument(familyDocument);
            if (familyParameter == null)
            {
                throw new ArgumentNullException("familyParameter");
            }

            // Every out value starts as null; only the one that matches the storage type is set
            // later, besides the value string.
            asInteger = null;
            asDouble = null;
            asString = null;
            asElementID = null;
            asValueString = null;

            // Ensure we have a family type
            Transaction transaction = null;
            SubTransaction subTransaction = null;

            // If no type is current, the first type in the family becomes current. This change is
            // made outside the temporary transaction and is not rolled back.
            if (familyDocument.FamilyManager.CurrentType == null)
            {
                // Get the first family type
                foreach (FamilyType familyType in familyDocument.FamilyManager.Types)
                {
                    familyDocument.FamilyManager.CurrentType = familyType;
                    break;
                }
            }

            /////////////////////////////////
            //////// PROJECT-BASED START
            /////////////////////////////////
            bool createdFamilyType = false;
            // Ensure we have a family type if none found above
            if (familyDocument.FamilyManager.CurrentType == null)
            {
                // A transaction is opened only on this path; the type created below must be rolled
                // back afterwards.
                createdFamilyType = true;

                try
                {
                    // Starting a transaction fails when one is already open, so a subtransaction
                    // inside it is used instead.
                    transaction = new Transaction(familyDocument, "Temporary transaction");
                    transaction.Start();
                }
                catch (System.Exception)
                {   // overlapping transactions are not allowed (anymore)
                    transaction = null;

                    subTransaction = new SubTransaction(familyDocument);
                    subTransaction.Start();
                }
            }

            // Make sure we have some valid family type, since if CurrentType is null, it is now t he only option.
            if (familyDocument.FamilyManager.CurrentType == null)
            {
                // The new type is named after the family file; unsaved documents have no path, so
                // a fixed name is used.
                string familyTypeName = Path.GetFileNameWithoutExtension(familyDocument.PathName);
                if (string.IsNullOrWhiteSpace(familyTypeName))
                {
                    familyTypeName = "TemporaryReportLoadFamilyPropertiesType";
                }
                familyDocument.FamilyManager.NewType(familyTypeName);
            }

            asValueString = familyDocument.FamilyManager.CurrentType.AsValueString(familyParameter);
            // Storage types other than these four leave all typed outputs null.
            switch (familyParameter.StorageType)
            {
                case StorageType.Double:
                    asDouble = familyDocument.FamilyManager.CurrentType.AsDouble(familyParameter);
                    break;
                case StorageType.ElementId:
                    asElementID = familyDocument.FamilyManager.CurrentType.AsElementId(familyParameter);
                    break;
                case StorageType.Integer:
                    asInteger = familyDocument.FamilyManager.CurrentType.AsInteger(familyParameter);
                    break;
                case StorageType.String:
                    asString = familyDocument.FamilyManager.CurrentType.AsString(familyParameter);
                    break;
            }

            // Cleanup
            if (createdFamilyType)
            {
                // Rolling back removes the temporary type. An exception thrown before this point
                // leaves the transaction open.
                if (subTransaction != null)
                {
                    subTransaction.RollBack();
                }
                else if (transaction != null)
                {
                    transaction.RollBack();
                }
            }
            /////////////////////////////////
            //////// PROJECT-BASED END
            /////////////////////////////////
        }

        #endregion
    }
}
