// Stand-in for Revit's Autodesk.Revit.UI.UIApplication (members the BIM Automation API calls): opening a cloud model
// from Revit's local cache of cloud models and making it active.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public partial class UIApplication
    {
        public UIDocument OpenAndActivateDocument(ModelPath modelPath, OpenOptions openOptions, bool detachAndPrompt, IOpenFromCloudCallback openFromCloudCallback)
        {
            UIDocument opened = OpenAndActivateDocument(modelPath, openOptions, detachAndPrompt);
            if (modelPath.GetModelGUID() != System.Guid.Empty) opened.Document.CloudModelPath = modelPath;
            return opened;
        }
    }
}
