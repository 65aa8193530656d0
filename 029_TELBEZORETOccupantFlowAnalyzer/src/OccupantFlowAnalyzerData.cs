/*
 * Holds the occupant load calculation settings, which are saved to and loaded from XML files,
 * along with the link and cost types used to compare routes between level points. OLCSettings sets
 * its defaults in its constructors and checks that the settings agree with each other before use.
 * PointLink joins two LevelPoints and stores their straight-line distance and a penalty.
 * PointPenaltyValue adds up distance and penalty over a chain of links through SumWithLink and
 * folds them into one cost that can be compared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using System.IO;
using System.Xml.Serialization;
using SpreadsheetGear;
using XYZ = Autodesk.Revit.DB.XYZ;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    [Serializable]
    public partial class OLCSettings
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor. By default the settings read from a
        /// spreadsheet keyed on "Areas", use weighted redistribution for rooms, spaces and areas,
        /// and leave GroupingInfo empty and RoundUpAtElementLevel false.
        /// </summary>
        public OLCSettings()
        {
            this.m_factorParameter = ExtensibleStorageSettings.PropertyNames.OCCUPANT_LOAD;
            this.m_spreadsheetFilePath = string.Empty;
            this.m_spreadsheetKeyParameter = "Areas";
            this.m_fromSpreadsheet = true;
            this.m_groupingInfo = new List<SpatialElementGroupInfo>();
            this.m_redistributionMethod = RedistributionMethod.Weighted;
            this.m_loadResultParameter = ExtensibleStorageSettings.PropertyNames.PROCESSED_OCCUPANT_LOAD;
            this.m_redistributeRooms = true;
            this.m_redistributeSpaces = true;
            this.m_redistributeAreas = true;
        }

        /// <summary>
        /// The field defaults repeat those of the parameterless constructor, so the two must be
        /// kept in step. When the flag is set, three groups replace the empty list: Rooms grouped
        /// by OFA.LEVEL_PARAM, and Spaces and Areas grouped by parameters with their own names.
        /// Only Areas rounds up.
        /// </summary>
        public OLCSettings(bool initializeGroupInfo)
        {
            this.m_factorParameter = ExtensibleStorageSettings.PropertyNames.OCCUPANT_LOAD;
            this.m_spreadsheetFilePath = string.Empty;
            this.m_spreadsheetKeyParameter = "Areas";
            this.m_fromSpreadsheet = true;
            this.m_groupingInfo = new List<SpatialElementGroupInfo>();
            this.m_redistributionMethod = RedistributionMethod.Weighted;
            this.m_loadResultParameter = ExtensibleStorageSettings.PropertyNames.PROCESSED_OCCUPANT_LOAD;
            this.m_redistributeRooms = true;
            this.m_redistributeSpaces = true;
            this.m_redistributeAreas = true;

            if (initializeGroupInfo)
            {
                GroupingInfo = new List<SpatialElementGroupInfo>
                {
                    new SpatialElementGroupInfo { Name = "Rooms", Parameter = OFA.LEVEL_PARAM, RoundUp = false },
                    new SpatialElementGroupInfo { Name = "Spaces", Parameter = "Spaces", RoundUp = false },
                    new SpatialElementGroupInfo { Name = "Areas", Parameter = "Areas", RoundUp = true }
                };
            }
        }

        public string FactorParameter
        {
            get { return this.m_factorParameter; }
            set { this.m_factorParameter = value; }
        }

        public string SpreadsheetFilePath
        {
            get { return this.m_spreadsheetFilePath; }
            set { this.m_spreadsheetFilePath = value; }
        }

        public string SpreadsheetKeyParameter
        {
            get { return this.m_spreadsheetKeyParameter; }
            set { this.m_spreadsheetKeyParameter = value; }
        }

        public bool FromSpreadsheet
        {
            get { return this.m_fromSpreadsheet; }
            set { this.m_fromSpreadsheet = value; }
        }

        public bool RoundUpAtElementLevel
        {
            get { return this.m_roundUpAtElementLevel; }
            set { this.m_roundUpAtElementLevel = value; }
        }

        public List<SpatialElementGroupInfo> GroupingInfo
        {
            get { return this.m_groupingInfo; }
            set { this.m_groupingInfo = value; }
        }

        public RedistributionMethod RedistributionMethod
        {
            get { return this.m_redistributionMethod; }
            set { this.m_redistributionMethod = value; }
        }

        public string LoadResultParameter
        {
            get { return this.m_loadResultParameter; }
            set { this.m_loadResultParameter = value; }
        }

        public bool RedistributeRooms
        {
            get { return this.m_redistributeRooms; }
            set { this.m_redistributeRooms = value; }
        }

        public bool RedistributeSpaces
        {
            get { return this.m_redistributeSpaces; }
            set { this.m_redistributeSpaces = value; }
        }

        public bool RedistributeAreas
        {
            get { return this.m_redistributeAreas; }
            set { this.m_redistributeAreas = value; }
        }

        /// <summary>
        /// The checks run in order and the first failure shows its one warning and returns false.
        /// The flag e is passed through unchanged to Common.ShowWarning. Spreadsheet checks apply
        /// only when FromSpreadsheet is set, and the factor check only when it is not. For example,
        /// if FromSpreadsheet is true and the file is missing, the result is false whatever the
        /// other fields hold.
        /// </summary>
        internal bool ValidateSettings(bool e)
        {
			if (FromSpreadsheet && !File.Exists(SpreadsheetFilePath))
            {
                Common.ShowWarning("Spreadsheet file specified does not exist. Please select a valid file before continuing.", e);
                return false;
            }
            if (FromSpreadsheet && string.IsNullOrWhiteSpace(SpreadsheetKeyParameter))
            {
                Common.ShowWarning("Spreadsheet Key Parameter was not specified. Please select a key parameter before continuing.", e);
                return false;
            }
            if (!FromSpreadsheet && string.IsNullOrWhiteSpace(FactorParameter))
            {
                Common.ShowWarning("Occupant Load Factor parameter was not specified. Please select a factor parameter before continuing.", e);
                return false;
            }
            if (string.IsNullOrWhiteSpace(LoadResultParameter))
            {
                Common.ShowWarning("Occupant Load Result parameter was not specified. Please select a result parameter before continuing.", e);
                return false;
            }
            if (!RedistributeAreas && !RedistributeRooms && !RedistributeSpaces)
            {
                Common.ShowWarning("Nothing configured for redistribution. At least one element type must be selected for redistribution.", e);
                return false;
            }
            // Group parameters are checked only when some redistribution method is chosen, and an
            // empty GroupingInfo passes.
            if (RedistributionMethod != RedistributionMethod.None)
            {
                foreach (var item in GroupingInfo)
                {
                    if (string.IsNullOrWhiteSpace(item.Parameter))
                    {
                        Common.ShowWarning("Redistribution parameter(s) not specified.", e);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Writes the public properties as XML to path e, and StreamWriter replaces any existing
        /// file at that path.
        /// </summary>
        internal void SerializeSettings(string e)
        {
            TextWriter tw = new StreamWriter(e);
            CreateSerializer().Serialize(tw, this);
            tw.Close();
        }

        /// <summary>
        /// This is the inverse of SerializeSettings. If the file does not hold XML for OLCSettings,
        /// XmlSerializer throws instead of returning defaults.
        /// </summary>
        internal static OLCSettings DeserializeSettings(string e)
        {
            // The reader is closed even if Deserialize throws; a missing file throws here.
            using (TextReader tr = new StreamReader(e))
            {
                return (OLCSettings) CreateSerializer().Deserialize(tr);
            }
        }

        /// <summary>
        /// Both directions build a serializer for the same type, so a saved file reads back into
        /// the same set of properties.
        /// </summary>
        private static XmlSerializer CreateSerializer()
        {
            return new XmlSerializer(typeof(OLCSettings));
        }

        private string m_factorParameter;
        private string m_spreadsheetFilePath;
        private string m_spreadsheetKeyParameter;
        private bool m_fromSpreadsheet;
        private bool m_redistributeAreas;
        private bool m_redistributeRooms;
        private bool m_redistributeSpaces;
        private List<SpatialElementGroupInfo> m_groupingInfo;
        private RedistributionMethod m_redistributionMethod;
        private string m_loadResultParameter;
        private bool m_roundUpAtElementLevel;
    }

    internal partial class PointLink
    {
        /// <summary>
        /// Distance is fixed when the link is built, so changing Point1 or Point2 afterwards does
        /// not update it.
        /// </summary>
        internal double Distance;
        internal LevelPoint Point1;
        internal LevelPoint Point2;
        internal int Vertical;

        /// <summary>
        /// A LevelLink is checked first and always costs 3, whatever its length. Any other link
        /// costs 1 when it is longer than 1.0, otherwise 0. For example, a plain link of 2.5 gives
        /// 1 and one of 0.8 gives 0.
        /// </summary>
        internal int Penalty
        {
            get
            {
                if (this is LevelLink)
                    return 3;
                if (Distance > 1.0)
                    return 1;
                return 0;
            }
        }

        /// <summary>
        /// When either endpoint is null the distance is 0, which avoids calling AsXYZ on null.
        /// </summary>
        internal PointLink(LevelPoint p1, LevelPoint p2)
        {
            Point1 = p1;
            Point2 = p2;
            Distance = (p1 != null && p2 != null)
                ? Point1.AsXYZ().DistanceTo(Point2.AsXYZ())
                : 0.0;
        }

        /// <summary>
        /// Calls p.Equals, so p must not be null.
        /// </summary>
        internal bool HasPoint(LevelPoint p)
        {
            return p.Equals(Point1) || p.Equals(Point2);
        }

        /// <summary>
        /// Returns the other endpoint, or null when p is not on this link. If both endpoints equal
        /// p, Point2 is returned.
        /// </summary>
        internal LevelPoint ConnectedPoint(LevelPoint p)
        {
            if (p.Equals(Point1))
                return Point2;
            if (p.Equals(Point2))
                return Point1;
            return null;
        }

        public override bool Equals(object other)
        {
            var otherLink = other as PointLink;
            // Two links are equal when they join the same two points. Swapping the endpoints
            // therefore still counts as the same link.
            return otherLink != null &&
                ((Equals(Point1, otherLink.Point1) && Equals(Point2, otherLink.Point2)) ||
                 (Equals(Point1, otherLink.Point2) && Equals(Point2, otherLink.Point1)));
        }

        /// <summary>
        /// Sum and absolute difference stay the same when the endpoints are swapped, which matches
        /// Equals ignoring order. For example, hashes 3 and 5 give 8 * 2 = 16 in either order.
        /// Endpoints with equal hashes give 0.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode1 = Point1.GetHashCode();
            var hashCode2 = Point2.GetHashCode();
            return (hashCode1 + hashCode2) * Math.Abs(hashCode1 - hashCode2);
        }

        /// <summary>
        /// Derived types may override this. The order is Point1 then Point2 unless reversed is set.
        /// </summary>
        internal virtual List<XYZ> GetPoints(bool reversed = false)
        {
            if (reversed)
                return new List<XYZ>() { Point2.AsXYZ(), Point1.AsXYZ() };
            return new List<XYZ>() {Point1.AsXYZ(), Point2.AsXYZ()};
        }
    }

    internal partial class PointPenaltyValue
    {
        private double mDistance;
        private int mPenalty;
        /// <summary>
        /// This weight, clamped to [0.001, 0.999], trades distance against penalty in
        /// LogicalCumulativeValue.
        /// </summary>
        private double mPenalizeDistanceLongerValue;

        internal double Distance
        {
            get { return mDistance; }
            private set { mDistance = value; }
        }

        internal int Penalty
        {
            get { return mPenalty; }
            private set { mPenalty = value; }
        }

        /// <summary>
        /// The cost is Distance * (1.01 - w) / 10 + Penalty * w. For example, with w = 0.5,
        /// distance 20 and penalty 1, it is 20 * 0.51 / 10 + 0.5 = 1.52. A larger w makes penalties
        /// count more and distance less. Either part left at its maximum marks an unreached point,
        /// and the cost is double.MaxValue.
        /// </summary>
        internal double LogicalCumulativeValue
        {
            get
            {
                if (!(Distance < double.MaxValue) || Penalty >= int.MaxValue)
                    return double.MaxValue;
                return (Distance * (1.01 - mPenalizeDistanceLongerValue))/10 + Penalty * mPenalizeDistanceLongerValue;
            }
        }

        /// <summary>
        /// Returns false for the unreached state made by the constructor's default arguments.
        /// </summary>
        internal bool IsReachable
        {
            get { return LogicalCumulativeValue < double.MaxValue; }
        }

        /// <summary>
        /// Called without distance and penalty, this creates the unreached state. The weight is
        /// clamped before it is stored.
        /// </summary>
        internal PointPenaltyValue(double penalizeDistanceLongerValue, double distance = double.MaxValue, int penalty = int.MaxValue)
        {
            mPenalizeDistanceLongerValue = Math.Max(Math.Min(penalizeDistanceLongerValue, .999), .001);
            Distance = distance;
            Penalty = penalty;
        }

        /// <summary>
        /// Builds a new value with the same weight and leaves this one unchanged, so a path's
        /// earlier cost stays valid for other branches.
        /// </summary>
        internal PointPenaltyValue SumWithLink(PointLink link)
        {
            return new PointPenaltyValue(mPenalizeDistanceLongerValue, Distance + link.Distance, Penalty + link.Penalty);
        }
        /// <summary>
        /// Unlike SumWithLink, this changes the instance in place. It marks a start point with cost
        /// 0, which makes it reachable.
        /// </summary>
        internal void Reset()
        {
            Distance = 0.0;
            Penalty = 0;
        }
    }
}
