/*
 * Builds the list of attributes that pipe network parts expose in the drawing, and reads and
 * writes those attributes' values on parts. GetPartAttributes collects three batches: the built-in
 * attributes, the custom part-data fields found on the drawing's network parts, and the rule
 * parameters. Each batch's ids continue after the highest id so far. The single-value
 * GetAttributeValue and SetAttributeValue methods choose a path by attribute group, using the
 * delegates carried on each PartAttribute or the part-data and rule helpers, and turn exceptions
 * into an empty string or false. GetAttributeValues first works out the depth-range lengths for
 * pipes, then reads every other attribute of every part inside one transaction.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.PipePlanner.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public static class AttributeUtility
    {
        public static List<AttributeValue> lstDwgAttributeValues = new List<AttributeValue>();
        public static DataTable dtExcelImportValues;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<PartAttribute> GetPartAttributes(CivilDocument civilDocument, Document dwgDocument)
        {
            var partAttributes = new List<PartAttribute>();

            var pipePartAttribute = new PartAttribute();
            partAttributes.AddRange(pipePartAttribute.GetAttributes().ToList());           
            // Custom field ids start one past the largest built-in id. For example, built-in ids 1
            // to 40 give custom ids from 41. Max throws InvalidOperationException on an empty
            // sequence, so GetAttributes must return at least one attribute.
            partAttributes.AddRange(GetAllCustomPartDataAttributes(civilDocument, dwgDocument, partAttributes.Max(p => p.Id) + 1));

            var structurePartAttribute = new PartRules();
            // Rule parameters are numbered after the custom fields, so all three batches share one
            // id sequence with no overlap between batches.
            partAttributes.AddRange(structurePartAttribute.GetRuleParameter(civilDocument, partAttributes.Max(p => p.Id) + 1));

            return partAttributes;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<PartAttribute> GetAllAttributesForPipeInAndOut(List<PartAttribute> partAttributes, CivilDocument civilDocument, Document dwgDocument)
        {
            // Only structure parts from every network are gathered, because pipe in/out attributes
            // describe the pipes connected to a structure.
            var pipeNetworkParts = new List<PipeNetworkPart>();
            var partAttributesList = new List<PartAttribute>();

            foreach (var pipeNetwork in PipeNetworkUtility.GetNetworks(civilDocument, dwgDocument))
                pipeNetworkParts.AddRange(PipeNetworkUtility.GetPipeNetworkParts(dwgDocument, pipeNetwork, TELBEZO.CIM.PipePlanner.Enums.NetworkType.Structure));

            if (pipeNetworkParts != null && pipeNetworkParts.Count() > 0)
            {
                // Each Pipe_In or Pipe_Out attribute in the input acts as a template that
                // GetPipeInOutAttributes expands against the gathered structures.
                foreach (var partAttribute in partAttributes.Where(p => p.AttributeGroup == AttributeGroup.Pipe_In || p.AttributeGroup == AttributeGroup.Pipe_Out).ToList())
                {
                    // The highest id is taken over the input list and everything generated so far,
                    // so each expansion starts from the latest id and not only from the input's
                    // maximum.
                    var attributes = PartAttribute.GetPipeInOutAttributes(pipeNetworkParts, dwgDocument, partAttributes.Concat(partAttributesList).Max(p => p.Id), partAttribute.Name, partAttribute.AttributeGroup, partAttribute);
                    if (attributes != null && attributes.Count() > 0)
                    {
                        for (int i = 0; i < attributes.Count(); i++)
                        {
                            // Generated attributes take the template's delegates, so the group
                            // dispatch in GetAttributeValue and SetAttributeValue can later read
                            // and write them.
                            attributes[i].GetValuePipeInOut = partAttribute.GetValuePipeInOut;
                            attributes[i].SetValuePipeInOut = partAttribute.SetValuePipeInOut;
                            partAttributesList.Add(attributes[i]);
                        }
                    }
                }
            }

            // Only the generated attributes are returned, not the input templates. The list is
            // empty when no network has structure parts.
            return partAttributesList;
        }

        /// <summary>
        /// Reads one attribute value from an object that is already open. Any exception, and any
        /// group whose delegate is null, yields an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAttributeValue(PartAttribute partAttribute, DBObject dbObject, Transaction ts, Document document)
        {
            try
            {
                if (partAttribute.AttributeGroup == AttributeGroup.PartData)
                {
                    // A part-data attribute that carries its own getter uses it. Otherwise
                    // dbObject is treated as a Part and the field is looked up by its context
                    // type.
                    if (partAttribute.GetValue != null)
                        return partAttribute.GetValue(dbObject, ts, partAttribute.Name);

                    return GetCustomPartDataValue(dbObject as Part, partAttribute.PartFieldContextType);
                }
                else if (partAttribute.AttributeGroup == AttributeGroup.Rules)
                {
                    PartRules ruleAttribute = new PartRules();
                    // A new PartRules is created on each call, and the rule is looked up by the
                    // attribute's name.
                    return ruleAttribute.GetValueOfRuleAttribute(partAttribute.Name, ts, dbObject);
                }
                else if (partAttribute.AttributeGroup == AttributeGroup.Pipe_In || partAttribute.AttributeGroup == AttributeGroup.Pipe_Out)
                {
                    if (partAttribute.GetValuePipeInOut != null)
                        return partAttribute.GetValuePipeInOut(dbObject, ts, partAttribute.Name.RemovePipeInWord().RemovePipeOutWord().Trim().RemoveDigits().Trim(), partAttribute.PipeIndex);
                }
                else if (partAttribute.AttributeGroup == AttributeGroup.Catchment)
                {
                    if (partAttribute.GetCatchmentValue != null)
                        return partAttribute.GetCatchmentValue(dbObject, document, ts, partAttribute.Name, partAttribute.PipeIndex);
                }
                else
                {
                    if (partAttribute.GetValue != null)
                        return partAttribute.GetValue(dbObject, ts, partAttribute.Name);
                }
            }
            catch (System.Exception)
            {
                return string.Empty;
            }

            return string.Empty;
        }

        /// <summary>
        /// Writes one attribute value and returns whether the write reported success. An exception,
        /// or a missing delegate for the pipe in/out or default groups, gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SetAttributeValue(DBObject dbObject, CivilDocument civilDocument, Document dwgDocument, Transaction transaction, PartAttribute partAttribute, string value, bool shouldConvert = false)
        {
            try
            {
                if (partAttribute.AttributeGroup == AttributeGroup.PartData)
                {
                    if (partAttribute.SetValue != null)
                        return partAttribute.SetValue(dbObject, transaction, civilDocument, dwgDocument, partAttribute.Name, value);

                    // Without a setter delegate, the value goes straight to the custom part-data
                    // field that matches the context type.
                    return SetCustomPartDataValue(dbObject, value, partAttribute.PartFieldContextType);
                }
                else if (partAttribute.AttributeGroup == AttributeGroup.Rules)
                {
                    PartRules ruleAttribute = new PartRules();
                    return ruleAttribute.SetValueOfRuleAttribute(partAttribute.Name, transaction, dbObject, value);
                }
                else if (partAttribute.AttributeGroup == AttributeGroup.Pipe_In || partAttribute.AttributeGroup == AttributeGroup.Pipe_Out)
                {
                    if (partAttribute.SetValuePipeInOut != null)
                        return partAttribute.SetValuePipeInOut(dbObject, transaction, civilDocument, dwgDocument, partAttribute.Name, value, partAttribute.PipeIndex);
                }
                else if (partAttribute.AttributeGroup == AttributeGroup.Catchment)
                {
                    // The catchment index is parsed from the text after the last underscore and
                    // made zero-based. For example, a name ending in "_3" gives index 2. With no
                    // underscore the whole name is parsed, and a failed parse leaves 0, which
                    // becomes -1. A null SetCatchmentValue throws here, and the catch turns that
                    // into false.
                    var name = partAttribute.Name.RemoveCatchmentWord();
                    var lastIndex = name.LastIndexOf('_');
                    int.TryParse(name.Substring(lastIndex + 1), out int index);
                    return partAttribute.SetCatchmentValue(dbObject, dwgDocument, transaction, partAttribute.Name, index - 1, value);
                }
                else
                {
                    if (partAttribute.SetValue != null)
                    {
                        // Angle values are converted only when the caller asks for it: the parsed
                        // number is multiplied by PropUnitConverter.DegreeToRadian before it
                        // reaches the setter.
                        if (shouldConvert && partAttribute.UnitType == UnitType.Angle)
                            value = (Extensions.ToGetDouble(value) * PropUnitConverter.DegreeToRadian).ToString();
                        return partAttribute.SetValue(dbObject, transaction, civilDocument, dwgDocument, partAttribute.Name, value);
                    }
                }
            }
            catch (System.Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Resolves the named attribute for one part and reads its value inside its own
        /// transaction. If no attribute matches, the default AttributeValue is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AttributeValue GetAttributeValue(PipeNetworkPart pipeNetworkPart, string attribute, List<PartAttribute> partAttributes, Document dwgDocument, AttributeGroup attributeGroup)
        {
            AttributeValue attributeValue = new AttributeValue();
            using (var transaction = dwgDocument.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    var dbObject = pipeNetworkPart.PipeNetworkPartId.GetDbObjectFromHandleReadMode(dwgDocument, transaction);
                    PartAttribute partAttribute;

                    // The test is an exact type comparison, so any object whose runtime type is
                    // not exactly Pipe is matched against structure attributes.
                    if (dbObject.GetType() == typeof(Pipe))
                    {
                        // Rule attributes are matched by the name with the rule word removed.
                        // Other lookups strip the pipe in/out words and exclude the Pipe_In and
                        // Pipe_Out groups.
                        if (attributeGroup == AttributeGroup.Rules)
                            partAttribute = partAttributes.Where(x => x.Name == attribute.RemoveRuleWord() && (x.NetworkType == NetworkType.Pipe || x.NetworkType == NetworkType.Both) && x.AttributeGroup == attributeGroup).FirstOrDefault();
                        else
                            partAttribute = partAttributes.Where(x => x.Name == attribute.RemovePipeInWord().RemovePipeOutWord() && (x.NetworkType == NetworkType.Pipe || x.NetworkType == NetworkType.Both) && x.AttributeGroup != AttributeGroup.Pipe_In && x.AttributeGroup != AttributeGroup.Pipe_Out).FirstOrDefault();
                    }
                    else
                    {
                        if (attributeGroup == AttributeGroup.Rules)
                            partAttribute = partAttributes.Where(x => x.Name == attribute.RemoveRuleWord() && (x.NetworkType == NetworkType.Structure || x.NetworkType == NetworkType.Both) && x.AttributeGroup == attributeGroup).FirstOrDefault();
                        else
                            partAttribute = partAttributes.Where(x => x.Name == attribute.RemovePipeInWord().RemovePipeOutWord() && (x.NetworkType == NetworkType.Structure || x.NetworkType == NetworkType.Both) && x.AttributeGroup != AttributeGroup.Pipe_In && x.AttributeGroup != AttributeGroup.Pipe_Out).FirstOrDefault();
                    }

                    // For pipe in/out groups this replaces the earlier lookup. It matches the full
                    // name, unstripped, among structure-only attributes of that exact group.
                    if (attributeGroup == AttributeGroup.Pipe_In || attributeGroup == AttributeGroup.Pipe_Out)
                        partAttribute = partAttributes.Where(x => x.Name == attribute && x.NetworkType == NetworkType.Structure && x.AttributeGroup == attributeGroup).FirstOrDefault();

                    if (partAttribute != null && partAttribute.AttributeGroup == AttributeGroup.Calculated_Fields)
                    {
                        if (dbObject.GetType() == typeof(Pipe) && pipeNetworkPart.lstPipeDepthsAtInterval != null)
                        {
                            try
                            {
                                // The length is the number of depth samples inside [StartRange,
                                // EndRange], both ends included, multiplied by the sample
                                // interval. For example, 7 samples in range with an interval of
                                // 2.0 give 14. A zero result is shown as an empty string.
                                var value = pipeNetworkPart.lstPipeDepthsAtInterval.Count(depth => depth >= partAttribute.StartRange && depth <= partAttribute.EndRange) * UserSettings.Default.SampleInterval;
                                attributeValue = new AttributeValue()
                                {
                                    PartId = pipeNetworkPart.PipeNetworkPartId,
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
                            // samples, gets an empty read-only value.
                            attributeValue = new AttributeValue()
                            {
                                PartId = pipeNetworkPart.PipeNetworkPartId,
                                AttributeId = partAttribute.Id,
                                AttributeName = attribute,
                                Value = string.Empty,
                                IsReadOnly = true,
                                DataType = AttributeDataType.DoubleAttribute
                            };
                        }
                    }
                    else if (partAttribute != null)
                    {
                        attributeValue = new AttributeValue()
                        {
                            PartId = pipeNetworkPart.PipeNetworkPartId,
                            AttributeId = partAttribute.Id,
                            AttributeName = attribute,
                            Value = GetAttributeValue(partAttribute, dbObject, transaction, dwgDocument),
                            IsReadOnly = partAttribute.IsReadOnly,
                            DataType = partAttribute.DataType
                        };
                    }
                }
                catch
                {
                    // Any failure while opening or reading yields a read-only placeholder that has
                    // zero ids and an empty value.
                    attributeValue = new AttributeValue()
                    {
                        PartId = 0,
                        AttributeId = 0,
                        AttributeName = attribute,
                        Value = string.Empty,
                        IsReadOnly = true,
                    };
                }
            }
            return attributeValue;
        }

        /// <summary>
        /// Returns one value per part and attribute. Pipes whose depth samples fall inside a
        /// calculated field's range get a computed length, and every other pair is read through the
        /// group dispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<AttributeValue> GetAttributeValues(List<PipeNetworkPart> pipeNetworkParts, IEnumerable<PartAttribute> attributes, Document dwgDocument)
        {
            List<AttributeValue> lstAttributeValue = new List<AttributeValue>();

            var calculatedFields = attributes.Where(p => p.AttributeGroup == AttributeGroup.Calculated_Fields).ToList();
            var pipeParts = pipeNetworkParts.Where(p => p.Type == NetworkType.Pipe).ToList();
            // The depth-range pass runs only when at least one calculated field and at least one
            // pipe are present.
            if (calculatedFields.Count > 0 && pipeParts.Count > 0)
            {
                foreach (var pipeNetworkPart in pipeParts)
                {
                    if (pipeNetworkPart.lstPipeDepthsAtInterval != null)
                    {
                        int index = 1;
                        // Only ranges that contain at least one sample get a value here. Ranges
                        // without samples are left to the read pass below.
                        var partAttributes = calculatedFields.Where(a => pipeNetworkPart.lstPipeDepthsAtInterval.Any(d => a.StartRange <= d && d <= a.EndRange)).ToList();
                        double totalLength = 0;
                        foreach (var partAttribute in partAttributes)
                        {
                            var value = pipeNetworkPart.lstPipeDepthsAtInterval.Count(depth => depth >= partAttribute.StartRange && depth <= partAttribute.EndRange) * UserSettings.Default.SampleInterval;
                            totalLength += value;
                            // index counts each range's 1-based position, so this test is true for
                            // the last range that has samples. Under the custom range type, that
                            // range also takes the remaining length, so the values add up to the
                            // pipe's 2D centre-to-centre length. For example, a 50-unit pipe with
                            // interval 2 has 10 samples in range A and 12 in range B. A gets 20,
                            // and B gets 24 plus 6, which is 30.
                            if (partAttributes.Count == index++ && UserSettings.Default.RangeType == RangeType.Custom)
                            {
                                // This cast assumes that parts typed as Pipe hold a Pipe object in
                                // dBObject.
                                var pipeLength = (pipeNetworkPart.dBObject as Pipe).Length2DCenterToCenter;
                                value += pipeLength - totalLength;
                            }

                            lstAttributeValue.Add(new AttributeValue()
                            {
                                PartId = pipeNetworkPart.PipeNetworkPartId,
                                AttributeId = partAttribute.Id,
                                AttributeName = partAttribute.DisplayName,
                                Value = value == 0 ? string.Empty : value.ToString(),
                                IsReadOnly = partAttribute.IsReadOnly,
                                DataType = AttributeDataType.DoubleAttribute
                            });
                        }
                    }
                }
            }

            // One read transaction serves every part and attribute. If reading a part fails, the
            // values already added for that part are kept and the remaining attributes of that
            // part are skipped. Depth ranges already given a value above are skipped, so each
            // part holds one entry per attribute id.
            using (var transaction = dwgDocument.Database.TransactionManager.StartTransaction())
            {
                foreach (var pipeNetworkPart in pipeNetworkParts)
                {
                    try
                    {
                        foreach (var partAttribute in attributes)
                        {
                            if (partAttribute.AttributeGroup == AttributeGroup.Calculated_Fields &&
                                pipeNetworkPart.Type == NetworkType.Pipe &&
                                pipeNetworkPart.lstPipeDepthsAtInterval != null &&
                                pipeNetworkPart.lstPipeDepthsAtInterval.Any(d => partAttribute.StartRange <= d && d <= partAttribute.EndRange))
                                continue;
                            // The value comes from the group dispatch and is read from the object
                            // cached on the part, with the shared transaction passed to it.
                            lstAttributeValue.Add(new AttributeValue()
                            {
                                PartId = pipeNetworkPart.PipeNetworkPartId,
                                AttributeId = partAttribute.Id,
                                AttributeName = partAttribute.DisplayName,
                                Value = GetAttributeValue(partAttribute, pipeNetworkPart.dBObject, transaction, dwgDocument),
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

            return lstAttributeValue;
        }

        /// <summary>
        /// Gathers the drawing's custom part-data fields as attributes with consecutive ids from
        /// startId. A field name is added once, whichever network it is found in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<PartAttribute> GetAllCustomPartDataAttributes(CivilDocument civilDocument, Document dwgDocument, int startId)
        {
            List<PartAttribute> lstPartAttribute = new List<PartAttribute>();

            using (var transaction = dwgDocument.Database.TransactionManager.StartTransaction())
            {
                var pipeNetworkIds = civilDocument.GetPipeNetworkIds();
              
                foreach (var networkId in pipeNetworkIds)
                {
                    var partNetwork = transaction.GetObject(networkId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Network;
                    var pipeIds = partNetwork.GetPipeIds();
                    // Only the first pipe of each network is sampled, so a field that exists only
                    // on other pipes is not collected.
                    if (pipeIds.Length > 0)
                    {
                        var pipeId = partNetwork.GetPipeIds()[0];
                        var pipe = transaction.GetObject(pipeId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Part;
                        var pipeFields = pipe.PartData.GetAllDataFields();
                        for (int i = 0; i < pipeFields.Length; i++)
                        {
                            // A pipe field already collected under the same name, as a custom
                            // part-data attribute, is skipped.
                            if (lstPartAttribute.Where(x => x.Name == pipeFields[i].Name && x.AttributeGroup == AttributeGroup.PartData && x.AttributeType == AttributeType.Custom).Count() == 0)
                            {
                                lstPartAttribute.Add(new PartAttribute()
                                {
                                    Id = startId,
                                    Name = pipeFields[i].Name,
                                    DisplayName = pipeFields[i].Name,
                                    IsReadOnly = Common.readOnlyAttributes.Contains(pipeFields[i].Name.ToLower().Trim()) || pipeFields[i].IsReadOnly,
                                    NetworkType = NetworkType.Pipe,
                                    AttributeGroup = AttributeGroup.PartData,
                                    AttributeType = AttributeType.Custom,
                                    PartFieldContextType = pipeFields[i].Context,
                                    DataType = (pipeFields[i].DataType == PartCatalogDataType.Double || pipeFields[i].DataType == PartCatalogDataType.Measurement) ? AttributeDataType.DoubleAttribute : AttributeDataType.StringAttribute
                                });
                                startId++;
                            }
                        }
                    }

                    var structureIds = partNetwork.GetStructureIds();
                    if (structureIds.Length > 0)
                    {
                        foreach (var structureId in structureIds)
                        {
                            var structure = transaction.GetObject(structureId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Part;
                            var structureFields = structure.PartData.GetAllDataFields();
                            for (int i = 0; i < structureFields.Length; i++)
                            {
                                // A new structure field name creates a structure attribute. A name
                                // that already exists, from a pipe or from an earlier network,
                                // marks the existing attribute as belonging to both part kinds.
                                if (lstPartAttribute.Where(x => x.Name == structureFields[i].Name && x.AttributeGroup == AttributeGroup.PartData && x.AttributeType == AttributeType.Custom).Count() == 0)
                                {
                                    lstPartAttribute.Add(new PartAttribute()
                                    {
                                        Id = startId,
                                        Name = structureFields[i].Name,
                                        DisplayName = structureFields[i].Name,
                                        IsReadOnly = Common.readOnlyAttributes.Contains(structureFields[i].Name.ToLower().Trim()) || structureFields[i].IsReadOnly,
                                        NetworkType = NetworkType.Structure,
                                        AttributeGroup = AttributeGroup.PartData,
                                        AttributeType = AttributeType.Custom,
                                        PartFieldContextType = structureFields[i].Context,
                                        DataType = (structureFields[i].DataType == PartCatalogDataType.Double || structureFields[i].DataType == PartCatalogDataType.Measurement) ? AttributeDataType.DoubleAttribute : AttributeDataType.StringAttribute
                                    });
                                    startId++;
                                }
                                else
                                {
                                    var partAttribute = lstPartAttribute.Where(x => x.Name == structureFields[i].Name && x.AttributeGroup == AttributeGroup.PartData && x.AttributeType == AttributeType.Custom).FirstOrDefault();
                                    // The existing entry is updated in place. Its id stays the
                                    // same, and startId does not advance.
                                    lstPartAttribute[lstPartAttribute.IndexOf(partAttribute)].NetworkType = NetworkType.Both;
                                }
                            }
                            // The loop stops after the first structure, so only one structure per
                            // network is sampled.
                            break;
                        }
                    }
                    
                }
            }

            return lstPartAttribute;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetCustomPartDataValue(Part part, PartContextType partContextType)
        {
            // If no field matches the context type, GetDataFieldValue returns an empty string.
            return GetDataFieldValue(part.PartData.GetDataFieldBy(partContextType)).ToString();
        }

        /// <summary>
        /// Writes a value into the part-data field chosen by context type. It returns true even
        /// when the field is read-only and nothing is written. obj must be a Part.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SetCustomPartDataValue(object obj, string value, PartContextType partContextType, string units = null)
        {
            var part = obj as Part;
            var partData = part.PartData;
            var field = partData.GetDataFieldBy(partContextType);
            if (!field.IsReadOnly)
            {
                if (field.DataType == PartCatalogDataType.Double)
                {
                    if (!string.IsNullOrWhiteSpace(units))
                    {
                        // When units are given, the parsed value is scaled from the input units to
                        // the field's own units using the converter's factor.
                        var unitsOfVariant = field.Units.GetUnitsValue();
                        var unitsOfInput = units.GetUnitsValue();
                        field.Value = UnitsConverter.GetConversionFactor(unitsOfInput, unitsOfVariant) * Extensions.ToGetDouble(value);
                    }
                    else
                        field.Value = Extensions.ToGetDouble(value);
                }
                else
                    field.Value = value;

                part.PartData = partData;
            }

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetDataFieldValue(PartDataField field)
        {
            // A missing field reads as an empty string.
            if (field == null)
                return string.Empty;

            return field.Value.ToString();
        }
    }
}
