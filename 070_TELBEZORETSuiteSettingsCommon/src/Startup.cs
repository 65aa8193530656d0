/*
 * Constructing Startup validates the authorization key, so a bad key throws before any editor can
 * be opened. StartSettingsEditor then works out the common files folder from the suite folder and
 * opens the settings editor with the caller's version, language and assembly details.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using TELBEZO.Products.Data;
using TELBEZO.Licensing.Client;
using TELBEZO.Authentication.Shared;

namespace TELBEZO.RET.SuiteSettingsCommon
{
    public class Startup
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Startup(string authorizationKey)
        {
            //Constructor
            Common.ValidateAuthorizationKey(authorizationKey);
        }

        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StartSettingsEditor(string suiteFolder, Guid toolID, string revitVersionNumber, string revitVersionBuild, string revitLanguage, IWin32Window ownerForm, Assembly callingAssembly)
        {
            string revitProductCommonFilesFolder = TELBEZORevitProductFolderUtils.GetProductCommonFilesFolder(suiteFolder);
            MainForm editorForm = new MainForm(suiteFolder, revitProductCommonFilesFolder, toolID, revitVersionNumber, revitVersionBuild, revitLanguage, callingAssembly);
            // ShowDialog is modal and blocks until the editor closes. The owner keeps the editor
            // above the calling window.
            editorForm.ShowDialog(ownerForm);
        }
    }
}
