/*
 * Label part holding fixed literal text that needs no data lookup. Display, preview and field text
 * all return the same Text value. Because of opt-in serialization, Text is the only serialized
 * member.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using Newtonsoft.Json;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts
{
    [JsonObject(MemberSerialization.OptIn)]
    internal class TextPart : OverridePart
    {
        private string _Text;

        /// <summary>
        /// Every text part shares the same singleton definition.
        /// </summary>
        public override IOverridePartDefinition Definition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return TextOverrideDefinition.Instance; }
        }

        [JsonProperty]
        [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
        public string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Text; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Text = value;
                // Raises the change notification on every assignment, even when the value is
                // unchanged.
                RaisePropertyChanged("Text");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetDisplay()
        {
            return Text;
        }

        /// <summary>
        /// Ignores the database, processing info and references and returns the literal text
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetFieldText(
            Database writeDb,
            ProcessingInfo processInfo,
            PartReferences location
        )
        {
            return Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetPreview()
        {
            return Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TextPart()
        {
            // Writes the backing field directly, so the initial "TEXT" raises no property change
            // notification.
            _Text = "TEXT";
        }
    }
}
