using TELBEZO.Hive.Cms.Shared.Acad.Models;
using TELBEZO.Hive.Cms.Shared.Models;

using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.Hive.Cms.Shared.Acad
{
    /// <summary>
    /// Builds insert, macro and palette instruction objects from content properties.
    /// </summary>
    public static class AcadPropertyHelper
    {
        /// <summary>
        /// Converts a List of ContentFileComponentPropertys into a AutoCAD Block Insert instruction set to help in the translation and not have our logic sprinkled everywhere.
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static BlockInsertData AcadAssignBlockInsertInstructions(List<ContentFileComponentProperty> list)
        {
            ///	Prefix our configureable properties with insert.ourname.
            ///	Pull each instruction from the list by name and populate the BlockInsertData object
            var toReturn = new BlockInsertData();

            //process the dynamic properties. We want all of the distinctly named properties in the property bag.
            var dynamicProperties = new List<AcadPropertyBag>();

            // Each property is matched once, so a later property with the same switch name
            // overwrites an earlier value.
            foreach (var prop in list)
            {
                // The prefix test ignores case, but the switch cases below compare names exactly,
                // with case.
                if (prop.Name.ToLower().StartsWith("insert."))
                {
                    var name = prop.Name.Substring(7); //drop the prefix
                    // Only the first property with a given name is kept, and later duplicates are
                    // ignored.
                    if (!dynamicProperties.Where(d => d.Name == name).Any())
                    {
                        // RevitStorageTypeId must be set, since reading .Value on an empty
                        // nullable throws InvalidOperationException.
                        dynamicProperties.Add(new AcadPropertyBag()
                        {
                            Name = name,
                            Value = prop.Value,
                            ValueType = prop.RevitStorageTypeId.Value
                        });
                    }
                }
                else
                {
                    switch (prop.Name)
                    {
                        case ContentConstants.PROPERTY_INSERT_COLOR_NAME:
                            toReturn.ColorName = prop.Value;
                            break;
                        case ContentConstants.PROPERTY_INSERT_EXPLODEONINSERT:
                            // A null DoubleValue gives 0. Fractions round to the nearest even
                            // integer, so 2.5 gives 2 and 3.5 gives 4.
                            toReturn.ExplodeOnInsert = Convert.ToInt32(prop.DoubleValue);
                            break;
                        case ContentConstants.PROPERTY_INSERT_INSERTUNITS:
                            toReturn.InsertUnits = Convert.ToInt32(prop.DoubleValue);
                            break;
                        case ContentConstants.PROPERTY_INSERT_LAYERNAME:
                            toReturn.LayerName = prop.Value;
                            break;
                        case ContentConstants.PROPERTY_INSERT_LINETYPENAME:
                            toReturn.LineTypeName = prop.Value;
                            break;
                        case ContentConstants.PROPERTY_INSERT_LINEWEIGHTNAME:
                            toReturn.LineWeightName = prop.Value;
                            break;
                        case ContentConstants.PROPERTY_INSERT_PLOTSTYLE:
                            // PlotStyle is never set to null from here, because a null value
                            // becomes an empty string.
                            toReturn.PlotStyle = prop.Value ?? "";
                            break;
                        case ContentConstants.PROPERTY_INSERT_PROMPTFORROTATION:
                            toReturn.PromptForRotation = Convert.ToInt32(prop.DoubleValue);
                            break;
                        case ContentConstants.PROPERTY_INSERT_PROMPTFORSCALE:
                            toReturn.PromptForScale = Convert.ToInt32(prop.DoubleValue);
                            break;
                        case ContentConstants.PROPERTY_INSERT_ROTATION:
                            // A null DoubleValue gives a rotation of 1, not 0.
                            toReturn.Rotation = prop.DoubleValue ?? 1;
                            break;
                        case ContentConstants.PROPERTY_INSERT_SCALEX:
                            // The scale factors parse Value, not DoubleValue. Null text gives 0,
                            // and non-numeric text throws FormatException, which stops the whole
                            // conversion.
                            toReturn.ScaleFactor = Convert.ToDouble(prop.Value);
                            break;
                        case ContentConstants.PROPERTY_INSERT_SCALEY:
                            toReturn.ScaleFactorY = Convert.ToDouble(prop.Value);
                            break;
                        case ContentConstants.PROPERTY_INSERT_SCALEZ:
                            toReturn.ScaleFactorZ = Convert.ToDouble(prop.Value);
                            break;
                        case ContentConstants.PROPERTY_INSERT_SCALEBYAUX:
                            toReturn.AuxilliaryScale = Convert.ToInt32(prop.DoubleValue);
                            break;
                        case ContentConstants.PROPERTY_INSERT_SYSMEASURE:
                            toReturn.SystemMeasure = Convert.ToInt32(prop.DoubleValue);
                            break;
                        case ContentConstants.PROPERTY_INSERT_TRANSPARENCY:
                            toReturn.Transparency = prop.Value;
                            break;
                    }
                }
            }

            toReturn.DynamicProperties = dynamicProperties;
            return toReturn;
        }

        /// <summary>
        /// Converts a List of ContentFileComponentPropertys into a AutoCAD CommandMacro Insert instruction set to help in the translation and not have our logic sprinkled everywhere.
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static CommandMacroInsertData AcadAssignCommandMacroInsertInstructions(List<ContentFileComponentProperty> list)
        {
            ///	Pull each instruction from the list by name and populate the CommandMacroInsertData object
            var toReturn = new CommandMacroInsertData();

            // Properties with other names are ignored. When a name repeats, the last value wins.
            foreach (var prop in list)
            {
                switch (prop.Name)
                {
                    case ContentConstants.PROPERTY_COMMANDMACRO_COMMANDSTRING:
                        toReturn.CommandString = prop.Value;
                        break;
                    // The description comes from the palette property name, not a command-macro
                    // name.
                    case ContentConstants.PROPERTY_PALETTE_DESCRIPTION:
                        toReturn.Description = prop.Value;
                        break;
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Converts a List of ContentFileComponentPropertys into a AutoCAD Palette PaletteConfig Insert instruction set to help in the translation and not have our logic sprinkled everywhere.
        /// </summary>
        /// <param name="catalogPath"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static AcadPaletteCatalog AcadAssignPaletteInstructions(string catalogPath, List<ContentFileComponentProperty> list)
        {
            var toReturn = new AcadPaletteCatalog
            {
                CatalogPath = catalogPath
            };

            var palette = new AcadPalette
            {
                ItemName = AddonCONFIG.AcadContentBrowserPaletteName
            };
            // The name match is case-sensitive and finds "block." anywhere in the name. Equal
            // values are added only once, and a null Value still counts as one distinct entry.
            foreach (var blockname in list.Where(x => x.Name.Contains("block.")).Select(s => s.Value).Distinct())
            {
                palette.AddBlocks(blockname);
            }

            // Only one palette is added, named after the add-in configuration.
            toReturn.AddPalette(palette);

            return toReturn;
        }
    }
}
