/*
 * Builds the list of attributes that can be shown for Civil 3D pipe network parts, and reads and
 * writes their values on pipes and structures. GetPartAttributes joins the built-in attributes,
 * the custom part data fields found in the drawing and the rule parameters into one list with
 * rising ids, and GetAllAttributesForPipeInAndOut expands each Pipe_In and Pipe_Out template over
 * the drawing's structures. Reads and writes branch on the attribute's AttributeGroup and go to
 * delegates held on PartAttribute, to PartRules, or to part data fields looked up by context type.
 * Calculated-field values are lengths derived from the sampled depths along a pipe.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Civ = Autodesk.Civil.ApplicationServices;
using TELBEZO.CIM.PipePlanner.Enums;
using System.Data;
using Autodesk.Civil.ApplicationServices;
using TELBEZO.C3D.Shared;
using TELBEZO.Logging;
using Autodesk.AutoCAD.Geometry;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public static class AttributeUtility
    {
        /// <summary>
        /// Values imported from Excel
        /// </summary>
        internal static DataTable DtExcelImportValues;

            #region General

            /// <summary>
            /// Get a list of all attributes
            /// </summary>
            /// <returns></returns>
            internal static List<PartAttribute> GetPartAttributes()
            {
                // The built-in attributes come first and set the id base for everything added
                // after them.
                List<PartAttribute> lstPartAttzs = new List<PartAttribute>();
                PartAttribute objPartAttribute = new PartAttribute();
                lstPartAttzs.AddRange(objPartAttribute.GetAttributes().ToList());

                // Max throws on an empty sequence, so the built-in list must hold at least one
                // attribute. If the built-ins end at id 40, the custom part data fields are
                // numbered from 41.
                var startIndex = lstPartAttzs.Max(x => x.Id) + 1;

                //get custom attributes
                lstPartAttzs.AddRange(GetCustomAttributesPartData(startIndex));

                //Add rules.
                var objPartRules = new PartRules();
                // The maximum is taken again rather than reusing startIndex, because the custom
                // list may be empty or may have used several ids. With built-ins ending at 40 and
                // three custom fields (41 to 43), the rule parameters start at 44.
                lstPartAttzs.AddRange(objPartRules.GetRuleParameter(lstPartAttzs.Max(x => x.Id) + 1));
                
                return lstPartAttzs;
            }

            /// <summary>
            /// Returns pipeIn and pipeOut attributes.
            /// </summary>
            /// <returns></returns>
            internal static List<PartAttribute> GetAllAttributesForPipeInAndOut(List<PartAttribute> partAttributes)
            {
                // Only structure parts are gathered, from every pipe network, because the pipe in
                // and pipe out attributes are expanded per structure.
                var lstPipeNetworkPart = new List<PipeNetworkPart>();
                var lstPipeInPipeOutAttributes = new List<PartAttribute>();

                foreach (var networkInfo in PipeNetworkUtility.GetPipeNetworkInfos())
                {
                    lstPipeNetworkPart.AddRange(PipeNetworkUtility.GetPipeNetworkParts(networkInfo, NetworkType.Structure));
                }

                // If the drawing has no structures, no template is expanded and an empty list is
                // returned.
                if (lstPipeNetworkPart != null && lstPipeNetworkPart.Count() > 0)
                {
                    // The Pipe_In and Pipe_Out entries of the passed list act as templates. Each
                    // one yields its own set of indexed attributes, which are collected in a
                    // separate list.
                    foreach (var pipePipeInAndPipeOut in partAttributes.Where(x => x.AttributeGroup == AttributeGroup.Pipe_In || x.AttributeGroup == AttributeGroup.Pipe_Out).ToList())
                    {
                        // The maximum id of the passed list and of the attributes already
                        // expanded is the id base, so each template's attributes get new ids.
                        var lstParts = PartAttribute.GetPipeInOutAttributes(lstPipeNetworkPart, partAttributes.Concat(lstPipeInPipeOutAttributes).Max(x => x.Id), pipePipeInAndPipeOut.Name, pipePipeInAndPipeOut.AttributeGroup, pipePipeInAndPipeOut);

                        if (lstParts != null && lstParts.Count() > 0)
                        {
                            for (var i = 0; i < lstParts.Count(); i++)
                            {
                                // The generated attributes take the template's getter and setter,
                                // so every copy reads and writes through the same handlers. Only
                                // PipeIndex and the name tell the copies apart.
                                lstParts[i].GetValuePipeInOut = pipePipeInAndPipeOut.GetValuePipeInOut;
                                lstParts[i].SetValuePipeInOut = pipePipeInAndPipeOut.SetValuePipeInOut;

                                lstPipeInPipeOutAttributes.Add(lstParts[i]);
                            }
                        }
                    }
                }

                // Only the expanded attributes are returned, without the templates or the input
                // list.
                return lstPipeInPipeOutAttributes;
            }

        /// <summary>
        /// Set attribute value
        /// </summary>
        /// <param name="dbObject"></param>
        /// <param name="civilDocument"></param>
        /// <param name="dwgDocument"></param>
        /// <param name="transaction"></param>
        /// <param name="partAttribute"></param>
        /// <param name="value"></param>
        /// <param name="shouldConvert">Whether an angle value should be converted</param>
        /// <returns></returns>
        internal static bool SetAttributeValue(DBObject dbObject, CivilDocument civilDocument, Document dwgDocument, Transaction transaction, PartAttribute partAttribute, string value, bool shouldConvert = false)
        {
            // Any exception in a handler is swallowed, and the method then reports false.
            try
            {
                // A part data attribute uses its own setter when it has one. Otherwise it is a
                // custom field and is written by context type, with no unit conversion.
                if (partAttribute.AttributeGroup == AttributeGroup.PartData)
                {
                    if (partAttribute.SetValue != null)
                    {
                        return partAttribute.SetValue(dbObject, transaction, partAttribute.Name, value);
                    }
                    // SetCustomPartDataValue reports true even when the field is read-only and
                    // nothing is written.
                    return SetCustomPartDataValue(dbObject, value, partAttribute.PartFieldContextType);
                }

                if (partAttribute.AttributeGroup == AttributeGroup.Rules)
                {
                    var objPartRule = new PartRules();
                    // Rule attributes are written by name through a new PartRules instance.
                    return objPartRule.SetValueOfRuleAttribute(partAttribute.Name, transaction, dbObject, value);
                }

                // A pipe in or pipe out attribute without a setter gets no other branch, so the
                // method ends at the final false.
                if (partAttribute.AttributeGroup == AttributeGroup.Pipe_In || partAttribute.AttributeGroup == AttributeGroup.Pipe_Out)
                {
                    if (partAttribute.SetValuePipeInOut != null)
                    {
                        return partAttribute.SetValuePipeInOut(dbObject, transaction, partAttribute.Name, value, partAttribute.PipeIndex);
                    }
                }
                else if(partAttribute.AttributeGroup == AttributeGroup.Catchment)
                {
                    // The target index is read from the number after the last space of the name,
                    // and the value is passed as a zero-based index. A name ending in " 2" gives
                    // val 2 and index 1. Substring keeps the space, which int.TryParse accepts as
                    // leading white space. With no space in the name, LastIndexOf gives -1,
                    // Substring throws, and the catch returns false.
                    var name = partAttribute.Name.RemoveCatchmentWord();
                    int indexOfSpace = name.LastIndexOf(" ");
                    int.TryParse(name.Substring(indexOfSpace), out var val);
                    return partAttribute.SetCatchmentValue(dbObject, transaction, partAttribute.Name, val - 1, value);
                }
                else
                {
                    //Convert the value if it is an angle
                    if(shouldConvert && partAttribute.UnitType == UnitType.Angle)
                    {
                        // The angle is multiplied by ANGLE_UNIT_FACTOR only when the caller asks
                        // for it, and only in this general branch. Part data, rule, pipe in/out
                        // and catchment values are never converted here.
                        value = (value.ToGetDouble() * PropUnitConverter.ANGLE_UNIT_FACTOR).ToString();
                    }

                    if (partAttribute.SetValue != null)
                    {
                        return partAttribute.SetValue(dbObject, transaction, partAttribute.Name, value);
                    }
                }
            }
            catch (Exception)
            {
            }

            // This is reached after a caught exception, or when the attribute's group has no
            // setter to call.
            return false;
        }
        #endregion

        #region Attribute Value

        /// <summary>
        /// Get attribute value
        /// </summary>
        /// <param name="pipeNetworkPart"></param>
        /// <param name="attribute"></param>
        /// <param name="partAttributes"></param>
        /// <param name="dwgDocument"></param>
        /// <param name="attributeGroup"></param>
        /// <returns></returns>
        public static AttributeValue GetAttributeValue(PipeNetworkPart pipeNetworkPart, string attribute, List<PartAttribute> partAttributes, Document dwgDocument, AttributeGroup attributeGroup)
        {
            // If no attribute matches, this empty AttributeValue is what the caller gets back.
            var attributeValue = new AttributeValue();
            // The transaction is only read from and is never committed; AutoCAD aborts it when it
            // is disposed.
            using (Transaction transaction = dwgDocument.Database.TransactionManager.StartTransaction())
                try
                {
                    PartAttribute partAttribute;

                    // The part is opened read-only from its stored handle. Its runtime type
                    // selects between the pipe and the structure lookups below.
                    var dBObject = Common.GetDbObjectFromHandleReadMode(pipeNetworkPart.NetworkPartId, transaction);

                    // Get partAttribute of PartData and Rule
                    if (dBObject.GetType() == typeof(Pipe))
                    {
                        // On a pipe, a rule attribute is found by its name with the rule word
                        // removed. Any other attribute is found by its name with the pipe in and
                        // pipe out words removed, and the Pipe_In and Pipe_Out groups are left
                        // out. Both lookups accept attributes marked for pipes or for both part
                        // types, and take the first match.
                        if (attributeGroup == AttributeGroup.Rules)
                            partAttribute = partAttributes.Where(x =>
                                    x.Name == attribute.RemoveRuleWord() &&
                                    (x.NetworkType == NetworkType.Pipe || x.NetworkType == NetworkType.Both) &&
                                    x.AttributeGroup == attributeGroup).
                                FirstOrDefault();
                        else
                            partAttribute = partAttributes.Where(x =>
                                    x.Name == attribute.RemovePipeInWord().RemovePipeOutWord() &&
                                    (x.NetworkType == NetworkType.Pipe || x.NetworkType == NetworkType.Both) &&
                                    (x.AttributeGroup != AttributeGroup.Pipe_In && x.AttributeGroup != AttributeGroup.Pipe_Out))
                                .FirstOrDefault();
                    }
                    else
                    {
                        // On a structure the same two lookups run, but they accept attributes
                        // marked for structures or for both part types.
                        if (attributeGroup == AttributeGroup.Rules)
                            partAttribute = partAttributes.Where(x =>
                                    x.Name == attribute.RemoveRuleWord() &&
                                    (x.NetworkType == NetworkType.Structure || x.NetworkType == NetworkType.Both) &&
                                    x.AttributeGroup == attributeGroup).
                                FirstOrDefault();
                        else
                            partAttribute = partAttributes.Where(x =>
                                    x.Name == attribute.RemovePipeInWord().RemovePipeOutWord() &&
                                    (x.NetworkType == NetworkType.Structure || x.NetworkType == NetworkType.Both) &&
                                    (x.AttributeGroup != AttributeGroup.Pipe_In && x.AttributeGroup != AttributeGroup.Pipe_Out))
                                .FirstOrDefault();
                    }

                    // For the pipe in and pipe out groups, the earlier lookup is replaced by an
                    // exact name match among structure attributes of that group.
                    if (attributeGroup == AttributeGroup.Pipe_In || attributeGroup == AttributeGroup.Pipe_Out)
                    {
                        partAttribute = partAttributes.Where(x => x.Name == attribute && x.NetworkType == NetworkType.Structure && x.AttributeGroup == attributeGroup).FirstOrDefault();
                    }

                    // A calculated field gives the length of pipe whose sampled depth lies in
                    // [StartRange, EndRange]: the number of samples in range times SampleInterval.
                    // With samples 1.2, 1.8 and 2.5, range 1 to 2 and interval 0.5, two samples
                    // match and the value is 1.0. A result of 0 is shown as an empty string.
                    if (partAttribute != null && partAttribute.AttributeGroup == AttributeGroup.Calculated_Fields)
                    {
                        //Get the depths of the pipe
                        if (dBObject.GetType() == typeof(Pipe) &&
                            pipeNetworkPart.LstPipeDepthsAtInterval != null)
                        {
                            try
                            {
                                var documentCalculatedField = pipeNetworkPart.LstPipeDepthsAtInterval.Count(depth => depth >= partAttribute.StartRange &&
                                    depth <= partAttribute.EndRange) *
                                    UserSettings.Default.SampleInterval;

                                attributeValue = new AttributeValue
                                {
                                    PartId = pipeNetworkPart.NetworkPartId,
                                    AttributeId = partAttribute.Id,
                                    AttributeName = partAttribute.Name,
                                    Value = documentCalculatedField == 0 ? string.Empty : documentCalculatedField.ToString(),
                                    IsReadOnly = partAttribute.IsReadOnly,
                                    DataType = AttributeDataType.DoubleAttribute
                                };
                            }
                            catch { }
                        }
                        else
                        {
                            // A structure, or a pipe with no depth samples, gets an empty
                            // read-only value, so the calculated column still has an entry for the
                            // part.
                            attributeValue = new AttributeValue
                            {
                                PartId = pipeNetworkPart.NetworkPartId,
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
                        // Every other matched attribute is read through the private overload,
                        // which branches on its group.
                        attributeValue = new AttributeValue
                        {
                            PartId = pipeNetworkPart.NetworkPartId,
                            AttributeId = partAttribute.Id,
                            AttributeName = attribute,
                            Value = GetAttributeValue(partAttribute, dBObject, transaction),
                            IsReadOnly = partAttribute.IsReadOnly,
                            DataType = partAttribute.DataType
                        };
                    }
                }
                catch
                {
                    // On any failure a read-only placeholder with PartId and AttributeId 0 is
                    // returned, and DataType stays at its default.
                    attributeValue = new AttributeValue
                    {
                        PartId = 0,
                        AttributeId = 0,
                        AttributeName = attribute,
                        Value = string.Empty,
                        IsReadOnly = true
                    };
                }
            return attributeValue;
        }

        /// <summary>
        /// Get attribute value
        /// </summary>
        /// <param name="pipeNetworkParts"></param>
        /// <param name="attributes"></param>
        /// <returns></returns>
        internal static List<AttributeValue> GetAttributeValues(List<PipeNetworkPart> pipeNetworkParts, IEnumerable<PartAttribute> attributes)
        {
            // Pipe parts that have depth samples get their calculated-field values first. Then
            // every part gets every other attribute, read in one shared transaction.
            var lstAttributeValues = new List<AttributeValue>();

            // Get the calculated field attributes
            var calcFieldAttributes = attributes.Where(p => p.AttributeGroup == AttributeGroup.Calculated_Fields).ToList();

            // Get the pipe network parts that are of type Pipe
            var pipeType = pipeNetworkParts.Where(p => p.Type == NetworkType.Pipe).ToList();

            // Calculated fields are worked out only when such attributes exist and at least one
            // part is a pipe.
            if (calcFieldAttributes.Count > 0 && pipeType.Count > 0)
            {
                foreach (var pipeNetworkPart in pipeType)
                {
                    if (pipeNetworkPart.LstPipeDepthsAtInterval != null)
                    {
                        var counter = 1;

                        // Only the ranges that contain at least one depth sample are kept, in the
                        // order the attributes were passed. This order decides which range is
                        // last.
                        var customAttributes = calcFieldAttributes.Where(a => pipeNetworkPart.LstPipeDepthsAtInterval.Any(d => a.StartRange <= d && d <= a.EndRange)).ToList();

                        // currentTotal sums the lengths given to the ranges so far, including the
                        // current one, so the last range can take the rest of the pipe.
                        double currentTotal = 0;
                        foreach (var customAttribute in customAttributes)
                        {
                            double depth = pipeNetworkPart.LstPipeDepthsAtInterval.Count(depth => depth >= customAttribute.StartRange && depth <= customAttribute.EndRange) * UserSettings.Default.SampleInterval;
                            currentTotal += depth;

                            //If last one and it is colocated. then add additional depth.
                            if (customAttributes.Count == counter++ && UserSettings.Default.RangeType == ColocateType.IncludeRemainingLengthInLastRange)
                            {
                                // The cast relies on Type being Pipe, as filtered above, so
                                // DBObject holds a Pipe.
                                double pipeLength = ((Pipe)pipeNetworkPart.DBObject).Length2DCenterToCenter;
                                depth += (pipeLength - currentTotal);
                            }

                            lstAttributeValues.Add(new AttributeValue
                            {
                                PartId = pipeNetworkPart.NetworkPartId,
                                AttributeId = customAttribute.Id,
                                AttributeName = customAttribute.DisplayName,
                                Value = depth == 0 ? string.Empty : depth.ToString(),
                                IsReadOnly = customAttribute.IsReadOnly,
                                DataType = AttributeDataType.DoubleAttribute
                            });
                        }
                    }
                }
            }

            // Process all other attributes for all pipe network parts
            using (var t = Common.CADDoc.Database.TransactionManager.StartTransaction())
            {
                // Calculated-field attributes already given a value above are skipped here, so
                // each part holds one entry per attribute id.
                foreach (var pipeNetworkPart in pipeNetworkParts)
                {
                    // An exception stops the rest of the attributes for this part only. Values
                    // already added for the part stay in the list, and the loop goes on with the
                    // next part.
                    try
                    {
                        foreach (var attribute in attributes)
                        {
                            // This test matches the filter used for the calculated fields above. A
                            // calculated attribute with no sample in its range, or on a structure,
                            // is not skipped; it goes to the general getter.
                            if (attribute.AttributeGroup == AttributeGroup.Calculated_Fields &&
                                pipeNetworkPart.Type == NetworkType.Pipe &&
                                pipeNetworkPart.LstPipeDepthsAtInterval != null &&
                                pipeNetworkPart.LstPipeDepthsAtInterval.Any(d => attribute.StartRange <= d && d <= attribute.EndRange))
                                continue;

                            // The part's DBObject, already held in memory, is read with the shared
                            // transaction, which is never committed.
                            lstAttributeValues.Add(new AttributeValue
                            {
                                PartId = pipeNetworkPart.NetworkPartId,
                                AttributeId = attribute.Id,
                                AttributeName = attribute.DisplayName,
                                Value = GetAttributeValue(attribute, pipeNetworkPart.DBObject, t),
                                IsReadOnly = attribute.IsReadOnly,
                                DataType = attribute.DataType,
                            });
                        }
                    }
                    catch
                    {
                        // ignored
                    }
                }
            }

            return lstAttributeValues;
        }

        /// <summary>
        /// Get attribute value
        /// </summary>
        /// <param name="partAttribute"></param>
        /// <param name="dBObject"></param>
        /// <param name="ts"></param>
        /// <returns></returns>
        private static string GetAttributeValue(PartAttribute partAttribute, DBObject dBObject, Transaction ts)
        {
            // Like the setter, this branches on AttributeGroup. Any exception, or a group without
            // a matching getter, gives an empty string.
            try
            {
                // A part data attribute without its own getter is a custom field, found by its
                // context type.
                if (partAttribute.AttributeGroup == AttributeGroup.PartData)
                {
                    if (partAttribute.GetValue != null)
                        return partAttribute.GetValue(dBObject, ts, partAttribute.Name);
                    // The cast goes through object, so a DBObject that is not a Part becomes null.
                    // GetCustomParDataValue then throws, and the catch below returns an empty
                    // string.
                    return GetCustomParDataValue((object)dBObject as Part, partAttribute.PartFieldContextType);
                }

                // Rule values are read by attribute name through a new PartRules instance.
                if (partAttribute.AttributeGroup == AttributeGroup.Rules)
                {
                    var objPartRule = new PartRules();
                    return objPartRule.GetValueOfRuleAttribute(partAttribute.Name, ts, dBObject);
                }

                // A pipe in or pipe out attribute with no getter returns an empty string at the
                // end of the method.
                if (partAttribute.AttributeGroup == AttributeGroup.Pipe_In || partAttribute.AttributeGroup == AttributeGroup.Pipe_Out)
                {
                    //Pipe In/Pipe Out attributes have an index in it. We should remove it before calling the function that has a
                    //switch with hardcoded names.
                    if (partAttribute.GetValuePipeInOut != null)
                        return partAttribute.GetValuePipeInOut(dBObject, ts, partAttribute.Name.RemovePipeInWord().RemovePipeOutWord().Trim().RemoveDigits().Trim(), partAttribute.PipeIndex);
                }
                else if(partAttribute.AttributeGroup == AttributeGroup.Catchment)
                {
                    // The catchment getter takes the index from PipeIndex, while SetAttributeValue
                    // takes it from the number at the end of the name.
                    if (partAttribute.GetCatchmentValue != null)
                        return partAttribute.GetCatchmentValue(dBObject, ts, partAttribute.Name, partAttribute.PipeIndex);
                }
                else
                {
                    if (partAttribute.GetValue != null)
                        return partAttribute.GetValue(dBObject, ts, partAttribute.Name);
                }
            }
            catch (Exception)
            {
                // A failed read shows as an empty cell, not as an error.
                return string.Empty;
            }

            // This is reached when the attribute's group has no getter.
            return string.Empty;
        }
        #endregion

        #region Custom Attribute

        /// <summary>
        /// Get Attribute for custom attribute for PartData
        /// </summary>
        /// <returns></returns>
        private static List<PartAttribute> GetCustomAttributesPartData(int startIndex)
        {
            // Custom part data fields are found by sampling parts in every pipe network. Each new
            // field name gets the next id, counting up from startIndex.
            var partAttributes = new List<PartAttribute>();

            using (var transaction = Common.CADDoc.Database.TransactionManager.StartTransaction())
            {
                // All networks share one read-only transaction, which is disposed without a
                // commit.
                foreach (var networkId in Common.CivilDoc.GetPipeNetworkIds())
                {
                    var network = transaction.GetObject(networkId, OpenMode.ForRead) as Network;

                    // The break at the end of this loop means only the first pipe of each network
                    // is read. A field found only on other pipes is not added.
                    foreach (var pipeId in network.GetPipeIds())
                    {
                        var pipe = (Pipe)transaction.GetObject(pipeId, OpenMode.ForRead);
                        foreach (var pds in pipe.PartData.GetAllDataFields())
                        {
                            // A field name is added once, whichever network or part type it first
                            // appears on.
                            if(partAttributes.Where(x => x.Name == pds.Name && x.AttributeGroup == AttributeGroup.PartData && x.AttributeType == AttributeType.Custom).Count() == 0)
                            {
                                // A field is read-only if the part reports it so, or if its
                                // lower-cased, trimmed name is in Common.ReadOnlyPartData. Real
                                // and Integer catalog types map to double attributes, and all
                                // other types map to string attributes.
                                partAttributes.Add(new PartAttribute
                                {
                                    Id = startIndex,
                                    Name = pds.Name,
                                    DisplayName = pds.Name,
                                    IsReadOnly = Common.ReadOnlyPartData.Contains(pds.Name.ToLower().Trim()) || pds.IsReadOnly,
                                    NetworkType = NetworkType.Pipe,
                                    AttributeGroup = AttributeGroup.PartData,
                                    AttributeType = AttributeType.Custom,
                                    PartFieldContextType = pds.Context,
                                    DataType = (pds.DataType == PartCatalogDataType.Real || pds.DataType == PartCatalogDataType.Integer) ? AttributeDataType.DoubleAttribute : AttributeDataType.StringAttribute,
                                });
                                // Ids rise only when a new attribute is added, so they stay
                                // consecutive with no gaps.
                                startIndex++;
                            }
                        }
                        // Only the first pipe of the network is examined.
                        break;
                    }

                    // Likewise only the first structure of each network is read, because of the
                    // break below.
                    foreach (var structureId in network.GetStructureIds())
                    {
                        var structure = (Structure)transaction.GetObject(structureId, OpenMode.ForRead);
                        
                        foreach (PartDataField pds in structure.PartData.GetAllDataFields())
                        {
                            if(partAttributes.Where(x => x.Name == pds.Name && x.AttributeGroup == AttributeGroup.PartData && x.AttributeType == AttributeType.Custom).Count() == 0)
                            {
                                partAttributes.Add(new PartAttribute
                                {
                                    Id = startIndex,
                                    Name = pds.Name,
                                    DisplayName = pds.Name,
                                    IsReadOnly = Common.ReadOnlyPartData.Contains(pds.Name.ToLower().Trim()) || pds.IsReadOnly,
                                    NetworkType = NetworkType.Structure,
                                    AttributeGroup = AttributeGroup.PartData,
                                    AttributeType = AttributeType.Custom,
                                    PartFieldContextType = pds.Context,
                                    DataType = (pds.DataType == PartCatalogDataType.Real || pds.DataType == PartCatalogDataType.Integer) ? AttributeDataType.DoubleAttribute : AttributeDataType.StringAttribute
                                });
                                startIndex++;
                            }
                            else //Exists
                            {
                                var attr = partAttributes.Where(x => x.Name == pds.Name && x.AttributeGroup == AttributeGroup.PartData && x.AttributeType == AttributeType.Custom).FirstOrDefault();
                                // A name that is already listed, whether from a pipe or an earlier
                                // structure, has its NetworkType changed to Both. The pipe and
                                // structure lookups in GetAttributeValue then match it.
                                partAttributes[partAttributes.IndexOf(attr)].NetworkType = NetworkType.Both;
                            }
                        }
                        // Only the first structure of the network is examined.
                        break;
                    }
                }
            }
            
            // The list holds custom part data fields only. The caller joins it to the built-in
            // attributes.
            return partAttributes;
        }

        /// <summary>
        /// Get custom part data value
        /// </summary>
        /// <param name="part"></param>
        /// <param name="partContextType"></param>
        /// <returns></returns>
        private static String GetCustomParDataValue(Part part, PartContextType partContextType)
        {
            // The field is found by context type, not by name. A missing field comes back as null,
            // which the helper turns into an empty string.
            return GetValueOfPartDataFiled(part.PartData.GetDataFieldBy(partContextType));
        }


        /// <summary>
        /// Sets the custom part data value
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="units"></param>
        /// <param name="partContextType"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        internal static bool SetCustomPartDataValue(object obj, string value, PartContextType partContextType, string units = null)
        {
            // obj must be a Part. Any other object makes part null, and reading PartData throws to
            // the caller.
            var part = obj as Part;
            var partData = part.PartData;
            var partDataField = partData.GetDataFieldBy(partContextType);

            // A read-only field is left unchanged, but the method still returns true.
            if (!partDataField.IsReadOnly)
            {
                if(partDataField.DataType == PartCatalogDataType.Real)
                {
                    //If units are given, convert the value into the units of the field
                    if (!string.IsNullOrWhiteSpace(units))
                    {
                        // When the caller names the units of the value, the value is scaled from
                        // those units into the field's own units. A value of 250 given in
                        // millimetres, written to a field kept in metres, is multiplied by 0.001
                        // and stored as 0.25.
                        var unitValue = PropUnitConverter.GetUnitsValueFromString(partDataField.Units);
                        var unitValueBeingSet = PropUnitConverter.GetUnitsValueFromString(units);
                        var factor = UnitsConverter.GetConversionFactor(unitValueBeingSet, unitValue);

                        partDataField.Value = factor * value.ToGetDouble();
                    }
                    else
                    {
                        // With no units given, the parsed number is stored as it is, in the
                        // field's own units.
                        partDataField.Value = value.ToGetDouble();
                    }
                }
                else
                {
                    // Non-real fields, integers included, store the string exactly as passed.
                    partDataField.Value = value;
                }
                
                // The edited PartData collection is assigned back to the part so that the change
                // is written to the part.
                part.PartData = partData;
            }

            return true;
        }

        /// <summary>
        /// Get value of PartDataFiled
        /// </summary>
        /// <param name="partDataField"></param>
        /// <returns></returns>
        private static string GetValueOfPartDataFiled(PartDataField partDataField)
        {
            // A missing field gives an empty string; otherwise the field's value is converted to
            // text.
            return partDataField == null ? string.Empty : partDataField.Value.ToString();
        }
        #endregion

        /// <summary>
        /// A list shared by every caller of the class, created once when the class is first used.
        /// </summary>
        internal static List<AttributeValue> LstDwgAttributeValues = new List<AttributeValue>();
    }
}
