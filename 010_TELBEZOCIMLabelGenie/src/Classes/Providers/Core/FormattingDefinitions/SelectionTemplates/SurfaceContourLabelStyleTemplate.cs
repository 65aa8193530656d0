/*
 * Supplies contour label style choices for one contour kind, fixed when the object is built:
 * Major, Minor or User. The kind only affects GetDefault, which picks the matching default from
 * the surface contour-labeling settings. GetOptions, Parse and Validate all work on the same
 * contour label style collection for every kind. GetDefault and GetOptions read
 * StyleFormattingMethods.CurrentDatabase under a DocLockBundle on the current document, while
 * Parse and Validate use the database passed in.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers;
using TELBEZO.CIM.LabelGenie.Classes.ACadHelpers.Bundles;
using TELBEZO.CIM.LabelGenie.Enums;
using TELBEZO.CIM.LabelGenie.Extensions;

#endregion

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions.SelectionTemplates
{
    internal class SurfaceContourLabelStyleTemplate : ISelectionTemplate
    {
        /// <summary>
        /// The contour kind is stored once and never changes; a value outside the three handled
        /// kinds is not rejected here, only when GetDefault runs.
        /// </summary>
        public SurfaceContourLabelStyleTemplate(ContourTypes contourType) => ContourType = contourType;

        public bool AllowTextEditing => false;

        /// <summary>
        /// Selects which default GetDefault returns; for example Minor returns
        /// SurfaceContourLabelStyleMinor's value.
        /// </summary>
        private ContourTypes ContourType { get; }

        public string GetDefault()
        {
            using (new DocLockBundle(Application.DocumentManager.CurrentDocument))
                using (var civilDoc = CivilDocument.GetCivilDocument(StyleFormattingMethods.CurrentDatabase))
                    using (var settings = civilDoc.Settings.GetSettings<Autodesk.Civil.Settings.SettingsSurface>())
                        switch (ContourType)
                        {
                            case ContourTypes.Major:
                                return settings.ContourLabeling.SurfaceContourLabelStyleMajor.Value;
                            case ContourTypes.Minor:
                                return settings.ContourLabeling.SurfaceContourLabelStyleMinor.Value;
                            case ContourTypes.User:
                                return settings.ContourLabeling.SurfaceContourLabelStyleUserDefined.Value;
                            // Any ContourTypes value other than Major, Minor or User ends in an
                            // ArgumentException, even though the other three methods would still
                            // work.
                            default:
                                throw new ArgumentException();
                        }
        }

        public IEnumerable<string> GetOptions()
        {
            List<string> result;
            // Names are read through the bundle's transaction and materialised with ToList before
            // the bundle is disposed; they keep collection order.
            using (var bundle = new DocLockBundle(Application.DocumentManager.CurrentDocument))
                using (var civilDoc = CivilDocument.GetCivilDocument(StyleFormattingMethods.CurrentDatabase))
                    result = civilDoc.Styles.LabelStyles.SurfaceLabelStyles.ContourLabelStyles
                        .Select(styleId =>
                        {
                            using (var style = bundle.Transaction.Get<StyleBase>(styleId, OpenMode.ForRead))
                                return style.Name;
                        }).ToList();

            return result;
        }

        public ObjectId Parse(Database db, string value)
        {
            ObjectId result;
            // Disposed without Commit, so the lookup leaves the database unchanged.
            using (var tr = db.TransactionManager.StartTransaction())
            {
                using (var civilDoc = CivilDocument.GetCivilDocument(db))
                    result = civilDoc.Styles.LabelStyles.SurfaceLabelStyles.ContourLabelStyles[value];
            }

            return result;
        }

        /// <summary>
        /// Returns null for a defined contour label style and a message otherwise.
        /// </summary>
        public string Validate(Database db, string value)
        {
            using (var tr = db.TransactionManager.StartTransaction())
            {
                using (var civilDoc = CivilDocument.GetCivilDocument(db))
                    return civilDoc.Styles.LabelStyles.SurfaceLabelStyles.ContourLabelStyles.Contains(value)
                        ? null
                        : $"Contour label style \"{value}\" is not defined";
            }
        }
    }
}
