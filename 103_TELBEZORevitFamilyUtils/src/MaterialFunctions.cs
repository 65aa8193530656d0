/*
 * Reads, creates, recolours, renames and deletes Revit materials in a family document, logging
 * problems through an EventLoggingDSFunctions instance. Each public operation comes in a current
 * overload and an obsolete overload. The current overload requires a logger and an allowExceptions
 * flag, and forwards to a private Internal method. The obsolete overload calls the Internal method
 * without a logger, so the Internal method builds a default one and every exception reaches the
 * caller. The Internal methods check the document and the names, log a Critical event before
 * throwing, and find materials by scanning every Material element in the document. No transaction
 * is started here, so document changes run inside whatever transaction the caller has open.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using TELBEZO.Util.LoggingTools;
using RvtDB = Autodesk.Revit.DB;

namespace TELBEZO.Revit.FamilyUtils
{
    /// <summary>
    /// Class to enable various functions related to Revit Families.
    /// </summary>
	public class MaterialFunctions
    {
        /// <summary>
        /// Twenty-four names that GetDefaultMaterials compares exactly against each Material.Name.
        /// The materials whose names are in this list are the ones DeleteDefaultMaterials removes.
        /// </summary>
        public static string[] DEFAULT_MATERIAL_NAMES = new string[]
        {
            StringEncryptor.Decrypted(29546),
            StringEncryptor.Decrypted(29598),
            StringEncryptor.Decrypted(29648),
            StringEncryptor.Decrypted(29698),
            StringEncryptor.Decrypted(29728),
            StringEncryptor.Decrypted(29756),
            StringEncryptor.Decrypted(29800),
            StringEncryptor.Decrypted(29856),
            StringEncryptor.Decrypted(29896),
            StringEncryptor.Decrypted(29952),
            StringEncryptor.Decrypted(29996),
            StringEncryptor.Decrypted(30034),
            StringEncryptor.Decrypted(30074),
            StringEncryptor.Decrypted(30120),
            StringEncryptor.Decrypted(30158),
            StringEncryptor.Decrypted(30186),
            StringEncryptor.Decrypted(30214),
            StringEncryptor.Decrypted(30228),
            StringEncryptor.Decrypted(30242),
            StringEncryptor.Decrypted(30266),
            StringEncryptor.Decrypted(30292),
            StringEncryptor.Decrypted(30314),
            StringEncryptor.Decrypted(30338),
            StringEncryptor.Decrypted(30372)
        };

        #region constructors

        /// <summary>
        /// Runs only the authorization check with the given key. Unlike the two-argument
        /// constructor, it sets no family document in Common.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Obsolete("This constructor is obsolete, and will be removed in a future version.  Please use another constructor.")]
        public MaterialFunctions(string authorizationKey)
        {
            Authorization.AuthorizationChecking(authorizationKey);
        }

        /// <summary>
        /// Checks authorization first, so an invalid key stops construction before any document is
        /// registered.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MaterialFunctions(string authorizationKey, RvtDB.Document document)
        {
            Authorization.AuthorizationChecking(authorizationKey);
            // Stores the document in the shared Common state, which other family helpers read,
            // rather than in a field of this instance.
            Common.SetFamilyDocument(document);

        }

        /// <summary>
        /// Runs the authorization check with no key argument and leaves the shared family document
        /// untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MaterialFunctions()
        {
            Authorization.AuthorizationChecking();
        }

        #endregion constructors



        /// <summary>
        /// Changes a material's colour and transparency and can also rename it. When
        /// allowExceptions is false, any failure is swallowed after InternalChangeMaterial has
        /// logged it, and the caller gets no sign that nothing changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ChangeMaterial(RvtDB.Document openedFamilyDocument, string materialName, string newMaterialName, byte red, byte green, byte blue, int transparencyPercent, EventLoggingDSFunctions elf, bool allowExceptions, bool logOnlyErrors = false)
        {
            // A logger is mandatory on this overload, and this check sits outside the try block,
            // so a missing logger throws even when allowExceptions is false.
            if (elf == null)
            {
                throw new System.ArgumentNullException(StringEncryptor.Decrypted(428));
            }

            // The bare catch takes every exception type. Rethrowing with throw keeps the original
            // stack trace.
            try
            {
                InternalChangeMaterial(openedFamilyDocument, materialName, newMaterialName, red, green, blue, transparencyPercent, elf, logOnlyErrors);
            }
            catch
            {
                if (allowExceptions)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Has no logger and no allowExceptions flag, so InternalChangeMaterial makes its own
        /// default logger and every exception reaches the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Obsolete("This method is obsolete, and exists for backwards compatibility.  The overload requiring a logging component is preferred.", false)]
        public void ChangeMaterial(RvtDB.Document openedFamilyDocument, string materialName, string newMaterialName, byte red, byte green, byte blue, int transparencyPercent)
        {
            InternalChangeMaterial(openedFamilyDocument, materialName, newMaterialName, red, green, blue, transparencyPercent);
        }

        /// <summary>
        /// Validates everything before touching the material, in this order: the document, a blank
        /// source name, a clash with the new name, the colour channels and the transparency. A bad
        /// input therefore throws before any property is changed. If no material has materialName,
        /// the method returns quietly without changing anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InternalChangeMaterial(RvtDB.Document document, string materialName, string newMaterialName, byte red, byte green, byte blue, int transparencyPercent, EventLoggingDSFunctions elf = null, bool logOnlyErrors = false)
        {
            string eventTitleText = string.Empty;
            string featureName = StringEncryptor.Decrypted(27318);

            // Only the obsolete entry points arrive here with a null logger, so they log through a
            // freshly built default instance.
            if (elf == null)
            {
                elf = new EventLoggingDSFunctions(Common.GetUserNationalIdForLogging(), true, true, true);
            }

            // Checks that the document is a family document before its PathName is read on the
            // next line.
            Common.GetFamilyFunctions().ValidateFamilyDocument(document, elf, true);

            // The file name without its extension becomes the context string on every event logged
            // by this call.
            string familyName = System.IO.Path.GetFileNameWithoutExtension(document.PathName);

            // Null, empty and whitespace-only names are all rejected. For example, the name "   "
            // trims to length 0 and throws ArgumentNullException.
            if (string.IsNullOrEmpty(materialName) || (materialName.Trim().Length == 0))
            {
                throw new System.ArgumentNullException(StringEncryptor.Decrypted(27352));
            }

            // A rename is requested only when newMaterialName is non-blank and differs from
            // materialName. Checking for a name clash here means an existing material named
            // newMaterialName stops the whole call before the colour is changed.
            if (!string.IsNullOrEmpty(newMaterialName) && (newMaterialName.Trim().Length > 0) && (materialName != newMaterialName))
            {
                if (MaterialExists(document, newMaterialName))
                {
                    eventTitleText = string.Format(StringEncryptor.Decrypted(27380), newMaterialName);
                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Critical, eventTitleText, featureName, familyName);
                    throw new System.Exception(eventTitleText);
                }
            }

            // Each failed range check logs a Critical event with the offending value and then
            // throws a general Exception carrying the same text.
            if ((red < 0) || (red > 255))
            {
                eventTitleText = string.Format(StringEncryptor.Decrypted(27476), red.ToString());
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Critical, eventTitleText, featureName, familyName);
                throw new System.Exception(eventTitleText);
            }

            if ((green < 0) || (green > 255))
            {
                eventTitleText = string.Format(StringEncryptor.Decrypted(27572), green.ToString());
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Critical, eventTitleText, featureName, familyName);
                throw new System.Exception(eventTitleText);
            }

            if ((blue < 0) || (blue > 255))
            {
                eventTitleText = string.Format(StringEncryptor.Decrypted(27672), blue.ToString());
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Critical, eventTitleText, featureName, familyName);
                throw new System.Exception(eventTitleText);
            }

            // Transparency is a percentage and must lie between 0 and 100 inclusive. For example,
            // 101 is logged and thrown, while 0 and 100 both pass.
            if ((transparencyPercent < 0) || (transparencyPercent > 100))
            {
                eventTitleText = string.Format(StringEncryptor.Decrypted(27770), transparencyPercent.ToString());
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Critical, eventTitleText, featureName, familyName);
                throw new System.Exception(eventTitleText);
            }

            // The lookup goes through InternalGetMaterial, so the document and name are validated
            // again before the scan.
            RvtDB.Material material = InternalGetMaterial(document, materialName, elf, logOnlyErrors);

            if (material != null)
            {
                // Each property assignment has its own try/catch, so the logged message names the
                // exact value that Revit rejected before the exception is rethrown.
                try { material.Color = new RvtDB.Color(red, green, blue); }
                catch (System.Exception ex)
                {
                    eventTitleText = string.Format(StringEncryptor.Decrypted(27906), new object[] { red.ToString(), green.ToString(), blue.ToString(), ex.Message });
                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Critical, eventTitleText, featureName, familyName);

                    throw;
                }

                // The colour has already been assigned at this point, so if transparency fails the
                // material keeps its new colour.
                try { material.Transparency = transparencyPercent; }
                catch (System.Exception ex)
                {
                    eventTitleText = string.Format(StringEncryptor.Decrypted(28056), transparencyPercent.ToString(), ex.Message);
                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Critical, eventTitleText, featureName, familyName);

                    throw;
                }
                // Repeats the rename condition from the clash check, so a rename happens only when
                // that earlier check ran for the same name.
                if (!string.IsNullOrEmpty(newMaterialName) && (newMaterialName.Trim().Length > 0) && (materialName != newMaterialName))
                {

                    try { material.Name = newMaterialName; }
                    catch (System.Exception ex)
                    {
                        // material.Name is read inside the catch and still holds the old name,
                        // because the assignment failed.
                        eventTitleText = string.Format(StringEncryptor.Decrypted(28200), new object[] { material.Name, newMaterialName, ex.Message });
                        elf.AddEventForCurrentUserAndComputer(SeverityLevel.Critical, eventTitleText, featureName, familyName);

                        throw;
                    }
                }
            }
        }


        /// <summary>
        /// Creates a material with the given colour and transparency and returns it. When
        /// allowExceptions is false, a failure is logged inside InternalCreateMaterial and the
        /// method returns null instead of throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RvtDB.Material CreateMaterial(RvtDB.Document document, string name, byte red, byte green, byte blue, int transparencyPercent, EventLoggingDSFunctions elf, bool allowExceptions, bool logOnlyErrors = false)
        {
            if (elf == null)
            {
                throw new System.ArgumentNullException(StringEncryptor.Decrypted(428));
            }

            RvtDB.Material material = null;
            try
            {
                material = InternalCreateMaterial(document, name, red, green, blue, transparencyPercent, elf, logOnlyErrors);
            }
            catch
            {
                if (allowExceptions)
                {
                    throw;
                }
            }
            return material;
        }


        /// <summary>
        /// The materialType argument is accepted but never used. The call behaves the same as the
        /// current CreateMaterial overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Obsolete("This method is obsolete, and exists for backwards compatibility.  The overload requiring a logging component and no MaterialType [Unsupported] is preferred.", false)]
        public RvtDB.Material CreateMaterial(RvtDB.Document document, MaterialType materialType, string name, byte red, byte green, byte blue, int transparencyPercent, EventLoggingDSFunctions elf, bool allowExceptions, bool logOnlyErrors = false)
        {
            if (elf == null)
            {
                throw new System.ArgumentNullException(StringEncryptor.Decrypted(428));
            }

            RvtDB.Material material = null;
            try
            {
                material = InternalCreateMaterial(document, name, red, green, blue, transparencyPercent, elf, logOnlyErrors);
            }
            catch
            {
                if (allowExceptions)
                {
                    throw;
                }
            }
            return material;
        }

        /// <summary>
        /// Has no logger, so InternalCreateMaterial builds its own default logger and any exception
        /// reaches the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Obsolete("This method is obsolete, and exists for backwards compatibility.  The overload requiring a logging component is preferred.", false)]
        public RvtDB.Material CreateMaterial(RvtDB.Document document, MaterialType materialType, string name, byte red, byte green, byte blue, int transparencyPercent)
        {
            return InternalCreateMaterial(document, name, red, green, blue, transparencyPercent);
        }



        /// <summary>
        /// Refuses to create a material whose name already exists. It then creates the material,
        /// finds it again by name, and applies the colour and then the transparency. It returns
        /// null only if the new material cannot be found by name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private RvtDB.Material InternalCreateMaterial(RvtDB.Document document, string name, byte red, byte green, byte blue, int transparencyPercent, EventLoggingDSFunctions elf = null, bool logOnlyErrors = false)
        {
            string eventTitleText = string.Empty;
            string featureName = StringEncryptor.Decrypted(28372);

            if (elf == null)
            {
                elf = new EventLoggingDSFunctions(Common.GetUserNationalIdForLogging(), true, true, true);
            }

            // A null document is logged and rejected here, before ValidateFamilyDocument is called
            // and before PathName is read.
            if (document == null)
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Critical, StringEncryptor.Decrypted(28406), featureName, StringEncryptor.Decrypted(556));
                throw new System.ArgumentNullException(StringEncryptor.Decrypted(578));
            }

            // Unlike the other Internal methods, this calls the ValidateFamilyDocument overload
            // that takes no logger.
            Common.GetFamilyFunctions().ValidateFamilyDocument(document);

            string familyName = System.IO.Path.GetFileNameWithoutExtension(document.PathName);

            // A duplicate name is logged as Critical and thrown as a general Exception before
            // anything is created.
            if (MaterialExists(document, name))
            {
                eventTitleText = string.Format(StringEncryptor.Decrypted(28470), name);
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Critical, eventTitleText, featureName, familyName);

                throw new System.Exception(eventTitleText);
            }

            RvtDB.Material result = null;

            // The value returned by Material.Create is not kept. The new material is found again
            // by an exact name match through FindMaterial, which scans every material.
            RvtDB.Material.Create(document, name);
            result = FindMaterial(document, name, elf, logOnlyErrors);

            // If the lookup finds nothing, the colour and transparency are skipped and null is
            // returned.
            if (result != null)
            {
                try { result.Color = new RvtDB.Color(red, green, blue); }
                catch (System.Exception ex)
                {
                    eventTitleText = string.Format(StringEncryptor.Decrypted(28564), new object[] { red.ToString(), green.ToString(), blue.ToString(), ex.Message });
                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Critical, eventTitleText, featureName, familyName);
                    throw;
                }

                try { result.Transparency = transparencyPercent; }
                catch (System.Exception ex)
                {
                    // The transparency value is passed to string.Format as an int here, while
                    // ChangeMaterial passes it as text. Both produce the same formatted number.
                    eventTitleText = string.Format(StringEncryptor.Decrypted(28668), transparencyPercent, ex.Message);
                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Critical, eventTitleText, featureName, familyName);
                    throw;
                }
            }
            return result;
        }



        /// <summary>
        /// Check if a material currently exists 
        /// </summary>
        /// <param name="openedFamilyDocument">Family Document [Autodesk.Revit.DB.Document]</param>
        /// <param name="materialName">Name of material [String]</param>
        /// <returns>True = Material Exists [Boolean]</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool MaterialExists(RvtDB.Document openedFamilyDocument, string materialName)
        {
            // Goes through the obsolete GetMaterial overload, which has no allowExceptions flag. A
            // blank name or a non-family document therefore throws here instead of returning
            // false. The name comparison is exact and case-sensitive.
            if (GetMaterial(openedFamilyDocument, materialName) == null)
            {
                // no material currently exists with that name
                return false;
            }
            else
            {
                // material already exists with that name
                return true;
            }
        }

        /// <summary>
        /// Returns the material whose name equals materialName exactly, or null. Null is also
        /// returned when an error is swallowed because allowExceptions is false, so the caller
        /// cannot tell "not found" from "failed".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RvtDB.Material GetMaterial(RvtDB.Document openedFamilyDocument, string materialName, EventLoggingDSFunctions elf, bool allowExceptions, bool logOnlyErrors = false)
        {
            if (elf == null)
            {
                throw new System.ArgumentNullException(StringEncryptor.Decrypted(428));
            }

            RvtDB.Material material = null;
            try
            {
                material = InternalGetMaterial(openedFamilyDocument, materialName, elf, logOnlyErrors);
            }
            catch
            {
                if (allowExceptions)
                {
                    throw;
                }
            }
            return material;
        }

        /// <summary>
        /// Has no logger and no flag, so a default logger is built and every exception propagates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Obsolete("This method is obsolete, and exists for backwards compatibility.  The overload requiring a logging component is preferred.", false)]
        public RvtDB.Material GetMaterial(RvtDB.Document openedFamilyDocument, string materialName)
        {
            return InternalGetMaterial(openedFamilyDocument, materialName);
        }

        /// <summary>
        /// Validates the document and rejects a blank name, logging it as Critical, before
        /// FindMaterial does the scan.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private RvtDB.Material InternalGetMaterial(RvtDB.Document document, string materialName, EventLoggingDSFunctions elf = null, bool logOnlyErrors = false)
        {
            string featureName = StringEncryptor.Decrypted(28760);

            if (elf == null)
            {
                elf = new EventLoggingDSFunctions(Common.GetUserNationalIdForLogging(), true, true, true);
            }

            Common.GetFamilyFunctions().ValidateFamilyDocument(document, elf, true);
            string familyName = System.IO.Path.GetFileNameWithoutExtension(document.PathName);

            if (string.IsNullOrEmpty(materialName) || (materialName.Trim().Length == 0))
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Critical, StringEncryptor.Decrypted(28786), featureName, familyName);
                throw new System.ArgumentNullException(StringEncryptor.Decrypted(27352));
            }

            // FindMaterial checks the document and the name a second time. Its own whitespace
            // check gives the same result as the trim test above.
            return FindMaterial(document, materialName, elf, logOnlyErrors);
        }

        /// <summary>
        /// Returns every Material element in the document. When an error is swallowed because
        /// allowExceptions is false, it returns null, not an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<RvtDB.Material> GetMaterials(RvtDB.Document openedFamilyDocument, EventLoggingDSFunctions elf, bool allowExceptions, bool logOnlyErrors = false)
        {
            if (elf == null)
            {
                throw new System.ArgumentNullException(StringEncryptor.Decrypted(428));
            }

            List<RvtDB.Material> materials = null;
            try
            {
                materials = InternalGetMaterials(openedFamilyDocument, elf, logOnlyErrors);
            }
            catch
            {
                if (allowExceptions)
                {
                    throw;
                }
            }
            return materials;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Obsolete("This method is obsolete, and exists for backwards compatibility.  The overload requiring a logging component is preferred.", false)]
        public List<RvtDB.Material> GetMaterials(RvtDB.Document openedFamilyDocument)
        {
            return InternalGetMaterials(openedFamilyDocument);
        }

        /// <summary>
        /// Only validates the family document. The collecting and its error logging are done by
        /// CollectMaterials.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<RvtDB.Material> InternalGetMaterials(RvtDB.Document document, EventLoggingDSFunctions elf = null, bool logOnlyErrors = false)
        {
            if (elf == null)
            {
                elf = new EventLoggingDSFunctions(Common.GetUserNationalIdForLogging(), true, true, true);
            }

            Common.GetFamilyFunctions().ValidateFamilyDocument(document, elf, true);
            return CollectMaterials(document, elf, logOnlyErrors);
        }

        /// <summary>
        /// Deletes one material by name. A name that is not found counts as a failure, so with
        /// allowExceptions true it throws, and with false it returns quietly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteMaterial(RvtDB.Document openedFamilyDocument, string materialName, EventLoggingDSFunctions elf, bool allowExceptions, bool logOnlyErrors = false)
        {
            if (elf == null)
            {
                throw new System.ArgumentNullException(StringEncryptor.Decrypted(428));
            }

            try
            {
                InternalDeleteMaterial(openedFamilyDocument, materialName, elf, logOnlyErrors);
            }
            catch
            {
                if (allowExceptions)
                {
                    throw;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Obsolete("This method is obsolete, and exists for backwards compatibility.  The overload requiring a logging component is preferred.", false)]
        public void DeleteMaterial(RvtDB.Document openedFamilyDocument, string materialName)
        {
            InternalDeleteMaterial(openedFamilyDocument, materialName);
        }

        /// <summary>
        /// Finds the material by exact name and deletes it by element id. An Information event is
        /// logged on success and a Warning when the name is not found, unless logOnlyErrors is set.
        /// A failed delete is always logged as Critical and rethrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InternalDeleteMaterial(RvtDB.Document document, string materialName, EventLoggingDSFunctions elf = null, bool logOnlyErrors = false)
        {
            string eventTitleText = string.Empty;
            string featureName = StringEncryptor.Decrypted(28858);

            if (elf == null)
            {
                elf = new EventLoggingDSFunctions(Common.GetUserNationalIdForLogging(), true, true, true);
            }

            Common.GetFamilyFunctions().ValidateFamilyDocument(document, elf, true);
            string familyName = System.IO.Path.GetFileNameWithoutExtension(document.PathName);

            if (string.IsNullOrEmpty(materialName) || (materialName.Trim().Length == 0))
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Critical, StringEncryptor.Decrypted(28786), featureName, familyName);
                throw new System.ArgumentNullException(StringEncryptor.Decrypted(27352));
            }

            // The name is validated a third time inside InternalGetMaterial. Each of these checks
            // gives the same result.
            RvtDB.Material mat = InternalGetMaterial(document, materialName, elf, logOnlyErrors);

            if (mat != null)
            {
                try
                {
                    // Deleting by element id lets Revit also remove any elements that depend on
                    // this material. The count of removed ids is not checked.
                    document.Delete(mat.Id);

                    // logOnlyErrors suppresses only the success message. Critical events in the
                    // catch below are logged regardless.
                    if (!logOnlyErrors)
                    {
                        eventTitleText = string.Format(StringEncryptor.Decrypted(29110), materialName);
                        elf.AddEventForCurrentUserAndComputer(SeverityLevel.Information, eventTitleText, featureName, familyName);
                    }
                }
                catch (System.Exception ex)
                {
                    eventTitleText = string.Format(StringEncryptor.Decrypted(29176), materialName, ex.Message);
                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Critical, eventTitleText, featureName, familyName);

                    throw;
                }
            }
            else
            {
                // A missing material is thrown even when logOnlyErrors hides the warning, so
                // callers must expect an exception for names that are not found.
                if (!logOnlyErrors)
                {
                    eventTitleText = string.Format(StringEncryptor.Decrypted(28892), materialName);
                    elf.AddEventForCurrentUserAndComputer(SeverityLevel.Warning, eventTitleText, featureName, familyName);
                }
                throw new System.Exception(StringEncryptor.Decrypted(28986) + materialName + StringEncryptor.Decrypted(29042));
            }
        }

        /// <summary>
        /// Deletes every material whose name is in DEFAULT_MATERIAL_NAMES. If one deletion fails,
        /// the rest are skipped; with allowExceptions false this happens silently.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteDefaultMaterials(RvtDB.Document openedFamilyDocument, EventLoggingDSFunctions elf, bool allowExceptions, bool logOnlyErrors = false)
        {
            if (elf == null)
            {
                throw new System.ArgumentNullException(StringEncryptor.Decrypted(428));
            }

            try
            {
                InternalDeleteDefaultMaterials(openedFamilyDocument, elf, logOnlyErrors);
            }
            catch
            {
                if (allowExceptions)
                {
                    throw;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Obsolete("This method is obsolete, and exists for backwards compatibility.  The overload requiring a logging component is preferred.", false)]
        public void DeleteDefaultMaterials(RvtDB.Document openedFamilyDocument)
        {
            InternalDeleteDefaultMaterials(openedFamilyDocument);
        }

        /// <summary>
        /// Builds the list of default materials once, then deletes each one by name through
        /// InternalDeleteMaterial. Each deletion runs its own validation and a full scan of the
        /// document.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InternalDeleteDefaultMaterials(RvtDB.Document document, EventLoggingDSFunctions elf = null, bool logOnlyErrors = false)
        {
            if (elf == null)
            {
                elf = new EventLoggingDSFunctions(Common.GetUserNationalIdForLogging(), true, true, true);
            }

            Common.GetFamilyFunctions().ValidateFamilyDocument(document, elf, true);

            var materials = GetDefaultMaterials(document, elf, logOnlyErrors);
            string materialName = string.Empty;

            // Walks the list from the last index to the first. Each iteration reads the name from
            // the cached element, then deletes it through a fresh lookup by that name.
            for (int i = materials.Count - 1; i >= 0; i--)
            {
                materialName = materials[i].Name;
                InternalDeleteMaterial(document, materialName, elf, logOnlyErrors);
            }
        }

        /// <summary>
        /// Unlike the other obsolete overloads, this one forwards to the current public overload
        /// with its own logger and logOnlyErrors set to false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Obsolete("This method is obsolete, and exists for backwards compatibility.  The overload requiring a logging component is preferred.", false)]
        public List<RvtDB.Material> GetDefaultMaterials(RvtDB.Document openedFamilyDocument)
        {
            var elf = new EventLoggingDSFunctions(Common.GetUserNationalIdForLogging(), true, true, true);
            return GetDefaultMaterials(openedFamilyDocument, elf, false);
        }

        /// <summary>
        /// Has no allowExceptions flag, so a null logger, a failed validation or a failed
        /// collection always throws. The result can be empty but is never null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<RvtDB.Material> GetDefaultMaterials(RvtDB.Document openedFamilyDocument, EventLoggingDSFunctions elf, bool logOnlyErrors)
        {
            if (elf == null)
            {
                throw new System.ArgumentNullException(StringEncryptor.Decrypted(428));
            }

            // The document is validated here and again inside InternalGetMaterials, with the same
            // outcome both times.
            Common.GetFamilyFunctions().ValidateFamilyDocument(openedFamilyDocument, elf, true);
            var defaultMaterials = new List<RvtDB.Material>();
            var materials = InternalGetMaterials(openedFamilyDocument, elf, logOnlyErrors);

            foreach (RvtDB.Material m in materials)
            {
                // Uses the LINQ Contains with the default string comparer, so a name matches only
                // when it is identical, case included, to an entry in the array.
                if (DEFAULT_MATERIAL_NAMES.Contains(m.Name))
                {
                    defaultMaterials.Add(m);
                }
            }

            return defaultMaterials;
        }

        /// <summary>
        /// Collects every element of class Material from the document into a new list. A null
        /// document is logged and rejected. Any exception from the collector is logged with its
        /// message and rethrown. The logOnlyErrors parameter is not read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<RvtDB.Material> CollectMaterials(RvtDB.Document document, EventLoggingDSFunctions elf = null, bool logOnlyErrors = false)
        {
            string eventTitleText = string.Empty;
            string featureName = StringEncryptor.Decrypted(29260);

            if (elf == null)
            {
                elf = new EventLoggingDSFunctions(Common.GetUserNationalIdForLogging(), true, true, true);
            }

            // A null document has no PathName, so the generic text from
            // StringEncryptor.Decrypted(556) stands in as the log context, as it does in
            // InternalCreateMaterial and FindMaterial.
            if (document == null)
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Critical, StringEncryptor.Decrypted(25260), featureName, StringEncryptor.Decrypted(556));
                throw new System.ArgumentNullException(StringEncryptor.Decrypted(3038));
            }

            string familyName = System.IO.Path.GetFileNameWithoutExtension(document.PathName);
            var materials = new List<RvtDB.Material>();

            try
            {
                // OfClass filters on the element class in the collector, so the loop receives only
                // Material elements.
                var iterator = new RvtDB.FilteredElementCollector(document).OfClass(typeof(RvtDB.Material)).GetElementIterator();
                // Reset places the iterator before the first element, which MoveNext needs before
                // Current can be read.
                iterator.Reset();
                while (iterator.MoveNext())
                {
                    // The as-cast yields null for anything that is not a Material, and such items
                    // are skipped instead of throwing.
                    var material = iterator.Current as RvtDB.Material;
                    if (material != null)
                    {
                        materials.Add(material);
                    }
                }
            }
            catch (System.Exception ex)
            {
                eventTitleText = string.Format(StringEncryptor.Decrypted(29316), ex.Message);
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Critical, eventTitleText, featureName, familyName);
                throw;
            }
            return materials;
        }

        /// <summary>
        /// Returns the first material whose name is exactly materialName, or null. Every call
        /// collects all materials again, so each lookup costs a full pass over the materials in the
        /// document.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private RvtDB.Material FindMaterial(RvtDB.Document document, string materialName, EventLoggingDSFunctions elf = null, bool logOnlyErrors = false)
        {
            string featureName = StringEncryptor.Decrypted(29412);

            if (elf == null)
            {
                elf = new EventLoggingDSFunctions(Common.GetUserNationalIdForLogging(), true, true, true);
            }

            if (document == null)
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Critical, StringEncryptor.Decrypted(29458), featureName, StringEncryptor.Decrypted(556));
                throw new System.ArgumentNullException(StringEncryptor.Decrypted(3038));
            }

            string familyName = System.IO.Path.GetFileNameWithoutExtension(document.PathName);

            // IsNullOrWhiteSpace rejects the same inputs as the callers' trim-length tests. For
            // example, both reject the name "\t".
            if (string.IsNullOrWhiteSpace(materialName))
            {
                elf.AddEventForCurrentUserAndComputer(SeverityLevel.Critical, StringEncryptor.Decrypted(28786), featureName, familyName);
                throw new System.ArgumentNullException(StringEncryptor.Decrypted(27352));
            }

            // The lookup reuses CollectMaterials, so a collector failure is logged under that
            // method's feature name and rethrown from here.
            var materials = CollectMaterials(document, elf, logOnlyErrors);
            foreach (RvtDB.Material m in materials)
            {
                // The == operator on strings is an ordinal, case-sensitive comparison, so a name
                // that differs only in letter case is not matched.
                if (m.Name == materialName)
                {
                    return m;
                }
            }

            return null;
        }
    }
}
