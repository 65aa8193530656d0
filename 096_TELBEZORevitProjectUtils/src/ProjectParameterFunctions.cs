using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.ProjectUtils
{
    /// <summary>
    /// This class contains methods for evaluating the bound <see cref="Parameter"/> values within
    /// the <see cref="DefinitionBindingMap"/> of the <see cref="Document.ParameterBindings"/> within
    /// a project.
    /// <para/>
    /// The <see cref="Document.ParameterBindings"/> are extracted using
    /// the method <see cref="GetProjectParameters"/>.
    /// </summary>
    public class ProjectParameterFunctions
    {
        /// <summary>
        /// This is set once by the constructor and never changed, so every call reads the same
        /// document.
        /// </summary>
        Document cd;
        Autodesk.Revit.ApplicationServices.Application app;

        /// <summary>
        /// Create an <see cref="ProjectParameterFunctions"/> object.
        /// </summary>
        /// <param name="authorizationKey">This value is provided by developer of the software, and needs to be included in a call to this constructor to
        /// instantiate an <see cref="ProjectParameterFunctions"/> object.
        /// </param>
        /// <param name="document">The project document to use with this object.</param>
        /// <exception cref="ArgumentException">Thrown if either the <see cref="Document.IsFamilyDocument"/> is <i>true</i>.</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectParameterFunctions(string authorizationKey, Document document)
        {
            Common.ValidateSecondIdentifier(authorizationKey);
            Common.RequireSupportedVersion(document);
            // This check throws ArgumentException, whereas the same case in
            // ValidateProjectDocument throws ArgumentOutOfRangeException.
            if (document.IsFamilyDocument == true)
            {
                throw new ArgumentException(Constants.argumentOutOfRangeFamilyDocument);
            }

            cd = document;
            app = document.Application;
        }

        /// <summary>
        /// This method gets the <see cref="ProjectParameter"/> values from the current project document.
        /// </summary>
        /// <remarks>
        /// The constructor provided with this class uses the <see cref="Autodesk.Revit.UI.UIDocument.Document"/>
        /// and <see cref="Autodesk.Revit.ApplicationServices.Application"/> objects.
        /// </remarks>
        /// <returns>Upon completion, the method will return a <see cref="List{ProjectParameter}"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<ProjectParameter> GetProjectParameters()
        {
            // These checks repeat the constructor's checks. They throw InvalidOperationException
            // because the state belongs to the object, not to a call argument.
            if (cd == null)
            {
                throw new InvalidOperationException(Constants.invalidOperationInvalidCurrentDocument);
            }

            if(cd.IsFamilyDocument == true)
            {
                throw new InvalidOperationException(Constants.argumentOutOfRangeFamilyDocument);
            }

            return ReadProjectParameters(cd);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<ProjectParameter> ReadProjectParameters(Document doc)
        {
            List<ProjectParameter> pd = new List<ProjectParameter>();

            DefinitionBindingMapIterator dbmi = doc.ParameterBindings.ForwardIterator();
            while (dbmi.MoveNext())
            {
                // Only InternalDefinition keys are kept; any other definition type in the binding
                // map is skipped.
                if (dbmi.Key is InternalDefinition id)
                {
                    // The cast assumes every binding in the map is an ElementBinding; any other
                    // binding type would throw InvalidCastException.
                    pd.Add(new ProjectParameter(id, (ElementBinding)dbmi.Current));
                }
            }

            return pd;
        }
    }
}
