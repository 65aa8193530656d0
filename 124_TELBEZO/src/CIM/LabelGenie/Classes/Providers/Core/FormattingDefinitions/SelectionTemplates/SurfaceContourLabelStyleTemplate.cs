/*
 * Supplies surface contour label styles as a list to choose from, for one contour type fixed when
 * the template is built. The contour type affects only GetCurrentName, which picks the major,
 * minor or user-defined default from the surface contour labeling settings. The list, the id
 * lookup and the check all use the single ContourLabelStyles collection by plain style name.
 * Current-document reads run inside a DocLockBundle. GetId and Validate open their own transaction
 * on the database they are given.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;

using System;
using System.Collections.Generic;
using System.Linq;

using TELBEZO.CIM.LabelGenie.Enums;
using AcRx = Autodesk.AutoCAD.Runtime;
using LGUtils = TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.StyleFormattingMethods;
using acApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using TELBEZO.CIM.LabelGenie.Extensions;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.Util.ErrorHandling;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates
{
    internal class SurfaceContourLabelStyleTemplate: ISelectionTemplate
    {
        /// <summary>
        /// Set once by the constructor; selects which of the three settings values GetCurrentName
        /// returns.
        /// </summary>
        private readonly ContourTypes _contourType;

        public SurfaceContourLabelStyleTemplate(ContourTypes contourType)
        {
            _contourType = contourType;
        }

        public bool AllowNone
        {
            get { return false; }
        }

        private ContourTypes ContourType
        {
            get { return _contourType; }
        }

        public string GetCurrentName()
        {
            using (new DocLockBundle(acApp.DocumentManager.CurrentDocument))
            {
                using (var civ = CivilDocument.GetCivilDocument(LGUtils.CurrentDatabase))
                {
                    using (var civSettings = civ.Settings.GetSettings<Autodesk.Civil.Settings.SettingsSurface>())
                    {
                        // For example, a template built with ContourTypes.Minor returns the
                        // SurfaceContourLabelStyleMinor value; any ContourTypes value other than
                        // Major, Minor or User reaches the default branch and throws
                        // ArgumentException.
                        switch (ContourType)
                        {
                            case ContourTypes.Major:
                                return civSettings.ContourLabeling.SurfaceContourLabelStyleMajor.Value;
                            case ContourTypes.Minor:
                                return civSettings.ContourLabeling.SurfaceContourLabelStyleMinor.Value;
                            case ContourTypes.User:
                                return civSettings.ContourLabeling.SurfaceContourLabelStyleUserDefined.Value;
                            default:
                                throw new ArgumentException();
                        }
                    }
                }
            }
        }

        public IEnumerable<string> GetExisting()
        {
            using (var bundle = new DocLockBundle(acApp.DocumentManager.CurrentDocument))
            {
                using (var civ = CivilDocument.GetCivilDocument(LGUtils.CurrentDatabase))
                {
                    // Names come back in collection order without sorting, and ToList materializes
                    // them before the bundle and Civil document are disposed.
                    return civ.Styles.LabelStyles.SurfaceLabelStyles.ContourLabelStyles.Select(id =>
                    {
                        using (var style = bundle.Trans.GetObject<Autodesk.Civil.DatabaseServices.Styles.StyleBase>(id, OpenMode.ForRead))
                        {
                            return style.Name;
                        }
                    }).ToList();
                }
            }
        }

        public ObjectId GetId(Database db, string name)
        {
            using (var tr = db.TransactionManager.StartTransaction())
            {
                using (var civ = CivilDocument.GetCivilDocument(db))
                {
                    return civ.Styles.LabelStyles.SurfaceLabelStyles.ContourLabelStyles[name];
                }
            }
        }

        public string Validate(Database db, string value)
        {
            using (var tr = db.TransactionManager.StartTransaction())
            {
                using (var civ = CivilDocument.GetCivilDocument(db))
                {
                    // Checks with Contains instead of calling GetId, returning null for an
                    // existing name and a message otherwise.
                    if (civ.Styles.LabelStyles.SurfaceLabelStyles.ContourLabelStyles.Contains(value))
                    {
                        return null;
                    }

                    return "Surface contour label style " + value + " does not exist in the current drawing.";
                }
            }
        }
    }
}
