using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace SportsDataInterface.Domain.Utilities
{
    /// <summary>
    /// Defines the XmlConverter class.
    /// </summary>
    public static class XmlConverter
    {
        #region Methods

        /// <summary>
        /// Serializes the object.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static string SerializeObject(object value)
        {
            // No extra types, so only types reachable from the value's own type can be written.
            return SerializeObject(value, Enumerable.Empty<Type>());
        }

        /// <summary>
        /// Serializes the object.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="types">The types.</param>
        /// <returns></returns>
        public static string SerializeObject(object value, IEnumerable<Type> types)
        {
            using (var writer = new StringWriter())
            {
                // The serializer is built for the runtime type of value, so a null value throws
                // here. types lists extra derived types that may appear in members.
                var xmlSerializer = GetSerializer(value.GetType(), types.ToArray());
                xmlSerializer.Serialize(writer, value);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Serializes the object to file.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="path">The path.</param>
        public static void SerializeObjectToFile(object value, string path)
        {
            SerializeObjectToFile(value, Enumerable.Empty<Type>(), path);
        }

        /// <summary>
        /// Serializes the object to file.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="types">The types.</param>
        /// <param name="path">The path.</param>
        public static void SerializeObjectToFile(object value, IEnumerable<Type> types, string path)
        {
            string data = SerializeObject(value, types);

            // StreamWriter(path) creates the file or overwrites an existing one.
            using (var file = new StreamWriter(path))
                file.Write(data);
        }

        /// <summary>
        /// Deserializes the object.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        public static T DeserializeObject<T>(string data)
        {
            return DeserializeObject<T>(data, Enumerable.Empty<Type>());
        }

        /// <summary>
        /// Deserializes the object.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data">The data.</param>
        /// <param name="types">The types.</param>
        /// <returns></returns>
        public static T DeserializeObject<T>(string data, IEnumerable<Type> types)
        {
            using (var reader = new StringReader(data))
            using (var xmlReader = new System.Xml.XmlTextReader(reader))
            {
                // With no resolver, DTDs and external entities referenced by the document are
                // never fetched.
                xmlReader.XmlResolver = null;
                // T must match the root element's type; a mismatch makes Deserialize throw
                // InvalidOperationException.
                System.Xml.Serialization.XmlSerializer xmlSerializer = GetSerializer(typeof(T), types.ToArray());
                xmlReader.Normalization = false; // disable attribute default value normalization
                return (T)xmlSerializer.Deserialize(xmlReader);
            }
        }

        /// <summary>
        /// Deserializes the object from file.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="path">The path.</param>
        /// <returns></returns>
        public static T DeserializeObjectFromFile<T>(string path)
        {
            return DeserializeObjectFromFile<T>(path, Enumerable.Empty<Type>());
        }

        /// <summary>
        /// Deserializes the object from file.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="path">The path.</param>
        /// <param name="types">The types.</param>
        /// <returns></returns>
        public static T DeserializeObjectFromFile<T>(string path, IEnumerable<Type> types)
        {
            // FileMode.Open throws if the file does not exist, and the file is opened read-only.
            using (var fileReader = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                fileReader.Position = 0;
                using (var xmlReader = new System.Xml.XmlTextReader(fileReader))
                {
                    xmlReader.XmlResolver = null;
                    System.Xml.Serialization.XmlSerializer xmlSerializer = GetSerializer(typeof(T), types.ToArray());
                    xmlReader.Normalization = false; // disable attribute default value normalization
                    return (T)xmlSerializer.Deserialize(xmlReader);
                }
            }
        }

        /// <summary>
        /// Deserializes the object from resource.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="assembly">The assembly.</param>
        /// <param name="path">The path.</param>
        /// <returns></returns>
        public static T DeserializeObjectFromResource<T>(Assembly assembly, string path)
        {
            return DeserializeObjectFromResource<T>(assembly, path, Enumerable.Empty<Type>());
        }

        /// <summary>
        /// Deserializes the object from resource.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="assembly">The assembly.</param>
        /// <param name="path">The path.</param>
        /// <param name="types">The types.</param>
        /// <returns></returns>
        public static T DeserializeObjectFromResource<T>(Assembly assembly, string path, IEnumerable<Type> types)
        {
            // path is the manifest resource name, not a file system path.
            using (var fileReader = assembly.GetManifestResourceStream(path))
            {
                fileReader.Position = 0;
                using (var xmlReader = new System.Xml.XmlTextReader(fileReader))
                {
                    xmlReader.XmlResolver = null;
                    System.Xml.Serialization.XmlSerializer xmlSerializer = GetSerializer(typeof(T), types.ToArray());
                    xmlReader.Normalization = false; // disable attribute default value normalization
                    return (T)xmlSerializer.Deserialize(xmlReader);
                }
            }
        }

        private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, System.Xml.Serialization.XmlSerializer> serializerCache =
            new System.Collections.Concurrent.ConcurrentDictionary<string, System.Xml.Serialization.XmlSerializer>();

        internal static System.Xml.Serialization.XmlSerializer GetSerializer(Type type, Type[] extraTypes)
        {
            string key = string.Join("|", new[] { type }.Concat(extraTypes).Select(t => t.AssemblyQualifiedName));
            return serializerCache.GetOrAdd(key, _ => new System.Xml.Serialization.XmlSerializer(type, extraTypes));
        }

        #endregion
    }
}
