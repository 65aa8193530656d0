/*
 * Defines an exception that carries the name of a duplicated family parameter next to the usual
 * message and inner exception. The name is written into serialization data by GetObjectData under
 * the key "DuplicateParameterName".
 */
using System;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.FamilyUtils
{
    public partial class DuplicateFamilyParameterException : Exception
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DuplicateFamilyParameterException(string duplicateParameterName, string message) : base(message)
        {
            // The second assignment replaces this empty default with the argument, so passing null
            // leaves the property null.
            DuplicateParameterName = string.Empty;
            DuplicateParameterName = duplicateParameterName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DuplicateFamilyParameterException(string duplicateParameterName, string message, Exception innerException)
            : base(message, innerException)
        {
            DuplicateParameterName = string.Empty;
            DuplicateParameterName = duplicateParameterName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected DuplicateFamilyParameterException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // This constructor only starts the name as empty; it reads nothing from info.
            DuplicateParameterName = string.Empty;

        }

        public string DuplicateParameterName { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            // The base call runs first and stores the standard exception fields, then the
            // parameter name is appended as a string entry.
            base.GetObjectData(info, context);
            if (info == null) { throw new System.ArgumentNullException("info"); }
            info.AddValue("DuplicateParameterName", DuplicateParameterName);
        }
    }
}
