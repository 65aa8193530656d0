/*
 * Holds the display, purchase and licensing settings of one product: six strings, an integer
 * product number, three Guid ids, permission and support flags, and the product numbers in its
 * suite. Both constructors pass the authorization key to Common.ValidateSecondaryCode. The second
 * constructor then copies most settings from an existing instance. GetLicenseDisplayName turns the
 * licence name into a display string through the string table, or falls back to
 * ApplicationDisplayName.
 */
namespace TELBEZO.RET.AppLicensing
{
   using System;
   using System.Collections.Generic;
   using System.Text;
   using TELBEZO.RET.AppLicensing;
   public class ProductInfo
   {
      /// <summary>
      /// Every string starts empty, every bool flag starts true, the Guid ids start as Guid.Empty
      /// and the suite list starts as a new empty list. MaxRevitVersionSupportedProductID is left
      /// null.
      /// </summary>
      public ProductInfo(string authorizationKey)
      {
         ApplicationInstallationFolder = string.Empty;
         ButtonName = string.Empty;
         ApplicationDisplayName = string.Empty;
         ProductID = int.MinValue;
         ProductLicenseName = string.Empty;
         ProductLicenseVersion = string.Empty;
         BuyNowURL = string.Empty;
         CurrentUserIsAllowedToBuyNow = true;
         CurrentUserIsAllowedToChangeLicenseSettings = true;
         CurrentUserIsAllowedToBorrowAFloatingLicense = true;
         ProductContainsAnyPaidComponents = true;
         AllProductIDsInSuite = new List<int>();
         SupportsNodeLockedLicensing = true;
         SupportsFloatingLicensing = true;
         SupportsTrialLicensing = true;
         ProductId = System.Guid.Empty;
         ProductVersionId = System.Guid.Empty;
         ToolId = System.Guid.Empty;
         Common.ValidateSecondaryCode(authorizationKey);
      }
      /// <summary>
      /// Copy constructor: the defaults are set exactly as in the other constructor and the key is
      /// checked, and only then is the seed tested for null. The seed's values then overwrite the
      /// defaults.
      /// </summary>
      public ProductInfo(string authorizationKey, ProductInfo seedProductInfo)
      {
         ApplicationInstallationFolder = string.Empty;
         ButtonName = string.Empty;
         ApplicationDisplayName = string.Empty;
         ProductID = int.MinValue;
         ProductLicenseName = string.Empty;
         ProductLicenseVersion = string.Empty;
         BuyNowURL = string.Empty;
         CurrentUserIsAllowedToBuyNow = true;
         CurrentUserIsAllowedToChangeLicenseSettings = true;
         CurrentUserIsAllowedToBorrowAFloatingLicense = true;
         ProductContainsAnyPaidComponents = true;
         AllProductIDsInSuite = new List<int>();
         SupportsNodeLockedLicensing = true;
         SupportsFloatingLicensing = true;
         SupportsTrialLicensing = true;
         ProductId = System.Guid.Empty;
         ProductVersionId = System.Guid.Empty;
         ToolId = System.Guid.Empty;
         Common.ValidateSecondaryCode(authorizationKey);
         if (seedProductInfo == null)
         {
            throw new ArgumentNullException(global::StringTable.StringTable.GetString(13988));
         }
         // The seed's properties are settable, so a null string on the seed is copied as null
         // here.
         ApplicationInstallationFolder = seedProductInfo.ApplicationInstallationFolder;
         ButtonName = seedProductInfo.ButtonName;
         ApplicationDisplayName = seedProductInfo.ApplicationDisplayName;
         ProductID = seedProductInfo.ProductID;
         ProductLicenseName = seedProductInfo.ProductLicenseName;
         ProductLicenseVersion = seedProductInfo.ProductLicenseVersion;
         BuyNowURL = seedProductInfo.BuyNowURL;
         CurrentUserIsAllowedToBuyNow = seedProductInfo.CurrentUserIsAllowedToBuyNow;
         CurrentUserIsAllowedToChangeLicenseSettings = seedProductInfo.CurrentUserIsAllowedToChangeLicenseSettings;
         CurrentUserIsAllowedToBorrowAFloatingLicense = seedProductInfo.CurrentUserIsAllowedToBorrowAFloatingLicense;
         ProductContainsAnyPaidComponents = seedProductInfo.ProductContainsAnyPaidComponents;
         // The ids are copied one by one into this instance's own new list, so later changes to
         // either list do not reach the other.
         AllProductIDsInSuite.Clear();
         // A null suite list on the seed leaves this list empty rather than null.
         if (seedProductInfo.AllProductIDsInSuite != null)
         {
            foreach (int id in seedProductInfo.AllProductIDsInSuite)
            {
               AllProductIDsInSuite.Add(id);
            }
         }
         SupportsFloatingLicensing = seedProductInfo.SupportsFloatingLicensing;
         SupportsNodeLockedLicensing = seedProductInfo.SupportsNodeLockedLicensing;
         SupportsTrialLicensing = seedProductInfo.SupportsTrialLicensing;
      }
      public string ApplicationInstallationFolder { get; set; }
      public string ButtonName { get; set; }
      public string ApplicationDisplayName { get; set; }
      public int ProductID { get; set; }
      public System.Guid ProductId { get; set; }
      public System.Guid ProductVersionId { get; set; }
      public System.Guid ToolId { get; set; }
      public string ProductLicenseName { get; set; }
      public string ProductLicenseVersion { get; set; }
      public string BuyNowURL { get; set; }
      public bool CurrentUserIsAllowedToBuyNow { get; set; }
      public bool CurrentUserIsAllowedToChangeLicenseSettings { get; set; }
      public bool CurrentUserIsAllowedToBorrowAFloatingLicense { get; set; }
      public bool ProductContainsAnyPaidComponents { get; set; }
      public long? MaxRevitVersionSupportedProductID { get; set; }
      public List<int> AllProductIDsInSuite { get; set; }
      public bool SupportsNodeLockedLicensing { get; set; }
      public bool SupportsFloatingLicensing { get; set; }
      public bool SupportsTrialLicensing { get; set; }
      /// <summary>
      /// Lowercases ProductLicenseName with the invariant culture and tests it against five
      /// string-table entries in order. The first exact match returns its paired entry, and no
      /// match returns ApplicationDisplayName. A table entry containing capitals can never match,
      /// since the compared value is always lowercase. ProductLicenseName must not be null, or
      /// ToLowerInvariant throws NullReferenceException.
      /// </summary>
      internal string GetLicenseDisplayName()
      {
         string licenseName = ProductLicenseName.ToLowerInvariant();
         if (licenseName == global::StringTable.StringTable.GetString(9558))
         {
            return global::StringTable.StringTable.GetString(14022);
         }
         if (licenseName == global::StringTable.StringTable.GetString(9580))
         {
            return global::StringTable.StringTable.GetString(14086);
         }
         if (licenseName == global::StringTable.StringTable.GetString(9648))
         {
            return global::StringTable.StringTable.GetString(14148);
         }
         if (licenseName == global::StringTable.StringTable.GetString(9622))
         {
            return global::StringTable.StringTable.GetString(14212);
         }
         if (licenseName == global::StringTable.StringTable.GetString(9694))
         {
            return global::StringTable.StringTable.GetString(14274);
         }
         return ApplicationDisplayName;
      }
   }
}
