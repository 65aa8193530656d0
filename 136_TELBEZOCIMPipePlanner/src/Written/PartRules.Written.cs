using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.PipePlanner.Enums;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    /// <summary>
    /// The design rules' numbers as attributes: each number a rule of the drawing has is an attribute of the Rules
    /// group, read and written on the rules a part overrides.
    /// </summary>
    public partial class PartRules
    {
        /// <summary>An attribute for each rule number of the drawing, ids from startId on.</summary>
        public List<PartAttribute> GetRuleParameter(CivilDocument civilDocument, int startId)
        {
            var attributes = new List<PartAttribute>();
            var networkIds = civilDocument.GetPipeNetworkIds().Cast<ObjectId>().ToList();
            if (networkIds.Count == 0) return attributes;
            using (var transaction = networkIds[0].Database.TransactionManager.StartTransaction())
            {
                var parts = networkIds
                    .Select(id => (Network)transaction.GetObject(id, OpenMode.ForRead))
                    .SelectMany(n => n.GetPipeIds().Cast<ObjectId>().Concat(n.GetStructureIds().Cast<ObjectId>()))
                    .Select(id => (Part)transaction.GetObject(id, OpenMode.ForRead)).ToList();
                foreach (var part in parts)
                {
                    var networkType = part is Pipe ? NetworkType.Pipe : NetworkType.Structure;
                    foreach (var rule in Rules(part, transaction))
                    {
                        foreach (var parameter in rule.ParamsDouble)
                        {
                            var known = attributes.FirstOrDefault(a => a.Name == parameter.DisplayName);
                            if (known == null)
                            {
                                attributes.Add(new PartAttribute
                                {
                                    Id = startId++,
                                    Name = parameter.DisplayName,
                                    DisplayName = parameter.DisplayName,
                                    AttributeGroup = AttributeGroup.Rules,
                                    AttributeType = AttributeType.Custom,
                                    NetworkType = networkType,
                                    DataType = AttributeDataType.DoubleAttribute
                                });
                            }
                            else if (known.NetworkType != networkType)
                            {
                                known.NetworkType = NetworkType.Both;
                            }
                        }
                    }
                }
                transaction.Commit();
            }
            return attributes;
        }

        private string GetPipeRuleValue(Pipe pipe, Transaction transaction, string name) => GetRuleValue(pipe, transaction, name);

        private string GetStructureRuleValue(Structure structure, Transaction transaction, string name) => GetRuleValue(structure, transaction, name);

        private bool SetPipeRuleValue(Pipe pipe, Transaction transaction, string name, string value) => SetRuleValue(pipe, transaction, name, value);

        private bool SetStructureRuleValue(Structure structure, Transaction transaction, string name, string value) => SetRuleValue(structure, transaction, name, value);

        private static IEnumerable<NetworkRule> Rules(Part part, Transaction transaction) =>
            part == null ? Enumerable.Empty<NetworkRule>() : part.GetOverriddenRuleIds().Cast<ObjectId>().Select(id => transaction.GetObject(id, OpenMode.ForRead)).OfType<NetworkRule>();

        private static string GetRuleValue(Part part, Transaction transaction, string name)
        {
            var parameter = Rules(part, transaction).SelectMany(r => r.ParamsDouble).FirstOrDefault(p => p.DisplayName == name);
            return parameter == null ? string.Empty : parameter.Value.ToString(CultureInfo.CurrentCulture);
        }

        private static bool SetRuleValue(Part part, Transaction transaction, string name, string value)
        {
            var rule = Rules(part, transaction).FirstOrDefault(r => r.ParamsDouble.Any(p => p.DisplayName == name));
            if (rule == null || !double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out double number)) return false;
            rule.UpgradeOpen();
            rule.ParamsDouble.First(p => p.DisplayName == name).Value = number;
            return true;
        }
    }
}
