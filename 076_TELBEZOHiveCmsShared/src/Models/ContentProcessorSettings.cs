/*
 * Holds content processing options: Revit parameter names to include, an on/off flag per file or
 * media property to include, and a settings string for Revit family previews; Clone copies an
 * instance.
 */
using System;
using System.Collections.Generic;
using TELBEZO.Hive.Cms.Shared.Enums;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public class ContentProcessorSettings : ICloneable
    {
        /// <summary>
        /// The constructor sets this to an empty list, so it is non-null unless a caller assigns
        /// null.
        /// </summary>
        public IList<string> RevitParametersToInclude { get; set; }
        /// <summary>
        /// Every Include flag is false unless set, since none is given a default.
        /// </summary>
        public bool IncludeParentFolderName { get; set; }
        public bool IncludeFileType { get; set; }
        public bool IncludeFileOwner { get; set; }
        public bool IncludeComputerName { get; set; }
        public bool IncludeTitle { get; set; }
        public bool IncludeSubtitle { get; set; }
        public bool IncludeComments { get; set; }
        public bool IncludeSubject { get; set; }
        public bool IncludeCategory { get; set; }
        public bool IncludeSourceApplicationName { get; set; }
        public bool IncludeDescription { get; set; }
        public bool IncludeKeywords { get; set; }
        public bool IncludeIsShared { get; set; }
        public bool IncludeOrganization { get; set; }
        public bool IncludeContributor { get; set; }
        public bool IncludeAuthor { get; set; }
        public bool IncludeManager { get; set; }
        public bool IncludeDirector { get; set; }
        public bool IncludeDistributor { get; set; }
        public bool IncludePublisher { get; set; }
        public bool IncludeWriters { get; set; }
        public bool IncludeProducer { get; set; }
        public bool IncludeArtist { get; set; }
        public bool IncludeAlbumArtist { get; set; }
        public bool IncludeAlbumTitle { get; set; }
        public bool IncludeComposer { get; set; }
        public bool IncludeGenre { get; set; }
        public string RevitFamilyPreviewGeneratorSettings { get; set; }

        /// <summary>
        /// MemberwiseClone makes a shallow copy: the bool flags and the string are copied, but the
        /// clone shares the same RevitParametersToInclude list, so adding to one copy's list
        /// changes the other's.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        public ContentProcessorSettings() 
        {
            RevitParametersToInclude = new List<string>();
        }
    }
}
