/*
 * A placeholder label provider that takes part in the provider contract but produces nothing: it
 * reports no anchor points or data contents, creates no objects, writes nothing and returns empty
 * sequences. One shared instance is exposed through a static property.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.SELTEVIA.LabelGenie.Classes.Providers.Base;
using TELBEZO.SELTEVIA.LabelGenie.Classes.Providers.Core;
using TELBEZO.SELTEVIA.LabelGenie.Classes.Settings;
using TELBEZO.SELTEVIA.LabelGenie.Enums;
using TELBEZO.SELTEVIA.LabelGenie.Helpers.Graphic;

namespace TELBEZO.SELTEVIA.LabelGenie.Classes.Providers.Labels
{
    [IgnoreProvider]
    internal sealed class DefaultLabelProvider : LabelProvider
    {
        #region Static Singleton

        /// <summary>
        /// Created eagerly during static initialization, so every caller of Instance gets this same
        /// object.
        /// </summary>
        private static readonly DefaultLabelProvider _instance = new DefaultLabelProvider();

        public static DefaultLabelProvider Instance
        {
            get
            {
                return _instance;
            }
        }
        #endregion

        #region Provider Members

        public override String Name
        {
            get
            {
                return "Default Label";
            }
        }

        /// <summary>
        /// Returns true even though SupportedFormatting yields nothing, so user formatting is
        /// allowed but no predefined definitions are offered.
        /// </summary>
        public override bool SupportsUserFormatting
        {
            get
            {
                return true;
            }
        }

        public override IEnumerable<FormattingDefinition> SupportedFormatting( LabelSettings settings )
        {
            yield break;
        }

        public override AnchorPoint AnchorPoints
        {
            get
            {
                return AnchorPoint.None;
            }
        }

        public override DataContentsType DataContentsFlags
        {
            get
            {
                return DataContentsType.None;
            }
        }

        /// <summary>
        /// Returns a fresh empty list on each call, meaning no object ids were created, and a
        /// caller adding to it does not affect later calls.
        /// </summary>
        protected override List<ObjectId> ProcessAndSaveJig( Database dataDb, Transaction dataTransaction, ProcessingInfo processingInfo, LocationsInfo locationsInfo )
        {
            return new List<ObjectId>();
        }

        /// <summary>
        /// Ignores the selection and database entirely; nothing is saved.
        /// </summary>
        public override void SaveFormatValuesToDb( Database db, Transaction tr, IEnumerable<ObjectId> selection )
        {
        }

        /// <summary>
        /// Yields zero values whatever the database or settings.
        /// </summary>
        internal override IEnumerable<string> RetrieveFormatValuesFromDb( Database db, LabelSettings settings )
        {
            yield break;
        }

        /// <summary>
        /// Enumeration finishes at once with no matches.
        /// </summary>
        internal override IEnumerable<string> RetrieveExternalFormatFieldValueMatches()
        {
            yield break;
        }

        #endregion Provider Members
    }
}
