/*
 * Describes an enum-valued formatting option. The constructor builds its item list only from
 * members of T that carry a DescriptionAttribute, pairing each description with its value.
 * Validate accepts text only when it parses to T and matches one of those items.
 * DBCCPAEEJJMIOMIFLMHDKNKFFKDNJALBOPJO writes the default as its member name, and GetValue parses
 * the stored name back into T.
 */
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions
{
    internal class EnumFormattingDefinition<T> : EnumFormattingDefinition where T : struct, Enum
    {
        private readonly IEnumerable<Item<T>> items;
        private readonly T defaultValue;

        public EnumFormattingDefinition(string name, string displayName, T defaultValue) : base(name, displayName)
        {
            this.defaultValue = defaultValue;
            // CreateItem returns null for members without a description, and OfType drops those
            // nulls; ToList builds the list once, here in the constructor.
            items = ((T[])Enum.GetValues(typeof(T))).Select(x => CreateItem(x)).OfType<Item<T>>().ToList();
        }

        private static Item<T> CreateItem(T value)
        {
            var enumType = typeof(T);
            // Enum.GetName returns null for a value that has no named member.
            var fieldName = Enum.GetName(enumType, value);
            if (fieldName == null)
                return null;

            var field = enumType.GetField(fieldName);
            if (field == null)
                return null;

            var description = field.GetCustomAttribute<DescriptionAttribute>();
            return description != null ? Item.LDKKONNPECFLFEGOANAKMKALHDMBKAMHMIPO(description.Description, value) : null;
        }

        public IEnumerable<Item<T>> EnumItems => items;
        public override IEnumerable<Item> CGBFCFDBACKFIMIPHBAMOOOILFHPHIHGAOOD() => EnumItems;
        public T TypedDefaultValue => defaultValue;
        public override Enum GLNFOFOCIIHNMMEJKLNKKLINEMDGJOLPIPOE() => TypedDefaultValue;
        public override string Validate(Autodesk.AutoCAD.DatabaseServices.Database database, string stringValue) => null;
        /// <summary>
        /// Enum.TryParse also accepts numeric text such as "1", so the second check requires the
        /// parsed value to belong to a described item; an undescribed or undefined value gets the
        /// message string.
        /// </summary>
        public override string Validate(string stringValue) => !Enum.TryParse(stringValue, out T value) || !EnumItems.Any(item => item.NLEPLHCMKJLCPKABJOBMDOPDMFOGGJAPOPPK().Equals(value)) ? "CEFFBCGPHNINDGEGFNIBKIBKNDPOEKBIONDC" : null;
        /// <summary>
        /// Writing the member name rather than the number lets GetValue read it back with
        /// Enum.Parse.
        /// </summary>
        public override FormattingProperty DBCCPAEEJJMIOMIFLMHDKNKFFKDNJALBOPJO() => new FormattingProperty(DLFEANBNPHFFCIIABLNPBLGCEEDEHBAJEDGE(), Enum.GetName(typeof(T), TypedDefaultValue));
        /// <summary>
        /// The f?.Name check skips null entries in FormattingProperties; a matching property whose
        /// Value names a member of T is still required.
        /// </summary>
        public T GetValue(LabelSettings settings) { var property = settings.FormattingProperties.FirstOrDefault(f => f?.Name == DLFEANBNPHFFCIIABLNPBLGCEEDEHBAJEDGE()); return (T)Enum.Parse(typeof(T), property.Value); }
    }
}
