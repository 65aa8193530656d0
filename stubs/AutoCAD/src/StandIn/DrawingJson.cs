// Part of the AutoCAD stand-in (no AutoCAD counterpart): the JSON settings of the stand-in's drawing
// file. Objects carry "$type" with their plain class name ("Line", "CogoPoint"), or their full name where two drawing
// object types share the plain one (Civil 3D's TableStyle beside AutoCAD's); only stored properties (those with a
// setter, or marked) are written.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Autodesk.AutoCAD.StandIn
{
    public static class DrawingJson
    {
        /// <summary>The database whose ids are being read (ObjectId values bind to it).</summary>
        [ThreadStatic] internal static Database ReadingDatabase;

        public static JsonSerializerSettings Settings { get; } = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            SerializationBinder = new PlainNameBinder(),
            ContractResolver = new StoredPropertiesResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            Formatting = Formatting.Indented,
            NullValueHandling = NullValueHandling.Ignore
        };

        private sealed class StoredPropertiesResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var p = base.CreateProperty(member, memberSerialization);
                if (member is PropertyInfo pi && !p.HasMemberAttribute && pi.GetSetMethod(true) == null)
                    p.ShouldSerialize = _ => false;
                return p;
            }
        }

        private sealed class PlainNameBinder : ISerializationBinder
        {
            private static readonly ConcurrentDictionary<string, Type> Types = new ConcurrentDictionary<string, Type>();

            public void BindToName(Type serializedType, out string assemblyName, out string typeName)
            {
                if (typeof(DBObject).IsAssignableFrom(serializedType))
                {
                    assemblyName = null;
                    typeName = BindToType(null, serializedType.Name) == serializedType ? serializedType.Name : serializedType.FullName;
                    return;
                }
                assemblyName = serializedType.Assembly.GetName().Name;
                typeName = serializedType.FullName;
            }

            public Type BindToType(string assemblyName, string typeName)
            {
                if (assemblyName != null) return Assembly.Load(assemblyName).GetType(typeName, true);
                return Types.GetOrAdd(typeName, n =>
                {
                    var found = Find(n);
                    if (found == null)
                    {
                        // Civil objects live in the Civil 3D stand-in and object data tables in the Map 3D one, loaded here
                        // when no one has yet.
                        foreach (var stub in new[] { "Autodesk.Civil", "Autodesk.Gis.Map" })
                            try { Assembly.Load(stub); } catch (System.IO.IOException) { }
                        found = Find(n);
                    }
                    return found ?? throw new JsonSerializationException("Unknown drawing object type " + n);
                });
            }

            private static Type Find(string name)
            {
                // Only the stand-in and assemblies built on it can hold drawing object types.
                return AppDomain.CurrentDomain.GetAssemblies()
                    .Where(a => a == typeof(DBObject).Assembly || a.GetReferencedAssemblies().Any(r => r.Name == typeof(DBObject).Assembly.GetName().Name))
                    .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } catch (Exception) { return new Type[0]; } })
                    .FirstOrDefault(t => (t.Name == name || t.FullName == name) && IsDrawingObject(t));
            }

            // A type whose base can't be loaded here (WPF under Mono, say) is no drawing object.
            private static bool IsDrawingObject(Type t)
            {
                try { return typeof(DBObject).IsAssignableFrom(t) && !t.IsAbstract; }
                catch (TypeLoadException) { return false; }
            }
        }
    }
}
