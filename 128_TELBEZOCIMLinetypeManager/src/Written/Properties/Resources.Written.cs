namespace TELBEZO.CIM.LinetypeManager.Properties
{
    /// <summary>
    /// The resources the add-in reads by name and the designer file lacks (written from their callers). The two
    /// files are the designer's first and second resources: the shape dump helper and the bundled shape file, whose
    /// contents are not in the tree (blank placeholders in Resources.resx).
    /// </summary>
    internal partial class Resources
    {
        internal static byte[] Pl_Dumpshx => GetFirstResource();
        internal static byte[] streetdrawings => GetSecondResource();

        internal static string UserMsg_FoundInvalidLinetypesInFile => Text(nameof(UserMsg_FoundInvalidLinetypesInFile));
        internal static string UserMsg_BadLinetypesFound => Text(nameof(UserMsg_BadLinetypesFound));
        internal static string UserMsg_LoadingShapes => Text(nameof(UserMsg_LoadingShapes));
        internal static string UserMsg_RunningGetRestFile => Text(nameof(UserMsg_RunningGetRestFile));
        internal static string UserMsg_CreatingShapeTable => Text(nameof(UserMsg_CreatingShapeTable));
        internal static string UserMsg_FileHasBeenModified => Text(nameof(UserMsg_FileHasBeenModified));
        internal static string UserMsg_PromptToSaveFile => Text(nameof(UserMsg_PromptToSaveFile));
        internal static string MsgBox_FailedToFindSHPFiles => Text(nameof(MsgBox_FailedToFindSHPFiles));
        internal static string MsgBox_FailedToFindSHPFiles_WhatToDo => Text(nameof(MsgBox_FailedToFindSHPFiles_WhatToDo));
        internal static string MsgBox_FailedToFindSHPFiles_Title => Text(nameof(MsgBox_FailedToFindSHPFiles_Title));

        private static string Text(string name) => ResourceManager.GetString(name, Culture);
    }
}
