/*
 * Holds the criteria of one wildcard view or sheet search as plain properties and decides when two
 * sets of criteria count as the same search. Equality ignores fields that cannot affect the
 * result: view type and discipline when sheets are searched, and the revision settings when
 * revision filtering is off. Copies are made by an XML round trip. Clone, Serialize and
 * Deserialize therefore rely on XmlSerializer reading and writing the public read/write properties
 * and on the public parameterless constructor.
 */
using System;
using System.IO;
using System.Xml.Serialization;

using Autodesk.Revit.DB;

using TELBEZO.RET.PlotterAndExporterData;
using TELBEZO.Revit.UserControls;

using TELBEZO.Revit.DashboardData;

using static fSxStKlmqHyEdGRUYu.m4bpguG5abU260W8Ln;
namespace TELBEZO.RET.PlotterAndExporter
{
    #region Wildcard Search
    public partial class WildcardSearch
    {
        private string theSearchText;
        public string SearchText
        {
            get { return theSearchText; }
            set { theSearchText = value; }
        }

        private bool theCaseSensitiveSearch;
        public bool CaseSensitiveSearch
        {
            get { return theCaseSensitiveSearch; }
            set { theCaseSensitiveSearch = value; }
        }

        private bool theSearchForSheets;
        public bool SearchForSheets
        {
            get { return theSearchForSheets; }
            set { theSearchForSheets = value; }
        }

        /// <summary>
        /// Nullable so it can be left unset; in Equals two nulls match, and null never matches a
        /// value.
        /// </summary>
        private int? theViewType;
        public int? ViewType
        {
            get { return theViewType; }
            set { theViewType = value; }
        }

        private int? theViewDiscipline;
        public int? ViewDiscipline
        {
            get { return theViewDiscipline; }
            set { theViewDiscipline = value; }
        }

        private string theDescription;
        public string Description
        {
            get { return theDescription; }
            set { theDescription = value; }
        }

        private bool theWildcardFilterByRevisionSequences;
        public bool WildcardFilterByRevisionSequences
        {
            get { return theWildcardFilterByRevisionSequences; }
            set { theWildcardFilterByRevisionSequences = value; }
        }

        private string theWildcardRevisionCustomSequences;
        public string WildcardRevisionCustomSequences
        {
            get { return theWildcardRevisionCustomSequences; }
            set { theWildcardRevisionCustomSequences = value; }
        }

        private bool theWildcardRevisionHighestIssued;
        public bool WildcardRevisionHighestIssued
        {
            get { return theWildcardRevisionHighestIssued; }
            set { theWildcardRevisionHighestIssued = value; }
        }

        private bool theWildcardRevisionHighestDefined;
        public bool WildcardRevisionHighestDefined
        {
            get { return theWildcardRevisionHighestDefined; }
            set { theWildcardRevisionHighestDefined = value; }
        }

        private string theWildcardParameterFilterSettings;
        /// <summary>
        /// XmlSerializer uses this lower-case property name as the element name, so renaming it
        /// changes the stored XML.
        /// </summary>
        public string wildcardParameterFilterSettings
        {
            get { return theWildcardParameterFilterSettings; }
            set { theWildcardParameterFilterSettings = value; }
        }

        /// <summary>
        /// Checks flags first and returns false at the first difference, so later fields are
        /// compared only once earlier ones agree; a null compareTo is never equal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Equals(WildcardSearch compareTo)
        {
            if (compareTo == null)
            {
                return false;
            }
            //Comparing:
            if (CaseSensitiveSearch != compareTo.CaseSensitiveSearch)
            {
                return false;
            }
            if (SearchForSheets != compareTo.SearchForSheets)
            {
                return false;
            }
            else
            {
                //=============================
                //NOTICE: If searching for SHEETS then view type and view discipline are NOT importand.
                //=============================
                //
                //if search for sheets are different then don't even check view types or disciplines 
                if (!SearchForSheets)
                {
                    // Lifted int? comparison: null equals null, while null against any value, such
                    // as null versus 3, is unequal.
                    if (ViewType != compareTo.ViewType)
                    {
                        return false;
                    }
                    if (ViewDiscipline != compareTo.ViewDiscipline)
                    {
                        return false;
                    }
                }
            }
            // Null and non-null text differ, and an empty string is still distinct from null here,
            // unlike the parameter settings below.
            if ((SearchText != null) && (compareTo.SearchText == null))
            {
                return false;
            }
            if ((SearchText == null) && (compareTo.SearchText != null))
            {
                return false;
            }
            // Only this instance's case flag is read; both flags were already found equal above.
            // For example, "Door*" and "door*" match only when both searches are case-insensitive.
            if ((SearchText != null) && (compareTo.SearchText != null))
            {
                //Now compare the string contents.
                if (CaseSensitiveSearch)
                {
                    if (!SearchText.Equals(compareTo.SearchText, StringComparison.Ordinal))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!SearchText.Equals(compareTo.SearchText, StringComparison.OrdinalIgnoreCase))
                    {
                        return false;
                    }
                }
            }
            if (WildcardFilterByRevisionSequences != compareTo.WildcardFilterByRevisionSequences)
            {
                return false;
            }
            if (WildcardFilterByRevisionSequences) //So only check if filter is on
            {
                if ((WildcardRevisionCustomSequences != null) && (compareTo.WildcardRevisionCustomSequences == null))
                {
                    return false;
                }
                if ((WildcardRevisionCustomSequences == null) && (compareTo.WildcardRevisionCustomSequences != null))
                {
                    return false;
                }
                if ((WildcardRevisionCustomSequences != null) && (compareTo.WildcardRevisionCustomSequences != null))
                {
                    // Both strings have every occurrence of the looked-up string removed and are
                    // then compared ignoring case, so they match when they differ only in that
                    // string or in letter case.
                    string revisionTest1 = WildcardRevisionCustomSequences.Replace(KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1528), "");
                    string revisionTest2 = compareTo.WildcardRevisionCustomSequences.Replace(KBDHNIGDKKMIECOHLCGJLCIBJOEACKHCABAA(1528), "");
                    if (!revisionTest1.Equals(revisionTest2, StringComparison.OrdinalIgnoreCase))
                    {
                        return false;
                    }
                }

                if (WildcardRevisionHighestDefined != compareTo.WildcardRevisionHighestDefined)
                {
                    return false;
                }
                if (WildcardRevisionHighestIssued != compareTo.WildcardRevisionHighestIssued)
                {
                    return false;
                }
            }
            //Parameter Filtering Settings XML
            if (string.IsNullOrWhiteSpace(wildcardParameterFilterSettings))
            {
                if(!string.IsNullOrWhiteSpace(compareTo.wildcardParameterFilterSettings))
                {
                    return false;
                }
            }
            else
            {
                if (string.IsNullOrWhiteSpace(compareTo.wildcardParameterFilterSettings))
                {
                    return false;
                }
                // Both XML strings are loaded into fresh data sets, each initialized before
                // loading, and compared by functional equivalence rather than text, so differently
                // formatted XML can still match. Any exception while loading or comparing makes
                // the searches unequal.
                try
                {
                    ParameterFilteringSettingsForProjectsDS mine = new ParameterFilteringSettingsForProjectsDS();
                    mine.Initialize();
                    mine.LoadFromXMLString(wildcardParameterFilterSettings);
                    ParameterFilteringSettingsForProjectsDS theirs = new ParameterFilteringSettingsForProjectsDS();
                    theirs.Initialize();
                    theirs.LoadFromXMLString(compareTo.wildcardParameterFilterSettings);
                    if (!mine.IsFunctionallyEquivalent(theirs))
                    {
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
            }                  
            //
            return true;
        }

        /// <summary>
        /// Produces a copy by writing this instance to XML and reading it back, so only serialized
        /// public properties carry over.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal WildcardSearch Clone()
        {
            return Deserialize(Serialize());
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string Serialize()
        {
            XmlSerializer ser = new XmlSerializer(typeof(WildcardSearch));
            using (StringWriter writer = new StringWriter())
            {
                ser.Serialize(writer, this);
                // The text comes from a StringWriter, so its XML declaration names UTF-16
                // encoding.
                return writer.ToString();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static WildcardSearch Deserialize(string serializedText)
        {
            // Blank input gives a default instance instead of an error; malformed XML still throws
            // from XmlSerializer.
            if (string.IsNullOrWhiteSpace(serializedText))
            {
                return new WildcardSearch();
            }
            WildcardSearch result = null;
            XmlSerializer ser = new XmlSerializer(typeof(WildcardSearch));
            using (StringReader reader = new StringReader(serializedText))
            {
                result = (WildcardSearch)ser.Deserialize(reader);
            }
            return result;
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor, and it runs before
        /// deserialized values are assigned. Properties absent from the XML keep these empty-string
        /// defaults, while the other fields keep false or null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WildcardSearch()
        {
            theWildcardRevisionCustomSequences = string.Empty;
            theWildcardParameterFilterSettings = string.Empty;
        }
    }
    #endregion
}
