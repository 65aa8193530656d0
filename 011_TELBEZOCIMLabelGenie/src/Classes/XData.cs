/*
 * Stores LabelGenie data inside an AutoCAD drawing in two places. A label marker is serialized to
 * JSON, wrapped in a one-value ResultBuffer and kept as an Xrecord in an object's extension
 * dictionary under a fixed key. TryGetMark reads that Xrecord back and deserializes it, and
 * EraseMark removes the entry. The settings file is kept as a serialized string in the drawing's
 * custom summary properties and read back by ToSettingsFile. Marker and Xrecord methods use the
 * caller's transaction, while the two settings methods start and commit their own.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Extensions;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.CIM.LabelGenie.Classes
{
    //http://gmlib.codeplex.com/SourceControl/changeset/view/9482a0b499b7#libgmpython/xdata.py

    internal static class XData
    {
        /// <summary>
        /// Opens the object for write inside the caller's active transaction, then hands the work
        /// to the DBObject overload.
        /// </summary>
        public static void Set(Transaction acTrans, ObjectId o, string key, ResultBuffer value)
        {
            using (var dbo = acTrans.GetObject(o, OpenMode.ForWrite) as DBObject)
            {
                Set(acTrans, dbo, key, value);
            }
        }
        /// <summary>
        /// The object must already be open for write when it has no extension dictionary, since one
        /// is created here first; the ObjectId overload ensures this.
        /// </summary>
        public static void Set(Transaction acTrans, DBObject dbo, string key, ResultBuffer value)
        {
            //LLG-233 a warning is thrown from Autodesk. This fixes it.
            if(dbo.ExtensionDictionary.IsNull)
            {
                dbo.CreateExtensionDictionary();
            }

            using (var acXDict = acTrans.GetObject(dbo.ExtensionDictionary, OpenMode.ForWrite) as DBDictionary)
            using (var acXrec = new Xrecord())
            {
                // SetAt replaces any entry already stored under key, so calling Set twice leaves
                // only the latest Xrecord. The new Xrecord is then registered with the transaction
                // so that it is committed or discarded with it, and its data is filled in last.
                acXDict.SetAt(key, acXrec);
                acTrans.AddNewlyCreatedDBObject(acXrec, true);
                acXrec.Data = value;
            }
        }
        /// <summary>
        /// The marker is stored under this key; EraseMark and TryGetMark must use the same string.
        /// </summary>
        public static void SetMark(this DBObject o, Transaction acTrans, LabelMarker value)
        {
            XData.Set(
                acTrans: acTrans,
                dbo: o,
                key: "TELBEZO_LABELGENIE_OBJECT",
                value: value.ToResultBuffer());
        }
        public static void SetMark(this ObjectId o, Transaction acTrans, LabelMarker value)
        {
            XData.Set(
                acTrans: acTrans,
                o: o,
                key: "TELBEZO_LABELGENIE_OBJECT",
                value: value.ToResultBuffer());
        }
        public static void EraseMark(this ObjectId o, Transaction acTrans)
        {
            // The object is opened for read and upgraded only when an extension dictionary has to
            // be created, so objects that already have one are not opened for write.
            using (var dbo = acTrans.GetObject(o, OpenMode.ForRead) as DBObject)
            {
                if (dbo.ExtensionDictionary.IsNull)
                {
                    dbo.UpgradeOpen();
                    dbo.CreateExtensionDictionary();
                }

                using (var acXDict = acTrans.GetObject(dbo.ExtensionDictionary, OpenMode.ForWrite) as DBDictionary)
                {
                    // The Contains check skips the removal when the key is absent, so erasing an
                    // unmarked object changes nothing beyond the dictionary creation above.
                    if (acXDict.Contains("TELBEZO_LABELGENIE_OBJECT"))
                        acXDict.Remove("TELBEZO_LABELGENIE_OBJECT");
                }
            }
        }

        public static ResultBuffer Get(Transaction acTrans, ObjectId o, string key)
        {
            using (var dbo = acTrans.GetObject(o, OpenMode.ForRead) as DBObject)
            {
                return Get(acTrans, dbo, key);
            }
        }
        /// <summary>
        /// Returns null when the object has no extension dictionary, when the key is absent or when
        /// the stored id is null; otherwise it returns the Xrecord's data buffer.
        /// </summary>
        public static ResultBuffer Get(Transaction acTrans, DBObject dbo, string key)
        {
            if (dbo.ExtensionDictionary.IsNull)
            {
                return null;
            }
            using (var acXDict = acTrans.GetObject(dbo.ExtensionDictionary, OpenMode.ForRead) as DBDictionary)
            {
                if (acXDict.Contains(key))
                {
                    var ret = acXDict.GetAt(key);
                    if (!ret.IsNull)
                    {
                        using (var acXrec = acTrans.GetObject(ret, OpenMode.ForRead) as Xrecord)
                        {
                            return acXrec.Data;
                        }
                    }
                }
                return null;
            }
        }
        public static bool TryGetMark(this DBObject o, Transaction acTrans, out LabelMarker value)
        {
            var data = Get(acTrans, o, "TELBEZO_LABELGENIE_OBJECT");
            if (data == null)
            {
                value = null;
                return false;
            }

            // An entry that is present but unreadable also yields false, through TryGet.
            return TryGet(data, out value);
        }
        public static bool TryGetMark(this ObjectId o, Transaction acTrans, out LabelMarker value)
        {
            var data = Get(acTrans, o, "TELBEZO_LABELGENIE_OBJECT");
            if (data == null)
            {
                value = null;
                return false;
            }

            return TryGet(data, out value);
        }
        /// <summary>
        /// Writing replaces any earlier value under this property name, which must match the name
        /// read in ToSettingsFile. The settings' edit state is reset after the new summary info is
        /// assigned.
        /// </summary>
        public static void ToDatabase(this SettingsFile value, Database acDB)
        {
            //https://adndevblog.typepad.com/autocad/2012/05/how-to-read-and-write-custom-drawing-properties-using-net.html

            using (Transaction acTrans = acDB.TransactionManager.StartTransaction())
            {
                DatabaseSummaryInfoBuilder infoBuilder = new DatabaseSummaryInfoBuilder(acDB.SummaryInfo);
                infoBuilder.CustomPropertyTable["TELBEZO_LABELGIE_SETTINGS"] = value.Serialize();
                acDB.SummaryInfo = infoBuilder.ToDatabaseSummaryInfo();

                value.ResetEdit();
                acTrans.Commit();
            }
        }
        public static SettingsFile ToSettingsFile(this Database acDB)
        {
            //https://adndevblog.typepad.com/autocad/2012/05/how-to-read-and-write-custom-drawing-properties-using-net.html

            using (Transaction acTrans = acDB.TransactionManager.StartTransaction())
            {
                DatabaseSummaryInfoBuilder infoBuilder = new DatabaseSummaryInfoBuilder(acDB.SummaryInfo);
                // Returns null both when the property is missing and when its text fails to
                // deserialize, so callers cannot tell the two cases apart.
                if (infoBuilder.CustomPropertyTable.Contains("TELBEZO_LABELGIE_SETTINGS") &&
                    SettingsFile.TryDeserialize(infoBuilder.CustomPropertyTable["TELBEZO_LABELGIE_SETTINGS"] as string, out SettingsFile ret))
                {
                    acTrans.Commit();
                    return ret;
                }
                 
                acTrans.Commit();
                return null;
            }
        }

        public static ResultBuffer ToResultBuffer(this LabelMarker value)
        {
            string data = JsonConvert.SerializeObject(value);
            // The whole marker becomes a single Text-coded string, which is the only form TryGet
            // accepts.
            return new ResultBuffer(new TypedValue[] { new TypedValue((int)DxfCode.Text, data) });
        }
        public static bool TryGet(this ResultBuffer value, out LabelMarker lgMarker)
        {
            // Only the first value is inspected, and it must be Text-coded. Any JSON error is
            // caught, so the method returns false with lgMarker set to null instead of throwing.
            var values = value.AsArray();
            if (values.Length > 0 && values[0].TypeCode == (int)DxfCode.Text)
            {
                try
                {
                    lgMarker = JsonConvert.DeserializeObject<LabelMarker>(values[0].Value as string);
                    return true;
                }
                catch
                {
                }
            }
            lgMarker = null;
            return false;
        }

		public static void EvaluateFields(this DBObject item, Transaction tr)
		{
			// Objects without fields are left alone. Any failure while fetching or evaluating the
			// field is swallowed, so a failed evaluation leaves the object as it was.
			if (item.HasFields)
			{
				try
				{
					var refItemId = item.GetField();
					using (var field = tr.GetObject(refItemId, OpenMode.ForWrite) as Field)
						field.Evaluate();
				}
				catch
				{

				}
			}
		}
	}
}
