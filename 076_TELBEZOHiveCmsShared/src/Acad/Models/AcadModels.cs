using System;
using System.Collections.Generic;

namespace TELBEZO.Hive.Cms.Shared.Acad.Models
{
    /// <summary>
    /// A named property with its value, index, value type and list of selectable options.
    /// </summary>
    public class AcadPropertyBag
    {
        public string Name { get; set; }

        public int Index { get; set; }

        public string Value { get; set; }

        public int ValueType { get; set; }

        public IList<AcadProperty> Options { get; set; }

        /// <summary>
        /// Appends to the end of Options with no duplicate check, so adding the same option twice
        /// lists it twice.
        /// </summary>
        public void AddOption(AcadProperty p)
        {
            Options.Add(p);
        }

        public AcadPropertyBag()
        {
            // Options is created here so AddOption works on a new bag without a null check. If a
            // caller later sets Options to null, AddOption throws a NullReferenceException.
            Options = new List<AcadProperty>();
        }
    }

    /// <summary>
    /// Class containing data for a CommandMacroInsert Revit Extensible Storage property
    /// </summary>
    public class CommandMacroInsertData
    {
        /// <summary>
        /// The name of the CommandMacroInsert set
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The description of the CommandMacroInsert set
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// The preview image of the CommandMacroInsert set
        /// </summary>
        public byte[] PreviewImage { get; set; }

        /// <summary>
        /// The CommandMacroInsert commands for the set
        /// </summary>
        public string CommandString { get; set; }

        /// <summary>
        /// Constructor for CommandMacroInsertData
        /// </summary>
        public CommandMacroInsertData()
        {
            // Text properties start as empty strings rather than null, so a freshly built instance
            // can be read without null checks.
            Name = string.Empty;
            Description = string.Empty;
            PreviewImage = TELBEZO.Hive.Cms.Shared.Utils.ImageUtils.ConvertToBytes("");
            CommandString = string.Empty;
        }

        /// <summary>
        /// Method for doing a deep copy of CommandMacroInsertData object
        /// </summary>
        public CommandMacroInsertData DeepCopy()
        {
            return new CommandMacroInsertData()
            {
                Name = Name,
                Description = Description,
                PreviewImage = PreviewImage,
                CommandString = CommandString
            };
        }
    }
}
