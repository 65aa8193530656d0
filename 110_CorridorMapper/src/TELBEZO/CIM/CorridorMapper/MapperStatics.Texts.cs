namespace TELBEZO.CIM.CorridorMapper
{
    /// <summary>
    /// The mapper's messages, captions and names that the commands and forms read and no piece of
    /// MapperStatics holds (written from their names and uses).
    /// </summary>
    public partial class MapperStatics
    {
        public static string caption = "Corridor Mapper";
        public static string TitleStr = "mailto:support@telbezo.example";
        public static string PackageName = "mailto:bugs@telbezo.example";
        public static string SUPPORT_EMAIL = "mailto:support@telbezo.example";
        public static string BUG_REPORT_EMAIL = "mailto:bugs@telbezo.example";

        public static string selectCorridorMessage = "\nSelect a corridor: ";
        public static string selectACorridor = "\nThe object is not a corridor.";
        public static string txtInfoSelectObjectToSwap = "a subassembly";
        public static string txtInfoSelectObjectsToSwap = "subassemblies";
        public static string messageCreateSchemaPackage = "The corridor has no target mapping. Set one up now?";

        /// <summary>Text of the id of an object with no style.</summary>
        public static string UnknownStyle = "(0)";
        /// <summary>Name part of a style's getters of one display component (and of the getters of all).</summary>
        public static string GetComponentDisplayStyle = "GetDisplayStyle";
        public static string GetComponentDisplayStyles = "GetDisplayStyles";
        /// <summary>Name part of the display component values that stand for all components.</summary>
        public static string All = "All";
        public static string layerZeroName = "0";

        public static string errorLicense = "Corridor Mapper is not licensed.";
        public static string errorSetup = "The corridor mapping setup failed.";
        public static string errorCommand = "The corridor mapping failed.";
        public static string errorLFSCommand = "Building surfaces from the corridor layers failed.";
        public static string errorRenameCommand = "Renaming feature lines failed.";
        public static string errorAssignObjectCannotContinue = "The target object cannot be assigned.";
        public static string errorTargetAssignment = "{0}Targets could not be assigned: {1}";
        public static string warningUnableToSetTargetTo = "{0}Feature line {1} cannot be a target of type {2}; it was left out.";
        public static string error_CannotRetrieveMappingData = "\nThe mapping data of the corridor cannot be read.";
        public static string error_LayerExists = "A layer of that name exists already.";
        public static string error_cannotRenameLayer = "\nCannot rename layer ";
        public static string error_cannotRenameLayerZero = "Layer 0 cannot be renamed.";
        public static string error_invalidLayerName = "The layer name holds a character layer names cannot have.";
        public static string ExceptionError = "An error occurred.";
        public static string FAILED_AUTHENTICATION_CHECK = "Corridor Mapper could not verify its licence.";
        public static string ERROR_CANNOT_CREATE_OPTIONS = "The options cannot be shown.";
        public static string ERROR_CANNOT_SHOW_OPTIONS = "The options cannot be shown.";
        public static string ERROR_CANNOT_SAVE_SETTINGS = "The window settings cannot be saved.";
        public static string ERROR_CANNOT_EXIT = "The window cannot be closed.";
        public static string ERROR_CANNOT_SHOW_HELP = "The user guide cannot be shown.";
        public static string ERROR_CANNOT_SHOW_VIDEOS = "The videos cannot be shown.";
        public static string ERROR_CANNOT_UPDATE = "The update check failed.";
        public static string ERROR_CANNOT_UPDATE_REQUEST_FEATURE = "The feature request cannot be opened.";
        public static string ERROR_CANNOT_UPDATE_BUG_REPORT = "The bug report cannot be opened.";
    }
}
