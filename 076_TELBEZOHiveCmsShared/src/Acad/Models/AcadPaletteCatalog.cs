/*
 * Groups palettes under a catalog that has an id, a name, a path and a numeric type. The
 * constructor sets the type to 1, where a palette gets 2, and creates the empty palette list that
 * AddPalette appends to.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TELBEZO.Hive.Cms.Shared.Acad.Models
{
    public class AcadPaletteCatalog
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

        private string _catalogPath;
        public string CatalogPath
        {
            get => _catalogPath;
            set => _catalogPath = value;
        }

        private List<AcadPalette> _palettes;
        public List<AcadPalette> Palettes
        {
            get => _palettes;
            set => _palettes = value;
        }

        private int _type;
        public int Type
        {
            get => _type;
            set => _type = value;
        }

        /// <summary>
        /// Appends without checks, so null or repeated palettes are stored as given; Palettes must
        /// not have been set to null.
        /// </summary>
        public void AddPalette(AcadPalette newPalette)
        {
            _palettes.Add(newPalette);
        }

        public AcadPaletteCatalog()
        {
            Type = 1;
            Palettes = new List<AcadPalette>();
        }
    }
}
