/*
 * Persists earthwork settings in the active drawing and sets up the static defaults the processor
 * starts with. One settings object is stored as a text custom property in the database summary
 * info: GetEarthworkProcessorSettings reads it back and SetEarthworkProcessorSettings replaces it.
 * Per-object data is stored as JSON in an Xrecord under each object's extension dictionary, which
 * SaveToXRec writes and GetXRecData reads back. IsValidFormatResult turns a numeric format into a
 * two-section positive;negative pattern for the chosen sign style.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Forms;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.EarthworkProcessor.DataProvider;
using TELBEZO.CIM.EarthworkProcessor.Enums;
using TELBEZO.CIM.EarthworkProcessor.Extensions;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using Newtonsoft.Json;
using Formatting = Newtonsoft.Json.Formatting;

namespace TELBEZO.CIM.EarthworkProcessor
{
    internal partial class EarthworkProcessor : AddinHelper
    {
        /// <summary>
        /// Sets shared static state once, before any member is used. This includes the fallback
        /// sign style and three tables that map a variable name to the expression string used for
        /// it.
        /// </summary>
        static EarthworkProcessor()
        {
            StampScale = 1d;
            VolumeUnit = string.Empty;
            DefaultSign = Sign.SuffixCutFill;

            SoilBulkingFactorDefinitions = new Dictionary<string, string>
            {
                {"$NBcutToFillFactor", "$NBcutToFillFactor"},
                {"$NBCutBulker", "$NBCutToFillFactor * 100.0 - 100.0"},
                {"$NBFillBulker", "$NBfillToCutFactor * 100.0 - 100.0"},
                {"$NBfillToCutFactor", "$NBfillToCutFactor"},
                {"$NBcutCompactionPercentage", "$NBcutCompactionPercentage"},
                {"$NBCutShrinkageTotal", "$NBCutShrinkageTotal"},

                {
                    "$NBfillCompactionPercentage",
                    "$NBfillCompactionPercentage / ($NBfillDensityPercentage == 0.0 ? 100.0 : $NBfillDensityPercentage)"
                },

                {"$NBEffectiveFillFactor", "$NBEffectiveFillFactor"}
            };

            // Several expressions in this table have a suffix after a semicolon, while the plain
            // table has none. Some entries also rewrite a variable in terms of itself and others,
            // so the expression text is the meaning, not just the key.
            SiteCalibratedSoilBulkingFactorDefinitions = new Dictionary<string, string>
            {
                {"$NBcutToFillFactor", "$NBcutToFillFactor;REQ_NOTNEG_NZ"},
                {"$NBCutBulker", "$NBCutToFillFactor * 100.0 - 100.0"},
                {"$NBFillBulker", "$NBfillToCutFactor * 100.0 - 100.0"},

                {
                    "$NBcutDensityPercentage",
                    "$NBcutCompactionPercentage / ($NBcutDensityPercentage == 0.0 ? 100.0 : $NBcutDensityPercentage)"
                },

                {"$NBcutCompactionFactor", "$NBcutCompactionPercentage/100.0;REQ_NOTNEG_NZ"},

                {
                    "$NBCutCumShrink",
                    "$NBCutCumShrink * 100.0 / $NBcutToFillFactor - $NBCutCumShrink * 100.0"
                },

                {"$NBCutShrinkageFactor", "IIf($NBcutCompactionPercentage > 0, (1.0 - (1.0/(($NBcutCompactionPercentage/100.0)*($NBcutToFillFactor/100.0)))) * 100.0, $NBCutCumShrink)"},
                {"$NBfillDensityPercentage", "$NBfillDensityPercentage;REQ_NOTNEG_NZ"},
                {"$NBfillCompactionFactor", "$NBfillCompactionPercentage/100.0;REQ_NOTNEG_NZ"},

                {
                    "$NBFillCumShrink",
                    "$NBfillToCutFactor * 100.0 - $NBFillCumShrink * $NBfillToCutFactor"
                },

                {"$NBfillToCutFactor", "$NBfillToCutFactor"},
                {"$NBcutCompactionPercentage", "$NBcutCompactionPercentage"},
                {"$NBCutShrinkageTotal", "$NBCutShrinkageTotal"},
                {"$NBEffectiveFillFactorCalibrated", "((1.0/($NBfillCompactionPercentage/100.0))/($NBfillToCutFactor/100.0)) * 100.0"},

                {
                    "$NBfillCompactionPercentage",
                    "$NBfillCompactionPercentage / ($NBfillDensityPercentage == 0.0 ? 100.0 : $NBfillDensityPercentage)"
                },

                {"$NBEffectiveFillFactor", "$NBEffectiveFillFactor"}
            };

            DefaultSoilBulkingFactorDefinitions = new Dictionary<string, string>
            {
                {"$NBcutToFillFactor", "$NBcutToFillFactor"},
                {"$NBfillToCutFactor", "$NBfillToCutFactor"},
                {"$NBcutCompactionPercentage", "$NBcutCompactionPercentage"},
                {"$NBCutShrinkageTotal", "$NBCutShrinkageTotal"},

                {
                    "$NBfillCompactionPercentage",
                    "$NBfillCompactionPercentage / ($NBfillDensityPercentage == 0.0 ? 100.0 : $NBfillDensityPercentage)"
                },

                {"$NBEffectiveFillFactor", "$NBEffectiveFillFactor"}
            };
        }

        /// <summary>
        /// Returns true only when settings and its Sign are non-null and the sign resolves to one
        /// of the three handled styles. Every other case returns false with result left empty.
        /// </summary>
        private static bool IsValidFormatResult(NumericFieldFormattings settings, string format, out string result)
        {
            result = string.Empty;

            if (settings != null && settings.Sign != null)
            {
                // Matching is case-insensitive. A Sign text that names no enum member makes
                // Enum.Parse throw instead of returning false.
                var sign = (Sign)Enum.Parse(typeof(Sign), settings.Sign, true);

                if (sign.Equals(Sign.UseDrawingSetting))
                {
                    // A per-field setting can defer to the drawing-wide style held in DefaultSign.
                    sign = DefaultSign;
                }

                // Drops each literal dot followed by a single braced digit and every "f0", leaving
                // the bare pattern. For example, "0.{2}" becomes "0".
                var reg = new Regex("\\.{\\d}");
                var fittingStr = reg.Replace(format, "").Replace("f0", "");

                // Each result uses .NET's "positive;negative" section syntax, so negative values
                // take the second section without an automatic minus sign.
                switch (sign)
                {
                    case Sign.SuffixCutFill:
                        // With pattern "0", 12 displays as "12Cut" and -5 displays as "5Fill".
                        result = string.Format("{0};{1}", fittingStr + "Cut", fittingStr + "Fill");
                        return true;

                    case Sign.BracketNegative:
                        result = $"{fittingStr};({fittingStr})";
                        return true;

                    case Sign.SignAlways:
                        result = $"+{fittingStr};-{fittingStr}";
                        return true;

                    default:
                        return false;
                }
            }

            return false;
        }

        internal static EarthworkProcessorSettings GetEarthworkProcessorSettings(EarthworkProcessorSettings settings)
        {
            // The summary custom property holds the whole settings object as one string, and
            // ParseSettings turns it back into an object.
            var previousSetting = EarthworkProcessorSettings.ParseSettings(
                (string)new DatabaseSummaryInfoBuilder(GetActiveDocument().Database.SummaryInfo)
                    .CustomPropertyTable["EarthworkProcessorSettings"]);

            // When the drawing holds no parsed settings, the caller's object is returned
            // unchanged. Otherwise the stored one replaces it after AppendSettings.
            if (previousSetting != null)
            {
                previousSetting.AppendSettings();
                settings = previousSetting;
            }

            return settings;
        }

        internal static void SetEarthworkProcessorSettings(EarthworkProcessorSettings settings)
        {
            using (var trans = GetActiveDocument().Database.TransactionManager.StartTransaction())
            {
                var builder =
                    new DatabaseSummaryInfoBuilder(GetActiveDocument().Database.SummaryInfo);

                // The loop breaks right after Remove because changing the table while enumerating
                // it would invalidate the enumerator. A single match is enough since keys are
                // unique.
                foreach (string key in builder.CustomPropertyTable.Keys)
                {
                    if (string.Equals(key, "EarthworkProcessorSettings"))
                    {
                        builder.CustomPropertyTable.Remove(key);
                        break;
                    }
                }

                builder.CustomPropertyTable.Add("EarthworkProcessorSettings", settings.GetSettings());
                // SummaryInfo is a value that must be assigned back to the database, so edits to
                // the builder's table take effect only here.
                GetActiveDocument().Database.SummaryInfo = builder.ToDatabaseSummaryInfo();
                trans.Commit();
            }
        }

        /// <summary>
        /// Opens the target for write inside its own transaction and commits at the end. The object
        /// must therefore be writable when this is called.
        /// </summary>
        private static void SaveToXRec(ObjectId to, object data)
        {
            using (var transaction = GetActiveDocument().Database.TransactionManager.StartTransaction()
            )
            {
                using (var obj = transaction.GetObject(to, OpenMode.ForWrite))
                {
                    if (obj.ExtensionDictionary.IsNull)
                    {
                        obj.CreateExtensionDictionary();
                    }

                    var value = JsonConvert.SerializeObject(data, Formatting.None);

                    using (var dict = transaction.Open<DBDictionary>(obj.ExtensionDictionary, OpenMode.ForWrite))
                    using (var xRec = new Xrecord())
                    {
                        // SetAt under the fixed key replaces any Xrecord already stored there, so
                        // each object keeps one settings record.
                        dict.SetAt("EarthworkProcessorSettings", xRec);
                        transaction.AddNewlyCreatedDBObject(xRec, true);

                        var TData = System.Text.Encoding.ASCII.GetBytes(value);
                        var chunks = new List<TypedValue>();

                        // Binary chunks hold at most 255 bytes each, so the JSON is split into
                        // pieces of that size. For example, 600 bytes become chunks of 255, 255
                        // and 90.
                        for (var i = 0; i < TData.Length; i += 255)
                        {
                            var copy = Math.Min(value.Length - i, 255);
                            var chunk = new byte[copy];
                            Buffer.BlockCopy(TData, i, chunk, 0, copy);
                            chunks.Add(new TypedValue((int)DxfCode.BinaryChunk, chunk));
                        }

                        xRec.Data = new ResultBuffer(chunks.ToArray());
                    }
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Reads the record written by SaveToXRec. It returns null when there is no extension
        /// dictionary, no entry, no data, or on any exception, including JSON that does not fit the
        /// requested type.
        /// </summary>
        private static object GetXRecData(Transaction trans, ObjectId from, Type type)
        {
            try
            {
                // ObjectId.GetObject works through the database's top transaction, so it relies on
                // a transaction being open, such as the one passed in.
                var obj = from.GetObject(OpenMode.ForRead);
                var extId = obj.ExtensionDictionary;
                if (extId.IsNull) return null;
                using (var dict = trans.Open<DBDictionary>(obj.ExtensionDictionary, OpenMode.ForRead))
                {
                    if (dict.Contains("EarthworkProcessorSettings"))
                    {
                        var xid = dict.GetAt("EarthworkProcessorSettings");
                        if (!xid.IsNull)
                            using (var xRec = trans.Open<Xrecord>(xid, OpenMode.ForRead))
                            {
                                if (xRec.Data == null) return null;
                                // Joins the chunks in stored order to rebuild the original byte
                                // sequence before decoding it as ASCII.
                                var BData = xRec.Data.AsArray().SelectMany(s => (byte[])s.Value).ToArray();
                                return JsonConvert.DeserializeObject(System.Text.Encoding.ASCII.GetString(BData), type);
                            }
                    }

                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
