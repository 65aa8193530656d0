namespace TELBEZO.CIM.SurveyTemplateManager.Classes
{
	using Autodesk.AutoCAD.ApplicationServices;
	using Autodesk.AutoCAD.Colors;
	using Autodesk.AutoCAD.DatabaseServices;
	using Autodesk.Civil.ApplicationServices;
	using Autodesk.Civil.DatabaseServices;
	using Autodesk.Civil.DatabaseServices.Styles;
	using System;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq;
	using TELBEZO.CIM.SurveyTemplateManager.UI;
	using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

	/// <summary>
	/// Utility functions to create new point description keys
	/// </summary>
	internal class DescriptionKeySetFunctions
	{
		/// <summary>
		/// Check the point description key set whether is exist
		/// </summary>
		/// <param name="pointDescriptionKeySetName">point description key set name</param>
		/// <returns>bool</returns>
		internal static bool CheckPointDescriptionKeySetExist(string pointDescriptionKeySetName)
		{
			Document doc = Application.DocumentManager.MdiActiveDocument;
			PointDescriptionKeySetCollection peSets = PointDescriptionKeySetCollection.GetPointDescriptionKeySets(doc.Database);
			if (peSets.Contains(pointDescriptionKeySetName))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Get the point description key set by name
		/// </summary>
		/// <param name="pointDescriptionKeySetName">point description key set name</param>
		/// <returns>PointDescriptionKeySet</returns>
		private static PointDescriptionKeySet GetPointDescriptionKeySetByName(string pointDescriptionKeySetName)
		{
			// Start a transaction
			PointDescriptionKeySet objPDKSet = null;
			using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
			{
				// GetObject is called on the ObjectId while this transaction is the top one, so
				// the set is opened inside it; the ObjectId is later reopened in a new transaction
				// by the caller.
				objPDKSet = GetPointDescriptionKeySetObjectId(pointDescriptionKeySetName).GetObject(OpenMode.ForWrite) as PointDescriptionKeySet;
				// Commit the transaction.
				tr.Commit();
			}
			// return the point description key set object
			return objPDKSet;
		}

		/// <summary>
		/// Get the point description key set object ID by its name
		/// </summary>
		/// <param name="pointDescriptionKeySetName">point description key set name</param>
		/// <returns>ObjectId</returns>
		private static ObjectId GetPointDescriptionKeySetObjectId(string pointDescriptionKeySetName)
		{			
			Document doc = Application.DocumentManager.MdiActiveDocument;
			PointDescriptionKeySetCollection peSets = PointDescriptionKeySetCollection.GetPointDescriptionKeySets(doc.Database);
			// check whether pointDescriptionKeySetName is exist
			if (peSets.Contains(pointDescriptionKeySetName))
			{
				//get PointDescriptionKeySetCollection object
				return peSets[pointDescriptionKeySetName];
			}
			else
			{
				// return a new PointDescriptionKeySetCollection object 
				return peSets.Add(pointDescriptionKeySetName);
			} 
		}

		/// <summary>
		/// Create point description keys within point description key set
		/// </summary>
		/// <param name="pointDescriptionKeySetName">point description key set name</param>
		/// <param name="updateStyles">A bool that indicates whether missing styles are created and point style markers are updated</param>
		/// <param name="customizedPointDescriptionKeys">A DataTable containing customized point description key information</param>
		/// <param name="defaultPointDescriptionKeys">A DataTable containing default point description key information</param>
		/// <param name="pointsToDelete">A DataTable containing the codes of point description keys that should be removed</param>
		internal static void CreateCustomizedPointDescriptionKey(string pointDescriptionKeySetName, bool updateStyles, DataTable customizedPointDescriptionKeys, DataTable defaultPointDescriptionKeys = null, DataTable pointsToDelete = null, DataTable pointsToAdd = null)
		{
			// This call creates the set when no set has this name, so the rest of the method
			// always has a set to update.
			GetPointDescriptionKeySetByName(pointDescriptionKeySetName);
			ObjectId objPDKSetId = GetPointDescriptionKeySetObjectId(pointDescriptionKeySetName);

			Document doc = Application.DocumentManager.MdiActiveDocument;
			Database db = doc.Database;
			// Start a transaction
			using (Transaction tr = db.TransactionManager.StartTransaction())
			{
				// get PointDescriptionKeySetCollection object
				PointDescriptionKeySet pDKSetCollection = tr.GetObject(objPDKSetId, OpenMode.ForWrite) as PointDescriptionKeySet;
				// create all description keys
				List<CustomizedPointDescriptionKey> ptDesKeys = GetCustomizedPointDescriptionKey(customizedPointDescriptionKeys, updateStyles);
				// Customized keys are written first and default keys after them, so a default row
				// with the same code overwrites the customized settings for that code.
				foreach (CustomizedPointDescriptionKey item in ptDesKeys)
				{
					UpdatePointDescriptionKey(tr, pDKSetCollection, item);
				}
				
				//create specified default point description keys
				if (defaultPointDescriptionKeys != null)
				{
					List<CustomizedPointDescriptionKey> defaultPointDescriptionKey = GetCustomizedPointDescriptionKey(defaultPointDescriptionKeys,updateStyles);                    
					foreach (CustomizedPointDescriptionKey des in defaultPointDescriptionKey)
					{
						UpdatePointDescriptionKey(tr, pDKSetCollection, des);
					}
				}
				// remove the point description keys with input codes
				if (pointsToDelete != null)
				{
					// Removal runs last, so a code listed for deletion is removed even if a
					// customized or default row created it above.
					foreach (DataRow row in pointsToDelete.Rows)
					{
						// Column 0 of each delete row holds the key code.
						RemovePointDescriptionKey(pDKSetCollection, row[0].ToString());
					}
				}
				// Commit the transaction.
				tr.Commit();
			}
		}
		
		/// <summary>
		/// Get the customized point description keys from point description key set.
		/// </summary>
		/// <param name="tbl">input point description key set</param>
		/// <param name="updateStyles">A bool that indicates whether missing styles are created and point style markers are updated</param>
		/// <returns>List of CustomizedPointDescriptionKey</returns>
		private static List<CustomizedPointDescriptionKey> GetCustomizedPointDescriptionKey(DataTable tbl, bool updateStyles)
		{
			List<CustomizedPointDescriptionKey> ptDesKeys = new List<CustomizedPointDescriptionKey>();
			// Layers, point styles and label styles are read once before the loop; styles created
			// while rows are processed are not in these lists, so a later row naming the same
			// style goes through CreatePointStyle or AddPointLabelStyle again, which return the
			// existing style by name.
			List<LayerTableRecord> layerTablesRecords = DrawingDetails.GetLayerList();
			List<Autodesk.Civil.DatabaseServices.Styles.PointStyle> pointStyles = DrawingDetails.GetPointStyleList();
			List<LabelStyle> labelStyles = DrawingDetails.GetLabelStyleList();
			foreach (DataRow row in tbl.Rows)
			{
				CustomizedPointDescriptionKey pDKey = new CustomizedPointDescriptionKey();
				pDKey.Code = row[0].ToString();

				// set the point style
				pDKey.PointStyleId = GetPointStyleIdByName(row[1].ToString(), pointStyles);
				// The non-displayable marker or an empty name means the key has no point style;
				// this overrides any style found by that name.
				if (row[1].ToString().Equals(Utils.NON_DISPLAYABLE_STR, System.StringComparison.InvariantCultureIgnoreCase) || string.IsNullOrEmpty(row[1].ToString()))
				{
					pDKey.PointStyleId = ObjectId.Null;
				}
				else if (pDKey.PointStyleId == ObjectId.Null && updateStyles)
				{
					// Column 2 is the marker block name used for the new style.
					pDKey.PointStyleId = CreatePointStyle(row[1].ToString(), row[2].ToString());
				}
				else if (updateStyles)
				{
					Autodesk.Civil.DatabaseServices.Styles.PointStyle pStyle = DrawingDetails.GetPointStyle(pDKey.PointStyleId);
					// The marker is only rewritten when the block name differs, compared
					// case-sensitively.
					if (!pStyle.MarkerSymbolName.Equals(row[2].ToString()))
					{
						UpdatePointStyleMarkerSymbol(pStyle.ObjectId, row[2].ToString());
					}
				}

				// set the point label style
				pDKey.PointLabelStyleId = GetPointLabelIdByName(row[3].ToString(), labelStyles);
				// Same rule as the point style: the non-displayable marker or an empty name gives
				// the key no label style.
				if (row[3].ToString().Equals(Utils.NON_DISPLAYABLE_STR, System.StringComparison.InvariantCultureIgnoreCase) || string.IsNullOrEmpty(row[3].ToString()))
				{
					pDKey.PointLabelStyleId = ObjectId.Null;
				}
				else if (pDKey.PointLabelStyleId == ObjectId.Null && updateStyles)
				{
					pDKey.PointLabelStyleId = AddPointLabelStyle(row[3].ToString());
				}

				// set the point format
				pDKey.Format = row[4].ToString();

				// set the point layer
				List<string> ignoreLayers = DrawingDetails.GetIgnoreLayerList();
				// The layer list is reread on every row because GetOrCreateLayerByName may have
				// added a layer for an earlier row.
				layerTablesRecords = DrawingDetails.GetLayerList();
				// A layer on the ignore list is only looked up, never created; if it is absent the
				// survey points layer is used.
				if (ignoreLayers.Contains(row[5].ToString()))
					pDKey.LayerId = GetLayerByName(row[5].ToString(), layerTablesRecords);
				else if (String.IsNullOrEmpty(row[5].ToString()))
					pDKey.LayerId = DrawingDetails.GetLayerSurveyPoints();
				else
					pDKey.LayerId = DrawingDetails.GetOrCreateLayerByName(row[5].ToString());

				// set scale parameter
				pDKey.ScaleOption = Utils.GetParameterString(row[6].ToString(), Utils.DEFAULT_PARAMETER_STR);
				
				// set the fixed scale factor          
				double fixedScaleFactor = 0.0;
				// An unparsable or empty fixed scale factor becomes 1.0, so scaling is left
				// unchanged rather than zeroed.
				if (Double.TryParse(row[7].ToString(), out fixedScaleFactor))
					pDKey.FixedScaleFactor = fixedScaleFactor;
				else
					pDKey.FixedScaleFactor = 1.0;

				// set whether the fixed scale factor is applied
				pDKey.ApplyFixedScaleFactor = Utils.GetBooleanValueFromString(row[8].ToString());

				// set drawing scale
				pDKey.ApplyDrawingScale = Utils.GetBooleanValueFromString(row[9].ToString());

				// set the X,Y scale direction
				pDKey.ApplyScaleXY = Utils.GetBooleanValueFromString(row[10].ToString());

				// set the Z direction
				pDKey.ApplyScaleZ = Utils.GetBooleanValueFromString(row[11].ToString());

				// set marker rotation parameter
				pDKey.MarkerRotationParameter = Utils.GetParameterString(row[12].ToString(), Utils.DEFAULT_PARAMETER_STR);

				// set whether the marker rotation parameter is applied
				pDKey.ApplyMarkerRotationParameter = Utils.GetBooleanValueFromString(row[13].ToString());
				
				// set fixed marker rotation angle
				double fixedMarkerRotationAngle = 0.0;
				// An unparsable marker rotation falls back to 0.0.
				if (double.TryParse(row[14].ToString(), out fixedMarkerRotationAngle))
					pDKey.FixedMarkerRotation = fixedMarkerRotationAngle;
				else
					pDKey.FixedMarkerRotation = 0.0;
				
				// set whether the fixed marker rotation is applied
				pDKey.ApplyFixedMarkerRotation = Utils.GetBooleanValueFromString(row[15].ToString());

				// set label rotation parameter
				pDKey.LabelRotationParameter = Utils.GetParameterString(row[16].ToString(), Utils.DEFAULT_PARAMETER_STR);
				
				// set whether the label rotation parameter is applied
				pDKey.ApplyLabelRotationParameter = Utils.GetBooleanValueFromString(row[17].ToString());
				
				// set fixed label rotation angle
				double fixedLabelRotateAngle = 0.0;
				// An unparsable label rotation falls back to 0.0.
				if (double.TryParse(row[18].ToString(), out fixedLabelRotateAngle))
					pDKey.FixedLabelRotation = fixedLabelRotateAngle;
				else
					pDKey.FixedLabelRotation = 0.0;

				// set whether the fixed label rotation is applied
				pDKey.ApplyFixedLabelRotation = Utils.GetBooleanValueFromString(row[19].ToString());

				// set rotation direction
				pDKey.RotationDirection = Utils.GetAngeRotationString(row[20].ToString());
				
				// add to a list
				ptDesKeys.Add(pDKey);
			}
			// Rows map to keys one to one and in table order; an empty table gives an empty list.
			return ptDesKeys;
		}

		/// <summary>
		/// Update the marker symbol of the point style.
		/// </summary>
		/// <param name="objId">point style object ID</param>
		/// <param name="styleName">marker block name</param>
		private static void UpdatePointStyleMarkerSymbol(ObjectId objId, string styleName)
		{
			// Start a transaction
			using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                // The marker is only changed when the block exists (case-insensitive match);
                // otherwise the transaction is aborted and the style keeps its current marker.
                List<string> blocks = DrawingDetails.GetBlocksNames();
                // Set the block marker only if the block exists
                if (!styleName.Equals(Utils.NON_DISPLAYABLE_STR, System.StringComparison.InvariantCultureIgnoreCase) &&
                  !string.IsNullOrEmpty(styleName) && blocks.Contains(styleName, System.StringComparer.InvariantCultureIgnoreCase))
                {
                    Autodesk.Civil.DatabaseServices.Styles.PointStyle pStyle = tr.GetObject(objId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Styles.PointStyle;
                    pStyle.MarkerType = PointMarkerDisplayType.UseSymbolForMarker;
                    pStyle.MarkerSymbolName = styleName;
                    // Commit the transaction.
                    tr.Commit();
                }
                else
                {
                    // Abort the transaction.
                    tr.Abort();
                }
            }
            
		}
		/// <summary>
		/// Add a new point label style, or get the existing one with the same name.
		/// </summary>
		/// <param name="styleName">input label style</param>
		/// <returns>the object ID of point label style being added. </returns> 
		private static ObjectId AddPointLabelStyle(string styleName)
		{
			// Stays Null only if neither branch assigns, so callers should expect a valid ID in
			// normal use.
			ObjectId newId = ObjectId.Null;
			// Start a transaction
			using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
			{ 
				// Check to see if our style exists, and if not, add it
				if (!CivilApplication.ActiveDocument.Styles.LabelStyles.PointLabelStyles.LabelStyles.Contains(styleName))
					newId = CivilApplication.ActiveDocument.Styles.LabelStyles.PointLabelStyles.LabelStyles.Add(styleName);
				else
					newId = CivilApplication.ActiveDocument.Styles.LabelStyles.PointLabelStyles.LabelStyles[styleName];
				
				// Commit the transaction.
				tr.Commit();
			}
			return newId;
		}
        /// <summary>
        /// Add a new point style, or get the existing one with the same name.
        /// </summary>
        /// <param name="styleName">input point style</param>
        /// <param name="pointMarkerStyleName">marker block name</param>
        /// <returns> return the point style .objectid</returns>
        private static ObjectId CreatePointStyle(string styleName, string pointMarkerStyleName )
		{
			ObjectId newId = ObjectId.Null;
			// Block names are read before the transaction, so the marker check uses the blocks
			// present at that moment.
			List<string> blocks =  DrawingDetails.GetBlocksNames();

			// Start a transaction
			using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
			{
				// Check to see if our style exists, and if not, add it
				if (!CivilApplication.ActiveDocument.Styles.PointStyles.Contains(styleName))
				{
					// create a new style object
					newId = CivilApplication.ActiveDocument.Styles.PointStyles.Add(styleName);

					// get the target style
					Autodesk.Civil.DatabaseServices.Styles.PointStyle pStyle = tr.GetObject(newId, OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Styles.PointStyle;

					//assign the default settings					
					DisplayStyle displayStyle =  pStyle.GetDisplayStylePlan(PointDisplayStyleType.Marker);
					displayStyle.Linetype = "Continuous";
					// Color index 256 with ByLayer makes each component take the color of its
					// layer.
					displayStyle.Color = Color.FromColorIndex(ColorMethod.ByLayer, (short)256);
					
					displayStyle = pStyle.GetDisplayStylePlan(PointDisplayStyleType.Label);
					displayStyle.Linetype = "Continuous";
					displayStyle.Color = Color.FromColorIndex(ColorMethod.ByLayer, (short)256);
										
					displayStyle = pStyle.GetDisplayStyleModel(PointDisplayStyleType.Marker);
					displayStyle.Linetype = "Continuous";
					displayStyle.Color = Color.FromColorIndex(ColorMethod.ByLayer, (short)256);
					
					displayStyle = pStyle.GetDisplayStyleModel(PointDisplayStyleType.Label);
					displayStyle.Linetype = "Continuous";
					displayStyle.Color = Color.FromColorIndex(ColorMethod.ByLayer, (short)256);
					
					displayStyle = pStyle.GetDisplayStyleProfile();
					displayStyle.Linetype = "Continuous";
					displayStyle.Color = Color.FromColorIndex(ColorMethod.ByLayer, (short)256);
					
					displayStyle = pStyle.GetDisplayStyleSection();
					displayStyle.Linetype = "Continuous";
					displayStyle.Color = Color.FromColorIndex(ColorMethod.ByLayer, (short)256);
					
					// set the marker display style
					if(!string.IsNullOrEmpty(pointMarkerStyleName) && !pointMarkerStyleName.Equals(Utils.NON_DISPLAYABLE_STR, System.StringComparison.CurrentCultureIgnoreCase) &&
						blocks.Contains(pointMarkerStyleName, System.StringComparer.InvariantCultureIgnoreCase))
					{
						pStyle.MarkerType = PointMarkerDisplayType.UseSymbolForMarker;
						pStyle.MarkerSymbolName = pointMarkerStyleName;
					}
					else
					{
						// When the block is missing, empty or non-displayable, the new style falls
						// back to an X custom marker so it always has a visible marker.
						pStyle.MarkerType = PointMarkerDisplayType.UseCustomMarker;
						pStyle.CustomMarkerStyle = CustomMarkerType.CustomMarkerX;
					}
				}
				else
					newId = CivilApplication.ActiveDocument.Styles.PointStyles[styleName];

				// Commit the transaction.
				tr.Commit();
			}
			// return the new objectId
			return newId;
		}

		/// <summary>
		/// Get the point object label object id by its name
		/// </summary>
		/// <param name="labelStyleName">point label name</param>
		/// <returns>ObjectId</returns>
		private static ObjectId GetPointLabelIdByName(string labelStyleName, List<LabelStyle> labelList )
		{
			// Name matching is exact and case-sensitive, so a name differing only in case is
			// treated as missing and may lead to a new style being added.
			if (labelList.Any(l => l.Name.Equals(labelStyleName)))
				return labelList.FirstOrDefault(l => l.Name.Equals(labelStyleName)).ObjectId;
			else
				return ObjectId.Null;
		}

		/// <summary>
		/// Get the point style object ID by its name.
		/// </summary>
		/// <param name="pointStyleName">point style</param>
		/// <returns>ObjectId</returns>
		private static ObjectId GetPointStyleIdByName(string pointStyleName, List<Autodesk.Civil.DatabaseServices.Styles.PointStyle> pointList)
		{
			// Exact, case-sensitive match; the first style with the name wins.
			if (pointList.Any(p => p.Name.Equals(pointStyleName)))
				return pointList.FirstOrDefault(p => p.Name.Equals(pointStyleName)).ObjectId;
			else
				return ObjectId.Null;
		}

		/// <summary>
		/// Get the layerId by its name.
		/// </summary>
		/// <param name="layerName">layer name</param>
		/// <returns>ObjectId</returns>
		private static ObjectId GetLayerByName(string layerName, List<LayerTableRecord> layerList)
		{
			// Exact, case-sensitive layer match; a miss falls back to the survey points layer
			// instead of Null.
			LayerTableRecord layer = layerList.FirstOrDefault(l => l.Name.Equals(layerName));
			if (layer != null)
			{
				return layer.ObjectId;
			}
			else
			{
				return DrawingDetails.GetLayerSurveyPoints();
			}
		}

		/// <summary>
		/// Update the point description key.
		/// </summary>
		/// <param name="tr">transaction</param>
		/// <param name="pdkSet">point description key set</param>
		/// <param name="ptDesKey">Customized point description key</param>
		internal static void UpdatePointDescriptionKey(Transaction tr, PointDescriptionKeySet pdkSet, CustomizedPointDescriptionKey ptDesKey)
		{
			ObjectId objId = GetPointDescriptionKeyId(pdkSet, ptDesKey.Code);
			// Opened for write in the caller's transaction, so the changes persist only when that
			// transaction commits.
			PointDescriptionKey pdk = tr.GetObject(objId, OpenMode.ForWrite) as PointDescriptionKey;
			// update the point description key
			UpdatePointDescriptionKeyProperties(pdk, ptDesKey);
		}

		/// <summary>
		/// Update the point description key with the input parameters.
		/// </summary>
		/// <param name="pdk">point description key object</param>
		/// <param name="ptDesKey">CustomizedPointDescriptionKey ptDesKey</param>
		private static void UpdatePointDescriptionKeyProperties(PointDescriptionKey pdk, CustomizedPointDescriptionKey ptDesKey)
		{            
			pdk.Code = ptDesKey.Code;
            pdk.StyleId = ptDesKey.PointStyleId;
            // Style, label style, layer and scale parameter are always applied, even when the ID
            // is Null for a non-displayable entry.
            pdk.ApplyStyleId = true;
            pdk.LabelStyleId = ptDesKey.PointLabelStyleId;
            pdk.ApplyLabelStyleId = true;          
            // An empty format keeps whatever format the key already had instead of clearing it.
            if (!string.IsNullOrEmpty(ptDesKey.Format))
                pdk.Format = ptDesKey.Format;
            pdk.LayerId = ptDesKey.LayerId;
            pdk.ApplyLayerId = true;
            pdk.ScaleParameter = ptDesKey.ScaleOption;
            pdk.ApplyScaleParameter = true;
            pdk.FixedScaleFactor = ptDesKey.FixedScaleFactor;
            pdk.ApplyFixedScaleFactor = ptDesKey.ApplyFixedScaleFactor;
            pdk.ApplyDrawingScale = ptDesKey.ApplyDrawingScale;
            pdk.ApplyScaleXY = ptDesKey.ApplyScaleXY;
            pdk.ApplyScaleZ = ptDesKey.ApplyScaleZ;
            pdk.MarkerRotationParameter = ptDesKey.MarkerRotationParameter;
            pdk.ApplyMarkerRotationParameter = ptDesKey.ApplyMarkerRotationParameter;
            pdk.FixedMarkerRotation = ptDesKey.FixedMarkerRotation;
            pdk.ApplyFixedMarkerRotation = ptDesKey.ApplyFixedMarkerRotation;
            pdk.LabelRotationParameter = ptDesKey.LabelRotationParameter;
            pdk.ApplyLabelRotationParameter = ptDesKey.ApplyLabelRotationParameter;
            pdk.FixedLabelRotation = ptDesKey.FixedLabelRotation;
            pdk.ApplyFixedLabelRotation = ptDesKey.ApplyFixedLabelRotation;
            pdk.RotationDirection = ptDesKey.RotationDirection;
		}
		
		/// <summary>
		/// Get the point description key Id in the point description key set.
		/// </summary>
		/// <param name="pdkSet">point description key set object</param>
		/// <param name="descripKey">point description key</param>
		/// <returns>ObjectId</returns>
		private static ObjectId GetPointDescriptionKeyId(PointDescriptionKeySet pdkSet, string descripKey)
		{
			// Both branches fall back to the other call if the first throws, so a code that
			// Contains misjudges still resolves to an existing key or a newly added one.
			if (pdkSet.Contains(descripKey))
			{
				try { return pdkSet[descripKey]; }
				catch { return pdkSet.Add(descripKey); }
			}
			else
			{
				try { return pdkSet.Add(descripKey); }
				catch { return pdkSet[descripKey]; }
			}
		}

		/// <summary>
		/// Remove the point description key from point description key set.
		/// </summary>
		/// <param name="pdkSet">point description key set object</param>
		/// <param name="pdKey">point description key</param>
		internal static void RemovePointDescriptionKey(PointDescriptionKeySet pdkSet, string pdKey)
		{
			// Start a transaction
			using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
			{
				// GetPointDescriptionKeyId adds the key when it is missing, so removing a code
				// that is not in the set first creates it and then removes it again within this
				// transaction.
				ObjectId objId = GetPointDescriptionKeyId(pdkSet, pdKey);
				// Only removes the key when the set holds the ID returned above.
				if (pdkSet.Contains(objId))
				{
					pdkSet.Remove(objId);
				}
				// Commit the transaction.
				tr.Commit();
			}
		}
	}
}
