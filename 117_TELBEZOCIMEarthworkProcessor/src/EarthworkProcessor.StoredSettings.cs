/*
 * Stores and loads earthwork settings in the drawing, and builds signed number format strings.
 * Processor-wide settings go to the drawing's summary info as XML. Values for a single earthwork
 * set go as JSON into storage attached to that set's object. Both use the same DrawingStorage.Key.
 * Reads fall back to the caller's defaults or to null instead of failing, while TryFormatSigned
 * turns a sign option into a combined format string.
 */
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using Autodesk.Aec.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.AutoCAD.Storage;
using TELBEZO.AutoCAD.Storage.Classes;
using TELBEZO.AutoCAD.Storage.Models;
using TELBEZO.CIM.EarthworkProcessor.Converters;
using TELBEZO.CIM.EarthworkProcessor.ViewModels;
using TELBEZO.Wpf.Shared;
using Newtonsoft.Json;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Serialization;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using TELBEZO.CIM.EarthworkProcessor.Enums;
using Newtonsoft.Json.Linq;
using TELBEZO.Wpf.Shared.ViewModels;
using TELBEZO.CIM.EarthworkProcessor.DataProvider;

[assembly: AssemblyVersion("22.0.0.0")]

namespace TELBEZO.CIM.EarthworkProcessor
{
    internal partial class EarthworkProcessor : ProgressReporter
    {
        #region HELPERS
        // sign convention helper functions

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static EarthworkProcessorSettings RetrieveProcessorSettingsFromDsiClass(EarthworkProcessorSettings defaultSettings)
        {
            var sumInfoClassMgr = new DbSummaryInfoManager(Common.GetDrawingDb());
            // The `as` cast gives null when nothing is stored or the deserialized object is of
            // another type.
            var dsiResult = sumInfoClassMgr.Read(DrawingStorage.Key,
                                                    new XmlSerializer(typeof(EarthworkProcessorSettings))) as EarthworkProcessorSettings;

            if (dsiResult != null)
            {
                // Stored settings are patched with any missing region fields before they replace
                // the defaults; when nothing was read, the caller's defaults come back unchanged.
                dsiResult.AddMissingRegionFields();
                defaultSettings = dsiResult;
            }

            return defaultSettings;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveProcessorSettingsToDsiClass(EarthworkProcessorSettings settings)
        {
            // The manager is disposed when the method ends, after the write.
            using var sumInfoClassMgr = new DbSummaryInfoManager(Common.GetDrawingDb());
            sumInfoClassMgr.Write(DrawingStorage.Key, settings,
                                    new XmlSerializer(typeof(EarthworkProcessorSettings)));
        }

        private static void SetValueToDsi(ObjectId earthworkSetId, object value)
        {
            // The method owns its transaction and commits only after the storage manager is
            // disposed; if anything throws first, disposing the uncommitted transaction aborts it.
            using var earthTransaction = GetActiveDocument().Database.TransactionManager.StartTransaction();
            // Formatting.None writes compact JSON with no indentation.
            string jsonObject = JsonConvert.SerializeObject(value, Newtonsoft.Json.Formatting.None);

            using (var storageManager = new StorageManager(Common.GetDrawingDb(), earthTransaction, earthworkSetId))
            {
                storageManager.Write(DrawingStorage.Key, jsonObject);
            }

            earthTransaction.Commit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static object? GetValueFromDsi(Transaction trans, ObjectId earthworkSetId, Type type)
        {
            try
            {
                // The caller owns the transaction; opening the id first makes a bad id fail here,
                // inside the try.
                earthworkSetId.GetObject(OpenMode.ForRead);
                using var storageManager = new StorageManager(Common.GetDrawingDb(), trans, earthworkSetId);
                return JsonConvert.DeserializeObject(storageManager.Read(DrawingStorage.Key), type);
            }
            catch (System.Exception)
            {
                // Any failure, such as a missing entry or JSON that does not match the type,
                // yields null instead of an exception.
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool TryFormatSigned(NumericFieldFormattings? formatInfo, string f, out string v)
        {
            // v stays empty on every path that does not set it, including the default switch case,
            // which still returns true.
            v = string.Empty;

            if (formatInfo != null)
            {
                // Both signs are stripped from the pattern, so "-0.00" becomes "0.00".
                var regex = new Regex(@"\+|\-");
                string str = regex.Replace(f, "").Replace("+", "");

                if (formatInfo.Sign != null)
                {
                    // The parse ignores case, and a name that is not in Sign throws out of this
                    // method.
                    Sign numberSign = (Sign)Enum.Parse(typeof(Sign), formatInfo.Sign, true);

                    if (numberSign.Equals(Sign.UseDrawingSetting))
                    {
                        // UseDrawingSetting defers to the SignStatus value.
                        numberSign = SignStatus;
                    }

                    switch (numberSign)
                    {
                        case Sign.SuffixCutFill:
                            v = string.Format("{0}{1}{2}", str + " C", str + " F", f);
                            break;

                        case Sign.BracketNegative:
                            // The interpolated string with doubled braces yields the literal
                            // "{2}{0}{1}", so f comes first: f = "0.0" gives "0.00.0(0.0)".
                            v = string.Format($"{{2}}{{0}}{{1}}", str, "(" + str + ")", f);
                            break;

                        case Sign.SignAlways:
                            v = string.Format($"{{2}}{{0}}{{1}}", str, str, f);
                            break;

                        default:
                            break;
                    }
                }
                else
                {
                    // With no sign given, the result joins str, then str prefixed with "+", then
                    // f.
                    v = string.Format("{0}{1}{2}", str, "+" + str, f);
                }

                return true;
            }

            // A null formatInfo returns false with an empty v.
            return false;
        }

        #endregion HELPERS

    }
}
