/*
 * Holds the settings for inserting a block: where it comes from, how it is scaled and rotated, its
 * display properties (color, layer, linetype, lineweight, transparency, plot, text and dimension
 * styles) and its dynamic property bags. The constructors seed the display properties with enum
 * names such as ByLayer and Current, and the scales with 1. AddGeneralProps overwrites the display
 * group from an AcadGeneralProperties object. ClearAllValues puts the object into a cleared state
 * instead. DeepCopy and CopyOfDynamicProperties both rebuild the dynamic property bags as new
 * objects, so editing the copies leaves this instance's bags untouched.
 */
using System.Collections.Generic;
using TELBEZO.Hive.Cms.Shared.Acad.Enums;

namespace TELBEZO.Hive.Cms.Shared.Acad.Models
{
    public class BlockInsertData
    {
        /// <summary>
        /// Fields this constructor does not assign keep their type defaults. Handle, SourceFile,
        /// DynamicProperties, PreviewImage and Version start as null, and the int fields such as
        /// SystemMeasure start as 0.
        /// </summary>
        public BlockInsertData()
        {
            IsDynamic = false;
            Name = string.Empty;
            BlockName = string.Empty;
            ScaleFactor = 1;
            ScaleFactorY = 1;
            ScaleFactorZ = 1;
            // Display properties are stored as strings built from enum names with ToString, so
            // InsertColorEnum.ByLayer becomes "ByLayer". That lets the same fields also hold plain
            // names taken from AcadGeneralProperties.
            ColorName = InsertColorEnum.ByLayer.ToString();
            LayerName = InsertLayerEnum.Current.ToString();
            LineTypeName = InsertLinetypeEnum.ByLayer.ToString();
            PlotStyle = "";
            LineWeightName = InsertLineWeightEnum.ByLayer.ToString();
            Transparency = InsertTransparency.ByLayer.ToString();
            TextStyle = "";
            DimStyle = "";
            LineTypeScale = 1;
        }

        /// <summary>
        /// Applies the same defaults as the parameterless constructor, then sets SourceFile and
        /// BlockName last. BlockName is therefore briefly empty before it is overwritten with the
        /// argument.
        /// </summary>
        public BlockInsertData(string fileName, string blockName)
        {
            IsDynamic = false;
            Name = string.Empty;
            BlockName = string.Empty;
            ScaleFactor = 1;
            ScaleFactorY = 1;
            ScaleFactorZ = 1;
            ColorName = InsertColorEnum.ByLayer.ToString();
            LayerName = InsertLayerEnum.Current.ToString();
            LineTypeName = InsertLinetypeEnum.ByLayer.ToString();
            PlotStyle = "";
            LineWeightName = InsertLineWeightEnum.ByLayer.ToString();
            Transparency = InsertTransparency.ByLayer.ToString();
            TextStyle = "";
            DimStyle = "";
            LineTypeScale = 1;

            SourceFile = fileName;
            BlockName = blockName;
        }

        public bool IsDynamic { get; set; }
        public string SourceFile { get; set; }
        public string Name { get; set; }
        public string BlockName { get; set; }
        public string Handle { get; set; }
        public int SystemMeasure { get; set; }
        public int InsertUnits { get; set; }
        public double ScaleFactor { get; set; }
        public double ScaleFactorY { get; set; }
        public double ScaleFactorZ { get; set; }
        public int AuxilliaryScale { get; set; }
        public double Rotation { get; set; }
        public int PromptForRotation { get; set; }
        public int PromptForScale { get; set; }
        public int ExplodeOnInsert { get; set; }
        public string ColorName { get; set; }
        public string LayerName { get; set; }
        public string LineTypeName { get; set; }
        public string PlotStyle { get; set; }
        public string LineWeightName { get; set; }
        public string Transparency { get; set; }
        /// <summary>
        /// This can be null. Both copy methods treat null like an empty collection and always
        /// produce a non-null list.
        /// </summary>
        public IList<AcadPropertyBag> DynamicProperties { get; set; }
        public int Type { get; set; }
        public string TextStyle { get; set; }
        public string DimStyle { get; set; }
        public double LineTypeScale { get; set; }
        public byte[] PreviewImage { get; set; }
        public int? Version { get; set; }

        #region Methods
        /// <summary>
        /// Overwrites only the nine display fields. Scale, rotation, names and dynamic properties
        /// are left as they were. A null props throws a NullReferenceException on the first read.
        /// </summary>
        public void AddGeneralProps(AcadGeneralProperties props)
        {
            LayerName = props.LayerName;
            ColorName = props.ColorName;
            LineTypeName = props.LineTypeName;
            LineTypeScale = props.LineTypeScale;
            LineWeightName = props.LineWeightName;
            PlotStyle = props.PlotStyle;
            TextStyle = props.TextStyle;
            DimStyle = props.DimStyle;
            Transparency = props.Transparency;
        }

        // Clear all values
        public void ClearAllValues()
        {
            // Text fields are cleared to empty strings, not to the ByLayer or Current names the
            // constructors use. BlockName, Handle, IsDynamic and PromptForScale are not touched
            // here and keep their values.
            SourceFile = string.Empty;
            Name = string.Empty;
            ColorName = string.Empty;
            LayerName = string.Empty;
            LineTypeName = string.Empty;
            PlotStyle = string.Empty;
            LineWeightName = string.Empty;
            Transparency = string.Empty;
            DynamicProperties = null;
            TextStyle = string.Empty;
            DimStyle = string.Empty;
            // Scale factors go back to 1 and AuxilliaryScale to 0. Rotation, LineTypeScale,
            // SystemMeasure, InsertUnits, Type, PromptForRotation and ExplodeOnInsert are all set
            // to -9998.
            ScaleFactor = 1;
            ScaleFactorY = 1;
            ScaleFactorZ = 1;
            Rotation = -9998;
            LineTypeScale = -9998;
            SystemMeasure = -9998;
            InsertUnits = -9998;
            AuxilliaryScale = 0;
            Type = -9998;
            PromptForRotation = -9998;
            ExplodeOnInsert = -9998;
            PreviewImage = null;
            Version = null;
        }

        public BlockInsertData DeepCopy()
        {
            // The new instance starts from the parameterless constructor defaults, and every field
            // below then overwrites them.
            var bd = new BlockInsertData();

            // deep copy the BlockData except interior object, AcadPropertyBag
            bd.IsDynamic = IsDynamic;
            bd.SourceFile = SourceFile;
            bd.Name = Name;
            bd.BlockName = BlockName;
            bd.Handle = Handle;
            bd.SystemMeasure = SystemMeasure;
            bd.InsertUnits = InsertUnits;
            bd.ScaleFactor = ScaleFactor;
            bd.ScaleFactorY = ScaleFactorY;
            bd.ScaleFactorZ = ScaleFactorZ;
            bd.AuxilliaryScale = AuxilliaryScale;
            bd.Rotation = Rotation;
            bd.PromptForRotation = PromptForRotation;
            bd.PromptForScale = PromptForScale;
            bd.ExplodeOnInsert = ExplodeOnInsert;
            bd.ColorName = ColorName;
            bd.LayerName = LayerName;
            bd.LineTypeName = LineTypeName;
            bd.PlotStyle = PlotStyle;
            bd.LineWeightName = LineWeightName;
            bd.Transparency = Transparency;
            bd.Type = Type;
            bd.TextStyle = TextStyle;
            bd.DimStyle = DimStyle;
            bd.LineTypeScale = LineTypeScale;
            // The byte array is assigned by reference, so the copy and the original share the same
            // preview image data.
            bd.PreviewImage = PreviewImage;
            bd.Version = Version;

            //deep copy of the DynamicProperties
            var dp = new List<AcadPropertyBag>();
            // If the source has no dynamic properties, the copy still gets an empty list rather
            // than null. A copy of a copy can therefore differ from the original in this one
            // respect.
            if (DynamicProperties != null)
                foreach (var originalBag in DynamicProperties)
                {
                    // create new bag to store the properties
                    var bag = new AcadPropertyBag();

                    // Name, Value and ValueType are copied across, and each option is rebuilt as a
                    // new AcadProperty carrying only ValueChoice.
                    bag.Name = originalBag.Name;
                    bag.Value = originalBag.Value;
                    bag.ValueType = originalBag.ValueType;

                    // copy options
                    foreach (var p in originalBag.Options)
                        bag.AddOption(new AcadProperty { ValueChoice = p.ValueChoice });

                    dp.Add(bag);
                }

            // The fresh list replaces the collection the parameterless constructor left in place.
            bd.DynamicProperties = dp;

            return bd;
        }

        /// <summary>
        /// Runs the same bag-rebuilding loop as DeepCopy, but without copying the rest of the
        /// insert data. It returns a new list whose bags can be edited without changing this
        /// instance's DynamicProperties.
        /// </summary>
        public List<AcadPropertyBag> CopyOfDynamicProperties()
        {
            //deep copy of the DynamicProperties
            var dp = new List<AcadPropertyBag>();
            if (DynamicProperties != null)
                foreach (var originalBag in DynamicProperties)
                {
                    // create new bag to store the properties
                    var bag = new AcadPropertyBag();

                    bag.Name = originalBag.Name;
                    bag.Value = originalBag.Value;
                    bag.ValueType = originalBag.ValueType;

                    // copy options
                    foreach (var p in originalBag.Options)
                        bag.AddOption(new AcadProperty { ValueChoice = p.ValueChoice });

                    dp.Add(bag);
                }

            // The returned list is never null. With no dynamic properties it is simply empty.
            return dp;
        }

        #endregion
    }
}
