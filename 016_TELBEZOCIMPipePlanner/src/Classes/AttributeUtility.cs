/*
 * Builds the list of attributes that pipe network parts expose, and reads and writes their values
 * on pipes and structures. GetAllPartAttributes joins three sets into one list with unique,
 * increasing Ids: built-in attributes, custom part-data fields found in the drawing, and rule
 * attributes. GetPipeInOutAttributes expands each Pipe_In or Pipe_Out template into attributes for
 * the structures' connected pipes. Reads go through GetAttributeValue (one part and one name) or
 * GetAttributeValues (many parts), which both dispatch on AttributeGroup in GetPartAttributeValue;
 * writes go through SetAttributeValue. Calculated fields come from a pipe's sampled depths rather
 * than from the drawing object, and most failures give an empty string or false instead of an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.PipePlanner.Enums;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public static class AttributeUtility
    {

        #region " Private Fields "

        internal static List<AttributeValue> AttributeValues = new List<AttributeValue>();
        internal static DataTable AttributeTable;
        #endregion
        #region " Private Methods "
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<PartAttribute> GetAllPartAttributes()
        {
            // Ids are handed out in blocks: each later group starts one past the highest Id so
            // far. For example, if the built-in attributes end at Id 40 and three custom fields
            // get 41 to 43, rule attributes start at 44. Max throws on an empty list, so
            // GetAttributes must return at least one attribute.
            var partAttributes = new List<PartAttribute>();
            var attribute = new PartAttribute();
            partAttributes.AddRange(attribute.GetAttributes().ToList());
            partAttributes.AddRange(GetCustomPartDataAttributes(partAttributes.Max(x => x.Id) + 1));
            var rules = new PartRules();
            partAttributes.AddRange(rules.GetRuleAttributes(partAttributes.Max(x => x.Id) + 1));
            return partAttributes;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<PartAttribute> GetPipeInOutAttributes(List<PartAttribute> partAttributes)
        {
            var structureParts = new List<PipeNetworkPart>();
            var pipeInOutAttributes = new List<PartAttribute>();

            // Structures from every network are pooled into one list, so each generated pipe-in or
            // pipe-out attribute covers structures across all networks.
            var networks = PipeNetworkUtility.GetNetworks();

            foreach (var network in networks)
            {
                structureParts.AddRange(PipeNetworkUtility.GetNetworkParts(network, NetworkType.Structure));
            }

            // With no structures in the drawing, no attributes are generated and an empty list is
            // returned.
            if (structureParts != null && structureParts.Count() > 0)
            {
                //Populate Pipe In and Pipe Out other fields
                foreach (var partAttribute in partAttributes.Where(x => x.AttributeGroup == AttributeGroup.Pipe_In || x.AttributeGroup == AttributeGroup.Pipe_Out).ToList())
                {
                    // The base Id is the larger of the template list's highest Id and the highest
                    // Id generated so far (0 before the first batch). This keeps each batch's Ids
                    // above every Id already in use.
                    var lst = PartAttribute.CreatePipeInOutAttributes(structureParts, Math.Max(partAttributes.Max(x => x.Id), pipeInOutAttributes.Select(x => x.Id).DefaultIfEmpty(0).Max()), partAttribute.Name, partAttribute.AttributeGroup, partAttribute);
                    if (lst != null && lst.Count() > 0)
                    {
                        for (int i = 0; i < lst.Count(); i++)
                        {
                            // Each generated copy shares its template's getter and setter. The
                            // copies differ in PipeIndex, which the read and write paths pass to
                            // these delegates to pick the connected pipe.
                            lst[i].GetValuePipeInOut = partAttribute.GetValuePipeInOut;
                            lst[i].SetValuePipeInOut = partAttribute.SetValuePipeInOut;
                            pipeInOutAttributes.Add(lst[i]);
                        }
                    }
                }
            }
            return pipeInOutAttributes;
        }

        /// <summary>
        /// Sets the value of the attribute specified.
        /// </summary>
        /// <param name="dbObject">Pipe or Structure object to set the value on</param>
        /// <param name="civilDocument">CivilDocument</param>
        /// <param name="document">Document</param>
        /// <param name="transaction">Transaction</param>
        /// <param name="partAttribute">PartAttribute object to set the value for</param>
        /// <param name="value">Value to set</param>
        /// <param name="isDms">Is a project dms setting</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool SetAttributeValue(DBObject dbObject, CivilDocument civilDocument, Document document, Transaction transaction, PartAttribute partAttribute, string value, bool isDms = false)
        {
            // Any exception in the dispatch below is swallowed, and the method then returns false.
            try
            {
                // A PartData attribute with its own setter uses that setter. Otherwise the field
                // is found by its PartFieldContextType and written through SetPartDataValue
                // without unit conversion.
                if (partAttribute.AttributeGroup == AttributeGroup.PartData)
                {
                    if (partAttribute.SetValue != null)
                    {
                        return partAttribute.SetValue(dbObject, transaction, partAttribute.Name, value);
                    }
                    return SetPartDataValue(dbObject, value, partAttribute.PartFieldContextType, null);
                }
                else if (partAttribute.AttributeGroup == AttributeGroup.Rules)
                {
                    var rules = new PartRules();
                    // A new PartRules instance is made for each call, and the rule is looked up by
                    // the attribute's name.
                    return rules.SetRuleValue(partAttribute.Name, transaction, dbObject, value);
                }
                else if (partAttribute.AttributeGroup == AttributeGroup.Pipe_In || partAttribute.AttributeGroup == AttributeGroup.Pipe_Out)
                {
                    // A Pipe_In or Pipe_Out attribute without a SetValuePipeInOut delegate drops
                    // out of this branch and returns false.
                    if (partAttribute.SetValuePipeInOut != null)
                    {
                        return partAttribute.SetValuePipeInOut(dbObject, transaction, partAttribute.Name, value, partAttribute.PipeIndex);
                    }
                }
                else if (partAttribute.AttributeGroup == AttributeGroup.Catchment)
                {
                    var attributeName = partAttribute.Name.ToLowerSafe();

                    // The range number is parsed from the text after the last "range", with the
                    // word "range" itself skipped. If the name has no "range", LastIndexOf returns -1
                    // and Substring throws, which is caught and gives false.
                    var indexOfRange = attributeName.LastIndexOf("range");
                    int rangeIndex;
                    // For "Catchment Range2", lowercasing gives "catchment range2", the substring
                    // from "range" is "range2", and the text after the word is "2". The call below
                    // then receives 1, a zero-based index. If the text is not a number, TryParse
                    // leaves 0 and -1 is passed.
                    Int32.TryParse(attributeName.Substring(indexOfRange).Substring("range".Length), out rangeIndex);

                    return partAttribute.SetCatchmentValue(dbObject, transaction, partAttribute.Name, (rangeIndex - 1), value);
                }
                else
                {
                    if (partAttribute.SetValue != null)
                    {
                        // In DMS mode an angle is parsed to a double and scaled by
                        // PropUnitConverter.AngleConversionFactor before it is written. Other unit
                        // types, or isDms false, pass the text through unchanged. Without a setter
                        // the method returns false.
                        if (isDms && partAttribute.UnitType == UnitType.Angle)
                        {
                            value = (value.GetDoubleFromString() * PropUnitConverter.AngleConversionFactor).ToString();
                        }
                        return partAttribute.SetValue(dbObject, transaction, partAttribute.Name, value);
                    }

                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Gets the attribute value for pipe network part
        /// </summary>
        /// <param name="pipeNetworkPart">PipeNetworkPart to get the attribute value for</param>
        /// <param name="attribute">Attribute name to get the value for</param>
        /// <param name="partAttributes">List of PartAttribute</param>
        /// <param name="dwgDocument">Document</param>
        /// <param name="attributeGroup">AttributeGroup</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AttributeValue GetAttributeValue(PipeNetworkPart pipeNetworkPart, string attribute, List<PartAttribute> partAttributes, Document dwgDocument, AttributeGroup attributeGroup)
        {

            // This default, empty AttributeValue is returned when no attribute matches the name.
            var attributeValue = new AttributeValue();
            using (var transaction = dwgDocument.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    PartAttribute partAttribute = null;
                    var dbObject = Common.GetDbObject(pipeNetworkPart.NetworkPartId, transaction);
                    // Only an object whose exact type is Pipe is handled as a pipe; any other
                    // network object is matched against structure attributes.
                    if (dbObject.GetType() == typeof(Pipe))
                    {
                        //Handle the Rules vs. Attributes that have the same name
                        if (attributeGroup == AttributeGroup.Rules)
                        {
                            // For rules, the requested name is cleaned with CleanAttributeName and
                            // must match a Rules attribute. For other groups, whitespace is
                            // removed, the casing is normalized, and pipe-in and pipe-out
                            // attributes are excluded. When several attributes match,
                            // FirstOrDefault takes the first one in list order.
                            partAttribute = partAttributes.Where(x => x.Name == attribute.CleanAttributeName()).FirstOrDefault(x => (x.NetworkType == NetworkType.Pipe || x.NetworkType == NetworkType.Both) && x.AttributeGroup == attributeGroup);
                        }
                        else
                        {
                            partAttribute = partAttributes.Where(x => x.Name == attribute.RemoveWhiteSpace().ApplyCorrectCaseSensitivity()).FirstOrDefault(x => (x.NetworkType == NetworkType.Pipe || x.NetworkType == NetworkType.Both) && x.AttributeGroup != AttributeGroup.Pipe_In && x.AttributeGroup != AttributeGroup.Pipe_Out);
                        }
                    }
                    else
                    {
                        if (attributeGroup == AttributeGroup.Rules)
                        {
                            partAttribute = partAttributes.Where(x => x.Name == attribute.CleanAttributeName()).FirstOrDefault(x => (x.NetworkType == NetworkType.Structure || x.NetworkType == NetworkType.Both) && x.AttributeGroup == attributeGroup);
                        }
                        else
                        {
                            partAttribute = partAttributes.Where(x => x.Name == attribute.RemoveWhiteSpace().ApplyCorrectCaseSensitivity()).FirstOrDefault(x => (x.NetworkType == NetworkType.Structure || x.NetworkType == NetworkType.Both) && x.AttributeGroup != AttributeGroup.Pipe_In && x.AttributeGroup != AttributeGroup.Pipe_Out);
                        }
                    }

                    // This replaces any match found above. The raw name is compared without
                    // normalizing, and only structure attributes of the requested in or out group
                    // count.
                    if (attributeGroup == AttributeGroup.Pipe_In || attributeGroup == AttributeGroup.Pipe_Out)
                    {
                        partAttribute = partAttributes.Where(x => x.Name == attribute && x.NetworkType == NetworkType.Structure && x.AttributeGroup == attributeGroup).FirstOrDefault();
                    }

                    if (partAttribute != null && partAttribute.AttributeGroup == AttributeGroup.Calculated_Fields)
                    {
                        if (dbObject.GetType() == typeof(Pipe) && pipeNetworkPart.LstPipeDepthsAtInterval != null)
                        {
                            try
                            {
                                // The result is the number of depth samples inside the inclusive
                                // range times the sample interval. For example, depths {1.2, 1.8,
                                // 2.5}, range 1.0 to 2.0 and an interval of 10 give 2 × 10 = 20. A
                                // result of 0 is shown as an empty string.
                                var value = pipeNetworkPart.LstPipeDepthsAtInterval.Count(qtyRange => (qtyRange >= partAttribute.StartRange && qtyRange <= partAttribute.EndRange)) * UserSettings.Default.SampleInterval;
                                attributeValue = new AttributeValue
                                {
                                    PartId = pipeNetworkPart.NetworkPartId,
                                    AttributeId = partAttribute.Id,
                                    AttributeName = partAttribute.Name,
                                    Value = value == 0 ? string.Empty : value.ToString(),
                                    IsReadOnly = partAttribute.IsReadOnly,
                                    DataType = AttributeDataType.DoubleAttribute
                                };
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            // A calculated field on a structure, or on a pipe with no depth
                            // samples, gets an empty, read-only value.
                            attributeValue = new AttributeValue
                            {
                                PartId = pipeNetworkPart.NetworkPartId,
                                AttributeId = partAttribute.Id,
                                AttributeName = attribute,
                                Value = string.Empty,
                                IsReadOnly = true,
                                DataType = AttributeDataType.DoubleAttribute,
                            };
                        }
                    }
                    else if (partAttribute != null)
                    {
                        attributeValue = new AttributeValue
                        {
                            PartId = pipeNetworkPart.NetworkPartId,
                            AttributeId = partAttribute.Id,
                            AttributeName = attribute,
                            Value = GetPartAttributeValue(partAttribute, dbObject, transaction),
                            IsReadOnly = partAttribute.IsReadOnly,
                            DataType = partAttribute.DataType
                        };
                    }
                }
                catch
                {
                    // On any failure the result has PartId and AttributeId set to 0 and an empty,
                    // read-only value, so the caller still gets an entry for the requested name.
                    attributeValue = new AttributeValue
                    {
                        PartId = 0,
                        AttributeId = 0,
                        AttributeName = attribute,
                        Value = string.Empty,
                        IsReadOnly = true
                    };
                }
            }
            return attributeValue;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<AttributeValue> GetAttributeValues(List<PipeNetworkPart> pipeNetworkParts, IEnumerable<PartAttribute> partAttributes)
        {
            var attributeValues = new List<AttributeValue>();
            // Calculated fields only apply to pipe parts, so this first pass runs only when both
            // lists are non-empty.
            var calculatedAttributes = partAttributes.Where(attribute => attribute.AttributeGroup == AttributeGroup.Calculated_Fields).ToList();
            var pipeParts = pipeNetworkParts.Where(part => part.Type == NetworkType.Pipe).ToList();

            if (calculatedAttributes.Count > 0 && pipeParts.Count > 0)
            {
                foreach (var pipeNetworkPart in pipeParts)
                {
                    if (pipeNetworkPart.LstPipeDepthsAtInterval != null)
                    {
                        var index = 1;

                        // A calculated range is kept only if at least one depth sample falls
                        // inside it; ranges with no samples get no entry here.
                        var rangeAttributes = calculatedAttributes.Where(a => pipeNetworkPart.LstPipeDepthsAtInterval.Any(sampleDepth => a.StartRange <= sampleDepth && sampleDepth <= a.EndRange)).ToList();

                        var totalDepth = 0.0;
                        foreach (var rangeAttribute in rangeAttributes)
                        {
                            var depth = pipeNetworkPart.LstPipeDepthsAtInterval.Count(sampleDepth => sampleDepth >= rangeAttribute.StartRange && sampleDepth <= rangeAttribute.EndRange) * UserSettings.Default.SampleInterval;

                            totalDepth += depth;

                            // The range that comes last in list order takes up any length the
                            // samples did not cover, but only when RangeType is ZeroBase. For
                            // example, with a pipe length of 52 and ranges counting 20 and 30, the
                            // total is 50, so the last range becomes 30 + (52 − 50) = 32. If the
                            // counts add up to more than the length, the last range is reduced
                            // instead.
                            if (rangeAttributes.Count == index++)
                            {
                                if (UserSettings.Default.RangeType == RangeType.ZeroBase)
                                {
                                    // This cast assumes DBObject holds the Pipe for a pipe part;
                                    // if it does not, the exception ends processing of the
                                    // remaining pipes in this pass.
                                    var pipeLength = (pipeNetworkPart.DBObject as Pipe).Length2DCenterToCenter;
                                    depth = depth + (pipeLength - totalDepth);
                                }
                            }

                            attributeValues.Add(new AttributeValue
                            {
                                PartId = pipeNetworkPart.NetworkPartId,
                                AttributeId = rangeAttribute.Id,
                                AttributeName = rangeAttribute.DisplayName,
                                Value = depth == 0 ? string.Empty : depth.ToString(),
                                IsReadOnly = rangeAttribute.IsReadOnly,
                                DataType = AttributeDataType.DoubleAttribute
                            });
                        }
                    }
                }
            }

            // Calculated attributes already given a value above are skipped here, so each part
            // holds one entry per attribute id.
            using (var transaction = Common.GetActiveDocument().Database.TransactionManager.StartTransaction())
            {
                // All parts are read in one transaction. An exception for one part skips that
                // part's remaining attributes, keeps the entries already added, and moves on to
                // the next part.
                foreach (var pipeNetworkPart in pipeNetworkParts)
                {
                    try
                    {
                        foreach (var partAttribute in partAttributes)
                        {
                            // This test is the same as the rangeAttributes filter above.
                            if (partAttribute.AttributeGroup == AttributeGroup.Calculated_Fields &&
                                pipeNetworkPart.Type == NetworkType.Pipe &&
                                pipeNetworkPart.LstPipeDepthsAtInterval != null &&
                                pipeNetworkPart.LstPipeDepthsAtInterval.Any(d => partAttribute.StartRange <= d && d <= partAttribute.EndRange))
                                continue;
                            // Calculated fields with no sample in their range still get an entry
                            // here; the value comes from GetPartAttributeValue.
                            attributeValues.Add(new AttributeValue
                            {
                                PartId = pipeNetworkPart.NetworkPartId,
                                AttributeId = partAttribute.Id,
                                AttributeName = partAttribute.DisplayName,
                                Value = GetPartAttributeValue(partAttribute, pipeNetworkPart.DBObject, transaction),
                                IsReadOnly = partAttribute.IsReadOnly,
                                DataType = partAttribute.DataType
                            });
                        }
                    }
                    catch
                    {
                    }
                }
            }
            return attributeValues;
        }

        /// <summary>
        /// Get Attributevalue
        /// </summary>
        /// <param name="partAttribute">PartAttribute</param>
        /// <param name="dbObject">DBObject</param>
        /// <param name="transaction">Transaction</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetPartAttributeValue(PartAttribute partAttribute, DBObject dbObject, Transaction transaction)
        {
            // Values are read by group in this order: PartData, Rules, Pipe_In/Pipe_Out,
            // Catchment, then any other group with a getter. A missing delegate or an exception
            // gives an empty string.
            try
            {

                if (partAttribute.AttributeGroup == AttributeGroup.PartData)
                {
                    if (partAttribute.GetValue != null)
                    {
                        return partAttribute.GetValue(dbObject, transaction, partAttribute.Name);
                    }
                    // Without a custom getter, a PartData value is read from the field that
                    // matches the attribute's context type. This requires the object to be a Part.
                    return GetPartDataValue(dbObject as Part, partAttribute.PartFieldContextType);
                }
                if (partAttribute.AttributeGroup == AttributeGroup.Rules)
                {
                    var rules = new PartRules();
                    return rules.GetRuleValue(partAttribute.Name, transaction, dbObject);
                }
                if (partAttribute.AttributeGroup == AttributeGroup.Pipe_In || partAttribute.AttributeGroup == AttributeGroup.Pipe_Out)
                {
                    if (partAttribute.GetValuePipeInOut != null)
                    {
                        // Before reading, the name is normalized: whitespace is removed, casing is
                        // corrected, and the result is trimmed, passed through RemovePIP and
                        // trimmed again. The write path in SetAttributeValue passes Name
                        // unchanged.
                        return partAttribute.GetValuePipeInOut(dbObject, transaction, partAttribute.Name.RemoveWhiteSpace().ApplyCorrectCaseSensitivity().Trim().RemovePIP().Trim(), partAttribute.PipeIndex);
                    }
                }
                else if (partAttribute.AttributeGroup == AttributeGroup.Catchment)
                {
                    if (partAttribute.GetCatchmentValue != null)
                    {
                        // A catchment read uses the attribute's PipeIndex, while SetAttributeValue
                        // takes the index from the number in the name.
                        return partAttribute.GetCatchmentValue(dbObject, transaction, partAttribute.Name, partAttribute.PipeIndex);
                    }
                }
                else if (partAttribute.GetValue != null)
                {
                    return partAttribute.GetValue(dbObject, transaction, partAttribute.Name);
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        /// Custom part-data fields are collected from the drawing, one attribute per distinct field
        /// name, with Ids numbered upward from startId. In each network only the first pipe and the
        /// first structure are examined, because each inner loop ends with a break.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<PartAttribute> GetCustomPartDataAttributes(int startId)
        {
            var customAttributes = new List<PartAttribute>();

            using (var transaction = Common.GetActiveDocument().Database.TransactionManager.StartTransaction())
            {
                var networkIds = Common.GetCivilDocument().GetPipeNetworkIds().ToList();
                for (int i = 0; i < networkIds.Count; i++)
                {
                    var network = transaction.GetObject(networkIds[i], OpenMode.ForRead) as Network;

                    var pipeIds = network.GetPipeIds().ToList();
                    for (int j = 0; j < pipeIds.Count; j++)
                    {
                        var pipe = transaction.GetObject(pipeIds[j], OpenMode.ForRead) as Pipe;

                        var allFields = pipe.PartData.GetAllDataFields();

                        foreach (PartDataField partDataField in allFields)
                        {
                            // Fields are removed as duplicates by exact name match. A name already
                            // collected from a pipe is not added again.
                            if (customAttributes.Where(x => x.Name == partDataField.Name && x.AttributeGroup == AttributeGroup.PartData && x.AttributeType == AttributeType.Custom).Count() == 0)
                            {
                                // A field is read-only if its lowercased, trimmed name is in
                                // Common.ReadOnlyPartDataFields, or if the field itself is
                                // read-only. Integer and Double fields are typed as
                                // DoubleAttribute; every other type becomes StringAttribute.
                                customAttributes.Add(new PartAttribute
                                {
                                    Id = startId,
                                    Name = partDataField.Name,
                                    DisplayName = partDataField.Name,
                                    IsReadOnly = Common.ReadOnlyPartDataFields.Contains(partDataField.Name.ToLower().Trim()) ? true : partDataField.IsReadOnly,
                                    NetworkType = NetworkType.Pipe,
                                    AttributeGroup = AttributeGroup.PartData,
                                    AttributeType = AttributeType.Custom,
                                    PartFieldContextType = partDataField.Context,
                                    DataType = (partDataField.DataType == PartCatalogDataType.Integer || partDataField.DataType == PartCatalogDataType.Double) ? AttributeDataType.DoubleAttribute : AttributeDataType.StringAttribute
                                });

                                // startId goes up only when a new attribute is added, so the Ids
                                // are continuous with no gaps.
                                startId++;
                            }
                        }
                        break;
                    }

                    var structIds = network.GetStructureIds().ToList();
                    for (int j = 0; j < structIds.Count; j++)
                    {
                        var structure = transaction.GetObject(structIds[j], OpenMode.ForRead) as Structure;

                        var allFields = structure.PartData.GetAllDataFields();

                        foreach (PartDataField partDataField in allFields)
                        {
                            if (customAttributes.Where(x => x.Name == partDataField.Name && x.AttributeGroup == AttributeGroup.PartData && x.AttributeType == AttributeType.Custom).Count() == 0)
                            {
                                customAttributes.Add(new PartAttribute
                                {
                                    Id = startId,
                                    Name = partDataField.Name,
                                    DisplayName = partDataField.Name,
                                    IsReadOnly = Common.ReadOnlyPartDataFields.Contains(partDataField.Name.ToLower().Trim()) ? true : partDataField.IsReadOnly,
                                    NetworkType = NetworkType.Structure,
                                    AttributeGroup = AttributeGroup.PartData,
                                    AttributeType = AttributeType.Custom,
                                    PartFieldContextType = partDataField.Context,
                                    DataType = (partDataField.DataType == PartCatalogDataType.Integer || partDataField.DataType == PartCatalogDataType.Double) ? AttributeDataType.DoubleAttribute : AttributeDataType.StringAttribute

                                });

                                startId++;
                            }
                            else
                            {
                                // When a structure field has the same name as one already
                                // collected, the existing entry is changed to Both instead of
                                // being added again.
                                var existingOne = customAttributes.FirstOrDefault(x => x.Name == partDataField.Name && x.AttributeGroup == AttributeGroup.PartData && x.AttributeType == AttributeType.Custom);
                                customAttributes[customAttributes.IndexOf(existingOne)].NetworkType = NetworkType.Both;
                            }
                        }
                        break;
                    }
                }
            }
            return customAttributes;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetPartDataValue(Part part, PartContextType contextType)
        {
            // GetDataFieldValue already returns a string, and it is an empty string when no field
            // matches the context type.
            return GetDataFieldValue(part.PartData.GetDataFieldBy(contextType)).ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool SetPartDataValue(object partObject, string value, PartContextType contextType, string units = null)
        {
            // partObject must be a Part; the field is found by context type rather than by name.
            var part = partObject as Part;
            var partData = part.PartData;

            var dataField = partData.GetDataFieldBy(contextType);
            // A read-only field is left unchanged, but the method still returns true, so a true
            // result does not mean the value was written.
            if (!dataField.IsReadOnly)
            {
                if (dataField.DataType == PartCatalogDataType.Double)
                {
                    if (!string.IsNullOrWhiteSpace(units))
                    {
                        var sourceUnitsType = PropUnitConverter.GetUnitsValue(dataField.Units);
                        var targetUnitsType = PropUnitConverter.GetUnitsValue(units);

                        // When units are given, the parsed number is multiplied by the factor
                        // UnitsConverter returns for the given units and the field's own units.
                        // For example, a factor of 0.5 turns "10" into 5.
                        var diffUnitsOfMeasure = UnitsConverter.GetConversionFactor(targetUnitsType, sourceUnitsType);

                        dataField.Value = (diffUnitsOfMeasure * value.GetDoubleFromString());
                    }
                    else
                    {
                        dataField.Value = (value.GetDoubleFromString());
                    }
                }
                else
                {
                    // Non-Double fields, Integer included, are given the raw string.
                    dataField.Value = (value);
                }
                // This write-back happens only inside the read-only check, so a part whose field
                // is read-only is never assigned.
                part.PartData = partData;
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetDataFieldValue(PartDataField dataField)
        {
            // A missing field gives an empty string instead of an exception.
            if (dataField == null)
                return string.Empty;

            return dataField.Value.ToString();
        }
        #endregion
    }
}
