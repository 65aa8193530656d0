/*
 * Settable record for a named tile with an image URI, a HomeTileType, a display order and several
 * flags, built on Entity. Clone gives a shallow member-wise copy.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class HomeTile : Entity, ICloneable
    {
        #region Public Properties

        public bool HasSubTiles { get; set; }

        public string ImageUri { get; set; }

        public bool IsBuiltIn { get; set; }

        public bool IsVisible { get; set; }

        public string Name { get; set; }

        public int Order { get; set; }

        public HomeTileType Type { get; set; }

        #endregion Public Properties

        #region Public Constructors

        public HomeTile() { }

        /// <summary>
        /// Members inherited from Entity are not set here and keep what Entity's parameterless
        /// constructor gives them.
        /// </summary>
        public HomeTile(string name, HomeTileType type, string imageUri, bool hasSubTiles, bool isBuiltIn, bool isVisible, int order)
        {
            Name = name;
            ImageUri = imageUri;
            HasSubTiles = hasSubTiles;
            IsBuiltIn = isBuiltIn;
            IsVisible = isVisible;
            Order = order;
            Type = type;
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// MemberwiseClone copies every field, inherited Entity fields included, into a new object.
        /// Reassigning a property on the copy leaves the original unchanged.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        #endregion Public Methods
    }
}
