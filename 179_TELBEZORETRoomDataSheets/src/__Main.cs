using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using TELBEZO.Analytics.Client;
using TELBEZO.Analytics.Shared;
using TELBEZO.Authentication.Shared;
using TELBEZO.Client.Shared;
using TELBEZO.Licensing.Client;
using TELBEZO.Products.Data;
using TELBEZO.RET.SuiteSettingsDAL;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.DebugTools;
using System.Xml.Serialization;

namespace TELBEZO.RET.RoomDataSheets
{
   internal enum AddInRevitCommand
   {
      None,
      CreateViews,
      /// <summary>
      /// Value 2 is skipped. Later members count on from 3 (DisplaySheetPreview is 4 through
      /// RefreshDocumentInformation at 8), so inserting a member here shifts all of them.
      /// </summary>
      PickRDSObject = 3,
      DisplaySheetPreview,
      AutoDisplaySheetPreview,
      UpdateViewSizes,
      RenameViews,
      RefreshDocumentInformation
   }

   internal class ViewOnSheet : ViewOnSheetBase
   {
      internal XYZ Position;
      internal int DisplayOrder;
      internal RDSObjectViewSettings Settings;
   }

   // Make sure to add any additional values here.
   public enum RDSViewType
   {
      Undefined,
      Plan,
      RCP,
      Elevation,
      /// <summary>
      /// Members from here on carry explicit, out-of-order values. A new unnumbered member placed
      /// after Elevation would get 4 and collide with ThreeD.
      /// </summary>
      Legend = 11,
      Schedule = 5,
      ThreeD = 4,
      Sheet = 6,
      Section = 117,

      // We'll use a little offset for the keyplan and layout types to make 
      // sure not to mesh with actual revit element ids.
      Layout = 1001,
      KeyPlan = 1002
   }
}
