namespace TELBEZO.Revit.TypeCatalogDAL
{
    /// <summary>How a type catalog is read (no file in the tree holds this class; written from its uses).</summary>
    public class TypeCatalogReadingOptions
    {
        /// <summary>Check the catalog's parameters against the family file (which is opened when not open yet).</summary>
        public bool ValidateAgainstFamilyFile { get; set; }

        /// <summary>Rename a repeated type name ("Name-1", or "Name (n+1)" after Revit's own numbering).</summary>
        public bool AutoIncrementDuplicateTypeNames { get; set; }

        /// <summary>Leave out a repeated type name that is not renamed.</summary>
        public bool SkipDuplicateTypeNamesThatAreNotAutoincremented { get; set; }

        /// <summary>Read the units as this Revit version writes them instead of the family file's version.</summary>
        public int? OverrideLoadingForRevitVersion { get; set; }

        /// <summary>Read again with the units of the other side of Revit 2021 when a unit belongs there.</summary>
        public bool AttemptAutoUpgradeOrDowngrade { get; set; }

        public bool AllowThrowingIncompatibleRevitVersionExceptions { get; set; }

        public bool AllowThrowingIndeterminateRevitVersionExceptions { get; set; }
    }

    /// <summary>The error level a TypeCatalogError row is written with (the values of TypeCatalogData.ErrorLevel).</summary>
    public enum TypeCatalogErrorType
    {
        IsNonFatal = 1,
        IsFatalError = 2
    }

    /// <summary>A catalog whose units belong to the other side of the Revit 2021 unit change.</summary>
    public class IncompatibleRevitVersionException : System.Exception
    {
        public IncompatibleRevitVersionException(string message, int loadedForRevitVersion) : base(message)
        {
            LoadedForRevitVersion = loadedForRevitVersion;
        }

        public int LoadedForRevitVersion { get; }
    }

    /// <summary>The Revit version of a family file could not be read.</summary>
    public class IndeterminateRevitVersionException : System.Exception
    {
        public IndeterminateRevitVersionException(string message) : base(message) { }
    }
}
