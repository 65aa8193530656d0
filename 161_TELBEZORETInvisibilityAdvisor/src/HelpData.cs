/*
 * Loads a list of tagged help entries from XML and turns a tag into a help address. Get reads the
 * given path, or a fallback help file when that path does not exist, and returns an empty dataset
 * when neither file exists. A tag is matched without regard to case, and a blank entry stands in
 * when nothing matches. HelpData.GetHelpUrl then points at the entry's GUID under the brand help
 * path, or falls back to a keyword search there when GUID is empty or whitespace.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    [Serializable()]
    public class HelpDataset
    {
        private List<HelpData> helpData;

        public HelpDataset()
        {
            // Keeps the list non-null when no file is loaded.
            this.HelpData = new List<HelpData>();
        }

        public List<HelpData> HelpData
        {
            get { return helpData; }
            set { helpData = value; }
        }

        internal static HelpDataset Get(string path)
        {
            var dataset = new HelpDataset();

            if (!File.Exists(path))
                path = Common.GetHelpFile();
            if (File.Exists(path))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(HelpDataset));
                TextReader reader = new StreamReader(path);
                dataset = serializer.Deserialize(reader) as HelpDataset;
                reader.Close();
            }
            return dataset;
        }

        internal HelpData FindHelpData(string tag)
        {
            // The first match is returned, so later entries with the same tag are ignored.
            return HelpData.FirstOrDefault(hd => hd.Tag.Equals(tag, StringComparison.InvariantCultureIgnoreCase));
        }

        internal string GetHelpUrl(string tag)
        {
            // An unknown tag gives a blank entry whose null GUID and Keywords produce the keyword
            // form with empty keywords, because String.Format writes null as empty.
            var helpData = FindHelpData(tag) ?? new HelpData();
            return helpData.GetHelpUrl();
        }
    }

    [Serializable()]
    public class HelpData
    {
        private string tag;
        private string guid;
        private string keywords;

        public string Tag
        {
            get
            {
                return tag;
            }
            set
            {
                tag = value;
            }
        }

        public string GUID
        {
            get
            {
                return guid;
            }
            set
            {
                guid = value;
            }
        }

        public string Keywords
        {
            get
            {
                return keywords;
            }
            set
            {
                keywords = value;
            }
        }
        internal string GetHelpUrl()
        {
            if (String.IsNullOrWhiteSpace(GUID))
                return String.Format("http://{0}?keywords={1}", Common.BrandHelpPath(), Keywords);
            return String.Format("http://{0}/{1}", Common.BrandHelpPath(), GUID);
        }
    }
}
