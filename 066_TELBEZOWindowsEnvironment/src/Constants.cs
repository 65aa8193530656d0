/*
 * Builds a fixed, in-code catalogue of installable product definitions for the Windows environment
 * tooling. A single static factory fills a new Products collection with one Product per offering.
 * Each entry sets a display name, whether installing needs administrator rights, a
 * ProductCategory, three flags for the shared Revit, shared AutoCAD and authenticator components,
 * and sometimes a portal product ID. Nothing is cached or read from outside, so every call
 * rebuilds the same 29 entries from scratch.
 */
namespace TELBEZO.Windows.Environment
{
    using TELBEZO.Windows.Environment.Data;
    using TELBEZO.Windows.Environment.Enums;

    /// <summary>
    /// Holds no state of its own; the catalogue exists only as the return value of GetProducts, so
    /// changing an entry means editing the matching block below.
    /// </summary>
    internal class Constants
    {
        /// <summary>
        /// Fills the collection by repeating one pattern for each offering: create a Product, set
        /// its properties, then Add it. Twelve entries set ProductManagementPortalProductID and
        /// seventeen do not. Those seventeen keep whatever default Product gives that property. The
        /// last five entries are the only ones with RequiresAdminToInstall false.
        /// </summary>
        internal static Products GetProducts()
        {
            // Starts empty on every call; callers get their own collection and can change it
            // without touching the result of a later call.
            var retVal = new Products();
            var product = new Product();

            #region Entries For REVIT based plugins
            // The outer region wraps every entry, including Civil, HIVE and Unknown ones, so the
            // category of an entry comes from ProductCategory and not from the region it sits in.
            product = new Product();

            #region TELBEZO-SDK

            // The trailing note on each display-name line ties the string to a product definition
            // name, so the text, including spacing and suffixes, is kept exactly as written.
            product.ProductDefinitionDisplayName = "TELBEZO - SDK (file-based installer)";//ProductDefinitionName
            product.RequiresAdminToInstall = true;
            product.ProductCategory = ProductCategory.Revit;
            product.UsesCommonRevit = true;
            product.UsesCommonAcad = false;
            product.UsesAuthenticator = true;
            // Entries that set a portal ID use an underscore-separated token here; entries without
            // one skip this line entirely.
            product.ProductManagementPortalProductID = "TELBEZO_SDK";

            retVal.Add(product);

            #endregion

            #region Point- Based Family Library Content

            product = new Product();
            // Entries marked as moved to cloud are still added with the same admin and component
            // flags as the other content entries in this group.
            product.ProductDefinitionDisplayName = "PRIVARA - Point-Based Family Library Content (Moved to Cloud)";//ProductDefinitionName
            product.RequiresAdminToInstall = true;
            product.ProductCategory = ProductCategory.Revit;
            product.UsesCommonRevit = true;
            product.UsesCommonAcad = false;
            product.UsesAuthenticator = true;
            product.ProductManagementPortalProductID = "PRIVARA_Point_Based_Family";

            retVal.Add(product);

            #endregion

            #region Alpha Shape Analysis

            product = new Product();
            product.ProductDefinitionDisplayName = "PRIVARA - Alpha Shape Analysis"; //ProductDefinitionName
            product.RequiresAdminToInstall = true;
            product.ProductCategory = ProductCategory.Revit;
            product.UsesCommonRevit = true;
            product.UsesCommonAcad = false;
            product.UsesAuthenticator = true;
            product.ProductManagementPortalProductID = "PRIVARA_Alpha_Shape_Analysi";

            retVal.Add(product);

            #endregion

            #region Civil Revit Content

            product = new Product();
            product.ProductDefinitionDisplayName = "TELBEZO - Civil Revit Content (Moved to Cloud)"; //ProductDefinitionName
            product.RequiresAdminToInstall = true;
            product.ProductCategory = ProductCategory.Revit;
            product.UsesCommonRevit = true;
            product.UsesCommonAcad = false;
            product.UsesAuthenticator = true;
            product.ProductManagementPortalProductID = "TELBEZO_Civil_Revit_Content";

            retVal.Add(product);

            #endregion

            #region Hive

            product = new Product();
            // Sets all three shared-component flags to false and no portal ID. Because a fresh
            // Product was created just above, it does not inherit "TELBEZO_Civil_Revit_Content"
            // from the previous block.
            product.ProductDefinitionDisplayName = "HIVE - Plugin"; //ProductDefinitionName
            product.RequiresAdminToInstall = true;
            product.ProductCategory = ProductCategory.Revit;
            product.UsesCommonRevit = false;
            product.UsesCommonAcad = false;
            product.UsesAuthenticator = false;

            retVal.Add(product);

            #endregion

            #region DesignMate

            product = new Product();
            product.ProductDefinitionDisplayName = "DesignMate - Revit Family Builder"; //ProductDefinitionName
            product.RequiresAdminToInstall = true;
            product.ProductCategory = ProductCategory.Revit;
            product.UsesCommonRevit = false;
            product.UsesCommonAcad = false;
            product.UsesAuthenticator = false;

            retVal.Add(product);

            #endregion

            #region Scan Processing

            product = new Product();
            // Uses the shared Revit component but not the authenticator and has no portal ID, a
            // combination also used by the Scan Library entry further down.
            product.ProductDefinitionDisplayName = "PRIVARA - Large Volume Point Cloud Processing Plugin"; //ProductDefinitionName
            product.RequiresAdminToInstall = true;
            product.ProductCategory = ProductCategory.Revit;
            product.UsesCommonRevit = true;
            product.UsesCommonAcad = false;
            product.UsesAuthenticator = false;

            retVal.Add(product);

            #endregion

            #region BIM Framework

            product = new Product();
            product.ProductDefinitionDisplayName = "PRIVARA - BIM Framework"; //ProductDefinitionName
            product.RequiresAdminToInstall = true;
            product.ProductCategory = ProductCategory.Revit;
            product.UsesCommonRevit = true;
            product.UsesCommonAcad = false;
            product.UsesAuthenticator = true;
            product.ProductManagementPortalProductID = "PRIVARA_BIM_Framework";

            retVal.Add(product);

            #endregion

            #region NavisWorks

            product = new Product();
            product.ProductDefinitionDisplayName = "PRIVARA - NavisWorks Utilites"; //ProductDefinitionName
            product.RequiresAdminToInstall = true;
            product.ProductCategory = ProductCategory.Revit;
            product.UsesCommonRevit = true;
            product.UsesCommonAcad = false;
            product.UsesAuthenticator = true;
            product.ProductManagementPortalProductID = "PRIVARA_NavisWorks_Utilities";

            retVal.Add(product);

            // Differs from the entry just above only in its display name and portal ID; the
            // category and all flags are identical.
            product = new Product();
            product.ProductDefinitionDisplayName = "PRIVARA - NavisWorks Utilites (Qty 5)"; //ProductDefinitionName
            product.RequiresAdminToInstall = true;
            product.ProductCategory = ProductCategory.Revit;
            product.UsesCommonRevit = true;
            product.UsesCommonAcad = false;
            product.UsesAuthenticator = true;
            product.ProductManagementPortalProductID = "PRIVARA_NavisWorks_Utilities 07";

            retVal.Add(product);

            #endregion

            #region CHE Layers

            // The first CHE entry is Revit-based with the shared Revit component. The two
            // project-set entries that follow switch to Civil and use the shared AutoCAD component
            // instead.
            product = new Product();
            product.ProductDefinitionDisplayName = "CHE - Layers Change Orders (Revit Only)"; //ProductDefinitionName
            product.RequiresAdminToInstall = true;
            product.ProductCategory = ProductCategory.Revit;
            product.UsesCommonRevit = true;
            product.UsesCommonAcad = false;
            product.UsesAuthenticator = false;
            product.ProductManagementPortalProductID = "CHE_Layers_Change_Orders";

            retVal.Add(product);

            product = new Product();
            product.ProductDefinitionDisplayName = "CHE - Layers Project Set 1"; //ProductDefinitionName
            product.RequiresAdminToInstall = true;
            product.ProductCategory = ProductCategory.Civil;
            product.UsesCommonRevit = false;
            product.UsesCommonAcad = true;
            product.UsesAuthenticator = true;
            product.ProductManagementPortalProductID = "CHE_Layers_Project_Set";

            retVal.Add(product);

            product = new Product();
            product.ProductDefinitionDisplayName = "CHE - Project Set 2 Layers"; //ProductDefinitionName
            product.RequiresAdminToInstall = true;
            product.ProductCategory = ProductCategory.Civil;
            product.UsesCommonRevit = false;
            product.UsesCommonAcad = true;
            product.UsesAuthenticator = true;
            product.ProductManagementPortalProductID = "CHE_Project_Set_Layers";

            retVal.Add(product);

            #endregion


            #region ERS Required Tools

            // A Civil entry that relies on the shared AutoCAD component and the authenticator, the
            // same flag set as the two CHE project-set entries.
            product = new Product();
            product.ProductDefinitionDisplayName = "PRIVARA - 3D Prime"; //ProductDefinitionName
            product.RequiresAdminToInstall = true;
            product.ProductCategory = ProductCategory.Civil;
            product.UsesCommonRevit = false;
            product.UsesCommonAcad = true;
            product.UsesAuthenticator = true;
            product.ProductManagementPortalProductID = "PRIVARA_3DPrime";

            retVal.Add(product);


            // One of the few entries that turns on both shared Revit and shared AutoCAD; it also
            // carries a portal ID while having the authenticator off.
            product = new Product();
            product.ProductDefinitionDisplayName = "HIVE - 64 bit Acad Plugin now"; //ProductDefinitionName
            product.RequiresAdminToInstall = true;
            product.ProductCategory = ProductCategory.HIVE;
            product.UsesCommonRevit = true;
            product.UsesCommonAcad = true;
            product.UsesAuthenticator = false;
            product.ProductManagementPortalProductID = "I_N_HIVE_Acad_Plugin";

            retVal.Add(product);


            // Shares its category and admin setting with the Acad entry above but drops shared
            // AutoCAD and has no portal ID.
            product = new Product();
            product.ProductDefinitionDisplayName = "HIVE - 64 bit Plugin now"; //ProductDefinitionName
            product.RequiresAdminToInstall = true;
            product.ProductCategory = ProductCategory.HIVE;
            product.UsesCommonRevit = true;
            product.UsesCommonAcad = false;
            product.UsesAuthenticator = false;

            retVal.Add(product);


            #endregion

            #region SPA Required Tools

            // Uses the same HIVE category and flag set as the 64 bit Acad entry, but without a
            // portal ID.
            product = new Product();
            product.ProductDefinitionDisplayName = "SPA - HIVE" ; //ProductDefinitionName
            product.RequiresAdminToInstall = true;
            product.ProductCategory = ProductCategory.HIVE;
            product.UsesCommonRevit = true;
            product.UsesCommonAcad = true;
            product.UsesAuthenticator = false;

            retVal.Add(product);

            #endregion

            #region Additional Packages

            // The three unlisted entries differ only in category and whether shared Revit is on;
            // none sets a portal ID or the authenticator.
            product = new Product();
            product.ProductDefinitionDisplayName = "HIVE - Unlisted Revit Package"; //ProductDefinitionName
            product.RequiresAdminToInstall = true;
            product.ProductCategory = ProductCategory.HIVE;
            product.UsesCommonRevit = true;
            product.UsesCommonAcad = false;
            product.UsesAuthenticator = false;

            retVal.Add(product);

            product = new Product();
            product.ProductDefinitionDisplayName = "Unlisted Revit Package"; //ProductDefinitionName
            product.RequiresAdminToInstall = true;
            product.ProductCategory = ProductCategory.Revit;
            product.UsesCommonRevit = false;
            product.UsesCommonAcad = false;
            product.UsesAuthenticator = false;

            retVal.Add(product);

            product = new Product();
            product.ProductDefinitionDisplayName = "HIVE - Unlisted Package"; //ProductDefinitionName
            product.RequiresAdminToInstall = true;
            product.ProductCategory = ProductCategory.HIVE;
            product.UsesCommonRevit = false;
            product.UsesCommonAcad = false;
            product.UsesAuthenticator = false;

            retVal.Add(product);

            #endregion

            #region Content Update Packages

            // Falls under ProductCategory.Unknown with every component flag off, so it pulls in no
            // shared components at all.
            product = new Product();
            product.ProductDefinitionDisplayName = "Unknown- Harbor & Pine Revit Content"; //ProductDefinitionName
            product.RequiresAdminToInstall = true;
            product.ProductCategory = ProductCategory.Unknown;
            product.UsesCommonRevit = false;
            product.UsesCommonAcad = false;
            product.UsesAuthenticator = false;

            retVal.Add(product);

            // Identical in every setting to the entry above except the "(Update Name)" suffix, so
            // the display name is the only thing that tells the two apart.
            product = new Product();
            product.ProductDefinitionDisplayName = "Unknown- Harbor & Pine Revit Content (Update Name)"; //ProductDefinitionName
            product.RequiresAdminToInstall = true;
            product.ProductCategory = ProductCategory.Unknown;
            product.UsesCommonRevit = false;
            product.UsesCommonAcad = false;
            product.UsesAuthenticator = false;

            retVal.Add(product);

            #endregion

            #region Combo  Offerings

            // Registered as Revit with shared Revit on, but with no authenticator and no portal
            // ID.
            product = new Product();
            product.ProductDefinitionDisplayName = "TELBEZO- Scan Library Subscription Update"; //ProductDefinitionName
            product.RequiresAdminToInstall = true;
            product.ProductCategory = ProductCategory.Revit;
            product.UsesCommonRevit = true;
            product.UsesCommonAcad = false;
            product.UsesAuthenticator = false;

            retVal.Add(product);

            // Catch-all entry under ProductCategory.Unknown with every flag off and no portal ID.
            product = new Product();
            product.ProductDefinitionDisplayName = "Unknown - Unlisted Package"; //ProductDefinitionName
            product.RequiresAdminToInstall = true;
            product.ProductCategory = ProductCategory.Unknown;
            product.UsesCommonRevit = false;
            product.UsesCommonAcad = false;
            product.UsesAuthenticator = false;

            retVal.Add(product);


            #endregion

            #region (SaaS) OTHER

            // The remaining entries all set RequiresAdminToInstall to false, unlike every earlier
            // block.
            product = new Product();
            product.ProductDefinitionDisplayName = "TELBEZO - Revit EntStructures Family Update (Second Test Package)"; //ProductDefinitionName
            product.RequiresAdminToInstall = false;
            product.ProductCategory = ProductCategory.Revit;
            product.UsesCommonRevit = true;
            product.UsesCommonAcad = false;
            product.UsesAuthenticator = true;

            retVal.Add(product);

            product = new Product();
            // Not the same entry as the earlier "(Moved to Cloud)" Civil Revit Content. This one
            // needs no admin rights, uses shared AutoCAD rather than shared Revit, and has no
            // portal ID.
            product.ProductDefinitionDisplayName = "TELBEZO - Civil Revit Content"; //ProductDefinitionName
            product.RequiresAdminToInstall = false;
            product.ProductCategory = ProductCategory.Revit;
            product.UsesCommonRevit = false;
            product.UsesCommonAcad = true;
            product.UsesAuthenticator = true;

            retVal.Add(product);

            product = new Product();
            product.ProductDefinitionDisplayName = "TELBEZO - Revit HIVE Content (BIM 360)"; //ProductDefinitionName
            product.RequiresAdminToInstall = false;
            product.ProductCategory = ProductCategory.HIVE;
            product.UsesCommonRevit = true;
            product.UsesCommonAcad = true;
            product.UsesAuthenticator = true;

            retVal.Add(product);

            product = new Product();
            // Carries the same category and flags as the BIM 360 entry above, so the two are
            // distinguished only by their display names.
            product.ProductDefinitionDisplayName = "TELBEZO -  TELBEZO - Revit HIVE Content"; //ProductDefinitionName
            product.RequiresAdminToInstall = false;
            product.ProductCategory = ProductCategory.HIVE;
            product.UsesCommonRevit = true;
            product.UsesCommonAcad = true;
            product.UsesAuthenticator = true;

            retVal.Add(product);

            product = new Product();
            // The only entry in this last group with the authenticator off.
            product.ProductDefinitionDisplayName = "PRIVARA - Life Safety Overlay"; //ProductDefinitionName
            product.RequiresAdminToInstall = false;
            product.ProductCategory = ProductCategory.Revit;
            product.UsesCommonRevit = true;
            product.UsesCommonAcad = false;
            product.UsesAuthenticator = false;

            retVal.Add(product);
            #endregion

            #endregion

            // Returns the fully built collection; nothing else in the class holds a reference to
            // it.
            return retVal;
        }

    }

}
