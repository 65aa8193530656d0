/*
 * Exposes Civil 3D assemblies as a label data source. The constructor registers the assembly
 * properties that can be overridden. Filter fields, filter criteria, manual selection and id
 * enumeration are handed to a shared assembly provider. GetLocations turns each chosen assembly
 * into a Location that carries its position, its draw-order sort handle and a rotation.
 * GetLocations works inside the caller's top transaction, so a transaction must already be open on
 * the database when it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.C3D.Shared.Classes.Providers.DataSources;
using TELBEZO.C3D.Shared.Enums;
using CivilAssembly = Autodesk.Civil.DatabaseServices.Assembly;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.DataSources;

internal class AssemblyProvider : DataSourceProvider
{
    /// <summary>
    /// Fully qualified because the bare name AssemblyProvider would resolve to this class itself;
    /// this shared instance supplies the filter fields, the criteria, the manual selection and the
    /// object ids.
    /// </summary>
    private readonly C3D.Shared.Classes.Providers.DataSources.AssemblyProvider _assemblyProvider;

    public AssemblyProvider()
    {
        _assemblyProvider = new C3D.Shared.Classes.Providers.DataSources.AssemblyProvider();

        // Registers the assembly properties usable as override parts; where a second string is
        // given it names the underlying property when that differs from the display text, as with
        // Code Set Style and CodeSetStyleName.
        _FieldDefinitions.AddRange([
            OverridePartDefinition.CreateField(this, "Code Set Style", "CodeSetStyleName"),
            OverridePartDefinition.CreateField(this, "Color", "color"),
            OverridePartDefinition.CreateField(this, "Description"),
            OverridePartDefinition.CreateField(this, "Layer"),
            OverridePartDefinition.CreateField(this, "Linetype"),
            OverridePartDefinition.CreateField(this, "Linetype Scale", "LinetypeScale",
                AcadFieldCustomizationDefinition.StandardLength),
            OverridePartDefinition.CreateField(this, "Lineweight",
                AcadFieldCustomizationDefinition.StandardShortLength),
            OverridePartDefinition.CreateField(this, "Name"),
            OverridePartDefinition.CreateField(this, "Plot Style", "PlotStyleName"),
            OverridePartDefinition.CreateField(this, "Show Tooltips", "ShowToolTip",
                AcadFieldCustomizationDefinition.StandardText, "bl0"),
            OverridePartDefinition.CreateField(this, "True Color", "TrueColor")
        ]);
    }

    public override string Name => "Assemblies";

    public override AnchorPoint AnchorPoints => AnchorPoint.Origin;
    public override FilterFields FilterFields => _assemblyProvider.FilterFields;

    /// <summary>
    /// A new list is built on every access, so a caller that changes it does not affect later
    /// reads.
    /// </summary>
    public override List<System.Type> ObjectTypes => new()
    {
        typeof(CivilAssembly)
    };

    public override FilterCriteria GetFilterCriteria(Database db, Transaction trans, ObjectId id)
    {
        return _assemblyProvider.GetFilterCriteria(db, trans, id);
    }

    internal override LocationsInfo GetLocations(Database db, ProcessingInfo processInfo, FilterSettings filter)
    {
        // TopTransaction is null when no transaction is open, so the caller must start one first;
        // every object below is opened through it.
        var trans = db.TransactionManager.TopTransaction;
        using (ModelSpaceBundle modelSpaceBundle = new ModelSpaceBundle(trans, db))
        {
            using (DrawOrderTable drawOrderTable = trans.Get<DrawOrderTable>(modelSpaceBundle.ModelSpace.DrawOrderTableId))
            {
                ObjectId[] array = GetFilteredIds(db, trans, filter);
                // Pairs each id with its sort handle from the model space draw order table; Select
                // is lazy, so the foreach below runs it while the table is still open, which is
                // why the loop must stay inside this using block.
                var source = AddManualSelectionIds(db, trans, array, filter.ManuallySelectedObjects).Select(id => Tuple.Create(id, drawOrderTable.GetSortHandle(id).Value));
                List<Location> list = new List<Location>();
                foreach (var tuple in source)
                {
                    var objectId = tuple.Item1; 
                    var item = tuple.Item2;
                    using (CivilAssembly civilAssembly = trans.Get<CivilAssembly>(objectId))
                    {
                        // The rotation is taken from the assembly's first derivative at parameter
                        // 0, measured against the X axis; the anchor is always the assembly's
                        // origin.
                        list.Add(new Location(objectId, civilAssembly.Location, item, AnchorPoint.Origin,
                            -civilAssembly.GetFirstDerivative(0.0).GetAngleTo(Vector3d.XAxis)));    //added minus sign to rotation, to render graphic rotated same as it appears in autocad
                    }
                }

                return new LocationsInfo(list);
            }
        }
    }

    public override ObjectId GetSelection()
    {
        return GetEntitySelection(typeof(CivilAssembly));
    }

    public override List<Handle> GetManualObjectSelection(List<Handle> selectedObjectHandles)
    {
        return _assemblyProvider.GetManualObjectSelection(selectedObjectHandles);
    }

    public override List<ObjectId> GetObjectIds(Database db, Transaction trans)
    {
        return _assemblyProvider.GetObjectIds(db, trans);
    }

    public override ObjectId GetNestedSelection()
    {
        return GetNestedEntitySelection(typeof(CivilAssembly));
    }
}
