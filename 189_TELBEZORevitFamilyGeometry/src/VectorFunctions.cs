using System;
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.FamilyGeometry
{
    /// <summary>
    /// This class provides common vector functions for the Revit geometry.
    /// </summary>
    public class VectorFunctions
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VectorFunctions"/> class.
        /// </summary>
        /// <param name="authorizationKey">
        /// Key that authorizes the use of this class.
        /// </param>
        public VectorFunctions(string authorizationKey)
        {
            // Validation runs before any other work, so an instance exists only once the key has
            // been accepted by Common.ValidateAuthorizationKey.
            Common.ValidateAuthorizationKey(authorizationKey);
        }

        /// <summary>
        /// Gets a vector that is a normal in the specified direction.
        /// </summary>
        /// <param name="direction">
        /// Direction for the normal vector.
        /// </param>
        /// <returns>
        /// A normal vector in the specified direction.
        /// </returns>
        public XYZ GetNormalVector(StandardDirectionTypes direction)
        {
            XYZ itemRef = null;
            // Front is negative Y and Back is positive Y, so Front and Back are not the reverse of
            // what Right and Left are on X.
            switch (direction)
            {
                case StandardDirectionTypes.Up:
                    itemRef = new XYZ(0, 0, 1);
                    break;
                case StandardDirectionTypes.Down:
                    itemRef = new XYZ(0, 0, -1);
                    break;
                case StandardDirectionTypes.Right:
                    itemRef = new XYZ(1, 0, 0);
                    break;
                case StandardDirectionTypes.Left:
                    itemRef = new XYZ(-1, 0, 0);
                    break;
                case StandardDirectionTypes.Front:
                    itemRef = new XYZ(0, -1, 0);
                    break;
                case StandardDirectionTypes.Back:
                    itemRef = new XYZ(0, 1, 0);
                    break;
                // Values outside the six listed directions throw here, so the method never returns
                // null.
                default:
                    throw new ArgumentException("Not allowable in GetNormalVector: " + direction.ToString());
            }
            // The returned vector is always one unit long along a single axis, for example Down
            // gives (0, 0, -1).
            return itemRef;
        }
    }
}
