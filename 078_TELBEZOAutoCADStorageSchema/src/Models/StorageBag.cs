namespace TELBEZO.AutoCAD.Storage.Models
{
    /// <summary>
    /// Where an add-in keeps its state in a drawing: the key of its entry in the drawing's
    /// properties, the dictionary it owns in the named objects dictionary, the dictionary the Hive
    /// content service fills for it, and the entry holding the data inside those dictionaries.
    /// </summary>
    public class StorageBag
    {
        public StorageBag(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public string Key => Name;

        public string Nod => Name;

        public string HiveNod => "HIVE_" + Name;

        public string Entry => "DATA";
    }
}
