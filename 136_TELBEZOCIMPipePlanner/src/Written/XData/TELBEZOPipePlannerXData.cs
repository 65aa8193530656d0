using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// The planner's XData layer: each pipe and structure keeps its XDataParts record in its XData under the
    /// application TELBEZO_PIPEPLANNER, as JSON text split into strings of at most 255 characters (what an XData string
    /// holds). A record read once stays with its part until it is written back.
    /// </summary>
    public static class TELBEZOPipePlannerXData
    {
        public const string ApplicationName = "TELBEZO_PIPEPLANNER";

        private const int ChunkLength = 255;

        private static readonly ConditionalWeakTable<DBObject, XDataParts> Records = new ConditionalWeakTable<DBObject, XDataParts>();

        /// <summary>The part's record: what its XData holds, over a record made from the part itself.</summary>
        public static XDataParts Get(DBObject dbObject)
        {
            return Records.GetValue(dbObject, Read);
        }

        /// <summary>Writes the record into its part's XData (registering the application in the drawing first).</summary>
        public static void Set(XDataParts record)
        {
            DBObject part = record.Part ?? throw new ArgumentException("The record belongs to no part.", nameof(record));
            string previous = record.HashCode;
            record.HashCode = string.Empty;
            record.PreviousHash = string.Empty;
            record.HashCode = Hash(JsonConvert.SerializeObject(record));
            record.PreviousHash = previous;

            RegisterApplication(part.Database);
            if (!part.IsWriteEnabled) part.UpgradeOpen();

            var values = new List<TypedValue>();
            if (part.XData != null)
            {
                // The other applications' XData stays as it was.
                var all = part.XData.AsArray();
                for (int i = 0; i < all.Length; i++)
                {
                    if (all[i].TypeCode == (short)DxfCode.ExtendedDataRegAppName && ApplicationName.Equals(all[i].Value as string, StringComparison.OrdinalIgnoreCase))
                    {
                        for (i++; i < all.Length && all[i].TypeCode != (short)DxfCode.ExtendedDataRegAppName; i++) { }
                        i--;
                        continue;
                    }
                    values.Add(all[i]);
                }
            }
            values.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, ApplicationName));
            string json = JsonConvert.SerializeObject(record);
            for (int start = 0; start < json.Length; start += ChunkLength)
            {
                values.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString, json.Substring(start, Math.Min(ChunkLength, json.Length - start))));
            }
            part.XData = new ResultBuffer(values.ToArray());
        }

        private static XDataParts Read(DBObject dbObject)
        {
            var record = XDataParts.FromPart(dbObject);
            ResultBuffer buffer = dbObject.GetXDataForApplication(ApplicationName);
            if (buffer != null)
            {
                string json = string.Concat(buffer.AsArray().Where(v => v.TypeCode == (short)DxfCode.ExtendedDataAsciiString).Select(v => (string)v.Value));
                if (!string.IsNullOrEmpty(json))
                {
                    JsonConvert.PopulateObject(json, record, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
                }
            }
            return record;
        }

        private static void RegisterApplication(Database database)
        {
            if (database == null) return;
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                var table = (RegAppTable)transaction.GetObject(database.RegAppTableId, OpenMode.ForRead);
                if (!table.Has(ApplicationName))
                {
                    table.UpgradeOpen();
                    var record = new RegAppTableRecord { Name = ApplicationName };
                    table.Add(record);
                    transaction.AddNewlyCreatedDBObject(record, true);
                }
                transaction.Commit();
            }
        }

        private static string Hash(string text)
        {
            using (var sha = SHA1.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text))).Replace("-", string.Empty);
            }
        }
    }
}
