/*
 * Settings and object handles for one named group of plan sheets, serialized to JSON by Newtonsoft
 * with every public property included except Database. DisplayName fills the name template from
 * the group name and the padded starting number. Clone gives a copy with independent lists that
 * keeps the same Id.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using TELBEZO.CIM.SheetGenerator.Classes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TELBEZO.CIM.SheetGenerator
{
    [JsonObject(MemberSerialization.OptOut), Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class PlanGroup
    {
        #region Accessors
        public string NameTemplate { get; set; } = "<Next_Counter>";
        public string NumberStyle { get; set; } = "1, 2, 3...";
        public string StartingNumber { get; set; } = "100";
        public string IncrementValue { get; set; } = "1";
        /// <summary>
        /// A new Guid is made for each instance. Clone, or JSON that holds an Id, overwrites it, so
        /// copies of the same group share one Id.
        /// </summary>
        public string Id { get; set; } = Guid.NewGuid().ToString();
        /// <summary>
        /// Handles rather than ObjectIds are kept, since a handle can be stored and resolved again
        /// in the database.
        /// </summary>
        public List<Handle> BlockReferences { get; set; } = new List<Handle>();
        public List<Handle> ViewShapes { get; set; } = new List<Handle>();
        public List<Handle> Matchlines { get; set; } = new List<Handle>();
        public SiteSettings SiteSettings { get; set; } = new SiteSettings();
        [JsonIgnore]
        public Database Database { get; set; }
        public string PlanGroupName { get; set; }
        public string DisplayName
        {
            get
            {
                // Only the <Plan_Group> and <Next_Counter> tokens are replaced. IncrementValue
                // plays no part here, so the name shows StartingNumber.
                string displayName = NameTemplate;
                displayName = displayName.Replace("<Plan_Group>", PlanGroupName);


                string zeroPadded = StartingNumber;
                // The style's first token sets padding: the number is padded with zeros to one
                // digit more than the token's zeros, e.g. "001, 002..." turns "7" into "007" and
                // leaves "100". A style without a comma makes Substring throw.
                string numberStyle = NumberStyle.Substring(0, NumberStyle.IndexOf(','));
                // Example: with '1, 2, 3...' the token has no zeros, so the loop stops at once and
                // '100' is kept.
                for (int i = 0; zeroPadded.Length <= numberStyle.ToCharArray().Count(c => c == '0'); i++)
                {
                    zeroPadded = zeroPadded.Insert(0, "0");
                }
                displayName = displayName.Replace("<Next_Counter>", zeroPadded);

                return displayName;
            }
        }
        #endregion
        #region Constructors
        public PlanGroup(string groupName, Database database = null)
        {
            PlanGroupName = groupName;

            if (database != null)
            {
                Database = database;
            }

        }
        #endregion
        #region Public Functions
        /// <summary>
        /// Empties the three handle lists but keeps the naming and site settings.
        /// </summary>
        internal void ClearPlanGroupObjects()
        {
            BlockReferences.Clear();
            ViewShapes.Clear();
            Matchlines.Clear();
        }
        /// <summary>
        /// The handle lists are copied into new lists, so adding or removing entries on the clone
        /// leaves this group's lists unchanged. SiteSettings is cloned too, while Database is
        /// shared.
        /// </summary>
        internal PlanGroup Clone()
        {
            PlanGroup newData = new PlanGroup(PlanGroupName)
            {
                Database = Database,
                NameTemplate = NameTemplate,
                NumberStyle = NumberStyle,
                StartingNumber = StartingNumber,
                IncrementValue = IncrementValue,
                Id = Id,
                SiteSettings = SiteSettings.Clone()
            };

            List<Handle> blockReferences = new List<Handle>();
            foreach (Handle handle in BlockReferences)
            {
                blockReferences.Add(handle);
            }

            List<Handle> viewShapes = new List<Handle>();
            foreach (Handle handle in ViewShapes)
            {
                viewShapes.Add(handle);
            }

            List<Handle> matchlines = new List<Handle>();
            foreach (Handle handle in Matchlines)
            {
                matchlines.Add(handle);
            }

            newData.BlockReferences = blockReferences;
            newData.ViewShapes = viewShapes;
            newData.Matchlines = matchlines;

            return newData;
        }
        #endregion
    }
}
