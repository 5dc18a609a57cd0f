/*
 * Writes a BotModelContainer to a UTF-8 XML file and reads it back, returning null instead of
 * throwing when the file is missing or reading fails.
 */
using System.Text;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.BLL.BotTextAndModel_ImportExport
{
    public class BotModelSerializer
    {
        public static void SerializeModels(BotModelContainer container, string filePath)
        {
            var serializer = new XmlSerializer(typeof(BotModelContainer));
            // Passing append as false replaces an existing file rather than adding to it.
            using (var writer = new StreamWriter(filePath, false, Encoding.UTF8))
            {
                serializer.Serialize(writer, container);
            }
        }
        public static BotModelContainer? DeserializeModels(string filePath)
        {
            if (!File.Exists(filePath))
                return null;

            var serializer = new XmlSerializer(typeof(BotModelContainer));
            var reader = new StreamReader(filePath, Encoding.UTF8);
            // Any deserialization error is swallowed and yields null. The reader is closed in
            // finally either way.
            try
            {
                if (serializer.Deserialize(reader) is BotModelContainer container)
                    return container;
            }
            catch { }
            finally { reader.Close(); }

            return null;
        }
    }
}
