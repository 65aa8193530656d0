/*
 * Describes one palette entry: an id, a name, a catalog file name, a tool URL, images, a list of
 * block names and a numeric type. The constructor creates an empty block list and sets the type to
 * 2, and AddBlocks appends to that list while skipping empty names.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TELBEZO.Hive.Cms.Shared.Acad.Models
{
    public class AcadPalette
    {
        private string _itemId;
        public string ItemID
        {
            get => _itemId;
            set => _itemId = value;
        }

        private string _itemName;
        public string ItemName
        {
            get => _itemName;
            set => _itemName = value;
        }

        private string _catalogFilename;
        public string CatalogFilename
        {
            get => _catalogFilename;
            set => _catalogFilename = value;
        }

        private string _toolUrl;
        public string ToolUrl
        {
            get => _toolUrl;
            set => _toolUrl = value;
        }

        /// <summary>
        /// Unlike Blocks, this is not set by the constructor, so it stays null until assigned.
        /// </summary>
        private IEnumerable<string> _images;

        public IEnumerable<string> Images
        {
            get => _images;
            set => _images = value;
        }

        private List<string> _blocks;
        public List<string> Blocks
        {
            get => _blocks;
            set => _blocks = value;
        }

        private int _type;
        public int Type
        {
            get => _type;
            set => _type = value;
        }

        /// <summary>
        /// Null, empty and whitespace-only names are ignored; every other name is appended as
        /// given, duplicates included. It writes to the backing list, so Blocks must not have been
        /// set to null.
        /// </summary>
        public void AddBlocks(string block)
        {
            if (!string.IsNullOrWhiteSpace(block))
            {
                _blocks.Add(block);
            }
        }

        public AcadPalette()
        {
            Blocks = new List<string>();
            Type = 2;
        }

    }
}
