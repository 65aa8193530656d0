using System;
using System.IO.Packaging;
using System.Reflection;
using System.IO;
using System.Runtime.CompilerServices;

namespace TELBEZO.Revit.FileReader
{
    /// <summary>
    /// Provides access to the root storage object of a structured storage file.
    /// </summary>
    internal class StructuredStorageRoot : IDisposable
    {
        /// <summary>
        /// Released through Dispose, which calls the internal dispose by reflection.
        /// </summary>
        private StorageInfo m_root;


        [MethodImpl(MethodImplOptions.NoInlining)]
        public StructuredStorageRoot(Stream stream)
        {
            try
            {
                // StorageInfo exposes no public constructor for a stream, so the factory method is
                // reached by reflection.
                m_root = (StorageInfo)invokeInternalMethod(null, "Open", stream);
            }
            catch (Exception x)
            {
                throw new StructuredStorageException("Failed to get root storage object of scripted OLE Automation object", x);
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public StructuredStorageRoot(String path)
        {
            try
            {
                // The file is opened read-only and allows other readers, but writers are denied.
                m_root = (StorageInfo)invokeInternalMethod(null, "Open", path, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            catch (Exception x)
            {
                // There seems to be a bit of a problem with opening up a structured storage file that has a
                // journal file with it - that seems to mess up this whole process, so let's see if we have a case
                // here, and then react accordingly.  At least we will be able to provide more valuable information...
                if (x.InnerException != null && x.InnerException.Message.ToUpperInvariant().Contains("INVALID SIGNATURE"))
                {
                    throw new Exception(string.Format("Revit can't read this file ({0}) at all for some reason - even though its created by Revit, it might be too new of a version for this to work, or it might be too old of a version for this to work, or it might just plain have corrupt information in it!", path));
                }
                else
                {
                    throw new StructuredStorageException("Failed to get root storage object of scripted OLE Automation object", x);
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static object invokeInternalMethod(StorageInfo obj, string name, params object[] methodArgs)
        {
            // The internal type is looked up in the assembly that defines StorageInfo. The true
            // argument makes the lookup throw if the type is absent.
            Type targetType = typeof(StorageInfo).Assembly.GetType("System.IO.Packaging.StorageRoot", true, false);
            // The binding flags cover both static and instance, public and non-public members, so
            // the same helper serves the static factory (with obj null) and the instance dispose.
            return targetType.InvokeMember(name, BindingFlags.Instance
                    | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic
                    | BindingFlags.InvokeMethod, null, obj, methodArgs);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void base_Dispose()
        {
            invokeInternalMethod(m_root, "Dispose");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            base_Dispose();
        }

        public StorageInfo Storage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_root;
            }
        }
    }
}
