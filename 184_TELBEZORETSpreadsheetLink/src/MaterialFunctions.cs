/*
 * Looks up, creates, recolours, renames and deletes Revit materials in a document. Every name
 * lookup goes through Common_GetAllDocumentMaterials, which collects each Material element, and
 * Common_GetMaterialByName, which scans that list for an exact name; the Import_ and exists
 * helpers are thin wrappers over these two. Methods that take a Transaction wrap their single
 * change in TransactionFunctions.BeginTransaction and CommitTransactionGroup, and on failure they
 * roll back and rethrow. The other modifying methods change the material directly, so the caller
 * must already have a transaction open, as Revit requires. The static name array decides which
 * materials count as spreadsheet-link materials when listing them or removing them in bulk.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.SpreadsheetLink
{
    internal partial class MaterialFunctions
    {
        /// <summary>
        /// This array is shared by all callers and can be changed by any of them. A material
        /// belongs to the spreadsheet-link set only if its exact name is one of these entries, and
        /// that set is what Common_RemoveSpreadsheetLinkMaterialsInProject deletes.
        /// </summary>
        internal static string[] sSpreadsheetLinkMaterialsInProject = new string[] { "", "", "", "", "", "", "", "" };

        /// <summary>
        /// Modifies the colour, transparency and optionally the name of an existing material with the given name
        /// </summary>
        /// <param name="doc">The document holding the material</param>
        /// <param name="sMatName">The name of the material to modify</param>
        /// <param name="sNewMatName">The new name of the material</param>
        /// <param name="nRed">The colour of the material to make (Red)</param>
        /// <param name="nGreen">The colour of the material to make (Green)</param>
        /// <param name="nBlue">The colour of the material to make (Blue)</param>
        /// <param name="nTransparency">The Transparency of the material between 0 and 100</param>
        internal static void Common_ModifyMaterialInProject(Document doc, string sMatName,
            string sNewMatName, byte nRed, byte nGreen, byte nBlue, int nTransparency)
        {
            if (string.IsNullOrWhiteSpace(sMatName))
                throw new ArgumentNullException(nameof(sMatName));

            // The rename target is checked for a name clash only when it differs from the current
            // name. The check runs before any change, so a clash throws and leaves the material
            // untouched.
            if (!string.IsNullOrWhiteSpace(sNewMatName) && sMatName != sNewMatName)
                if (Import_MaterialGetFromProject(doc, sNewMatName) != null)
                    throw new Exception(MyStrings.material_name_NotImported + sNewMatName + MyStrings.material_name_NotImported2);

            if (nRed > 255)
                throw new Exception(MyStrings.material_red_exceededmaxcolor + nRed.ToString(CultureInfo.InvariantCulture) + MyStrings.material_red_exceededmaxcolor2);

            if (nGreen > 255)
                throw new Exception(MyStrings.material_blue_exceededmaxcolor + nGreen.ToString(CultureInfo.InvariantCulture) + MyStrings.material_blue_exceededmaxcolor2);

            if (nBlue > 255)
                throw new Exception(MyStrings.material_green_exceededmaxcolor + nBlue.ToString(CultureInfo.InvariantCulture) + MyStrings.material_green_exceededmaxcolor2);

            // Transparency is accepted only in the inclusive range 0 to 100. For example, 100
            // passes and 101 throws.
            if (nTransparency < 0 || nTransparency > 100)
                throw new Exception(MyStrings.material_transparency_outofrange + nTransparency.ToString(CultureInfo.InvariantCulture) + MyStrings.material_transparency_outofrange2);

            // All validation runs before the lookup, so bad arguments throw even if no material
            // has that name. If the lookup finds nothing, the method returns quietly and changes
            // nothing.
            Material m = Import_MaterialGetFromProject(doc, sMatName);
            if (m != null)
            {
                m.Color = new Color(nRed, nGreen, nBlue);
                m.Transparency = nTransparency;
                // The rename happens only after colour and transparency have been set, and only
                // when a distinct, non-blank new name was given.
                if (!string.IsNullOrWhiteSpace(sNewMatName) && sMatName != sNewMatName)
                {
                    m.Name = sNewMatName;
                }
            }
        }

        /// <summary>
        /// Sets the colour of the material where the given values differ from the current ones
        /// </summary>
        /// <param name="recMat">The material which is being modified</param>
        /// <param name="nRed">The colour of the material to make (Red)</param>
        /// <param name="nGreen">The colour of the material to make (Green)</param>
        /// <param name="nBlue">The colour of the material to make (Blue)</param>
        /// <param name="bColourChangedRed">returns true if the colour is changed</param>
        /// <param name="bColourChangedGreen">returns true if the colour is changed</param>
        /// <param name="bColourChangedBlue">returns true if the colour is changed</param>
        internal static void Common_ModifyMaterialDirectInDocument(Material recMat, byte? nRed, byte? nGreen, byte? nBlue, out bool bColourChangedRed, out bool bColourChangedGreen, out bool bColourChangedBlue)
        {
            // Each null channel keeps the material's current value. The out flags are true only
            // for channels whose value actually differs. For example, current (10,20,30) with
            // inputs (10,null,40) sets only the blue flag and gives (10,20,40). No transaction is
            // opened here.
            if (recMat == null)
                throw new ArgumentNullException(nameof(recMat));

            bColourChangedRed = false;
            bColourChangedBlue = false;
            bColourChangedGreen = false;

            byte byRed = recMat.Color.Red;
            byte byGreen = recMat.Color.Green;
            byte byBlue = recMat.Color.Blue;

            if (nRed.HasValue)
                if (nRed.Value != byRed)
                {
                    byRed = nRed.Value;
                    bColourChangedRed = true;
                }

            if (nGreen.HasValue)
                if (nGreen.Value != byGreen)
                {
                    byGreen = nGreen.Value;
                    bColourChangedGreen = true;
                }

            if (nBlue.HasValue)
                if (nBlue.Value != byBlue)
                {
                    byBlue = nBlue.Value;
                    bColourChangedBlue = true;
                }

            // The Color is written once, and only if at least one channel changed, so unchanged
            // input leaves the material alone.
            if (bColourChangedRed || bColourChangedGreen || bColourChangedBlue)
                recMat.Color = new Color(byRed, byGreen, byBlue);
        }

        internal static void Common_ResetMaterialDirtyFlag(Document doc, Transaction tr, Material recMat, string sName, out bool bColourChangedInTransaction)
        {
            if (doc == null)
                throw new ArgumentNullException(nameof(doc));

            if (recMat == null)
                throw new ArgumentNullException(nameof(recMat));

            if (string.IsNullOrWhiteSpace(sName))
                throw new ArgumentNullException(nameof(sName));

            bColourChangedInTransaction = false;

            // Renaming happens only when the current name differs from sName, and only then is a
            // transaction begun. A matching name returns with the flag false.
            if (recMat.Name != sName)
            {
                SubTransaction sTr = null;
                try
                {
                    TransactionFunctions.BeginTransaction(doc, MyStrings.material_name_TransactionName, ref tr, ref sTr);
                    
                    recMat.Name = sName;

                    // The flag is set before the commit. If the commit throws, the catch rolls
                    // back and rethrows, so the caller never receives a true flag for a failed
                    // rename.
                    bColourChangedInTransaction = true;

                    TransactionFunctions.CommitTransactionGroup(tr, sTr);
                }
                catch
                {
                    TransactionFunctions.RollBackTransaction(tr, sTr);
                    throw;
                }
            }
        }

        internal static void Common_ResetMaterialDirtyFlagr(Document doc, Transaction tr, Material recMat, string sRed, out bool bColourChangedInTransaction)
        {
            if (doc == null)
                throw new ArgumentNullException(nameof(doc));

            if (recMat == null)
                throw new ArgumentNullException(nameof(recMat));

            bColourChangedInTransaction = false;

            byte byCurrentR = recMat.Color.Red;

            byte byNewR = 0;
            // The red channel changes only when sRed is non-blank, parses as a byte (0 to 255)
            // with the current culture, and differs from the current red. Input such as "abc",
            // "256" or the same value does nothing and leaves the flag false. For example, red 10
            // with "200" gives Color (200, green, blue).
            if (!string.IsNullOrWhiteSpace(sRed))
                if (byte.TryParse(sRed, out byNewR))
                    if (byNewR != byCurrentR)
                    {
                        SubTransaction sTr = null;
                        try
                        {
                            TransactionFunctions.BeginTransaction(doc, MyStrings.material_red_TransactionName, ref tr, ref sTr);

                            byCurrentR = byNewR;

                            // Green and blue are read back from the material so that only red
                            // changes.
                            recMat.Color = new Color(byCurrentR, recMat.Color.Green, recMat.Color.Blue);

                            bColourChangedInTransaction = true;

                            TransactionFunctions.CommitTransactionGroup(tr, sTr);
                        }
                        catch
                        {
                            TransactionFunctions.RollBackTransaction(tr, sTr);
                            throw;
                        }
                    }
        }

        internal static void Common_ResetMaterialDirtyFlagg(Document doc, Transaction tr, Material recMat, string sGreen, out bool bColourChangedInTransaction)
        {
            if (doc == null)
                throw new ArgumentNullException(nameof(doc));

            if (recMat == null)
                throw new ArgumentNullException(nameof(recMat));

            bColourChangedInTransaction = false;

            byte byCurrentG = recMat.Color.Green;

            byte byNewG = 0;
            // This follows the same steps as the red variant but for green: blank, unparsable,
            // out-of-range or unchanged text leaves the material and the flag untouched.
            if (!string.IsNullOrWhiteSpace(sGreen))
                if (byte.TryParse(sGreen, out byNewG))
                    if (byNewG != byCurrentG)
                    {
                        SubTransaction sTr = null;
                        try
                        {
                            TransactionFunctions.BeginTransaction(doc, MyStrings.material_green_TransactionName, ref tr, ref sTr);

                            byCurrentG = byNewG;

                            // Red and blue are kept from the current colour, and only the green
                            // component is replaced.
                            recMat.Color = new Color(recMat.Color.Red, byCurrentG, recMat.Color.Blue);

                            bColourChangedInTransaction = true;

                            TransactionFunctions.CommitTransactionGroup(tr, sTr);
                        }
                        catch
                        {
                            TransactionFunctions.RollBackTransaction(tr, sTr);
                            throw;
                        }
                    }
        }

        internal static void Common_ResetMaterialDirtyFlagb(Document doc, Transaction tr, Material recMat, string sBlue, out bool bColourChangedInTransaction)
        {
            if (doc == null)
                throw new ArgumentNullException(nameof(doc));

            if (recMat == null)
                throw new ArgumentNullException(nameof(recMat));

            bColourChangedInTransaction = false;

            byte byCurrentB = recMat.Color.Blue;

            byte byNewB = 0;
            // This is the blue counterpart: a transaction is begun only when the parsed byte
            // differs from the current blue.
            if (!string.IsNullOrWhiteSpace(sBlue))
                if (byte.TryParse(sBlue, out byNewB))
                    if (byNewB != byCurrentB)
                    {
                        SubTransaction sTr = null;
                        try
                        {
                            TransactionFunctions.BeginTransaction(doc, MyStrings.material_blue_TransactionName, ref tr, ref sTr);

                            byCurrentB = byNewB;

                            // Only the blue component is replaced, and red and green come from the
                            // material's current colour.
                            recMat.Color = new Color(recMat.Color.Red, recMat.Color.Green, byCurrentB);

                            bColourChangedInTransaction = true;

                            TransactionFunctions.CommitTransactionGroup(tr, sTr);
                        }
                        catch
                        {
                            TransactionFunctions.RollBackTransaction(tr, sTr);
                            throw;
                        }
                    }
        }

        internal static List<Material> Common_GetAllDocumentMaterials(Document doc)
        {
            if (doc == null)
                throw new ArgumentNullException("doc");

            List<Material> lstReturn = new List<Material>();

            // The collector returns only elements of class Material. Reset places the iterator
            // before the first element, so the first MoveNext yields the first material. A
            // document with no materials gives an empty list.
            FilteredElementIterator orderIterator = new FilteredElementCollector(doc).OfClass(typeof(Material)).GetElementIterator();
            orderIterator.Reset();

            while (orderIterator.MoveNext())
            {
                // The "as" cast skips anything that is not a Material, so the list holds only
                // non-null Material objects.
                Material om = orderIterator.Current as Material;
                if (om != null)
                    lstReturn.Add(om);
            }

            return lstReturn;
        }

        internal static Material Common_GetMaterialByName(Document doc, string sMatName)
        {
            if (doc == null)
                throw new ArgumentNullException("doc");

            if (string.IsNullOrWhiteSpace(sMatName))
                throw new ArgumentNullException(nameof(sMatName));

            // This is a linear scan over a freshly collected list on every call. The == comparison
            // is exact and case-sensitive, and the first match wins. The method returns null when
            // no name matches.
            foreach (Material m in Common_GetAllDocumentMaterials(doc))
                if (m.Name == sMatName)
                    return m;

            return null;
        }

        /// <summary>
        /// The signature takes blue before green, but the Color is built in red, green, blue order
        /// by name, so positional callers must pass blue third. Transparency is not range-checked
        /// here.
        /// </summary>
        internal static Material Common_ImportMaterialIntoProject(Document doc, MaterialType eType, string sMatName,
            byte nRed, byte nBlue, byte nGreen, int nTransparency)
        {
            if (doc == null)
                throw new ArgumentNullException("doc");

            // A duplicate name throws before anything is created. A blank name throws
            // ArgumentNullException from the existence check.
            if (Common_MaterialExistsInProject(doc, sMatName))
                throw new Exception(string.Format(MyStrings.material_import_alreadyexists, sMatName));

            ElementId eleId = Material.Create(doc,sMatName);
            // If the created element cannot be fetched as a Material, null is returned and no
            // colour or transparency is set.
            Material mNew = Common.GetElement(doc, eleId) as Material;
            if (mNew != null)
            {
                mNew.Color = new Color(nRed, nGreen, nBlue);
                mNew.Transparency = nTransparency;
            }
            return mNew;
        }

        internal static bool Common_MaterialExistsInProject(Document doc, string sMatName)
        {
            if (doc == null)
                throw new ArgumentNullException("doc");

            if (string.IsNullOrWhiteSpace(sMatName))
                throw new ArgumentNullException(nameof(sMatName));

            // Existence means that the exact-name lookup returned a material.
            if (Import_MaterialGetFromProject(doc,sMatName) == null)
                return false;

            return true;
        }

        /// <summary>
        /// Gets the material from the document
        /// </summary>
        /// <param name="doc">Document to get the material from</param>
        /// <param name="sMatName">The name of the material to get</param>
        internal static Material Import_MaterialGetFromProject(Document doc, string sMatName)
        {
            if (doc == null)
                throw new ArgumentNullException("doc");

            if (string.IsNullOrWhiteSpace(sMatName))
                throw new ArgumentNullException(nameof(sMatName));

            // This delegates to the exact-name scan, so it returns null when the name is absent
            // rather than throwing.
            return Common_GetMaterialByName(doc, sMatName);
        }

        /// <summary>
        /// Gets the document materials
        /// </summary>
        /// <param name="doc">Document to get the materials from</param>
        internal static List<Material> Import_MaterialsGetAll(Document doc)
        {
            if (doc == null)
                throw new ArgumentNullException("doc");

            return Common_GetAllDocumentMaterials(doc);
        }

        internal static void Import_MaterialDelete(Document doc, Material mMat, Transaction tr)
        {
            if (doc == null)
                throw new ArgumentNullException("doc");

            if (mMat == null)
                throw new ArgumentNullException(nameof(mMat));

            SubTransaction Tr = null;
            try
            {
                // The deletion of the single element runs between begin and commit. If anything
                // throws, the transaction is rolled back and the exception rethrown.
                TransactionFunctions.BeginTransaction(doc, MyStrings.material_delete_TransactionName, ref tr, ref Tr);
                doc.Delete(mMat.Id);
                TransactionFunctions.CommitTransactionGroup(tr, Tr);
            }
            catch
            {
                TransactionFunctions.RollBackTransaction(tr, Tr);
                throw;
            }
        }

        internal static void Common_RemoveSpreadsheetLinkMaterialsInProject(Document doc, Transaction tr)
        {
            if (doc == null)
                throw new ArgumentNullException("doc");

            // The list is collected first and each material is then deleted through its own begin
            // and commit call. An exception from one deletion stops the loop, so materials at
            // lower indexes stay in the document.
            List<Material> allMaterials = Common_GetSpreadsheetLinkMaterialsInProject(doc);
            // Deletion runs from the last index to the first, and the collected list itself is
            // never modified.
            for (int nIndex = allMaterials.Count - 1; nIndex >= 0; nIndex--)
            {
                Material matDel = allMaterials[nIndex];
                Import_MaterialDelete(doc, matDel, tr);
            }
        }

        internal static List<Material> Common_GetSpreadsheetLinkMaterialsInProject(Document doc)
        {
            if (doc == null)
                throw new ArgumentNullException("doc");

            List<Material> lstReturn = new List<Material>();

            // Contains on the static array is an exact, case-sensitive match on the material name.
            foreach (Material mat in Import_MaterialsGetAll(doc))
                if (sSpreadsheetLinkMaterialsInProject.Contains(mat.Name))
                    lstReturn.Add(mat);

            return lstReturn;
        }
    }
}
