/*
 * Holds one named group of sheet plans: its naming settings, site settings and lists of
 * drawing-object handles for block references, view shapes and matchlines. The group is written to
 * and read from JSON, while the live AutoCAD Database stays only in memory. DisplayName builds a
 * label on each read by filling the name template from the group name, number style and starting
 * number. Clone produces a copy with its own handle lists, and ClearPlanGroupObjects empties those
 * lists in place.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// OptOut serializes every public property unless it is marked to be ignored, which is why
    /// Database carries JsonIgnore below.
    /// </summary>
    [Newtonsoft.Json.JsonObject(Newtonsoft.Json.MemberSerialization.OptOut)]
    public class PlanGroup
    {
        /// <summary>
        /// With these defaults a new group's DisplayName is "001". Each call gets a fresh Guid as
        /// its Id, which Clone then overwrites.
        /// </summary>
        public PlanGroup(string groupName, Database database = null)
        {
            //Defaults
            NameTemplate = "{Number Style}";
            NumberStyle = "00";
            StartingNumber = "1";
            IncrementValue = "1";
            Id = System.Guid.NewGuid().ToString();
            BlockReferences = new List<Handle>();
            ViewShapes = new List<Handle>();
            Matchlines = new List<Handle>();
            SiteSettings = new Classes.SiteSettings();

            PlanGroupName = groupName;
            // A null database leaves the field at its default null, so Clone can build without one
            // and set it afterwards.
            if (database != null)
            {
                Database = database;
            }
        }

        Database database;
        [Newtonsoft.Json.JsonIgnore]
        public Database Database
        {
            get
            {
                return database;
            }
            set
            {
                database = value;
            }
        }

        string planGroupName;
        public string PlanGroupName 
        {
            get
            {
                return planGroupName;
            }
            set
            {
                planGroupName = value;
            }
        }

        string nameTemplate;
        public string NameTemplate
        {
            get
            {
                return nameTemplate;
            }
            set
            {
                nameTemplate = value;
            }
        }

        /// <summary>
        /// Computed on every read, never stored. For example, the template "Sheet {Block
        /// Name}-{Number Style}" with name "A", style "00" and start "3" gives "Sheet A-003". A
        /// null NameTemplate or NumberStyle throws here.
        /// </summary>
        public string DisplayName
        {
            get
            {
                string result = NameTemplate;
                result = result.Replace("{Block Name}", PlanGroupName);
                var num = StartingNumber;
                // Only the text before the first comma counts for padding, so "000,x" pads like
                // "000".
                var commaIndex = NumberStyle.IndexOf(',');
                var style = commaIndex >= 0 ? NumberStyle.Substring(0, commaIndex) : NumberStyle;
                // The number is padded with zeros to one digit more than the style's zeros. For
                // example, "00" with "1" gives "001" and with "12" gives "012". Any other characters
                // in the style are ignored.
                for (int f = 0; num.Length <= style.ToCharArray().Count(ch => ch == '0'); f++)
                {
                    num = num.Insert(0, "0");  
                }
                // A template without a placeholder passes through unchanged by the matching
                // Replace.
                result = result.Replace("{Number Style}", num);
                return result;
            }
        }

        string numberStyle;
        public string NumberStyle
        {
            get
            {
                return numberStyle;
            }
            set
            {
                numberStyle = value;
            }
        }

        string startingNumber;
        public string StartingNumber
        {
            get
            {
                return startingNumber;
            }
            set 
            {
                startingNumber = value;
            }
        }

        string incrementValue;
        public string IncrementValue
        {
            get
            {
                return incrementValue;
            }
            set
            {
                incrementValue = value;
            }
        }

        string id;
        public string Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Handles, unlike ObjectIds, stay the same between drawing sessions, so these lists can be
        /// saved and resolved against a Database later.
        /// </summary>
        List<Handle> blockReferences;
        public List<Handle> BlockReferences
        {
            get 
            {
                return blockReferences;
            }
            set
            {
                blockReferences = value;
            }
        }

        List<Handle> viewShapes;
        public List<Handle> ViewShapes
        {
            get
            {
                return viewShapes;
            }
            set
            {
                viewShapes = value;
            }
        }

        List<Handle> matchLines;
        public List<Handle> Matchlines
        {
            get
            {
                return matchLines;
            }
            set
            {
                matchLines = value;
            }
        }

        Classes.SiteSettings siteSettings;
        public Classes.SiteSettings SiteSettings
        {
            get
            {
                return siteSettings;
            }
            set
            {
                siteSettings = value;
            }
        }

        /// <summary>
        /// The lists are emptied in place, so any other code holding the same list objects sees
        /// them empty. Settings and Id are kept, and a list set to null makes this throw.
        /// </summary>
        internal void ClearPlanGroupObjects()
        {
            BlockReferences.Clear();
            ViewShapes.Clear();
            Matchlines.Clear();
        }

        internal PlanGroup Clone()
        {
            // The constructor's new Guid is replaced below, so a clone keeps the original's Id.
            PlanGroup pg = new PlanGroup(this.PlanGroupName);
            pg.Database = Database;
            pg.NameTemplate = NameTemplate;
            pg.NumberStyle = NumberStyle;
            pg.StartingNumber = StartingNumber;
            pg.IncrementValue = IncrementValue;
            pg.Id = Id;
            // The copy's site settings come from SiteSettings.Clone rather than sharing the same
            // object reference.
            pg.SiteSettings = SiteSettings.Clone();

            // Copying into new lists means later adds or clears on the clone do not change the
            // original's lists.
            var blks = new List<Handle>();
            foreach (var h in BlockReferences)
            {
                blks.Add(h);
            }
            var vports = new List<Handle>();
            foreach (var h in ViewShapes)
            {
                vports.Add(h);
            }
            var matchLines = new List<Handle>();
            foreach (var h in Matchlines)
            {
                matchLines.Add(h);
            }

            pg.BlockReferences = blks;
            pg.ViewShapes = vports;
            pg.Matchlines = matchLines;

            return pg;
        }
    }
}
