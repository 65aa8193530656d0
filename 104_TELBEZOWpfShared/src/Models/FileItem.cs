using System;
using System.IO;

namespace TELBEZO.Wpf.Shared.Models
{
    /// <summary>
    /// Encapsulation class for holding the FileInfo object along with an associated check state bit.  This allows for the display of the file with a checkbox next to it.
    /// </summary>
    public class FileItem : ISelectableItem, ICloneable
    {
        #region Properties

        /// <summary>
        /// Check state for the file.
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// File Name.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// File Path.
        /// </summary>
        public string Path { get; }
        #endregion Properties

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FileItem"/> class.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="filePath"/> is <c>null</c> or white space.</exception>
        public FileItem(string filePath)
        {
            // Whitespace-only paths are rejected as well as null, and both cases throw
            // ArgumentNullException rather than ArgumentException.
            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new ArgumentNullException(nameof(filePath));
            }

            Path = filePath;
            // Name is display text built from the file name plus the full path. For example,
            // C:\a\p.txt gives "p.txt (Parameters file found at: C:\a\p.txt)".
            Name = $"{System.IO.Path.GetFileName(filePath)} (Parameters file found at: {filePath})";
        }
        #endregion Constructor

        #region Methods

        #region Overrides

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>System.Object.</returns>
        public object Clone()
        {
            // The clone is built from Path alone, so IsSelected resets to false in the copy.
            return new FileItem(Path);
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object" /> to compare with this instance.</param>
        /// <returns><see langword="true" /> if the specified <see cref="T:System.Object" /> is equal to this instance; otherwise, <see langword="false" />.</returns>
        public override bool Equals(object obj)
        {
            var other = obj as FileItem;

            // Equality uses only Path with ordinal, case-sensitive string comparison, so the same
            // file written in a different case counts as a different item. IsSelected is ignored.
            return other?.Path.Equals(Path) ?? false;
        }

        /// <summary>
        /// Serves as the default hash function.
        /// </summary>
        /// <returns>A hash code for the current object.</returns>
        public override int GetHashCode()
        {
            // The hash is based on Path alone, matching Equals, so items can serve as keys in a
            // hash set or dictionary.
            return Path.GetHashCode();
        }

        /// <summary>
        /// Returns a String that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            return Path;
        }
        #endregion Overrides
        #endregion Methods
    }
}
