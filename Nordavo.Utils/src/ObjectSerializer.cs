using System.IO;
using System.Xml.Serialization;

namespace Nordavo.Utils
{
    /// <summary>
    /// Writes and reads one object as an XML file.
    /// </summary>
    public static class ObjectSerializer<T> where T : class
    {
        /// <summary>
        /// A missing file gives null.
        /// </summary>
        public static T LoadObject(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return null;
            }

            using (var stream = File.OpenRead(fileName))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        public static void SaveObject(T obj, string fileName)
        {
            using (var stream = File.Create(fileName))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, obj);
            }
        }
    }
}
